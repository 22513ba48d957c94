namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    partial class ClientesPaginaSageNetwork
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaSageNetwork));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.PanelNoConectado = new brinoria.objetos.ewpanel();
            this.lblNoConectado11 = new brinoria.objetos.ewlabel();
            this.lblNoConectado10 = new brinoria.objetos.ewlabel();
            this.lblNoConectado9 = new brinoria.objetos.ewlabel();
            this.lblNoConectado8 = new brinoria.objetos.ewlabel();
            this.lblNoConectado7 = new brinoria.objetos.ewlabel();
            this.lblNoConectado6 = new brinoria.objetos.ewlabel();
            this.lblNoConectado5 = new brinoria.objetos.ewlabel();
            this.lblNoConectado4 = new brinoria.objetos.ewlabel();
            this.lblNoConectado3 = new brinoria.objetos.ewlabel();
            this.lblNoConectado2 = new brinoria.objetos.ewlabel();
            this.lblNoConectado1 = new brinoria.objetos.ewlabel();
            this.btConectar = new brinoria.objetos.ewbutton();
            this.ewpanelConectado = new brinoria.objetos.ewpanel();
            this.ewLabelTextoGrande = new brinoria.objetos.ewlabel();
            this.ewLabelTextoIcono = new brinoria.objetos.ewlabel();
            this.ewLabelTexto2 = new brinoria.objetos.ewlabel();
            this.ewcheckboxEnviarEmail = new brinoria.objetos.ewcheckbox();
            this.ewLabelTextoBoton = new brinoria.objetos.ewlabel();
            this.btnSageNetwork = new brinoria.objetos.ewbutton();
            this.btComunicaciones_Ver = new brinoria.objetos.ewbutton();
            this.webViewTextoGrande = new brinoria.objetos.WebView();
            this.panelPpal = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.PanelNoConectado.SuspendLayout();
            this.ewpanelConectado.SuspendLayout();
            this.panelPpal.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.PanelNoConectado, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelConectado, 0, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(901, 562);
            this.ewtablelayoutpanel1.TabIndex = 37;
            // 
            // PanelNoConectado
            // 
            this.PanelNoConectado.Controls.Add(this.lblNoConectado11);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado10);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado9);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado8);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado7);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado6);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado5);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado4);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado3);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado2);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado1);
            this.PanelNoConectado.Controls.Add(this.btConectar);
            this.PanelNoConectado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNoConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelNoConectado.Location = new System.Drawing.Point(3, 3);
            this.PanelNoConectado.Name = "PanelNoConectado";
            this.PanelNoConectado.Size = new System.Drawing.Size(895, 371);
            this.PanelNoConectado.TabIndex = 1;
            // 
            // lblNoConectado11
            // 
            this.lblNoConectado11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado11.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoConectado11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado11.Location = new System.Drawing.Point(8, 283);
            this.lblNoConectado11.Name = "lblNoConectado11";
            this.lblNoConectado11.Size = new System.Drawing.Size(879, 36);
            this.lblNoConectado11.TabIndex = 18;
            this.lblNoConectado11.Text = "*Sage 50 incluye la automatización de envíos para hasta 20 clientes seleccionados" +
    " por empresa, las funcionalidades se pueden utilizar de forma manual sin límite.";
            // 
            // lblNoConectado10
            // 
            this.lblNoConectado10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado10.AutoSize = true;
            this.lblNoConectado10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado10.Location = new System.Drawing.Point(20, 255);
            this.lblNoConectado10.Name = "lblNoConectado10";
            this.lblNoConectado10.Size = new System.Drawing.Size(409, 17);
            this.lblNoConectado10.TabIndex = 17;
            this.lblNoConectado10.Text = "• Usuarios y envíos manuales de recordatorios y facturas ilimitados.*";
            // 
            // lblNoConectado9
            // 
            this.lblNoConectado9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado9.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoConectado9.AutoSize = true;
            this.lblNoConectado9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado9.Location = new System.Drawing.Point(20, 235);
            this.lblNoConectado9.Name = "lblNoConectado9";
            this.lblNoConectado9.Size = new System.Drawing.Size(866, 17);
            this.lblNoConectado9.TabIndex = 16;
            this.lblNoConectado9.Text = "• Complemento Sage para Outlook que permite ver facturas pendientes, facturas ven" +
    "cidas e historiales directamente desde tu bandeja de entrada.";
            // 
            // lblNoConectado8
            // 
            this.lblNoConectado8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado8.AutoSize = true;
            this.lblNoConectado8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado8.Location = new System.Drawing.Point(20, 215);
            this.lblNoConectado8.Name = "lblNoConectado8";
            this.lblNoConectado8.Size = new System.Drawing.Size(677, 17);
            this.lblNoConectado8.TabIndex = 15;
            this.lblNoConectado8.Text = "• Una única fuente de verdad para comunicaciones de facturas, disputas, historial" +
    " de mensajes y estado de pagos.";
            // 
            // lblNoConectado7
            // 
            this.lblNoConectado7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado7.AutoSize = true;
            this.lblNoConectado7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado7.Location = new System.Drawing.Point(20, 195);
            this.lblNoConectado7.Name = "lblNoConectado7";
            this.lblNoConectado7.Size = new System.Drawing.Size(688, 17);
            this.lblNoConectado7.TabIndex = 14;
            this.lblNoConectado7.Text = "• Portal online para que tus clientes consulten sus facturas y saldos pendientes" +
    " con información siempre actualizada.";
            // 
            // lblNoConectado6
            // 
            this.lblNoConectado6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado6.AutoSize = true;
            this.lblNoConectado6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado6.Location = new System.Drawing.Point(20, 175);
            this.lblNoConectado6.Name = "lblNoConectado6";
            this.lblNoConectado6.Size = new System.Drawing.Size(502, 17);
            this.lblNoConectado6.TabIndex = 13;
            this.lblNoConectado6.Text = "• Envío de correos recordatorios automatizados y personalizables para tus client" +
    "es.*";
            // 
            // lblNoConectado5
            // 
            this.lblNoConectado5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado5.AutoSize = true;
            this.lblNoConectado5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado5.Location = new System.Drawing.Point(20, 155);
            this.lblNoConectado5.Name = "lblNoConectado5";
            this.lblNoConectado5.Size = new System.Drawing.Size(386, 17);
            this.lblNoConectado5.TabIndex = 12;
            this.lblNoConectado5.Text = "• Envío automático de facturas en cuanto se validan en Sage 50.*";
            // 
            // lblNoConectado4
            // 
            this.lblNoConectado4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado4.AutoSize = true;
            this.lblNoConectado4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado4.Location = new System.Drawing.Point(3, 133);
            this.lblNoConectado4.Name = "lblNoConectado4";
            this.lblNoConectado4.Size = new System.Drawing.Size(209, 17);
            this.lblNoConectado4.TabIndex = 11;
            this.lblNoConectado4.Text = "Sus funcionalidades clave incluyen:";
            // 
            // lblNoConectado3
            // 
            this.lblNoConectado3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado3.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoConectado3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado3.Location = new System.Drawing.Point(3, 96);
            this.lblNoConectado3.Name = "lblNoConectado3";
            this.lblNoConectado3.Size = new System.Drawing.Size(819, 36);
            this.lblNoConectado3.TabIndex = 10;
            this.lblNoConectado3.Text = "Las facturas validadas en Sage 50 fluyen automáticamente hacia Automatizar cobros" +
    ", donde se envían a tus clientes, se rastrean y se les da seguimiento, sin esfuer" +
    "zo adicional para tu equipo.";
            // 
            // lblNoConectado2
            // 
            this.lblNoConectado2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoConectado2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado2.Location = new System.Drawing.Point(3, 30);
            this.lblNoConectado2.Name = "lblNoConectado2";
            this.lblNoConectado2.Size = new System.Drawing.Size(840, 53);
            this.lblNoConectado2.TabIndex = 9;
            this.lblNoConectado2.Text = resources.GetString("lblNoConectado2.Text");
            // 
            // lblNoConectado1
            // 
            this.lblNoConectado1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado1.AutoSize = true;
            this.lblNoConectado1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado1.Location = new System.Drawing.Point(3, 10);
            this.lblNoConectado1.Name = "lblNoConectado1";
            this.lblNoConectado1.Size = new System.Drawing.Size(240, 17);
            this.lblNoConectado1.TabIndex = 8;
            this.lblNoConectado1.Text = "Cobra más rápido con menos esfuerzo.";
            // 
            // btConectar
            // 
            this.btConectar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int) (((byte) (88)))), ((int) (((byte) (192)))), ((int) (((byte) (163)))));
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (130)))), ((int) (((byte) (0)))));
            this.btConectar._Tooltip = "";
            this.btConectar.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (65)))), ((int) (((byte) (169)))), ((int) (((byte) (64)))));
            this.btConectar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btConectar.ForeColor = System.Drawing.Color.White;
            this.btConectar.Location = new System.Drawing.Point(3, 325);
            this.btConectar.Name = "btConectar";
            this.btConectar.Size = new System.Drawing.Size(290, 40);
            this.btConectar.TabIndex = 1;
            this.btConectar.Text = "Conectar empresa con Automatizar cobros";
            this.btConectar.UseVisualStyleBackColor = false;
            // 
            // ewpanelConectado
            // 
            this.ewpanelConectado.Controls.Add(this.ewLabelTextoGrande);
            this.ewpanelConectado.Controls.Add(this.ewLabelTextoIcono);
            this.ewpanelConectado.Controls.Add(this.ewLabelTexto2);
            this.ewpanelConectado.Controls.Add(this.ewcheckboxEnviarEmail);
            this.ewpanelConectado.Controls.Add(this.ewLabelTextoBoton);
            this.ewpanelConectado.Controls.Add(this.btnSageNetwork);
            this.ewpanelConectado.Controls.Add(this.btComunicaciones_Ver);
            this.ewpanelConectado.Controls.Add(this.webViewTextoGrande);
            this.ewpanelConectado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelConectado.Location = new System.Drawing.Point(3, 380);
            this.ewpanelConectado.Name = "ewpanelConectado";
            this.ewpanelConectado.Size = new System.Drawing.Size(895, 179);
            this.ewpanelConectado.TabIndex = 0;
            // 
            // ewLabelTextoGrande
            // 
            this.ewLabelTextoGrande._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTextoGrande.AutoSize = true;
            this.ewLabelTextoGrande.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTextoGrande.Location = new System.Drawing.Point(15, 13);
            this.ewLabelTextoGrande.Margin = new System.Windows.Forms.Padding(15, 5, 10, 10);
            this.ewLabelTextoGrande.MaximumSize = new System.Drawing.Size(770, 0);
            this.ewLabelTextoGrande.Name = "ewLabelTextoGrande";
            this.ewLabelTextoGrande.Size = new System.Drawing.Size(129, 17);
            this.ewLabelTextoGrande.TabIndex = 30;
            this.ewLabelTextoGrande.Text = "ewLabelTextoGrande";
            // 
            // ewLabelTextoIcono
            // 
            this.ewLabelTextoIcono._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTextoIcono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTextoIcono.Location = new System.Drawing.Point(15, 40);
            this.ewLabelTextoIcono.Margin = new System.Windows.Forms.Padding(15, 0, 0, 10);
            this.ewLabelTextoIcono.Name = "ewLabelTextoIcono";
            this.ewLabelTextoIcono.Size = new System.Drawing.Size(851, 19);
            this.ewLabelTextoIcono.TabIndex = 31;
            this.ewLabelTextoIcono.Text = "ewLabelTextoIcono";
            // 
            // ewLabelTexto2
            // 
            this.ewLabelTexto2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTexto2.AutoSize = true;
            this.ewLabelTexto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTexto2.Location = new System.Drawing.Point(15, 69);
            this.ewLabelTexto2.Margin = new System.Windows.Forms.Padding(15, 0, 10, 10);
            this.ewLabelTexto2.MaximumSize = new System.Drawing.Size(770, 0);
            this.ewLabelTexto2.Name = "ewLabelTexto2";
            this.ewLabelTexto2.Size = new System.Drawing.Size(93, 17);
            this.ewLabelTexto2.TabIndex = 32;
            this.ewLabelTexto2.Text = "ewLabelTexto2";
            // 
            // ewcheckboxEnviarEmail
            // 
            this.ewcheckboxEnviarEmail._DescripcionError = "";
            this.ewcheckboxEnviarEmail._DescripcionOpcional = null;
            this.ewcheckboxEnviarEmail._EditMode = false;
            this.ewcheckboxEnviarEmail._EsOpcionalConfigUser = false;
            this.ewcheckboxEnviarEmail._GuardarEnSettings = false;
            this.ewcheckboxEnviarEmail._OpcionConfiguracion = "";
            this.ewcheckboxEnviarEmail._PermitirConfigUser = true;
            this.ewcheckboxEnviarEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int) (((byte) (88)))), ((int) (((byte) (192)))), ((int) (((byte) (163)))));
            this.ewcheckboxEnviarEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (130)))), ((int) (((byte) (0)))));
            this.ewcheckboxEnviarEmail._UsuarioPermiteConfigUser = false;
            this.ewcheckboxEnviarEmail.AutoSize = true;
            this.ewcheckboxEnviarEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxEnviarEmail.Location = new System.Drawing.Point(133, 69);
            this.ewcheckboxEnviarEmail.Margin = new System.Windows.Forms.Padding(15, 0, 0, 10);
            this.ewcheckboxEnviarEmail.Name = "ewcheckboxEnviarEmail";
            this.ewcheckboxEnviarEmail.Size = new System.Drawing.Size(451, 21);
            this.ewcheckboxEnviarEmail.TabIndex = 33;
            this.ewcheckboxEnviarEmail.Text = "Automatizar cobros envía un email al cliente cuando se envíe una factura";
            this.ewcheckboxEnviarEmail.UseVisualStyleBackColor = true;
            // 
            // ewLabelTextoBoton
            // 
            this.ewLabelTextoBoton._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTextoBoton.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTextoBoton.Location = new System.Drawing.Point(15, 100);
            this.ewLabelTextoBoton.Margin = new System.Windows.Forms.Padding(15, 0, 0, 10);
            this.ewLabelTextoBoton.Name = "ewLabelTextoBoton";
            this.ewLabelTextoBoton.Size = new System.Drawing.Size(864, 19);
            this.ewLabelTextoBoton.TabIndex = 34;
            this.ewLabelTextoBoton.Text = "ewLabelTexto3";
            // 
            // btnSageNetwork
            // 
            this.btnSageNetwork._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnSageNetwork._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.btnSageNetwork._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int) (((byte) (88)))), ((int) (((byte) (192)))), ((int) (((byte) (163)))));
            this.btnSageNetwork._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (130)))), ((int) (((byte) (0)))));
            this.btnSageNetwork._Tooltip = "";
            this.btnSageNetwork.AutoSize = true;
            this.btnSageNetwork.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (65)))), ((int) (((byte) (169)))), ((int) (((byte) (64)))));
            this.btnSageNetwork.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnSageNetwork.ForeColor = System.Drawing.Color.White;
            this.btnSageNetwork.Location = new System.Drawing.Point(15, 129);
            this.btnSageNetwork.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnSageNetwork.Name = "btnSageNetwork";
            this.btnSageNetwork.Size = new System.Drawing.Size(134, 32);
            this.btnSageNetwork.TabIndex = 35;
            this.btnSageNetwork.Text = "Automatizar cobros";
            this.btnSageNetwork.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSageNetwork.UseVisualStyleBackColor = false;
            // 
            // btComunicaciones_Ver
            // 
            this.btComunicaciones_Ver._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btComunicaciones_Ver._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int) (((byte) (88)))), ((int) (((byte) (192)))), ((int) (((byte) (163)))));
            this.btComunicaciones_Ver._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (130)))), ((int) (((byte) (0)))));
            this.btComunicaciones_Ver._Tooltip = "";
            this.btComunicaciones_Ver.AutoSize = true;
            this.btComunicaciones_Ver.BackColor = System.Drawing.Color.LightGray;
            this.btComunicaciones_Ver.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btComunicaciones_Ver.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btComunicaciones_Ver.Location = new System.Drawing.Point(164, 129);
            this.btComunicaciones_Ver.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btComunicaciones_Ver.Name = "btComunicaciones_Ver";
            this.btComunicaciones_Ver.Size = new System.Drawing.Size(237, 32);
            this.btComunicaciones_Ver.TabIndex = 36;
            this.btComunicaciones_Ver.Text = "Ver comunicaciones del cliente";
            this.btComunicaciones_Ver.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btComunicaciones_Ver.UseVisualStyleBackColor = false;
            // 
            // webViewTextoGrande
            // 
            this.webViewTextoGrande.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.webViewTextoGrande.Location = new System.Drawing.Point(15, 170);
            this.webViewTextoGrande.Margin = new System.Windows.Forms.Padding(10, 5, 3, 3);
            this.webViewTextoGrande.Name = "webViewTextoGrande";
            this.webViewTextoGrande.Size = new System.Drawing.Size(846, 100);
            this.webViewTextoGrande.TabIndex = 29;
            // 
            // panelPpal
            // 
            this.panelPpal.Controls.Add(this.ewtablelayoutpanel1);
            this.panelPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPpal.Location = new System.Drawing.Point(0, 0);
            this.panelPpal.Name = "panelPpal";
            this.panelPpal.Size = new System.Drawing.Size(900, 565);
            this.panelPpal.TabIndex = 38;
            // 
            // ClientesPaginaSageNetwork
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPpal);
            this.Name = "ClientesPaginaSageNetwork";
            this.Size = new System.Drawing.Size(900, 565);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.PanelNoConectado.ResumeLayout(false);
            this.PanelNoConectado.PerformLayout();
            this.ewpanelConectado.ResumeLayout(false);
            this.ewpanelConectado.PerformLayout();
            this.panelPpal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel PanelNoConectado;
        private brinoria.objetos.ewlabel lblNoConectado11;
        private brinoria.objetos.ewlabel lblNoConectado10;
        private brinoria.objetos.ewlabel lblNoConectado9;
        private brinoria.objetos.ewlabel lblNoConectado8;
        private brinoria.objetos.ewlabel lblNoConectado7;
        private brinoria.objetos.ewlabel lblNoConectado6;
        private brinoria.objetos.ewlabel lblNoConectado5;
        private brinoria.objetos.ewlabel lblNoConectado4;
        private brinoria.objetos.ewlabel lblNoConectado3;
        private brinoria.objetos.ewlabel lblNoConectado2;
        private brinoria.objetos.ewlabel lblNoConectado1;
        private brinoria.objetos.ewbutton btConectar;
        private brinoria.objetos.ewpanel panelPpal;
        private brinoria.objetos.ewpanel ewpanelConectado;
        private brinoria.objetos.WebView webViewTextoGrande;
        private brinoria.objetos.ewlabel ewLabelTextoGrande;
        private brinoria.objetos.ewlabel ewLabelTextoIcono;
        private brinoria.objetos.ewlabel ewLabelTexto2;
        private brinoria.objetos.ewcheckbox ewcheckboxEnviarEmail;
        private brinoria.objetos.ewlabel ewLabelTextoBoton;
        private brinoria.objetos.ewbutton btnSageNetwork;
        private brinoria.objetos.ewbutton btComunicaciones_Ver;
    }
}
