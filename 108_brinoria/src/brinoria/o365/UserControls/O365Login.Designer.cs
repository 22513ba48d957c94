namespace brinoria.o365.UserControls
{
    partial class O365Login
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelCheck = new brinoria.objetos.ewpanel();
            this._obtInfo = new brinoria.botones.UserControls.btInfo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtUserO365 = new brinoria.objetos.ewtextbox();
            this._oPanelEmail = new brinoria.objetos.ewpanel();
            this.btFolderO365 = new brinoria.objetos.ewbutton();
            this.ewlabel88 = new brinoria.objetos.ewlabel();
            this.txtPathO365 = new brinoria.objetos.ewtextbox();
            this._oFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            this.btObtenerCredenciales = new brinoria.objetos.ewbutton();
            this.btLimpiarCredenciales = new brinoria.objetos.ewbutton();
            this._oFlowPpal.SuspendLayout();
            this._oPanelCheck.SuspendLayout();
            this._oPanelEmail.SuspendLayout();
            this._oFlowBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.Controls.Add(this._oPanelCheck);
            this._oFlowPpal.Controls.Add(this._oPanelEmail);
            this._oFlowPpal.Controls.Add(this._oFlowBotones);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(0, 0);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(523, 145);
            this._oFlowPpal.TabIndex = 0;
            // 
            // _oPanelCheck
            // 
            this._oPanelCheck.Controls.Add(this._obtInfo);
            this._oPanelCheck.Controls.Add(this.ewlabel1);
            this._oPanelCheck.Controls.Add(this.txtUserO365);
            this._oPanelCheck.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelCheck.Location = new System.Drawing.Point(3, 3);
            this._oPanelCheck.Name = "_oPanelCheck";
            this._oPanelCheck.Size = new System.Drawing.Size(514, 35);
            this._oPanelCheck.TabIndex = 0;
            // 
            // _obtInfo
            // 
            this._obtInfo._UrlMasInformacion = null;
            this._obtInfo._UrlWeb = null;
            this._obtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._obtInfo.Location = new System.Drawing.Point(482, 4);
            this._obtInfo.Margin = new System.Windows.Forms.Padding(0);
            this._obtInfo.Name = "_obtInfo";
            this._obtInfo.Size = new System.Drawing.Size(27, 27);
            this._obtInfo.TabIndex = 3;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(8, 9);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(51, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Cuenta:";
            // 
            // txtUserO365
            // 
            this.txtUserO365._CanChangeStyle = false;
            this.txtUserO365._DescripcionError = "";
            this.txtUserO365._DescripcionOpcional = null;
            this.txtUserO365._EditMode = false;
            this.txtUserO365._ErrorValidation = false;
            this.txtUserO365._EsOpcionalConfigUser = false;
            this.txtUserO365._NoMostrarTecladoTactil = false;
            this.txtUserO365._PasswordChar = '\0';
            this.txtUserO365._PermitirConfigUser = true;
            this.txtUserO365._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtUserO365._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtUserO365._SoloNumeros = false;
            this.txtUserO365._Tactil_Teclat_Numeric = false;
            this.txtUserO365._Tooltip = "";
            this.txtUserO365._UsuarioPermiteConfigUser = false;
            this.txtUserO365.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtUserO365.Location = new System.Drawing.Point(99, 6);
            this.txtUserO365.Name = "txtUserO365";
            this.txtUserO365.Size = new System.Drawing.Size(378, 22);
            this.txtUserO365.TabIndex = 1;
            // 
            // _oPanelEmail
            // 
            this._oPanelEmail.AutoSize = true;
            this._oPanelEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelEmail.Controls.Add(this.btFolderO365);
            this._oPanelEmail.Controls.Add(this.ewlabel88);
            this._oPanelEmail.Controls.Add(this.txtPathO365);
            this._oPanelEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelEmail.Location = new System.Drawing.Point(3, 44);
            this._oPanelEmail.Name = "_oPanelEmail";
            this._oPanelEmail.Padding = new System.Windows.Forms.Padding(5);
            this._oPanelEmail.Size = new System.Drawing.Size(514, 39);
            this._oPanelEmail.TabIndex = 1;
            // 
            // btFolderO365
            // 
            this.btFolderO365._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btFolderO365._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btFolderO365._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btFolderO365._Tooltip = "";
            this.btFolderO365.Font = new System.Drawing.Font("Arial", 9F);
            this.btFolderO365.Location = new System.Drawing.Point(482, 7);
            this.btFolderO365.Name = "btFolderO365";
            this.btFolderO365.Size = new System.Drawing.Size(24, 24);
            this.btFolderO365.TabIndex = 2;
            this.btFolderO365.Text = "...";
            this.btFolderO365.UseVisualStyleBackColor = true;
            this.btFolderO365.Click += new System.EventHandler(this.btFolderO365_Click);
            // 
            // ewlabel88
            // 
            this.ewlabel88._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel88.AutoSize = true;
            this.ewlabel88.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel88.Location = new System.Drawing.Point(8, 12);
            this.ewlabel88.Name = "ewlabel88";
            this.ewlabel88.Size = new System.Drawing.Size(85, 17);
            this.ewlabel88.TabIndex = 0;
            this.ewlabel88.Text = "Ruta defecto:";
            // 
            // txtPathO365
            // 
            this.txtPathO365._CanChangeStyle = false;
            this.txtPathO365._DescripcionError = "";
            this.txtPathO365._DescripcionOpcional = null;
            this.txtPathO365._EditMode = false;
            this.txtPathO365._ErrorValidation = false;
            this.txtPathO365._EsOpcionalConfigUser = false;
            this.txtPathO365._NoMostrarTecladoTactil = false;
            this.txtPathO365._PasswordChar = '\0';
            this.txtPathO365._PermitirConfigUser = true;
            this.txtPathO365._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPathO365._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPathO365._SoloNumeros = false;
            this.txtPathO365._Tactil_Teclat_Numeric = false;
            this.txtPathO365._Tooltip = "";
            this.txtPathO365._UsuarioPermiteConfigUser = false;
            this.txtPathO365.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPathO365.Location = new System.Drawing.Point(99, 8);
            this.txtPathO365.Name = "txtPathO365";
            this.txtPathO365.ReadOnly = true;
            this.txtPathO365.Size = new System.Drawing.Size(378, 22);
            this.txtPathO365.TabIndex = 1;
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.Controls.Add(this.btObtenerCredenciales);
            this._oFlowBotones.Controls.Add(this.btLimpiarCredenciales);
            this._oFlowBotones.Location = new System.Drawing.Point(3, 89);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Padding = new System.Windows.Forms.Padding(5);
            this._oFlowBotones.Size = new System.Drawing.Size(350, 50);
            this._oFlowBotones.TabIndex = 2;
            // 
            // btObtenerCredenciales
            // 
            this.btObtenerCredenciales._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btObtenerCredenciales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btObtenerCredenciales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btObtenerCredenciales._Tooltip = "";
            this.btObtenerCredenciales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btObtenerCredenciales.Location = new System.Drawing.Point(8, 8);
            this.btObtenerCredenciales.Name = "btObtenerCredenciales";
            this.btObtenerCredenciales.Size = new System.Drawing.Size(150, 34);
            this.btObtenerCredenciales.TabIndex = 0;
            this.btObtenerCredenciales.Text = "Asociar cuenta";
            this.btObtenerCredenciales.UseVisualStyleBackColor = true;
            this.btObtenerCredenciales.Click += new System.EventHandler(this.btObtenerCredenciales_Click);
            // 
            // btLimpiarCredenciales
            // 
            this.btLimpiarCredenciales._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btLimpiarCredenciales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btLimpiarCredenciales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btLimpiarCredenciales._Tooltip = "";
            this.btLimpiarCredenciales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btLimpiarCredenciales.Location = new System.Drawing.Point(164, 8);
            this.btLimpiarCredenciales.Name = "btLimpiarCredenciales";
            this.btLimpiarCredenciales.Size = new System.Drawing.Size(150, 34);
            this.btLimpiarCredenciales.TabIndex = 1;
            this.btLimpiarCredenciales.Text = "Liberar cuenta";
            this.btLimpiarCredenciales.UseVisualStyleBackColor = true;
            this.btLimpiarCredenciales.Click += new System.EventHandler(this.btLimpiarCredenciales_Click);
            // 
            // O365Login
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._oFlowPpal);
            this.MaximumSize = new System.Drawing.Size(525, 147);
            this.MinimumSize = new System.Drawing.Size(525, 147);
            this.Name = "O365Login";
            this.Size = new System.Drawing.Size(525, 147);
            this._oFlowPpal.ResumeLayout(false);
            this._oFlowPpal.PerformLayout();
            this._oPanelCheck.ResumeLayout(false);
            this._oPanelCheck.PerformLayout();
            this._oPanelEmail.ResumeLayout(false);
            this._oPanelEmail.PerformLayout();
            this._oFlowBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private objetos.ewFlowLayoutPanel _oFlowPpal;
        private objetos.ewpanel _oPanelEmail;
        private objetos.ewFlowLayoutPanel _oFlowBotones;
        private objetos.ewbutton btObtenerCredenciales;
        private objetos.ewbutton btLimpiarCredenciales;
        private objetos.ewpanel _oPanelCheck;
        private objetos.ewlabel ewlabel1;
        private objetos.ewtextbox txtUserO365;
        private objetos.ewbutton btFolderO365;
        private objetos.ewlabel ewlabel88;
        private objetos.ewtextbox txtPathO365;
        private brinoria.botones.UserControls.btInfo _obtInfo;
    }
}
