using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class FactuCerUserControlConfig : UserControlConfig
    {
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FactuCerUserControlConfig));
			this.ewtabcontrolConfig = new ewtabcontrol();
			this.tabPageGeneral = new TabPage();
			this.ewPanelTituloOpcionesGenerales = new ewPanelTitulo();
			this.ewImagenEstadoEnvioBaja = new ewImagen();
			this.btEstadoEnvioBaja = new ewbutton();
			this.lblDudas = new LinkLabel();
			this.ewbuttonHistorico = new ewbutton();
			this.ewbuttonBajave = new brinoria.botones.UserControls.btInfo();
			this.ewcheckboxBajave = new ewcheckbox();
			this.ewdatetimeFec_Bajave = new ewdatetime();
			this.ewlabelFec_Altsis = new ewlabel();
			this.ewdatetimeFec_Altsis = new ewdatetime();
			this.ewbuttonSistemaFacturación = new brinoria.botones.UserControls.btInfo();
			this.ewbuttonActivarInfo = new brinoria.botones.UserControls.btInfo();
			this.btInfoNoIncSii = new brinoria.botones.UserControls.btInfo();
			this.ewdatetimeNoIncSiiFactCertDesde = new ewdatetime();
			this.ewcheckboxNoIncSiiFactCert = new ewcheckbox();
			this.ewbuttonEncDipositivoInfo = new ewbutton();
			this.ewcheckboxEncDipositivo = new ewcheckbox();
			this.ewcomboboxTipo_Doc = new ewcombobox();
			this.ewcomboboxTerritorio = new ewcombobox();
			this.ewcomboboxSistema = new ewcombobox();
			this.ewlabelLetra_Nc = new ewlabel();
			this.ewlabelTipo_Doc = new ewlabel();
			this.ewlabelFec_Alta = new ewlabel();
			this.ewcheckboxNo_Certticketbai = new ewcheckbox();
			this.ewdatetimeFec_Alta = new ewdatetime();
			this.ewlabelSistema = new ewlabel();
			this.ewlabelTerritorio = new ewlabel();
			this.ewcheckboxActivarticketbai = new ewcheckbox();
			this.ewcheckboxBajaNV = new ewcheckbox();
			this.ewdatetimeFec_BajaNV = new ewdatetime();
			this.ewlabelSistema_Baja = new ewlabel();
			this.ewcomboboxSistema_Baja = new ewcombobox();
			this.ewpanelConfig = new ewpanel();
			this.lblAutorizacion = new LinkLabel();
			this.ewcheckboxPresent_Ase = new ewcheckbox();
			this.btInfoCert_Emp = new brinoria.botones.UserControls.btInfo();
			this.ewcheckboxCert_Emp = new ewcheckbox();
			this.btInfoCert_Sage = new brinoria.botones.UserControls.btInfo();
			this.btManteDatosRepre = new ewbutton();
			this.ewcheckboxCert_Sage = new ewcheckbox();
			this.ewtablelayoutpanelenvíoautomatico = new ewtablelayoutpanel();
			this.ewFlowLayoutPanel3 = new ewFlowLayoutPanel();
			this.ewlabelFec_Ini = new ewlabel();
			this.ewdatetimeFec_Ini = new ewdatetime();
			this.ewFlowLayoutPanelEnviar = new ewFlowLayoutPanel();
			this.ewradiobuttonEnviarAlCertificar = new ewradiobutton();
			this.ewpanelEntorno = new ewpanel();
			this.btInfoEntornoEnvio = new brinoria.botones.UserControls.btInfo();
			this.ewlabelEntornoEnvio = new ewlabel();
			this.ewcomboboxEntornoEnvio = new ewcombobox();
			this.ewradiobuttonEnviarEnModelos140o240 = new ewradiobutton();
			this.ewcheckboxEnv_Auto = new ewcheckbox();
			this.ewFlowLayoutPanel2 = new ewFlowLayoutPanel();
			this.ewlabelFre_Env = new ewlabel();
			this.ewcomboboxFre_Env = new ewcombobox();
			this.ewPanelTituloEnvioAutomatico = new ewPanelTitulo();
			this.ewPanelTituloCertificado = new ewPanelTitulo();
			this.ewlabel1 = new ewlabel();
			this.btManteConfTerminal1 = new ewbutton();
			this.ewPanelTituloContadores = new ewPanelTitulo();
			this.ewgridfc_cont_br = new ewgrid();
			this.ewpanelWarning = new ewpanel();
			this.ewlabelWarning = new ewlabel();
			this.ewImagenWarning = new ewImagen();
			this.tabPageContadores = new TabPage();
			this.ewgridContadores = new ewgrid();
			this.tabPageModelos = new TabPage();
			this.tabPageConfiguracion = new TabPage();
			this.tabPageSoftware = new TabPage();
			this.linkLabelSoftwareAcceso = new LinkLabel();
			this.ewtextboxSoftwareNIF = new ewtextbox();
			this.ewlabelSoftwareNIF = new ewlabel();
			this.ewtextboxSoftwareNumero = new ewtextbox();
			this.ewtextboxSoftwareIdentificacion = new ewtextbox();
			this.ewlabelSoftwareNumero = new ewlabel();
			this.ewlabelSoftwareIdentificacion = new ewlabel();
			this.ewlabelSoftwareDatos = new ewlabel();
			this.ewtextboxSoftwareVersion = new ewtextbox();
			this.ewtextboxSoftwareNombre = new ewtextbox();
			this.ewtextboxSoftwareEmpresa = new ewtextbox();
			this.ewlabelSoftwareVersion = new ewlabel();
			this.ewlabelSoftwareNombre = new ewlabel();
			this.ewlabelSoftwareEmpresa = new ewlabel();
			this.ewPanelTituloIdentificacion = new ewPanelTitulo();
			this._Panel = new ewpanel();
			this.txtLetra_Ncticketbai = new txtSerieNoCert();
			this.ewConfigModelo = new ConfigModelo();
			this.ewConfiguracion = new Configuracion();
			this.ewtabcontrolConfig.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.ewPanelTituloOpcionesGenerales._Panel.SuspendLayout();
			this.ewPanelTituloOpcionesGenerales.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenEstadoEnvioBaja)).BeginInit();
			this.ewpanelConfig.SuspendLayout();
			this.ewtablelayoutpanelenvíoautomatico.SuspendLayout();
			this.ewFlowLayoutPanel3.SuspendLayout();
			this.ewFlowLayoutPanelEnviar.SuspendLayout();
			this.ewpanelEntorno.SuspendLayout();
			this.ewFlowLayoutPanel2.SuspendLayout();
			this.ewPanelTituloEnvioAutomatico.SuspendLayout();
			this.ewPanelTituloCertificado.SuspendLayout();
			this.ewPanelTituloContadores.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridfc_cont_br)).BeginInit();
			this.ewpanelWarning.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenWarning)).BeginInit();
			this.tabPageContadores.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridContadores)).BeginInit();
			this.tabPageModelos.SuspendLayout();
			this.tabPageConfiguracion.SuspendLayout();
			this.tabPageSoftware.SuspendLayout();
			this.ewPanelTituloIdentificacion.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewtabcontrolConfig
			// 
			this.ewtabcontrolConfig._NavegacionTeclasEspeciales = false;
			this.ewtabcontrolConfig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewtabcontrolConfig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtabcontrolConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewtabcontrolConfig.Controls.Add(this.tabPageGeneral);
			this.ewtabcontrolConfig.Controls.Add(this.tabPageContadores);
			this.ewtabcontrolConfig.Controls.Add(this.tabPageModelos);
			this.ewtabcontrolConfig.Controls.Add(this.tabPageConfiguracion);
			this.ewtabcontrolConfig.Controls.Add(this.tabPageSoftware);
			this.ewtabcontrolConfig.Font = new Font("Arial", 9.5F);
			this.ewtabcontrolConfig.Location = new Point(0, 0);
			this.ewtabcontrolConfig.Name = "ewtabcontrolConfig";
			this.ewtabcontrolConfig.SelectedIndex = 0;
			this.ewtabcontrolConfig.Size = new Size(1137, 442);
			this.ewtabcontrolConfig.TabIndex = 0;
			this.ewtabcontrolConfig.Selecting += this.ewtabcontrolConfig_Selecting;
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.BackColor = SystemColors.Control;
			this.tabPageGeneral.Controls.Add(this.ewPanelTituloOpcionesGenerales);
			this.tabPageGeneral.Controls.Add(this.ewpanelConfig);
			this.tabPageGeneral.Controls.Add(this.ewpanelWarning);
			this.tabPageGeneral.Location = new Point(4, 25);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Padding = new Padding(3);
			this.tabPageGeneral.Size = new Size(1129, 413);
			this.tabPageGeneral.TabIndex = 0;
			this.tabPageGeneral.Text = "General";
			// 
			// ewPanelTituloOpcionesGenerales
			// 
			this.ewPanelTituloOpcionesGenerales._Panel._BorderColor = SystemColors.Control;
			this.ewPanelTituloOpcionesGenerales._Panel.AllowDrop = true;
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewImagenEstadoEnvioBaja);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.btEstadoEnvioBaja);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.lblDudas);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewbuttonHistorico);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewbuttonBajave);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcheckboxBajave);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewdatetimeFec_Bajave);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewlabelFec_Altsis);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewdatetimeFec_Altsis);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewbuttonSistemaFacturación);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewbuttonActivarInfo);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.btInfoNoIncSii);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewdatetimeNoIncSiiFactCertDesde);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcheckboxNoIncSiiFactCert);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewbuttonEncDipositivoInfo);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcheckboxEncDipositivo);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcomboboxTipo_Doc);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcomboboxTerritorio);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcomboboxSistema);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewlabelLetra_Nc);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.txtLetra_Ncticketbai);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewlabelTipo_Doc);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewlabelFec_Alta);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcheckboxNo_Certticketbai);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewdatetimeFec_Alta);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewlabelSistema);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewlabelTerritorio);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcheckboxActivarticketbai);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcheckboxBajaNV);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewdatetimeFec_BajaNV);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewlabelSistema_Baja);
			this.ewPanelTituloOpcionesGenerales._Panel.Controls.Add(this.ewcomboboxSistema_Baja);
			this.ewPanelTituloOpcionesGenerales._Panel.Dock = DockStyle.Fill;
			this.ewPanelTituloOpcionesGenerales._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloOpcionesGenerales._Panel.Location = new Point(0, 0);
			this.ewPanelTituloOpcionesGenerales._Panel.Margin = new Padding(4);
			this.ewPanelTituloOpcionesGenerales._Panel.Name = "_Panel";
			this.ewPanelTituloOpcionesGenerales._Panel.Size = new Size(455, 369);
			this.ewPanelTituloOpcionesGenerales._Panel.TabIndex = 1;
			this.ewPanelTituloOpcionesGenerales._Titulo = "Opciones generales";
			this.ewPanelTituloOpcionesGenerales.AllowDrop = true;
			this.ewPanelTituloOpcionesGenerales.BackColor = SystemColors.Control;
			this.ewPanelTituloOpcionesGenerales.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloOpcionesGenerales.Location = new Point(4, 4);
			this.ewPanelTituloOpcionesGenerales.Margin = new Padding(0);
			this.ewPanelTituloOpcionesGenerales.Name = "ewPanelTituloOpcionesGenerales";
			this.ewPanelTituloOpcionesGenerales.Size = new Size(455, 369);
			this.ewPanelTituloOpcionesGenerales.TabIndex = 0;
			// 
			// ewImagenEstadoEnvioBaja
			// 
			this.ewImagenEstadoEnvioBaja.Location = new Point(439, 177);
			this.ewImagenEstadoEnvioBaja.Name = "ewImagenEstadoEnvioBaja";
			this.ewImagenEstadoEnvioBaja.Size = new Size(16, 16);
			this.ewImagenEstadoEnvioBaja.TabIndex = 35;
			this.ewImagenEstadoEnvioBaja.TabStop = false;
			// 
			// btEstadoEnvioBaja
			// 
			this.btEstadoEnvioBaja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btEstadoEnvioBaja._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btEstadoEnvioBaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btEstadoEnvioBaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btEstadoEnvioBaja._Tooltip = "";
			this.btEstadoEnvioBaja.BackColor = Color.FromArgb(224, 224, 224);
			this.btEstadoEnvioBaja.FlatAppearance.BorderSize = 0;
			this.btEstadoEnvioBaja.FlatStyle = FlatStyle.Flat;
			this.btEstadoEnvioBaja.Font = new Font("Segoe UI", 9.5F);
			this.btEstadoEnvioBaja.Location = new Point(317, 172);
			this.btEstadoEnvioBaja.Name = "btEstadoEnvioBaja";
			this.btEstadoEnvioBaja.Size = new Size(120, 25);
			this.btEstadoEnvioBaja.TabIndex = 34;
			this.btEstadoEnvioBaja.Text = "Estado envío baja";
			this.btEstadoEnvioBaja.UseVisualStyleBackColor = false;
			// 
			// lblDudas
			// 
			this.lblDudas.AutoSize = true;
			this.lblDudas.Location = new Point(227, 32);
			this.lblDudas.Name = "lblDudas";
			this.lblDudas.Size = new Size(160, 17);
			this.lblDudas.TabIndex = 25;
			this.lblDudas.TabStop = true;
			this.lblDudas.Text = "¿Tienes dudas? Pulsa aquí";
			// 
			// ewbuttonHistorico
			// 
			this.ewbuttonHistorico._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbuttonHistorico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewbuttonHistorico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewbuttonHistorico._Tooltip = "";
			this.ewbuttonHistorico.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ewbuttonHistorico.Location = new Point(288, 143);
			this.ewbuttonHistorico.Name = "ewbuttonHistorico";
			this.ewbuttonHistorico.Size = new Size(24, 24);
			this.ewbuttonHistorico.TabIndex = 11;
			this.ewbuttonHistorico.Text = "H";
			this.ewbuttonHistorico.UseVisualStyleBackColor = true;
            // 
            // ewbuttonBajave
            // 
            this.ewbuttonBajave._NavegadorExterno = false;
			this.ewbuttonBajave._UrlMasInformacion = null;
			this.ewbuttonBajave._UrlWeb = null;
			this.ewbuttonBajave.Location = new Point(288, 172);
			this.ewbuttonBajave.Margin = new Padding(0);
			this.ewbuttonBajave.Name = "ewbuttonBajave";
			this.ewbuttonBajave.Size = new Size(27, 27);
			this.ewbuttonBajave.TabIndex = 14;
			// 
			// ewcheckboxBajave
			// 
			this.ewcheckboxBajave._DescripcionError = "";
			this.ewcheckboxBajave._DescripcionOpcional = null;
			this.ewcheckboxBajave._EditMode = false;
			this.ewcheckboxBajave._EsOpcionalConfigUser = false;
			this.ewcheckboxBajave._GuardarEnSettings = false;
			this.ewcheckboxBajave._OpcionConfiguracion = "";
			this.ewcheckboxBajave._PermitirConfigUser = true;
			this.ewcheckboxBajave._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxBajave._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxBajave._UsuarioPermiteConfigUser = false;
			this.ewcheckboxBajave.AutoSize = true;
			this.ewcheckboxBajave.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxBajave.ForeColor = SystemColors.ControlText;
			this.ewcheckboxBajave.Location = new Point(5, 175);
			this.ewcheckboxBajave.Name = "ewcheckboxBajave";
			this.ewcheckboxBajave.Size = new Size(144, 21);
			this.ewcheckboxBajave.TabIndex = 12;
			this.ewcheckboxBajave.Text = "Baja en VERI*FACTU:";
			this.ewcheckboxBajave.UseVisualStyleBackColor = true;
			// 
			// ewdatetimeFec_Bajave
			// 
			this.ewdatetimeFec_Bajave._ErrorValidation = false;
			this.ewdatetimeFec_Bajave.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.ewdatetimeFec_Bajave.Font = new Font("Segoe UI", 9.5F);
			this.ewdatetimeFec_Bajave.Format = DateTimePickerFormat.Custom;
			this.ewdatetimeFec_Bajave.Location = new Point(174, 174);
			this.ewdatetimeFec_Bajave.Name = "ewdatetimeFec_Bajave";
			this.ewdatetimeFec_Bajave.Size = new Size(110, 24);
			this.ewdatetimeFec_Bajave.TabIndex = 13;
			// 
			// ewlabelFec_Altsis
			// 
			this.ewlabelFec_Altsis._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelFec_Altsis.AutoSize = true;
			this.ewlabelFec_Altsis.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelFec_Altsis.Location = new Point(5, 147);
			this.ewlabelFec_Altsis.Name = "ewlabelFec_Altsis";
			this.ewlabelFec_Altsis.Size = new Size(158, 17);
			this.ewlabelFec_Altsis.TabIndex = 9;
			this.ewlabelFec_Altsis.Text = "Fecha de alta del sistema:";
			this.ewlabelFec_Altsis.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ewdatetimeFec_Altsis
			// 
			this.ewdatetimeFec_Altsis._ErrorValidation = false;
			this.ewdatetimeFec_Altsis.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.ewdatetimeFec_Altsis.Font = new Font("Segoe UI", 9.5F);
			this.ewdatetimeFec_Altsis.Format = DateTimePickerFormat.Custom;
			this.ewdatetimeFec_Altsis.Location = new Point(174, 143);
			this.ewdatetimeFec_Altsis.Name = "ewdatetimeFec_Altsis";
			this.ewdatetimeFec_Altsis.Size = new Size(110, 24);
			this.ewdatetimeFec_Altsis.TabIndex = 10;
			// 
			// ewbuttonSistemaFacturación
			// 
			this.ewbuttonSistemaFacturación._NavegadorExterno = false;
			this.ewbuttonSistemaFacturación._UrlMasInformacion = null;
			this.ewbuttonSistemaFacturación._UrlWeb = null;
			this.ewbuttonSistemaFacturación.Location = new Point(427, 86);
			this.ewbuttonSistemaFacturación.Margin = new Padding(0);
			this.ewbuttonSistemaFacturación.Name = "ewbuttonSistemaFacturación";
			this.ewbuttonSistemaFacturación.Size = new Size(27, 27);
			this.ewbuttonSistemaFacturación.TabIndex = 6;
			// 
			// ewbuttonActivarInfo
			// 
			this.ewbuttonActivarInfo._NavegadorExterno = false;
			this.ewbuttonActivarInfo._UrlMasInformacion = null;
			this.ewbuttonActivarInfo._UrlWeb = null;
			this.ewbuttonActivarInfo.Location = new Point(198, 28);
			this.ewbuttonActivarInfo.Margin = new Padding(0);
			this.ewbuttonActivarInfo.Name = "ewbuttonActivarInfo";
			this.ewbuttonActivarInfo.Size = new Size(27, 27);
			this.ewbuttonActivarInfo.TabIndex = 1;
            // 
            // btInfoNoIncSii
            // 
            this.btInfoNoIncSii._NavegadorExterno = false;
			this.btInfoNoIncSii._UrlMasInformacion = null;
			this.btInfoNoIncSii._UrlWeb = null;
			this.btInfoNoIncSii.Location = new Point(413, 203);
			this.btInfoNoIncSii.Margin = new Padding(0);
			this.btInfoNoIncSii.Name = "btInfoNoIncSii";
			this.btInfoNoIncSii.Size = new Size(27, 27);
			this.btInfoNoIncSii.TabIndex = 17;
			// 
			// ewdatetimeNoIncSiiFactCertDesde
			// 
			this.ewdatetimeNoIncSiiFactCertDesde._ErrorValidation = false;
			this.ewdatetimeNoIncSiiFactCertDesde.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.ewdatetimeNoIncSiiFactCertDesde.Font = new Font("Segoe UI", 9.5F);
			this.ewdatetimeNoIncSiiFactCertDesde.Format = DateTimePickerFormat.Custom;
			this.ewdatetimeNoIncSiiFactCertDesde.Location = new Point(304, 204);
			this.ewdatetimeNoIncSiiFactCertDesde.Name = "ewdatetimeNoIncSiiFactCertDesde";
			this.ewdatetimeNoIncSiiFactCertDesde.Size = new Size(108, 24);
			this.ewdatetimeNoIncSiiFactCertDesde.TabIndex = 16;
			// 
			// ewcheckboxNoIncSiiFactCert
			// 
			this.ewcheckboxNoIncSiiFactCert._DescripcionError = "";
			this.ewcheckboxNoIncSiiFactCert._DescripcionOpcional = null;
			this.ewcheckboxNoIncSiiFactCert._EditMode = false;
			this.ewcheckboxNoIncSiiFactCert._EsOpcionalConfigUser = false;
			this.ewcheckboxNoIncSiiFactCert._GuardarEnSettings = false;
			this.ewcheckboxNoIncSiiFactCert._OpcionConfiguracion = "";
			this.ewcheckboxNoIncSiiFactCert._PermitirConfigUser = true;
			this.ewcheckboxNoIncSiiFactCert._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxNoIncSiiFactCert._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxNoIncSiiFactCert._UsuarioPermiteConfigUser = false;
			this.ewcheckboxNoIncSiiFactCert.AutoSize = true;
			this.ewcheckboxNoIncSiiFactCert.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxNoIncSiiFactCert.ForeColor = SystemColors.ControlText;
			this.ewcheckboxNoIncSiiFactCert.Location = new Point(5, 205);
			this.ewcheckboxNoIncSiiFactCert.Name = "ewcheckboxNoIncSiiFactCert";
			this.ewcheckboxNoIncSiiFactCert.Size = new Size(295, 21);
			this.ewcheckboxNoIncSiiFactCert.TabIndex = 15;
			this.ewcheckboxNoIncSiiFactCert.Text = "No incluir en el SII facturas certificadas desde:";
			this.ewcheckboxNoIncSiiFactCert.UseVisualStyleBackColor = true;
			// 
			// ewbuttonEncDipositivoInfo
			// 
			this.ewbuttonEncDipositivoInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbuttonEncDipositivoInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewbuttonEncDipositivoInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewbuttonEncDipositivoInfo._Tooltip = "";
			this.ewbuttonEncDipositivoInfo.Font = new Font("Segoe UI", 9.5F);
			this.ewbuttonEncDipositivoInfo.Location = new Point(223, 325);
			this.ewbuttonEncDipositivoInfo.Name = "ewbuttonEncDipositivoInfo";
			this.ewbuttonEncDipositivoInfo.Size = new Size(24, 24);
			this.ewbuttonEncDipositivoInfo.TabIndex = 24;
			this.ewbuttonEncDipositivoInfo.TabStop = false;
			this.ewbuttonEncDipositivoInfo.UseVisualStyleBackColor = true;
			this.ewbuttonEncDipositivoInfo.Click += new System.EventHandler(this.ewbuttonEncDipositivoInfo_Click);
			// 
			// ewcheckboxEncDipositivo
			// 
			this.ewcheckboxEncDipositivo._DescripcionError = "";
			this.ewcheckboxEncDipositivo._DescripcionOpcional = null;
			this.ewcheckboxEncDipositivo._EditMode = false;
			this.ewcheckboxEncDipositivo._EsOpcionalConfigUser = false;
			this.ewcheckboxEncDipositivo._GuardarEnSettings = false;
			this.ewcheckboxEncDipositivo._OpcionConfiguracion = "";
			this.ewcheckboxEncDipositivo._PermitirConfigUser = true;
			this.ewcheckboxEncDipositivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxEncDipositivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxEncDipositivo._UsuarioPermiteConfigUser = false;
			this.ewcheckboxEncDipositivo.AutoSize = true;
			this.ewcheckboxEncDipositivo.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxEncDipositivo.ForeColor = SystemColors.ControlText;
			this.ewcheckboxEncDipositivo.Location = new Point(5, 327);
			this.ewcheckboxEncDipositivo.Name = "ewcheckboxEncDipositivo";
			this.ewcheckboxEncDipositivo.Size = new Size(215, 21);
			this.ewcheckboxEncDipositivo.TabIndex = 23;
			this.ewcheckboxEncDipositivo.Text = "Encadenamiento por dispositivo";
			this.ewcheckboxEncDipositivo.UseVisualStyleBackColor = true;
            // 
            // ewcomboboxTipo_Doc
            // 
            this.ewcomboboxTipo_Doc._DescripcionError = "";
			this.ewcomboboxTipo_Doc._DescripcionOpcional = null;
			this.ewcomboboxTipo_Doc._EditMode = false;
			this.ewcomboboxTipo_Doc._ErrorValidation = false;
			this.ewcomboboxTipo_Doc._EsOpcionalConfigUser = false;
			this.ewcomboboxTipo_Doc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxTipo_Doc._PermitirConfigUser = true;
			this.ewcomboboxTipo_Doc._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
			this.ewcomboboxTipo_Doc._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
			this.ewcomboboxTipo_Doc._UsuarioPermiteConfigUser = false;
			this.ewcomboboxTipo_Doc.BackColor = SystemColors.Window;
			this.ewcomboboxTipo_Doc.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ewcomboboxTipo_Doc.Font = new Font("Segoe UI", 9.5F);
			this.ewcomboboxTipo_Doc.ForeColor = SystemColors.ControlText;
			this.ewcomboboxTipo_Doc.FormattingEnabled = true;
			this.ewcomboboxTipo_Doc.Location = new Point(174, 235);
			this.ewcomboboxTipo_Doc.Name = "ewcomboboxTipo_Doc";
			this.ewcomboboxTipo_Doc.Size = new Size(185, 24);
			this.ewcomboboxTipo_Doc.TabIndex = 19;
            // 
            // ewcomboboxTerritorio
            // 
            this.ewcomboboxTerritorio._DescripcionError = "";
			this.ewcomboboxTerritorio._DescripcionOpcional = null;
			this.ewcomboboxTerritorio._EditMode = false;
			this.ewcomboboxTerritorio._ErrorValidation = false;
			this.ewcomboboxTerritorio._EsOpcionalConfigUser = false;
			this.ewcomboboxTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxTerritorio._PermitirConfigUser = true;
			this.ewcomboboxTerritorio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
			this.ewcomboboxTerritorio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
			this.ewcomboboxTerritorio._UsuarioPermiteConfigUser = false;
			this.ewcomboboxTerritorio.BackColor = SystemColors.Window;
			this.ewcomboboxTerritorio.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ewcomboboxTerritorio.Font = new Font("Segoe UI", 9.5F);
			this.ewcomboboxTerritorio.ForeColor = SystemColors.ControlText;
			this.ewcomboboxTerritorio.FormattingEnabled = true;
			this.ewcomboboxTerritorio.Location = new Point(174, 115);
			this.ewcomboboxTerritorio.Name = "ewcomboboxTerritorio";
			this.ewcomboboxTerritorio.Size = new Size(163, 24);
			this.ewcomboboxTerritorio.TabIndex = 8;
			this.ewcomboboxTerritorio.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxTerritorio_SelectedIndexChanged);
            // 
            // ewcomboboxSistema
            // 
            this.ewcomboboxSistema._DescripcionError = "";
			this.ewcomboboxSistema._DescripcionOpcional = null;
			this.ewcomboboxSistema._EditMode = false;
			this.ewcomboboxSistema._ErrorValidation = false;
			this.ewcomboboxSistema._EsOpcionalConfigUser = false;
			this.ewcomboboxSistema._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxSistema._PermitirConfigUser = true;
			this.ewcomboboxSistema._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
			this.ewcomboboxSistema._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
			this.ewcomboboxSistema._UsuarioPermiteConfigUser = false;
			this.ewcomboboxSistema.BackColor = SystemColors.Window;
			this.ewcomboboxSistema.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ewcomboboxSistema.Font = new Font("Segoe UI", 9.5F);
			this.ewcomboboxSistema.ForeColor = SystemColors.ControlText;
			this.ewcomboboxSistema.FormattingEnabled = true;
			this.ewcomboboxSistema.Location = new Point(174, 87);
			this.ewcomboboxSistema.Name = "ewcomboboxSistema";
			this.ewcomboboxSistema.Size = new Size(252, 24);
			this.ewcomboboxSistema.TabIndex = 5;
            this.ewcomboboxSistema.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxSistema_SelectedIndexChanged);
			// 
			// ewlabelLetra_Nc
			// 
			this.ewlabelLetra_Nc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelLetra_Nc.AutoSize = true;
			this.ewlabelLetra_Nc.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelLetra_Nc.Location = new Point(5, 299);
			this.ewlabelLetra_Nc.Name = "ewlabelLetra_Nc";
			this.ewlabelLetra_Nc.Size = new Size(113, 17);
			this.ewlabelLetra_Nc.TabIndex = 21;
			this.ewlabelLetra_Nc.Text = "Serie por defecto:";
			this.ewlabelLetra_Nc.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ewlabelTipo_Doc
			// 
			this.ewlabelTipo_Doc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelTipo_Doc.AutoSize = true;
			this.ewlabelTipo_Doc.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelTipo_Doc.Location = new Point(5, 239);
			this.ewlabelTipo_Doc.Name = "ewlabelTipo_Doc";
			this.ewlabelTipo_Doc.Size = new Size(156, 17);
			this.ewlabelTipo_Doc.TabIndex = 18;
			this.ewlabelTipo_Doc.Text = "Facturar albaranes como:";
			this.ewlabelTipo_Doc.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ewlabelFec_Alta
			// 
			this.ewlabelFec_Alta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelFec_Alta.AutoSize = true;
			this.ewlabelFec_Alta.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelFec_Alta.Location = new Point(5, 63);
			this.ewlabelFec_Alta.Name = "ewlabelFec_Alta";
			this.ewlabelFec_Alta.Size = new Size(124, 17);
			this.ewlabelFec_Alta.TabIndex = 2;
			this.ewlabelFec_Alta.Text = "Fecha de activación:";
			this.ewlabelFec_Alta.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ewcheckboxNo_Certticketbai
			// 
			this.ewcheckboxNo_Certticketbai._DescripcionError = "";
			this.ewcheckboxNo_Certticketbai._DescripcionOpcional = null;
			this.ewcheckboxNo_Certticketbai._EditMode = false;
			this.ewcheckboxNo_Certticketbai._EsOpcionalConfigUser = false;
			this.ewcheckboxNo_Certticketbai._GuardarEnSettings = false;
			this.ewcheckboxNo_Certticketbai._OpcionConfiguracion = "";
			this.ewcheckboxNo_Certticketbai._PermitirConfigUser = true;
			this.ewcheckboxNo_Certticketbai._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxNo_Certticketbai._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxNo_Certticketbai._UsuarioPermiteConfigUser = false;
			this.ewcheckboxNo_Certticketbai.AutoSize = true;
			this.ewcheckboxNo_Certticketbai.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxNo_Certticketbai.ForeColor = SystemColors.ControlText;
			this.ewcheckboxNo_Certticketbai.Location = new Point(5, 267);
			this.ewcheckboxNo_Certticketbai.Name = "ewcheckboxNo_Certticketbai";
			this.ewcheckboxNo_Certticketbai.Size = new Size(248, 21);
			this.ewcheckboxNo_Certticketbai.TabIndex = 20;
			this.ewcheckboxNo_Certticketbai.Text = "Permitir emitir facturas no certificadas";
			this.ewcheckboxNo_Certticketbai.UseVisualStyleBackColor = true;
			this.ewcheckboxNo_Certticketbai.CheckedChanged += new System.EventHandler(this.ewcheckboxNo_Certticketbai_CheckedChanged);
			// 
			// ewdatetimeFec_Alta
			// 
			this.ewdatetimeFec_Alta._ErrorValidation = false;
			this.ewdatetimeFec_Alta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.ewdatetimeFec_Alta.Font = new Font("Segoe UI", 9.5F);
			this.ewdatetimeFec_Alta.Format = DateTimePickerFormat.Custom;
			this.ewdatetimeFec_Alta.Location = new Point(174, 59);
			this.ewdatetimeFec_Alta.Name = "ewdatetimeFec_Alta";
			this.ewdatetimeFec_Alta.Size = new Size(110, 24);
			this.ewdatetimeFec_Alta.TabIndex = 3;
			// 
			// ewlabelSistema
			// 
			this.ewlabelSistema._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSistema.AutoSize = true;
			this.ewlabelSistema.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSistema.Location = new Point(5, 91);
			this.ewlabelSistema.Name = "ewlabelSistema";
			this.ewlabelSistema.Size = new Size(129, 17);
			this.ewlabelSistema.TabIndex = 4;
			this.ewlabelSistema.Text = "Sistema certificación:";
			this.ewlabelSistema.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ewlabelTerritorio
			// 
			this.ewlabelTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelTerritorio.AutoSize = true;
			this.ewlabelTerritorio.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelTerritorio.Location = new Point(5, 119);
			this.ewlabelTerritorio.Name = "ewlabelTerritorio";
			this.ewlabelTerritorio.Size = new Size(65, 17);
			this.ewlabelTerritorio.TabIndex = 7;
			this.ewlabelTerritorio.Text = "Territorio:";
			this.ewlabelTerritorio.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ewcheckboxActivarticketbai
			// 
			this.ewcheckboxActivarticketbai._DescripcionError = "";
			this.ewcheckboxActivarticketbai._DescripcionOpcional = null;
			this.ewcheckboxActivarticketbai._EditMode = false;
			this.ewcheckboxActivarticketbai._EsOpcionalConfigUser = false;
			this.ewcheckboxActivarticketbai._GuardarEnSettings = false;
			this.ewcheckboxActivarticketbai._OpcionConfiguracion = "";
			this.ewcheckboxActivarticketbai._PermitirConfigUser = true;
			this.ewcheckboxActivarticketbai._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxActivarticketbai._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxActivarticketbai._UsuarioPermiteConfigUser = false;
			this.ewcheckboxActivarticketbai.AutoSize = true;
			this.ewcheckboxActivarticketbai.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxActivarticketbai.ForeColor = SystemColors.ControlText;
			this.ewcheckboxActivarticketbai.Location = new Point(5, 31);
			this.ewcheckboxActivarticketbai.Name = "ewcheckboxActivarticketbai";
			this.ewcheckboxActivarticketbai.Size = new Size(198, 21);
			this.ewcheckboxActivarticketbai.TabIndex = 0;
			this.ewcheckboxActivarticketbai.Text = "Activar facturación certificada";
			this.ewcheckboxActivarticketbai.UseVisualStyleBackColor = true;
			this.ewcheckboxActivarticketbai.CheckedChanged += new System.EventHandler(this.ewcheckboxActivarticketbai_CheckedChanged);
			// 
			// ewcheckboxBajaNV
			// 
			this.ewcheckboxBajaNV._DescripcionError = "";
			this.ewcheckboxBajaNV._DescripcionOpcional = null;
			this.ewcheckboxBajaNV._EditMode = false;
			this.ewcheckboxBajaNV._EsOpcionalConfigUser = false;
			this.ewcheckboxBajaNV._GuardarEnSettings = false;
			this.ewcheckboxBajaNV._OpcionConfiguracion = "";
			this.ewcheckboxBajaNV._PermitirConfigUser = true;
			this.ewcheckboxBajaNV._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxBajaNV._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxBajaNV._UsuarioPermiteConfigUser = false;
			this.ewcheckboxBajaNV.AutoSize = true;
			this.ewcheckboxBajaNV.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxBajaNV.ForeColor = SystemColors.ControlText;
			this.ewcheckboxBajaNV.Location = new Point(5, 175);
			this.ewcheckboxBajaNV.Name = "ewcheckboxBajaNV";
			this.ewcheckboxBajaNV.Size = new Size(168, 21);
			this.ewcheckboxBajaNV.TabIndex = 26;
			this.ewcheckboxBajaNV.Text = "Baja en NO VERI*FACTU:";
			this.ewcheckboxBajaNV.UseVisualStyleBackColor = true;
			// 
			// ewdatetimeFec_BajaNV
			// 
			this.ewdatetimeFec_BajaNV._ErrorValidation = false;
			this.ewdatetimeFec_BajaNV.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.ewdatetimeFec_BajaNV.Font = new Font("Segoe UI", 9.5F);
			this.ewdatetimeFec_BajaNV.Format = DateTimePickerFormat.Custom;
			this.ewdatetimeFec_BajaNV.Location = new Point(174, 174);
			this.ewdatetimeFec_BajaNV.Name = "ewdatetimeFec_BajaNV";
			this.ewdatetimeFec_BajaNV.Size = new Size(108, 24);
			this.ewdatetimeFec_BajaNV.TabIndex = 27;
			// 
			// ewlabelSistema_Baja
			// 
			this.ewlabelSistema_Baja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSistema_Baja.AutoSize = true;
			this.ewlabelSistema_Baja.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSistema_Baja.Location = new Point(5, 208);
			this.ewlabelSistema_Baja.Name = "ewlabelSistema_Baja";
			this.ewlabelSistema_Baja.Size = new Size(166, 17);
			this.ewlabelSistema_Baja.TabIndex = 28;
			this.ewlabelSistema_Baja.Text = "Nuevo sistema tras la baja:";
			this.ewlabelSistema_Baja.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ewcomboboxSistema_Baja
			// 
			this.ewcomboboxSistema_Baja._DescripcionError = "";
			this.ewcomboboxSistema_Baja._DescripcionOpcional = null;
			this.ewcomboboxSistema_Baja._EditMode = false;
			this.ewcomboboxSistema_Baja._ErrorValidation = false;
			this.ewcomboboxSistema_Baja._EsOpcionalConfigUser = false;
			this.ewcomboboxSistema_Baja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxSistema_Baja._PermitirConfigUser = true;
			this.ewcomboboxSistema_Baja._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
			this.ewcomboboxSistema_Baja._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
			this.ewcomboboxSistema_Baja._UsuarioPermiteConfigUser = false;
			this.ewcomboboxSistema_Baja.BackColor = SystemColors.Window;
			this.ewcomboboxSistema_Baja.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ewcomboboxSistema_Baja.Font = new Font("Segoe UI", 9.5F);
			this.ewcomboboxSistema_Baja.ForeColor = SystemColors.ControlText;
			this.ewcomboboxSistema_Baja.FormattingEnabled = true;
			this.ewcomboboxSistema_Baja.Location = new Point(174, 204);
			this.ewcomboboxSistema_Baja.Name = "ewcomboboxSistema_Baja";
			this.ewcomboboxSistema_Baja.Size = new Size(163, 24);
			this.ewcomboboxSistema_Baja.TabIndex = 29;
            // 
            // ewpanelConfig
            // 
            this.ewpanelConfig.Controls.Add(this.lblAutorizacion);
			this.ewpanelConfig.Controls.Add(this.ewcheckboxPresent_Ase);
			this.ewpanelConfig.Controls.Add(this.btInfoCert_Emp);
			this.ewpanelConfig.Controls.Add(this.ewcheckboxCert_Emp);
			this.ewpanelConfig.Controls.Add(this.btInfoCert_Sage);
			this.ewpanelConfig.Controls.Add(this.btManteDatosRepre);
			this.ewpanelConfig.Controls.Add(this.ewcheckboxCert_Sage);
			this.ewpanelConfig.Controls.Add(this.ewtablelayoutpanelenvíoautomatico);
			this.ewpanelConfig.Controls.Add(this.ewPanelTituloEnvioAutomatico);
			this.ewpanelConfig.Controls.Add(this.ewPanelTituloCertificado);
			this.ewpanelConfig.Controls.Add(this.ewlabel1);
			this.ewpanelConfig.Controls.Add(this.btManteConfTerminal1);
			this.ewpanelConfig.Controls.Add(this.ewPanelTituloContadores);
			this.ewpanelConfig.Controls.Add(this.ewgridfc_cont_br);
			this.ewpanelConfig.Font = new Font("Segoe UI", 9.5F);
			this.ewpanelConfig.Location = new Point(462, 1);
			this.ewpanelConfig.Margin = new Padding(0);
			this.ewpanelConfig.Name = "ewpanelConfig";
			this.ewpanelConfig.Size = new Size(665, 372);
			this.ewpanelConfig.TabIndex = 5;
			// 
			// lblAutorizacion
			// 
			this.lblAutorizacion.AutoSize = true;
			this.lblAutorizacion.Location = new Point(457, 168);
			this.lblAutorizacion.Name = "lblAutorizacion";
			this.lblAutorizacion.Size = new Size(203, 17);
			this.lblAutorizacion.TabIndex = 35;
			this.lblAutorizacion.TabStop = true;
			this.lblAutorizacion.Text = "Autorización uso certificado Sage";
			// 
			// ewcheckboxPresent_Ase
			// 
			this.ewcheckboxPresent_Ase._DescripcionError = "";
			this.ewcheckboxPresent_Ase._DescripcionOpcional = null;
			this.ewcheckboxPresent_Ase._EditMode = false;
			this.ewcheckboxPresent_Ase._EsOpcionalConfigUser = false;
			this.ewcheckboxPresent_Ase._GuardarEnSettings = false;
			this.ewcheckboxPresent_Ase._OpcionConfiguracion = "";
			this.ewcheckboxPresent_Ase._PermitirConfigUser = true;
			this.ewcheckboxPresent_Ase._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxPresent_Ase._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxPresent_Ase._UsuarioPermiteConfigUser = false;
			this.ewcheckboxPresent_Ase.AutoSize = true;
			this.ewcheckboxPresent_Ase.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxPresent_Ase.ForeColor = SystemColors.ControlText;
			this.ewcheckboxPresent_Ase.Location = new Point(335, 201);
			this.ewcheckboxPresent_Ase.Name = "ewcheckboxPresent_Ase";
			this.ewcheckboxPresent_Ase.Size = new Size(187, 21);
			this.ewcheckboxPresent_Ase.TabIndex = 34;
			this.ewcheckboxPresent_Ase.Text = "Presentación por un asesor";
			this.ewcheckboxPresent_Ase.UseVisualStyleBackColor = true;
			// 
			// btInfoCert_Emp
			// 
			this.btInfoCert_Emp._NavegadorExterno = false;
			this.btInfoCert_Emp._UrlMasInformacion = null;
			this.btInfoCert_Emp._UrlWeb = null;
			this.btInfoCert_Emp.Location = new Point(187, 164);
			this.btInfoCert_Emp.Margin = new Padding(0);
			this.btInfoCert_Emp.Name = "btInfoCert_Emp";
			this.btInfoCert_Emp.Size = new Size(27, 27);
			this.btInfoCert_Emp.TabIndex = 33;
			// 
			// ewcheckboxCert_Emp
			// 
			this.ewcheckboxCert_Emp._DescripcionError = "";
			this.ewcheckboxCert_Emp._DescripcionOpcional = null;
			this.ewcheckboxCert_Emp._EditMode = false;
			this.ewcheckboxCert_Emp._EsOpcionalConfigUser = false;
			this.ewcheckboxCert_Emp._GuardarEnSettings = false;
			this.ewcheckboxCert_Emp._OpcionConfiguracion = "";
			this.ewcheckboxCert_Emp._PermitirConfigUser = true;
			this.ewcheckboxCert_Emp._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxCert_Emp._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxCert_Emp._UsuarioPermiteConfigUser = false;
			this.ewcheckboxCert_Emp.AutoSize = true;
			this.ewcheckboxCert_Emp.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxCert_Emp.ForeColor = SystemColors.ControlText;
			this.ewcheckboxCert_Emp.Location = new Point(8, 167);
			this.ewcheckboxCert_Emp.Name = "ewcheckboxCert_Emp";
			this.ewcheckboxCert_Emp.Size = new Size(178, 21);
			this.ewcheckboxCert_Emp.TabIndex = 32;
			this.ewcheckboxCert_Emp.Text = "Certificado de la empresa";
			this.ewcheckboxCert_Emp.UseVisualStyleBackColor = true;
			// 
			// btInfoCert_Sage
			// 
			this.btInfoCert_Sage._NavegadorExterno = false;
			this.btInfoCert_Sage._UrlMasInformacion = null;
			this.btInfoCert_Sage._UrlWeb = null;
			this.btInfoCert_Sage.Location = new Point(430, 164);
			this.btInfoCert_Sage.Margin = new Padding(0);
			this.btInfoCert_Sage.Name = "btInfoCert_Sage";
			this.btInfoCert_Sage.Size = new Size(27, 27);
			this.btInfoCert_Sage.TabIndex = 31;
			// 
			// btManteDatosRepre
			// 
			this.btManteDatosRepre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btManteDatosRepre._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btManteDatosRepre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btManteDatosRepre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btManteDatosRepre._Tooltip = "";
			this.btManteDatosRepre.BackColor = Color.FromArgb(224, 224, 224);
			this.btManteDatosRepre.FlatAppearance.BorderSize = 0;
			this.btManteDatosRepre.FlatStyle = FlatStyle.Flat;
			this.btManteDatosRepre.Font = new Font("Segoe UI", 9.5F);
			this.btManteDatosRepre.Location = new Point(522, 192);
			this.btManteDatosRepre.Name = "btManteDatosRepre";
			this.btManteDatosRepre.Size = new Size(127, 44);
			this.btManteDatosRepre.TabIndex = 8;
			this.btManteDatosRepre.Text = "Datos del representante";
			this.btManteDatosRepre.UseVisualStyleBackColor = false;
			this.btManteDatosRepre.Click += new System.EventHandler(this.btManteDatosRepre_Click);
			// 
			// ewcheckboxCert_Sage
			// 
			this.ewcheckboxCert_Sage._DescripcionError = "";
			this.ewcheckboxCert_Sage._DescripcionOpcional = null;
			this.ewcheckboxCert_Sage._EditMode = false;
			this.ewcheckboxCert_Sage._EsOpcionalConfigUser = false;
			this.ewcheckboxCert_Sage._GuardarEnSettings = false;
			this.ewcheckboxCert_Sage._OpcionConfiguracion = "";
			this.ewcheckboxCert_Sage._PermitirConfigUser = true;
			this.ewcheckboxCert_Sage._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxCert_Sage._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxCert_Sage._UsuarioPermiteConfigUser = false;
			this.ewcheckboxCert_Sage.AutoSize = true;
			this.ewcheckboxCert_Sage.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxCert_Sage.ForeColor = SystemColors.ControlText;
			this.ewcheckboxCert_Sage.Location = new Point(305, 167);
			this.ewcheckboxCert_Sage.Name = "ewcheckboxCert_Sage";
			this.ewcheckboxCert_Sage.Size = new Size(123, 21);
			this.ewcheckboxCert_Sage.TabIndex = 30;
			this.ewcheckboxCert_Sage.Text = "Certificado Sage";
			this.ewcheckboxCert_Sage.UseVisualStyleBackColor = true;
			// 
			// ewtablelayoutpanelenvíoautomatico
			// 
			this.ewtablelayoutpanelenvíoautomatico.ColumnCount = 2;
			this.ewtablelayoutpanelenvíoautomatico.ColumnStyles.Add(new ColumnStyle());
			this.ewtablelayoutpanelenvíoautomatico.ColumnStyles.Add(new ColumnStyle());
			this.ewtablelayoutpanelenvíoautomatico.Controls.Add(this.ewFlowLayoutPanel3, 1, 1);
			this.ewtablelayoutpanelenvíoautomatico.Controls.Add(this.ewFlowLayoutPanelEnviar, 0, 0);
			this.ewtablelayoutpanelenvíoautomatico.Controls.Add(this.ewcheckboxEnv_Auto, 0, 1);
			this.ewtablelayoutpanelenvíoautomatico.Controls.Add(this.ewFlowLayoutPanel2, 1, 0);
			this.ewtablelayoutpanelenvíoautomatico.Font = new Font("Segoe UI", 9.5F);
			this.ewtablelayoutpanelenvíoautomatico.Location = new Point(8, 31);
			this.ewtablelayoutpanelenvíoautomatico.Name = "ewtablelayoutpanelenvíoautomatico";
			this.ewtablelayoutpanelenvíoautomatico.RowCount = 2;
			this.ewtablelayoutpanelenvíoautomatico.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
			this.ewtablelayoutpanelenvíoautomatico.RowStyles.Add(new RowStyle());
			this.ewtablelayoutpanelenvíoautomatico.Size = new Size(656, 107);
			this.ewtablelayoutpanelenvíoautomatico.TabIndex = 7;
			// 
			// ewFlowLayoutPanel3
			// 
			this.ewFlowLayoutPanel3.Controls.Add(this.ewlabelFec_Ini);
			this.ewFlowLayoutPanel3.Controls.Add(this.ewdatetimeFec_Ini);
			this.ewFlowLayoutPanel3.Location = new Point(397, 79);
			this.ewFlowLayoutPanel3.Name = "ewFlowLayoutPanel3";
			this.ewFlowLayoutPanel3.Size = new Size(258, 29);
			this.ewFlowLayoutPanel3.TabIndex = 4;
			// 
			// ewlabelFec_Ini
			// 
			this.ewlabelFec_Ini._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelFec_Ini.Anchor = AnchorStyles.Left;
			this.ewlabelFec_Ini.AutoSize = true;
			this.ewlabelFec_Ini.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelFec_Ini.Location = new Point(3, 6);
			this.ewlabelFec_Ini.Name = "ewlabelFec_Ini";
			this.ewlabelFec_Ini.Size = new Size(132, 17);
			this.ewlabelFec_Ini.TabIndex = 3;
			this.ewlabelFec_Ini.Text = "Fecha inicio de envío:";
			this.ewlabelFec_Ini.Visible = false;
			// 
			// ewdatetimeFec_Ini
			// 
			this.ewdatetimeFec_Ini._ErrorValidation = false;
			this.ewdatetimeFec_Ini.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.ewdatetimeFec_Ini.Font = new Font("Segoe UI", 9.5F);
			this.ewdatetimeFec_Ini.Format = DateTimePickerFormat.Custom;
			this.ewdatetimeFec_Ini.Location = new Point(141, 3);
			this.ewdatetimeFec_Ini.Name = "ewdatetimeFec_Ini";
			this.ewdatetimeFec_Ini.Size = new Size(108, 24);
			this.ewdatetimeFec_Ini.TabIndex = 4;
			this.ewdatetimeFec_Ini.Visible = false;
			// 
			// ewFlowLayoutPanelEnviar
			// 
			this.ewFlowLayoutPanelEnviar.Controls.Add(this.ewradiobuttonEnviarAlCertificar);
			this.ewFlowLayoutPanelEnviar.Controls.Add(this.ewpanelEntorno);
			this.ewFlowLayoutPanelEnviar.Controls.Add(this.ewradiobuttonEnviarEnModelos140o240);
			this.ewFlowLayoutPanelEnviar.FlowDirection = FlowDirection.TopDown;
			this.ewFlowLayoutPanelEnviar.Location = new Point(0, 0);
			this.ewFlowLayoutPanelEnviar.Margin = new Padding(0);
			this.ewFlowLayoutPanelEnviar.Name = "ewFlowLayoutPanelEnviar";
			this.ewFlowLayoutPanelEnviar.Size = new Size(394, 74);
			this.ewFlowLayoutPanelEnviar.TabIndex = 2;
			// 
			// ewradiobuttonEnviarAlCertificar
			// 
			this.ewradiobuttonEnviarAlCertificar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewradiobuttonEnviarAlCertificar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewradiobuttonEnviarAlCertificar.AutoSize = true;
			this.ewradiobuttonEnviarAlCertificar.Font = new Font("Segoe UI", 9.5F);
			this.ewradiobuttonEnviarAlCertificar.Location = new Point(0, 0);
			this.ewradiobuttonEnviarAlCertificar.Margin = new Padding(0);
			this.ewradiobuttonEnviarAlCertificar.Name = "ewradiobuttonEnviarAlCertificar";
			this.ewradiobuttonEnviarAlCertificar.Size = new Size(129, 21);
			this.ewradiobuttonEnviarAlCertificar.TabIndex = 5;
			this.ewradiobuttonEnviarAlCertificar.TabStop = true;
			this.ewradiobuttonEnviarAlCertificar.Text = "Enviar al certificar";
			this.ewradiobuttonEnviarAlCertificar.UseVisualStyleBackColor = true;
			// 
			// ewpanelEntorno
			// 
			this.ewpanelEntorno.AutoSize = true;
			this.ewpanelEntorno.Controls.Add(this.btInfoEntornoEnvio);
			this.ewpanelEntorno.Controls.Add(this.ewlabelEntornoEnvio);
			this.ewpanelEntorno.Controls.Add(this.ewcomboboxEntornoEnvio);
			this.ewpanelEntorno.Font = new Font("Segoe UI", 9.5F);
			this.ewpanelEntorno.Location = new Point(17, 21);
			this.ewpanelEntorno.Margin = new Padding(17, 0, 0, 0);
			this.ewpanelEntorno.Name = "ewpanelEntorno";
			this.ewpanelEntorno.Size = new Size(340, 27);
			this.ewpanelEntorno.TabIndex = 3;
			this.ewpanelEntorno.Visible = false;
			// 
			// btInfoEntornoEnvio
			// 
			this.btInfoEntornoEnvio._NavegadorExterno = false;
			this.btInfoEntornoEnvio._UrlMasInformacion = null;
			this.btInfoEntornoEnvio._UrlWeb = null;
			this.btInfoEntornoEnvio.Location = new Point(313, 0);
			this.btInfoEntornoEnvio.Margin = new Padding(0);
			this.btInfoEntornoEnvio.Name = "btInfoEntornoEnvio";
			this.btInfoEntornoEnvio.Size = new Size(27, 27);
			this.btInfoEntornoEnvio.TabIndex = 6;
			// 
			// ewlabelEntornoEnvio
			// 
			this.ewlabelEntornoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelEntornoEnvio.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelEntornoEnvio.Location = new Point(4, 5);
			this.ewlabelEntornoEnvio.Margin = new Padding(0);
			this.ewlabelEntornoEnvio.Name = "ewlabelEntornoEnvio";
			this.ewlabelEntornoEnvio.Size = new Size(92, 17);
			this.ewlabelEntornoEnvio.TabIndex = 4;
			this.ewlabelEntornoEnvio.Text = "Entorno envío:";
			this.ewlabelEntornoEnvio.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ewcomboboxEntornoEnvio
			// 
			this.ewcomboboxEntornoEnvio._DescripcionError = "";
			this.ewcomboboxEntornoEnvio._DescripcionOpcional = null;
			this.ewcomboboxEntornoEnvio._EditMode = false;
			this.ewcomboboxEntornoEnvio._ErrorValidation = false;
			this.ewcomboboxEntornoEnvio._EsOpcionalConfigUser = false;
			this.ewcomboboxEntornoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxEntornoEnvio._PermitirConfigUser = true;
			this.ewcomboboxEntornoEnvio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
			this.ewcomboboxEntornoEnvio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
			this.ewcomboboxEntornoEnvio._UsuarioPermiteConfigUser = false;
			this.ewcomboboxEntornoEnvio.BackColor = SystemColors.Window;
			this.ewcomboboxEntornoEnvio.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ewcomboboxEntornoEnvio.Font = new Font("Segoe UI", 9.5F);
			this.ewcomboboxEntornoEnvio.ForeColor = SystemColors.ControlText;
			this.ewcomboboxEntornoEnvio.FormattingEnabled = true;
			this.ewcomboboxEntornoEnvio.Location = new Point(102, 1);
			this.ewcomboboxEntornoEnvio.Margin = new Padding(0);
			this.ewcomboboxEntornoEnvio.Name = "ewcomboboxEntornoEnvio";
			this.ewcomboboxEntornoEnvio.Size = new Size(210, 24);
			this.ewcomboboxEntornoEnvio.TabIndex = 5;
			// 
			// ewradiobuttonEnviarEnModelos140o240
			// 
			this.ewradiobuttonEnviarEnModelos140o240._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewradiobuttonEnviarEnModelos140o240._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewradiobuttonEnviarEnModelos140o240.AutoSize = true;
			this.ewradiobuttonEnviarEnModelos140o240.Font = new Font("Segoe UI", 9.5F);
			this.ewradiobuttonEnviarEnModelos140o240.Location = new Point(0, 48);
			this.ewradiobuttonEnviarEnModelos140o240.Margin = new Padding(0);
			this.ewradiobuttonEnviarEnModelos140o240.Name = "ewradiobuttonEnviarEnModelos140o240";
			this.ewradiobuttonEnviarEnModelos140o240.Size = new Size(196, 21);
			this.ewradiobuttonEnviarEnModelos140o240.TabIndex = 6;
			this.ewradiobuttonEnviarEnModelos140o240.TabStop = true;
			this.ewradiobuttonEnviarEnModelos140o240.Text = "Enviar en modelos 140 o 240";
			this.ewradiobuttonEnviarEnModelos140o240.UseVisualStyleBackColor = true;
			// 
			// ewcheckboxEnv_Auto
			// 
			this.ewcheckboxEnv_Auto._DescripcionError = "";
			this.ewcheckboxEnv_Auto._DescripcionOpcional = null;
			this.ewcheckboxEnv_Auto._EditMode = false;
			this.ewcheckboxEnv_Auto._EsOpcionalConfigUser = false;
			this.ewcheckboxEnv_Auto._GuardarEnSettings = false;
			this.ewcheckboxEnv_Auto._OpcionConfiguracion = "";
			this.ewcheckboxEnv_Auto._PermitirConfigUser = true;
			this.ewcheckboxEnv_Auto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcheckboxEnv_Auto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcheckboxEnv_Auto._UsuarioPermiteConfigUser = false;
			this.ewcheckboxEnv_Auto.AutoSize = true;
			this.ewcheckboxEnv_Auto.Font = new Font("Segoe UI", 9.5F);
			this.ewcheckboxEnv_Auto.ForeColor = SystemColors.ControlText;
			this.ewcheckboxEnv_Auto.Location = new Point(3, 79);
			this.ewcheckboxEnv_Auto.Name = "ewcheckboxEnv_Auto";
			this.ewcheckboxEnv_Auto.Size = new Size(241, 21);
			this.ewcheckboxEnv_Auto.TabIndex = 0;
			this.ewcheckboxEnv_Auto.Text = "Envío automático a la administración";
			this.ewcheckboxEnv_Auto.UseVisualStyleBackColor = true;
			this.ewcheckboxEnv_Auto.Visible = false;
			this.ewcheckboxEnv_Auto.CheckedChanged += new System.EventHandler(this.ewcheckboxEnv_Autoticketbai_CheckedChanged);
			// 
			// ewFlowLayoutPanel2
			// 
			this.ewFlowLayoutPanel2.Anchor = AnchorStyles.Left;
			this.ewFlowLayoutPanel2.Controls.Add(this.ewlabelFre_Env);
			this.ewFlowLayoutPanel2.Controls.Add(this.ewcomboboxFre_Env);
			this.ewFlowLayoutPanel2.Location = new Point(397, 23);
			this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
			this.ewFlowLayoutPanel2.Size = new Size(258, 30);
			this.ewFlowLayoutPanel2.TabIndex = 3;
			// 
			// ewlabelFre_Env
			// 
			this.ewlabelFre_Env._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelFre_Env.Anchor = AnchorStyles.Left;
			this.ewlabelFre_Env.AutoSize = true;
			this.ewlabelFre_Env.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelFre_Env.Location = new Point(3, 6);
			this.ewlabelFre_Env.Name = "ewlabelFre_Env";
			this.ewlabelFre_Env.Size = new Size(78, 17);
			this.ewlabelFre_Env.TabIndex = 1;
			this.ewlabelFre_Env.Text = "Enviar cada:";
			this.ewlabelFre_Env.Visible = false;
			// 
			// ewcomboboxFre_Env
			// 
			this.ewcomboboxFre_Env._DescripcionError = "";
			this.ewcomboboxFre_Env._DescripcionOpcional = null;
			this.ewcomboboxFre_Env._EditMode = false;
			this.ewcomboboxFre_Env._ErrorValidation = false;
			this.ewcomboboxFre_Env._EsOpcionalConfigUser = false;
			this.ewcomboboxFre_Env._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxFre_Env._PermitirConfigUser = true;
			this.ewcomboboxFre_Env._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
			this.ewcomboboxFre_Env._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
			this.ewcomboboxFre_Env._UsuarioPermiteConfigUser = false;
			this.ewcomboboxFre_Env.BackColor = SystemColors.Window;
			this.ewcomboboxFre_Env.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ewcomboboxFre_Env.Font = new Font("Segoe UI", 9.5F);
			this.ewcomboboxFre_Env.ForeColor = SystemColors.ControlText;
			this.ewcomboboxFre_Env.FormattingEnabled = true;
			this.ewcomboboxFre_Env.Location = new Point(87, 3);
			this.ewcomboboxFre_Env.Name = "ewcomboboxFre_Env";
			this.ewcomboboxFre_Env.Size = new Size(163, 24);
			this.ewcomboboxFre_Env.TabIndex = 2;
			this.ewcomboboxFre_Env.Visible = false;
            // 
            // ewPanelTituloEnvioAutomatico
            // 
            this.ewPanelTituloEnvioAutomatico._Panel.AllowDrop = true;
			this.ewPanelTituloEnvioAutomatico._Panel.Dock = DockStyle.Fill;
			this.ewPanelTituloEnvioAutomatico._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloEnvioAutomatico._Panel.Location = new Point(0, 0);
			this.ewPanelTituloEnvioAutomatico._Panel.Margin = new Padding(4);
			this.ewPanelTituloEnvioAutomatico._Panel.Name = "_Panel";
			this.ewPanelTituloEnvioAutomatico._Panel.Size = new Size(665, 22);
			this.ewPanelTituloEnvioAutomatico._Panel.TabIndex = 1;
			this.ewPanelTituloEnvioAutomatico._Titulo = "Envío automático de documentos certificados";
			this.ewPanelTituloEnvioAutomatico.AllowDrop = true;
			this.ewPanelTituloEnvioAutomatico.BackColor = SystemColors.Control;
			this.ewPanelTituloEnvioAutomatico.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloEnvioAutomatico.Location = new Point(0, 5);
			this.ewPanelTituloEnvioAutomatico.Margin = new Padding(0);
			this.ewPanelTituloEnvioAutomatico.Name = "ewPanelTituloEnvioAutomatico";
			this.ewPanelTituloEnvioAutomatico.Size = new Size(665, 22);
			this.ewPanelTituloEnvioAutomatico.TabIndex = 0;
			// 
			// ewPanelTituloCertificado
			// 
			this.ewPanelTituloCertificado._Panel.AllowDrop = true;
			this.ewPanelTituloCertificado._Panel.Dock = DockStyle.Fill;
			this.ewPanelTituloCertificado._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloCertificado._Panel.Location = new Point(0, 0);
			this.ewPanelTituloCertificado._Panel.Margin = new Padding(4);
			this.ewPanelTituloCertificado._Panel.Name = "_Panel";
			this.ewPanelTituloCertificado._Panel.Size = new Size(665, 21);
			this.ewPanelTituloCertificado._Panel.TabIndex = 1;
			this.ewPanelTituloCertificado._Titulo = "Certificado para presentación";
			this.ewPanelTituloCertificado.AllowDrop = true;
			this.ewPanelTituloCertificado.BackColor = SystemColors.Control;
			this.ewPanelTituloCertificado.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloCertificado.Location = new Point(0, 140);
			this.ewPanelTituloCertificado.Margin = new Padding(0);
			this.ewPanelTituloCertificado.Name = "ewPanelTituloCertificado";
			this.ewPanelTituloCertificado.Size = new Size(665, 21);
			this.ewPanelTituloCertificado.TabIndex = 1;
			// 
			// ewlabel1
			// 
			this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
			this.ewlabel1.Location = new Point(5, 165);
			this.ewlabel1.Margin = new Padding(0);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new Size(532, 71);
			this.ewlabel1.TabIndex = 2;
			this.ewlabel1.Text = resources.GetString("ewlabel1.Text");
			// 
			// btManteConfTerminal1
			// 
			this.btManteConfTerminal1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btManteConfTerminal1._PropiedadesDeEstilos._AplicarEstilos = false;
			this.btManteConfTerminal1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btManteConfTerminal1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btManteConfTerminal1._Tooltip = "";
			this.btManteConfTerminal1.BackColor = Color.FromArgb(224, 224, 224);
			this.btManteConfTerminal1.FlatAppearance.BorderSize = 0;
			this.btManteConfTerminal1.FlatStyle = FlatStyle.Flat;
			this.btManteConfTerminal1.Font = new Font("Segoe UI", 9.5F);
			this.btManteConfTerminal1.Location = new Point(531, 178);
			this.btManteConfTerminal1.Name = "btManteConfTerminal1";
			this.btManteConfTerminal1.Size = new Size(127, 44);
			this.btManteConfTerminal1.TabIndex = 0;
			this.btManteConfTerminal1.Text = "Configuración del terminal";
			this.btManteConfTerminal1.UseVisualStyleBackColor = false;
			this.btManteConfTerminal1.Click += new System.EventHandler(this.btManteConfTerminal1_Click);
			// 
			// ewPanelTituloContadores
			// 
			this.ewPanelTituloContadores._Panel.AllowDrop = true;
			this.ewPanelTituloContadores._Panel.Dock = DockStyle.Fill;
			this.ewPanelTituloContadores._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloContadores._Panel.Location = new Point(0, 0);
			this.ewPanelTituloContadores._Panel.Margin = new Padding(4);
			this.ewPanelTituloContadores._Panel.Name = "_Panel";
			this.ewPanelTituloContadores._Panel.Size = new Size(665, 21);
			this.ewPanelTituloContadores._Panel.TabIndex = 1;
			this.ewPanelTituloContadores._Titulo = "Contadores para facturas/tickets tipo borrador";
			this.ewPanelTituloContadores.AllowDrop = true;
			this.ewPanelTituloContadores.BackColor = SystemColors.Control;
			this.ewPanelTituloContadores.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloContadores.Location = new Point(0, 239);
			this.ewPanelTituloContadores.Margin = new Padding(0);
			this.ewPanelTituloContadores.Name = "ewPanelTituloContadores";
			this.ewPanelTituloContadores.Size = new Size(665, 21);
			this.ewPanelTituloContadores.TabIndex = 2;
			// 
			// ewgridfc_cont_br
			// 
			this.ewgridfc_cont_br._BackgroundColor = SystemColors.Window;
			this.ewgridfc_cont_br._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgridfc_cont_br._DescripcionOpcional = null;
			this.ewgridfc_cont_br._EditMode = false;
			this.ewgridfc_cont_br._EsOpcionalConfigUser = false;
			this.ewgridfc_cont_br._PermitirConfigUser = false;
			this.ewgridfc_cont_br._UsuarioPermiteConfigUser = false;
			this.ewgridfc_cont_br.AllowUserToAddRows = false;
			this.ewgridfc_cont_br.AllowUserToDeleteRows = false;
			this.ewgridfc_cont_br.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewgridfc_cont_br.BackgroundColor = SystemColors.Window;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Window;
			dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
			this.ewgridfc_cont_br.DefaultCellStyle = dataGridViewCellStyle1;
			this.ewgridfc_cont_br.EnableHeadersVisualStyles = false;
			this.ewgridfc_cont_br.Font = new Font("Segoe UI", 9.5F);
			this.ewgridfc_cont_br.Location = new Point(8, 266);
			this.ewgridfc_cont_br.Name = "ewgridfc_cont_br";
			this.ewgridfc_cont_br.RowHeadersVisible = false;
			this.ewgridfc_cont_br.Size = new Size(643, 100);
			this.ewgridfc_cont_br.TabIndex = 4;
			// 
			// ewpanelWarning
			// 
			this.ewpanelWarning.Controls.Add(this.ewlabelWarning);
			this.ewpanelWarning.Controls.Add(this.ewImagenWarning);
			this.ewpanelWarning.Font = new Font("Segoe UI", 9.5F);
			this.ewpanelWarning.Location = new Point(462, 3);
			this.ewpanelWarning.Name = "ewpanelWarning";
			this.ewpanelWarning.Size = new Size(665, 58);
			this.ewpanelWarning.TabIndex = 3;
			this.ewpanelWarning.Visible = false;
			// 
			// ewlabelWarning
			// 
			this.ewlabelWarning._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelWarning.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelWarning.Location = new Point(53, 4);
			this.ewlabelWarning.Name = "ewlabelWarning";
			this.ewlabelWarning.Size = new Size(622, 51);
			this.ewlabelWarning.TabIndex = 2;
			this.ewlabelWarning.Text = resources.GetString("ewlabelWarning.Text");
			// 
			// ewImagenWarning
			// 
			this.ewImagenWarning.Location = new Point(8, 7);
			this.ewImagenWarning.Name = "ewImagenWarning";
			this.ewImagenWarning.Size = new Size(42, 38);
			this.ewImagenWarning.TabIndex = 0;
			this.ewImagenWarning.TabStop = false;
			// 
			// tabPageContadores
			// 
			this.tabPageContadores.BackColor = SystemColors.Control;
			this.tabPageContadores.Controls.Add(this.ewgridContadores);
			this.tabPageContadores.Location = new Point(4, 25);
			this.tabPageContadores.Name = "tabPageContadores";
			this.tabPageContadores.Padding = new Padding(3);
			this.tabPageContadores.Size = new Size(1129, 413);
			this.tabPageContadores.TabIndex = 1;
			this.tabPageContadores.Text = "Contadores";
			// 
			// ewgridContadores
			// 
			this.ewgridContadores._BackgroundColor = SystemColors.Window;
			this.ewgridContadores._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgridContadores._DescripcionOpcional = null;
			this.ewgridContadores._EditMode = false;
			this.ewgridContadores._EsOpcionalConfigUser = false;
			this.ewgridContadores._PermitirConfigUser = false;
			this.ewgridContadores._UsuarioPermiteConfigUser = false;
			this.ewgridContadores.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewgridContadores.BackgroundColor = SystemColors.Window;
			this.ewgridContadores.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Segoe UI", 8.25F);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.ewgridContadores.DefaultCellStyle = dataGridViewCellStyle2;
			this.ewgridContadores.EnableHeadersVisualStyles = false;
			this.ewgridContadores.Font = new Font("Segoe UI", 9.5F);
			this.ewgridContadores.Location = new Point(6, 6);
			this.ewgridContadores.Name = "ewgridContadores";
			this.ewgridContadores.RowHeadersVisible = false;
			this.ewgridContadores.Size = new Size(1117, 401);
			this.ewgridContadores.TabIndex = 0;
			// 
			// tabPageModelos
			// 
			this.tabPageModelos.BackColor = SystemColors.Control;
			this.tabPageModelos.Controls.Add(this.ewConfigModelo);
			this.tabPageModelos.Location = new Point(4, 25);
			this.tabPageModelos.Name = "tabPageModelos";
			this.tabPageModelos.Padding = new Padding(3);
			this.tabPageModelos.Size = new Size(1129, 413);
			this.tabPageModelos.TabIndex = 2;
			this.tabPageModelos.Text = "Modelo 140/240";
			// 
			// tabPageConfiguracion
			// 
			this.tabPageConfiguracion.BackColor = SystemColors.Control;
			this.tabPageConfiguracion.Controls.Add(this.ewConfiguracion);
			this.tabPageConfiguracion.Location = new Point(4, 25);
			this.tabPageConfiguracion.Name = "tabPageConfiguracion";
			this.tabPageConfiguracion.Padding = new Padding(3);
			this.tabPageConfiguracion.Size = new Size(1129, 413);
			this.tabPageConfiguracion.TabIndex = 3;
			this.tabPageConfiguracion.Text = "Configuración";
			// 
			// tabPageSoftware
			// 
			this.tabPageSoftware.BackColor = SystemColors.Control;
			this.tabPageSoftware.Controls.Add(this.linkLabelSoftwareAcceso);
			this.tabPageSoftware.Controls.Add(this.ewtextboxSoftwareNIF);
			this.tabPageSoftware.Controls.Add(this.ewlabelSoftwareNIF);
			this.tabPageSoftware.Controls.Add(this.ewtextboxSoftwareNumero);
			this.tabPageSoftware.Controls.Add(this.ewtextboxSoftwareIdentificacion);
			this.tabPageSoftware.Controls.Add(this.ewlabelSoftwareNumero);
			this.tabPageSoftware.Controls.Add(this.ewlabelSoftwareIdentificacion);
			this.tabPageSoftware.Controls.Add(this.ewlabelSoftwareDatos);
			this.tabPageSoftware.Controls.Add(this.ewtextboxSoftwareVersion);
			this.tabPageSoftware.Controls.Add(this.ewtextboxSoftwareNombre);
			this.tabPageSoftware.Controls.Add(this.ewtextboxSoftwareEmpresa);
			this.tabPageSoftware.Controls.Add(this.ewlabelSoftwareVersion);
			this.tabPageSoftware.Controls.Add(this.ewlabelSoftwareNombre);
			this.tabPageSoftware.Controls.Add(this.ewlabelSoftwareEmpresa);
			this.tabPageSoftware.Controls.Add(this.ewPanelTituloIdentificacion);
			this.tabPageSoftware.Location = new Point(4, 25);
			this.tabPageSoftware.Name = "tabPageSoftware";
			this.tabPageSoftware.Size = new Size(1129, 413);
			this.tabPageSoftware.TabIndex = 4;
			this.tabPageSoftware.Text = "Software certificado";
			// 
			// linkLabelSoftwareAcceso
			// 
			this.linkLabelSoftwareAcceso.AutoSize = true;
			this.linkLabelSoftwareAcceso.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.linkLabelSoftwareAcceso.Location = new Point(7, 255);
			this.linkLabelSoftwareAcceso.Name = "linkLabelSoftwareAcceso";
			this.linkLabelSoftwareAcceso.Size = new Size(293, 16);
			this.linkLabelSoftwareAcceso.TabIndex = 28;
			this.linkLabelSoftwareAcceso.TabStop = true;
			this.linkLabelSoftwareAcceso.Text = "Declaración responsable del sistema";
			this.linkLabelSoftwareAcceso.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSoftwareAcceso_LinkClicked);
			// 
			// ewtextboxSoftwareNIF
			// 
			this.ewtextboxSoftwareNIF._CanChangeStyle = false;
			this.ewtextboxSoftwareNIF._DescripcionError = "";
			this.ewtextboxSoftwareNIF._DescripcionOpcional = null;
			this.ewtextboxSoftwareNIF._EditMode = false;
			this.ewtextboxSoftwareNIF._ErrorValidation = false;
			this.ewtextboxSoftwareNIF._EsOpcionalConfigUser = false;
			this.ewtextboxSoftwareNIF._NoMostrarTecladoTactil = false;
			this.ewtextboxSoftwareNIF._PasswordChar = '\0';
			this.ewtextboxSoftwareNIF._PermitirConfigUser = true;
			this.ewtextboxSoftwareNIF._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxSoftwareNIF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxSoftwareNIF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtextboxSoftwareNIF._SoloNumeros = false;
			this.ewtextboxSoftwareNIF._Tactil_Teclat_Numeric = false;
			this.ewtextboxSoftwareNIF._Tooltip = "";
			this.ewtextboxSoftwareNIF._UsuarioPermiteConfigUser = false;
			this.ewtextboxSoftwareNIF.Enabled = false;
			this.ewtextboxSoftwareNIF.Font = new Font("Segoe UI", 9.5F);
			this.ewtextboxSoftwareNIF.Location = new Point(488, 81);
			this.ewtextboxSoftwareNIF.Name = "ewtextboxSoftwareNIF";
			this.ewtextboxSoftwareNIF.Size = new Size(102, 24);
			this.ewtextboxSoftwareNIF.TabIndex = 19;
			// 
			// ewlabelSoftwareNIF
			// 
			this.ewlabelSoftwareNIF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSoftwareNIF.AutoSize = true;
			this.ewlabelSoftwareNIF.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSoftwareNIF.Location = new Point(451, 84);
			this.ewlabelSoftwareNIF.Name = "ewlabelSoftwareNIF";
			this.ewlabelSoftwareNIF.Size = new Size(30, 17);
			this.ewlabelSoftwareNIF.TabIndex = 18;
			this.ewlabelSoftwareNIF.Text = "NIF:";
			// 
			// ewtextboxSoftwareNumero
			// 
			this.ewtextboxSoftwareNumero._CanChangeStyle = false;
			this.ewtextboxSoftwareNumero._DescripcionError = "";
			this.ewtextboxSoftwareNumero._DescripcionOpcional = null;
			this.ewtextboxSoftwareNumero._EditMode = false;
			this.ewtextboxSoftwareNumero._ErrorValidation = false;
			this.ewtextboxSoftwareNumero._EsOpcionalConfigUser = false;
			this.ewtextboxSoftwareNumero._NoMostrarTecladoTactil = false;
			this.ewtextboxSoftwareNumero._PasswordChar = '\0';
			this.ewtextboxSoftwareNumero._PermitirConfigUser = true;
			this.ewtextboxSoftwareNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxSoftwareNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxSoftwareNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtextboxSoftwareNumero._SoloNumeros = false;
			this.ewtextboxSoftwareNumero._Tactil_Teclat_Numeric = false;
			this.ewtextboxSoftwareNumero._Tooltip = "";
			this.ewtextboxSoftwareNumero._UsuarioPermiteConfigUser = false;
			this.ewtextboxSoftwareNumero.Enabled = false;
			this.ewtextboxSoftwareNumero.Font = new Font("Segoe UI", 9.5F);
			this.ewtextboxSoftwareNumero.Location = new Point(188, 201);
			this.ewtextboxSoftwareNumero.Name = "ewtextboxSoftwareNumero";
			this.ewtextboxSoftwareNumero.Size = new Size(452, 24);
			this.ewtextboxSoftwareNumero.TabIndex = 27;
			// 
			// ewtextboxSoftwareIdentificacion
			// 
			this.ewtextboxSoftwareIdentificacion._CanChangeStyle = false;
			this.ewtextboxSoftwareIdentificacion._DescripcionError = "";
			this.ewtextboxSoftwareIdentificacion._DescripcionOpcional = null;
			this.ewtextboxSoftwareIdentificacion._EditMode = false;
			this.ewtextboxSoftwareIdentificacion._ErrorValidation = false;
			this.ewtextboxSoftwareIdentificacion._EsOpcionalConfigUser = false;
			this.ewtextboxSoftwareIdentificacion._NoMostrarTecladoTactil = false;
			this.ewtextboxSoftwareIdentificacion._PasswordChar = '\0';
			this.ewtextboxSoftwareIdentificacion._PermitirConfigUser = true;
			this.ewtextboxSoftwareIdentificacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxSoftwareIdentificacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxSoftwareIdentificacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtextboxSoftwareIdentificacion._SoloNumeros = false;
			this.ewtextboxSoftwareIdentificacion._Tactil_Teclat_Numeric = false;
			this.ewtextboxSoftwareIdentificacion._Tooltip = "";
			this.ewtextboxSoftwareIdentificacion._UsuarioPermiteConfigUser = false;
			this.ewtextboxSoftwareIdentificacion.Enabled = false;
			this.ewtextboxSoftwareIdentificacion.Font = new Font("Segoe UI", 9.5F);
			this.ewtextboxSoftwareIdentificacion.Location = new Point(188, 171);
			this.ewtextboxSoftwareIdentificacion.Name = "ewtextboxSoftwareIdentificacion";
			this.ewtextboxSoftwareIdentificacion.Size = new Size(185, 24);
			this.ewtextboxSoftwareIdentificacion.TabIndex = 25;
			// 
			// ewlabelSoftwareNumero
			// 
			this.ewlabelSoftwareNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSoftwareNumero.AutoSize = true;
			this.ewlabelSoftwareNumero.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSoftwareNumero.Location = new Point(7, 204);
			this.ewlabelSoftwareNumero.Name = "ewlabelSoftwareNumero";
			this.ewlabelSoftwareNumero.Size = new Size(177, 17);
			this.ewlabelSoftwareNumero.TabIndex = 26;
			this.ewlabelSoftwareNumero.Text = "Número sistema informático:";
			// 
			// ewlabelSoftwareIdentificacion
			// 
			this.ewlabelSoftwareIdentificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSoftwareIdentificacion.AutoSize = true;
			this.ewlabelSoftwareIdentificacion.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSoftwareIdentificacion.Location = new Point(7, 174);
			this.ewlabelSoftwareIdentificacion.Name = "ewlabelSoftwareIdentificacion";
			this.ewlabelSoftwareIdentificacion.Size = new Size(141, 17);
			this.ewlabelSoftwareIdentificacion.TabIndex = 24;
			this.ewlabelSoftwareIdentificacion.Text = "Identificación software:";
			// 
			// ewlabelSoftwareDatos
			// 
			this.ewlabelSoftwareDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSoftwareDatos.AutoSize = true;
			this.ewlabelSoftwareDatos.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSoftwareDatos.Location = new Point(7, 41);
			this.ewlabelSoftwareDatos.Name = "ewlabelSoftwareDatos";
			this.ewlabelSoftwareDatos.Size = new Size(326, 17);
			this.ewlabelSoftwareDatos.TabIndex = 15;
			this.ewlabelSoftwareDatos.Text = "Datos de identificación de la certificación del software.";
			// 
			// ewtextboxSoftwareVersion
			// 
			this.ewtextboxSoftwareVersion._CanChangeStyle = false;
			this.ewtextboxSoftwareVersion._DescripcionError = "";
			this.ewtextboxSoftwareVersion._DescripcionOpcional = null;
			this.ewtextboxSoftwareVersion._EditMode = false;
			this.ewtextboxSoftwareVersion._ErrorValidation = false;
			this.ewtextboxSoftwareVersion._EsOpcionalConfigUser = false;
			this.ewtextboxSoftwareVersion._NoMostrarTecladoTactil = false;
			this.ewtextboxSoftwareVersion._PasswordChar = '\0';
			this.ewtextboxSoftwareVersion._PermitirConfigUser = true;
			this.ewtextboxSoftwareVersion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxSoftwareVersion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxSoftwareVersion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtextboxSoftwareVersion._SoloNumeros = false;
			this.ewtextboxSoftwareVersion._Tactil_Teclat_Numeric = false;
			this.ewtextboxSoftwareVersion._Tooltip = "";
			this.ewtextboxSoftwareVersion._UsuarioPermiteConfigUser = false;
			this.ewtextboxSoftwareVersion.Enabled = false;
			this.ewtextboxSoftwareVersion.Font = new Font("Segoe UI", 9.5F);
			this.ewtextboxSoftwareVersion.Location = new Point(188, 141);
			this.ewtextboxSoftwareVersion.Name = "ewtextboxSoftwareVersion";
			this.ewtextboxSoftwareVersion.Size = new Size(185, 24);
			this.ewtextboxSoftwareVersion.TabIndex = 23;
			// 
			// ewtextboxSoftwareNombre
			// 
			this.ewtextboxSoftwareNombre._CanChangeStyle = false;
			this.ewtextboxSoftwareNombre._DescripcionError = "";
			this.ewtextboxSoftwareNombre._DescripcionOpcional = null;
			this.ewtextboxSoftwareNombre._EditMode = false;
			this.ewtextboxSoftwareNombre._ErrorValidation = false;
			this.ewtextboxSoftwareNombre._EsOpcionalConfigUser = false;
			this.ewtextboxSoftwareNombre._NoMostrarTecladoTactil = false;
			this.ewtextboxSoftwareNombre._PasswordChar = '\0';
			this.ewtextboxSoftwareNombre._PermitirConfigUser = true;
			this.ewtextboxSoftwareNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxSoftwareNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxSoftwareNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtextboxSoftwareNombre._SoloNumeros = false;
			this.ewtextboxSoftwareNombre._Tactil_Teclat_Numeric = false;
			this.ewtextboxSoftwareNombre._Tooltip = "";
			this.ewtextboxSoftwareNombre._UsuarioPermiteConfigUser = false;
			this.ewtextboxSoftwareNombre.Enabled = false;
			this.ewtextboxSoftwareNombre.Font = new Font("Segoe UI", 9.5F);
			this.ewtextboxSoftwareNombre.Location = new Point(188, 111);
			this.ewtextboxSoftwareNombre.Name = "ewtextboxSoftwareNombre";
			this.ewtextboxSoftwareNombre.Size = new Size(185, 24);
			this.ewtextboxSoftwareNombre.TabIndex = 21;
			// 
			// ewtextboxSoftwareEmpresa
			// 
			this.ewtextboxSoftwareEmpresa._CanChangeStyle = false;
			this.ewtextboxSoftwareEmpresa._DescripcionError = "";
			this.ewtextboxSoftwareEmpresa._DescripcionOpcional = null;
			this.ewtextboxSoftwareEmpresa._EditMode = false;
			this.ewtextboxSoftwareEmpresa._ErrorValidation = false;
			this.ewtextboxSoftwareEmpresa._EsOpcionalConfigUser = false;
			this.ewtextboxSoftwareEmpresa._NoMostrarTecladoTactil = false;
			this.ewtextboxSoftwareEmpresa._PasswordChar = '\0';
			this.ewtextboxSoftwareEmpresa._PermitirConfigUser = true;
			this.ewtextboxSoftwareEmpresa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxSoftwareEmpresa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxSoftwareEmpresa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtextboxSoftwareEmpresa._SoloNumeros = false;
			this.ewtextboxSoftwareEmpresa._Tactil_Teclat_Numeric = false;
			this.ewtextboxSoftwareEmpresa._Tooltip = "";
			this.ewtextboxSoftwareEmpresa._UsuarioPermiteConfigUser = false;
			this.ewtextboxSoftwareEmpresa.Enabled = false;
			this.ewtextboxSoftwareEmpresa.Font = new Font("Segoe UI", 9.5F);
			this.ewtextboxSoftwareEmpresa.Location = new Point(188, 81);
			this.ewtextboxSoftwareEmpresa.Name = "ewtextboxSoftwareEmpresa";
			this.ewtextboxSoftwareEmpresa.Size = new Size(185, 24);
			this.ewtextboxSoftwareEmpresa.TabIndex = 17;
			// 
			// ewlabelSoftwareVersion
			// 
			this.ewlabelSoftwareVersion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSoftwareVersion.AutoSize = true;
			this.ewlabelSoftwareVersion.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSoftwareVersion.Location = new Point(7, 144);
			this.ewlabelSoftwareVersion.Name = "ewlabelSoftwareVersion";
			this.ewlabelSoftwareVersion.Size = new Size(173, 17);
			this.ewlabelSoftwareVersion.TabIndex = 22;
			this.ewlabelSoftwareVersion.Text = "Versión software certificado:";
			// 
			// ewlabelSoftwareNombre
			// 
			this.ewlabelSoftwareNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSoftwareNombre.AutoSize = true;
			this.ewlabelSoftwareNombre.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSoftwareNombre.Location = new Point(7, 114);
			this.ewlabelSoftwareNombre.Name = "ewlabelSoftwareNombre";
			this.ewlabelSoftwareNombre.Size = new Size(136, 17);
			this.ewlabelSoftwareNombre.TabIndex = 20;
			this.ewlabelSoftwareNombre.Text = "Nombre del software:";
			// 
			// ewlabelSoftwareEmpresa
			// 
			this.ewlabelSoftwareEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelSoftwareEmpresa.AutoSize = true;
			this.ewlabelSoftwareEmpresa.Font = new Font("Segoe UI", 9.5F);
			this.ewlabelSoftwareEmpresa.Location = new Point(7, 84);
			this.ewlabelSoftwareEmpresa.Name = "ewlabelSoftwareEmpresa";
			this.ewlabelSoftwareEmpresa.Size = new Size(153, 17);
			this.ewlabelSoftwareEmpresa.TabIndex = 16;
			this.ewlabelSoftwareEmpresa.Text = "Empresa desarrolladora:";
			// 
			// ewPanelTituloIdentificacion
			// 
			this.ewPanelTituloIdentificacion._Panel.Location = new Point(0, 0);
			this.ewPanelTituloIdentificacion._Panel.Name = "_Panel";
			this.ewPanelTituloIdentificacion._Panel.Size = new Size(200, 901);
			this.ewPanelTituloIdentificacion._Panel.TabIndex = 1;
			this.ewPanelTituloIdentificacion._Titulo = "Identificación del sistema informático";
			this.ewPanelTituloIdentificacion.AllowDrop = true;
			this.ewPanelTituloIdentificacion.BackColor = SystemColors.Control;
			this.ewPanelTituloIdentificacion.Font = new Font("Segoe UI", 9.5F);
			this.ewPanelTituloIdentificacion.Location = new Point(0, 0);
			this.ewPanelTituloIdentificacion.Margin = new Padding(0);
			this.ewPanelTituloIdentificacion.Name = "ewPanelTituloIdentificacion";
			this.ewPanelTituloIdentificacion.Size = new Size(1129, 20);
			this.ewPanelTituloIdentificacion.TabIndex = 14;
			// 
			// _Panel
			// 
			this._Panel.AllowDrop = true;
			this._Panel.Dock = DockStyle.Fill;
			this._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._Panel.Location = new Point(0, 0);
			this._Panel.Margin = new Padding(4);
			this._Panel.Name = "_Panel";
			this._Panel.Size = new Size(683, 116);
			this._Panel.TabIndex = 1;
			// 
			// txtLetra_Ncticketbai
			// 
			this.txtLetra_Ncticketbai._Alto_Despleg_Combo = 106;
			this.txtLetra_Ncticketbai._Ancho_Despleg_Combo = 197;
			this.txtLetra_Ncticketbai._AnchoCombo = 0;
			this.txtLetra_Ncticketbai._Autoload_Mante_FirstValue = false;
			this.txtLetra_Ncticketbai._CaracterAncho = ' ';
			this.txtLetra_Ncticketbai._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtLetra_Ncticketbai._ColumnasMultiLine");
			this.txtLetra_Ncticketbai._ConfigFactuCert = null;
			this.txtLetra_Ncticketbai._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtLetra_Ncticketbai._CrearManteSiCodigoNoExiste = true;
			this.txtLetra_Ncticketbai._DesactivarRespuestasAutomaticas = false;
			this.txtLetra_Ncticketbai._DescripcionError = "";
			this.txtLetra_Ncticketbai._DescripcionOpcional = null;
			this.txtLetra_Ncticketbai._EditMode = false;
			this.txtLetra_Ncticketbai._EsOpcionalConfigUser = false;
			this.txtLetra_Ncticketbai._Font = new Font("Segoe UI", 9.5F);
			this.txtLetra_Ncticketbai._ListaTodosCodigos = (List<string>)resources.GetObject("txtLetra_Ncticketbai._ListaTodosCodigos");
			this.txtLetra_Ncticketbai._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtLetra_Ncticketbai._Mostrar_Mensaje = true;
			this.txtLetra_Ncticketbai._PermitirConfigUser = true;
			this.txtLetra_Ncticketbai._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtLetra_Ncticketbai._SQL_Personalizado = "Select letras.codigo, letras.nombre, fcletras.no_cert From letras Left Join fcletras o" +
    "n letras.codigo = fcletras.letra Where fcletras.no_cert = 1 Order by letras.codi" +
    "go";
			this.txtLetra_Ncticketbai._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtLetra_Ncticketbai._UsuarioPermiteConfigUser = false;
			this.txtLetra_Ncticketbai.Font = new Font("Segoe UI", 9.5F);
			this.txtLetra_Ncticketbai.Location = new Point(174, 295);
			this.txtLetra_Ncticketbai.Margin = new Padding(2);
			this.txtLetra_Ncticketbai.Name = "txtLetra_Ncticketbai";
			this.txtLetra_Ncticketbai.Size = new Size(185, 25);
			this.txtLetra_Ncticketbai.TabIndex = 22;
			// 
			// ewConfigModelo
			// 
			this.ewConfigModelo._ewMante = null;
			this.ewConfigModelo._FactuCerConfig = null;
			this.ewConfigModelo.Dock = DockStyle.Fill;
			this.ewConfigModelo.Font = new Font("Segoe UI", 9.5F);
			this.ewConfigModelo.Location = new Point(3, 3);
			this.ewConfigModelo.Margin = new Padding(3, 4, 3, 4);
			this.ewConfigModelo.Name = "ewConfigModelo";
			this.ewConfigModelo.Size = new Size(1123, 407);
			this.ewConfigModelo.TabIndex = 0;
			// 
			// ewConfiguracion
			// 
			this.ewConfiguracion._ewMante = null;
			this.ewConfiguracion._FactuCerConfig = null;
			this.ewConfiguracion.Dock = DockStyle.Fill;
			this.ewConfiguracion.Font = new Font("Segoe UI", 9.5F);
			this.ewConfiguracion.Location = new Point(3, 3);
			this.ewConfiguracion.Name = "ewConfiguracion";
			this.ewConfiguracion.Size = new Size(1123, 407);
			this.ewConfiguracion.TabIndex = 0;
			// 
			// FactuCerUserControlConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ewtabcontrolConfig);
			this.Name = "FactuCerUserControlConfig";
			this.Size = new Size(1137, 442);
			this.ewtabcontrolConfig.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.ewPanelTituloOpcionesGenerales._Panel.ResumeLayout(false);
			this.ewPanelTituloOpcionesGenerales._Panel.PerformLayout();
			this.ewPanelTituloOpcionesGenerales.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewImagenEstadoEnvioBaja)).EndInit();
			this.ewpanelConfig.ResumeLayout(false);
			this.ewpanelConfig.PerformLayout();
			this.ewtablelayoutpanelenvíoautomatico.ResumeLayout(false);
			this.ewtablelayoutpanelenvíoautomatico.PerformLayout();
			this.ewFlowLayoutPanel3.ResumeLayout(false);
			this.ewFlowLayoutPanel3.PerformLayout();
			this.ewFlowLayoutPanelEnviar.ResumeLayout(false);
			this.ewFlowLayoutPanelEnviar.PerformLayout();
			this.ewpanelEntorno.ResumeLayout(false);
			this.ewFlowLayoutPanel2.ResumeLayout(false);
			this.ewFlowLayoutPanel2.PerformLayout();
			this.ewPanelTituloEnvioAutomatico.ResumeLayout(false);
			this.ewPanelTituloCertificado.ResumeLayout(false);
			this.ewPanelTituloContadores.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewgridfc_cont_br)).EndInit();
			this.ewpanelWarning.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewImagenWarning)).EndInit();
			this.tabPageContadores.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewgridContadores)).EndInit();
			this.tabPageModelos.ResumeLayout(false);
			this.tabPageConfiguracion.ResumeLayout(false);
			this.tabPageSoftware.ResumeLayout(false);
			this.tabPageSoftware.PerformLayout();
			this.ewPanelTituloIdentificacion.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
