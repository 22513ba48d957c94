namespace brinoria.o365.UserControls
{
    partial class RecorderSharedCalendar
    {
        private System.ComponentModel.IContainer components = null;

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
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            
            this._oPanelCheck = new brinoria.objetos.ewpanel();
            this._obtInfo = new brinoria.objetos.ewbutton();
            this._oChkCalCompartido = new brinoria.objetos.ewcheckbox();

            this._oPanelEmail = new brinoria.objetos.ewpanel();
            this.txtboxEmail = new brinoria.objetos.ewtextbox();
            this.lblEmail = new brinoria.objetos.ewlabel();

            this._oFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            this.btAcceder = new brinoria.objetos.ewbutton();
            this.btReset = new brinoria.objetos.ewbutton();

            this._oFlowPpal.SuspendLayout();
            this._oPanelCheck.SuspendLayout();
            this._oPanelEmail.SuspendLayout();
            this._oFlowBotones.SuspendLayout();

            this.SuspendLayout();
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this._oPanelCheck);
            this._oFlowPpal.Controls.Add(this._oPanelEmail);
            this._oFlowPpal.Controls.Add(this._oFlowBotones);
            this._oFlowPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(0, 0);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(515, 150);
            this._oFlowPpal.TabIndex = 0;
            // 
            // _oPanelCheck
            // 
            this._oPanelCheck.Controls.Add(this._obtInfo);
            this._oPanelCheck.Controls.Add(this._oChkCalCompartido);
            this._oPanelCheck.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelCheck.Location = new System.Drawing.Point(3, 3);
            this._oPanelCheck.Name = "_oPanelCheck";
            this._oPanelCheck.Size = new System.Drawing.Size(509, 35);
            this._oPanelCheck.TabIndex = 4;
            // 
            // _obtInfo
            // 
            this._obtInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._obtInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._obtInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._obtInfo._Tooltip = "";
            this._obtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right));
            this._obtInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._obtInfo.Location = new System.Drawing.Point(482, 4);
            this._obtInfo.Name = "_obtInfo";
            this._obtInfo.Size = new System.Drawing.Size(24, 24);
            this._obtInfo.TabIndex = 1;
            this._obtInfo.UseVisualStyleBackColor = true;
            this._obtInfo.Click += new System.EventHandler(this._obtInfo_Click);
            // 
            // _oChkCalCompartido
            // 
            this._oChkCalCompartido._DescripcionError = "";
            this._oChkCalCompartido._DescripcionOpcional = null;
            this._oChkCalCompartido._EditMode = false;
            this._oChkCalCompartido._EsOpcionalConfigUser = false;
            this._oChkCalCompartido._GuardarEnSettings = false;
            this._oChkCalCompartido._OpcionConfiguracion = "";
            this._oChkCalCompartido._PermitirConfigUser = true;
            this._oChkCalCompartido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._oChkCalCompartido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._oChkCalCompartido._UsuarioPermiteConfigUser = false;
            this._oChkCalCompartido.AutoSize = true;
            this._oChkCalCompartido.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oChkCalCompartido.Location = new System.Drawing.Point(11, 7);
            this._oChkCalCompartido.Name = "_oChkCalCompartido";
            this._oChkCalCompartido.Size = new System.Drawing.Size(249, 20);
            this._oChkCalCompartido.TabIndex = 0;
            this._oChkCalCompartido.Text = "Activar calendario compartido Sage 50";
            this._oChkCalCompartido.UseVisualStyleBackColor = true;
            // 
            // _oPanelEmail
            // 
            this._oPanelEmail.AutoSize = true;
            this._oPanelEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelEmail.Controls.Add(this.txtboxEmail);
            this._oPanelEmail.Controls.Add(this.lblEmail);
            this._oPanelEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelEmail.Location = new System.Drawing.Point(3, 44);
            this._oPanelEmail.Name = "_oPanelEmail";
            this._oPanelEmail.Padding = new System.Windows.Forms.Padding(5);
            this._oPanelEmail.Size = new System.Drawing.Size(498, 39);
            this._oPanelEmail.TabIndex = 1;
            // 
            // txtboxEmail
            // 
            this.txtboxEmail._CanChangeStyle = false;
            this.txtboxEmail._DescripcionError = "";
            this.txtboxEmail._DescripcionOpcional = null;
            this.txtboxEmail._EditMode = false;
            this.txtboxEmail._ErrorValidation = false;
            this.txtboxEmail._EsOpcionalConfigUser = false;
            this.txtboxEmail._NoMostrarTecladoTactil = false;
            this.txtboxEmail._PasswordChar = '\0';
            this.txtboxEmail._PermitirConfigUser = true;
            this.txtboxEmail._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtboxEmail._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtboxEmail._SoloNumeros = false;
            this.txtboxEmail._Tactil_Teclat_Numeric = false;
            this.txtboxEmail._Tooltip = "";
            this.txtboxEmail._UsuarioPermiteConfigUser = false;
            this.txtboxEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtboxEmail.Location = new System.Drawing.Point(191, 9);
            this.txtboxEmail.Name = "txtboxEmail";
            this.txtboxEmail.ReadOnly = true;
            this.txtboxEmail.Size = new System.Drawing.Size(299, 22);
            this.txtboxEmail.TabIndex = 1;
            // 
            // lblEmail
            // 
            this.lblEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblEmail.Location = new System.Drawing.Point(8, 12);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(171, 16);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = "Cuenta de correo asociada: ";
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.AutoSize = true;
            this._oFlowBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowBotones.Controls.Add(this.btAcceder);
            this._oFlowBotones.Controls.Add(this.btReset);
            this._oFlowBotones.Location = new System.Drawing.Point(3, 89);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Padding = new System.Windows.Forms.Padding(5);
            this._oFlowBotones.Size = new System.Drawing.Size(322, 50);
            this._oFlowBotones.TabIndex = 3;
            // 
            // btAcceder
            // 
            this.btAcceder._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAcceder._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAcceder._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAcceder._Tooltip = "";
            this.btAcceder.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btAcceder.Location = new System.Drawing.Point(8, 8);
            this.btAcceder.Name = "btAcceder";
            this.btAcceder.Size = new System.Drawing.Size(150, 34);
            this.btAcceder.TabIndex = 1;
            this.btAcceder.Text = "Asociar cuenta";
            this.btAcceder.UseVisualStyleBackColor = true;
            this.btAcceder.Click += new System.EventHandler(this.btAcceder_Click);
            // 
            // btReset
            // 
            this.btReset._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btReset._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btReset._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btReset._Tooltip = "";
            this.btReset.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btReset.Location = new System.Drawing.Point(164, 8);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(150, 34);
            this.btReset.TabIndex = 2;
            this.btReset.Text = "Liberar cuenta";
            this.btReset.UseVisualStyleBackColor = true;
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // RecorderSharedCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._oFlowPpal);
            this.MaximumSize = new System.Drawing.Size(515, 150);
            this.MinimumSize = new System.Drawing.Size(515, 150);
            this.Name = "RecorderSharedCalendar";
            this.Size = new System.Drawing.Size(515, 150);
            this._oFlowPpal.ResumeLayout(false);
            this._oFlowPpal.PerformLayout();
            this._oPanelCheck.ResumeLayout(false);
            this._oPanelCheck.PerformLayout();
            this._oPanelEmail.ResumeLayout(false);
            this._oPanelEmail.PerformLayout();
            this._oFlowBotones.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public brinoria.objetos.ewFlowLayoutPanel _oFlowPpal;

        private brinoria.objetos.ewpanel _oPanelEmail;
        private brinoria.objetos.ewtextbox txtboxEmail;
        private brinoria.objetos.ewlabel lblEmail;
        private brinoria.objetos.ewFlowLayoutPanel _oFlowBotones;
        private brinoria.objetos.ewbutton btAcceder;
        private brinoria.objetos.ewbutton btReset;

        private brinoria.objetos.ewpanel _oPanelCheck;
        private brinoria.objetos.ewcheckbox _oChkCalCompartido;
        private brinoria.objetos.ewbutton _obtInfo;
    }
}
