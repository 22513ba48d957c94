namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigOfflineModoOperacion
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelTituloModoOperacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewbtnCambiarModo = new brinoria.objetos.ewbutton();
            this.txtSucursalAsignada = new brinoria.objetos.ewtextbox();
            this.rdbCentral = new brinoria.objetos.ewradiobutton();
            this.ewlblConfiguracion = new brinoria.objetos.ewlabel();
            this.ewlblCentral = new brinoria.objetos.ewlabel();
            this.rdbSucursal = new brinoria.objetos.ewradiobutton();
            this.ewlblSucursal = new brinoria.objetos.ewlabel();
            this.lblSucursalAsignada = new brinoria.objetos.ewlabel();
            this.btInfoCambiarModoOperacion = new brinoria.botones.UserControls.btInfo();
            this.ewPanelTituloModoOperacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloModoOperacion
            // 
            this.ewPanelTituloModoOperacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloModoOperacion._Panel.Name = "_Panel";
            this.ewPanelTituloModoOperacion._Panel.Size = new System.Drawing.Size(909, 157);
            this.ewPanelTituloModoOperacion._Panel.TabIndex = 1;

            this.ewPanelTituloModoOperacion._Titulo = "Modo de operación del grupo";
            this.ewPanelTituloModoOperacion.AllowDrop = true;
            this.ewPanelTituloModoOperacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloModoOperacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloModoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloModoOperacion.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloModoOperacion.Margin = new System.Windows.Forms.Padding(6,0,6,0);
            this.ewPanelTituloModoOperacion.Name = "ewPanelTituloModoOperacion";
            this.ewPanelTituloModoOperacion.Size = new System.Drawing.Size(1128, 39);
            this.ewPanelTituloModoOperacion.TabIndex = 6;
            // 
            // ewbtnCambiarModo
            // 			
            this.ewbtnCambiarModo._Localizacion = brinoria.interficies.LocalizacionOpcion.NULL;
            this.ewbtnCambiarModo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtnCambiarModo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtnCambiarModo._Tooltip = "";
            this.ewbtnCambiarModo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnCambiarModo.Location = new System.Drawing.Point(15, 233);
            this.ewbtnCambiarModo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewbtnCambiarModo.Name = "ewbtnCambiarModo";
            this.ewbtnCambiarModo.Size = new System.Drawing.Size(262, 33);
            this.ewbtnCambiarModo.TabIndex = 26;
            this.ewbtnCambiarModo.Text = "Cambiar modo operación";
            this.ewbtnCambiarModo.UseVisualStyleBackColor = true;
            // 
            // txtSucursalAsignada
            // 
            this.txtSucursalAsignada._CanChangeStyle = false;
            this.txtSucursalAsignada._DescripcionError = "";
            this.txtSucursalAsignada._DescripcionOpcional = null;
            this.txtSucursalAsignada._EditMode = false;
            this.txtSucursalAsignada._ErrorValidation = false;
            this.txtSucursalAsignada._EsOpcionalConfigUser = false;
            this.txtSucursalAsignada._NoMostrarTecladoTactil = false;
            this.txtSucursalAsignada._PasswordChar = '\0';
            this.txtSucursalAsignada._PermitirConfigUser = true;
            this.txtSucursalAsignada._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSucursalAsignada._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSucursalAsignada._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtSucursalAsignada._SoloNumeros = false;
            this.txtSucursalAsignada._Tactil_Teclat_Numeric = false;
            this.txtSucursalAsignada._Tooltip = "";
            this.txtSucursalAsignada._UsuarioPermiteConfigUser = false;
            this.txtSucursalAsignada.BackColor = System.Drawing.SystemColors.Window;
            this.txtSucursalAsignada.Enabled = false;
            this.txtSucursalAsignada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSucursalAsignada.Location = new System.Drawing.Point(189, 178);
            this.txtSucursalAsignada.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSucursalAsignada.Name = "txtSucursalAsignada";
            this.txtSucursalAsignada.Size = new System.Drawing.Size(353, 24);
            this.txtSucursalAsignada.TabIndex = 25;
            // 
            // rdbCentral
            // 
            this.rdbCentral._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rdbCentral._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rdbCentral.AutoSize = true;
            this.rdbCentral.Enabled = false;
            this.rdbCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rdbCentral.Location = new System.Drawing.Point(14, 44);
            this.rdbCentral.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdbCentral.Name = "rdbCentral";
            this.rdbCentral.Size = new System.Drawing.Size(70, 21);
            this.rdbCentral.TabIndex = 19;
            this.rdbCentral.TabStop = true;
            this.rdbCentral.Text = "Central:";
            this.rdbCentral.UseVisualStyleBackColor = true;
            // 
            // ewlblConfiguracion
            // 	
            this.ewlblConfiguracion._Localizacion = brinoria.interficies.LocalizacionOpcion.NULL;
            this.ewlblConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblConfiguracion.ForeColor = System.Drawing.Color.Red;
            this.ewlblConfiguracion.Location = new System.Drawing.Point(689, 47);
            this.ewlblConfiguracion.Name = "ewlblConfiguracion";
            this.ewlblConfiguracion.Size = new System.Drawing.Size(419, 34);
            this.ewlblConfiguracion.TabIndex = 23;
            this.ewlblConfiguracion.Text = "Debe configurar previamente mediante el asistente de configuración, si el grupo " +
    "de empresa trabaja como Central o Sucursal";
            // 
            // ewlblCentral
            // 
            this.ewlblCentral._Localizacion = brinoria.interficies.LocalizacionOpcion.NULL;
            this.ewlblCentral.AutoSize = true;
            this.ewlblCentral.Enabled = false;
            this.ewlblCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCentral.Location = new System.Drawing.Point(44, 76);
            this.ewlblCentral.Name = "ewlblCentral";
            this.ewlblCentral.Size = new System.Drawing.Size(585, 17);
            this.ewlblCentral.TabIndex = 20;
            this.ewlblCentral.Text = "El grupo de empresa en la instalación trabaja como centro administrativo y de to" +
    "ma de decisiones";
            // 
            // rdbSucursal
            // 
            this.rdbSucursal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rdbSucursal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rdbSucursal.AutoSize = true;
            this.rdbSucursal.Enabled = false;
            this.rdbSucursal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rdbSucursal.Location = new System.Drawing.Point(14, 107);
            this.rdbSucursal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdbSucursal.Name = "rdbSucursal";
            this.rdbSucursal.Size = new System.Drawing.Size(77, 21);
            this.rdbSucursal.TabIndex = 21;
            this.rdbSucursal.TabStop = true;
            this.rdbSucursal.Text = "Sucursal:";
            this.rdbSucursal.UseVisualStyleBackColor = true;
            // 
            // ewlblSucursal
            // 
            this.ewlblSucursal._Localizacion = brinoria.interficies.LocalizacionOpcion.NULL;
            this.ewlblSucursal.AutoSize = true;
            this.ewlblSucursal.Enabled = false;
            this.ewlblSucursal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSucursal.Location = new System.Drawing.Point(44, 141);
            this.ewlblSucursal.Name = "ewlblSucursal";
            this.ewlblSucursal.Size = new System.Drawing.Size(403, 17);
            this.ewlblSucursal.TabIndex = 22;
            this.ewlblSucursal.Text = "El grupo de empresa en la instalación trabaja como punto de venta";
            // 
            // lblSucursalAsignada
            // 
            this.lblSucursalAsignada._Localizacion = brinoria.interficies.LocalizacionOpcion.NULL;
            this.lblSucursalAsignada.AutoSize = true;
            this.lblSucursalAsignada.Enabled = false;
            this.lblSucursalAsignada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSucursalAsignada.Location = new System.Drawing.Point(44, 180);
            this.lblSucursalAsignada.Name = "lblSucursalAsignada";
            this.lblSucursalAsignada.Size = new System.Drawing.Size(116, 17);
            this.lblSucursalAsignada.TabIndex = 24;
            this.lblSucursalAsignada.Text = "Sucursal asignada:";
            //
            // btInfoCambiarModoOperacion
            // 
            this.btInfoCambiarModoOperacion._NavegadorExterno = false;
            this.btInfoCambiarModoOperacion._UrlMasInformacion = null;
            this.btInfoCambiarModoOperacion._UrlWeb = null;
            this.btInfoCambiarModoOperacion.Location = new System.Drawing.Point(287, 237);
            this.btInfoCambiarModoOperacion.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoCambiarModoOperacion.Name = "btInfoCambiarModoOperacion";
            this.btInfoCambiarModoOperacion.Size = new System.Drawing.Size(27, 27);
            this.btInfoCambiarModoOperacion.TabIndex = 27;
            // 
            // ConfigOfflineModoOperacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btInfoCambiarModoOperacion);
            this.Controls.Add(this.ewbtnCambiarModo);
            this.Controls.Add(this.txtSucursalAsignada);
            this.Controls.Add(this.rdbCentral);
            this.Controls.Add(this.ewlblConfiguracion);
            this.Controls.Add(this.ewlblCentral);
            this.Controls.Add(this.rdbSucursal);
            this.Controls.Add(this.ewlblSucursal);
            this.Controls.Add(this.lblSucursalAsignada);
            this.Controls.Add(this.ewPanelTituloModoOperacion);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConfigOfflineModoOperacion";
            this.Size = new System.Drawing.Size(1127, 292);
            this.ewPanelTituloModoOperacion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloModoOperacion;
        public brinoria.objetos.ewcheckbox ewcheckbox1;
        private brinoria.objetos.ewbutton ewbtnCambiarModo;
        private brinoria.objetos.ewtextbox txtSucursalAsignada;
        private brinoria.objetos.ewradiobutton rdbCentral;
        private brinoria.objetos.ewlabel ewlblConfiguracion;
        private brinoria.objetos.ewlabel ewlblCentral;
        private brinoria.objetos.ewradiobutton rdbSucursal;
        private brinoria.objetos.ewlabel ewlblSucursal;
        private brinoria.objetos.ewlabel lblSucursalAsignada;
        private brinoria.botones.UserControls.btInfo btInfoCambiarModoOperacion;
    }
}
