#pragma warning disable 108,114
namespace gardenix.factucert.Visual.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Schema;
    using gardenix.factucert;
    using gardenix.factucert.Negocio.Clases;
    using gardenix.factucert.Negocio.Enums;
    using brinoria.botones;
    using brinoria.botones.UserControls;
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.empresa;
    using brinoria.@global;
    using brinoria.functions;
    using brinoria.formul;
    using brinoria.formul.Forms;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using CallaBex.Batuz;
    using CallaBex.Verifactu;

    [ExcludeFromCodeCoverage]
    public partial class FactuCerUserControlConfig : UserControlConfig
    {
        private string _TituloTBaiVeriFactu = FACTUCERT._TituloTBaIVeriFactu;
        private string _TituloVeriFactu = FACTUCERT._TituloVeriFactu;
        private bool _lCheckPermitirNoCertActivAutomatic = false;

        /// <summary>
        /// True only when a config exists. If the config's VeriFactu certification flag is set,
        /// either _Activar or _ActivarAFuturo is enough. Otherwise only _Activar counts. Example:
        /// _ActivarAFuturo true with _Activar false gives true under VeriFactu and false otherwise.
        /// </summary>
        private bool _FactuCertActivadoAhoraOAFuturo => _FactuCerConfig == null ? false : _FactuCerConfig._SistemaCertificacionVeriFactu ? _FactuCerConfig._Activar || _FactuCerConfig._ActivarAFuturo : _FactuCerConfig._Activar;
        private bool _lCheckDesmarcandoBaja = false;

        /// <summary>
        /// Compared with _Sistema in _Binding, and the territory list is refilled only when the two
        /// differ.
        /// </summary>
        private int _nPopulateTerritorio = 0;
        /// <summary>
        /// A direct cast, so it throws InvalidCastException if ExtensionMante holds another type,
        /// and yields null when ExtensionMante is null.
        /// </summary>
        private ConfigFactuCert _FactuCerConfig => (ConfigFactuCert)ExtensionMante;
        /// <summary>
        /// Set once in _Iniciar from the global module check. When true, _Iniciar changes the
        /// counters title and the document-type label.
        /// </summary>
        private bool TPVActivo = false;

        /// <summary>
        /// Help texts for the info buttons, created once. _Binding assigns one of them to each
        /// button according to the system and territory.
        /// </summary>
        private readonly TextoInformacion txtInfo_btInfoNoIncSii_Guipuzkoa = new TextoInformacion();
        private readonly TextoInformacion txtInfo_btInfoNoIncSii_Araba = new TextoInformacion();
        private readonly TextoInformacion txtInfo_btInfoNoIncSii_VERIFACTU = new TextoInformacion();

        private readonly TextoInformacion txtInfo_btInfoEntornoEnvio_Guipuzkoa = new TextoInformacion();
        private readonly TextoInformacion txtInfo_btInfoEntornoEnvio_Araba = new TextoInformacion();
        private readonly TextoInformacion txtInfo_btInfoEntornoEnvio_VERIFACTU = new TextoInformacion();

        private readonly TextoInformacion txtInfo_btInfoCert_Emp_VERIFACTU = new TextoInformacion();
        private readonly TextoInformacion txtInfo_btInfoCert_Sage_VERIFACTU = new TextoInformacion();
        private bool _semaforoCheckBaja;

        private bool NoSistemaTicketbai;

        /// <summary>
        /// Together with the next field, holds the system value and the "active now or in the
        /// future" state as they stood when _Binding finished.
        /// </summary>
        private int? _valorSistemaAnterior;
        private bool _valorActivadoAnterior;

        private EnviosBaja oEnviosBaja;
        private ToolTip _toolTipEstadoEnvioBaja = new ToolTip();

        private IContainer components;
        private ewtabcontrol ewtabcontrolConfig;
        private TabPage tabPageGeneral;
        private TabPage tabPageContadores;
        private ewgrid ewgridContadores;
        private ewcheckbox ewcheckboxActivarticketbai;
        private ewcheckbox ewcheckboxNo_Certticketbai;
        private ewPanelTitulo ewPanelTituloOpcionesGenerales;
        private ewlabel ewlabelLetra_Nc;
        private txtSerieNoCert txtLetra_Ncticketbai;
        private ewlabel ewlabelTipo_Doc;
        private ewlabel ewlabelFec_Alta;
        private ewdatetime ewdatetimeFec_Alta;
        private ewlabel ewlabelSistema;
        private ewlabel ewlabelTerritorio;
        private ewcombobox ewcomboboxSistema;
        private ewcombobox ewcomboboxTerritorio;
        private ewcombobox ewcomboboxTipo_Doc;
        private ewbutton ewbuttonEncDipositivoInfo;
        private ewcheckbox ewcheckboxEncDipositivo;
        private TabPage tabPageModelos;
        private ConfigModelo ewConfigModelo;
        private ewpanel ewpanelWarning;
        private ewlabel ewlabelWarning;
        private ewImagen ewImagenWarning;
        private ewpanel ewpanelConfig;
        private ewPanelTitulo ewPanelTituloEnvioAutomatico;
        private ewFlowLayoutPanel ewFlowLayoutPanelEnviar;
        private ewradiobutton ewradiobuttonEnviarAlCertificar;
        private ewpanel ewpanelEntorno;
        private ewlabel ewlabelEntornoEnvio;
        private ewcombobox ewcomboboxEntornoEnvio;
        private ewradiobutton ewradiobuttonEnviarEnModelos140o240;
        private ewcombobox ewcomboboxFre_Env;
        private ewlabel ewlabelFre_Env;
        private ewlabel ewlabelFec_Ini;
        private ewdatetime ewdatetimeFec_Ini;
        private ewcheckbox ewcheckboxEnv_Auto;
        private ewPanelTitulo ewPanelTituloCertificado;
        private ewlabel ewlabel1;
        private ewbutton btManteConfTerminal1;
        private ewPanelTitulo ewPanelTituloContadores;
        public ewgrid ewgridfc_cont_br;
        private ewdatetime ewdatetimeNoIncSiiFactCertDesde;
        private ewcheckbox ewcheckboxNoIncSiiFactCert;
        private btInfo btInfoNoIncSii;
        private ewtablelayoutpanel ewtablelayoutpanelenvíoautomatico;
        private ewFlowLayoutPanel ewFlowLayoutPanel3;
        private ewFlowLayoutPanel ewFlowLayoutPanel2;
        private btInfo ewbuttonActivarInfo;
        private btInfo btInfoEntornoEnvio;
        private TabPage tabPageConfiguracion;
        private Configuracion ewConfiguracion;
        private btInfo ewbuttonSistemaFacturación;
        private ewlabel ewlabelFec_Altsis;
        private ewdatetime ewdatetimeFec_Altsis;
        private btInfo ewbuttonBajave;
        private ewcheckbox ewcheckboxBajave;
        private ewdatetime ewdatetimeFec_Bajave;
        private ewpanel _Panel;
        private ewbutton ewbuttonHistorico;
        private TabPage tabPageSoftware;
        private ewtextbox ewtextboxSoftwareNIF;
        private ewlabel ewlabelSoftwareNIF;
        private ewtextbox ewtextboxSoftwareNumero;
        private ewtextbox ewtextboxSoftwareIdentificacion;
        private ewlabel ewlabelSoftwareNumero;
        private ewlabel ewlabelSoftwareIdentificacion;
        private ewlabel ewlabelSoftwareDatos;
        private ewtextbox ewtextboxSoftwareVersion;
        private ewtextbox ewtextboxSoftwareNombre;
        private ewtextbox ewtextboxSoftwareEmpresa;
        private ewlabel ewlabelSoftwareVersion;
        private ewlabel ewlabelSoftwareNombre;
        private ewlabel ewlabelSoftwareEmpresa;
        private ewPanelTitulo ewPanelTituloIdentificacion;
        private LinkLabel linkLabelSoftwareAcceso;
        private LinkLabel lblDudas;
        private ewdatetime ewdatetimeFec_BajaNV;
        private ewcheckbox ewcheckboxBajaNV;
        private ewlabel ewlabelSistema_Baja;
        private ewcombobox ewcomboboxSistema_Baja;
        private btInfo btInfoCert_Sage;
        private ewbutton btManteDatosRepre;
        private ewcheckbox ewcheckboxCert_Sage;
        private btInfo btInfoCert_Emp;
        private ewcheckbox ewcheckboxCert_Emp;
        private ewcheckbox ewcheckboxPresent_Ase;
        private LinkLabel lblAutorizacion;
        private ewImagen ewImagenEstadoEnvioBaja;
        private ewbutton btEstadoEnvioBaja;

        /// <summary>
        /// Created on first read and reused for the life of the control.
        /// </summary>
        private EnviosBaja _enviosBaja
        {
            get
            {
                if (oEnviosBaja == null)
                    oEnviosBaja = new EnviosBaja();

                return oEnviosBaja;
            }
        }

        /// <summary>
        /// Leaves ExtensionMante unset and skips _Iniciar, so nothing is filled or bound to a
        /// config here.
        /// </summary>
        public FactuCerUserControlConfig()
        {
            InitializeComponent();
            IniciarPrivado();
        }

        /// <summary>
        /// ExtensionMante must be assigned before _Iniciar, because _Iniciar passes _FactuCerConfig
        /// to the series textbox.
        /// </summary>
        public FactuCerUserControlConfig(_ExtensionMante _extensionMante)
        {
            InitializeComponent();

            ExtensionMante = _extensionMante;

            _Iniciar();

            IniciarPrivado();
        }

        private System.Drawing.Point btManteConfTerminal1_Location = new System.Drawing.Point(0, 0);
        private System.Drawing.Point btManteConfTerminal1_Location_Verifactu = new System.Drawing.Point(0, 0);

        public void _Iniciar()
        {
            // Read once here. Later changes to the module state are not seen until _Iniciar runs
            // again.
            TPVActivo = EW_GLOBAL._ModuloActivo("TPV");

            //botón históricos
            ewbuttonHistorico._Tooltip = "Históricos de cambios del sistema de facturación certificada";

            SuscripcionEventos();

            this.ewcheckboxNo_Certticketbai.Text = "Permitir emitir document. no certificados/certificados por otro software";

            if (TPVActivo)
            {
                this.ewPanelTituloContadores._Titulo = "Contadores para facturas/tickets tipo borrador";
                this.ewlabelTipo_Doc.Text = "Facturar albaranes como:";
            }

            // The same call is repeated at the end of _Binding, after the config values are
            // loaded.
            IniciarTituloCertificado(0);

            // All three lists are filled with a null argument here. _Binding refills the territory
            // list when the system value has changed.
            PopulateSistemasFacturacionCertificada(null);
            PopulateTerritorio(null);
            PopulateSistemaBaja(null);

            // Each of these combo boxes lists the values of an enum, and _Binding later binds its
            // SelectedValue to a config property.
            ewcomboboxTipo_Doc.__SetEnumSource(typeof(TiposDocFactuCert), null);

            ewcomboboxFre_Env.__SetEnumSource(typeof(IntervalosEnvioVizcaya), null);

            ewcomboboxEntornoEnvio.__SetEnumSource(typeof(TipoEnvio), null);

            ewcomboboxSistema_Baja.__SetEnumSource(typeof(NuevoSistema_Baja), null);

            // Needs ExtensionMante to be set already; with the parameterless constructor this
            // passes null.
            txtLetra_Ncticketbai._ConfigFactuCert = _FactuCerConfig;

            AjustarAnchoColumnasGridContadores();
        }

        /// <summary>
        /// Saving only refreshes the system combo box. The config values themselves are carried by
        /// the data bindings.
        /// </summary>
        public void _Save()
        {
            this.RefrescarComboboxSistema();
        }

        /// <summary>
        /// The message box is always shown. Only the property names "_Letra_Nc" and "_Fec_Baja" are
        /// mapped to a control to focus and mark; any other name just shows the message.
        /// </summary>
        public void _SetError_OnControl(string extensionproperty, string infomesssage, string errormessage)
        {
            ((FormMante)this._FormMante)._MessageBox(errormessage, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

            Control ewcontrol = null;
            if (extensionproperty == "_Letra_Nc")
            {
                ewcontrol = this.txtLetra_Ncticketbai;
            }

            if (extensionproperty == "_Fec_Baja")
            {
                ewcontrol = this.ewdatetimeFec_Bajave;
            }

            if (ewcontrol != null)
            {
                // The expected layout has this control inside an ewTabPage of an inner TabControl,
                // which sits in a TabPage of an outer TabControl. The outer page is selected first
                // and then the inner one, so the control is visible before Focus. A different
                // parent chain makes these casts throw.
                ewTabPage MostrarControl = (ewTabPage)this.Parent;
                TabControl tctrl = (TabControl)MostrarControl.Parent;
                TabPage tpage = (TabPage)tctrl.Parent;
                ((TabControl)tpage.Parent).SelectedTab = tpage;
                tctrl.SelectedTab = MostrarControl;
                ewcontrol.Focus();

                // Always true here, since the enclosing block already requires a control. The
                // error icon is placed on its middle-left.
                if (ewcontrol != null)
                {
                    ((FormMante)this._FormMante)._ControlError(ewcontrol, infomesssage, ErrorIconAlignment.MiddleLeft);
                }
            }
        }

        private bool isFirstPaint = true;
        private bool isFirstPaintUserControl = true;

        /// <summary>
        /// Este método sirve para inizializar las propiedades de los
        /// distintos controles que tiene la pantalla de mantenimiento
        /// </summary> 
        public override void _Binding()
        {
            // Deshabilitar eventos para tener el ExtensionMante sincronizado
            this.ewcheckboxBajaNV.CheckedChanged -= new EventHandler(this.ewcheckboxBajaNV_CheckedChanged);
            // Detaching before bindings are refreshed keeps ReadValue and direct Checked
            // assignments from running the handlers. Removing a handler that is not attached does
            // nothing, and the matching += calls near the end keep the number of subscriptions
            // unchanged from one call to the next.
            this.ewcheckboxBajave.CheckedChanged -= new EventHandler(this.ewcheckboxBaja_CheckedChanged);

            this.ewdatetimeFec_Alta.ValueChanged -= new EventHandler(this.EwdatetimeFec_Alta_ValueChanged);

            this.ewcheckboxCert_Emp.CheckedChanged -= new EventHandler(this.ewcheckboxCert_Emp_CheckedChanged);
            this.ewcheckboxCert_Sage.CheckedChanged -= new EventHandler(this.ewcheckboxCert_Sage_CheckedChanged);
            this.ewcheckboxPresent_Ase.CheckedChanged -= new EventHandler(this.ewcheckboxPresent_Ase_CheckedChanged);

            this.btEstadoEnvioBaja.Click -= new System.EventHandler(BtEstadoEnvioBaja__Click);


            //Solo vacíamos los sistemas una vez
            if (this._nPopulateTerritorio != this._FactuCerConfig._Sistema)
            {
                // Avoids clearing and refilling the territory list on every _Binding when the
                // system value is the same as before.
                PopulateTerritorio(null);
            }

            //Este código es para solucionar definificiencias entre versiones
            if (this.ewdatetimeFec_Alta.DataBindings["Value"] != null)
            {
                // Pattern used for most controls below. If a binding already exists, it is
                // refreshed from the config with ReadValue. Otherwise it is added once with
                // formatting enabled (the true argument).
                this.ewdatetimeFec_Alta.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewdatetimeFec_Alta.DataBindings.Add("Value", ExtensionMante, "_Fec_Alta", true);
            }

            // Reattached right after its value is refreshed, rather than at the end with the other
            // handlers, so any later change to this date within _Binding does reach the handler.
            this.ewdatetimeFec_Alta.ValueChanged += new EventHandler(this.EwdatetimeFec_Alta_ValueChanged);

            this.bindearControlPropiedadMante(this.ewcomboboxSistema, this.ExtensionMante, "SelectedValue", "_Sistema");

            this.bindearControlPropiedadMante(this.ewcomboboxTerritorio, this.ExtensionMante, "SelectedValue", "_Territorio");

            // Territory value 3 selects the option to send through models 140/240. Any other value
            // selects sending at certification time.
            if (this._FactuCerConfig._Territorio == 3)
                this.ewradiobuttonEnviarEnModelos140o240.Checked = true;
            else
                this.ewradiobuttonEnviarAlCertificar.Checked = true;

            VisibilidadControlesVerifactu(this._FactuCerConfig._Sistema);

            // Shown for the Guipuzcoa, Alava and Comun territories, or whenever the system value
            // is 2, whatever the territory.
            ewpanelEntorno.Visible = _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) ||
                                    _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) ||
                                    _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun) ||
                                    _FactuCerConfig._Sistema == 2//Verifactu
                                    ;

            // With system 2 the environment panel loses its 17-pixel left indent.
            if(_FactuCerConfig._Sistema == 2)
                ewpanelEntorno.Margin = new Padding(0, 0, 0, 0);
            else ewpanelEntorno.Margin = new Padding(17, 0, 0, 0);

            // Because && binds tighter than ||, this reads as (territory combo enabled, or system
            // 2 with the system combo enabled) and (active now or in future with territory
            // Guipuzcoa/Alava/Comun or system 2), or else system 3 with the system combo enabled.
            // Example: system 3 with the system combo enabled is enabled even when not active.
            this.ewcomboboxEntornoEnvio.Enabled = (this.ewcomboboxTerritorio.Enabled || (_FactuCerConfig._Sistema == 2 && this.ewcomboboxSistema.Enabled))
                && (this._FactuCertActivadoAhoraOAFuturo && (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) || _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) || _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun) || _FactuCerConfig._Sistema == 2))
                || _FactuCerConfig._Sistema == 3 && this.ewcomboboxSistema.Enabled
                ;
            // Bound after its Enabled state is set, so the environment value is loaded whether or
            // not the user may change it.
            this.bindearControlPropiedadMante(this.ewcomboboxEntornoEnvio, this.ExtensionMante, "SelectedValue", "_EntornoEnvio");

            // A direct cast of the owning record. It is used below for the tab setup and for the
            // editing-state check.
            Empresa oEmpresa = (Empresa)this._FactuCerConfig._Mante;

            VisibilidadControlesSII();

            // Only Guipuzcoa, Alava or system 2 enter this block. For other combinations the two
            // info buttons keep whatever texts they had before.
            if (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) ||
                _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) || _FactuCerConfig._Sistema == 2)
            {
                this.btInfoNoIncSii._UrlWeb = "";

                // System 2 takes precedence over the territory when picking the help texts.
                if (this._FactuCerConfig._Sistema == 2) //VERIFACTU
                {
                    btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_VERIFACTU;
                    btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_VERIFACTU;
                }
                else
                {
                    if (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa))
                    {
                        btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_Guipuzkoa;
                        btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_Guipuzkoa;

                    }
                    else if (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava))
                    {
                        btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_Araba;
                        btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_Araba;
                    }
                }
            }

            // The certificate info buttons get their help texts on every call, whatever the system
            // or territory.
            btInfoCert_Emp._TextoInformacion = txtInfo_btInfoCert_Emp_VERIFACTU;
            btInfoCert_Sage._TextoInformacion = txtInfo_btInfoCert_Sage_VERIFACTU;

            if (this.ewcheckboxNo_Certticketbai.DataBindings["Checked"] != null)
            {
                this.ewcheckboxNo_Certticketbai.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewcheckboxNo_Certticketbai.DataBindings.Add("Checked", ExtensionMante, "_No_cert", true);
            }

            if (this.ewcheckboxEncDipositivo.DataBindings["Checked"] != null)
            {
                this.ewcheckboxEncDipositivo.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewcheckboxEncDipositivo.DataBindings.Add("Checked", ExtensionMante, "_Enc_Disp", true);
            }

            if (this.ewcheckboxNoIncSiiFactCert.DataBindings["Checked"] != null)
            {
                this.ewcheckboxNoIncSiiFactCert.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewcheckboxNoIncSiiFactCert.DataBindings.Add("Checked", ExtensionMante, "_SII", true);
            }

            if (this.ewdatetimeNoIncSiiFactCertDesde.DataBindings["Value"] != null)
            {
                this.ewdatetimeNoIncSiiFactCertDesde.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewdatetimeNoIncSiiFactCertDesde.DataBindings.Add("Value", ExtensionMante, "_FechaSII", true);
            }

            this.bindearControlPropiedadMante(this.txtLetra_Ncticketbai, this.ExtensionMante, "_Codigo", "_Letra_Nc");
            this.bindearControlPropiedadMante(this.ewcomboboxTipo_Doc, this.ExtensionMante, "SelectedValue", "_Tipo_Doc");

            if (this.ewcheckboxBajave.DataBindings["Checked"] != null)
            {
                this.ewcheckboxBajave.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewcheckboxBajave.DataBindings.Add("Checked", ExtensionMante, "_Baja", true);
            }

            if (this.ewcheckboxBajaNV.DataBindings["Checked"] != null)
            {
                this.ewcheckboxBajaNV.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewcheckboxBajaNV.DataBindings.Add("Checked", ExtensionMante, "_BajaNV", true);
            }

            // Set directly rather than bound. It counts either flag, unlike
            // _FactuCertActivadoAhoraOAFuturo, which uses _ActivarAFuturo only when the VeriFactu
            // flag is set.
            ewcheckboxActivarticketbai.Checked = ((ConfigFactuCert)ExtensionMante)._Activar ||
                                                ((ConfigFactuCert)ExtensionMante)._ActivarAFuturo;

            if (this.ewcheckboxEnv_Auto.DataBindings["Checked"] != null)
            {
                this.ewcheckboxEnv_Auto.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewcheckboxEnv_Auto.DataBindings.Add("Checked", ExtensionMante, "_Env_Auto", true);
            }

            this.bindearControlPropiedadMante(this.ewcomboboxFre_Env, this.ExtensionMante, "SelectedValue", "_Fre_Env");

            //Bindings Fecha de inicio
            this.ewdatetimeFec_Ini.DataBindings.Clear();

            // Unlike the other controls, this binding is rebuilt on every call: it is cleared and
            // then added again.
            this.ewdatetimeFec_Ini.DataBindings.Add("Value", ExtensionMante, "_Fec_Ini", true);

            //Bindings Fecha
            if (this.ewdatetimeFec_Altsis.DataBindings["Value"] != null)
                this.ewdatetimeFec_Altsis.DataBindings[0].ReadValue();
            else this.ewdatetimeFec_Altsis.DataBindings.Add("Value", ExtensionMante, "_Fec_Alta_Verifactu", true);

            if (this.ewdatetimeFec_Bajave.DataBindings["Value"] != null)
                this.ewdatetimeFec_Bajave.DataBindings[0].ReadValue();
            else this.ewdatetimeFec_Bajave.DataBindings.Add("Value", ExtensionMante, "_Fec_Baja_Verifactu", true);

            if (this.ewdatetimeFec_BajaNV.DataBindings["Value"] != null)
                this.ewdatetimeFec_BajaNV.DataBindings[0].ReadValue();
            else this.ewdatetimeFec_BajaNV.DataBindings.Add("Value", ExtensionMante, "_Fec_Baja_NV", true);

            if (this.ewcheckboxCert_Emp.DataBindings["Checked"] != null)
                this.ewcheckboxCert_Emp.DataBindings[0].ReadValue();
            else this.ewcheckboxCert_Emp.DataBindings.Add("Checked", ExtensionMante, "_CertEmp", true);

            if (this.ewcheckboxCert_Sage.DataBindings["Checked"] != null)
                this.ewcheckboxCert_Sage.DataBindings[0].ReadValue();
            else this.ewcheckboxCert_Sage.DataBindings.Add("Checked", ExtensionMante, "_CertSage", true);

            if (this.ewcheckboxPresent_Ase.DataBindings["Checked"] != null)
                this.ewcheckboxPresent_Ase.DataBindings[0].ReadValue();
            else this.ewcheckboxPresent_Ase.DataBindings.Add("Checked", ExtensionMante, "_PresentAse", true);

            // Last binding. The tab and title setup below runs after all values are loaded from
            // the config.
            this.bindearControlPropiedadMante(this.ewcomboboxSistema_Baja, this.ExtensionMante, "SelectedValue", "_NSistema");

            // Tabs are set up from the territory value and the owning record.
            this.InicializarTabs(this._FactuCerConfig._Territorio, oEmpresa);
            IniciarTituloCertificado(0);
            IniciarTerritorio();
            this.IniciarSoftware();

            // Each nested control receives the config before its own _Binding, so it binds to the
            // same object as this panel.
            this.ewConfigModelo._FactuCerConfig = this._FactuCerConfig;
            this.ewConfigModelo._Binding();

            this.ewConfiguracion._FactuCerConfig = this._FactuCerConfig;
            this.ewConfiguracion._Binding();

            InicializarVeriFactuNoVerifactu();

            // While a record is being edited and either withdrawal box is checked, every control
            // is locked. Only the checked withdrawal boxes are re-enabled, so a withdrawal can
            // still be unchecked.
            if (oEmpresa._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (ewcheckboxBajave.Checked || ewcheckboxBajaNV.Checked)
                {
                    _BloquearControles(true);

                    if (ewcheckboxBajave.Checked)
                    {
                        ewcheckboxBajave.Enabled = true;
                    }


                    if (ewcheckboxBajaNV.Checked)
                    {
                        ewcheckboxBajaNV.Enabled = true;
                    }
                }
            }

            TextoBajaVerifactu();

            EstadoEnviosBaja();

            // Taken after all bindings are refreshed, so these values match the config as loaded.
            _valorSistemaAnterior = _FactuCerConfig._Sistema;
            _valorActivadoAnterior = (_FactuCerConfig._Activar || _FactuCerConfig._ActivarAFuturo);
            // Rehabilitar eventos
            this.ewcheckboxBajaNV.CheckedChanged += new EventHandler(this.ewcheckboxBajaNV_CheckedChanged);
            // Handlers go back on only at the end, so user changes after binding are handled while
            // the loading above was not.
            this.ewcheckboxBajave.CheckedChanged += new EventHandler(this.ewcheckboxBaja_CheckedChanged);

            this.ewcheckboxCert_Emp.CheckedChanged += new EventHandler(this.ewcheckboxCert_Emp_CheckedChanged);
            this.ewcheckboxCert_Sage.CheckedChanged += new EventHandler(this.ewcheckboxCert_Sage_CheckedChanged);
            this.ewcheckboxPresent_Ase.CheckedChanged += new EventHandler(this.ewcheckboxPresent_Ase_CheckedChanged);

            this.btEstadoEnvioBaja.Click += new System.EventHandler(BtEstadoEnvioBaja__Click);

        }
    }
}
