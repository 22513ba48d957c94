namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaSocialMediaRedes
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelRedesSociales = new brinoria.objetos.ewpanel();
            this.ewtablelayoutRedesSociales = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloFacebook = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFacebook = new brinoria.objetos.ewpanel();
            this.ewlabel81 = new brinoria.objetos.ewlabel();
            this.txtFacebookPassword = new brinoria.objetos.ewtextbox();
            this.ewlabel80 = new brinoria.objetos.ewlabel();
            this.txtFacebookUsuario = new brinoria.objetos.ewtextbox();
            this.txtFacebookUrl = new brinoria.txtbox.UserControls.txtWeb();
            this.ewlabel48 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloTwitter = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTwitter = new brinoria.objetos.ewpanel();
            this.ewlabel82 = new brinoria.objetos.ewlabel();
            this.txtTwitterPassword = new brinoria.objetos.ewtextbox();
            this.ewlabel83 = new brinoria.objetos.ewlabel();
            this.txtTwitterUsuario = new brinoria.objetos.ewtextbox();
            this.txtTwitterUrl = new brinoria.txtbox.UserControls.txtWeb();
            this.ewlabel53 = new brinoria.objetos.ewlabel();
            
            this.ewpanelRedesSociales.SuspendLayout();
            this.ewtablelayoutRedesSociales.SuspendLayout();
            this.ewPanelTituloFacebook.SuspendLayout();
            this.ewpanelFacebook.SuspendLayout();
            this.ewPanelTituloTwitter.SuspendLayout();
            this.ewpanelTwitter.SuspendLayout();
            this.SuspendLayout();
            
            // 
            // ewpanelRedesSociales
            // 
            this.ewpanelRedesSociales.Controls.Add(this.ewtablelayoutRedesSociales);
            this.ewpanelRedesSociales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelRedesSociales.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewpanelRedesSociales.Location = new System.Drawing.Point(3, 3);
            this.ewpanelRedesSociales.Name = "ewpanelRedesSociales";
            this.ewpanelRedesSociales.Size = new System.Drawing.Size(810, 334);
            this.ewpanelRedesSociales.TabIndex = 0;
            // 
            // ewtablelayoutRedesSociales
            // 
            this.ewtablelayoutRedesSociales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutRedesSociales.ColumnCount = 1;
            this.ewtablelayoutRedesSociales.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutRedesSociales.Controls.Add(this.ewPanelTituloFacebook, 0, 0);
            this.ewtablelayoutRedesSociales.Controls.Add(this.ewpanelFacebook, 0, 1);
            this.ewtablelayoutRedesSociales.Controls.Add(this.ewPanelTituloTwitter, 0, 2);
            this.ewtablelayoutRedesSociales.Controls.Add(this.ewpanelTwitter, 0, 3);
            this.ewtablelayoutRedesSociales.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewtablelayoutRedesSociales.Location = new System.Drawing.Point(19, 0);
            this.ewtablelayoutRedesSociales.Name = "ewtablelayoutRedesSociales";
            this.ewtablelayoutRedesSociales.RowCount = 4;
            this.ewtablelayoutRedesSociales.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutRedesSociales.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutRedesSociales.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutRedesSociales.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutRedesSociales.Size = new System.Drawing.Size(764, 320);
            this.ewtablelayoutRedesSociales.TabIndex = 5;
            // 
            // ewPanelTituloFacebook
            // 
            // 
            // ewPanelTituloFacebook._Panel
            // 
            this.ewPanelTituloFacebook._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacebook._Panel.Name = "_Panel";
            this.ewPanelTituloFacebook._Panel.Size = new System.Drawing.Size(764, 24);
            this.ewPanelTituloFacebook._Panel.TabIndex = 1;
            this.ewPanelTituloFacebook._Titulo = "Facebook";
            this.ewPanelTituloFacebook.AllowDrop = true;
            this.ewPanelTituloFacebook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloFacebook.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFacebook.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelTituloFacebook.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacebook.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFacebook.Name = "ewPanelTituloFacebook";
            this.ewPanelTituloFacebook.Size = new System.Drawing.Size(764, 26);
            this.ewPanelTituloFacebook.TabIndex = 2;
            this.ewPanelTituloFacebook.TabStop = false;
            // 
            // ewpanelFacebook
            // 
            this.ewpanelFacebook.Controls.Add(this.ewlabel81);
            this.ewpanelFacebook.Controls.Add(this.txtFacebookPassword);
            this.ewpanelFacebook.Controls.Add(this.ewlabel80);
            this.ewpanelFacebook.Controls.Add(this.txtFacebookUsuario);
            this.ewpanelFacebook.Controls.Add(this.txtFacebookUrl);
            this.ewpanelFacebook.Controls.Add(this.ewlabel48);
            this.ewpanelFacebook.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewpanelFacebook.Location = new System.Drawing.Point(3, 29);
            this.ewpanelFacebook.Name = "ewpanelFacebook";
            this.ewpanelFacebook.Size = new System.Drawing.Size(752, 104);
            this.ewpanelFacebook.TabIndex = 7;
            // 
            // ewlabel81
            // 
            this.ewlabel81._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel81.AutoSize = true;
            this.ewlabel81.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewlabel81.Location = new System.Drawing.Point(12, 75);
            this.ewlabel81.Name = "ewlabel81";
            this.ewlabel81.Size = new System.Drawing.Size(77, 17);
            this.ewlabel81.TabIndex = 23;
            this.ewlabel81.Text = "Contraseña:";
            // 
            // txtFacebookPassword
            // 
            this.txtFacebookPassword._CanChangeStyle = false;
            this.txtFacebookPassword._DescripcionError = "";
            this.txtFacebookPassword._DescripcionOpcional = null;
            this.txtFacebookPassword._EditMode = false;
            this.txtFacebookPassword._ErrorValidation = false;
            this.txtFacebookPassword._EsOpcionalConfigUser = false;
            this.txtFacebookPassword._NoMostrarTecladoTactil = false;
            this.txtFacebookPassword._PasswordChar = '*';
            this.txtFacebookPassword._PermitirConfigUser = true;
            this.txtFacebookPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtFacebookPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFacebookPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFacebookPassword._SoloNumeros = false;
            this.txtFacebookPassword._Tactil_Teclat_Numeric = false;
            this.txtFacebookPassword._Tooltip = "";
            this.txtFacebookPassword._UsuarioPermiteConfigUser = false;
            this.txtFacebookPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.txtFacebookPassword.Location = new System.Drawing.Point(90, 73);
            this.txtFacebookPassword.Name = "txtFacebookPassword";
            this.txtFacebookPassword.PasswordChar = '*';
            this.txtFacebookPassword.Size = new System.Drawing.Size(257, 24);
            this.txtFacebookPassword.TabIndex = 3;
            // 
            // ewlabel80
            // 
            this.ewlabel80._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel80.AutoSize = true;
            this.ewlabel80.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewlabel80.Location = new System.Drawing.Point(12, 41);
            this.ewlabel80.Name = "ewlabel80";
            this.ewlabel80.Size = new System.Drawing.Size(56, 17);
            this.ewlabel80.TabIndex = 21;
            this.ewlabel80.Text = "Usuario:";
            // 
            // txtFacebookUsuario
            // 
            this.txtFacebookUsuario._CanChangeStyle = false;
            this.txtFacebookUsuario._DescripcionError = "";
            this.txtFacebookUsuario._DescripcionOpcional = null;
            this.txtFacebookUsuario._EditMode = false;
            this.txtFacebookUsuario._ErrorValidation = false;
            this.txtFacebookUsuario._EsOpcionalConfigUser = false;
            this.txtFacebookUsuario._NoMostrarTecladoTactil = false;
            this.txtFacebookUsuario._PasswordChar = '\0';
            this.txtFacebookUsuario._PermitirConfigUser = true;
            this.txtFacebookUsuario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtFacebookUsuario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFacebookUsuario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFacebookUsuario._SoloNumeros = false;
            this.txtFacebookUsuario._Tactil_Teclat_Numeric = false;
            this.txtFacebookUsuario._Tooltip = "";
            this.txtFacebookUsuario._UsuarioPermiteConfigUser = false;
            this.txtFacebookUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.txtFacebookUsuario.Location = new System.Drawing.Point(90, 39);
            this.txtFacebookUsuario.Name = "txtFacebookUsuario";
            this.txtFacebookUsuario.Size = new System.Drawing.Size(257, 24);
            this.txtFacebookUsuario.TabIndex = 2;
            // 
            // txtFacebookUrl
            // 
            this.txtFacebookUrl._Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.txtFacebookUrl._MaxLength = 32767;
            this.txtFacebookUrl._Web = "";
            this.txtFacebookUrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtFacebookUrl.Location = new System.Drawing.Point(90, 5);
            this.txtFacebookUrl.Margin = new System.Windows.Forms.Padding(3, 17, 3, 17);
            this.txtFacebookUrl.Name = "txtFacebookUrl";
            this.txtFacebookUrl.Size = new System.Drawing.Size(641, 25);
            this.txtFacebookUrl.TabIndex = 1;
            // 
            // ewlabel48
            // 
            this.ewlabel48._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel48.AutoSize = true;
            this.ewlabel48.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewlabel48.Location = new System.Drawing.Point(12, 5);
            this.ewlabel48.Name = "ewlabel48";
            this.ewlabel48.Size = new System.Drawing.Size(51, 17);
            this.ewlabel48.TabIndex = 1;
            this.ewlabel48.Text = "Cuenta:";
            // 
            // ewPanelTituloTwitter
            // 
            // 
            // ewPanelTituloTwitter._Panel
            // 
            this.ewPanelTituloTwitter._Panel.AllowDrop = true;
            this.ewPanelTituloTwitter._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewPanelTituloTwitter._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTwitter._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloTwitter._Panel.Name = "_Panel";
            this.ewPanelTituloTwitter._Panel.Size = new System.Drawing.Size(764, 24);
            this.ewPanelTituloTwitter._Panel.TabIndex = 1;
            this.ewPanelTituloTwitter._Titulo = "Twitter";
            this.ewPanelTituloTwitter.AllowDrop = true;
            this.ewPanelTituloTwitter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloTwitter.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTwitter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelTituloTwitter.Location = new System.Drawing.Point(0, 136);
            this.ewPanelTituloTwitter.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTwitter.Name = "ewPanelTituloTwitter";
            this.ewPanelTituloTwitter.Size = new System.Drawing.Size(764, 26);
            this.ewPanelTituloTwitter.TabIndex = 3;
            this.ewPanelTituloTwitter.TabStop = false;
            // 
            // ewpanelTwitter
            // 
            this.ewpanelTwitter.Controls.Add(this.ewlabel82);
            this.ewpanelTwitter.Controls.Add(this.txtTwitterPassword);
            this.ewpanelTwitter.Controls.Add(this.ewlabel83);
            this.ewpanelTwitter.Controls.Add(this.txtTwitterUsuario);
            this.ewpanelTwitter.Controls.Add(this.txtTwitterUrl);
            this.ewpanelTwitter.Controls.Add(this.ewlabel53);
            this.ewpanelTwitter.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewpanelTwitter.Location = new System.Drawing.Point(3, 165);
            this.ewpanelTwitter.Name = "ewpanelTwitter";
            this.ewpanelTwitter.Padding = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this.ewpanelTwitter.Size = new System.Drawing.Size(752, 117);
            this.ewpanelTwitter.TabIndex = 8;
            // 
            // ewlabel82
            // 
            this.ewlabel82._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel82.AutoSize = true;
            this.ewlabel82.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewlabel82.Location = new System.Drawing.Point(12, 79);
            this.ewlabel82.Name = "ewlabel82";
            this.ewlabel82.Size = new System.Drawing.Size(77, 17);
            this.ewlabel82.TabIndex = 27;
            this.ewlabel82.Text = "Contraseña:";
            // 
            // txtTwitterPassword
            // 
            this.txtTwitterPassword._CanChangeStyle = false;
            this.txtTwitterPassword._DescripcionError = "";
            this.txtTwitterPassword._DescripcionOpcional = null;
            this.txtTwitterPassword._EditMode = false;
            this.txtTwitterPassword._ErrorValidation = false;
            this.txtTwitterPassword._EsOpcionalConfigUser = false;
            this.txtTwitterPassword._NoMostrarTecladoTactil = false;
            this.txtTwitterPassword._PasswordChar = '*';
            this.txtTwitterPassword._PermitirConfigUser = true;
            this.txtTwitterPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtTwitterPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTwitterPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTwitterPassword._SoloNumeros = false;
            this.txtTwitterPassword._Tactil_Teclat_Numeric = false;
            this.txtTwitterPassword._Tooltip = "";
            this.txtTwitterPassword._UsuarioPermiteConfigUser = false;
            this.txtTwitterPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.txtTwitterPassword.Location = new System.Drawing.Point(90, 76);
            this.txtTwitterPassword.Name = "txtTwitterPassword";
            this.txtTwitterPassword.PasswordChar = '*';
            this.txtTwitterPassword.Size = new System.Drawing.Size(257, 24);
            this.txtTwitterPassword.TabIndex = 6;
            // 
            // ewlabel83
            // 
            this.ewlabel83._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel83.AutoSize = true;
            this.ewlabel83.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewlabel83.Location = new System.Drawing.Point(12, 45);
            this.ewlabel83.Name = "ewlabel83";
            this.ewlabel83.Size = new System.Drawing.Size(56, 17);
            this.ewlabel83.TabIndex = 25;
            this.ewlabel83.Text = "Usuario:";
            // 
            // txtTwitterUsuario
            // 
            this.txtTwitterUsuario._CanChangeStyle = false;
            this.txtTwitterUsuario._DescripcionError = "";
            this.txtTwitterUsuario._DescripcionOpcional = null;
            this.txtTwitterUsuario._EditMode = false;
            this.txtTwitterUsuario._ErrorValidation = false;
            this.txtTwitterUsuario._EsOpcionalConfigUser = false;
            this.txtTwitterUsuario._NoMostrarTecladoTactil = false;
            this.txtTwitterUsuario._PasswordChar = '\0';
            this.txtTwitterUsuario._PermitirConfigUser = true;
            this.txtTwitterUsuario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtTwitterUsuario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTwitterUsuario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTwitterUsuario._SoloNumeros = false;
            this.txtTwitterUsuario._Tactil_Teclat_Numeric = false;
            this.txtTwitterUsuario._Tooltip = "";
            this.txtTwitterUsuario._UsuarioPermiteConfigUser = false;
            this.txtTwitterUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.txtTwitterUsuario.Location = new System.Drawing.Point(90, 42);
            this.txtTwitterUsuario.Name = "txtTwitterUsuario";
            this.txtTwitterUsuario.Size = new System.Drawing.Size(257, 24);
            this.txtTwitterUsuario.TabIndex = 5;
            // 
            // txtTwitterUrl
            // 
            this.txtTwitterUrl._Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.txtTwitterUrl._MaxLength = 32767;
            this.txtTwitterUrl._Web = "";
            this.txtTwitterUrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtTwitterUrl.Location = new System.Drawing.Point(90, 8);
            this.txtTwitterUrl.Margin = new System.Windows.Forms.Padding(3, 17, 3, 17);
            this.txtTwitterUrl.Name = "txtTwitterUrl";
            this.txtTwitterUrl.Size = new System.Drawing.Size(641, 25);
            this.txtTwitterUrl.TabIndex = 4;
            // 
            // ewlabel53
            // 
            this.ewlabel53._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel53.AutoSize = true;
            this.ewlabel53.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewlabel53.Location = new System.Drawing.Point(12, 13);
            this.ewlabel53.Name = "ewlabel53";
            this.ewlabel53.Size = new System.Drawing.Size(51, 17);
            this.ewlabel53.TabIndex = 2;
            this.ewlabel53.Text = "Cuenta:";
            // 
            // EmpresaPaginaSocialMediaRedes
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelRedesSociales);
            this.Name = "EmpresaPaginaSocialMediaRedes";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(816, 340);
            
            
            this.ewpanelRedesSociales.ResumeLayout(false);
            this.ewtablelayoutRedesSociales.ResumeLayout(false);
            this.ewPanelTituloFacebook.ResumeLayout(false);
            this.ewpanelFacebook.ResumeLayout(false);
            this.ewpanelFacebook.PerformLayout();
            this.ewPanelTituloTwitter.ResumeLayout(false);
            this.ewpanelTwitter.ResumeLayout(false);
            this.ewpanelTwitter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelRedesSociales;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutRedesSociales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFacebook;
        private brinoria.objetos.ewpanel ewpanelFacebook;
        private brinoria.objetos.ewlabel ewlabel81;
        private brinoria.objetos.ewtextbox txtFacebookPassword;
        private brinoria.objetos.ewlabel ewlabel80;
        private brinoria.objetos.ewtextbox txtFacebookUsuario;
        private brinoria.txtbox.UserControls.txtWeb txtFacebookUrl;
        private brinoria.objetos.ewlabel ewlabel48;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTwitter;
        private brinoria.objetos.ewpanel ewpanelTwitter;
        private brinoria.objetos.ewlabel ewlabel82;
        private brinoria.objetos.ewtextbox txtTwitterPassword;
        private brinoria.objetos.ewlabel ewlabel83;
        private brinoria.objetos.ewtextbox txtTwitterUsuario;
        private brinoria.txtbox.UserControls.txtWeb txtTwitterUrl;
        private brinoria.objetos.ewlabel ewlabel53;

    }
}
