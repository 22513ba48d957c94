namespace gardenix.gestdoc.Visual.Forms
{
    partial class frmPropCarpeta
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.ewlblRutaCompleta = new brinoria.objetos.ewlabel();
            this.ewtxtRutaCompleta = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblNombre = new brinoria.objetos.ewlabel();
            this.ewtxtNombre = new brinoria.objetos.ewtextbox();
            this.ewlblFechaCreacion = new brinoria.objetos.ewlabel();
            this.ewdateFechaCreacion = new brinoria.objetos.ewdate();
            this.ewLblUsuarioCreacion = new brinoria.objetos.ewlabel();
            this.ewtxtUsuarioCreacion = new brinoria.objetos.ewtextbox();
            this.tabPagePropiedades = new System.Windows.Forms.TabPage();
            this.gridPropiedades = new gardenix.gestdoc.Visual.UserControls.gridPropiedades();
            this.tabPageEtiquetas = new System.Windows.Forms.TabPage();
            this.gridEtiquetas = new gardenix.gestdoc.Visual.UserControls.gridEtiquetas();
            this.tabPageUsuarios = new System.Windows.Forms.TabPage();
            this.gridUsuarios = new gardenix.gestdoc.Visual.UserControls.gridUsuarios();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.ewPanelTituloGeneral.SuspendLayout();
            this.tabPagePropiedades.SuspendLayout();
            this.tabPageEtiquetas.SuspendLayout();
            this.tabPageUsuarios.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(727, 442);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(558, 556);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(602, 442);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrol1.Controls.Add(this.tabPageGeneral);
            this.ewtabcontrol1.Controls.Add(this.tabPagePropiedades);
            this.ewtabcontrol1.Controls.Add(this.tabPageEtiquetas);
            this.ewtabcontrol1.Controls.Add(this.tabPageUsuarios);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(852, 433);
            this.ewtabcontrol1.TabIndex = 14;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneral.Controls.Add(this.ewlblRutaCompleta);
            this.tabPageGeneral.Controls.Add(this.ewtxtRutaCompleta);
            this.tabPageGeneral.Controls.Add(this.ewPanelTituloGeneral);
            this.tabPageGeneral.Controls.Add(this.ewlblNombre);
            this.tabPageGeneral.Controls.Add(this.ewtxtNombre);
            this.tabPageGeneral.Controls.Add(this.ewlblFechaCreacion);
            this.tabPageGeneral.Controls.Add(this.ewdateFechaCreacion);
            this.tabPageGeneral.Controls.Add(this.ewLblUsuarioCreacion);
            this.tabPageGeneral.Controls.Add(this.ewtxtUsuarioCreacion);
            this.tabPageGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(844, 404);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // ewlblRutaCompleta
            // 
            this.ewlblRutaCompleta.AutoSize = true;
            this.ewlblRutaCompleta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblRutaCompleta.Location = new System.Drawing.Point(14, 145);
            this.ewlblRutaCompleta.Name = "ewlblRutaCompleta";
            this.ewlblRutaCompleta.Size = new System.Drawing.Size(95, 17);
            this.ewlblRutaCompleta.TabIndex = 26;
            this.ewlblRutaCompleta.Text = "Ruta completa:";
            // 
            // ewtxtRutaCompleta
            // 
            this.ewtxtRutaCompleta._CanChangeStyle = false;
            this.ewtxtRutaCompleta._NoMostrarTecladoTactil = false;
            this.ewtxtRutaCompleta._PasswordChar = '\0';
            this.ewtxtRutaCompleta._SoloNumeros = false;
            this.ewtxtRutaCompleta._Tactil_Teclat_Numeric = false;
            this.ewtxtRutaCompleta._Tooltip = "";
            this.ewtxtRutaCompleta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtRutaCompleta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtRutaCompleta.Location = new System.Drawing.Point(131, 141);
            this.ewtxtRutaCompleta.Name = "ewtxtRutaCompleta";
            this.ewtxtRutaCompleta.Size = new System.Drawing.Size(688, 25);
            this.ewtxtRutaCompleta.TabIndex = 25;
            // 
            // ewPanelTituloGeneral
            // 
            // 
            // ewPanelTituloGeneral._Panel
            // 
            this.ewPanelTituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral._Panel.Name = "_Panel";
            this.ewPanelTituloGeneral._Panel.Size = new System.Drawing.Size(607, 153);
            this.ewPanelTituloGeneral._Panel.TabIndex = 1;
            this.ewPanelTituloGeneral._Titulo = "Datos generales de la carpeta";
            this.ewPanelTituloGeneral.AllowDrop = true;
            this.ewPanelTituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGeneral.Name = "ewPanelTituloGeneral";
            this.ewPanelTituloGeneral.Size = new System.Drawing.Size(844, 30);
            this.ewPanelTituloGeneral.TabIndex = 18;
            // 
            // ewlblNombre
            // 
            this.ewlblNombre.AutoSize = true;
            this.ewlblNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNombre.Location = new System.Drawing.Point(14, 40);
            this.ewlblNombre.Name = "ewlblNombre";
            this.ewlblNombre.Size = new System.Drawing.Size(108, 17);
            this.ewlblNombre.TabIndex = 22;
            this.ewlblNombre.Text = "Nombre carpeta:";
            // 
            // ewtxtNombre
            // 
            this.ewtxtNombre._CanChangeStyle = false;
            this.ewtxtNombre._NoMostrarTecladoTactil = false;
            this.ewtxtNombre._PasswordChar = '\0';
            this.ewtxtNombre._SoloNumeros = false;
            this.ewtxtNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtNombre._Tooltip = "";
            this.ewtxtNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNombre.Location = new System.Drawing.Point(131, 36);
            this.ewtxtNombre.Name = "ewtxtNombre";
            this.ewtxtNombre.Size = new System.Drawing.Size(688, 25);
            this.ewtxtNombre.TabIndex = 0;
            // 
            // ewlblFechaCreacion
            // 
            this.ewlblFechaCreacion.AutoSize = true;
            this.ewlblFechaCreacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaCreacion.Location = new System.Drawing.Point(14, 75);
            this.ewlblFechaCreacion.Name = "ewlblFechaCreacion";
            this.ewlblFechaCreacion.Size = new System.Drawing.Size(97, 17);
            this.ewlblFechaCreacion.TabIndex = 23;
            this.ewlblFechaCreacion.Text = "Fecha creación:";
            // 
            // ewdateFechaCreacion
            // 
            this.ewdateFechaCreacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaCreacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaCreacion._Intervalo_Ejercicio = false;
            this.ewdateFechaCreacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaCreacion.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateFechaCreacion.Location = new System.Drawing.Point(131, 71);
            this.ewdateFechaCreacion.Name = "ewdateFechaCreacion";
            this.ewdateFechaCreacion.Size = new System.Drawing.Size(121, 24);
            this.ewdateFechaCreacion.TabIndex = 1;
            // 
            // ewLblUsuarioCreacion
            // 
            this.ewLblUsuarioCreacion.AutoSize = true;
            this.ewLblUsuarioCreacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblUsuarioCreacion.Location = new System.Drawing.Point(14, 110);
            this.ewLblUsuarioCreacion.Name = "ewLblUsuarioCreacion";
            this.ewLblUsuarioCreacion.Size = new System.Drawing.Size(109, 17);
            this.ewLblUsuarioCreacion.TabIndex = 24;
            this.ewLblUsuarioCreacion.Text = "Usuario creación:";
            // 
            // ewtxtUsuarioCreacion
            // 
            this.ewtxtUsuarioCreacion._CanChangeStyle = false;
            this.ewtxtUsuarioCreacion._NoMostrarTecladoTactil = false;
            this.ewtxtUsuarioCreacion._PasswordChar = '\0';
            this.ewtxtUsuarioCreacion._SoloNumeros = false;
            this.ewtxtUsuarioCreacion._Tactil_Teclat_Numeric = false;
            this.ewtxtUsuarioCreacion._Tooltip = "";
            this.ewtxtUsuarioCreacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtUsuarioCreacion.Location = new System.Drawing.Point(131, 106);
            this.ewtxtUsuarioCreacion.Name = "ewtxtUsuarioCreacion";
            this.ewtxtUsuarioCreacion.Size = new System.Drawing.Size(311, 25);
            this.ewtxtUsuarioCreacion.TabIndex = 27;
            this.ewtxtUsuarioCreacion.TabStop = false;
            // 
            // tabPagePropiedades
            // 
            this.tabPagePropiedades.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePropiedades.Controls.Add(this.gridPropiedades);
            this.tabPagePropiedades.Location = new System.Drawing.Point(4, 25);
            this.tabPagePropiedades.Name = "tabPagePropiedades";
            this.tabPagePropiedades.Size = new System.Drawing.Size(844, 404);
            this.tabPagePropiedades.TabIndex = 1;
            this.tabPagePropiedades.Text = "Propiedades adicionales";
            // 
            // gridPropiedades
            // 
            this.gridPropiedades._Titulo = "Propiedades adicionales de la carpeta";
            this.gridPropiedades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPropiedades.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridPropiedades.Location = new System.Drawing.Point(0, 0);
            this.gridPropiedades.Name = "gridPropiedades";
            this.gridPropiedades.Size = new System.Drawing.Size(844, 404);
            this.gridPropiedades.TabIndex = 29;
            // 
            // tabPageEtiquetas
            // 
            this.tabPageEtiquetas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEtiquetas.Controls.Add(this.gridEtiquetas);
            this.tabPageEtiquetas.Location = new System.Drawing.Point(4, 25);
            this.tabPageEtiquetas.Name = "tabPageEtiquetas";
            this.tabPageEtiquetas.Size = new System.Drawing.Size(844, 404);
            this.tabPageEtiquetas.TabIndex = 2;
            this.tabPageEtiquetas.Text = "Etiquetas";
            // 
            // gridEtiquetas
            // 
            this.gridEtiquetas._Titulo = "Etiquetas de la carpeta";
            this.gridEtiquetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEtiquetas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridEtiquetas.Location = new System.Drawing.Point(0, 0);
            this.gridEtiquetas.Name = "gridEtiquetas";
            this.gridEtiquetas.Size = new System.Drawing.Size(844, 404);
            this.gridEtiquetas.TabIndex = 0;
            // 
            // tabPageUsuarios
            // 
            this.tabPageUsuarios.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUsuarios.Controls.Add(this.gridUsuarios);
            this.tabPageUsuarios.Location = new System.Drawing.Point(4, 25);
            this.tabPageUsuarios.Name = "tabPageUsuarios";
            this.tabPageUsuarios.Size = new System.Drawing.Size(844, 404);
            this.tabPageUsuarios.TabIndex = 3;
            this.tabPageUsuarios.Text = "Usuarios";
            // 
            // gridUsuarios
            // 
            this.gridUsuarios._Titulo = "Usuarios con acceso a la carpeta";
            this.gridUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridUsuarios.Location = new System.Drawing.Point(0, 0);
            this.gridUsuarios.Name = "gridUsuarios";
            this.gridUsuarios.Size = new System.Drawing.Size(844, 404);
            this.gridUsuarios.TabIndex = 0;
            // 
            // frmPropCarpeta
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 494);
            this.Controls.Add(this.ewtabcontrol1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(858, 523);
            this.Name = "frmPropCarpeta";
            this.Text = "Propiedades de la carpeta";
            this.Controls.SetChildIndex(this.ewtabcontrol1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.ewPanelTituloGeneral.ResumeLayout(false);
            this.tabPagePropiedades.ResumeLayout(false);
            this.tabPageEtiquetas.ResumeLayout(false);
            this.tabPageUsuarios.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneral;
        private brinoria.objetos.ewlabel ewlblNombre;
        private brinoria.objetos.ewtextbox ewtxtNombre;
        private System.Windows.Forms.TabPage tabPagePropiedades;
        private System.Windows.Forms.TabPage tabPageEtiquetas;
        private System.Windows.Forms.TabPage tabPageUsuarios;
        private gardenix.gestdoc.Visual.UserControls.gridPropiedades gridPropiedades;
        private gardenix.gestdoc.Visual.UserControls.gridEtiquetas gridEtiquetas;
        private gardenix.gestdoc.Visual.UserControls.gridUsuarios gridUsuarios;
        private brinoria.objetos.ewtextbox ewtxtUsuarioCreacion;
        private brinoria.objetos.ewlabel ewLblUsuarioCreacion;
        private brinoria.objetos.ewlabel ewlblFechaCreacion;
        private brinoria.objetos.ewdate ewdateFechaCreacion;
        private brinoria.objetos.ewlabel ewlblRutaCompleta;
        private brinoria.objetos.ewtextbox ewtxtRutaCompleta;
    }
}
