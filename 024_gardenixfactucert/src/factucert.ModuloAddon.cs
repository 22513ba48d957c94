/*
 * Connects the certified-invoicing add-on to the host application. It answers the base Modulo's
 * callbacks by returning extension objects for maintenance screens, forms, browsers, processes and
 * preview lists, and by running the install, update, uninstall, company, exercise and group
 * change, backup and year-opening hooks. Most decisions read the shared FACTUCERT configuration
 * (active flag, system, territory) and the add-on articles, which are stored in the add-on's
 * VARIABLE table as a JSON dictionary with a checksum entry. On a company or exercise change it
 * handles pending submissions, restarts a timer that keeps recording event 10 for the Requerido
 * system, and may switch the company's certification system once a configured baja date has
 * passed. It also hooks series text boxes on forms so that series certified by third parties,
 * expired or otherwise unusable are rejected, subscribing when a form is bound and unsubscribing
 * when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using sage._50;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Mantes;
using gardenix.factucert.Negocio.Procesos;
using gardenix.factucert.Visual.Forms;
using gardenix.factucert.Visual.UserControls;
using brinoria.db;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using CallaBex.S50.NuevoEjercicio.Clases;
using static CallaBex.S50.NuevoEjercicio.Config;
using CallaBex.S50.NuevoEjercicio.Interficies;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using brinoria.nortatro;
using sage._50.UserControls;

namespace gardenix.factucert
{
    /// <summary>
    /// Instance state (timer wrapper, import flag, banner panel, cached system, current article)
    /// lives on this object. The certification configuration is read from
    /// FACTUCERT._FactuCertConfig on each call, so most methods see a configuration change as soon
    /// as another part of the program saves it.
    /// </summary>
    public class factucert : Modulo, IModuloMultiplesTarjetas, IModuloFactucert
    {
        #region atributos
        /// <summary>
        /// True while the import wizard "asis_imp" is active. Its Activated event sets it and its
        /// FormClosed event clears it. _Extension copies the value into _No_Cert_Default of the
        /// "letras" maintenance extension, so a series extension created during an import starts
        /// with true.
        /// </summary>
        public bool _Importando = false;
        /// <summary>
        /// _BindForm sets this to true once it gets past the installed-system check, and nothing
        /// here sets it back. DocumentosPendientes only warns when it is true, which means at least
        /// one form has been bound.
        /// </summary>
        public bool _EnEntornoVisual = false;

        /// <summary>
        /// Timer wrapper that drives the repeated event-10 recording. It is null when no timer
        /// exists. InicializarTimerEventTen creates it, and
        /// Cerrar_CertificationControlEventosAutomaticos finalizes it and sets it back to null.
        /// </summary>
        public CertificationControlEventosAutomaticos _CertificationControlEventosAutomaticos = null;

        /// <summary>
        /// Keeps the lambda subscribed to main_s50._EmpresaAsignada so the handler can remove
        /// exactly that delegate when it fires. It is null when no deferred subscription is
        /// pending.
        /// </summary>
        private main_s50._OnEmpresaAsignadaHandler _EmpresaAsignadaHandler = null;

        /// <summary>
        /// Both titles are copied from FACTUCERT when the instance is built. They are only inserted
        /// into the automatic system-change messages.
        /// </summary>
        private string _TituloTBaiVeriFactu = FACTUCERT._TituloTBaIVeriFactu;
        private string _TituloVeriFactu = FACTUCERT._TituloVeriFactu;

        /// <summary>
        /// Set to true only while UpdateAddonVeriFactu runs its automatic install. While it is
        /// true, MensajesInstalacion, the warnings in _Instalar and the try-buy message are
        /// suppressed, so the silent install opens no dialogs.
        /// </summary>
        private bool _NoMessageInstal;
        /// <summary>
        /// Lower-case names of accounting forms that stay eligible for series validation even
        /// though their namespace is excluded in EsFormularioExcluido. Code reaches the list only
        /// through _lstFormIncluidosNamespace.
        /// </summary>
        private List<string> lstFormIncluidosNamespace = new List<string> { "frmasientos",
             "frmasientosivarepercutido",
             "frmasientosivasoportado",
             "frmasientosfacturasventasgenerador",
             "frmasientospredefinidos",
             "frmasientospredefinidosgenerador",
             "frmasientospredefinidosprogramador",
             "frmasientospredefinidossolicitartodo",
             "frmasientospredefinidostareaprogramada",
             "frmasientospredefinidosvariables",
             "frmasientosretencionrepercutida",
             "frmasientosretencionsoportada",
             "frmasientosivaexento"}; 

        /// <summary>
        /// Returns the stored list only when the territory code is 3. Any other territory gets a
        /// new empty list on each read, so the Contains checks in EsFormularioExcluido and
        /// ValidarLetra are false there. The getter reads FACTUCERT._FactuCertConfig without a null
        /// check, so the configuration must be loaded first.
        /// </summary>
        private List<string> _lstFormIncluidosNamespace
        {
            get
            {
                if (FACTUCERT._FactuCertConfig._Territorio == 3)
                {
                    return lstFormIncluidosNamespace;
                }
                else
                {
                    return new List<string>();
                }
            }
        }
        /// <summary>
        /// Warning banner panel, or null when no banner is drawn. _BannerWarning creates one only
        /// while this is null, and _ClearBannerWarning resets it so that the next _BannerWarning
        /// call draws a new one.
        /// </summary>
        public PanelAviso oPanelAviso = null;

        /// <summary>
        /// Data access supplied through the constructor. In this class only _AperturaDocSeleccionar
        /// uses it, to load the per-company configurations and the list of non-certified series. A
        /// different implementation can be passed through the second constructor.
        /// </summary>
        public IFactucertDA accesoDatos;
        #endregion

        #region propiedades
        public override string Firma { get; set; }
        /// <summary>
        /// Takes the four characters starting at index 4 of DB.DbComunes. Substring throws
        /// ArgumentOutOfRangeException when that name is shorter than eight characters.
        /// UpdateNo_CertEmpresas and UpdateLetra_NCEmpresas use the same slice after a Trim.
        /// </summary>
        private static string _cGrupoEmpresaActual
        {
            get { return DB.DbComunes.Substring(4, 4); }
        }
        private string _cArticuloSage = string.Empty;
        private static string _cGrupo = string.Empty;
        /// <summary>
        /// Article code of the add-on flavour being handled. _Load starts it at ASF50TBAI and
        /// switches it to ASF50VERIFACTU when the company's system is VeriFactu or Requerido.
        /// UpdateAddonVeriFactu changes it only for the duration of its install and then puts the
        /// previous value back. The attribute stops the designer from serializing it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _ArticuloSage
        {
            get { return _cArticuloSage; }
            set { _cArticuloSage = value; }
        }
        /// <summary>
        /// Cache behind _Sistema. Null means either not read yet or no recognised value.
        /// </summary>
        private SistemasFacturacionCertificada? _eSistema = null;
        public SistemasFacturacionCertificada? _Sistema
        {
            get
            {
                // Lazy read of the SISTEMA column of CFG_ADDON for the company in wc_empresa. The
                // value 1 maps to TicketBai, 2 to VeriFactu and 3 to Requerido. Any other value
                // leaves the cache null, so the next read queries again. Nothing in this class
                // resets _eSistema, so a mapped value stays for the life of the instance even
                // after wc_empresa changes.
                if (_eSistema == null)
                {
                    string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    int nSistema = Convert.ToInt16(DB.SQLValor("CFG_ADDON", "EMPRESA", cEmpresa, "SISTEMA", "FACTUCERT"));
                    if (nSistema == 1)
                        _eSistema = SistemasFacturacionCertificada.TicketBai;
                    else if (nSistema == 2)
                        _eSistema = SistemasFacturacionCertificada.VeriFactu;
                    else if (nSistema == 3)
                        _eSistema = SistemasFacturacionCertificada.Requerido;
                }
                return _eSistema;
            }
        }
        public static BannerInformativo eBanner = BannerInformativo.Vacio;
        #endregion

        #region constructores
        /// <summary>
        /// Parameterless constructor used outside tests. It delegates to the injecting constructor
        /// with the concrete FactucertDA.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public factucert() : this(new FactucertDA()) { }

        /// <summary>
        /// Registers the configuration user-control type and configuration model type on the base
        /// Modulo, and stores the data-access object that _AperturaDocSeleccionar later uses.
        /// </summary>
        public factucert(IFactucertDA factucertDA)
        {
            UserControlConfigType = typeof(FactuCerUserControlConfig);
            ModuloConfigType = typeof(ConfigFactuCert);
            accesoDatos = factucertDA;
        }

        #endregion
        #region metodos propios

        /// <summary>
        /// Returns false only when both TicketBai and VeriFactu are installed. It returns true when
        /// one system or none is installed.
        /// </summary>
        public bool _ActualizarModulos()
        {
            return FACTUCERT._ConsultarCertificacionInstalada() != SistemasCertificacionInstalados.TicketBaiYVerifactu;
        }

        delegate void delegadeParaExecuteEventTen_Internal();
        /// <summary>
        /// Timer callback. It records event 10 and then re-arms the same timer with the same wait
        /// and with itself as the action. This keeps a repeating cycle running until
        /// Cerrar_CertificationControlEventosAutomaticos finalizes the timer.
        /// </summary>
        private void ExecuteEventTen_Internal()
        {
            crearEvento10();
            //Iniciamos de nuevo el timer
            _CertificationControlEventosAutomaticos.Update(_CertificationControlEventosAutomaticos.GetSegundosEspera(), new Action(ExecuteEventTen_Internal));
        }
        /// <summary>
        /// Records a type-10 event with no initial fields. On failure it shows the generator's
        /// _MensajeError, and the result is not returned to the caller, so every caller carries on
        /// whatever the outcome.
        /// </summary>
        private void crearEvento10()
        {
            Dictionary<string, object> lstCamposIniciales = new Dictionary<string, object>();
            bool tlOk = GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item10, lstCamposIniciales);
            if (!tlOk)
            {
                FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 10." + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Environment.NewLine + Environment.NewLine + GeneradorEventosNoVerifactu._MensajeError);
            }
        }
        /// <summary>
        /// Matches the full class name of the two add-on forms and returns their preview-list
        /// objects. Any other class gets null.
        /// </summary>
        public override object _GetListaPrevia(string tcClass, Type oTipoObjeto, string tcPantalla)
        {
            switch (tcClass)
            {
                case "gardenix.factucert.Visual.Forms.frmDocVentaFraAnulada":
                    return new ListasPreviasDocsFacturaAnulada(tcClass, oTipoObjeto, tcPantalla);
                case "gardenix.factucert.Visual.Forms.frmEnviosFactuCert":
                    return new ListasPreviasEnvios(tcClass, oTipoObjeto, tcPantalla);
                default:
                    return null;
            }
        }

        public override IExtensionTiposModelo _ExtensionTiposModelo(ITiposModelo tiposModelo)
        {
            return new ExtensionTiposModelo(tiposModelo);
        }

        /// <summary>
        /// The base result is kept unless the lower-cased, trimmed key matches a case below, so
        /// "Letras " also matches "letras". Unlike the one-argument overload, this runs whether or
        /// not certification is active.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override object _Extension(string _key, IMante _mantePrincipal)
        {
            var _extensionMante = base._Extension(_key, _mantePrincipal);

            _key = _key.ToLower().Trim();

            switch (_key)
            {
                case "letras":
                    // The new series extension receives the current _Importando value as its
                    // no-certification default.
                    _extensionMante = new gardenix.factucert.Negocio.Mantes.ManteExtLetrasFactuCert(_mantePrincipal);
                    ((gardenix.factucert.Negocio.Mantes.ManteExtLetrasFactuCert)_extensionMante)._No_Cert_Default = _Importando;
                    break;
                case "terminal":
                    _extensionMante = new ManteExtEmpresaDesarrolladora(_mantePrincipal);
                    break;
                case "prev_cob":
                    _extensionMante = new ManteExtPrevisionCobro(_mantePrincipal);
                    break;
                case "clientes":
                    _extensionMante = new ManteExtClientes(_mantePrincipal);
                    break;
                case "paises":
                    _extensionMante = new ManteExtPaises(_mantePrincipal);
                    break;
                case "cobroscaja":
                    _extensionMante = new ManteExtMovCaja(_mantePrincipal);
                    break;
            }
            return _extensionMante;
        }

        /// <summary>
        /// Report-level extensions. Unlike the maintenance overload, these depend on the company
        /// having certification active.
        /// </summary>
        public override object _Extension(string tcKey)
        {
            object _extensionResult = null;
            tcKey = tcKey.ToLower().Trim();
            // The "empresa" key always passes. For other keys, report-template edition mode
            // accepts activation now or activation scheduled for the future, while normal mode
            // needs activation now. When the check fails the method returns early and the base is
            // never consulted.
            if (tcKey != "empresa" && (!EW_GLOBAL._EdicionReportMantePlantillas ? !FactucertActivo() : !FactucertActivoPresenteOActivoAFuturo()))
            {
                // Inactive case. Invoice and delivery-note reports get an empty report extension
                // when a configuration object exists. Every other key returns null.
                if ((FACTUCERT._FactuCertConfig != null) && (tcKey == "facturaventa" || tcKey == "albaranventa"))
                {
                    _extensionResult = new ExtensionReportVacio();
                }
                return _extensionResult;
            }

            // The base extension is the fallback, and it is replaced only for the keys listed in
            // the switch.
            _extensionResult = base._Extension(tcKey);

            switch (tcKey)
            {
                case "extensioncriteriocaja":
                    _extensionResult = new ExtensionCriterioCaja();
                    break;
                case "facturaventa":
                    _extensionResult = new ExtensionFacturaVenta();
                    break;
                case "albaranventa":
                    _extensionResult = new ExtensionAlbaranVenta();
                    break;
                case "pedidoventa":
                    _extensionResult = new ExtensionPedidoVenta();
                    break;
                case "presupuestoventa":
                    _extensionResult = new ExtensionPresupuestoVenta();
                    break;
                case "depositoventa":
                    _extensionResult = new ExtensionDepositoVenta();
                    break;
                case "asientosfacturasventa":
                    _extensionResult = new ExtensionAsientosFacturasVenta();
                    break;
                case "asientos":
                    _extensionResult = new ExtensionAsientos();
                    break;
                case "cambioanchuracampos":
                    _extensionResult = new ExtensionCambioAnchuraCampos();
                    break;
                case "facturacompra":
                    _extensionResult = new ExtensionFacturaCompra();
                    break;
                case "extensionentregasfacturaimpresion":
                    _extensionResult = new ExtensionEntregasFacturaImpresion();
                    break;
                case "extensioneslotedocventa":
                    _extensionResult = new ExtensionAddonLoteDocVenta();
                    break;
                case "extensionesseriedocventa":
                    _extensionResult = new ExtensionAddonSerieDocVenta();
                    break;
            }

            return _extensionResult;
        }

        /// <summary>
        /// Series counters are always extended. The "entre_cl" extension is created only while
        /// certification is active, otherwise the method returns null.
        /// </summary>
        public override object _ExtensionManteTRel(string _key, IManteTRel _manteTRelPrincipal, int _ordenAddon)
        {
            object _extensionResult = null;
            _key = _key.ToLower().Trim();
            switch (_key)
            {
                case "series":
                    _extensionResult = new ContadoresSerie_ext(_manteTRelPrincipal, _ordenAddon);
                    break;
                case "entre_cl":
                    if (FactucertActivo())
                    {
                        _extensionResult = new entre_cl_ext(_manteTRelPrincipal, _ordenAddon);
                    }
                    break;
            }
            return _extensionResult;
        }

        [ExcludeFromCodeCoverage]
        public override void _BindForm(string _nombreForm, IFormBase _formBase)
        {
            // When no certification system is installed the method returns before anything else,
            // so _EnEntornoVisual also stays false.
            if (!FACTUCERT._ConsultarCertificacionInstaladaSistemas())
            {
                return;
            }

            // Several cases set _Nombre2 to "Facturación certificada" while they construct a
            // maintenance extension and then restore it. The saved value is what gets put back.
            string lcNombre2 = _Nombre2;
            base._BindForm(_nombreForm, _formBase);
            _EnEntornoVisual = true;

            // Generic hosts ("formmante", "formwizard") are resolved to the screen they show. For
            // example, a FormMante whose _Pantalla is "frmLetras" is handled under the name
            // "frmletras".
            _nombreForm = _nombreForm.ToLower().Trim();
            if (_nombreForm == "formmante" || _nombreForm == "formwizard")
            {
                _nombreForm = _formBase._Pantalla.ToLower().Trim();
            }

            // Series validation runs before the activation check. Third-party series on
            // non-excluded forms are therefore checked even for a company where certification is
            // not active.
            ValidacionesSeries(_nombreForm, _formBase);
            DefinirNombreMenuPagina();

            // The import wizard "asis_imp" is admitted under the VeriFactu system even when
            // certification is not active.
            List<string> lstFormsVeriFactu = new List<string> { "asis_imp" };
            bool lbFormVeriFactu = lstFormsVeriFactu.Contains(_nombreForm) && FunctionsFactuCert._SistemaVeriFactu();

            bool lbActivo;
            // These five forms are bound regardless of activation. Every other form needs
            // FactucertActivo.
            if (!new List<string> { "frmempresa", "frmletras", "frmconfterminal", "frmclientes", "frmcajas" }.Contains(_nombreForm))
            {
                lbActivo = FactucertActivo();
            }
            else
            {
                lbActivo = true;
            }

            // A form that is neither active nor the VeriFactu import wizard gets no extension.
            if (!lbActivo && !lbFormVeriFactu)
            {
                return;
            }

            switch (_nombreForm)
            {
                case "frmletras":
                case "letras":
                    _Nombre2 = "Facturación certificada";
                    new FormManteExtLetrasFactuCert((FormMante)_formBase, this);
                    _Nombre2 = lcNombre2;
                    break;
                case "frmcobroscaja":
                case "frmdatosmodificacionticket":
                case "frmcobroscajamultiples":
                    new frmEntregaFactuCert(_formBase);
                    break;
                case "frmcobrorapidotickets":
                    // This is a second check on top of lbActivo. The extension is attached only
                    // when FACTUCERT considers certified invoicing switched on.
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmCobroTicketsFactuCert(_formBase);
                    }
                    break;
                case "frmvales":
                    new frmValesFactuCert(_formBase);
                    break;
                case "frmcajas":
                    new frmCajasFactuCert(_formBase);
                    break;
                case "frmimpalb":
                    // The print extension is skipped for auto-invoice documents and for hosts that
                    // are not frmImpAlb.
                    frmImpAlb loImpAlb = _formBase as frmImpAlb;
                    if (loImpAlb != null && !(loImpAlb._GetDocumento is obveVanFraAutoFactura) && FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmImpAlbFactuCert(_formBase);
                    }
                    break;
                case "frmopcionesimpresion":
                    new frmOpcionesImpresionFactuCert(_formBase);
                    break;
                case "frmfacturacompracalculovencimientos":
                    new frmFacturaCompraCalculoVencimientosFactuCert(_formBase);
                    break;
                case "frmdocventatpv":
                    // The same GarantizarBajaBienComunicada call runs for the TPV, purchase
                    // invoice, customer and several document forms, and always before the form
                    // extension is built.
                    FACTUCERT.GarantizarBajaBienComunicada();
                    new frmDocVentaTpvFactuCert(_formBase);
                    break;
                case "frmdoccomprafactura":
                    FACTUCERT.GarantizarBajaBienComunicada();
                    new frmDocCompraFacturaFactuCert(_formBase);
                    break;
                case "frmdocvengiros":
                case "frmultimasventascliente":
                case "frmcomprobacioniva":
                case "frmcontado":
                    new frmDocumentosSoloLecturaFactuCert(_formBase);
                    break;
                case "frmmandatodoc":
                    new frmMandatoDocFactuCert(_formBase);
                    break;
                case "frmsiiadicionalesfra":
                    new frmSIIAdicionalesFraFactuCert(_formBase);
                    break;
                case "frmsiirectificaciones":
                    new frmSIIRectificacionesFactuCert(_formBase);
                    break;
                case "frmconfterminal":
                    _Nombre2 = "Facturación certificada";
                    new FormManteExtEmpresaDesarrolladora((FormMante)_formBase, this);
                    _Nombre2 = lcNombre2;
                    break;
                case "frmtraspasofactura":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmTraspasoFacturaFactuCert(_formBase);
                    }
                    break;
                case "frmtraspaso":
                    new frmTraspasoFactuCert(_formBase);
                    break;
                case "frmisvexportacion":
                    new frmIsvExportacionFactuCert(_formBase);
                    break;
                case "frmentregaspresupuesto":
                case "frmentregasalbaran":
                case "frmentregaspedido":
                    new frmEntregasDocumentosFactuCert(_formBase);
                    break;
                case "frmfintechasistente":
                    new frmFintechAsistenteFactuCert(_formBase);
                    break;
                case "frmimpfact":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmImpFactFactuCert(_formBase);
                    }
                    break;
                case "frmasientosduplicarventa":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmAsientosDuplicarVentaFactuCert(_formBase);
                    }
                    break;
                case "frmasientosfacturasventasgenerador":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmAsientosFacturasGeneradorFactuCert(_formBase);
                    }
                    break;
                case "frmasientospredefinidosgenerador":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmAsientosPredefinidosGeneradorFactuCert(_formBase);
                    }
                    break;
                case "frmasientosivarepercutido":
                    new frmAsientosIvaRepercutidoFactuCert(_formBase);
                    break;
                case "frmasientosivaexento":
                    new frmAsientosIvaExentoFactuCert(_formBase);
                    break;
                case "frmempresa":
                    new frmEmpresaFactuCert(_formBase);
                    break;
                case "frmtraspasotickets2facturas":
                    new frmTraspasoTickets2FacturasFactuCert(_formBase);
                    break;
                case "frmclientes":
                    FACTUCERT.GarantizarBajaBienComunicada();
                    new frmClientesFactuCert(_formBase);
                    _Nombre2 = "Facturación certificada";
                    new FormManteExtClientes((FormMante)_formBase, this);
                    _Nombre2 = lcNombre2;
                    break;
                case "frmeliminarfacturacioncuotas":
                    new frmEliminarFacturacionCuotasFactuCert(_formBase);
                    break;
                case "asis_imp":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        // The wizard's Activated and FormClosed events keep _Importando in step
                        // with the wizard's lifetime.
                        brinoria.ewbase.Forms.FormWizard loWizard = (brinoria.ewbase.Forms.FormWizard)_formBase;
                        loWizard.Activated += asis_imp_Activated;
                        loWizard.FormClosed += asis_imp_FormClosed;
                        new frmAsistenteImportacionFactuCert(_formBase);
                    }
                    break;
                case "frmnumerofactura":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmNumeroFacturaFactuCert(_formBase);
                    }
                    break;
                case "frmasientospredefinidossolicitartodo":
                    new frmAsientosPredefinidosSolicitarTodoFactuCert(_formBase);
                    break;
                case "frmasientos":
                    new frmAsientosFatuCert(_formBase);
                    break;
                case "frmasientosretencionsoportada":
                    new frmAsientosRetencionSoportadaFactuCert(_formBase);
                    break;
                case "frmprevisioncobromante":
                    new frmPrevisionCobroMante(_formBase);
                    break;
                case "frmfechafacturaventa":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmFechaFacturaVentaFactuCert(_formBase);
                    }
                    break;
                case "frmentradavales":
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    {
                        new frmEntradaValesFactuCert(_formBase);
                    }
                    break;
                case "frmseleccionarserierectificativa":
                    new frmSeleccionarSerieRectificativaFactuCert(_formBase);
                    break;
                case "formmodelocontainer":
                    new frmModeloContainerFactuCert(_formBase);
                    break;
                case "formlistadoresultados":
                    // Result-list forms are extended only when their listing type is
                    // RegistroImportaciones.
                    BinFormPantallaResultadosImportacionAsientos(_nombreForm, _formBase);
                    break;
                case "formlistado":
                    new frmFormProcesosFacturacionFactuCert(_formBase);
                    break;
                case "frmentregascuenta":
                    new frmEntregasCuentaFactuCert(_formBase);
                    break;
                case "frmpaises":
                    new frmPaisesFactuCert(_formBase);
                    break;
                // These four forms get no extension object, only the GarantizarBajaBienComunicada
                // call.
                case "frmcertifobra":
                case "frmdocventapresupuesto":
                case "frmdocventaped":
                case "frmdoccompraalbaran":
                    FACTUCERT.GarantizarBajaBienComunicada();
                    break;
            }
        }

        private void BinFormPantallaResultadosImportacionAsientos(string _nombreForm, IFormBase _formBase)
        {
            // The check compares the runtime type name of _Listado, not the type itself, so any
            // class named RegistroImportaciones matches.
            if (_formBase is FormListadoResultados && ((FormListadoResultados)_formBase)._Listado.GetType().Name == "RegistroImportaciones")
            {
                new frmListadoResultadosRegistroImportacionAsientos(_formBase);
            }
        }

        /// <summary>
        /// Browser column extenders are only added while certification is active. Any other table
        /// gets null.
        /// </summary>
        public override IBrowserColumnsExtender _BrowserColumnsExtender(string browsertabla, string sql)
        {
            IBrowserColumnsExtender loExtender = null;
            if (!FactucertActivo())
            {
                return loExtender;
            }

            switch (browsertabla.ToLower())
            {
                case "factuven":
                    loExtender = new FactuvenBrowserColumnsExtender();
                    break;
                case "c_albven":
                    // The tickets extender applies to C_ALBVEN only when the wc_modulo variable,
                    // trimmed and upper-cased, is TPV.
                    if (EW_GLOBAL._GetVariable("wc_modulo").ToString().Trim().ToUpper() == "TPV")
                    {
                        loExtender = new TicketsBrowserColumnsExtender();
                    }
                    break;
                case "autofactur":
                    loExtender = new AutofacturBrowserColumnsExtender();
                    break;
            }
            return loExtender;
        }

        /// <summary>
        /// Activated can fire many times, and each time it sets the flag again. Only FormClosed
        /// clears it.
        /// </summary>
        private void asis_imp_Activated(object sender, EventArgs e)
        {
            _Importando = true;
        }

        private void asis_imp_FormClosed(object sender, FormClosedEventArgs e)
        {
            _Importando = false;
        }

        /// <summary>
        /// Process filters depend on FACTUCERT considering certified invoicing active, not only on
        /// the active flag. Unknown process names get null.
        /// </summary>
        public override IFiltrosOpcionesProcesos _BindFormProceso(string tcNombreProceso)
        {
            IFiltrosOpcionesProcesos loFiltros = null;
            if (!SeConsideraActivadaFacturacionCertificada())
            {
                return null;
            }

            switch (tcNombreProceso.ToLower().Trim())
            {
                case "factuven":
                    loFiltros = new PersonalizacionFacturacionFactuCert();
                    break;
                case "facttick":
                    loFiltros = new FiltroOpcionesFacturacionTiquets();
                    break;
                case "repefac":
                    loFiltros = new PersonalizacionFacturacionRepeticionFactuCert();
                    break;
                case "tick2fact":
                    loFiltros = new FiltroOpcionesTraspasoTickets2Facturas();
                    break;
                case "factcuo":
                    loFiltros = new PersonalizacionFacturacionCuotasFactuCert();
                    break;
                case "dfactcuo":
                    loFiltros = new FiltroOpcionesEliminarFacturacionCuotas();
                    break;
                case "gendocpla":
                    loFiltros = new FiltroOpcionesGeneradorDocumentosVentas();
                    break;
            }
            return loFiltros;
        }

        public override void _BindListasPreviasDocumentos(IListasPreviasDocumento listasPreviasDocumento)
        {
            // When certification is not active the method returns before calling the base, so no
            // preview extension is added at all.
            if (!FactucertActivo())
            {
                return;
            }

            // The invoice and ticket preview extension is only added for territory codes 1 and 2.
            if (FACTUCERT._FactuCertConfig._Territorio == 2 || FACTUCERT._FactuCertConfig._Territorio == 1)
            {
                if (listasPreviasDocumento is brinoria.formul.UserControls.ListasPreviasDocsFacturaVenta || listasPreviasDocumento is brinoria.formul.UserControls.ListasPreviasDocsTicket)
                {
                    new ListaPreviaFacturaTicket_ext(listasPreviasDocumento);
                }
            }
            base._BindListasPreviasDocumentos(listasPreviasDocumento);
        }

        /// <summary>
        /// True when the installed systems include VeriFactu, whether alone or together with
        /// TicketBai.
        /// </summary>
        public bool _VerifactuInstalado()
        {
            if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.VeriFactu
                || FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBaiYVerifactu)
            {
                return true;
            }
            return false;
        }

        public void _RefrescarConfiguracionesTerritoriosFactucert()
        {
            FunctionsFactuCert._RefrescarConfiguracionesTerritoriosFactucert();
        }

        /// <summary>
        /// devuelve en int, el número de días restantes hasta
        /// que se consulte y se muestrue mensaje de addon de baja
        /// </summary>
        public int _ObtenerDiasBajaRestantes()
        {
            // Starts from a 30-day grace period and subtracts the whole days since _BajaFecha,
            // rounded by Convert.ToInt16. For example, a baja 12.4 days ago gives 30 - 12 = 18.
            // With no baja date the result is 30, and it goes negative once more than 30 days have
            // passed.
            int nDiasMuestraMensaje = 30;
            if (_BajaFecha != null && _BajaFecha != DateTime.MinValue)
            {
                int nDias = Convert.ToInt16((DateTime.Now - Convert.ToDateTime(_BajaFecha)).TotalDays);
                nDiasMuestraMensaje = nDiasMuestraMensaje - nDias;
            }
            return nDiasMuestraMensaje;
        }

        /// <summary>
        /// Uses reflection to find a public static, parameterless method of FunctionsFactuCert by
        /// exact name. It returns null when no such method exists or when the method returns void.
        /// Exceptions thrown by the method arrive wrapped in TargetInvocationException.
        /// </summary>
        public object _FunctionsFactuCert_Metod(string methodName)
        {
            Type type = typeof(FunctionsFactuCert);
            Type[] types = new Type[0];
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public, null, types, null);
            if (method != null)
            {
                return method.Invoke(null, null);
            }
            return null;
        }

        /// <summary>
        /// Same reflection lookup for a public static property of FunctionsFactuCert. It returns
        /// null when the name does not match.
        /// </summary>
        public object _FunctionsFactuCert_Property(string propertyName)
        {
            Type type = typeof(FunctionsFactuCert);
            PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Static | BindingFlags.Public);
            if (property != null)
            {
                return property.GetValue(null);
            }
            return null;
        }

        /// <summary>
        /// Builds and optionally shows the inactive-licence warning. Only the TicketBai article is
        /// checked. When TicketBai is not installed or is still valid, the method returns an empty
        /// string and shows nothing.
        /// </summary>
        public string _MostrarMensajeAddonBaja(string tcMensaje = "", int tnDias = -1, bool tlMostrarMensaje = true)
        {

            string tcTexto = "";
            string tsistemaBaja = "";

            if (FACTUCERT._ConsultarCertificacionInstaladaTicketBai() && SistemaFactucertDeBaja("ASF50TBAI"))
            {
                tsistemaBaja = "TicketBAI";
            }

            // Choosing the text: an explicit tcMensaje wins, tnDias = -1 gives the generic "update
            // now" text, and any other number gives the countdown. For example, tnDias = 7
            // produces "Dispone de 7 días...".
            if (!string.IsNullOrWhiteSpace(tsistemaBaja))
            {
                tcTexto = string.Format("La licencia para el Add-on de Facturación certificada: {0} está inactiva.", tsistemaBaja) + Environment.NewLine + Environment.NewLine;
                if (!string.IsNullOrWhiteSpace(tcMensaje))
                {
                    tcTexto += tcMensaje;
                }
                else if (tnDias == -1)
                {
                    tcTexto += "Actualícela en el menor tiempo posible para continuar certificando sus documentos, desde la Consola de administración/Licenciamiento, botón: Actualizar.";
                }
                else
                {
                    tcTexto += string.Format("Dispone de {0} días para actualizar su licencia. Pasado este periodo no podrá certificar sus documentos.", tnDias);
                }

                // The text is still returned when the dialog is suppressed, either by the caller
                // or by main_s50._External_Entry.
                if (tlMostrarMensaje && !main_s50._External_Entry)
                {
                    FUNCTIONS._MessageBox(tcTexto, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return tcTexto;
        }

        /// <summary>
        /// Starts the event-10 cycle for a company on the Requerido system that has no pending
        /// BajaNV. Nothing starts under external entry, when the system is unknown, or when
        /// certification is not active.
        /// </summary>
        public void InicializarTimerEventTen(bool _crearEvento10 = true)
        {
            // Closing first means a second call does not leave two timers. The close itself may
            // record an event 10 when _crearEvento10 is true.
            Cerrar_CertificationControlEventosAutomaticos(_crearEvento10);

            if (!main_s50._External_Entry)
            {
                if (_Sistema != null && FACTUCERT._FactuCertConfig._Activar)
                {
                    if (_Sistema == SistemasFacturacionCertificada.Requerido && !FACTUCERT._FactuCertConfig._BajaNV)
                    {
                        // At startup the company may not be assigned yet. The first event is then
                        // deferred to a one-shot _EmpresaAsignada handler instead of being
                        // recorded now.
                        if (EW_GLOBAL._Empresa == null)
                        {
                            _EmpresaAsignadaHandler = (sender, e) =>
                            {
                                Main_s50__EmpresaAsignada(sender, e, _crearEvento10);
                            };
                            main_s50._EmpresaAsignada += _EmpresaAsignadaHandler;
                        }
                        else
                        {
                            if (_crearEvento10)
                            {
                                crearEvento10();
                            }
                        }
                        //Iniciamos el timer
                        _CertificationControlEventosAutomaticos = new CertificationControlEventosAutomaticos();
                        // The timer is started in both branches. Its first tick comes after
                        // GetSegundosEspera seconds and records event 10 through
                        // ExecuteEventTen_Internal.
                        _CertificationControlEventosAutomaticos.Update(_CertificationControlEventosAutomaticos.GetSegundosEspera(), new Action(ExecuteEventTen_Internal));
                    }
                }
            }
        }
        private void Main_s50__EmpresaAsignada(object sender, EventArgs e, bool _crearEvento10)
        {
            // The handler removes itself before doing anything else, so it runs once per
            // subscription.
            if (_EmpresaAsignadaHandler != null)
            {
                main_s50._EmpresaAsignada -= _EmpresaAsignadaHandler;
                _EmpresaAsignadaHandler = null;
            }
            if (_crearEvento10)
            {
                crearEvento10();
            }
        }
        /// <summary>
        /// Does nothing under external entry or when no timer is running. Otherwise it records
        /// event 10 first, when requested, and then finalizes and drops the timer, so
        /// IniciarTimerSoloSiNoActivo sees it as stopped.
        /// </summary>
        public void Cerrar_CertificationControlEventosAutomaticos(bool _crearEvento10 = true)
        {
            if (!main_s50._External_Entry)
            {
                if (_CertificationControlEventosAutomaticos != null && _CertificationControlEventosAutomaticos.TimerActivo())
                {
                    if (_crearEvento10)
                    {
                        crearEvento10();
                    }
                    _CertificationControlEventosAutomaticos.Finalizar();
                    _CertificationControlEventosAutomaticos = null;
                }
            }
        }

        /// <summary>
        /// Restarts the cycle only when there is no timer or the existing one has stopped. A
        /// running timer is left untouched and no extra event is recorded.
        /// </summary>
        public void IniciarTimerSoloSiNoActivo(bool _crearEvento10 = true)
        {
            if (_CertificationControlEventosAutomaticos == null || !_CertificationControlEventosAutomaticos.TimerActivo())
            {
                InicializarTimerEventTen(_crearEvento10);
            }
        }

        /// <summary>
        /// Automatic move away from VeriFactu once its configured baja date has passed. It returns
        /// true when nothing applies or the change is applied, and false when a save fails or
        /// documents certified under VeriFactu still block the change. It shows messages in every
        /// outcome except the plain "nothing to do" case.
        /// </summary>
        private bool CambioSistemaVeriFactu()
        {
            bool tlAplicarCambio = true;
            string textoMensaje = string.Empty;

            // With no baja send date there is nothing to apply, and the method reports success.
            if (FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu == null)
            {
                return true;
            }

            bool lbObligadoEnvio = false;
            // Looks up the date from which the company type (derived from its CIF) must send to
            // production. If the baja send date is on or after that date, the company counts as
            // obliged.
            DateTime? ldFechaObligado = FunctionsExtraidasAddons._ObtenerFechaObligadoEnvioAPROenVerifactu(FunctionsExtraidasAddons._ObtenerTipoEmpresaPorCif(FunctionsExtraidasAddons._ObtenerCifEmpresa()));
            if (ldFechaObligado.HasValue)
            {
                lbObligadoEnvio = Convert.ToDateTime(FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu).Date >= Convert.ToDateTime(ldFechaObligado).Date;
            }

            // An obliged company only changes once the calendar year is past the baja year. For
            // example, a baja in year N applies from the first day of N+1. A company that is not
            // obliged changes on the first day after the baja date itself.
            bool lbFechaSuperada = lbObligadoEnvio
                ? DateTime.Today.Year > Convert.ToDateTime(FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu).Year
                : DateTime.Today.Date > Convert.ToDateTime(FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu).Date;
            // All three conditions must hold: the baja is configured with both alta and baja
            // dates, the date test passes, and the baja submissions were sent correctly for this
            // company.
            bool lbEnviosBajaCorrectos = FACTUCERT._enviosBaja._EnviosBajaCorrecto(FACTUCERT._FactuCertConfig._Empresa);
            bool lbBajaConfigurada = FACTUCERT._FactuCertConfig._Baja && FACTUCERT._FactuCertConfig._Fec_Alta_Verifactu != null && FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu != null;

            if (lbBajaConfigurada && lbFechaSuperada && lbEnviosBajaCorrectos)
            {
                List<DB.QueryParams> parametros = new List<DB.QueryParams>();
                string whereSistema = string.Empty;
                string whereTipoCert = string.Empty;
                string whereEmpresa = string.Empty;

                //Antes de cambiar, los registros tienen que estar enviados a la AEAT
                List<string> tablasCertificables = new List<string> { "FCFACTUVEN", "FCTICKETS", "ANFACTUVEN", "MODOCERT" };
                DataTable dtConsulta = new DataTable();
                // The same three parameters (empresa, sistema "2", tipo_cert "2") are reused for
                // every table queried below.
                parametros.Add(new DB.QueryParams("@sistema", "2", System.Data.SqlDbType.Char));
                whereSistema = "sistema = @sistema";
                parametros.Add(new DB.QueryParams("@tipo_cert", "2", System.Data.SqlDbType.Char));
                whereTipoCert = "tipo_cert = @tipo_cert";
                parametros.Add(new DB.QueryParams("@empresa", FACTUCERT._FactuCertConfig._Empresa, System.Data.SqlDbType.Char));
                whereEmpresa = "empresa = @empresa";
                bool compruebaDocCertificados = true;
                bool hayDocCertificadosAEAT = false;

                foreach (string item in tablasCertificables)
                {
                    string tcAliasAddOn = "";
                    // The add-on database alias is looked up by upper-cased add-on name and
                    // stripped of brackets and the ".dbo." suffix, so it can be passed to the
                    // table and column existence checks.
                    DB._oAliasDB.TryGetValue(FACTUCERT._NombreAddOn.Trim().ToUpper(), out tcAliasAddOn);
                    tcAliasAddOn = tcAliasAddOn.Replace("[", "").Replace("].dbo.", "");
                    // Tables that are missing, or that have no TIPO_CERT column, are skipped
                    // instead of failing the query.
                    if (DB.SQLExisteTabla(item, tcAliasAddOn) && DB.SQLExisteCampo(tcAliasAddOn, item, "TIPO_CERT"))
                    {
                        DB.SQLExecParams("SELECT * FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, item) + @"
                                        WHERE " + whereEmpresa + " AND " + whereSistema + " AND " + whereTipoCert, out dtConsulta, parametros, 0);

                        if (dtConsulta != null && dtConsulta.Rows.Count > 0)
                        {
                            hayDocCertificadosAEAT = true;
                            // A single row in estado 1 or 2 in any table stops the scan and blocks
                            // the change. Rows in any other state let the scan continue.
                            compruebaDocCertificados = dtConsulta.AsEnumerable().All(fila =>
                            {
                                int lnEstado = Convert.ToInt32(fila["estado"]);
                                return lnEstado != 1 && lnEstado != 2;
                            });
                            if (!compruebaDocCertificados)
                                break;
                        }
                    }
                }

                // The change goes ahead when no matching rows exist at all, or when every matching
                // row is in a state other than 1 or 2.
                if (!hayDocCertificadosAEAT || compruebaDocCertificados)
                {
                    // _NSistema holds the target system chosen for after the baja. Only the three
                    // cases below do anything, and any other value leaves the configuration as it
                    // is and returns true.
                    switch (FACTUCERT._FactuCertConfig._NSistema)
                    {
                        case (int)SistemasFacturacionCertificada.Requerido:
                            // The change is saved in two steps. The first switches the system and
                            // sets the new alta date. The second clears the baja fields. After
                            // each failed save the fields changed in that step are put back and
                            // the method returns false.
                            FACTUCERT._FactuCertConfig._LinkForm = false;
                            int lnSistemaOld = FACTUCERT._FactuCertConfig._Sistema;
                            DateTime? ldFechaAltaVerifactu = FACTUCERT._FactuCertConfig._Fec_Alta_Verifactu;
                            bool lbBajaOld = FACTUCERT._FactuCertConfig._Baja;
                            FACTUCERT._FactuCertConfig._Sistema = (int)SistemasFacturacionCertificada.Requerido;
                            // The new alta date is the day after the VeriFactu baja date. For
                            // example, a baja on day D gives an alta on D+1.
                            FACTUCERT._FactuCertConfig._Fec_Alta_Verifactu = Convert.ToDateTime(FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu?.AddDays(1));
                            FACTUCERT._FactuCertConfig._Baja = false;
                            FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu = null;
                            FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu = null;
                            FACTUCERT._FactuCertConfig._Error_Message = string.Empty;
                            tlAplicarCambio = FACTUCERT._FactuCertConfig._Save();
                            if (!tlAplicarCambio)
                            {
                                //Restaura los valores anteriores para evitar datos inconsistentes
                                FACTUCERT._FactuCertConfig._Sistema = lnSistemaOld;
                                FACTUCERT._FactuCertConfig._Fec_Alta_Verifactu = ldFechaAltaVerifactu;
                                FACTUCERT._FactuCertConfig._Baja = lbBajaOld;

                                textoMensaje = string.Empty;
                                if (!string.IsNullOrEmpty(FACTUCERT._FactuCertConfig._Error_Message))
                                {
                                    textoMensaje = FACTUCERT._FactuCertConfig._Error_Message;
                                }
                                else
                                {
                                    textoMensaje = "Error al guardar la configuración del sistema de certificación.";
                                }

                                FUNCTIONS._MessageBox(textoMensaje, "Cambio automático de sistema", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }

                            // Second step: the values are snapshotted after the first save and
                            // then _NSistema, the reason text and both baja dates are cleared.
                            int lnNSistemaOld = FACTUCERT._FactuCertConfig._NSistema;
                            string lcMotivoNoFuOld = FACTUCERT._FactuCertConfig._MotivoNoFu;
                            DateTime? ldFecBajaVerifactuOld = FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu;
                            DateTime? ldFecEnvioBajaOld = FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu;

                            FACTUCERT._FactuCertConfig._NSistema = 0;
                            FACTUCERT._FactuCertConfig._MotivoNoFu = string.Empty;
                            FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu = null;
                            FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu = null;
                            FACTUCERT._FactuCertConfig._Error_Message = string.Empty;
                            tlAplicarCambio = FACTUCERT._FactuCertConfig._Save();
                            if (!tlAplicarCambio)
                            {
                                //Restaura los valores anteriores para evitar datos inconsistentes
                                FACTUCERT._FactuCertConfig._NSistema = lnNSistemaOld;
                                FACTUCERT._FactuCertConfig._MotivoNoFu = lcMotivoNoFuOld;
                                FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu = ldFecBajaVerifactuOld;
                                FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu = ldFecEnvioBajaOld;

                                textoMensaje = string.Empty;
                                if (!string.IsNullOrEmpty(FACTUCERT._FactuCertConfig._Error_Message))
                                {
                                    textoMensaje = FACTUCERT._FactuCertConfig._Error_Message;
                                }
                                else
                                {
                                    textoMensaje = "Error al guardar la configuración del sistema de certificación.";
                                }

                                FUNCTIONS._MessageBox(textoMensaje, "Cambio automático de sistema", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }

                            // Once both saves succeed, the company is marked as not obliged, a
                            // type-02 event and an event 10 are recorded, and the stored baja
                            // submissions are removed.
                            FACTUCERT.MarcarEmpresaNoObligada();

                            //Empresa cambia a NO VERIFACTU
                            GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item02, new Dictionary<string, object>(), FACTUCERT._FactuCertConfig._Empresa);
                            crearEvento10();

                            FACTUCERT._enviosBaja._EnviosBajaEliminar(FACTUCERT._FactuCertConfig);

                            FUNCTIONS._MessageBox("Se ha realizado la baja del sistema de certificación: " + _TituloVeriFactu + ". " + Environment.NewLine +
                                                    "A partir de este momento la certificación de documentos se va a realizar según el sistema " + _TituloTBaiVeriFactu + ". " + Environment.NewLine +
                                                    "Los documentos no se enviarán automáticamente a la AEAT, quedan disponibles para el envío si son requeridos y se realizará el registro de eventos del estado del sistema informático.",
                                                    "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        // Target SII: the SII configuration is only updated when the company is
                        // not already SII. Any exception ends the case silently, and the method
                        // still returns true.
                        case (int)NuevoSistema_Baja.SII:
                            try
                            {
                                Empresa oEmpresa = EW_GLOBAL._Empresa;
                                if (!oEmpresa._SII)
                                {
                                    FunctionsFactuCert._UpdateSII_ModConfi();

                                    FUNCTIONS._MessageBox("Se ha realizado la baja del sistema de certificación: " + _TituloVeriFactu + "." + Environment.NewLine +
                                                            "A partir de este momento la empresa estará configurada como Empresa acogida al SII.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            catch (Exception)
                            {
                            }
                            break;
                        // Target "no obligado": acts only when the company is not already flagged
                        // _NoObligada. Exceptions are swallowed in the same way as the SII case.
                        case (int)NuevoSistema_Baja.NoObligado:
                            try
                            {
                                Empresa oEmpresa = EW_GLOBAL._Empresa;
                                if (!oEmpresa._NoObligada)
                                {
                                    FACTUCERT.MarcarEmpresaObligada();

                                    FUNCTIONS._MessageBox("Se ha realizado la baja del sistema de certificación: " + _TituloVeriFactu + "." + Environment.NewLine +
                                                            "A partir de este momento la empresa estará configurada como No Obligada.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            catch (Exception)
                            {
                            }
                            break;
                    }
                }
                else
                {
                    //Si hay documentos certificados sin enviar, no se puede hacer el cambio
                    FUNCTIONS._MessageBox("No ha sido posible cambiar el sistema de certificación a " + _TituloVeriFactu + "." + Environment.NewLine +
                    "Tiene documentos certificados en VERI*FACTU que aún no se han enviado a la AEAT." + Environment.NewLine +
                    "Puede realizar el envío de dichos documentos desde: Facturación/Registros de facturación." + Environment.NewLine +
                    "Una vez enviados podrá cambiar al sistema: " + _TituloTBaiVeriFactu + ".", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Blocked case: documents in estado 1 or 2 remain, so the configuration is
                    // left unchanged and false is returned.
                    tlAplicarCambio = false;
                }
            }
            return tlAplicarCambio;
        }

        /// <summary>
        /// Automatic move from the non-VeriFactu (Requerido) system to its configured target once
        /// the BajaNV date has passed. It mirrors CambioSistemaVeriFactu with a two-step save and
        /// rollback, but it does not check pending documents first.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool CambioSistemaNOVeriFactu()
        {
            bool tlAplicarCambio = true;
            string textoMensaje = string.Empty;
            List<DB.QueryParams> parametros = new List<DB.QueryParams>();
            string whereSistema = string.Empty;
            string whereTipoCert = string.Empty;
            string whereEstado = string.Empty;
            string whereEmpresa = string.Empty;

            // The change applies from the day after _Fec_Baja_NV. On the baja day itself nothing
            // happens.
            if (FACTUCERT._FactuCertConfig._BajaNV && FACTUCERT._FactuCertConfig._Fec_Baja_NV != null && DateTime.Today > Convert.ToDateTime(FACTUCERT._FactuCertConfig._Fec_Baja_NV))
            {
                switch (FACTUCERT._FactuCertConfig._NSistema)
                {
                    case (int)SistemasFacturacionCertificada.VeriFactu:
                        FACTUCERT._FactuCertConfig._LinkForm = false;
                        int lnSistemaOld = FACTUCERT._FactuCertConfig._Sistema;
                        DateTime? ldFechaAltaVerifactu = FACTUCERT._FactuCertConfig._Fec_Alta_Verifactu;
                        bool lbBajaNVOld = FACTUCERT._FactuCertConfig._BajaNV;
                        FACTUCERT._FactuCertConfig._Sistema = (int)SistemasFacturacionCertificada.VeriFactu;
                        // For the VeriFactu target the alta date becomes the current date and
                        // time, not a date derived from the baja.
                        FACTUCERT._FactuCertConfig._Fec_Alta_Verifactu = DateTime.Now;
                        FACTUCERT._FactuCertConfig._BajaNV = false;
                        FACTUCERT._FactuCertConfig._Error_Message = string.Empty;
                        tlAplicarCambio = FACTUCERT._FactuCertConfig._Save();
                        if (!tlAplicarCambio)
                        {
                            //Restaura los valores anteriores para evitar datos inconsistentes
                            FACTUCERT._FactuCertConfig._Sistema = lnSistemaOld;
                            FACTUCERT._FactuCertConfig._Fec_Alta_Verifactu = ldFechaAltaVerifactu;
                            FACTUCERT._FactuCertConfig._BajaNV = lbBajaNVOld;

                            textoMensaje = string.Empty;
                            if (!string.IsNullOrEmpty(FACTUCERT._FactuCertConfig._Error_Message))
                            {
                                textoMensaje = FACTUCERT._FactuCertConfig._Error_Message;
                            }
                            else
                            {
                                textoMensaje = "Error al guardar la configuración del sistema de certificación.";
                            }

                            FUNCTIONS._MessageBox(textoMensaje, "Cambio automático de sistema", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // Second step: these values are snapshotted so they can be put back if
                        // clearing the baja fields fails to save.
                        DateTime? ldFecTmpBajaNv = FACTUCERT._FactuCertConfig._Fec_Baja_NV;
                        DateTime? ldFecTmpEnvioBaja = FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu;
                        int lnSistemaVerifactuOld = FACTUCERT._FactuCertConfig._NSistema;
                        string lcMotivoNoFuOld = FACTUCERT._FactuCertConfig._MotivoNoFu;

                        FACTUCERT._FactuCertConfig._NSistema = 0;
                        FACTUCERT._FactuCertConfig._MotivoNoFu = string.Empty;
                        FACTUCERT._FactuCertConfig._Fec_Baja_NV = null;
                        FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu = null;
                        FACTUCERT._FactuCertConfig._Error_Message = string.Empty;
                        tlAplicarCambio = FACTUCERT._FactuCertConfig._Save();
                        if (!tlAplicarCambio)
                        {
                            //Restaura los valores anteriores para evitar datos inconsistentes
                            FACTUCERT._FactuCertConfig._NSistema = lnSistemaVerifactuOld;
                            FACTUCERT._FactuCertConfig._MotivoNoFu = lcMotivoNoFuOld;
                            FACTUCERT._FactuCertConfig._Fec_Baja_NV = ldFecTmpBajaNv;
                            FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu = ldFecTmpEnvioBaja;

                            textoMensaje = string.Empty;
                            if (!string.IsNullOrEmpty(FACTUCERT._FactuCertConfig._Error_Message))
                            {
                                textoMensaje = FACTUCERT._FactuCertConfig._Error_Message;
                            }
                            else
                            {
                                textoMensaje = "Error al guardar la configuración del sistema de certificación.";
                            }

                            FUNCTIONS._MessageBox(textoMensaje, "Cambio automático de sistema", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // After both saves, a type-01 event and an event 10 are recorded before
                        // the stored documents are moved.
                        GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item01, new Dictionary<string, object>(), FACTUCERT._FactuCertConfig._Empresa);
                        crearEvento10();

                        // The update below changes rows with estado "0" and tipo_cert "1" for this
                        // company to sistema "2", in each certifiable table that has a TIPO_CERT
                        // column. The text "sistema = @sistema" serves as the SET clause.
                        parametros.Add(new DB.QueryParams("@estado", "0", System.Data.SqlDbType.Char));
                        whereEstado = "estado = @estado";
                        parametros.Add(new DB.QueryParams("@tipo_cert", "1", System.Data.SqlDbType.Char));
                        whereTipoCert = "tipo_cert = @tipo_cert";
                        parametros.Add(new DB.QueryParams("@empresa", FACTUCERT._FactuCertConfig._Empresa, System.Data.SqlDbType.Char));
                        whereEmpresa = "empresa = @empresa";
                        parametros.Add(new DB.QueryParams("@sistema", "2", System.Data.SqlDbType.Char));
                        whereSistema = "sistema = @sistema";

                        List<string> tablasCertificables = new List<string> { "FCFACTUVEN", "FCTICKETS", "ANFACTUVEN", "MODOCERT" };
                        foreach (string item in tablasCertificables)
                        {
                            string tcAliasAddOn = "";
                            DB._oAliasDB.TryGetValue(FACTUCERT._NombreAddOn.Trim().ToUpper(), out tcAliasAddOn);
                            tcAliasAddOn = tcAliasAddOn.Replace("[", "").Replace("].dbo.", "");
                            if (DB.SQLExisteTabla(item, tcAliasAddOn) && DB.SQLExisteCampo(tcAliasAddOn, item, "TIPO_CERT"))
                            {
                                DB.SQLExecParams("UPDATE " + DB.SQLDatabase(tcAliasAddOn, item) + @" 
                                                SET " + whereSistema + @"        
                                                WHERE " + whereEmpresa + " AND " + whereTipoCert + " AND " + whereEstado, parametros);
                            }
                        }

                        FACTUCERT.MarcarEmpresaNoObligada();
                        FUNCTIONS._MessageBox("Se ha realizado la baja del sistema de certificación: " + _TituloTBaiVeriFactu + ". " + Environment.NewLine +
                                                "A partir de este momento la certificación de documentos se va a realizar según el sistema " + _TituloVeriFactu + ". " + Environment.NewLine +
                                                "Los documentos se enviarán automáticamente a la AEAT.",
                                                "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    // Both the SII and "no obligado" targets also record a type-01 event and an
                    // event 10. Exceptions inside them are swallowed and the method returns true.
                    case (int)NuevoSistema_Baja.SII:
                        try
                        {
                            Empresa oEmpresa = EW_GLOBAL._Empresa;
                            if (!oEmpresa._SII)
                            {
                                FunctionsFactuCert._UpdateSII_ModConfi();
                                GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item01, new Dictionary<string, object>(), FACTUCERT._FactuCertConfig._Empresa);
                                crearEvento10();
                                FUNCTIONS._MessageBox("Baja del sistema de certificación: " + _TituloTBaiVeriFactu + "." + Environment.NewLine + "A partir de este momento la empresa estará acogida al SII.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case (int)NuevoSistema_Baja.NoObligado:
                        try
                        {
                            Empresa oEmpresa = EW_GLOBAL._Empresa;
                            if (!oEmpresa._NoObligada)
                            {
                                GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item01, new Dictionary<string, object>(), FACTUCERT._FactuCertConfig._Empresa);
                                crearEvento10();

                                FACTUCERT.MarcarEmpresaObligada();
                                FUNCTIONS._MessageBox("Baja del sistema de certificación: " + _TituloTBaiVeriFactu + "." + Environment.NewLine +
                                                    "A partir de este momento la empresa estará configurada como No Obligada.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        break;
                }
            }
            return tlAplicarCambio;
        }

        /// <summary>
        /// Turns a VeriFactu activation scheduled for the future into a present activation once its
        /// alta date has arrived. It always returns true. The outcome of
        /// _CambioFactucertActivadoAFuturoActivarAReal is discarded.
        /// </summary>
        private bool ctrlVerifactuCambioFactucertActivadoAFuturoAActivadoPresente()
        {
            if (main_s50._External_Entry)
            {
                return true;
            }

            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu && !FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._ActivarAFuturo)
            {
                // The comparison uses today's date, so the switch happens on the alta day itself.
                if (DateTime.Today.Date >= FACTUCERT._FactuCertConfig._Fec_Alta)
                {
                    bool lbOk;
                    string lcMensaje;
                    FunctionsFactuCert._CambioFactucertActivadoAFuturoActivarAReal(out lbOk, out lcMensaje);
                }
            }
            return true;
        }

        private bool SistemaFactucertDeBaja(string tcArticuloSagelic)
        {
            bool lbEsBaja = false;
            // The VeriFactu article is never treated as being in baja.
            if (!string.IsNullOrWhiteSpace(tcArticuloSagelic) && tcArticuloSagelic == "ASF50VERIFACTU") return false;

            Modulo oSAF = null;

            if (LICENCIAS._Modulos.ContainsKey("FACTUCERT"))
            {
                oSAF = LICENCIAS._Modulos["FACTUCERT"];
            }

            // When the FACTUCERT module is absent from the licences, nothing is in baja.
            if (oSAF == null) return false; //Si no está configurado el addon

            // The article is in baja when the module's own product is not valid. Otherwise the
            // first related add-on is checked. Related add-ons after index 0 are never checked.
            if (oSAF._ProductoSagelic == tcArticuloSagelic)
            {
                lbEsBaja = !oSAF._Vigente;
            }
            else if (oSAF._AddonsRelacionados != null && oSAF._AddonsRelacionados.Count > 0 && oSAF._AddonsRelacionados[0]._ProductoSagelic == tcArticuloSagelic)
            {
                lbEsBaja = !oSAF._AddonsRelacionados[0]._Vigente;
            }
            return lbEsBaja;
        }

        /// <summary>
        /// Serialises invoice posting between sessions through the Enfactu timestamp in CFG_ADDON.
        /// It only acts when posting an invoice with an addition operation and _Enc_Disp off, and
        /// returns true in every other case.
        /// </summary>
        private bool PuedoFacturar(string tcEmpresa, bool tlContabilizarfactura, eTipoOperacion teOperacion)
        {
            if (tlContabilizarfactura && teOperacion == eTipoOperacion.Suma && !FACTUCERT._FactuCertConfig._Enc_Disp)
            {
                // The global variable is cleared while waiting and set to true only after this
                // session has written its own timestamp.
                EW_GLOBAL.ValorEnClave_VarGlob("wl_BloqueoFacturaCertificacion", false);
                bool llOk = true;
                DataTable dtConfig = new DataTable();
                string lcSql = "Select Enfactu From " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "cfg_addon") + " Where empresa = " + DB.SQLString(tcEmpresa);
                int lnIntentos = 0;
                // Polls at most 251 times. Each poll that finds a stamp less than 5 minutes old
                // waits 500 ms while pumping messages, which adds up to about two minutes. A
                // failed query, a missing row or an empty Enfactu counts as free.
                do
                {
                    dtConfig.Clear();
                    llOk = true;
                    if (DB.SQLExec(lcSql, out dtConfig) && dtConfig.Rows.Count > 0)
                    {
                        DateTime? ldEnFactu = null;
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(dtConfig.Rows[0]["enfactu"])))
                        {
                            ldEnFactu = Convert.ToDateTime(dtConfig.Rows[0]["enfactu"]);
                        }

                        if (ldEnFactu.HasValue)
                        {
                            if ((DB.SQLGetDateTime() - Convert.ToDateTime(ldEnFactu)).TotalMinutes < 5)
                            {
                                Application.DoEvents();
                                Thread.Sleep(500);
                                llOk = false;
                            }
                        }
                    }
                    lnIntentos++;
                } while (!llOk && lnIntentos <= 250);

                // Once the stamp is free, it is overwritten with the server's current time. If all
                // attempts run out, false is returned and the stamp is left alone.
                if (llOk)
                {
                    lcSql = "UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "cfg_addon") + " SET Enfactu = " + DB.SQLString(DB.SQLGetDateTime()) + " Where empresa = " + DB.SQLString(tcEmpresa);
                    llOk = DB.SQLExec(lcSql);
                    EW_GLOBAL.ValorEnClave_VarGlob("wl_BloqueoFacturaCertificacion", true);
                }
                return llOk;
            }
            return true;
        }

        /// <summary>
        /// True only when a configuration is loaded and its _Activar flag is set.
        /// </summary>
        public bool FactucertActivo()
        {
            if (FACTUCERT._FactuCertConfig == null || !FACTUCERT._FactuCertConfig._Activar)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Also accepts activation scheduled for the future, which _Extension uses in
        /// report-template edition mode.
        /// </summary>
        public bool FactucertActivoPresenteOActivoAFuturo()
        {
            if (FACTUCERT._FactuCertConfig == null || (!FACTUCERT._FactuCertConfig._Activar && !FACTUCERT._FactuCertConfig._ActivarAFuturo))
            {
                return false;
            }
            return true;
        }

        public override bool _Load()
        {
            bool ok = false;
            // TicketBai is the default article. It is changed below only when the company's system
            // is VeriFactu or Requerido.
            _ArticuloSage = "ASF50TBAI";

            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons("CERTIFICACION");
            // When neither article is recorded under CERTIFICACION, the method first tries the
            // silent VeriFactu install. That install needs at least one non-SII company and the
            // flavour check to pass.
            if (toDictAddons.Count == 0 || (!toDictAddons.ContainsKey("ASF50TBAI") && !toDictAddons.ContainsKey("ASF50VERIFACTU")))
            {
                ok = UpdateAddonVeriFactu();
            }

            //certificacion sin instalar
            if (toDictAddons.Count == 0 && !ok)
            {
                // With nothing recorded and the automatic install not done, TicketBai is
                // registered only while its licence is not in baja.
                if (_ArticuloSage == "ASF50TBAI" && !SistemaFactucertDeBaja("ASF50TBAI"))
                {
                    InstalarAddon(TipoExecute.After);
                }
            }
            else
            {
                //Si VERIFACTU está instalado siempre se quitará TBAI.
                if (_Sistema == SistemasFacturacionCertificada.VeriFactu || _Sistema == SistemasFacturacionCertificada.Requerido)
                {
                    // ASF50VERIFACTU becomes the current article so that the baja lookups and card
                    // state below refer to it.
                    _ArticuloSage = "ASF50VERIFACTU";
                }
            }
            // Order matters: baja state is reconciled first, then read into _dBajaFecha for the
            // current article, then the inactive-licence warning is shown, and only after that are
            // menus, flavours, installed state and the terminal record checked. The method always
            // returns true.
            ComprobarAltaAddons();

            //Consultar fecha de baja de addons en tabla variables
            ConsultarBajaFechaTablaVariable();

            _MostrarMensajeAddonBaja("", -1, true);

            DefinirNombreMenuPagina();
            CheckAddonsSabores();
            CheckAddonsInstalados();

            ComprobarTerminal();
            return true;
        }

        /// <summary>
        /// Nothing in this method runs while a restoration is in progress
        /// (wl_ejecutandorestauracion), except the base call at the end.
        /// </summary>
        public override void _CambioEmpresa(TipoExecute tcExecute, string tcEmpresaAnt, string tcEmpresaActual)
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejecutandorestauracion", false)))
            {
                if (tcExecute == TipoExecute.Before)
                {
                    // Before leaving a company: pending submissions are offered or reported, the
                    // event timer is closed (recording a last event 10), both incidence flags are
                    // cleared, and the banner is re-evaluated.
                    ValidateEnviosPendientes("Empresa");
                    Cerrar_CertificationControlEventosAutomaticos();

                    ICertificationDA certificationDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<ICertificationDA>();

                    certificationDA.SetIncidencia(false, Incidencia.Envio);
                    certificationDA.SetIncidencia(false, Incidencia.Respuesta);

                    FunctionsFactuCert.EvaluarBanner();
                }
                else if (tcExecute == TipoExecute.After)
                {
                    DefinirNombreMenuPagina();

                    // After entering the company: the timer is restarted for the new company, a
                    // future activation is promoted if it is due, pending documents are
                    // force-sent, and the automatic system change is attempted.
                    InicializarTimerEventTen();

                    ctrlVerifactuCambioFactucertActivadoAFuturoAActivadoPresente();

                    // A forced massive send runs synchronously here only while the new company has
                    // certification active. The EnviosForzados flag is set only for the length of
                    // the call.
                    if (FACTUCERT._FactuCertConfig._Activar)
                    {
                        CertificationControler.Instance.Methods.EnviosForzados = true;
                        CertificationControler.Instance.Methods.ExecuteMassiveSend(true);
                        CertificationControler.Instance.Methods.EnviosForzados = false;
                    }

                    // _CambioAutomatico does nothing unless _ComprobarCambioAutomatico is true,
                    // and it clears the flag itself. Setting the flag around the call limits the
                    // check to this hook.
                    bool lbCambio = true;
                    FACTUCERT._ComprobarCambioAutomatico = true;
                    _CambioAutomatico(ref lbCambio);
                    FACTUCERT._ComprobarCambioAutomatico = false;
                }
            }
            base._CambioEmpresa(tcExecute, tcEmpresaAnt, tcEmpresaActual);
        }

        public override void _CambioEjercicio(TipoExecute tcExecute, string tcEjerAnt, string tcEjerActual)
        {
            // The pending-submissions check on the Before phase runs even during a restoration,
            // unlike the rest of this method.
            if (tcExecute == TipoExecute.Before)
            {
                ValidateEnviosPendientes("Ejercicio");
            }

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejecutandorestauracion", false)))
            {
                if (tcExecute == TipoExecute.After)
                {
                    DefinirNombreMenuPagina();
                    InicializarTimerEventTen();
                    ctrlVerifactuCambioFactucertActivadoAFuturoAActivadoPresente();

                    bool lbCambio = true;
                    FACTUCERT._ComprobarCambioAutomatico = true;
                    _CambioAutomatico(ref lbCambio);
                    FACTUCERT._ComprobarCambioAutomatico = false;
                }
            }
            base._CambioEjercicio(tcExecute, tcEjerAnt, tcEjerActual);
        }

        public override void _CambioGrupo(TipoExecute tcExecute, string tcGrupoAnt, string tcGrupoActual)
        {
            if (tcExecute == TipoExecute.Before)
            {
                // Before the group changes, both incidence flags are cleared and the banner is
                // re-evaluated, as in the company change.
                ICertificationDA certificationDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<ICertificationDA>();
                certificationDA.SetIncidencia(false, Incidencia.Envio);
                certificationDA.SetIncidencia(false, Incidencia.Respuesta);

                FunctionsFactuCert.EvaluarBanner();
            }

            if (tcExecute == TipoExecute.After)
            {
                // After the group changes, the three cached series lists are set to null so they
                // no longer hold the previous group's series.
                FACTUCERT._SeriesNoCertificadas = null;
                FACTUCERT._SeriesCertificadasTercerosEnviada = null;
                FACTUCERT._SeriesCertificadasTercerosNoEnviada = null;
            }

            base._CambioGrupo(tcExecute, tcGrupoAnt, tcGrupoActual);
        }

        public override bool _Unload()
        {
            ValidateEnviosPendientes("Salir");
            // A final event 10 is recorded only for a Requerido company without a pending BajaNV.
            // Other systems close the timer without recording one.
            Cerrar_CertificationControlEventosAutomaticos(FACTUCERT._FactuCertConfig._SistemaCertificacionRequerido && !FACTUCERT._FactuCertConfig._BajaNV);
            return base._Unload();
        }

        /// <summary>
        /// Warns about certified documents that could not be sent, naming each company once. It
        /// returns true when the warning was shown.
        /// </summary>
        private bool DocumentosPendientes()
        {
            bool lsw = false;
            //esperar que esté factucert activo
            if (FactucertActivo() && _EnEntornoVisual)
            {
                DataTable dtDocs = FACTUCERT._NumDocumentosCertificadosPendientesEnvioDataTable();
                if (dtDocs.Rows.Count > 0)
                {
                    string lvEmpresas = "";
                    string lvComa = "";
                    foreach (DataRow dr in dtDocs.Rows)
                    {
                        // Duplicates are detected by a substring search on the text built so far.
                        // For example, rows 001, 002, 001 give "las empresas 001, 002", and a
                        // single company gives "la empresa 001".
                        if (!lvEmpresas.Contains(dr["empresa"].ToString()))
                        {
                            if (!string.IsNullOrWhiteSpace(lvEmpresas))
                            {
                                lvComa = ", ";
                            }
                            lvEmpresas = lvEmpresas + lvComa + dr["empresa"].ToString();
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(lvComa))
                    {
                        lvEmpresas = "las empresas " + lvEmpresas;
                    }
                    else
                    {
                        lvEmpresas = "la empresa " + lvEmpresas;
                    }
                    lsw = true;
                    FUNCTIONS._MessageBox("Existen documentos certificados en " + lvEmpresas + " que no se han podido enviar automáticamente. Revise los mismos.", _Nombre2);
                }
            }
            return lsw;
        }

        /// <summary>
        /// Offers or announces the sending of pending certified documents when leaving a company or
        /// exercise or closing the application. It returns true when pending documents exist,
        /// whether or not they were sent.
        /// </summary>
        private bool EnvioDocumentosPendientes(string origen = "")
        {
            bool lsw = false;
            bool lswOk = true;
            bool lswMuestraMensajeOk = false;

            // Nothing happens before login has finished.
            if (!brinoria.@global.EW_GLOBAL._lLoginFinalizado) return false;

            //esperar que esté factucert activo
            if (FactucertActivo())
            {
                // Pending documents are looked up for the current environment only: PRE when
                // _GetEntorno returns "PRE", otherwise PRO.
                string lcManualAuto = FunctionsFactuCert._GetEntorno();
                DataTable dtDocs = FunctionsFactuCert._DocumentosCertificadosPendientesEnvio(tnEntornoEnvio: lcManualAuto == "PRE" ? ((int)TipoEnvio.PRE) : ((int)TipoEnvio.PRO));
                if (dtDocs != null && dtDocs.Rows.Count > 0)
                {

                    string tcTextoMensaje = "Existen documentos certificados que no se han podido enviar automáticamente." + Environment.NewLine + "El envío debería completarse para cumplir con la facturación certificada." + Environment.NewLine + Environment.NewLine + "¿Desea enviarlos ahora?";
                    lsw = true;
                    // Each origin replaces the generic text. The "¿Desea enviarlos ahora?"
                    // question is appended only for systems other than VeriFactu and Requerido,
                    // which are exactly the systems that get a Yes/No dialog below.
                    if (!string.IsNullOrWhiteSpace(origen))
                    {
                        if (origen.TrimEnd().Equals("Empresa"))
                        {
                            tcTextoMensaje = "Existen registros de facturación pendientes de enviar. Tendrá que enviar dichos registros antes de cambiar de empresa.";

                            //Si tenemos addon con envío automático, no se pregunta
                            if (FACTUCERT._FactuCertConfig._Sistema != (int)SistemasFacturacionCertificada.VeriFactu && FACTUCERT._FactuCertConfig._Sistema != (int)SistemasFacturacionCertificada.Requerido)
                            {
                                tcTextoMensaje += Environment.NewLine + Environment.NewLine + "¿Desea enviarlos ahora?";
                            }

                        }
                        else if (origen.TrimEnd().Equals("Ejercicio"))
                        {
                            tcTextoMensaje = "Existen registros de facturación pendientes de enviar. Tendrá que enviar dichos registros antes de cambiar de ejercicio.";

                            //Si tenemos addon con envío automático, no se pregunta
                            if (FACTUCERT._FactuCertConfig._Sistema != (int)SistemasFacturacionCertificada.VeriFactu && FACTUCERT._FactuCertConfig._Sistema != (int)SistemasFacturacionCertificada.Requerido)
                            {
                                tcTextoMensaje += Environment.NewLine + Environment.NewLine + "¿Desea enviarlos ahora?";
                            }
                        }
                        else if (origen.TrimEnd().Equals("Salir"))
                        {
                            tcTextoMensaje = "Existen registros de facturación pendientes de enviar. Tendrá que enviar dichos registros antes de salir de la aplicación.";

                            //Si tenemos addon con envío automático, no se pregunta
                            if (FACTUCERT._FactuCertConfig._Sistema != (int)SistemasFacturacionCertificada.VeriFactu && FACTUCERT._FactuCertConfig._Sistema != (int)SistemasFacturacionCertificada.Requerido)
                            {
                                tcTextoMensaje += Environment.NewLine + Environment.NewLine + "¿Desea enviarlos ahora?";
                            }
                        }
                    }


                    // For VeriFactu and Requerido the user only acknowledges, and sending always
                    // goes ahead. Other systems send only when the user answers Yes.
                    if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu || FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
                    {
                        FUNCTIONS._MessageBox(tcTextoMensaje, _Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        lswOk = true;
                        lswMuestraMensajeOk = true;
                    }
                    else
                    {
                        lswMuestraMensajeOk = false;
                        if (FUNCTIONS._MessageBox(tcTextoMensaje, _Nombre2, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            lswOk = true;
                        }
                        else
                        {
                            lswOk = false; //dejarlos estar 
                        }
                    }

                    if (lswOk)
                    {
                        FunctionsFactuCert._MostrarDocumentosCertificadosPendientesEnvio(dtDocs);
                        // The method blocks until the asynchronous massive send finishes, polling
                        // every 500 ms and pumping messages so the UI keeps responding.
                        while (CertificationControler.Instance.Methods.IsMassiveSendAsyncProcessRunning())
                        {
                            Thread.Sleep(500);
                            Application.DoEvents();
                        }
                    }
                }
                FUNCTIONS._DisposeDatatable(ref dtDocs);
            }
            return lsw;
        }

        private void ValidateEnviosPendientes(string origen = "")
        {
            try
            {
                // The pending-documents prompt is skipped when EnviosEnEjecucion found a send
                // already running. Any exception is logged instead of interrupting the company,
                // exercise or exit change.
                if (!EnviosEnEjecucion())
                {
                    EnvioDocumentosPendientes(origen);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }
        /// <summary>
        /// Muestra mensaje en caso de detección de envíos certificados en ejecución,
        /// permite al usuario elegir si finalizar el proceso o no (parar)
        /// </summary>
        /// <returns></returns>
        private bool EnviosEnEjecucion()
        {
            //esperar que esté factucert activo
            if (!FactucertActivo())
            {
                return false; //si no está activo, no inicies nada
            }

            // Returns false without asking for TicketBai in territory Vizcaya and for the
            // Requerido system, as well as when certification is inactive, so the caller goes on
            // to the pending-documents prompt.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai && FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Vizcaya)
            {
                return false; //en TBAI no hay Proceso Envío Massivo
            }

            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
            {
                return false;
            }

            // Only this method's callers reach the dialog, and only while an asynchronous massive
            // send is running.
            if (CertificationControler.Instance.Methods.IsMassiveSendAsyncProcessRunning(out int cntProcessesOn, out int cntProcessesRemainig, out List<string> remainingKeys))
            {
                bool tlDontWantToWait = false;
                string tcMessageAsk = "Está en ejecución el envío de documentos certificados." + Environment.NewLine + "Si se para el proceso, quedarán documentos sin enviar." + Environment.NewLine + Environment.NewLine + "¿Qué desea hacer?";
                Dictionary<eBotonesMessagebox, string> loClases = new Dictionary<eBotonesMessagebox, string>();
                loClases.Add(eBotonesMessagebox.Yes, "Enviar");
                loClases.Add(eBotonesMessagebox.No, "Parar");

                if (FUNCTIONS._MessageBox(tcMessageAsk, _Nombre2, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, loClassButtons: loClases) == DialogResult.No)
                {
                    tlDontWantToWait = true;
                }
                else
                {
                    CertificationControler.Instance.Methods.RequestMassiveSendAbortAndWait();
                }
                // Whichever button is chosen, the method waits here until the massive send stops,
                // polling every 500 ms.
                while (CertificationControler.Instance.Methods.IsMassiveSendAsyncProcessRunning())
                {
                    Thread.Sleep(500);
                    Application.DoEvents();
                }
                // The count of processes still pending is reported only on the Yes path. One gives
                // the singular message, more than one gives the count, and zero shows nothing. The
                // method returns true whenever a send was running.
                if (!tlDontWantToWait)
                {
                    CertificationControler.Instance.Methods.IsMassiveSendAsyncProcessRunning(out cntProcessesOn, out cntProcessesRemainig);
                    if (cntProcessesOn == 1)
                    {
                        FUNCTIONS._MessageBox("Ha quedado un documento pendiente de enviar.", _Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (cntProcessesOn > 1)
                    {
                        FUNCTIONS._MessageBox(string.Format("Se han quedado pendientes de enviar {0} documentos.", cntProcessesOn), _Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                return true;
            }
            return false;
        }
        //*******************INSTALAR,DESINSTALAR,ACTUALIZAR ADDON*****************************
        public override bool _Update()
        {
            // Update sequence: register VeriFactu if needed, rebuild ticket and invoice times,
            // propagate the company no-cert flag and NC letter, migrate send types, set the SII
            // defaults, fill missing document data, enable the multi-document rectification flag,
            // extract resources, and finally run the base update.
            UpdateAddonVeriFactu();
            UpdateHoraConDiaYHoraTicket();
            UpdateHoraConDiaYHora();
            UpdateNo_CertEmpresas();
            UpdateLetra_NCEmpresas();
            UpdateTipoEnvio("FCFACTUVEN");
            UpdateTipoEnvio("FCTICKETS");
            UpdateTipoEnvioConfig();
            UpdateNoIncFcSIIConfig();

            // The document updates only touch rows whose cliente is still empty, so running them
            // again does not rewrite filled rows.
            UpdateFCFACTUVENDocumento();
            UpdateFCTicketsDocumento();
            _ActualizarOpcFlag_14040_WL_VARIASFACREC_true();

            ExtractFiles();

            return base._Update();
        }
        /// <summary>
        /// Se ejecuta en todas las versiones de release posteriores a la base
        /// </summary>
        /// <returns></returns>
        public override bool _UpdateRelease()
        {
            // Release updates only re-extract the embedded resource files before the base
            // behaviour.
            ExtractFiles();
            return base._UpdateRelease();
        }
        /// <summary>
        /// The card offers deactivation while the current article is recorded under CERTIFICACION,
        /// and activation otherwise.
        /// </summary>
        public override TipoAccionTarjetaAddon _EstadoTarjetaAddon()
        {
            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons("CERTIFICACION");
            if (toDictAddons.ContainsKey(_ArticuloSage))
            {
                return TipoAccionTarjetaAddon.Desactivar;
            }
            return TipoAccionTarjetaAddon.Activar;
        }
        /// <summary>
        /// Called last from _Instalar. The Before phase only checks that an article is set. The
        /// After phase first adds the series marked opera_aj to FCLETRAS, then records the article
        /// and clears any baja date for it.
        /// </summary>
        private bool InstalarAddon(TipoExecute tcExecute)
        {
            if (tcExecute == TipoExecute.Before)
            {
                if (String.IsNullOrWhiteSpace(this._ArticuloSage))
                {
                    FUNCTIONS._MessageBox("No se puede instalar el Add-on, artículo no especificado.", this._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (tcExecute == TipoExecute.After)
            {
                // Runs only on the After phase. The dictionary read, the article registration and
                // the baja cleanup below are reached only from this phase.
                ActualizarCampoSerie();
            }

            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons("CERTIFICACION");
            MensajesInstalacion(toDictAddons);
            // AddArticuloVariableAddons does not overwrite an existing entry. When the article is
            // already present the call succeeds and the baja entry is still removed.
            bool retorno = AddArticuloVariableAddons(_ArticuloSage, _ArticuloSage, "CERTIFICACION");
            if (retorno)
            {
                RemoveArticuloVariableAddons(_ArticuloSage, "BAJAFECHA");
                _dBajaFecha = null;
            }
            return retorno;
        }
        /// <summary>
        /// Añade las series manuales en la tabla de series de factucert, no esperamos ningún resultado.
        /// </summary>
        private void ActualizarCampoSerie()
        {
            // Insert-if-missing: every series with opera_aj = 1 that has no FCLETRAS row gets one
            // with No_Cert = 1. Existing rows are untouched, so running it again adds nothing.
            string tcSql = @"
                    Insert into " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCLETRAS") + @" (Letra, No_Cert)
                    Select l.codigo, 1 as no_cert From " + DB.SQLDatabase("COMUNES", "LETRAS") + @" l where l.opera_aj = 1
                    and NOT EXISTS (SELECT 1 FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCLETRAS") + @" f WHERE f.letra = l.codigo)
                    ";
            // Failures are logged and never reported to the caller.
            try
            {
                DB.SQLExec(tcSql);
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
        }
        /// <summary>
        /// Loads the configuration for the given company and returns its export path, trimmed.
        /// </summary>
        public string ObtenerRutaFicherosBatuz(string tcEmpresa)
        {
            ConfigFactuCert.ConfigFactuCertModelo oConfig = new ConfigFactuCert.ConfigFactuCertModelo(tcEmpresa);
            oConfig._Load();
            return oConfig._RutaExportacion.Trim();
        }

        /// <summary>
        /// Same check as FACTUCERT.SeConsideraActivadaFacturacionCertificada, exposed on the
        /// instance.
        /// </summary>
        public bool SeConsideraActivadaFacturacionCertificada()
        {
            return FACTUCERT.SeConsideraActivadaFacturacionCertificada();
        }

        /// <summary>
        /// Reads the CERTIFICACION dictionary again on each call. The first empty dictionary is
        /// discarded.
        /// </summary>
        public bool TieneInstaladoVerifactu()
        {
            Dictionary<string, object>  toDictAddons = new Dictionary<string, object>();
            toDictAddons = FACTUCERT._ConsultaVariableAddons("CERTIFICACION");

            return toDictAddons.ContainsKey("ASF50VERIFACTU");
        }

        public bool TieneInstaladoTicketBai()
        {
            Dictionary<string, object>  toDictAddons = new Dictionary<string, object>();
            toDictAddons = FACTUCERT._ConsultaVariableAddons("CERTIFICACION");

            return toDictAddons.ContainsKey("ASF50TBAI");
        }

        /// <summary>
        /// Passes today's date, without time, as the reference date for the activation check.
        /// </summary>
        public bool FacturacionActivadaAFechaSistema()
        {
            return FACTUCERT.SeConsideraActivadaFacturacionCertificada(DateTime.Today.Date);
        }

        /// <summary>
        /// True for both the VeriFactu and the Requerido systems.
        /// </summary>
        public bool SistemaVerifactuONoVerifactu()
        {
            return FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu || FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido;
        }


        public bool FacturacionActivadaAFuturo()
        {
            return FACTUCERT._FactuCertConfig._ActivarAFuturo;
        }

        /// <summary>
        /// One-time question about a scheduled VeriFactu activation. It runs only when nothing is
        /// stored under "APLAZAMIENTOVF" plus the company code, activation is scheduled for the
        /// future, and the activation year equals the year tested below.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void AplazamientoVeriFactu(int tnTipoEmpresa)
        {
            string lcEmpresa = FACTUCERT._FactuCertConfig._Empresa;
            string lvPosponer = string.Empty;

            object lcValorGlobalEmpresa = "";
            // Any non-blank text stored under this per-company variable means the question was
            // already answered, and the method returns at once.
            EW_GLOBAL._GetDbVariable("APLAZAMIENTOVF" + lcEmpresa, ref lcValorGlobalEmpresa, "");
            if (lcValorGlobalEmpresa is string && !string.IsNullOrWhiteSpace(lcValorGlobalEmpresa.ToString()))
            {
                return;
            }

            if (FunctionsExtraidasAddons._FacturacionActivadaAFuturo())
            {
                DateTime ldFechaActivacion = FACTUCERT._FactuCertConfig._Fec_Alta;
                if (ldFechaActivacion.Year == 2026)
                {
                    Dictionary<eBotonesMessagebox, string> loClases = new Dictionary<eBotonesMessagebox, string>();
                    loClases.Add(eBotonesMessagebox.Yes, "Mantener");
                    loClases.Add(eBotonesMessagebox.No, "Posponer");
                    loClases.Add(eBotonesMessagebox.Cancel, "Cancelar");

                    string lcSistema = ((SistemasFacturacionCertificada)FACTUCERT._FactuCertConfig._Sistema).__GetDescription();
                    // The proposed date depends on the company type: one fixed date for
                    // TipoEmpresaAefaVerifactu.Empresas and another for every other type.
                    string lcFechaNueva = tnTipoEmpresa == (int)TipoEmpresaAefaVerifactu.Empresas ? "01/01/2027" : "01/07/2027";

                    switch (FUNCTIONS._MessageBox("Se ha detectado que tiene configurado " + lcSistema +
                                                        " para que se active el " + ldFechaActivacion.ToShortDateString() + "." + Environment.NewLine + Environment.NewLine +
                                                        "Se ha publicado un nuevo calendario de fecha obligatoria, se ha aplazado el período obligatorio para las empresas al 01/01/2027 y para autónomos al 01/07/2027. " + Environment.NewLine + Environment.NewLine +
                                                        "¿Desea mantener la fecha actual y entrar voluntariamente en " + lcSistema + " o cambiar la fecha al nuevo período obligatorio? " + Environment.NewLine + Environment.NewLine +
                                                        " · Mantener el " + ldFechaActivacion.ToShortDateString() + ". Iniciar voluntariamente " + lcSistema + " antes del período obligatorio. " + Environment.NewLine + Environment.NewLine +
                                                        " · Posponer al " + lcFechaNueva + " y esperar al período obligatorio. Se cambia la fecha futura en la configuración del add-on. ",
                                                        "Plazos de la Ley Antifraude. VERI*FACTU", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, loClassButtons: loClases))
                    {
                        case DialogResult.Yes:
                            lvPosponer = "Mantener";
                            break;
                        case DialogResult.No:
                            lvPosponer = "Posponer";
                            // "Posponer" moves both the general alta date and the VeriFactu alta
                            // date to the proposed date and saves. The save result is not checked.
                            FACTUCERT._FactuCertConfig._Fec_Alta = Convert.ToDateTime(lcFechaNueva);
                            FACTUCERT._FactuCertConfig._Fec_Alta_Verifactu = Convert.ToDateTime(lcFechaNueva);
                            FACTUCERT._FactuCertConfig._Save();

                            break;
                        // Cancel leaves lvPosponer empty, so nothing is stored and the question is
                        // asked again on a later call.
                        case DialogResult.Cancel:
                            lvPosponer = "";
                            FUNCTIONS._MessageBox("Se mantiene la fecha al " + ldFechaActivacion.ToShortDateString() + "." + Environment.NewLine + Environment.NewLine + "Puede cambiar la configuración manualmente dentro de la configuración de empresa, Add-ons, Facturación certificada.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                    }
                }
            }
            // "Mantener" and "Posponer" are stored so the question is not repeated for this
            // company.
            if (!string.IsNullOrWhiteSpace(lvPosponer))
            {
                EW_GLOBAL._SaveDbVariable("APLAZAMIENTOVF" + lcEmpresa, lvPosponer, "C", "");
            }
        }

        /// <summary>
        /// Informational message shown after registering the article. It is skipped during the
        /// silent install and when no configuration is loaded.
        /// </summary>
        private void MensajesInstalacion(Dictionary<string, object> toDictAddons)
        {
            if (_NoMessageInstal)
            {
                return;
            }

            if (FACTUCERT._FactuCertConfig == null)
                return;

            string tcTexto = string.Empty;

            // When a certification system is already configured, the message names TicketBai if
            // its article is recorded and VeriFactu otherwise.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacion)
            {
                tcTexto = "Ya tiene activado el Add-on de Facturación certificada " + ((toDictAddons.ContainsKey("ASF50TBAI")) ? "TicketBAI" : "VeriFactu") + "." + Environment.NewLine + Environment.NewLine +
                    "La activación de la Facturación Certificada se realiza en la configuración de la empresa." + Environment.NewLine + Environment.NewLine +
                    "Para utilizar más de un sistema de certificación, trabaje con dos empresas y configure cada sistema según corresponda el territorio de emisión de las facturas.";
            }
            else
            {
                Empresa oEmpresa = EW_GLOBAL._Empresa;
                // Without a configured system, an SII company with no SII baja is told that
                // activation is optional. Other companies get no message.
                if (oEmpresa._SII && !oEmpresa._SIIBaja)
                {
                    tcTexto = "Las empresas acogidas al SII no tienen obligación de activar un Sistema de Certificación de facturación." + Environment.NewLine + Environment.NewLine + "Puede activar el Add-on para realizar un control sobre la inalterabilidad de las facturas emitidas y contabilizadas, pero en este caso, no se realizará el envío de las facturas.";
                }
            }

            if (!string.IsNullOrWhiteSpace(tcTexto))
            {
                FUNCTIONS._MessageBox(tcTexto, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The Before phase refuses when the article is blank or when some company still has the
        /// related system active. The After phase removes the article's entries from CERTIFICACION
        /// and BAJAFECHA, clears the in-memory baja date and cleans CFG_ADDON.
        /// </summary>
        private bool DesinstalarAddon(TipoExecute tcExecute)
        {
            bool retorno = true;
            if (tcExecute == TipoExecute.Before)
            {
                if (String.IsNullOrWhiteSpace(this._ArticuloSage))
                {
                    FUNCTIONS._MessageBox("No se puede desinstalar el Add-on, artículo no especificado.", this._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    //Comprobaciones para confirmar posibilidad desinstalar en alguna empresa
                    if (DesinstalarAddonEmpresas())
                    {
                        // DesinstalarAddonEmpresas returns true when it found blocking companies
                        // and already showed the reason, so uninstall stops here.
                        return false;
                    }
                    return true;
                }
            }
            else
            {
                RemoveArticuloVariableAddons(_ArticuloSage, "CERTIFICACION");
                RemoveArticuloVariableAddons(_ArticuloSage, "BAJAFECHA");
                _dBajaFecha = null;
                LimpiarTablaCfgAddon(_ArticuloSage);
                return retorno;
            }
        }
        /// <summary>
        /// Returns true, after an error message, when any company has a system linked to the
        /// current article active: TicketBai for ASF50TBAI, VeriFactu or Requerido otherwise.
        /// </summary>
        private bool DesinstalarAddonEmpresas()
        {
            string tcTexto = string.Empty;
            List<SistemasFacturacionCertificada> toSistemasActivos = null;

            //comprobar en alguna empresa está certificación activa
            if (_ArticuloSage == "ASF50TBAI")
            {
                toSistemasActivos = new List<SistemasFacturacionCertificada>() { SistemasFacturacionCertificada.TicketBai };
            }
            else
            {
                toSistemasActivos = new List<SistemasFacturacionCertificada>() { SistemasFacturacionCertificada.VeriFactu, SistemasFacturacionCertificada.Requerido };
            }

            List<string> tlstEmpresas = FunctionsFactuCert._EmpresasCertificacionActivo(toSistemasActivos);
            if (tlstEmpresas == null || tlstEmpresas.Count == 0)
            {
                return false;
            }

            tcTexto = string.Empty;
            // Joins the codes with commas and uses " y " before the last one. For example
            // ["01","02","03"] gives "en las siguientes empresas : 01, 02 y 03.", and a single
            // code gives "en la empresa 01.".
            string last = tlstEmpresas[tlstEmpresas.Count - 1];
            foreach (string empresa in tlstEmpresas)
            {
                tcTexto += string.IsNullOrWhiteSpace(tcTexto) ? "" : (empresa == last) ? " y " : ", ";
                tcTexto += empresa;
            }
            tcTexto = ((tlstEmpresas.Count > 1) ? "en las siguientes empresas : " : "en la empresa ") + tcTexto + ".";

            string tcAfectado = (_ArticuloSage == "ASF50TBAI") ? AccionesEmpresaFactuCert.TicketBai.__GetDescription() : AccionesEmpresaFactuCert.Verifactu.__GetDescription();
            FUNCTIONS._MessageBox("Imposible desactivar el addon de Fact. certificada. " + tcAfectado + "." + Environment.NewLine + Environment.NewLine +
                                    "Tiene activada la facturación certificada " + tcTexto + Environment.NewLine + Environment.NewLine +
                                    "Si desea trabajar sin facturación certificada puede crear una empresa nueva y no activar el sistema de facturación."
                                    , "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }

        /// <summary>
        /// The systems to clean are chosen from _ArticuloSage, while the parameter is only passed
        /// on. Returns true in every case.
        /// </summary>
        private bool LimpiarTablaCfgAddon(string articuloSage)
        {
            List<SistemasFacturacionCertificada> toSistemasActivos = null;

            if (_ArticuloSage == "ASF50TBAI")
            {
                toSistemasActivos = new List<SistemasFacturacionCertificada>() { SistemasFacturacionCertificada.TicketBai };
            }
            else
            {
                toSistemasActivos = new List<SistemasFacturacionCertificada>() { SistemasFacturacionCertificada.VeriFactu, SistemasFacturacionCertificada.Requerido };
            }

            GestionAddonDA oGestionDA = new GestionAddonDA();
            gardenix.factucert.Negocio.Clases.FunctionsFactuCert.LimpiarTablaCfgAddon(articuloSage, toSistemasActivos, oGestionDA);

            return true;
        }
        /// <summary>
        /// Concatenates the dictionary keys in enumeration order, prefixes the licence code, and
        /// hashes the result with FUNCTIONS._Md5. Adding or removing an article therefore changes
        /// the checksum.
        /// </summary>
        private string ChecksumArticulosAddon(ref Dictionary<string, object> toDictAddons)
        {
            string lcTextoChecksum = string.Empty;
            if (!toDictAddons.ContainsKey("CHECKSUM"))
            {
                toDictAddons.Remove("CHECKSUM");
            }
            foreach (KeyValuePair<string, object> kvp in toDictAddons)
            {
                lcTextoChecksum += kvp.Key;
            }
            return FUNCTIONS._Md5(FUNCTIONS._Codigo_Licencia() + lcTextoChecksum);
        }
        /// <summary>
        /// Silent registration of the VeriFactu article. It returns false when either article is
        /// already recorded, when every company is in SII, or when the flavour check fails.
        /// Otherwise it runs the full install with messages suppressed.
        /// </summary>
        private bool UpdateAddonVeriFactu()
        {
            _NoMessageInstal = false;
            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons("CERTIFICACION");
            if (toDictAddons != null && (toDictAddons.ContainsKey("ASF50TBAI") || toDictAddons.ContainsKey("ASF50VERIFACTU")))
            {
                return false;
            }

            if (!UpdateAddonVeriFactu_EmpresasSII())
            {
                return false;
            }

            if (!UpdateAddonVeriFactuSabores())
            {
                return false;
            }

            // The current article and the message flag are changed only for this install and
            // restored before returning, so the caller's _ArticuloSage is unchanged.
            string lcArticuloSagePrevio = _ArticuloSage;
            _NoMessageInstal = true;
            _ArticuloSage = "ASF50VERIFACTU";

            // Both install phases run in order, and the After phase runs only when the Before
            // phase succeeded. Each phase goes through _Instalar, which also calls the base
            // install and InstalarAddon.
            bool lsw = _Instalar(TipoExecute.Before);
            if (lsw)
            {
                lsw = _Instalar(TipoExecute.After);
            }

            if (lsw)
            {
                // After a successful install the add-on row in COMUNES.MODULOS is marked visible,
                // installed and base, with tipo 0.
                DB.SQLExec(@"UPDATE " + DB.SQLDatabase("COMUNES", "MODULOS") + @" 
                                   SET visible = " + DB.SQLTrue() + ", instalado = " + DB.SQLTrue() + ", base = " + DB.SQLTrue() + ", tipo = 0  \r\n                                   WHERE NOMBRE = " + DB.SQLString(FACTUCERT._NombreAddOn));

            }
            _ArticuloSage = lcArticuloSagePrevio;
            _NoMessageInstal = false;
            return lsw;
        }

        private void CheckAddonsInstalados()
        {
            // When no certification system is installed, the add-on row in COMUNES.MODULOS is set
            // to not visible and not installed.
            if (!FACTUCERT._ConsultarCertificacionInstaladaSistemas())
            {
                DB.SQLExec(@"UPDATE " + DB.SQLDatabase("COMUNES", "MODULOS") + @" 
                                   SET visible = " + DB.SQLFalse() + ", instalado = " + DB.SQLFalse() + @"  
                                   WHERE NOMBRE = " + DB.SQLString(FACTUCERT._NombreAddOn));
            }
        }
        /// <summary>
        /// Creates the terminal record on the first run with a certification system installed. An
        /// already initialised terminal returns early.
        /// </summary>
        private void ComprobarTerminal()
        {
            if (!FACTUCERT._ConsultarCertificacionInstaladaSistemas())
            {
                return;
            }

            if (FACTUCERT._ConsultarTerminalFactucertInicializado())
            {
                return;
            }

            // The terminal code and name both come from wc_Terminal.
            ConfTerminal oConfTerminal = new ConfTerminal();
            oConfTerminal._Codigo = EW_GLOBAL._GetVariable("wc_Terminal").ToString();
            oConfTerminal._Nombre = EW_GLOBAL._GetVariable("wc_Terminal").ToString();
            oConfTerminal._Save();

            // The developer-company extension is saved on its Before step with this machine's
            // trimmed serial number.
            new ManteExtEmpresaDesarrolladora(oConfTerminal)
            {
                _Codigo = oConfTerminal._Codigo,
                _N_Serie = FUNCTIONS._GetTerminalSerialNumber().Trim(),
                _eBeforeAfter = TipoExecute.Before
            }._Save();

            // Any duplicate rows left in FCTERM are removed after the two saves.
            FACTUCERT._EliminarRegistrosDuplicadosTablaFCTERM();
        }
        /// <summary>
        /// When the flavour check fails and only the VeriFactu article is recorded (TicketBai
        /// absent), that VeriFactu registration is removed.
        /// </summary>
        private void CheckAddonsSabores()
        {
            if (UpdateAddonVeriFactuSabores())
            {
                return;
            }
            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons("CERTIFICACION");
            if (!toDictAddons.ContainsKey("ASF50TBAI") && toDictAddons.ContainsKey("ASF50VERIFACTU"))
            {
                RemoveArticuloVariableAddons("ASF50VERIFACTU", "CERTIFICACION");
            }
        }

        private bool UpdateAddonVeriFactu_EmpresasSII()
        {
            // The current date and time is the cutoff for an SII baja.
            List<DB.QueryParams> parametros = new List<DB.QueryParams>();
            parametros.Add(new DB.QueryParams("@fecha", DateTime.Now.ToString(), System.Data.SqlDbType.DateTime));

            DataTable oDtEmpresaNoSII = new DataTable();
            // A company counts as non-SII when it has no MODCONFI row, has sii false, or has sii
            // true with an sii_baja on or before now. The method returns true when at least one
            // such company exists.
            DB.SQLExecParams(@"select codigo from " + DB.SQLDatabase("GESTION", "empresa") + @" e 
                              left join " + DB.SQLDatabase("GESTION", "modconfi") + @" m on e.codigo = m.empresa
                              where m.empresa is null or m.sii = " + DB.SQLFalse() + @" or ( m.sii = " + DB.SQLTrue() + @" and m.sii_baja <= @fecha)", out oDtEmpresaNoSII, parametros, 0);

            int n = oDtEmpresaNoSII != null ? oDtEmpresaNoSII.Rows.Count : 0;
            FUNCTIONS._DisposeDatatable(oDtEmpresaNoSII);
            return n > 0;
        }

        /// <summary>
        /// Fails for solution code 1 with no flavour value. It also fails for any flavour value
        /// above 0 when the conceptos facturables add-on is not enabled. Everything else passes.
        /// </summary>
        private bool UpdateAddonVeriFactuSabores()
        {
            int lnSaborSII = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (EW_GLOBAL._Solucion == 1 && lnSaborSII == 0)
            {
                return false;
            }
            if (lnSaborSII > 0 && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
            {
                return false; //no hay conceptos facturables
            }
            return true;
        }

        /// <summary>
        /// A null value is treated as success and nothing is written. An existing key is left as it
        /// is, so the first stored value wins, for example the first baja date recorded.
        /// </summary>
        private bool AddArticuloVariableAddons(string tcArticuloSage, object toValor, string tcVariable)
        {
            bool retorno = true;
            if (toValor == null)
                return true;

            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons(tcVariable);
            if (!toDictAddons.ContainsKey(tcArticuloSage))
            {
                toDictAddons.Add(tcArticuloSage, toValor);
                retorno = UpdateVariableAddons(toDictAddons, tcVariable);
            }
            return retorno;
        }
        /// <summary>
        /// Removes the key and rewrites the variable only when the key is present. Otherwise it
        /// returns true without touching the database.
        /// </summary>
        private bool RemoveArticuloVariableAddons(string tcArticuloSage, string tcVariable)
        {
            bool retorno = true;
            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons(tcVariable);
            if (toDictAddons.ContainsKey(tcArticuloSage))
            {
                toDictAddons.Remove(tcArticuloSage);
                retorno = UpdateVariableAddons(toDictAddons, tcVariable);
            }
            return retorno;
        }
        private bool UpdateVariableAddons(Dictionary<string, object> dictAddons, string tcVariable)
        {
            bool retorno = true;
            // The checksum is recomputed and stored under the "CHECKSUM" key before serialising,
            // so the stored JSON always carries a checksum of its current keys.
            dictAddons["CHECKSUM"] = ChecksumArticulosAddon(ref dictAddons);
            // JavaScriptSerializer writes the dictionary as a JSON object of key/value pairs.
            string jsonValor = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(dictAddons);
            System.Text.StringBuilder lvSql = new System.Text.StringBuilder();
            // A new row gets MAX(id)+1, or 1 when the table is empty.
            string tcMaxId = "(SELECT coalesce( MAX(id), 0) + 1 as id FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "VARIABLE") + ")";
            try
            {
                // The statement inserts when no row exists for the variable and updates its valor
                // otherwise, so each variable has at most one row. SQL errors are logged.
                lvSql.Append(@"IF NOT EXISTS(SELECT * FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "VARIABLE") + @"
                                       WHERE variable = " + DB.SQLString(tcVariable) + @")
                                           INSERT INTO " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "VARIABLE") + @" 
                                               (id, variable, valor)
                                           VALUES 
                                               (" + tcMaxId + ", " + DB.SQLString(tcVariable) + ", " + DB.SQLString(jsonValor) + @");
                                        ELSE
                                            UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "VARIABLE") + @" 
                                                SET valor = " + DB.SQLString(jsonValor) + @"
                                                WHERE variable = " + DB.SQLString(tcVariable) + @"; ");
                retorno = DB.SQLExec(lvSql.ToString());
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            return retorno;
        }

        /// <summary>
        /// Rows with tipo_cert 2 and tipoenvio 0 get tipoenvio 2. Once migrated they no longer
        /// match, so running it again changes nothing.
        /// </summary>
        private bool UpdateTipoEnvio(string tcTabla)
        {
            string strSql = string.Empty;
            strSql = " UPDATE " + DB.SQLDatabase("FACTUCERT", tcTabla) + " ";
            strSql += " SET tipoenvio=2 ";
            strSql += " WHERE tipo_cert=2 and tipoenvio=0 ";
            return DB.SQLExec(strSql);
        }

        /// <summary>
        /// Same migration for CFG_ADDON, limited to rows with a territory code above 0.
        /// </summary>
        private bool UpdateTipoEnvioConfig()
        {
            System.Text.StringBuilder lvSql = new System.Text.StringBuilder();
            lvSql.Append(@" UPDATE " + DB.SQLDatabase("FACTUCERT", "CFG_ADDON") + @" 
                                SET tipoenvio=2 
                                WHERE tipoenvio=0 and territorio>0");

            return DB.SQLExec(lvSql.ToString());
        }

        /// <summary>
        /// Rows with territory code 1 whose sii is false and fechasii is null get sii true and a
        /// fixed fechasii. After that they no longer match the filter.
        /// </summary>
        private bool UpdateNoIncFcSIIConfig()
        {
            System.Text.StringBuilder lvSql = new System.Text.StringBuilder();
            lvSql.Append(@"UPDATE " + DB.SQLDatabase("FACTUCERT", "CFG_ADDON"));
            lvSql.Append(@" SET sii=" + DB.SQLTrue() + ", fechasii=" + DB.SQLString(new DateTime(2022, 12, 1)) + @" WHERE territorio=" + Convert.ToString(1) + @" AND sii=" + DB.SQLFalse() + " AND fechasii IS NULL");

            return DB.SQLExec(lvSql.ToString());
        }

        /// <summary>
        /// For each exercise, newest first, the invoice time keeps its time part but takes its date
        /// from FECHA_FAC of that exercise's C_ALBVEN.
        /// </summary>
        private bool UpdateHoraConDiaYHora()
        {
            IOrderedEnumerable<PeriodoItem> periodos = Periodos.Instancia.GetPeriodos().OrderByDescending(p => p.Ejercicio);

            if (periodos.Any())
            {
                foreach (var periodo in periodos)
                {
                    // Style 20 gives "yyyy-mm-dd hh:mi:ss". Characters 1-10 of FECHA_FAC give the
                    // date and characters 11-19 of hora give " hh:mi:ss", which are joined and
                    // converted back. Only FECHA_FAC values after the style-112 literal are used.
                    DB.SQLExec(@"
                    UPDATE " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") + @"
                    SET hora = CONVERT(DATETIME, SUBSTRING( CONVERT(VARCHAR, C_ALBVEN.FECHA_FAC, 20), 1, 10)  + SUBSTRING(CONVERT(VARCHAR, HORA, 20), 11, 9), 20)
                    FROM " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") + @" LEFT JOIN " + DB.SQLDatabase(periodo.Ejercicio, "C_ALBVEN") + @" ON FCFACTUVEN.EMPRESA = C_ALBVEN.EMPRESA 
					AND FCFACTUVEN.NUMERO = C_ALBVEN.FACTURA
                    WHERE FCFACTUVEN.EJERCICIO = " + DB.SQLString(periodo.Ejercicio) + @" 
                    AND hora IS NOT NULL 
                    AND C_ALBVEN.FECHA_FAC IS NOT NULL 
                    AND convert(varchar, C_ALBVEN.FECHA_FAC, 112) > '19000101'
                    ");
                }

            }

            return true;
        }

        private bool UpdateHoraConDiaYHoraTicket()
        {
            IOrderedEnumerable<PeriodoItem> periodos = Periodos.Instancia.GetPeriodos().OrderByDescending(p => p.Ejercicio);

            // Ticket times are rebuilt the same way, from C_ALBVEN.FECHA, and only when the TPV
            // module is active.
            if (EW_GLOBAL._ModuloActivo("TPV") && periodos.Any())
            {
                foreach (var periodo in periodos)
                {
                    DB.SQLExec(@"
                    UPDATE " + DB.SQLDatabase("FACTUCERT", "FCTICKETS") + @"
                    SET hora = CONVERT(DATETIME, SUBSTRING( CONVERT(VARCHAR, C_ALBVEN.FECHA, 20), 1, 10) + SUBSTRING(CONVERT(VARCHAR, HORA, 20), 11, 9), 20)
                    FROM " + DB.SQLDatabase("FACTUCERT", "FCTICKETS") + @" LEFT JOIN " + DB.SQLDatabase(periodo.Ejercicio, "C_ALBVEN") + @" ON FCTICKETS.EMPRESA = C_ALBVEN.EMPRESA 
					AND FCTICKETS.LETRA = C_ALBVEN.LETRA 
					AND FCTICKETS.NUMERO = C_ALBVEN.FACTURA
                    WHERE FCTICKETS.EJERCICIO = " + DB.SQLString(periodo.Ejercicio) + @" 
                    AND hora IS NOT NULL 
                    AND C_ALBVEN.FECHA IS NOT NULL 
                    AND convert(varchar, C_ALBVEN.FECHA, 112) > '19000101'
                    ");
                }
            }

            return true;
        }

        private bool UpdateFCFACTUVENDocumento()
        {
            int lnJunk = 0;

            IOrderedEnumerable<PeriodoItem> periodos = Periodos.Instancia.GetPeriodos().OrderByDescending(p => p.Ejercicio);

            if (periodos.Any())
            {
                foreach (var periodo in periodos)
                {
                    // Fills cliente, invoice date, base and total from the exercise's delivery
                    // note and invoice headers, for posted invoices (ASI not empty) whose cliente
                    // is still empty.
                    DB.SQLExec(@"
                            UPDATE " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") + @"
                            SET cliente = c_a.CLIENTE,
                            fecha_fac = c_a.FECHA_FAC,
                            base = c_f.IMPORTE,
                            totaldoc = c_f.TOTALDOC
                            FROM " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") + @" fcf INNER JOIN " + DB.SQLDatabase(periodo.Ejercicio, "C_ALBVEN") + @" c_a ON fcf.EMPRESA = c_a.EMPRESA 
					        AND fcf.NUMERO = c_a.FACTURA
                            INNER JOIN " + DB.SQLDatabase(periodo.Ejercicio, "C_FACTUVEN") + @" c_f ON c_f .EMPRESA = fcf.EMPRESA 
					        AND c_f .NUMERO = fcf.NUMERO
                            WHERE fcf.EJERCICIO = " + DB.SQLString(periodo.Ejercicio) + @" 
                            AND c_a.FACTURA <> '' AND c_a.ASI <> ''
                            AND fcf.CLIENTE = ''
                            ", out lnJunk);
                }
            }

            return true;
        }

        private bool UpdateFCTicketsDocumento()
        {
            int lnJunk = 0;

            IOrderedEnumerable<PeriodoItem> periodos = Periodos.Instancia.GetPeriodos().OrderByDescending(p => p.Ejercicio);

            if (periodos.Any())
            {
                foreach (var periodo in periodos)
                {
                    // Same backfill for tickets, joined by company, number and letter, for tickets
                    // that have an invoice and still have no cliente.
                    DB.SQLExec(@"
                            UPDATE " + DB.SQLDatabase("FACTUCERT", "FCTICKETS") + @" 
                            SET cliente = c.cliente,
                            fecha_fac = c.fecha,
                            base = c.importe,
                            totaldoc = c.totaldoc
                            FROM " + DB.SQLDatabase("FACTUCERT", "FCTICKETS") + @" fct INNER JOIN " + DB.SQLDatabase(periodo.Ejercicio, "C_ALBVEN") + @" c ON fct.empresa = c.empresa 
					        AND fct.numero = c.numero AND fct.letra = c.letra 
                            WHERE fct.ejercicio = " + DB.SQLString(periodo.Ejercicio) + @" 
                            AND c.factura <> '' 
                            AND fct.cliente = ''
                            ", out lnJunk);
                }
            }


            return true;
        }

        /// <summary>
        /// When any company of the current group has no_cert set, every active company of the group
        /// gets No_cert true. When none has it, nothing is written.
        /// </summary>
        private void UpdateNo_CertEmpresas()
        {
            bool lswUpdateActivar = false;
            string lcWhereEmpresa = "";

            using (GrupoEmpresa oGrupo = new GrupoEmpresa(DB.DbComunes.Trim().Substring(4, 4)))
            {
                string lvOr = "";
                // Recorros las empresas del grupo de empresas
                foreach (DataRow loRow in oGrupo._dtEmpresasGrupo.Rows)
                {
                    if (!lswUpdateActivar && Convert.ToBoolean(DB.SQLValor("cfg_addon", "empresa", loRow["codigo"].ToString(), "no_cert", "FACTUCERT")))
                    {
                        lswUpdateActivar = true;
                    }

                    // Builds an OR chain such as " empresa = '01' or  empresa = '02'" over every
                    // company of the group, whatever its flag.
                    lcWhereEmpresa = lcWhereEmpresa + lvOr + " empresa = " + DB.SQLString(loRow["codigo"]);
                    lvOr = " or ";
                }
            }

            if (lswUpdateActivar)
            {
                DB.SQLExec("Update " + DB.SQLDatabase("FACTUCERT", "CFG_ADDON") + " Set No_cert = " + DB.SQLTrue() + " Where activar = " + DB.SQLTrue() + " And (" + lcWhereEmpresa + ")");
            }
        }

        /// <summary>
        /// The first non-blank letra_nc found among the group's companies is copied to the active
        /// companies whose letra_nc is empty.
        /// </summary>
        private void UpdateLetra_NCEmpresas()
        {
            string lcLetra = "";
            string lcWhereEmpresa = "";

            using (GrupoEmpresa oGrupo = new GrupoEmpresa(DB.DbComunes.Trim().Substring(4, 4)))
            {
                string lvOr = "";
                // Recorros las empresas del grupo de empresas
                foreach (DataRow loRow in oGrupo._dtEmpresasGrupo.Rows)
                {
                    if (string.IsNullOrWhiteSpace(lcLetra))
                    {
                        string lcLetraNCEmpresa = Convert.ToString(DB.SQLValor("cfg_addon", "empresa", loRow["codigo"].ToString(), "letra_nc", "FACTUCERT"));
                        if (!string.IsNullOrWhiteSpace(lcLetraNCEmpresa))
                        {
                            lcLetra = lcLetraNCEmpresa;
                        }
                    }

                    lcWhereEmpresa = lcWhereEmpresa + lvOr + " empresa = " + DB.SQLString(loRow["codigo"]);
                    lvOr = " or ";
                }
            }

            if (!string.IsNullOrWhiteSpace(lcLetra))
            {
                DB.SQLExec("Update " + DB.SQLDatabase("FACTUCERT", "CFG_ADDON") + " Set Letra_nc = " + DB.SQLString(lcLetra) + " Where activar = " + DB.SQLTrue() + " And Letra_nc = '' And (" + lcWhereEmpresa + ")");
            }
        }

        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            // Commercial management is switched off before the add-on's own uninstall step, and
            // only on the After phase.
            if (tcExecute == TipoExecute.After)
            {
                DesactivarGestionComercial();
            }
            // The base uninstall is called only when DesinstalarAddon agrees, so a refused Before
            // phase stops both.
            return DesinstalarAddon(tcExecute) && base._Desinstalar(tcExecute);
        }
        public override bool _Instalar(TipoExecute tcExecute)
        {
            this._Error_Message = "";
            // The flavour value comes from wn_AsesorContable. Any value above 0 needs the
            // conceptos facturables add-on, and solution code 1 or a positive flavour turns on
            // commercial management.
            int sabor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (tcExecute == TipoExecute.Before)
            {
                string tcVarSaborSII = "wl_ConceptosFacturables";
                // The error text is stored in _Error_Message instead of being shown, and the
                // install stops on the Before phase.
                if (sabor > 0 && !Convert.ToBoolean(EW_GLOBAL._GetVariable(tcVarSaborSII)))
                {
                    this._Error_Message = "Para poder instalar el add-on Facturación certificada, primero tiene que instalar el add-on de Conceptos Facturables.";
                    return false;
                }
                if ((EW_GLOBAL._Solucion == 1 || sabor > 0) && !_NoMessageInstal)
                {
                    FUNCTIONS._MessageBox("Para el correcto funcionamiento del add-on de " + (!string.IsNullOrWhiteSpace(this._Nombre2) ? this._Nombre2 : "Facturación certificada") + " se activará la gestión comercial al instalar este add-on.", this._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // On the After phase, an interactive install warns when custom add-ons that modify
                // sales delivery notes and invoices are detected.
                if (!_NoMessageInstal && FunctionsFactuCert._ExistenAddonsPersonalizadosEnConflicto())
                {
                    FUNCTIONS._MessageBox($"Se han detectado modificaciones en Albaranes y Facturas de venta mediante Add-ons personalizados. {Environment.NewLine}{Environment.NewLine}En el paso de factura borrador a certificada o de factura certificada a anulada, se realizan procesos adicionales en cada uno de los addons personalizados. {Environment.NewLine}{Environment.NewLine}Por favor, contacte con su Distribuidor / Integrador para comprobar que los Add-ons personalizados están adaptados correctamente.", _Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (EW_GLOBAL._Solucion == 1 || sabor > 0)
                {
                    EW_GLOBAL._SaveDbVariable("WL_GESTCOMERCIAL", true, "L", "");
                }
                // The resources embedded in the add-on DLL are extracted at the end of the After
                // phase.
                ExtractFiles();
            }

            // ACTUALIZACION OPCION FLAG #14040 VARIOS DOCUMENTOS SOBRE UNA FACTURA A FACTURA RECTIFICATIVA
            _ActualizarOpcFlag_14040_WL_VARIASFACREC_true();

            // The try-buy notice is shown on each phase of an interactive install while the add-on
            // is in trial mode.
            if (!_NoMessageInstal && FACTUCERT._TryBuy())
            {
                FACTUCERT.mensajeInstalacionModoPrueba();
            }
            // The base install runs first. InstalarAddon, which records the article, runs only
            // when the base succeeded.
            return base._Instalar(tcExecute) && InstalarAddon(tcExecute);
        }

        private void _ActualizarOpcFlag_14040_WL_VARIASFACREC_true()
        {
            //wl_variasfacrec       logic       Rectificar varios Docs de una factura
            ActivarOpcflag("WL_VARIASFACREC", string.Empty, true);
        }


        /// <summary>
        /// Sets an OPCFLAG option for one company, or for every company when tcEmpresa is empty.
        /// Each company's row is deleted and inserted again, so no duplicates build up.
        /// </summary>
        private bool ActivarOpcflag(string tcVariable, string tcEmpresa, bool tlValor)
        {
            DataTable toOpcFlag = new DataTable();
            bool tlOK = false;

            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + @" WHERE upper(VARIABLE) = " + DB.SQLString(tcVariable.ToUpper()) + @" ", out toOpcFlag);
            // An unknown option name (compared upper-case) returns false and writes nothing.
            if (toOpcFlag == null || toOpcFlag.Rows.Count == 0)
            {
                return false;
            }
            Int16 tnCodOpcFlag = Convert.ToInt16(toOpcFlag.Rows[0]["codigo"]);
            List<String> tlstEmpresas = new List<string>();

            if (!string.IsNullOrEmpty(tcEmpresa))
            {
                tlstEmpresas.Add(tcEmpresa);
            }
            else
            {
                DataTable toEmpresas = new DataTable();
                DB.SQLExec(@"SELECT codigo FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + @" ", out toEmpresas);
                if (toEmpresas != null && toEmpresas.Rows.Count > 0)
                {
                    tlstEmpresas = toEmpresas.AsEnumerable().Select(dr => dr.Field<string>("codigo").Trim()).ToList();
                }
            }

            foreach (string emp in tlstEmpresas)
            {
                DB.SQLExec(@"DELETE FROM " + DB.SQLDatabase("COMUNES", "OPCEMP") + @" WHERE empresa = " + DB.SQLString(emp) + @" AND tipo_opc = " + DB.SQLString(tnCodOpcFlag) + @" ");
                tlOK = DB.SQLExec(@"Insert into " + DB.SQLDatabase("COMUNES", "OPCEMP") + @" (empresa, tipo_opc, estado) Values(" + DB.SQLString(emp) + @", " + DB.SQLString(tnCodOpcFlag) + @", " + (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + @")");
            }
            // Only the result of the last insert is returned. With no companies found, the result
            // is false.
            return tlOK;
        }

        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            bool llOk = true;
            // The add-on's opening data is processed only after the base opening succeeded.
            llOk = base._Apertura(tcEjerAnt, tcEjerActual);
            if (llOk)
            {
                Apertura oApertura = new Apertura(DB.DbComunes, tcEjerAnt, tcEjerActual);
                llOk = oApertura.ProcesarDatosApertura();
            }
            return llOk;
        }

        public override List<IAperturaContador> _AperturaContadores()
        {
            List<IAperturaContador> lstContadores = new List<IAperturaContador>();
            // Returns null, not an empty list, when certification is inactive.
            if (!FactucertActivo())
            {
                return null;
            }

            lstContadores.Add(new AperturaContador(_Nombre2, "Borradores de factura de venta", eTipoContadorApertura.ComenzarDesde0, true, "FC_CONT_BR", "contador", "Fact. Certificada", _Nombre, eTipoContadorDocumentos.BorradorFacturaVenta, 5));
            // Both counters start again from 0 in the new exercise. The ticket draft counter is
            // added only when TPV is active.
            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                lstContadores.Add(new AperturaContador(_Nombre2, "Borradores de tickets", eTipoContadorApertura.ComenzarDesde0, true, "FC_CONT_BR", "contador", "Fact. Certificada", _Nombre, eTipoContadorDocumentos.BorradorTicket, 6));
            }
            return lstContadores;
        }

        /// <summary>
        /// Year opening: decides which sales invoices and tickets may not be carried into the new
        /// exercise. Documents of companies without a loaded configuration, and of companies with
        /// TicketBai active, are never blocked.
        /// </summary>
        public override IAperturaDocSeleccionarParams _AperturaDocSeleccionar(IAperturaDocSeleccionarParams loParams)
        {
            IAperturaDocSeleccionarParams loResult = new AperturaDocSeleccionarParams();
            List<IDocDetalle> lstDetalle = loParams._listDetalle;
            DateTime ldFechaFinPeriodo = loParams._FechaFinPeriodo;
            if (lstDetalle == null || lstDetalle.Count == 0)
            {
                return loResult;
            }

            // Only sales invoices and tickets are examined. Any other detail type passes through.
            List<IDocDetalle> lstDocumentos = lstDetalle.Where(d => d._clave == eTipoDato.FacturaVenta || d._clave == eTipoDato.Tickets).ToList();
            if (lstDocumentos == null || lstDocumentos.Count == 0)
            {
                return loResult;
            }

            Dictionary<string, ConfigFactuCert> dicConfigEmpresas = accesoDatos.ObtenerEmpresasConfig(lstDocumentos);
            List<string> lstSeriesNoCertificadas = accesoDatos.ObtenerListaSeriesNoCertificadas();

            string lcMensajeFacturaBorrador = "La factura tiene contador borrador." + Environment.NewLine + "No podrá certificarse en el ejercicio siguiente.";
            string lcMensajeFacturaCertificada = "La fecha de la factura corresponde a un periodo de facturación certificada." + Environment.NewLine + "No se puede traspasar la factura al siguiente ejercicio porque ha de emitirse como certificada.";
            string lcMensajeTicketBorrador = "El ticket tiene contador borrador." + Environment.NewLine + "No podrá certificarse en el ejercicio siguiente.";

            foreach (IDocDetalle loDoc in lstDocumentos)
            {
                ConfigFactuCert loConfig = dicConfigEmpresas.ContainsKey(loDoc._empresa) ? dicConfigEmpresas[loDoc._empresa] : null;
                if (loConfig == null)
                {
                    continue;
                }

                if (!loConfig._Activar || loConfig._Sistema != (int)SistemasFacturacionCertificada.TicketBai)
                {
                    if (loDoc._clave == eTipoDato.Tickets)
                    {
                        // A ticket whose number ends in "B" (draft counter) is blocked when
                        // certification is not yet considered active at its date within the
                        // closing period, because it could no longer be certified later.
                        if (!string.IsNullOrWhiteSpace(loDoc._documento) && loDoc._documento.Trim().EndsWith("B") && !FACTUCERT.SeConsideraActivadaFacturacionCertificada(loDoc._fecha, loConfig, ldFechaFinPeriodo, loConfig._ActivarAFuturo))
                        {
                            loResult._listDocBloqueados.Add(new AperturaDocSeleccionar(loDoc._empresa, loDoc._clavedoc, loDoc._clave, _Nombre, false, lcMensajeTicketBorrador, loDoc._serie.Trim() + "-" + loDoc._documento.Trim()));
                        }
                    }
                    else if (loDoc._factura.Trim().EndsWith("B"))
                    {
                        // A draft invoice, whose number ends in "B", is blocked on the same
                        // condition. For example, series "A" and number "123B" is listed as
                        // "A-123B".
                        if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada(loDoc._fecha, loConfig, ldFechaFinPeriodo, loConfig._ActivarAFuturo))
                        {
                            loResult._listDocBloqueados.Add(new AperturaDocSeleccionar(loDoc._empresa, loDoc._clavedoc, loDoc._clave, _Nombre, false, lcMensajeFacturaBorrador, loDoc._seriefac.Trim() + "-" + loDoc._factura.Trim()));
                        }
                    }
                    else if (!lstSeriesNoCertificadas.Contains(loDoc._seriefac.Trim()) && FACTUCERT.SeConsideraActivadaFacturacionCertificada(loDoc._fecha, loConfig, ldFechaFinPeriodo, loConfig._ActivarAFuturo))
                    {
                        // A numbered invoice in a certifiable series is blocked when its date
                        // falls in a certification period, since it has to be issued as certified
                        // in its own exercise.
                        loResult._listDocBloqueados.Add(new AperturaDocSeleccionar(loDoc._empresa, loDoc._clavedoc, loDoc._clave, _Nombre, false, lcMensajeFacturaCertificada, loDoc._seriefac.Trim() + "-" + loDoc._factura.Trim()));
                    }
                }
            }

            // In automatic mode the blocked documents are also summarised into log lines and
            // notifications.
            if (loParams._Automatico)
            {
                AperturaDocSeleccionarAutomatico(ref loResult);
            }
            return loResult;
        }

        public override bool _Contador(TipoExecute teTipoEjecucion, eTipoContadorDocumentos teTipoContador, eTipoOperacion teOperacion, string tcEmpresa, string tcSerie, ref string tcContador)
        {
            bool llOk = true;
            bool lbContabilizarFactura = false;

            // A global option bypasses the counter handling completely and returns success.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_noutilizarcontadorborrador")))
            {
                return true;
            }

            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
            {
                return llOk;
            }

            // The current invoice is read through dynamic, and a null _ContabilizarFactura counts
            // as false.
            if (FACTUCERT._Factura != null)
            {
                lbContabilizarFactura = ((dynamic)FACTUCERT._Factura)._ContabilizarFactura != null && Convert.ToBoolean(((dynamic)FACTUCERT._Factura)._ContabilizarFactura);
            }

            if (teTipoEjecucion == TipoExecute.Before)
            {
                bool lbTercerosEnviada = false;
                bool lbTercerosNoEnviada = false;
                // The third-party series lists are consulted only for territory code 3. Elsewhere
                // both flags stay false.
                if (FACTUCERT._FactuCertConfig._Territorio == 3)
                {
                    lbTercerosEnviada = FACTUCERT._SeriesCertificadasTercerosEnviada.Contains(tcSerie.Trim());
                    lbTercerosNoEnviada = FACTUCERT._SeriesCertificadasTercerosNoEnviada.Contains(tcSerie.Trim());
                }

                // Certifiable, non-third-party series that are not being posted get the add-on's
                // own document counter. Every other case goes through PuedoFacturar, which only
                // waits for posting that adds invoices. The After phase always returns true.
                if (!FACTUCERT.SerieNoCertificada(tcSerie) && !lbTercerosEnviada && !lbTercerosNoEnviada && !lbContabilizarFactura)
                {
                    ContadoresDocumentos oContadores = new ContadoresDocumentos();
                    llOk = oContadores._ContadoresDocumentos(teTipoContador, teOperacion, tcEmpresa, tcSerie, ref tcContador);
                }
                else
                {
                    llOk = PuedoFacturar(tcEmpresa, lbContabilizarFactura, teOperacion);
                }
            }
            return llOk;
        }

        public override bool _CopiaSeguridad(int tnCopiaRestauracion, string tcRutaLocalCopia)
        {
            bool llOk = true;
            CopiaFactucert oCopia = new CopiaFactucert(tcRutaLocalCopia);
            // Value 1 makes a backup, 2 restores, and any other value does nothing and returns
            // true.
            switch (tnCopiaRestauracion)
            {
                case 1:
                    llOk = oCopia.Copia();
                    break;
                case 2:
                    llOk = oCopia.Restauracion();
                    break;
            }
            return llOk;
        }

        public override void _Menu(ToolStripMenuItem tcMenuItem)
        {
            bool lbModuloActivo = EW_GLOBAL._ModuloActivo("FACTUCERT");
            bool lbActivo = FactucertActivo();
            bool lbVeriFactu = FunctionsFactuCert._SistemaVeriFactu();

            // Under Facturación, the chat-bot menu is added for TicketBai. The VeriFactu register
            // menu is added when the module and activation agree, either under Ventas or under
            // Contabilidad with a positive flavour value.
            if (tcMenuItem.Name == "&Facturación" && tcMenuItem.GetCurrentParent() != null && tcMenuItem.GetCurrentParent().Items.Count > 0)
            {
                int lnSaborSII = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                string lcMenuPadre = tcMenuItem.GetCurrentParent().Items[0].Text.Trim();
                if (lcMenuPadre == "Ventas" || (lcMenuPadre == "Contabilidad" && lnSaborSII > 0))
                {
                    if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai)
                    {
                        MenuChatBot oMenuChatBot = new MenuChatBot(tcMenuItem);
                        oMenuChatBot._CargarMenuChatBot();
                    }
                    else if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu && lbModuloActivo && lbActivo)
                    {
                        bool lbCargarMenu = true;
                        // The VeriFactu menu under Contabilidad is also withheld when the
                        // conceptos facturables add-on is not enabled.
                        if (lcMenuPadre == "Contabilidad" && lnSaborSII > 0 && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                        {
                            lbCargarMenu = false;
                        }

                        if (lbCargarMenu)
                        {
                            MenuRegFactu oMenuRegFactu = new MenuRegFactu(tcMenuItem);
                            oMenuRegFactu._CargarMenuRegFactu();
                        }
                    }
                }
            }

            // The document status listing is added under Ventas listings, and under TPV listings
            // when TPV is active, whenever certification is active or the system is VeriFactu.
            if ((lbModuloActivo && lbActivo || lbVeriFactu) && tcMenuItem.Name == "&Listados" && tcMenuItem.GetCurrentParent() != null && tcMenuItem.GetCurrentParent().Items.Count > 0 && tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Ventas")
            {
                MenuEstadoDocumentos oMenuEstado = new MenuEstadoDocumentos(tcMenuItem);
                oMenuEstado._CargarMenuEstadoDocumentosTBAI();
            }

            if (EW_GLOBAL._ModuloActivo("TPV") && (lbModuloActivo && lbActivo || lbVeriFactu) && tcMenuItem.Name == "Listados" && tcMenuItem.GetCurrentParent().Items.Count > 0 && tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "TPV")
            {
                MenuEstadoDocumentos oMenuEstadoTpv = new MenuEstadoDocumentos(tcMenuItem);
                oMenuEstadoTpv._CargarMenuEstadoDocumentosTBAI();
            }

            // The model menu is offered only for TicketBai. MenuOpcionesModelo240 narrows it
            // further to territory Vizcaya.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai)
            {
                MenuOpcionesModelo240(tcMenuItem);
            }

            // The cancelled-invoice menu needs TicketBai or VeriFactu and active certification.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai || FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                if (lbModuloActivo && lbActivo)
                {
                    MenuOpcionesDocVentaFraAnulada(tcMenuItem);
                }
            }
        }

        private void MenuOpcionesModelo240(ToolStripMenuItem tcMenuItem)
        {
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
            {
                return;
            }

            TerritoriosFactuCert eTerritorio;
            // The numeric territory code is parsed into the enum through its string form. A failed
            // parse leaves the default value, which is not Vizcaya.
            Enum.TryParse(Convert.ToString(FACTUCERT._FactuCertConfig._Territorio), out eTerritorio);
            if (eTerritorio != TerritoriosFactuCert.Vizcaya)
            {
                return;
            }

            if (tcMenuItem.Name == "&Modelos" && tcMenuItem.GetCurrentParent() != null && tcMenuItem.GetCurrentParent().Items.Count > 0 && tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Contabilidad")
            {
                MenuModelosFactucert oMenuModelos = new MenuModelosFactucert(tcMenuItem);
                oMenuModelos._CargarMenuModelosTBAI();
            }
        }

        private void MenuOpcionesDocVentaFraAnulada(ToolStripMenuItem tcMenuItem)
        {
            int lnSaborSII = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // Attached either under Ventas > Documentos, or under Contabilidad > Facturación when
            // the flavour value is positive.
            if ((tcMenuItem.Name == "&Documentos" && tcMenuItem.GetCurrentParent() != null && tcMenuItem.GetCurrentParent().Items.Count > 0 && tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Ventas")
                || (tcMenuItem.Name == "&Facturación" && tcMenuItem.GetCurrentParent() != null && tcMenuItem.GetCurrentParent().Items.Count > 0 && tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Contabilidad" && lnSaborSII > 0))
            {
                MenuDocVentaFraAnulada oMenuAnulada = new MenuDocVentaFraAnulada(tcMenuItem);
                oMenuAnulada._CargarMenuDocVentaFraAnuladaTBAI();
            }
        }

        public override List<string> ConfigUserOptionsDisabled(IFormBase toForm)
        {
            // Screens whose _Pantalla starts with "IMP_" get these four certification tab names
            // returned. Every other screen gets null.
            if (toForm._Pantalla.StartsWith("IMP_"))
            {
                return new List<string> { "tabDatosCertificacion", "tabDatosTicketExento", "tabDatosTicketNoSujeto", "tabDatosRectificacion" };
            }
            return null;
        }

        public override List<IOpcFlag> _OpcFlags()
        {
            List<IOpcFlag> lstOpcFlags = new List<IOpcFlag>();
            DataTable dtConfig = new DataTable();
            int lnActivo = 0;
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // FACTUCERT_ACTIVO takes the activar value from the current company's CFG_ADDON row,
            // or 0 when the row is missing or the query fails.
            if (DB.SQLExec("Select activar From " + DB.SQLDatabase("FACTUCERT", "CFG_ADDON") + " Where empresa = " + DB.SQLString(lcEmpresa), out dtConfig) && dtConfig.Rows.Count > 0)
            {
                lnActivo = Convert.ToInt16(dtConfig.Rows[0][0]);
            }

            IOpcFlag oOpcFlag = new OpcFlag();
            oOpcFlag.Codigo = "FACTUCERT_ACTIVO";
            oOpcFlag.Valor = lnActivo;
            lstOpcFlags.Add(oOpcFlag);
            return lstOpcFlags;
        }

        public override bool _Baja(string tcArticuloSage)
        {
            bool llOk = true;
            // Without the add-on database nothing is recorded and false is returned.
            if (!DB._SQLExisteBBDD(FACTUCERT._NombreAddOn))
            {
                return false;
            }

            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons("CERTIFICACION");
            // The in-memory baja date is set only for the current article and only once. Later
            // calls keep the first date.
            if (_ArticuloSage == tcArticuloSage && _dBajaFecha == null)
            {
                _dBajaFecha = DateTime.Now;
            }

            // The baja date is stored only for articles registered under CERTIFICACION. Because
            // existing keys are not overwritten, the first stored date stays.
            if (toDictAddons != null && toDictAddons.ContainsKey(tcArticuloSage))
            {
                llOk = AddArticuloVariableAddons(tcArticuloSage, _BajaFecha, "BAJAFECHA");
            }
            return llOk;
        }

        public override void _SalirAplicacion()
        {
            int lnDias = _ObtenerDiasBajaRestantes();
            // The countdown warning is shown on exit only when between 0 and 10 days remain. For
            // example, 3 days left shows it, while no baja date gives 30 and shows nothing.
            if (lnDias >= 0 && lnDias <= 10)
            {
                _MostrarMensajeAddonBaja("", lnDias, true);
            }
            base._SalirAplicacion();
        }

        /// <summary>
        /// The same flag gates _CambioAutomatico, so this lets the base framework turn the
        /// automatic system check on or off.
        /// </summary>
        public override void _CambiarPropiedadesAddons(bool lbValor)
        {
            FACTUCERT._ComprobarCambioAutomatico = lbValor;
            base._CambiarPropiedadesAddons(lbValor);
        }

        public override void _ClearBannerWarning()
        {
            // Only for an active VeriFactu company is the panel reference dropped, so the next
            // _BannerWarning draws a new banner.
            if (EW_GLOBAL._ModuloActivo("FACTUCERT") && FactucertActivo() && FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            {
                oPanelAviso = null;
            }
            base._ClearBannerWarning();
        }

        public override void _BannerWarning()
        {
            // The banner is created and drawn once per cleared state, and only for an active
            // VeriFactu company.
            if (EW_GLOBAL._ModuloActivo("FACTUCERT") && FactucertActivo() && FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu && oPanelAviso == null)
            {
                oPanelAviso = new PanelAviso(PanelAviso.TipoAviso.Error);
                oPanelAviso.PintaBanner();
                oPanelAviso.VisibilidadBanner();
            }
            base._BannerWarning();
        }

        public override void _VisibilidadBanner()
        {
            // Only refreshes visibility. It never creates a panel.
            if (EW_GLOBAL._ModuloActivo("FACTUCERT") && FactucertActivo() && FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu && oPanelAviso != null)
            {
                oPanelAviso.VisibilidadBanner();
            }
            base._VisibilidadBanner();
        }

        /// <summary>
        /// Opens the VeriFactu billing records form as a modal dialog.
        /// </summary>
        private void _oImagen_Click(object sender, EventArgs e)
        {
            frmRegFactVerifactu oForm = new frmRegFactVerifactu();
            oForm.ShowDialog();
        }

        public override void _CambioAutomatico(ref bool lbOk)
        {
            // Dispatches on the current system: VeriFactu runs the baja-from-VeriFactu change and
            // Requerido runs the baja-from-non-VeriFactu change. Other systems leave lbOk as it
            // is.
            if (EW_GLOBAL._ModuloActivo("FACTUCERT") && FACTUCERT._ComprobarCambioAutomatico)
            {
                if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
                {
                    lbOk = CambioSistemaVeriFactu();
                }
                else if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
                {
                    lbOk = CambioSistemaNOVeriFactu();
                }
            }
            // The flag is cleared whether or not the check ran, so each automatic check needs the
            // flag set again.
            FACTUCERT._ComprobarCambioAutomatico = false;
            base._CambioAutomatico(ref lbOk);
        }

        /// <summary>
        /// Adds one descriptive module entry for each installed system, and both entries when
        /// TicketBai and VeriFactu are installed together.
        /// </summary>
        public override void _SistemasInstalados(ref List<Modulo> lstModulos)
        {
            SistemasCertificacionInstalados eInstalados = FACTUCERT._ConsultarCertificacionInstalada();
            IModulo oModulo;
            if (eInstalados == SistemasCertificacionInstalados.VeriFactu || eInstalados == SistemasCertificacionInstalados.TicketBaiYVerifactu)
            {
                oModulo = new Modulo();
                oModulo._Nombre = "Facturación certificada VERI*FACTU";
                oModulo._Nombre2 = "Fact. certificada. VERI*FACTU";
                oModulo._UrlAyudaAddon = "https://ayuda.example/Content/ADDONS/Verifactu/guia-uso-addon-verifactu.htm";
                lstModulos.Add((Modulo)oModulo);
            }
            if (eInstalados == SistemasCertificacionInstalados.TicketBai || eInstalados == SistemasCertificacionInstalados.TicketBaiYVerifactu)
            {
                oModulo = new Modulo();
                oModulo._Nombre = "Facturación certificada TicketBAI";
                oModulo._Nombre2 = "Fact. certificada. TicketBAI";
                oModulo._UrlAyudaAddon = "https://ayuda.example/Content/ADDONS/facturacion-certificada-TBAI/guia-uso-addon-TBAI.htm";
                lstModulos.Add((Modulo)oModulo);
            }
        }

        public override bool _OtrosProcesosAddons()
        {
            // Forces a synchronous massive send when certification is active, and then promotes a
            // due future activation. The return value is always true.
            if (FACTUCERT._FactuCertConfig._Activar)
            {
                CertificationControler.Instance.Methods.EnviosForzados = true;
                CertificationControler.Instance.Methods.ExecuteMassiveSend(true);
                CertificationControler.Instance.Methods.EnviosForzados = false;
            }
            return ctrlVerifactuCambioFactucertActivadoAFuturoAActivadoPresente();
        }

        private void ExtractFiles()
        {
            // Resources are taken from gardenix.factucert.dll in the versioned folder under
            // wc_iniservidor. XSD schemas go to EsquemasXSD, and the TicketBai and VeriFactu
            // resources go to the default location.
            string lcRutaDll = Path.Combine(VersionNumber.DirectoryFullNameVersion(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim()), "gardenix.factucert.dll");
            _ExtractFile(lcRutaDll, "Resources.EsquemasXSD", "EsquemasXSD", "", "");
            _ExtractFile(lcRutaDll, "Resources.Ticketbai", "", "", "");
            _ExtractFile(lcRutaDll, "Resources.Verifactu", "", "", "");
        }

        private void DesactivarGestionComercial()
        {
            // Commercial management is switched off only when WL_DTS_LANZADO, WN_DTS_TIPO and
            // WL_GESTCOMERCIAL are all stored as true.
            if (!ObtenerVariable("WL_DTS_LANZADO"))
            {
                return;
            }

            if (ObtenerVariable("WN_DTS_TIPO") && ObtenerVariable("WL_GESTCOMERCIAL"))
            {
                EW_GLOBAL._SaveDbVariable("WL_GESTCOMERCIAL", false, "L", "");
            }
        }

        private bool ObtenerVariable(string lcVar)
        {
            object loValor = "";
            EW_GLOBAL._GetDbVariable(lcVar, ref loValor, "");
            // Only a value stored as a real boolean true counts. A number or text, even "1" or
            // "true", reads as false.
            return loValor is bool && Convert.ToBoolean(loValor);
        }

        private void ValidacionesSeries(string tcNombreForm, IFormBase toFormBase)
        {
            if (toFormBase == null)
            {
                return;
            }

            // Series events are hooked only when some third-party series list is non-empty and the
            // form is not excluded.
            bool lbSeriesTerceros = ValidacionSerieTercero();
            if (!EsFormularioExcluido(tcNombreForm, toFormBase) && lbSeriesTerceros)
            {
                AsignarEventosSerie(toFormBase, (FormBase)toFormBase);
            }
        }

        private bool EsFormularioExcluido(string tcNombreForm, IFormBase toFormBase)
        {
            // These forms are always excluded. Territory code 3 also excludes
            // frmprevisioncobromante and the accounting namespaces.
            List<string> lstFormsExcluidos = new List<string> { "frmprincipal", "frmthumbnaildesktop", "messageboxtactil", "frmbrowser", "frmletras", "frmvencimientos", "frmprocessbar", "frmlogin" };
            List<string> lstNamespacesExcluidos = new List<string>();
            if (FACTUCERT._FactuCertConfig._Territorio == 3)
            {
                lstNamespacesExcluidos = new List<string> { "brinoria.contabilidad.form", "brinoria.contabilidad" };
                lstFormsExcluidos.Add("frmprevisioncobromante");
            }

            // A form in an excluded namespace is still handled when its name is in
            // _lstFormIncluidosNamespace. For example, with territory 3 "frmasientos" is hooked
            // even though its namespace is excluded.
            if (lstFormsExcluidos.Contains(tcNombreForm) || toFormBase == null || (lstNamespacesExcluidos.Contains(toFormBase.GetType().Namespace.ToLower()) && !_lstFormIncluidosNamespace.Contains(tcNombreForm)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when either third-party series list holds at least one entry.
        /// </summary>
        private bool ValidacionSerieTercero()
        {
            return (FACTUCERT._SeriesCertificadasTercerosEnviada != null && FACTUCERT._SeriesCertificadasTercerosEnviada.Count() != 0)
                || (FACTUCERT._SeriesCertificadasTercerosNoEnviada != null && FACTUCERT._SeriesCertificadasTercerosNoEnviada.Count() != 0);
        }

        private static DataTable _GetEmpresaDiagnosticada(string empresa = "")
        {
            string lcSql = @"SELECT emp.laf_diag
                              FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + @" emp 
                              WHERE emp.codigo = " + DB.SQLString(empresa);
            DataTable dtEmpresa = new DataTable();
            DB.SQLExec(lcSql, out dtEmpresa);
            return dtEmpresa;
        }

        /// <summary>
        /// False when the company has no row. Otherwise the laf_diag column is converted to bool.
        /// </summary>
        public static bool _EsEmpresaDiagnosticada(string empresa)
        {
            DataTable dtEmpresa = _GetEmpresaDiagnosticada(empresa);
            bool lbDiagnosticada = false;
            if (dtEmpresa != null && dtEmpresa.Rows.Count > 0)
            {
                lbDiagnosticada = Convert.ToBoolean(dtEmpresa.Rows[0]["laf_diag"]);
            }
            return lbDiagnosticada;
        }

        private static DataTable _GetSeriesTerceros(string tcLetra = "")
        {
            DataTable dtSeries = new DataTable();
            // The WHERE on fc.terceros = 1 keeps only series that have an FCLETRAS row flagged for
            // third parties. An empty tcLetra returns all of them.
            DB.SQLExec("SELECT l.codigo, l.nombre FROM " + DB.SQLDatabase("comunes", "letras") + " l LEFT JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras") + " fc ON l.codigo = fc.letra WHERE fc.terceros = 1 " + (!string.IsNullOrEmpty(tcLetra) ? "AND CODIGO = " + DB.SQLString(tcLetra) : "") + " ", out dtSeries);
            return dtSeries;
        }

        /// <summary>
        /// True when the given series is one of the third-party series.
        /// </summary>
        public static bool _EsSerieEnviaTerceros(string tcLetra)
        {
            DataTable dtSeries = _GetSeriesTerceros(tcLetra);
            return dtSeries != null && dtSeries.Rows.Count > 0;
        }

        private bool ParametrosValidos(IFormBase toFormBase, Control toControl)
        {
            if (toFormBase == null || toControl == null)
            {
                return false;
            }
            return true;
        }

        private void AsignarEventosSerie(IFormBase toFormBase, Control toControl)
        {
            if (!ParametrosValidos(toFormBase, toControl))
            {
                return;
            }

            // Text controls and tab controls are hooked now. The FormClosing lambda captures the
            // same form and control so CancelarEventos can unhook them.
            AsignarEventosTxt(toFormBase, toControl, true);
            AsignarEventosTab(toFormBase, toControl, true);
            ((FormBase)toFormBase).FormClosing += (sender, e) =>
            {
                Factucert_FormClosing(sender, e, toFormBase, toControl);
            };
        }

        private void Factucert_FormClosing(object sender, FormClosingEventArgs e, IFormBase toFormBase, Control toControl)
        {
            if (!ParametrosValidos(toFormBase, toControl))
            {
                return;
            }
            CancelarEventos(toFormBase, toControl);
        }

        /// <summary>
        /// Unhooks the text controls, the tab handle-created handlers, and the text controls inside
        /// each tab page, including those hooked later through HandleCreated.
        /// </summary>
        private void CancelarEventos(IFormBase toFormBase, Control toControl)
        {
            if (!ParametrosValidos(toFormBase, toControl))
            {
                return;
            }

            AsignarEventosTxt(toFormBase, toControl, false);
            AsignarEventosTab(toFormBase, toControl, false);

            List<TabControl> lstTabs = ((FormBase)toFormBase)._FindControl<TabControl>(null);
            if (lstTabs.Count > 0)
            {
                foreach (TabControl loTab in lstTabs)
                {
                    List<TabPage> lstPaginas = ((FormBase)toFormBase)._FindControl<TabPage>(loTab);
                    if (lstPaginas.Count > 0)
                    {
                        foreach (TabPage loPagina in lstPaginas)
                        {
                            AsignarEventosTxt((FormBase)toFormBase, loPagina, false);
                        }
                    }
                    lstPaginas?.Clear();
                    lstPaginas = null;
                }
            }
            lstTabs?.Clear();
            lstTabs = null;
        }

        private void AsignarEventosTxt(IFormBase toFormBase, Control toControl, bool tlSuscribirse)
        {
            if (!ParametrosValidos(toFormBase, toControl))
            {
                return;
            }

            bool lbEsClientes = false;
            List<txtSerie> lstSeries = ((FormBase)toFormBase)._FindControl<txtSerie>(toControl);
            if (lstSeries.Count > 0)
            {
                // The extra rectification check is attached only on the customers form, and it is
                // removed on the same condition.
                lbEsClientes = toFormBase.GetType() == typeof(brinoria.cliente.Forms.frmClientes);
                foreach (txtSerie loSerie in lstSeries)
                {
                    if (tlSuscribirse)
                    {
                        // The series browser is given its certification-type column before the
                        // handler is attached.
                        AdaptarTxtSerie(loSerie);
                        loSerie._Codigo_Cambiado_Before_Extended += Serie__Codigo_Cambiado_Before_Extended;
                        if (lbEsClientes)
                        {
                            loSerie._Codigo_Cambiado_Before_Extended += SerieRectificativas__Codigo_Cambiado_Before_Extended;
                        }
                    }
                    else
                    {
                        loSerie._Codigo_Cambiado_Before_Extended -= Serie__Codigo_Cambiado_Before_Extended;
                        if (lbEsClientes)
                        {
                            loSerie._Codigo_Cambiado_Before_Extended -= SerieRectificativas__Codigo_Cambiado_Before_Extended;
                        }
                    }
                }
            }

            // Document number and invoice document controls validate their letter through the same
            // series rules.
            List<txtNumDocVen> lstNumDocVen = ((FormBase)toFormBase)._FindControl<txtNumDocVen>(toControl);
            if (lstNumDocVen.Count > 0)
            {
                foreach (txtNumDocVen loNumDoc in lstNumDocVen)
                {
                    if (tlSuscribirse)
                    {
                        loNumDoc._onLetraCambiadoBefore += Documento__onLetraCambiadoBefore;
                    }
                    else
                    {
                        loNumDoc._onLetraCambiadoBefore -= Documento__onLetraCambiadoBefore;
                    }
                }
            }

            List<txtFacturaDoc> lstFacturaDoc = ((FormBase)toFormBase)._FindControl<txtFacturaDoc>(toControl);
            if (lstFacturaDoc.Count > 0)
            {
                foreach (txtFacturaDoc loFacturaDoc in lstFacturaDoc)
                {
                    if (tlSuscribirse)
                    {
                        loFacturaDoc._onLetraCambiadoBefore += Documento__onLetraCambiadoBefore;
                    }
                    else
                    {
                        loFacturaDoc._onLetraCambiadoBefore -= Documento__onLetraCambiadoBefore;
                    }
                }
            }
        }

        protected internal static void AdaptarTxtSerie(txtSerie toSerie)
        {
            if (toSerie == null)
            {
                return;
            }

            // The browser is changed only once. The check on "tipo_serie_cert" keeps repeated
            // calls from joining FCLETRAS again.
            if (!toSerie._Browser_Campos.Contains("tipo_serie_cert"))
            {
                toSerie._Browser_Campos += FACTUCERT._AddColumnaTipo("fcletras", "tipo_serie_cert");
                toSerie._Browser_Tabla = toSerie._Browser_Tabla + " left join " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras") + " as fcletras ON letras.CODIGO = fcletras.LETRA ";
                toSerie._Browser_Titulos_Campos += ",Tipo";
            }
        }

        /// <summary>
        /// Folder layout:
        /// &lt;wc_IniServidor&gt;\MODULOS\&lt;add-on&gt;\&lt;group&gt;\&lt;company&gt;\&lt;exercise&gt;\&lt;subfolder&gt;.
        /// Missing folders are created on each call. For example, company "E" and exercise "X" give
        /// ...\E\X\Eventos.
        /// </summary>
        protected internal static string GetRutaXmlParaEventos(string tcEmpresa, string tcEjercicio = "")
        {
            return ValidarRuta(Path.Combine(GetRutaXmlVeriFactuBase(tcEmpresa, tcEjercicio), "Eventos"));
        }

        /// <summary>
        /// Invoice XML goes to the "C_E" folder of the current company, for the given exercise or
        /// the current one.
        /// </summary>
        protected internal static string GetRutaXmlParaFacturas(string ejercicio = "")
        {
            return ValidarRuta(Path.Combine(GetRutaXmlVeriFactuBase("", ejercicio), "C_E"));
        }

        protected internal static string GetRutaXmlParaEnvios(string ejercicio = "")
        {
            return ValidarRuta(Path.Combine(GetRutaXmlVeriFactuBase("", ejercicio), "ENVIO"));
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders and does nothing when
        /// the folder already exists.
        /// </summary>
        private static string ValidarRuta(string tcRuta)
        {
            if (!Directory.Exists(tcRuta))
            {
                Directory.CreateDirectory(tcRuta);
            }
            return tcRuta;
        }

        /// <summary>
        /// A blank company falls back to wc_empresa and a blank exercise to wc_any. The group
        /// always comes from GrupoEmpresa._CodigoGrupoActual.
        /// </summary>
        protected internal static string GetRutaXmlVeriFactuBase(string tcEmpresa = "", string tcEjercicio = "")
        {
            string lcRuta = Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim(), "MODULOS");
            lcRuta = Path.Combine(lcRuta, FACTUCERT._NombreAddOn);
            lcRuta = Path.Combine(lcRuta, GrupoEmpresa._CodigoGrupoActual().ToString().Trim());

            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                lcRuta = Path.Combine(lcRuta, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
            }
            else
            {
                lcRuta = Path.Combine(lcRuta, tcEmpresa.ToString().Trim());
            }

            if (!string.IsNullOrWhiteSpace(tcEjercicio))
            {
                lcRuta = Path.Combine(lcRuta, tcEjercicio.ToString().Trim());
            }
            else
            {
                lcRuta = Path.Combine(lcRuta, EW_GLOBAL._GetVariable("wc_any").ToString().Trim());
            }
            return lcRuta;
        }

        /// <summary>
        /// Walks the TabControls under the control recursively. It returns false when it found any
        /// and true when it found none.
        /// </summary>
        private bool AsignarEventosTab(IFormBase toFormBase, Control toControl, bool tlSuscribirse)
        {
            if (!ParametrosValidos(toFormBase, toControl))
            {
                return true;
            }

            List<TabControl> lstTabs = ((FormBase)toFormBase)._FindControl<TabControl>(toControl);
            if (lstTabs.Count > 0)
            {
                foreach (TabControl loTab in lstTabs)
                {
                    // Only a TabControl with no TabControl found beneath it gets the HandleCreated
                    // handler. Removing before adding stops the same handler being attached twice.
                    if (AsignarEventosTab(toFormBase, loTab, tlSuscribirse))
                    {
                        if (tlSuscribirse)
                        {
                            loTab.HandleCreated -= Control_HandleCreated;
                            loTab.HandleCreated += Control_HandleCreated;
                        }
                        else
                        {
                            loTab.HandleCreated -= Control_HandleCreated;
                        }
                    }
                }
                return false;
            }
            return true;
        }

        private bool Tabpages(IFormBase toFormBase, Control toControl, bool tlSuscribirse, bool tlOrigenControl = false)
        {
            if (!ParametrosValidos(toFormBase, toControl))
            {
                return true;
            }

            List<TabPage> lstPaginas = ((FormBase)toFormBase)._FindControl<TabPage>(toControl);
            if (lstPaginas.Count > 0)
            {
                int lnIndice = 0;
                foreach (TabPage loPagina in lstPaginas)
                {
                    if (Tabpages(toFormBase, loPagina, tlSuscribirse))
                    {
                        // Pages after the first are hooked for when their handle is created.
                        if (lnIndice != 0)
                        {
                            if (tlSuscribirse)
                            {
                                loPagina.HandleCreated -= Pagina_HandleCreated;
                                loPagina.HandleCreated += Pagina_HandleCreated;
                            }
                            else
                            {
                                loPagina.HandleCreated -= Pagina_HandleCreated;
                            }
                        }
                        else if (tlOrigenControl)
                        {
                            // Only when called from Control_HandleCreated, reaching the first page
                            // hooks the text controls of the whole tab control at once.
                            AsignarEventosTxt(toFormBase, toControl, tlSuscribirse);
                        }
                    }
                    lnIndice++;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// When a tab control gets its handle, its pages are walked with tlOrigenControl set so the
        /// first page's controls are hooked at once.
        /// </summary>
        private void Control_HandleCreated(object sender, EventArgs e)
        {
            TabControl loTab = (TabControl)sender;
            Tabpages((IFormBase)loTab.TopLevelControl, loTab, true, true);
        }

        /// <summary>
        /// When a later page gets its handle, its text controls are hooked then.
        /// </summary>
        private void Pagina_HandleCreated(object sender, EventArgs e)
        {
            TabPage loPagina = (TabPage)sender;
            AsignarEventosTxt((IFormBase)loPagina.TopLevelControl, loPagina, true);
        }

        private void Documento__onLetraCambiadoBefore(object sender, string tcValorCandidato, ref bool tlOk)
        {
            try
            {
                // A check is run only when no earlier handler has already rejected the value. The
                // parent form's lower-cased name selects the form-specific rules.
                if (tlOk && sender is UserControl)
                {
                    UserControl loControl = sender as UserControl;
                    tlOk = ValidarLetra(tcValorCandidato, loControl.ParentForm.Name.ToLower());
                }
            }
            catch (Exception ex)
            {
                // An exception shows its message and stack trace and leaves tlOk unchanged, so the
                // value is accepted.
                MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }
        }

        private void Serie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            try
            {
                if (tlOk && sender is UserControl)
                {
                    UserControl loControl = sender as UserControl;
                    tlOk = ValidarLetra(tcValorCandidato, loControl.ParentForm.Name.ToLower());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }
        }

        private void SerieRectificativas__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            try
            {
                if (tlOk && sender is txtSerie)
                {
                    txtSerie loSerie = sender as txtSerie;
                    string lcNombre = loSerie.Name;
                    // Only the two default-series fields of the customers form are checked. The
                    // rectification field must hold a certifiable rectification series, and the
                    // default field a certifiable non-rectification series.
                    if (lcNombre == "txtSerieDefecto" || lcNombre == "txtSerieRectificativaDefecto")
                    {
                        tlOk = ValidarLetraRectificativaCertificable(tcValorCandidato, loSerie.Name == "txtSerieRectificativaDefecto", loSerie._Mensaje_No_Existe);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }
        }

        private bool ValidarLetraRectificativaCertificable(string tcValor, bool tbRectificativa, string tcMensajeNoExiste)
        {
            bool lbOk = true;
            string lcMensaje = "";
            // An empty value is accepted without any message.
            if (!string.IsNullOrEmpty(tcValor))
            {
                lbOk = new Letras(tcValor)._Existe_Registro();
                if (lbOk)
                {
                    // When the series exists but is not in the expected list, the message reads
                    // for example "No se puede usar la serie A,  la serie debe ser certificable y
                    // no rectificativa ". A series that does not exist shows the control's own
                    // not-found text.
                    DataTable dtSeries = tbRectificativa ? FACTUCERT._GetSeriesRectifCertificadas() : FACTUCERT._GetSeriesNoRectifCertificadas();
                    lbOk = dtSeries.AsEnumerable().Where(loRow => Convert.ToString(loRow["CODIGO"]).Trim() == tcValor.Trim()).Any();
                    if (!lbOk)
                    {
                        lcMensaje = " la serie debe ser certificable y " + (tbRectificativa ? "" : "no") + " rectificativa ";
                        lcMensaje = "No se puede usar la serie " + tcValor + ", " + lcMensaje;
                    }
                }
                else
                {
                    lcMensaje = tcMensajeNoExiste;
                }

                if (!string.IsNullOrEmpty(lcMensaje))
                {
                    FUNCTIONS._MessageBox(lcMensaje, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            return lbOk;
        }

        private bool ValidarLetra(string tcLetra, string tcNombreForm)
        {
            // A blank letter is always accepted.
            if (string.IsNullOrWhiteSpace(tcLetra))
            {
                return true;
            }

            // Series certified and sent by third parties are rejected, except on the territory-3
            // forms in _lstFormIncluidosNamespace.
            if (FACTUCERT._SeriesCertificadasTercerosEnviada != null && FACTUCERT._SeriesCertificadasTercerosEnviada.Contains(tcLetra.Trim()) && !_lstFormIncluidosNamespace.Contains(tcNombreForm))
            {
                FUNCTIONS._MessageBox("No se puede usar la serie " + tcLetra + ", ya que está marcada como certificada por terceros enviada.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Series certified by third parties but not sent are rejected on every form.
            if (FACTUCERT._SeriesCertificadasTercerosNoEnviada != null && FACTUCERT._SeriesCertificadasTercerosNoEnviada.Contains(tcLetra.Trim()))
            {
                FUNCTIONS._MessageBox("No se puede usar la serie " + tcLetra + ", ya que está marcada como certificada por terceros no enviada.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The last two checks leave any message to FACTUCERT and only reject the value. They
            // cover a series whose licence baja has expired and a finished trial.
            if (FACTUCERT._SerieCertificadaConBajaCaducada(tcLetra, tcNombreForm))
            {
                return false;
            }

            if (FACTUCERT._SerieCertificadaTryBuyFinalizado(tcLetra, tcNombreForm, true))
            {
                return false;
            }
            return true;
        }

        private void DefinirNombreMenuPagina()
        {
            // The menu and page name are always set. The help link changes only while
            // certification is active, and a combined TicketBai and VeriFactu install uses the
            // TicketBai guide.
            _cNombrePagina = _cNombreMenu = "Facturación certificada";
            if (FactucertActivo())
            {
                if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBai)
                {
                    _UrlAyudaAddon = "https://ayuda.example/Content/ADDONS/facturacion-certificada-TBAI/guia-uso-addon-TBAI.htm";
                }
                if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBaiYVerifactu)
                {
                    _UrlAyudaAddon = "https://ayuda.example/Content/ADDONS/facturacion-certificada-TBAI/guia-uso-addon-TBAI.htm";
                }
                if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.VeriFactu)
                {
                    _UrlAyudaAddon = "https://ayuda.example/Content/ADDONS/Verifactu/guia-uso-addon-verifactu.htm";
                }
            }
        }

        /// <summary>
        /// Reads the baja date stored for the current article, or null when none exists. It has to
        /// run after _ArticuloSage is settled in _Load.
        /// </summary>
        private void ConsultarBajaFechaTablaVariable()
        {
            DateTime? ldBajaFecha = null;
            Dictionary<string, object> toDictAddons = FACTUCERT._ConsultaVariableAddons("BAJAFECHA");
            if (toDictAddons != null && toDictAddons.ContainsKey(_ArticuloSage))
            {
                ldBajaFecha = Convert.ToDateTime(toDictAddons[_ArticuloSage]);
            }
            _dBajaFecha = ldBajaFecha;
        }

        private void ComprobarAltaAddons()
        {
            // When TicketBai is valid its baja entry is removed. Otherwise _Baja records the baja
            // date once.
            if (!SistemaFactucertDeBaja("ASF50TBAI"))
            {
                RemoveArticuloVariableAddons("ASF50TBAI", "BAJAFECHA");
                return;
            }
            _Baja("ASF50TBAI");
        }

        /// <summary>
        /// Groups the blocked documents by company, in company order, and writes log lines for each
        /// company. It then raises at most three notifications, one for each document category that
        /// had entries.
        /// </summary>
        private void AperturaDocSeleccionarAutomatico(ref IAperturaDocSeleccionarParams loResult)
        {
            if (loResult == null || loResult._listDocBloqueados == null || loResult._listDocBloqueados.Count == 0)
            {
                return;
            }

            loResult._listMsgLog = new List<string>();
            List<string> lstEmpresas = loResult._listDocBloqueados
                .OrderBy(x => x._empresa)
                .GroupBy(d => d._empresa)
                .Select(g => g.Key)
                .ToList();

            List<string> lstDocSinBorrador = new List<string>();
            List<string> lstDocConBorrador = new List<string>();
            List<string> lstDocTickets = new List<string>();
            string lcNotifSinBorrador = "";
            string lcNotifConBorrador = "";
            string lcNotifTickets = "";

            foreach (string lcEmpresa in lstEmpresas)
            {
                AperturaDocSeleccionarAutomaticoEmpresa(loResult, lcEmpresa, ref lstDocSinBorrador, ref lstDocConBorrador, ref lstDocTickets);

                if (lstDocSinBorrador.Any())
                {
                    loResult._listMsgLog.Add("No se han traspasado de ejercicio los siguientes datos en la empresa " + lcEmpresa + ":" + Environment.NewLine + Environment.NewLine + " " + string.Join(", ", lstDocSinBorrador));
                    // Each notification joins its companies with new lines, for example "Empresa
                    // 01 : A-12" and then "Empresa 02 : B-7".
                    lcNotifSinBorrador = lcNotifSinBorrador + (string.IsNullOrWhiteSpace(lcNotifSinBorrador) ? "" : Environment.NewLine) + "Empresa " + lcEmpresa + " : " + string.Join(", ", lstDocSinBorrador);
                }

                if (lstDocConBorrador.Any())
                {
                    // The plural suffix depends on the count. For example, one draft invoice gives
                    // "Factura ... no traspasada".
                    string lcPlural = lstDocConBorrador.Count > 1 ? "s" : "";
                    loResult._listMsgLog.Add("Empresa " + lcEmpresa + ": Factura" + lcPlural + " con contador borrador no traspasada" + lcPlural + ": " + string.Join(", ", lstDocConBorrador));
                    lcNotifConBorrador = lcNotifConBorrador + (string.IsNullOrWhiteSpace(lcNotifConBorrador) ? "" : Environment.NewLine) + "Empresa " + lcEmpresa + " : " + string.Join(", ", lstDocConBorrador);
                }

                if (lstDocTickets.Any())
                {
                    string lcPlural = lstDocTickets.Count > 1 ? "s" : "";
                    loResult._listMsgLog.Add("Empresa " + lcEmpresa + ": Ticket" + lcPlural + " con contador borrador no traspasado" + lcPlural + ": " + string.Join(", ", lstDocTickets));
                    lcNotifTickets = lcNotifTickets + (string.IsNullOrWhiteSpace(lcNotifTickets) ? "" : Environment.NewLine) + "Empresa " + lcEmpresa + " : " + string.Join(", ", lstDocTickets);
                }
            }

            if (!string.IsNullOrWhiteSpace(lcNotifSinBorrador))
            {
                FUNCTIONS._NotificacionOnBoarding("Nuevo Ejercicio", "Facturas no traspasadas su fecha corresponde a un periodo de certificación.", lcNotifSinBorrador, "", "brinoria.objetos", "Notificador", "warning", false, true);
            }
            if (!string.IsNullOrWhiteSpace(lcNotifConBorrador))
            {
                FUNCTIONS._NotificacionOnBoarding("Nuevo Ejercicio", "Facturas no traspasadas con contador borrador.", lcNotifConBorrador, "", "brinoria.objetos", "Notificador", "warning", false, true);
            }
            if (!string.IsNullOrWhiteSpace(lcNotifTickets))
            {
                FUNCTIONS._NotificacionOnBoarding("Nuevo Ejercicio", "Tickets no traspasados con contador borrador.", lcNotifTickets, "", "brinoria.objetos", "Notificador", "warning", false, true);
            }
        }

        private void AperturaDocSeleccionarAutomaticoEmpresa(IAperturaDocSeleccionarParams loResult, string lcEmp, ref List<string> tcListDocSinBorrador, ref List<string> tcListDocConBorrador, ref List<string> tcListDocTickets)
        {
            // The three lists are recreated on every call, which is why they are passed by ref, so
            // each company's lists contain only its own documents.
            tcListDocSinBorrador = new List<string>();
            tcListDocConBorrador = new List<string>();
            tcListDocTickets = new List<string>();

            List<IAperturaDocSeleccionar> lstDocs = loResult._listDocBloqueados
                .Where(x => x._empresa == lcEmp)
                .OrderBy(x => x._clave)
                .ThenBy(x => x._clavedoc)
                .ToList();

            if (lstDocs == null || lstDocs.Count == 0)
            {
                return;
            }

            foreach (IAperturaDocSeleccionar loDoc in lstDocs)
            {
                // Tickets go to one list whatever their number. Invoices are split by whether
                // their text ends in "B". Other types are ignored.
                if (loDoc._clave == eTipoDato.Tickets)
                {
                    tcListDocTickets.Add(loDoc._TextoDocumento);
                }
                else if (loDoc._clave == eTipoDato.FacturaVenta && loDoc._TextoDocumento.Trim().EndsWith("B"))
                {
                    tcListDocConBorrador.Add(loDoc._TextoDocumento);
                }
                else if (loDoc._clave == eTipoDato.FacturaVenta)
                {
                    tcListDocSinBorrador.Add(loDoc._TextoDocumento);
                }
            }
        }

        #endregion
    }
}
