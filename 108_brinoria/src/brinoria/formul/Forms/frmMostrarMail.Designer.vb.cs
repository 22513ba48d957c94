/*
 * Lays out the mail-sending form. A top bar holds the send, attach and exit buttons. A bordered
 * panel holds the recipient and subject boxes and the attachment list. A body panel is filled by
 * the HTML editor. The exit button is also the form's CancelButton, so Escape closes the form with
 * Cancel. Click and Resize events are wired here to handlers in the other part of the class.
 */
namespace brinoria.formul.Forms
{
    partial class frmMostrarMail
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components, so the
            // null check avoids a NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMostrarMail));
            this.btDocSalir1 = new brinoria.botones.btDocSalir();
            this.ewpanelEmail = new brinoria.objetos.ewpanel();
            this.ewlabelPara = new brinoria.objetos.ewlabel();
            this.attachmentControl1 = new brinoria.objetos.UserControls.AttachmentControl();
            this.ewlabelAdjunto = new brinoria.objetos.ewlabel();
            this.ewtextboxPara = new brinoria.objetos.ewtextbox();
            this.ewtextboxAsunto = new brinoria.objetos.ewtextbox();
            this.ewlabelAsunto = new brinoria.objetos.ewlabel();
            this.ewpanelTop = new brinoria.objetos.ewpanel();
            this.btAdjuntar = new brinoria.objetos.ewbutton();
            this.btEnviar = new brinoria.objetos.ewbutton();
            this.ewpanelBody = new brinoria.objetos.ewpanel();
            this.ckEditorHMTL = new brinoria.objetos.CKEditorHMTL();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelEmail.SuspendLayout();
            this.ewpanelTop.SuspendLayout();
            this.ewpanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocSalir1
            // 
            this.btDocSalir1._Documento = null;
            this.btDocSalir1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDocSalir1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btDocSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocSalir1._Tooltip = "";
            this.btDocSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDocSalir1.FlatAppearance.BorderSize = 0;
            this.btDocSalir1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocSalir1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btDocSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btDocSalir1.Image")));
            this.btDocSalir1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btDocSalir1.Location = new System.Drawing.Point(802, 13);
            this.btDocSalir1.Name = "btDocSalir1";
            this.btDocSalir1.Size = new System.Drawing.Size(75, 55);
            this.btDocSalir1.TabIndex = 2;
            this.btDocSalir1.Text = "&Salir";
            this.btDocSalir1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btDocSalir1.UseVisualStyleBackColor = true;
            this.btDocSalir1.Click += new System.EventHandler(this.btDocSalir1_Click);
            // 
            // ewpanelEmail
            // 
            this.ewpanelEmail._BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.ewpanelEmail._ShowBorder = true;
            this.ewpanelEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelEmail.BackColor = System.Drawing.Color.White;
            this.ewpanelEmail.Controls.Add(this.ewlabelPara);
            this.ewpanelEmail.Controls.Add(this.attachmentControl1);
            this.ewpanelEmail.Controls.Add(this.ewlabelAdjunto);
            this.ewpanelEmail.Controls.Add(this.ewtextboxPara);
            this.ewpanelEmail.Controls.Add(this.ewtextboxAsunto);
            this.ewpanelEmail.Controls.Add(this.ewlabelAsunto);
            this.ewpanelEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelEmail.Location = new System.Drawing.Point(7, 88);
            this.ewpanelEmail.Name = "ewpanelEmail";
            this.ewpanelEmail.Size = new System.Drawing.Size(870, 126);
            this.ewpanelEmail.TabIndex = 8;
            // 
            // ewlabelPara
            // 
            this.ewlabelPara._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPara.AutoSize = true;
            this.ewlabelPara.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPara.Location = new System.Drawing.Point(9, 13);
            this.ewlabelPara.Name = "ewlabelPara";
            this.ewlabelPara.Size = new System.Drawing.Size(34, 17);
            this.ewlabelPara.TabIndex = 0;
            this.ewlabelPara.Text = "&Para";
            // 
            // attachmentControl1
            // 
            this.attachmentControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.attachmentControl1.AutoScroll = true;
            this.attachmentControl1.BackColor = System.Drawing.Color.White;
            this.attachmentControl1.Location = new System.Drawing.Point(84, 68);
            this.attachmentControl1.Margin = new System.Windows.Forms.Padding(3, 25, 3, 25);
            this.attachmentControl1.Name = "attachmentControl1";
            this.attachmentControl1.Size = new System.Drawing.Size(779, 46);
            this.attachmentControl1.TabIndex = 6;
            // 
            // ewlabelAdjunto
            // 
            this.ewlabelAdjunto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAdjunto.AutoSize = true;
            this.ewlabelAdjunto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAdjunto.Location = new System.Drawing.Point(9, 67);
            this.ewlabelAdjunto.Name = "ewlabelAdjunto";
            this.ewlabelAdjunto.Size = new System.Drawing.Size(59, 17);
            this.ewlabelAdjunto.TabIndex = 4;
            this.ewlabelAdjunto.Text = "Adjuntos";
            // 
            // ewtextboxPara
            // 
            this.ewtextboxPara._CanChangeStyle = false;
            this.ewtextboxPara._DescripcionError = "";
            this.ewtextboxPara._DescripcionOpcional = null;
            this.ewtextboxPara._EditMode = false;
            this.ewtextboxPara._ErrorValidation = false;
            this.ewtextboxPara._EsOpcionalConfigUser = false;
            this.ewtextboxPara._NoMostrarTecladoTactil = false;
            this.ewtextboxPara._PasswordChar = '\0';
            this.ewtextboxPara._PermitirConfigUser = true;
            this.ewtextboxPara._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxPara._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxPara._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxPara._SoloNumeros = false;
            this.ewtextboxPara._Tactil_Teclat_Numeric = false;
            this.ewtextboxPara._Tooltip = "";
            this.ewtextboxPara._UsuarioPermiteConfigUser = false;
            this.ewtextboxPara.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxPara.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxPara.Location = new System.Drawing.Point(84, 12);
            this.ewtextboxPara.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewtextboxPara.Name = "ewtextboxPara";
            this.ewtextboxPara.Size = new System.Drawing.Size(779, 22);
            this.ewtextboxPara.TabIndex = 1;
            // 
            // ewtextboxAsunto
            // 
            this.ewtextboxAsunto._CanChangeStyle = false;
            this.ewtextboxAsunto._DescripcionError = "";
            this.ewtextboxAsunto._DescripcionOpcional = null;
            this.ewtextboxAsunto._EditMode = false;
            this.ewtextboxAsunto._ErrorValidation = false;
            this.ewtextboxAsunto._EsOpcionalConfigUser = false;
            this.ewtextboxAsunto._NoMostrarTecladoTactil = false;
            this.ewtextboxAsunto._PasswordChar = '\0';
            this.ewtextboxAsunto._PermitirConfigUser = true;
            this.ewtextboxAsunto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxAsunto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxAsunto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxAsunto._SoloNumeros = false;
            this.ewtextboxAsunto._Tactil_Teclat_Numeric = false;
            this.ewtextboxAsunto._Tooltip = "";
            this.ewtextboxAsunto._UsuarioPermiteConfigUser = false;
            this.ewtextboxAsunto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxAsunto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxAsunto.Location = new System.Drawing.Point(84, 39);
            this.ewtextboxAsunto.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewtextboxAsunto.Name = "ewtextboxAsunto";
            this.ewtextboxAsunto.Size = new System.Drawing.Size(779, 22);
            this.ewtextboxAsunto.TabIndex = 3;
            // 
            // ewlabelAsunto
            // 
            this.ewlabelAsunto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAsunto.AutoSize = true;
            this.ewlabelAsunto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAsunto.Location = new System.Drawing.Point(9, 41);
            this.ewlabelAsunto.Name = "ewlabelAsunto";
            this.ewlabelAsunto.Size = new System.Drawing.Size(48, 17);
            this.ewlabelAsunto.TabIndex = 2;
            this.ewlabelAsunto.Text = "A&sunto";
            // 
            // ewpanelTop
            // 
            this.ewpanelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTop.BackColor = System.Drawing.Color.White;
            this.ewpanelTop.Controls.Add(this.btAdjuntar);
            this.ewpanelTop.Controls.Add(this.btDocSalir1);
            this.ewpanelTop.Controls.Add(this.btEnviar);
            this.ewpanelTop.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTop.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTop.Name = "ewpanelTop";
            this.ewpanelTop.Size = new System.Drawing.Size(884, 80);
            this.ewpanelTop.TabIndex = 2;
            // 
            // btAdjuntar
            // 
            this.btAdjuntar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAdjuntar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btAdjuntar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAdjuntar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAdjuntar._Tooltip = "";
            this.btAdjuntar.FlatAppearance.BorderSize = 0;
            this.btAdjuntar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAdjuntar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAdjuntar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btAdjuntar.Location = new System.Drawing.Point(88, 13);
            this.btAdjuntar.Name = "btAdjuntar";
            this.btAdjuntar.Size = new System.Drawing.Size(75, 55);
            this.btAdjuntar.TabIndex = 3;
            this.btAdjuntar.Text = "&Adjuntar ...";
            this.btAdjuntar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btAdjuntar.UseVisualStyleBackColor = true;
            this.btAdjuntar.Click += new System.EventHandler(this.btAdjuntar_Click);
            // 
            // btEnviar
            // 
            this.btEnviar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btEnviar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btEnviar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btEnviar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btEnviar._Tooltip = "";
            this.btEnviar.FlatAppearance.BorderSize = 0;
            this.btEnviar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEnviar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btEnviar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btEnviar.Location = new System.Drawing.Point(7, 13);
            this.btEnviar.Name = "btEnviar";
            this.btEnviar.Size = new System.Drawing.Size(75, 55);
            this.btEnviar.TabIndex = 1;
            this.btEnviar.Text = "&Enviar";
            this.btEnviar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btEnviar.UseVisualStyleBackColor = true;
            this.btEnviar.Click += new System.EventHandler(this.ewbEnviar_Click);
            // 
            // ewpanelBody
            // 
            this.ewpanelBody._BorderColor = System.Drawing.Color.DarkGray;
            this.ewpanelBody._ShowBorder = true;
            this.ewpanelBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelBody.BackColor = System.Drawing.Color.White;
            this.ewpanelBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelBody.Controls.Add(this.ckEditorHMTL);
            this.ewpanelBody.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelBody.Location = new System.Drawing.Point(8, 220);
            this.ewpanelBody.Name = "ewpanelBody";
            this.ewpanelBody.Size = new System.Drawing.Size(869, 398);
            this.ewpanelBody.TabIndex = 9;
            // 
            // ckEditorHMTL
            // 
            this.ckEditorHMTL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckEditorHMTL.Location = new System.Drawing.Point(0, 0);
            this.ckEditorHMTL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckEditorHMTL.Name = "ckEditorHMTL";
            this.ckEditorHMTL.Size = new System.Drawing.Size(867, 396);
            this.ckEditorHMTL.TabIndex = 0;
            // 
            // frmMostrarMail
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btDocSalir1;
            this.ClientSize = new System.Drawing.Size(884, 627);
            this.Controls.Add(this.ewpanelEmail);
            this.Controls.Add(this.ewpanelTop);
            this.Controls.Add(this.ewpanelBody);
            this.MinimumSize = new System.Drawing.Size(900, 666);
            this.Name = "frmMostrarMail";
            this.ShowIcon = false;
            this.Text = "Envío de correo";
            this.Resize += new System.EventHandler(this.frmMostrarMail_Resize);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelEmail.ResumeLayout(false);
            this.ewpanelEmail.PerformLayout();
            this.ewpanelTop.ResumeLayout(false);
            this.ewpanelBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewbutton btEnviar;
        private brinoria.objetos.ewpanel ewpanelTop;
        private botones.btDocSalir btDocSalir1;
        private brinoria.objetos.ewlabel ewlabelPara;
        private brinoria.objetos.ewtextbox ewtextboxAsunto;
        private brinoria.objetos.ewlabel ewlabelAsunto;
        private brinoria.objetos.ewtextbox ewtextboxPara;
        private brinoria.objetos.ewlabel ewlabelAdjunto;
        private brinoria.objetos.ewbutton btAdjuntar;
        /// <summary>
        /// This control's Top and Height set ewpanelEmail's height in _Resize, which in turn moves
        /// ewpanelBody down.
        /// </summary>
        private brinoria.objetos.UserControls.AttachmentControl attachmentControl1;
        private brinoria.objetos.ewpanel ewpanelEmail;
        private brinoria.objetos.ewpanel ewpanelBody;
        /// <summary>
        /// This control is docked Fill, so the body panel's height that _Resize computes is also
        /// the editor's height.
        /// </summary>
        private brinoria.objetos.CKEditorHMTL ckEditorHMTL;
    }
}
