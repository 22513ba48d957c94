namespace CallaBex.S50.Comunicados.Visual.Forms
{
    partial class frmCrearPlantilla
    {
        #region Funcions del windows forms designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrearPlantilla));
            this.panelOrigen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblOrigen = new brinoria.objetos.ewlabel();
            this.txtPlantillaOrigen = new brinoria.txtbox.UserControls.txtPlantillasComunicados();
            this.panelDestino = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtNombre = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtPlantillaDestino = new brinoria.objetos.ewtextbox();
            this.lblDestino = new brinoria.objetos.ewlabel();
            this.lblInfo = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelOrigen._Panel.SuspendLayout();
            this.panelOrigen.SuspendLayout();
            this.panelDestino._Panel.SuspendLayout();
            this.panelDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(632, 164);
            this.btDocCancelar1.Click += new System.EventHandler(this.btCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(184, 206);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Click += new System.EventHandler(this.btCancelar1_Click);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(507, 164);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // panelOrigen._Panel
            // 
            this.panelOrigen._Panel.AllowDrop = true;
            this.panelOrigen._Panel.Controls.Add(this.lblOrigen);
            this.panelOrigen._Panel.Controls.Add(this.txtPlantillaOrigen);
            this.panelOrigen._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrigen._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelOrigen._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelOrigen._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelOrigen._Panel.Name = "_Panel";
            this.panelOrigen._Panel.Size = new System.Drawing.Size(742, 61);
            this.panelOrigen._Panel.TabIndex = 1;
            this.panelOrigen._Titulo = "Código de Plantilla origen";
            this.panelOrigen.AllowDrop = true;
            this.panelOrigen.BackColor = System.Drawing.SystemColors.Control;
            this.panelOrigen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOrigen.Location = new System.Drawing.Point(9, 39);
            this.panelOrigen.Margin = new System.Windows.Forms.Padding(0);
            this.panelOrigen.Name = "panelOrigen";
            this.panelOrigen.Size = new System.Drawing.Size(742, 61);
            this.panelOrigen.TabIndex = 4;
            // 
            // lblOrigen
            // 
            this.lblOrigen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOrigen.AutoSize = true;
            this.lblOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOrigen.Location = new System.Drawing.Point(16, 35);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Size = new System.Drawing.Size(54, 17);
            this.lblOrigen.TabIndex = 1;
            this.lblOrigen.Text = "Código:";
            // 
            // txtPlantillaOrigen
            // 
            this.txtPlantillaOrigen._Alto_Despleg_Combo = 106;
            this.txtPlantillaOrigen._Ancho_Despleg_Combo = 197;
            this.txtPlantillaOrigen._AnchoCombo = 0;
            this.txtPlantillaOrigen._Autoload_Mante_FirstValue = false;
            this.txtPlantillaOrigen._Browser_Campo_Predet = "NOMBRE";
            this.txtPlantillaOrigen._Browser_Campos = "CODIGO,NOMBRE";
            this.txtPlantillaOrigen._Browser_Clave = "CODIGO";
            this.txtPlantillaOrigen._Browser_Database = "GESTION";
            this.txtPlantillaOrigen._Browser_Tabla = "PLTCOMU";
            this.txtPlantillaOrigen._Browser_Titulo = "Listado de plantillas de comunicados";
            this.txtPlantillaOrigen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtPlantillaOrigen._CaracterAncho = ' ';
            this.txtPlantillaOrigen._Clave = "CODIGO";
            this.txtPlantillaOrigen._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlantillaOrigen._ColumnasMultiLine")));
            this.txtPlantillaOrigen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaOrigen._CrearManteSiCodigoNoExiste = true;
            this.txtPlantillaOrigen._Database = "GESTION";
            this.txtPlantillaOrigen._DescripcionError = "";
            this.txtPlantillaOrigen._DescripcionOpcional = null;
            this.txtPlantillaOrigen._EditMode = false;
            this.txtPlantillaOrigen._EsOpcionalConfigUser = false;
            this.txtPlantillaOrigen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaOrigen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaOrigen._ListaTodosCodigos")));
            this.txtPlantillaOrigen._Mante = "PLTCOMU";
            this.txtPlantillaOrigen._Mensaje_No_Existe = "El código de la plantilla no existe";
            this.txtPlantillaOrigen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillaOrigen._Mostrar_Mensaje = true;
            this.txtPlantillaOrigen._Nombre = "NOMBRE";
            this.txtPlantillaOrigen._PermitirConfigUser = true;
            this.txtPlantillaOrigen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillaOrigen._Relleno = '0';
            this.txtPlantillaOrigen._Tabla = "PLTCOMU";
            this.txtPlantillaOrigen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaOrigen._UsuarioPermiteConfigUser = false;
            this.txtPlantillaOrigen._Valor_Vacio = true;
            this.txtPlantillaOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaOrigen.Location = new System.Drawing.Point(93, 32);
            this.txtPlantillaOrigen.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlantillaOrigen.Name = "txtPlantillaOrigen";
            this.txtPlantillaOrigen.Size = new System.Drawing.Size(645, 25);
            this.txtPlantillaOrigen.TabIndex = 2;
            // 
            // panelDestino._Panel
            // 
            this.panelDestino._Panel.Controls.Add(this.txtNombre);
            this.panelDestino._Panel.Controls.Add(this.ewlabel1);
            this.panelDestino._Panel.Controls.Add(this.txtPlantillaDestino);
            this.panelDestino._Panel.Controls.Add(this.lblDestino);
            this.panelDestino._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelDestino._Panel.Name = "_Panel";
            this.panelDestino._Panel.Size = new System.Drawing.Size(742, 62);
            this.panelDestino._Panel.TabIndex = 1;
            this.panelDestino._Titulo = "Plantilla";
            this.panelDestino.AllowDrop = true;
            this.panelDestino.BackColor = System.Drawing.SystemColors.Control;
            this.panelDestino.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDestino.Location = new System.Drawing.Point(9, 100);
            this.panelDestino.Margin = new System.Windows.Forms.Padding(0);
            this.panelDestino.Name = "panelDestino";
            this.panelDestino.Size = new System.Drawing.Size(742, 65);
            this.panelDestino.TabIndex = 7;
            // 
            // txtNombre
            // 
            this.txtNombre._CanChangeStyle = false;
            this.txtNombre._DescripcionError = "";
            this.txtNombre._DescripcionOpcional = null;
            this.txtNombre._EditMode = false;
            this.txtNombre._ErrorValidation = false;
            this.txtNombre._EsOpcionalConfigUser = false;
            this.txtNombre._NoMostrarTecladoTactil = false;
            this.txtNombre._PasswordChar = '\0';
            this.txtNombre._PermitirConfigUser = true;
            this.txtNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNombre._SoloNumeros = false;
            this.txtNombre._Tactil_Teclat_Numeric = false;
            this.txtNombre._Tooltip = "";
            this.txtNombre._UsuarioPermiteConfigUser = false;
            this.txtNombre.AcceptsReturn = true;
            this.txtNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNombre.Location = new System.Drawing.Point(441, 35);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(279, 24);
            this.txtNombre.TabIndex = 9;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(364, 36);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "Nombre:";
            // 
            // txtPlantillaDestino
            // 
            this.txtPlantillaDestino._CanChangeStyle = false;
            this.txtPlantillaDestino._DescripcionError = "";
            this.txtPlantillaDestino._DescripcionOpcional = null;
            this.txtPlantillaDestino._EditMode = false;
            this.txtPlantillaDestino._ErrorValidation = false;
            this.txtPlantillaDestino._EsOpcionalConfigUser = false;
            this.txtPlantillaDestino._NoMostrarTecladoTactil = false;
            this.txtPlantillaDestino._PasswordChar = '\0';
            this.txtPlantillaDestino._PermitirConfigUser = true;
            this.txtPlantillaDestino._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPlantillaDestino._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPlantillaDestino._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPlantillaDestino._SoloNumeros = false;
            this.txtPlantillaDestino._Tactil_Teclat_Numeric = false;
            this.txtPlantillaDestino._Tooltip = "";
            this.txtPlantillaDestino._UsuarioPermiteConfigUser = false;
            this.txtPlantillaDestino.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPlantillaDestino.Location = new System.Drawing.Point(95, 35);
            this.txtPlantillaDestino.Name = "txtPlantillaDestino";
            this.txtPlantillaDestino.Size = new System.Drawing.Size(150, 22);
            this.txtPlantillaDestino.TabIndex = 7;
            this.txtPlantillaDestino.Leave += new System.EventHandler(this.txtPlantillaDestino_Leave);
            // 
            // lblDestino
            // 
            this.lblDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDestino.AutoSize = true;
            this.lblDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDestino.Location = new System.Drawing.Point(16, 36);
            this.lblDestino.Name = "lblDestino";
            this.lblDestino.Size = new System.Drawing.Size(54, 17);
            this.lblDestino.TabIndex = 6;
            this.lblDestino.Text = "Código:";
            // 
            // lblInfo
            // 
            this.lblInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInfo.Location = new System.Drawing.Point(12, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(517, 17);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "Este proceso creará una nueva plantilla con las mismas características del comuni" +
    "cado: ";
            // 
            // frmCrearPlantilla
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(758, 220);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.panelOrigen);
            this.Controls.Add(this.panelDestino);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCrearPlantilla";
            this.Text = "Crear plantilla de comunicados";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCrearPlantilla_FormClosing);
            this.Load += new System.EventHandler(this.frmCrearPlantilla_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.panelDestino, 0);
            this.Controls.SetChildIndex(this.panelOrigen, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelOrigen._Panel.ResumeLayout(false);
            this.panelOrigen._Panel.PerformLayout();
            this.panelOrigen.ResumeLayout(false);
            this.panelDestino._Panel.ResumeLayout(false);
            this.panelDestino._Panel.PerformLayout();
            this.panelDestino.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Variables

        private brinoria.objetos.UserControls.ewPanelTitulo panelOrigen;
        private brinoria.txtbox.UserControls.txtPlantillasComunicados txtPlantillaOrigen;
        private brinoria.objetos.ewlabel lblOrigen;
        private brinoria.objetos.UserControls.ewPanelTitulo panelDestino;
        private brinoria.objetos.ewlabel lblDestino;
        private brinoria.objetos.ewlabel lblInfo;
        private brinoria.objetos.ewtextbox txtPlantillaDestino;
        private brinoria.objetos.ewtextbox txtNombre;
        private brinoria.objetos.ewlabel ewlabel1;
        #endregion
    }
}
