namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaGeneralContactos
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowPanelContactos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelDatosContactoSocialMedia = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloDatosContactoSocialMedia = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFacebook = new brinoria.objetos.ewpanel();
            this.ewlblFacebook = new brinoria.objetos.ewlabel();
            this.ewtxtFaceBook = new brinoria.objetos.ewtextbox();
            this.ewpanelTwitter = new brinoria.objetos.ewpanel();
            this.ewlblTwitter = new brinoria.objetos.ewlabel();
            this.ewtxtTwitter = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloContactos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewComboTipo = new brinoria.objetos.ewcombobox();
            this.mtgContactos = new brinoria.objetos.UserControls.Mantegrid();
            this.chkSyncContact = new brinoria.objetos.ewcheckbox();
            this.ewFlowPanelContactos.SuspendLayout();
            this.ewFlowPanelDatosContactoSocialMedia.SuspendLayout();
            this.ewPanelTituloDatosContactoSocialMedia.SuspendLayout();
            this.ewpanelFacebook.SuspendLayout();
            this.ewpanelTwitter.SuspendLayout();
            this.ewPanelTituloContactos.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelContactos
            // 
            this.ewFlowPanelContactos.AutoSize = true;
            this.ewFlowPanelContactos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelContactos.Controls.Add(this.ewFlowPanelDatosContactoSocialMedia);
            this.ewFlowPanelContactos.Controls.Add(this.ewPanelTituloContactos);
            this.ewFlowPanelContactos.Controls.Add(this.ewpanel5);
            this.ewFlowPanelContactos.Controls.Add(this.chkSyncContact);
            this.ewFlowPanelContactos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelContactos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelContactos.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelContactos.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelContactos.Name = "ewFlowPanelContactos";
            this.ewFlowPanelContactos.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelContactos.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelContactos.TabIndex = 1;
            // 
            // ewFlowPanelDatosContactoSocialMedia
            // 
            this.ewFlowPanelDatosContactoSocialMedia.AutoSize = true;
            this.ewFlowPanelDatosContactoSocialMedia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDatosContactoSocialMedia.Controls.Add(this.ewPanelTituloDatosContactoSocialMedia);
            this.ewFlowPanelDatosContactoSocialMedia.Controls.Add(this.ewpanelFacebook);
            this.ewFlowPanelDatosContactoSocialMedia.Controls.Add(this.ewpanelTwitter);
            this.ewFlowPanelDatosContactoSocialMedia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDatosContactoSocialMedia.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDatosContactoSocialMedia.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelDatosContactoSocialMedia.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelDatosContactoSocialMedia.Name = "ewFlowPanelDatosContactoSocialMedia";
            this.ewFlowPanelDatosContactoSocialMedia.Size = new System.Drawing.Size(968, 105);
            this.ewFlowPanelDatosContactoSocialMedia.TabIndex = 0;
            // 
            // ewPanelTituloDatosContactoSocialMedia
            // 
            this.ewPanelTituloDatosContactoSocialMedia._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosContactoSocialMedia._Panel.Name = "_Panel";
            this.ewPanelTituloDatosContactoSocialMedia._Panel.Size = new System.Drawing.Size(200, 65535);
            this.ewPanelTituloDatosContactoSocialMedia._Panel.TabIndex = 1;
            this.ewPanelTituloDatosContactoSocialMedia._Titulo = "Social Media";
            this.ewPanelTituloDatosContactoSocialMedia.AllowDrop = true;
            this.ewPanelTituloDatosContactoSocialMedia.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosContactoSocialMedia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosContactoSocialMedia.Location = new System.Drawing.Point(0, 5);
            this.ewPanelTituloDatosContactoSocialMedia.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloDatosContactoSocialMedia.Name = "ewPanelTituloDatosContactoSocialMedia";
            this.ewPanelTituloDatosContactoSocialMedia.Size = new System.Drawing.Size(966, 25);
            this.ewPanelTituloDatosContactoSocialMedia.TabIndex = 0;
            this.ewPanelTituloDatosContactoSocialMedia.TabStop = false;
            // 
            // ewpanelFacebook
            // 
            this.ewpanelFacebook.AutoSize = true;
            this.ewpanelFacebook.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFacebook.Controls.Add(this.ewlblFacebook);
            this.ewpanelFacebook.Controls.Add(this.ewtxtFaceBook);
            this.ewpanelFacebook.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFacebook.Location = new System.Drawing.Point(3, 38);
            this.ewpanelFacebook.Name = "ewpanelFacebook";
            this.ewpanelFacebook.Size = new System.Drawing.Size(951, 29);
            this.ewpanelFacebook.TabIndex = 1;
            // 
            // ewlblFacebook
            // 
            this.ewlblFacebook._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFacebook.AutoSize = true;
            this.ewlblFacebook.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFacebook.Location = new System.Drawing.Point(10, 6);
            this.ewlblFacebook.Name = "ewlblFacebook";
            this.ewlblFacebook.Size = new System.Drawing.Size(67, 17);
            this.ewlblFacebook.TabIndex = 0;
            this.ewlblFacebook.Text = "Facebook:";
            // 
            // ewtxtFaceBook
            // 
            this.ewtxtFaceBook._CanChangeStyle = false;
            this.ewtxtFaceBook._DescripcionError = "";
            this.ewtxtFaceBook._DescripcionOpcional = null;
            this.ewtxtFaceBook._EditMode = false;
            this.ewtxtFaceBook._ErrorValidation = false;
            this.ewtxtFaceBook._EsOpcionalConfigUser = false;
            this.ewtxtFaceBook._NoMostrarTecladoTactil = false;
            this.ewtxtFaceBook._PasswordChar = '\0';
            this.ewtxtFaceBook._PermitirConfigUser = true;
            this.ewtxtFaceBook._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFaceBook._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFaceBook._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFaceBook._SoloNumeros = false;
            this.ewtxtFaceBook._Tactil_Teclat_Numeric = false;
            this.ewtxtFaceBook._Tooltip = "";
            this.ewtxtFaceBook._UsuarioPermiteConfigUser = false;
            this.ewtxtFaceBook.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtFaceBook.Location = new System.Drawing.Point(77, 2);
            this.ewtxtFaceBook.Name = "ewtxtFaceBook";
            this.ewtxtFaceBook.Size = new System.Drawing.Size(871, 24);
            this.ewtxtFaceBook.TabIndex = 1;
            // 
            // ewpanelTwitter
            // 
            this.ewpanelTwitter.AutoSize = true;
            this.ewpanelTwitter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTwitter.Controls.Add(this.ewlblTwitter);
            this.ewpanelTwitter.Controls.Add(this.ewtxtTwitter);
            this.ewpanelTwitter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTwitter.Location = new System.Drawing.Point(3, 73);
            this.ewpanelTwitter.Name = "ewpanelTwitter";
            this.ewpanelTwitter.Size = new System.Drawing.Size(951, 29);
            this.ewpanelTwitter.TabIndex = 2;
            // 
            // ewlblTwitter
            // 
            this.ewlblTwitter._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTwitter.AutoSize = true;
            this.ewlblTwitter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTwitter.Location = new System.Drawing.Point(10, 6);
            this.ewlblTwitter.Name = "ewlblTwitter";
            this.ewlblTwitter.Size = new System.Drawing.Size(49, 17);
            this.ewlblTwitter.TabIndex = 0;
            this.ewlblTwitter.Text = "Twitter:";
            // 
            // ewtxtTwitter
            // 
            this.ewtxtTwitter._CanChangeStyle = false;
            this.ewtxtTwitter._DescripcionError = "";
            this.ewtxtTwitter._DescripcionOpcional = null;
            this.ewtxtTwitter._EditMode = false;
            this.ewtxtTwitter._ErrorValidation = false;
            this.ewtxtTwitter._EsOpcionalConfigUser = false;
            this.ewtxtTwitter._NoMostrarTecladoTactil = false;
            this.ewtxtTwitter._PasswordChar = '\0';
            this.ewtxtTwitter._PermitirConfigUser = true;
            this.ewtxtTwitter._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTwitter._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTwitter._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTwitter._SoloNumeros = false;
            this.ewtxtTwitter._Tactil_Teclat_Numeric = false;
            this.ewtxtTwitter._Tooltip = "";
            this.ewtxtTwitter._UsuarioPermiteConfigUser = false;
            this.ewtxtTwitter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtTwitter.Location = new System.Drawing.Point(77, 2);
            this.ewtxtTwitter.Name = "ewtxtTwitter";
            this.ewtxtTwitter.Size = new System.Drawing.Size(871, 24);
            this.ewtxtTwitter.TabIndex = 1;
            // 
            // ewPanelTituloContactos
            // 
            this.ewPanelTituloContactos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContactos._Panel.Name = "_Panel";
            this.ewPanelTituloContactos._Panel.Size = new System.Drawing.Size(894, 65535);
            this.ewPanelTituloContactos._Panel.TabIndex = 1;
            this.ewPanelTituloContactos._Titulo = "Contactos";
            this.ewPanelTituloContactos.AllowDrop = true;
            this.ewPanelTituloContactos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContactos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContactos.Location = new System.Drawing.Point(3, 113);
            this.ewPanelTituloContactos.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewPanelTituloContactos.Name = "ewPanelTituloContactos";
            this.ewPanelTituloContactos.Size = new System.Drawing.Size(968, 29);
            this.ewPanelTituloContactos.TabIndex = 1;
            this.ewPanelTituloContactos.TabStop = false;
            // 
            // ewpanel5
            //
            this.ewpanel5.AutoSize = true;
            this.ewpanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel5.Controls.Add(this.ewlabel3);
            this.ewpanel5.Controls.Add(this.ewComboTipo);
            this.ewpanel5.Controls.Add(this.mtgContactos);
            this.ewpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(6, 145);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(953, 276);
            this.ewpanel5.TabIndex = 5;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(748, 13);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(37, 17);
            this.ewlabel3.TabIndex = 5;
            this.ewlabel3.Text = "Tipo:";
            // 
            // ewComboTipo
            //
            this.ewComboTipo._DescripcionError = "";
            this.ewComboTipo._DescripcionOpcional = null;
            this.ewComboTipo._EditMode = false;
            this.ewComboTipo._ErrorValidation = false;
            this.ewComboTipo._EsOpcionalConfigUser = false;
            this.ewComboTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTipo._PermitirConfigUser = true;
            this.ewComboTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipo._UsuarioPermiteConfigUser = false;
            this.ewComboTipo.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboTipo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipo.FormattingEnabled = true;
            this.ewComboTipo.Location = new System.Drawing.Point(792, 10);
            this.ewComboTipo.Name = "ewComboTipo";
            this.ewComboTipo.Size = new System.Drawing.Size(157, 24);
            this.ewComboTipo.TabIndex = 4;
            // 
            // mtgContactos
            // 
            this.mtgContactos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgContactos._Anadir_Text = "&Añadir";
            this.mtgContactos._Anadir_Tooltip = "";
            this.mtgContactos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgContactos._Borrar_Text = "&Borrar";
            this.mtgContactos._Borrar_Tooltip = "";
            this.mtgContactos._CurrentCel = null;
            this.mtgContactos._Insertar_Text = "Insertar";
            this.mtgContactos._Insertar_Tooltip = "";
            this.mtgContactos._InsertarConIntro = true;
            this.mtgContactos._ManteTRel = null;
            this.mtgContactos._MostrarBrowMante = false;
            this.mtgContactos._PrintTitle = null;
            this.mtgContactos._ReadOnly = false;
            this.mtgContactos._RecuadroVisible = true;
            this.mtgContactos._Tactil = false;
            this.mtgContactos._Texto_Borrar_Registro = "¿ Desea borrar el registro del contacto ?";
            this.mtgContactos.Location = new System.Drawing.Point(0, 5);
            this.mtgContactos.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.mtgContactos.Name = "mtgContactos";
            this.mtgContactos.Size = new System.Drawing.Size(953, 271);
            this.mtgContactos.TabIndex = 2;
            // 
            // chkSyncContact
            //
            this.chkSyncContact._DescripcionError = "";
            this.chkSyncContact._DescripcionOpcional = null;
            this.chkSyncContact._EditMode = false;
            this.chkSyncContact._EsOpcionalConfigUser = false;
            this.chkSyncContact._GuardarEnSettings = false;
            this.chkSyncContact._OpcionConfiguracion = "";
            this.chkSyncContact._PermitirConfigUser = true;
            this.chkSyncContact._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkSyncContact._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkSyncContact._UsuarioPermiteConfigUser = false;
            this.chkSyncContact.AutoSize = true;
            this.chkSyncContact.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkSyncContact.Location = new System.Drawing.Point(13, 427);
            this.chkSyncContact.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.chkSyncContact.Name = "chkSyncContact";
            this.chkSyncContact.Size = new System.Drawing.Size(154, 20);
            this.chkSyncContact.TabIndex = 3;
            this.chkSyncContact.Text = "Enviar a Microsoft 365";
            this.chkSyncContact.UseVisualStyleBackColor = true;
            //
            // ProveedorPaginaGeneralContactos
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelContactos);
            this.Name = "ProveedorPaginaGeneralContactos";
            this.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelContactos.ResumeLayout(false);
            this.ewFlowPanelContactos.PerformLayout();
            this.ewFlowPanelDatosContactoSocialMedia.ResumeLayout(false);
            this.ewFlowPanelDatosContactoSocialMedia.PerformLayout();
            this.ewPanelTituloDatosContactoSocialMedia.ResumeLayout(false);
            this.ewpanelFacebook.ResumeLayout(false);
            this.ewpanelFacebook.PerformLayout();
            this.ewpanelTwitter.ResumeLayout(false);
            this.ewpanelTwitter.PerformLayout();
            this.ewPanelTituloContactos.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelContactos;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDatosContactoSocialMedia;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosContactoSocialMedia;
        private brinoria.objetos.ewpanel ewpanelFacebook;
        private brinoria.objetos.ewlabel ewlblFacebook;
        private brinoria.objetos.ewtextbox ewtxtFaceBook;
        private brinoria.objetos.ewpanel ewpanelTwitter;
        private brinoria.objetos.ewlabel ewlblTwitter;
        private brinoria.objetos.ewtextbox ewtxtTwitter;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloContactos;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcombobox ewComboTipo;
        private brinoria.objetos.UserControls.Mantegrid mtgContactos;
        private brinoria.objetos.ewcheckbox chkSyncContact;

    }
}
