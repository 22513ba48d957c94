namespace gardenix.elvotec.Visual.Forms
{
    partial class frmDuplicarGuia
    {
        private global::System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Diseñador de componentes

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmDuplicarGuia));
            this.panelOrigen = new global::brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblOrigen = new global::brinoria.objetos.ewlabel();
            this.txtGuiaOrigen = new global::gardenix.elvotec.Visual.UserControls.txtCodigoGuia();
            this.panelDestino = new global::brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtGuiaDestino = new global::brinoria.objetos.ewtextbox();
            this.lblDestino = new global::brinoria.objetos.ewlabel();
            this.lblInfo = new global::brinoria.objetos.ewlabel();
            ((global::System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelOrigen._Panel.SuspendLayout();
            this.panelOrigen.SuspendLayout();
            this.panelDestino._Panel.SuspendLayout();
            this.panelDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new global::System.Drawing.Point(632, 179);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new global::System.Drawing.Point(184, 221);
            this.btSalir1.Size = new global::System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new global::System.Drawing.Point(507, 179);
            this.btDocAceptar1.Click += new global::System.EventHandler(this.btDocAceptar1_Click);
            // 
            // panelOrigen._Panel
            // 
            this.panelOrigen._Panel.AllowDrop = true;
            this.panelOrigen._Panel.Controls.Add(this.lblOrigen);
            this.panelOrigen._Panel.Controls.Add(this.txtGuiaOrigen);
            this.panelOrigen._Panel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelOrigen._Panel.Font = new global::System.Drawing.Font("Arial", 9.5F);
            this.panelOrigen._Panel.Location = new global::System.Drawing.Point(0, 0);
            this.panelOrigen._Panel.Margin = new global::System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelOrigen._Panel.Name = "_Panel";
            this.panelOrigen._Panel.Size = new global::System.Drawing.Size(742, 69);
            this.panelOrigen._Panel.TabIndex = 1;
            this.panelOrigen._Titulo = "Código de guía origen";
            // 
            // panelOrigen
            // 
            this.panelOrigen.AllowDrop = true;
            this.panelOrigen.BackColor = global::System.Drawing.SystemColors.Control;
            this.panelOrigen.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOrigen.Location = new global::System.Drawing.Point(9, 31);
            this.panelOrigen.Margin = new global::System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelOrigen.Name = "panelOrigen";
            this.panelOrigen.Size = new global::System.Drawing.Size(742, 69);
            this.panelOrigen.TabIndex = 4;
            // 
            // lblOrigen
            // 
            this.lblOrigen.AutoSize = true;
            this.lblOrigen.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOrigen.Location = new global::System.Drawing.Point(16, 35);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Size = new global::System.Drawing.Size(54, 17);
            this.lblOrigen.TabIndex = 1;
            this.lblOrigen.Text = "Código:";
            // 
            // txtGuiaOrigen
            // 
            this.txtGuiaOrigen._Alto_Despleg_Combo = 106;
            this.txtGuiaOrigen._Ancho_Despleg_Combo = 197;
            this.txtGuiaOrigen._Autoload_Mante_FirstValue = false;
            this.txtGuiaOrigen._Browser_Campo_Predet = "NOMBRE";
            this.txtGuiaOrigen._Browser_Campos = "CODIGO,NOMBRE,TIPO";
            this.txtGuiaOrigen._Browser_Clave = "CODIGO";
            this.txtGuiaOrigen._Browser_Condicion = "SOLUCION <= 2";
            this.txtGuiaOrigen._Browser_Database = "ELVOTEC";
            this.txtGuiaOrigen._Browser_Tabla = "PLINTER_C";
            this.txtGuiaOrigen._Browser_Titulo = "Listado de guías";
            this.txtGuiaOrigen._Browser_Titulos_Campos = "Código,Nombre,Tipo";
            this.txtGuiaOrigen._CaracterAncho = ' ';
            this.txtGuiaOrigen._Clave = "CODIGO";
            this.txtGuiaOrigen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGuiaOrigen._Database = "ELVOTEC";
            this.txtGuiaOrigen._Font = new global::System.Drawing.Font("Segoe UI", 9.5F, global::System.Drawing.FontStyle.Regular);
            this.txtGuiaOrigen._Len = 10;
            this.txtGuiaOrigen._ListaTodosCodigos = ((global::System.Collections.Generic.List<string>)(resources.GetObject("txtGuiaOrigen._ListaTodosCodigos")));
            this.txtGuiaOrigen._Mante = "PLINTER_C";
            this.txtGuiaOrigen._Mensaje_No_Existe = "El código de la guía no existe";
            this.txtGuiaOrigen._Mostrar_Mensaje = true;
            this.txtGuiaOrigen._Nombre = "NOMBRE";
            this.txtGuiaOrigen._Relleno = '0';
            this.txtGuiaOrigen._Tabla = "PLINTER_C";
            this.txtGuiaOrigen._Tipo_Visual = global::brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGuiaOrigen._Valor_Vacio = true;
            this.txtGuiaOrigen.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGuiaOrigen.Location = new global::System.Drawing.Point(93, 32);
            this.txtGuiaOrigen.Margin = new global::System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtGuiaOrigen.Name = "txtGuiaOrigen";
            this.txtGuiaOrigen.Size = new global::System.Drawing.Size(645, 25);
            this.txtGuiaOrigen.TabIndex = 0;
            // 
            // panelDestino._Panel
            // 
            this.panelDestino._Panel.Controls.Add(this.txtGuiaDestino);
            this.panelDestino._Panel.Controls.Add(this.lblDestino);
            this.panelDestino._Panel.Location = new global::System.Drawing.Point(0, 0);
            this.panelDestino._Panel.Name = "_Panel";
            this.panelDestino._Panel.Size = new global::System.Drawing.Size(742, 65);
            this.panelDestino._Panel.TabIndex = 1;
            this.panelDestino._Titulo = "Código de guía destino";
            // 
            // panelDestino
            // 
            this.panelDestino.AllowDrop = true;
            this.panelDestino.BackColor = global::System.Drawing.SystemColors.Control;
            this.panelDestino.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDestino.Location = new global::System.Drawing.Point(9, 100);
            this.panelDestino.Margin = new global::System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelDestino.Name = "panelDestino";
            this.panelDestino.Size = new global::System.Drawing.Size(742, 65);
            this.panelDestino.TabIndex = 7;
            // 
            // txtGuiaDestino
            // 
            this.txtGuiaDestino._CanChangeStyle = false;
            this.txtGuiaDestino._NoMostrarTecladoTactil = false;
            this.txtGuiaDestino._PasswordChar = '\0';
            this.txtGuiaDestino._SoloNumeros = false;
            this.txtGuiaDestino._Tactil_Teclat_Numeric = false;
            this.txtGuiaDestino._Tooltip = "";
            this.txtGuiaDestino.Font = new global::System.Drawing.Font("Arial", 9.5F);
            this.txtGuiaDestino.Location = new global::System.Drawing.Point(95, 35);
            this.txtGuiaDestino.Name = "txtGuiaDestino";
            this.txtGuiaDestino.Size = new global::System.Drawing.Size(150, 22);
            this.txtGuiaDestino.TabIndex = 7;
            this.txtGuiaDestino.Leave += new global::System.EventHandler(this.txtGuiaDestino_Leave);
            // 
            // lblDestino
            // 
            this.lblDestino.AutoSize = true;
            this.lblDestino.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDestino.Location = new global::System.Drawing.Point(16, 36);
            this.lblDestino.Name = "lblDestino";
            this.lblDestino.Size = new global::System.Drawing.Size(54, 17);
            this.lblDestino.TabIndex = 6;
            this.lblDestino.Text = "Código:";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInfo.Location = new global::System.Drawing.Point(12, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new global::System.Drawing.Size(510, 17);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "Este proceso creará una nueva guía con las mismas características que la guía ori" +
    "gen:";
            // 
            // frmDuplicarGuia
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(758, 235);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.panelOrigen);
            this.Controls.Add(this.panelDestino);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDuplicarGuia";
            this.Text = "Duplicar guía de datos";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.frmDuplicarGuia_FormClosing);
            this.Load += new global::System.EventHandler(this.frmDuplicarGuia_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.panelDestino, 0);
            this.Controls.SetChildIndex(this.panelOrigen, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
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
        private global::brinoria.objetos.UserControls.ewPanelTitulo panelOrigen;
        private UserControls.txtCodigoGuia txtGuiaOrigen;
        private global::brinoria.objetos.ewlabel lblOrigen;
        private global::brinoria.objetos.UserControls.ewPanelTitulo panelDestino;
        private global::brinoria.objetos.ewlabel lblDestino;
        private global::brinoria.objetos.ewlabel lblInfo;
        private global::brinoria.objetos.ewtextbox txtGuiaDestino;
    }
}
