namespace brinoria.tpv.UserControls
{
    partial class tabTerminal_TPV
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabTerminal_TPV));
            this.ewcheckboxHerconftpv = new brinoria.objetos.ewcheckbox();
            this.ewlabelImptick = new brinoria.objetos.ewlabel();
            this.ewlabelImpnorm = new brinoria.objetos.ewlabel();
            this.ewlabelImp_Coci = new brinoria.objetos.ewlabel();
            this.ewlabelPcaja = new brinoria.objetos.ewlabel();
            this.ewlabelPdisplay = new brinoria.objetos.ewlabel();
            this.panelTicketBai = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcomboboxCash = new brinoria.objetos.ewcombobox();
            this.btCashConfig1 = new btCashConfig();
            this.ewlabelIdncash = new brinoria.objetos.ewlabel();
            this.ewPanelTituloConfig = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelConf = new brinoria.objetos.ewpanel();
            this.cmbConexionDisplay = new cmbConexion();
            this.cmbConexionCajon = new cmbConexion();
            this.txtImpnorm = new brinoria.txtbox.UserControls.txtImpresoraTpv();
            this.txtImp_Coci = new brinoria.txtbox.UserControls.txtImpresoraTpv();
            this.txtImptick = new brinoria.txtbox.UserControls.txtImpresoraTpv();
            this.ewFlowLayoutPanelGeneral = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloBáscula = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewbuttonBascula = new brinoria.objetos.ewbutton();
            this._Panel = new brinoria.objetos.ewpanel();
            this.panelTicketBai._Panel.SuspendLayout();
            this.panelTicketBai.SuspendLayout();
            this.ewPanelTituloConfig._Panel.SuspendLayout();
            this.ewPanelTituloConfig.SuspendLayout();
            this.ewpanelConf.SuspendLayout();
            this.ewFlowLayoutPanelGeneral.SuspendLayout();
            this.ewPanelTituloBáscula._Panel.SuspendLayout();
            this.ewPanelTituloBáscula.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewcheckboxHerconftpv
            // 
            this.ewcheckboxHerconftpv._GuardarEnSettings = false;
            this.ewcheckboxHerconftpv._OpcionConfiguracion = "";
            this.ewcheckboxHerconftpv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcheckboxHerconftpv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcheckboxHerconftpv.AutoSize = true;
            this.ewcheckboxHerconftpv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxHerconftpv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckboxHerconftpv.Location = new System.Drawing.Point(13, 35);
            this.ewcheckboxHerconftpv.Name = "ewcheckboxHerconftpv";
            this.ewcheckboxHerconftpv.Size = new System.Drawing.Size(255, 21);
            this.ewcheckboxHerconftpv.TabIndex = 0;
            this.ewcheckboxHerconftpv.Text = "Heredar configuración de la caja activa";
            this.ewcheckboxHerconftpv.UseVisualStyleBackColor = true;
            this.ewcheckboxHerconftpv.CheckedChanged += new System.EventHandler(this.ewcheckboxHerconftpv_CheckedChanged);
            // 
            // ewlabelImptick
            // 
            this.ewlabelImptick.AutoSize = true;
            this.ewlabelImptick.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImptick.Location = new System.Drawing.Point(8, 14);
            this.ewlabelImptick.Name = "ewlabelImptick";
            this.ewlabelImptick.Size = new System.Drawing.Size(105, 17);
            this.ewlabelImptick.TabIndex = 0;
            this.ewlabelImptick.Text = "Impresora ticket:";
            // 
            // ewlabelImpnorm
            // 
            this.ewlabelImpnorm.AutoSize = true;
            this.ewlabelImpnorm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImpnorm.Location = new System.Drawing.Point(8, 40);
            this.ewlabelImpnorm.Name = "ewlabelImpnorm";
            this.ewlabelImpnorm.Size = new System.Drawing.Size(116, 17);
            this.ewlabelImpnorm.TabIndex = 2;
            this.ewlabelImpnorm.Text = "Impresora normal:";
            // 
            // ewlabelImp_Coci
            // 
            this.ewlabelImp_Coci.AutoSize = true;
            this.ewlabelImp_Coci.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImp_Coci.Location = new System.Drawing.Point(8, 70);
            this.ewlabelImp_Coci.Name = "ewlabelImp_Coci";
            this.ewlabelImp_Coci.Size = new System.Drawing.Size(114, 17);
            this.ewlabelImp_Coci.TabIndex = 4;
            this.ewlabelImp_Coci.Text = "Impresora Cocina:";
            // 
            // ewlabelPcaja
            // 
            this.ewlabelPcaja.AutoSize = true;
            this.ewlabelPcaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPcaja.Location = new System.Drawing.Point(8, 71);
            this.ewlabelPcaja.Name = "ewlabelPcaja";
            this.ewlabelPcaja.Size = new System.Drawing.Size(100, 17);
            this.ewlabelPcaja.TabIndex = 7;
            this.ewlabelPcaja.Text = "Conexión cajón:";
            // 
            // ewlabelPdisplay
            // 
            this.ewlabelPdisplay.AutoSize = true;
            this.ewlabelPdisplay.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPdisplay.Location = new System.Drawing.Point(8, 102);
            this.ewlabelPdisplay.Name = "ewlabelPdisplay";
            this.ewlabelPdisplay.Size = new System.Drawing.Size(110, 17);
            this.ewlabelPdisplay.TabIndex = 9;
            this.ewlabelPdisplay.Text = "Conexión display:";
            // 
            // panelTicketBai
            // 
            // 
            // panelTicketBai._Panel
            // 
            this.panelTicketBai._Panel.Controls.Add(this.ewcomboboxCash);
            this.panelTicketBai._Panel.Controls.Add(this.btCashConfig1);
            this.panelTicketBai._Panel.Controls.Add(this.ewlabelIdncash);
            this.panelTicketBai._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTicketBai._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTicketBai._Panel.Name = "_Panel";
            this.panelTicketBai._Panel.Size = new System.Drawing.Size(667, 79);
            this.panelTicketBai._Panel.TabIndex = 1;
            this.panelTicketBai._Titulo = "Cajón inteligente";
            this.panelTicketBai.AllowDrop = true;
            this.panelTicketBai.BackColor = System.Drawing.SystemColors.Control;
            this.panelTicketBai.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTicketBai.Location = new System.Drawing.Point(2, 197);
            this.panelTicketBai.Margin = new System.Windows.Forms.Padding(0);
            this.panelTicketBai.Name = "panelTicketBai";
            this.panelTicketBai.Size = new System.Drawing.Size(667, 79);
            this.panelTicketBai.TabIndex = 1;
            // 
            // ewcomboboxCash
            // 
            this.ewcomboboxCash._ErrorValidation = false;
            this.ewcomboboxCash._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxCash._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxCash.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxCash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxCash.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxCash.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxCash.FormattingEnabled = true;
            this.ewcomboboxCash.Location = new System.Drawing.Point(136, 40);
            this.ewcomboboxCash.Name = "ewcomboboxCash";
            this.ewcomboboxCash.Size = new System.Drawing.Size(144, 24);
            this.ewcomboboxCash.TabIndex = 1;
            // 
            // btCashConfig1
            // 
            this.btCashConfig1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btCashConfig1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btCashConfig1._Tooltip = "";
            this.btCashConfig1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCashConfig1.Location = new System.Drawing.Point(286, 38);
            this.btCashConfig1.Name = "btCashConfig1";
            this.btCashConfig1.Size = new System.Drawing.Size(27, 29);
            this.btCashConfig1.TabIndex = 2;
            this.btCashConfig1.Text = "...";
            this.btCashConfig1.UseVisualStyleBackColor = true;
            // 
            // ewlabelIdncash
            // 
            this.ewlabelIdncash.AutoSize = true;
            this.ewlabelIdncash.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIdncash.Location = new System.Drawing.Point(10, 45);
            this.ewlabelIdncash.Name = "ewlabelIdncash";
            this.ewlabelIdncash.Size = new System.Drawing.Size(119, 17);
            this.ewlabelIdncash.TabIndex = 0;
            this.ewlabelIdncash.Text = "Selección de cajón:";
            // 
            // ewPanelTituloConfig
            // 
            // 
            // ewPanelTituloConfig._Panel
            // 
            this.ewPanelTituloConfig._Panel.Controls.Add(this.ewpanelConf);
            this.ewPanelTituloConfig._Panel.Controls.Add(this.ewcheckboxHerconftpv);
            this.ewPanelTituloConfig._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConfig._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfig._Panel.Name = "_Panel";
            this.ewPanelTituloConfig._Panel.Size = new System.Drawing.Size(667, 195);
            this.ewPanelTituloConfig._Panel.TabIndex = 1;
            this.ewPanelTituloConfig._Titulo = "Configuración";
            this.ewPanelTituloConfig.AllowDrop = true;
            this.ewPanelTituloConfig.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloConfig.Location = new System.Drawing.Point(2, 2);
            this.ewPanelTituloConfig.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConfig.Name = "ewPanelTituloConfig";
            this.ewPanelTituloConfig.Size = new System.Drawing.Size(667, 195);
            this.ewPanelTituloConfig.TabIndex = 0;
            // 
            // ewpanelConf
            // 
            this.ewpanelConf.Controls.Add(this.ewlabelImptick);
            this.ewpanelConf.Controls.Add(this.cmbConexionDisplay);
            this.ewpanelConf.Controls.Add(this.ewlabelImp_Coci);
            this.ewpanelConf.Controls.Add(this.cmbConexionCajon);
            this.ewpanelConf.Controls.Add(this.txtImpnorm);
            this.ewpanelConf.Controls.Add(this.txtImp_Coci);
            this.ewpanelConf.Controls.Add(this.ewlabelPdisplay);
            this.ewpanelConf.Controls.Add(this.ewlabelImpnorm);
            this.ewpanelConf.Controls.Add(this.ewlabelPcaja);
            this.ewpanelConf.Controls.Add(this.txtImptick);
            this.ewpanelConf.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelConf.Location = new System.Drawing.Point(3, 63);
            this.ewpanelConf.Name = "ewpanelConf";
            this.ewpanelConf.Size = new System.Drawing.Size(661, 222);
            this.ewpanelConf.TabIndex = 1;
            // 
            // cmbConexionDisplay
            // 
            this.cmbConexionDisplay._NombreImpresora = "";
            this.cmbConexionDisplay._ReadOnly = false;
            this.cmbConexionDisplay._TipoConexion = "0";
            this.cmbConexionDisplay.Location = new System.Drawing.Point(133, 96);
            this.cmbConexionDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.cmbConexionDisplay.Name = "cmbConexionDisplay";
            this.cmbConexionDisplay.Size = new System.Drawing.Size(415, 27);
            this.cmbConexionDisplay.TabIndex = 10;
            // 
            // cmbConexionCajon
            // 
            this.cmbConexionCajon._NombreImpresora = "";
            this.cmbConexionCajon._ReadOnly = false;
            this.cmbConexionCajon._TipoConexion = "0";
            this.cmbConexionCajon.Location = new System.Drawing.Point(133, 65);
            this.cmbConexionCajon.Margin = new System.Windows.Forms.Padding(0);
            this.cmbConexionCajon.Name = "cmbConexionCajon";
            this.cmbConexionCajon.Size = new System.Drawing.Size(415, 27);
            this.cmbConexionCajon.TabIndex = 8;
            // 
            // txtImpnorm
            // 
            this.txtImpnorm._Alto_Despleg_Combo = 106;
            this.txtImpnorm._Ancho_Despleg_Combo = 197;
            this.txtImpnorm._AnchoCombo = 0;
            this.txtImpnorm._Autoload_Mante_FirstValue = false;
            this.txtImpnorm._CaracterAncho = ' ';
            this.txtImpnorm._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImpnorm._CrearManteSiCodigoNoExiste = true;
            this.txtImpnorm._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpnorm._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpnorm._ListaTodosCodigos")));
            this.txtImpnorm._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtImpnorm._Mostrar_Mensaje = true;
            this.txtImpnorm._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtImpnorm._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtImpnorm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpnorm.Location = new System.Drawing.Point(133, 36);
            this.txtImpnorm.Margin = new System.Windows.Forms.Padding(2);
            this.txtImpnorm.Name = "txtImpnorm";
            this.txtImpnorm.Size = new System.Drawing.Size(415, 25);
            this.txtImpnorm.TabIndex = 3;
            // 
            // txtImp_Coci
            // 
            this.txtImp_Coci._Alto_Despleg_Combo = 106;
            this.txtImp_Coci._Ancho_Despleg_Combo = 197;
            this.txtImp_Coci._AnchoCombo = 0;
            this.txtImp_Coci._Autoload_Mante_FirstValue = false;
            this.txtImp_Coci._CaracterAncho = ' ';
            this.txtImp_Coci._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImp_Coci._CrearManteSiCodigoNoExiste = true;
            this.txtImp_Coci._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp_Coci._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImp_Coci._ListaTodosCodigos")));
            this.txtImp_Coci._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtImp_Coci._Mostrar_Mensaje = true;
            this.txtImp_Coci._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtImp_Coci._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtImp_Coci.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp_Coci.Location = new System.Drawing.Point(133, 66);
            this.txtImp_Coci.Margin = new System.Windows.Forms.Padding(2);
            this.txtImp_Coci.Name = "txtImp_Coci";
            this.txtImp_Coci.Size = new System.Drawing.Size(415, 25);
            this.txtImp_Coci.TabIndex = 5;
            // 
            // txtImptick
            // 
            this.txtImptick._Alto_Despleg_Combo = 106;
            this.txtImptick._Ancho_Despleg_Combo = 197;
            this.txtImptick._AnchoCombo = 0;
            this.txtImptick._Autoload_Mante_FirstValue = false;
            this.txtImptick._CaracterAncho = ' ';
            this.txtImptick._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImptick._CrearManteSiCodigoNoExiste = true;
            this.txtImptick._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImptick._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImptick._ListaTodosCodigos")));
            this.txtImptick._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtImptick._Mostrar_Mensaje = true;
            this.txtImptick._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtImptick._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtImptick.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImptick.Location = new System.Drawing.Point(133, 6);
            this.txtImptick.Margin = new System.Windows.Forms.Padding(2);
            this.txtImptick.Name = "txtImptick";
            this.txtImptick.Size = new System.Drawing.Size(415, 25);
            this.txtImptick.TabIndex = 1;
            // 
            // ewFlowLayoutPanelGeneral
            // 
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.ewPanelTituloConfig);
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.panelTicketBai);
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.ewPanelTituloBáscula);
            this.ewFlowLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanelGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelGeneral.Name = "ewFlowLayoutPanelGeneral";
            this.ewFlowLayoutPanelGeneral.Padding = new System.Windows.Forms.Padding(2);
            this.ewFlowLayoutPanelGeneral.Size = new System.Drawing.Size(669, 440);
            this.ewFlowLayoutPanelGeneral.TabIndex = 23;
            // 
            // ewPanelTituloBáscula
            // 
            // 
            // ewPanelTituloBáscula._Panel
            // 
            this.ewPanelTituloBáscula._Panel.Controls.Add(this.ewbuttonBascula);
            this.ewPanelTituloBáscula._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloBáscula._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloBáscula._Panel.Name = "_Panel";
            this.ewPanelTituloBáscula._Panel.Size = new System.Drawing.Size(667, 79);
            this.ewPanelTituloBáscula._Panel.TabIndex = 1;
            this.ewPanelTituloBáscula._Titulo = "Báscula";
            this.ewPanelTituloBáscula.AllowDrop = true;
            this.ewPanelTituloBáscula.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloBáscula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloBáscula.Location = new System.Drawing.Point(2, 276);
            this.ewPanelTituloBáscula.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloBáscula.Name = "ewPanelTituloBáscula";
            this.ewPanelTituloBáscula.Size = new System.Drawing.Size(667, 79);
            this.ewPanelTituloBáscula.TabIndex = 2;
            // 
            // ewbuttonBascula
            // 
            this.ewbuttonBascula._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonBascula._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonBascula._Tooltip = "";
            this.ewbuttonBascula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonBascula.Location = new System.Drawing.Point(13, 38);
            this.ewbuttonBascula.Name = "ewbuttonBascula";
            this.ewbuttonBascula.Size = new System.Drawing.Size(216, 33);
            this.ewbuttonBascula.TabIndex = 1;
            this.ewbuttonBascula.Text = "Configuración de la báscula ...";
            this.ewbuttonBascula.UseVisualStyleBackColor = true;
            this.ewbuttonBascula.Click += new System.EventHandler(this.ewbuttonBascula_Click);
            // 
            // _Panel
            // 
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(667, 84);
            this._Panel.TabIndex = 1;
            // 
            // tabTerminal_TPV
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutPanelGeneral);
            this.Name = "tabTerminal_TPV";
            this.Size = new System.Drawing.Size(669, 440);
            this.panelTicketBai._Panel.ResumeLayout(false);
            this.panelTicketBai._Panel.PerformLayout();
            this.panelTicketBai.ResumeLayout(false);
            this.ewPanelTituloConfig._Panel.ResumeLayout(false);
            this.ewPanelTituloConfig._Panel.PerformLayout();
            this.ewPanelTituloConfig.ResumeLayout(false);
            this.ewpanelConf.ResumeLayout(false);
            this.ewpanelConf.PerformLayout();
            this.ewFlowLayoutPanelGeneral.ResumeLayout(false);
            this.ewPanelTituloBáscula._Panel.ResumeLayout(false);
            this.ewPanelTituloBáscula.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewcheckbox ewcheckboxHerconftpv;
        private brinoria.objetos.ewlabel ewlabelImptick;
        private brinoria.txtbox.UserControls.txtImpresoraTpv txtImptick;
        private brinoria.objetos.ewlabel ewlabelImpnorm;
        private brinoria.txtbox.UserControls.txtImpresoraTpv txtImpnorm;
        private brinoria.objetos.ewlabel ewlabelImp_Coci;
        private brinoria.txtbox.UserControls.txtImpresoraTpv txtImp_Coci;
        private brinoria.objetos.ewlabel ewlabelPcaja;
        private brinoria.objetos.ewlabel ewlabelPdisplay;
        private brinoria.objetos.UserControls.ewPanelTitulo panelTicketBai;
        private brinoria.objetos.ewlabel ewlabelIdncash;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfig;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelGeneral;
        private cmbConexion cmbConexionDisplay;
        private cmbConexion cmbConexionCajon;
        private brinoria.objetos.ewpanel ewpanelConf;
        private brinoria.objetos.ewcombobox ewcomboboxCash;
        private btCashConfig btCashConfig1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloBáscula;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.ewbutton ewbuttonBascula;
    }
}
