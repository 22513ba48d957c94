/*
 * Runs the company maintenance window, which shows one company record across nested tab pages and
 * builds each page's user control only when the user first selects that page. The constructor
 * removes pages according to global variables and product flags. OnLoad builds the general data
 * and fiscal pages up front, and each later tab change goes through tabPage_Selected, which
 * creates the page, links it as an observer to pages already built and binds it to the record. The
 * form keeps its own list of subscribed pages and broadcasts actions to them, such as refreshing
 * option grids or focusing a named control, mainly from validaConfiguracion and _Guardar. Saving
 * runs validaConfiguracion, then the base save, then follow-up steps for consolidation, series,
 * cloud settings and the global active company.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.usuario;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.empresa.UserControls;
using System.Data;
using System.IO;
using CallaBex.S50.Addons;
using CallaBex.S50.TalteTix.Negocio.Clases;
using brinoria.functions;
using brinoria.enumerations;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.SageNetwork.Visual.UserControls;
using CallaBex.S50.SageExpenses.Visual.UserControls;

namespace brinoria.empresa.Forms
{
    /// <summary>
    /// Takes CambioTipoEmpresa notifications from the general data page, which
    /// crearPestanyaDatosGenerales subscribes this form to. It publishes RealizarAccionEnPagina
    /// messages to the pages that have been subscribed to it, such as requests to refresh option
    /// grids or to focus a named control.
    /// </summary>
    public class frmEmpresa : FormMante, IObserver<CambioTipoEmpresa>, IObservable<RealizarAccionEnPagina>
    {
        #region Variables
        /// <summary>
        /// True when the global solution number is 1 or wn_AsesorContable is above 0. In the
        /// _Sage50 branch it removes the purchase, stock and most billing tabs. It also hides the
        /// Series module tab in _Binding and skips the export path checks in validaConfiguracion.
        /// </summary>
        private bool _lSoloContabilidad = false;
        /// <summary>
        /// Taken from wl_solofactu. In the _Sage50 branch it strips the registry, tax model, SII,
        /// prorrata, analytic and accounting counter tabs, and it turns off the model export path
        /// check in validaConfiguracion.
        /// </summary>
        private bool _lSoloFactu = false;
        /// <summary>
        /// Set after the first visit to the modules page, so the deferred add-on tabs are built and
        /// locked only once per form instance.
        /// </summary>
        private bool _lExtVisualAddonsCreadas = false;
        /// <summary>
        /// Set by _Guardar right after the base save runs; OnClosed reads it to decide whether to
        /// refresh the desktop widgets.
        /// </summary>
        private bool _lRefreshWidgets = false;
        /// <summary>
        /// Created disabled in OnLoad and started in OnShown, so OnShown depends on OnLoad having
        /// created it; its tick undoes the zero opacity that OnLoad sets.
        /// </summary>
        private Timer _oTimerCargaPantalla;
        #endregion

        /// <summary>
        /// Shows or hides the Consolidada general tab as the company type changes: "Normal" hides
        /// it and any other type shows it. Because of the Contains checks, repeated notifications
        /// with the same type have no further effect.
        /// </summary>
        public void OnNext(CambioTipoEmpresa toCambioTipoEmpresa)
        {
            // With wl_torbetro set the Consolidada tab is never shown, so type changes are ignored.
            if (_lTorbetro) return;

            if (toCambioTipoEmpresa._TipoEmpresa == "Normal")
            {
                if (ewtcGeneral.TabPages.Contains(tabGeneralConsolidada))
                    ewtcGeneral.TabPages.Remove(tabGeneralConsolidada);
            }
            else
            {
                // TabPages.Add appends, so a restored Consolidada tab appears last among the
                // general tabs rather than in its designer position.
                if (!ewtcGeneral.TabPages.Contains(tabGeneralConsolidada))
                    ewtcGeneral.TabPages.Add(tabGeneralConsolidada);
            }
        }

        /// <summary>
        /// Completion and error notifications from the general page change nothing on this form.
        /// </summary>
        public void OnCompleted() {}
        public void OnError(Exception error) {}

        /// <summary>
        /// Observers get each RealizarAccionEnPagina broadcast in the order they subscribed. The
        /// lazy page creators add pages here, so a page that has not been created yet receives no
        /// message.
        /// </summary>
        protected List<IObserver<RealizarAccionEnPagina>> _lisObservadoresRealizarAccionEnPagina = new List<IObserver<RealizarAccionEnPagina>>();

        /// <summary>
        /// Returns the live list rather than a copy, so changes made by the caller affect who
        /// receives later broadcasts.
        /// </summary>
        public List<IObserver<RealizarAccionEnPagina>> ObtenerObservadoresRealizarAccionEnPagina()
        {
            return _lisObservadoresRealizarAccionEnPagina;
        }

        /// <summary>
        /// An observer already in the list, found with Contains and therefore with Equals, is not
        /// added a second time. A page reached by several wiring paths still gets one message per
        /// broadcast.
        /// </summary>
        public IDisposable Subscribe(IObserver<RealizarAccionEnPagina> toObservador)
        {
            if (!_lisObservadoresRealizarAccionEnPagina.Contains(toObservador))
            {
                _lisObservadoresRealizarAccionEnPagina.Add(toObservador);
            }
            else
            {
                _lisObservadoresRealizarAccionEnPagina[_lisObservadoresRealizarAccionEnPagina.IndexOf(toObservador)] = toObservador;
            }

            return _lisObservadoresRealizarAccionEnPagina as IDisposable;
        }

        /// <summary>
        /// Does nothing for an observer that never subscribed.
        /// </summary>
        public void UnSubscribe(IObserver<RealizarAccionEnPagina> toObservador)
        {
            if (_lisObservadoresRealizarAccionEnPagina.Contains(toObservador))
                _lisObservadoresRealizarAccionEnPagina.Remove(toObservador);
        }


        /// <summary>
        /// Gives a typed view of the inherited maintenance object. The cast runs on each access and
        /// throws InvalidCastException if that object is not an Empresa.
        /// </summary>
        public Empresa _Empresa { get { return (Empresa)_ewMante; } }
        public string _MensajeEstado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }

        #region Constructor
        /// <summary>
        /// Evaluated once per form instance by the field initializer, before the constructor body.
        /// Convert.ToBoolean turns a null value into false.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Starts as full access and is replaced in OnLoad by the user's rights for the EMPRESA
        /// screen. _BloquearControles reads it to allow editing and deleting.
        /// </summary>
        private _TiposAccesosPantalla _oTipoAcceso = _TiposAccesosPantalla.Completo;

        /// <summary>
        /// InitializeComponent builds every designer tab page first. Only then does
        /// _AfterConstructor remove pages and attach handlers, because both steps act on those page
        /// objects.
        /// </summary>
        public frmEmpresa()
        {
            _ActivateValidationDataAnnotation = true;
            InitializeComponent();

            _AfterConstructor();
        }

        private void _AfterConstructor()
        {
            // Global variables are read, tabs removed and handlers attached only outside design
            // mode.
            if (!this.DesignMode)
            {
                constructorVarios();
                constructorEventos();
            }
        }

        /// <summary>
        /// For the accounting-only flag: _Solucion 1 with wn_AsesorContable 0 gives true, _Solucion
        /// 2 with wn_AsesorContable 3 gives true, and _Solucion 2 with 0 gives false. The
        /// screen-width adaptation runs while the cloud services page is still in place, and tab
        /// removal comes last.
        /// </summary>
        private void constructorVarios()
        {
            int liAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            _lSoloContabilidad = EW_GLOBAL._Solucion == 1 || liAsesorContable > 0;
            _lSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
            _Relleno = '0';
            _Pantalla = "EMPRESA";
            // With wl_torbetro set, deleting from the menu is off from the start;
            // _BloquearControles sets the same flag again later.
            _Permitir_borrado_Menu = !_lTorbetro;

            // The Babel accounting tab stays only when wl_showbabel is true.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_showbabel")) && ewtcContabilidad.Contains(tabContabilidadBabel))
                ewtcContabilidad.TabPages.Remove(tabContabilidadBabel);

            _AddonsExtVisualCreacionAplazada = new List<string>() { "RGPD", "TUEFID", "INFORAUT", "SERVEIS", "LOTES" }; // Los addons que se cargan de forma aplazada (sólo en determinadas condiciones)

            adaptacionesResolucionHorizBaja();
            constructorCnfTabs();
        }

        /// <summary>
        /// Compact layout for narrow primary screens. At a width of 1024 or 1100 pixels the main
        /// captions are shortened and the form is resized to 1024 wide; at 1101 or more nothing
        /// changes. The cloud caption is changed only if that page is still present.
        /// </summary>
        private void adaptacionesResolucionHorizBaja()
        {
            if (Screen.PrimaryScreen.Bounds.Width <= 1100)
            {
                tpContadores.Text = "Contad.";
                tpDocumentos.Text = "Docs.";
                tpFacturacion.Text = "Factu.";
                tpContabilidad.Text = "Contab.";
                if (ewtcPaginas.TabPages.Contains(tpServiciosCloud))
                    tpServiciosCloud.Text = "Srv.Cloud";

                Width = 1024;
            }
        }

        /// <summary>
        /// Every tab control with lazily built pages shares tabPage_Selected, so changing either
        /// the main page or a sub-tab runs the same create-then-bind path. ewtcSocialMedia gets no
        /// handler because its page is removed in constructorCnfTabs.
        /// </summary>
        private void constructorEventos()
        {
            ewtcPaginas.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcGeneral.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcContadores.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcDocumentos.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcFacturacion.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcInformes.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcContabilidad.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcServiciosCloud.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtabcontrolModulos.Selected += new TabControlEventHandler(tabPage_Selected);

            ewtextboxCodigo.Enter += new EventHandler(ewtextboxCodigo_Enter);
        }

        /// <summary>
        /// Removes tab pages according to product mode and global settings; of the removed pages,
        /// this form adds back only Consolidada and Series. TabPages.Remove has no effect on a page
        /// that is not present, so removals without a Contains check do nothing when an earlier
        /// rule already took the page. The TPV module tab is dropped when the TPV module is
        /// inactive, except with wl_torbetro set, where it is kept.
        /// </summary>
        private void constructorCnfTabs()
        {
            int liAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // The general cloud tab is removed when SXPHelperFunctions reports that functionality
            // as hidden.
            if (SXPHelperFunctions._SxpFuncionalidadOculta() && ewtcServiciosCloud.TabPages.Contains(tabSageSXS))
                ewtcServiciosCloud.TabPages.Remove(tabSageSXS);

            // Both variables default to false, so each cloud tab is removed unless its variable is
            // explicitly true.
            bool lbOcutlarSageNetwork = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice", false)).Equals(false);
            bool lbOcutlarSageExpenses = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_expenses", false)).Equals(false);

            if (lbOcutlarSageNetwork && ewtcServiciosCloud.TabPages.Contains(tabSageNetwork))
                ewtcServiciosCloud.TabPages.Remove(tabSageNetwork);
            if (lbOcutlarSageExpenses && ewtcServiciosCloud.TabPages.Contains(tabSageExpenses))
                ewtcServiciosCloud.TabPages.Remove(tabSageExpenses);

            // For example, hidden cloud functionality with wl_einvoice and wl_expenses both false
            // leaves zero sub-tabs, so the whole cloud services page is removed.
            if (ewtcServiciosCloud.TabPages.Count == 0) ewtcPaginas.TabPages.Remove(tpServiciosCloud);

            if (_Sage50)
            {
                if (_lSoloContabilidad)
                {
                    ewtcDocumentos.TabPages.Remove(tabDocumentosPersonalizar);
                    ewtcDocumentos.TabPages.Remove(tabDocumentosCompras);
                    ewtcPaginas.TabPages.Remove(tpStocks);

                    // Accountant-only cases. wn_AsesorContable 0 removes the billing page. A value
                    // above 0 with wl_ConceptosFacturables false also removes it. A value above 0
                    // with that variable true keeps the page but drops its sales and purchase
                    // tabs, leaving only the electronic invoice tab.
                    if (liAsesorContable == 0 || (liAsesorContable > 0 && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"))))
                        ewtcPaginas.TabPages.Remove(tpFacturacion);
                    else if (liAsesorContable > 0 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                    {
                        ewtcFacturacion.TabPages.Remove(tabFacturacionVentas);
                        ewtcFacturacion.TabPages.Remove(tabFacturacionCompras);
                    }

                    ewtcInformes.TabPages.Remove(tabInformesTextos);
                }

                if (_lSoloFactu)
                {
                    if (ewtcGeneral.Contains(tabGeneralRegistrales))
                        ewtcGeneral.TabPages.Remove(tabGeneralRegistrales);

                    if (ewtcContabilidad.Contains(tabContabilidadModelosIVA))
                        ewtcContabilidad.TabPages.Remove(tabContabilidadModelosIVA);
                    if (ewtcContabilidad.Contains(tabContabilidadModelosCanarias))
                        ewtcContabilidad.TabPages.Remove(tabContabilidadModelosCanarias);
                    if (ewtcContabilidad.Contains(tabContabilidadSII))
                        ewtcContabilidad.TabPages.Remove(tabContabilidadSII);
                    if (ewtcContabilidad.Contains(tabContabilidadProrrata))
                        ewtcContabilidad.TabPages.Remove(tabContabilidadProrrata);
                    if (ewtcContabilidad.Contains(tabContabilidadAnalitica))
                        ewtcContabilidad.TabPages.Remove(tabContabilidadAnalitica);

                    if (ewtcContadores.Contains(tabContadoresContab))
                        ewtcContadores.TabPages.Remove(tabContadoresContab);
                }
            }
            else
            {
                // Outside the _Sage50 branch the SII tab is removed in every case.
                ewtcContabilidad.TabPages.Remove(tabContabilidadSII);
            }

            // With wl_torbetro set, the accounting page and every purchase-related sub-tab are
            // removed.
            if (_lTorbetro == true)
            {
                ewtcPaginas.TabPages.Remove(tpContabilidad);
                ewtcContadores.TabPages.Remove(tabContadoresCompras);
                ewtcContadores.TabPages.Remove(tabContadoresContab);
                ewtcDocumentos.TabPages.Remove(tabDocumentosCompras);
                ewtcFacturacion.TabPages.Remove(tabFacturacionCompras);
                ewtcFacturacion.TabPages.Remove(tabFacturacionFacturae);
                ewtcInformes.TabPages.Remove(tabInformesTextos);
            }

            // Ocultamos el tabPage de TPV en caso de que no dispongamos de dicho modulo.
            if (!EW_GLOBAL._ModuloActivo("TPV") && !_lTorbetro)
                ewtabcontrolModulos.TabPages.Remove(tabModulosTpv);

            ewtcSocialMedia.TabPages.Remove(tabSocialMediaComunidad);   // Social Media
            ewtcSocialMedia.TabPages.Remove(tabSocialMediaRedesSociales);
            ewtcSocialMedia.TabPages.Remove(tabSocialMediaOneDrive);
            ewtcPaginas.TabPages.Remove(tpSocialMedia);                // Ocultamos la pestaña de Social media pues actualmente todas sus opciones estan ocultas
        }
        #endregion Constructor

        #region Mantenimiento (crear, cargar, mostrar, guardar, etc)
        /// <summary>
        /// Built eagerly from OnLoad rather than on selection, so the General data sub-tab already
        /// holds controls when the lazy path checks it and is not created twice. The form
        /// subscribes to this page to receive company type changes in OnNext, and the page is bound
        /// at once. creacionDinamicaContenidoPaginaOpcflags later finds it under the
        /// tabGeneralGenerales key.
        /// </summary>
        private void crearPestanyaDatosGenerales()
        {
            this.SuspendLayout();
            ITabMante loUserControlPagina = crearPagina(tabGeneralGenerales, typeof(EmpresaPaginaGeneralDatosGenerales), true);
            this.ResumeLayout();
            EmpresaPaginaGeneralDatosGenerales loPaginGeneralDatosGenerales = (EmpresaPaginaGeneralDatosGenerales)loUserControlPagina;
            loPaginGeneralDatosGenerales.Subscribe(this);
            ((EmpresaPaginaGeneralDatosGenerales)loUserControlPagina)._Binding();
        }

        #region funciones de carga dinamica de pestaña
        /// <summary>
        /// Shared Selected handler. It does nothing while no record is loaded and steers away from
        /// cloud services for companies that need reconnection. Otherwise it creates the selected
        /// page if needed and then binds it, because binding works on the page's controls.
        /// </summary>
        private void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro)
            {
                return;
            }

            #region compruebaReconexion
            // The reconnection lookup runs on every tab change when the code is not blank. When
            // reconnection is required and the cloud page was picked, seleccionarPaginaPrimera
            // switches to the general page. That switch raises Selected again, so the nested call
            // handles the general page, and the cloud pages are not created through this handler.
            string lcCod = _Empresa._Codigo;
            SXPEmpresaDA loSxpEmpreDa = new SXPEmpresaDA();
            if (!string.IsNullOrWhiteSpace(lcCod) && loSxpEmpreDa.EmpresaRequiereReconexion(lcCod))
            {
                if (ewtcPaginas.SelectedTab == tpServiciosCloud)
                {
                    seleccionarPaginaPrimera();
                    mensajeReconexion();
                    return;
                }
            }
            #endregion
            creacionDinamicaContenidoPagina();
            cargaDinamicaContenidoPagina();
        }

        /// <summary>
        /// Dispatches creation by main page name. A sub-tab that already holds controls is skipped,
        /// so each page is built at most once per form. Single pages such as options and stocks are
        /// checked on the main page itself. The modules page always goes to its own method, which
        /// makes its own checks. The result says whether something was created, and
        /// tabPage_Selected discards it.
        /// </summary>
        private bool creacionDinamicaContenidoPagina()
        {
            bool lbCreadoControles = false;
            if (ewtcPaginas == null || ewtcPaginas.SelectedTab == null)
            {
                return lbCreadoControles;
            }

            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    if (ewtcGeneral.SelectedTab.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaGeneral();
                    break;
                case "tpOpcflags":
                    if (tpOpcflags.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaOpcflags();
                    break;
                case "tpContadores":
                    if (ewtcContadores.SelectedTab.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaContadores();
                    break;
                case "tpDocumentos":
                    if (ewtcDocumentos.SelectedTab.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaDocumentos();
                    break;
                case "tpStocks":
                    if (tpStocks.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaStocks();
                    break;
                case "tpFacturacion":
                    if (ewtcFacturacion.SelectedTab.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaFacturacion();
                    break;
                case "tpInformes":
                    if (ewtcInformes.SelectedTab.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaInformes();
                    break;
                case "tpContabilidad":
                    if (ewtcContabilidad.SelectedTab.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaContabilidad();
                    break;
                case "tpServiciosCloud":
                    if (ewtcServiciosCloud.SelectedTab.Controls.Count != 0) { break; }
                    lbCreadoControles = creacionDinamicaContenidoPaginaServiciosCloud();
                    break;
                case "tpModulos":
                    lbCreadoControles = creacionDinamicaContenidoPaginaAddons();
                    break;
            }
            return lbCreadoControles;
        }

        /// <summary>
        /// The general data and fiscal tabs have no case here because OnLoad creates them; any
        /// sub-tab not listed leaves the result false.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaGeneral()
        {
            bool lbCreadoControles = false;
            switch (ewtcGeneral.SelectedTab.Name)
            {
                case "tabGeneralLogo":
                    crearPagina(tabGeneralLogo, typeof(EmpresaPaginaGeneralLogo), true);
                    lbCreadoControles = true;
                    break;
                case "tabGeneralRedesSociales":
                    crearPagina(tabGeneralRedesSociales, typeof(EmpresaPaginaSocialMediaRedes), true);
                    lbCreadoControles = true;
                    break;
                case "tabGeneralConsolidada":
                    crearPagina(tabGeneralConsolidada, typeof(EmpresaPaginaGeneralConsolidada), true);
                    lbCreadoControles = true;
                    break;
                case "tabGeneralRegistrales":
                    crearPagina(tabGeneralRegistrales, typeof(EmpresaPaginaGeneralDatosRegistrales), true);
                    lbCreadoControles = true;
                    break;
                case "tabGeneralOnedrive":
                    crearPagina(tabGeneralOnedrive, typeof(EmpresaPaginaSocialMediaOneDrive), true);
                    lbCreadoControles = true;
                    break;
            }

            return lbCreadoControles;
        }

        /// <summary>
        /// The options page publishes to several pages. It subscribes each one that already exists,
        /// and each of those pages' own creation code subscribes itself to the options page when
        /// that page came first. The links therefore end up the same whichever order the user opens
        /// the pages in. The form also subscribes the options page so it gets the
        /// RefrescarGridOpcflagsSinFiltro broadcasts from save and cancel.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaOpcflags()
        {
            bool lbCreadoControles = false;
            ITabMante loUserControlPagina = crearPagina(tpOpcflags, typeof(EmpresaPaginaOpciones), true);
            lbCreadoControles = true;
            EmpresaPaginaOpciones loPaginaOpciones = (EmpresaPaginaOpciones)loUserControlPagina;
            ITabMante loUserControlPagina1 = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabGeneralGenerales", out loUserControlPagina1))
            {
                // Lookups are by tab name, and each cast assumes the page type created for that
                // tab. By this point OnLoad has already built the general data page.
                EmpresaPaginaGeneralDatosGenerales loPaginaGeneralDatosGenerales = (EmpresaPaginaGeneralDatosGenerales)loUserControlPagina1;
                loPaginaOpciones.Subscribe(loPaginaGeneralDatosGenerales);
            }
            loUserControlPagina1 = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabContadoresContab", out loUserControlPagina1))
            {
                EmpresaPaginaContadoresContabilidad loPaginaContadoresContabilidad = (EmpresaPaginaContadoresContabilidad)loUserControlPagina1;
                loPaginaOpciones.Subscribe(loPaginaContadoresContabilidad);
            }
            loUserControlPagina1 = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabDocumentosGeneral", out loUserControlPagina1))
            {
                EmpresaPaginaDocumentosGeneral loPaginaDocumentosGeneral = (EmpresaPaginaDocumentosGeneral)loUserControlPagina1;
                loPaginaOpciones.Subscribe(loPaginaDocumentosGeneral);
            }
            loUserControlPagina1 = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabDocumentosVentas", out loUserControlPagina1))
            {
                EmpresaPaginaDocumentosVentas loPaginaDocumentosVentas = (EmpresaPaginaDocumentosVentas)loUserControlPagina1;
                loPaginaOpciones.Subscribe(loPaginaDocumentosVentas);
            }

            loUserControlPagina1 = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabDocumentosCompras", out loUserControlPagina1))
            {
                EmpresaPaginaDocumentosCompras loPaginaDocumentosCompras = (EmpresaPaginaDocumentosCompras)loUserControlPagina1;
                loPaginaOpciones.Subscribe(loPaginaDocumentosCompras);
            }
            loUserControlPagina1 = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabContabilidadGeneral", out loUserControlPagina1))
            {
                EmpresaPaginaContabilidadGeneral loPaginaContabilidadGeneral = (EmpresaPaginaContabilidadGeneral)loUserControlPagina1;
                loPaginaOpciones.Subscribe(loPaginaContabilidadGeneral);
            }
            loUserControlPagina1 = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabModulosTpv", out loUserControlPagina1))
            {
                EmpresaPaginaAddonsTpv loPaginaAddonsTpv = (EmpresaPaginaAddonsTpv)loUserControlPagina1;
                loPaginaOpciones.Subscribe(loPaginaAddonsTpv);
            }
            Subscribe(loPaginaOpciones);
            return lbCreadoControles;
        }

        /// <summary>
        /// Only the accounting counters page needs wiring, because it is the one counters page that
        /// listens to the options page.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaContadores()
        {
            bool lbCreadoControles = false;
            ITabMante loUserControlPagina;
            switch (ewtcContadores.SelectedTab.Name)
            {
                case "tabContadoresVentas":
                    crearPagina(tabContadoresVentas, typeof(EmpresaPaginaContadoresVentas), true);
                    lbCreadoControles = true;
                    break;
                case "tabContadoresCompras":
                    crearPagina(tabContadoresCompras, typeof(EmpresaPaginaContadoresCompras), true);
                    lbCreadoControles = true;
                    break;
                case "tabContadoresContab":
                    loUserControlPagina = crearPagina(tabContadoresContab, typeof(EmpresaPaginaContadoresContabilidad), true);
                    lbCreadoControles = true;

                    ITabMante loUserControlPagina1 = null;
                    // creacionDinamicaContenidoPaginaOpcflags makes the reverse link, so this runs
                    // only when the options page was opened first.
                    if (_dicPaginasCargaDinamica.TryGetValue("tpOpcflags", out loUserControlPagina1))
                    {
                        EmpresaPaginaContadoresContabilidad loPaginaContadoresContabilidad = (EmpresaPaginaContadoresContabilidad)loUserControlPagina;
                        ((EmpresaPaginaOpciones)loUserControlPagina1).Subscribe(loPaginaContadoresContabilidad);
                    }
                    break;
            }

            return lbCreadoControles;
        }

        /// <summary>
        /// Links the document pages in both directions: General publishes to Ventas and
        /// Personalizar, the options page publishes to General, Ventas and Compras, and Compras
        /// publishes to Stocks. Whichever page is created second makes the link. General and Ventas
        /// are also subscribed to the form, so focus requests for their fields reach them.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaDocumentos()
        {
            bool lbCreadoControles = false;
            switch (ewtcDocumentos.SelectedTab.Name)
            {
                case "tabDocumentosGeneral":
                    ITabMante loUserControlPagina = crearPagina(tabDocumentosGeneral, typeof(EmpresaPaginaDocumentosGeneral), true);
                    lbCreadoControles = true;
                    EmpresaPaginaDocumentosGeneral loPagInaDocumentosGeneral = (EmpresaPaginaDocumentosGeneral)loUserControlPagina;

                    ITabMante loUserControlPagina1 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDocumentosVentas", out loUserControlPagina1))
                    {
                        EmpresaPaginaDocumentosVentas loPagInaDocumentosVentas = (EmpresaPaginaDocumentosVentas)loUserControlPagina1;
                        loPagInaDocumentosGeneral.Subscribe(loPagInaDocumentosVentas);
                    }

                    loUserControlPagina1 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDocumentosPersonalizar", out loUserControlPagina1))
                    {
                        EmpresaPaginaDocumentosPersonalizar loPagInaDocumentosPersonalizar = (EmpresaPaginaDocumentosPersonalizar)loUserControlPagina1;
                        loPagInaDocumentosGeneral.Subscribe(loPagInaDocumentosPersonalizar);
                    }
                    Subscribe(loPagInaDocumentosGeneral);

                    loUserControlPagina1 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tpOpcflags", out loUserControlPagina1))
                    {
                        ((EmpresaPaginaOpciones)loUserControlPagina1).Subscribe(loPagInaDocumentosGeneral);
                    }
                    break;
                case "tabDocumentosPersonalizar":
                    ITabMante loUserControlPagina2 = crearPagina(tabDocumentosPersonalizar, typeof(EmpresaPaginaDocumentosPersonalizar), true);
                    lbCreadoControles = true;

                    ITabMante loUserControlPagina3 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDocumentosGeneral", out loUserControlPagina3))
                    {
                        EmpresaPaginaDocumentosPersonalizar loPaginaDocumentosPersonalizar = (EmpresaPaginaDocumentosPersonalizar)loUserControlPagina2;
                        ((EmpresaPaginaDocumentosGeneral)loUserControlPagina3).Subscribe(loPaginaDocumentosPersonalizar);
                    }
                    break;
                case "tabDocumentosVentas":
                    ITabMante loUserControlPagina4 = crearPagina(tabDocumentosVentas, typeof(EmpresaPaginaDocumentosVentas), true);
                    lbCreadoControles = true;
                    EmpresaPaginaDocumentosVentas loPaginaDocumentosVentas = (EmpresaPaginaDocumentosVentas)loUserControlPagina4;

                    ITabMante loUserControlPagina5 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tpOpcflags", out loUserControlPagina5))
                    {
                        ((EmpresaPaginaOpciones)loUserControlPagina5).Subscribe(loPaginaDocumentosVentas);
                    }

                    loUserControlPagina5 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDocumentosGeneral", out loUserControlPagina5))
                    {
                        ((EmpresaPaginaDocumentosGeneral)loUserControlPagina5).Subscribe(loPaginaDocumentosVentas);
                    }
                    Subscribe(loPaginaDocumentosVentas);
                    break;
                case "tabDocumentosCompras":
                    ITabMante loUserControlPagina6 = crearPagina(tabDocumentosCompras, typeof(EmpresaPaginaDocumentosCompras), true);
                    lbCreadoControles = true;
                    ITabMante loUserControlPagina7 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tpOpcflags", out loUserControlPagina7))
                    {
                        EmpresaPaginaDocumentosCompras loPaginaDocumentosCompras = (EmpresaPaginaDocumentosCompras)loUserControlPagina6;
                        ((EmpresaPaginaOpciones)loUserControlPagina7).Subscribe(loPaginaDocumentosCompras);
                    }
                    // subscriber a la pagina de stocks
                    ITabMante loUserControlPagina8 = null;
                    // Stocks listens to purchase documents; creacionDinamicaContenidoPaginaStocks
                    // makes the same link when stocks is opened first.
                    if (_dicPaginasCargaDinamica.TryGetValue("tpStocks", out loUserControlPagina8))
                    {
                        EmpresaPaginaDocumentosCompras loPaginaDocumentosCompras = (EmpresaPaginaDocumentosCompras)loUserControlPagina6;
                        EmpresaPaginaStocks loPaginaStocks = (EmpresaPaginaStocks)loUserControlPagina8;
                        loPaginaDocumentosCompras.Subscribe(loPaginaStocks);
                    }
                    break;
            }

            return lbCreadoControles;
        }

        /// <summary>
        /// Stocks is a single page, so it is created on the first entry to its tab. It is
        /// subscribed to the form so validaConfiguracion can ask it to focus txtAlmacen.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaStocks()
        {
            bool lbCreadoControles = false;
            ITabMante loUserControlPagina = crearPagina(tpStocks, typeof(EmpresaPaginaStocks), true);
            lbCreadoControles = true;
            EmpresaPaginaStocks loPaginaStocks = (EmpresaPaginaStocks)loUserControlPagina;
            ITabMante loUserControlPagina1 = null;
            // Se suscribe al observer cambarastipodoc en documentocompras
            if (_dicPaginasCargaDinamica.TryGetValue("tabDocumentosCompras", out loUserControlPagina1))
            {
                EmpresaPaginaDocumentosCompras loPaginaDocumentosCompras = (EmpresaPaginaDocumentosCompras)loUserControlPagina1;
                loPaginaDocumentosCompras.Subscribe(loPaginaStocks);
            }
            Subscribe(loPaginaStocks);
            return lbCreadoControles;
        }

        /// <summary>
        /// Only the electronic invoice page is subscribed to the form, which lets the path checks
        /// in validaConfiguracion focus txtEFactVenta or txtEFactCompra.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaFacturacion()
        {
            bool lbCreadoControles = false;
            switch (ewtcFacturacion.SelectedTab.Name)
            {
                case "tabFacturacionVentas":
                    crearPagina(tabFacturacionVentas, typeof(EmpresaPaginaFacturacionVentas), true);
                    lbCreadoControles = true;
                    break;
                case "tabFacturacionCompras":
                    crearPagina(tabFacturacionCompras, typeof(EmpresaPaginaFacturacionCompras), true);
                    lbCreadoControles = true;
                    break;
                case "tabFacturacionFacturae":
                    ITabMante loUserControlPagina = crearPagina(tabFacturacionFacturae, typeof(EmpresaPaginaFacturacionFacturae), true);
                    lbCreadoControles = true;
                    EmpresaPaginaFacturacionFacturae loPaginaFacturacionFacturae = (EmpresaPaginaFacturacionFacturae)loUserControlPagina;
                    Subscribe(loPaginaFacturacionFacturae);

                    break;
            }
            return lbCreadoControles;
        }

        /// <summary>
        /// The templates page listens to the TPV add-on page; creacionDinamicaContenidoPaginaAddons
        /// makes the same link when the TPV page is created second.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaInformes()
        {
            bool lbCreadoControles = false;
            switch (ewtcInformes.SelectedTab.Name)
            {
                case "tabInformesImpresion":
                    crearPagina(tabInformesImpresion, typeof(EmpresaPaginaInformesImpresion), true);
                    lbCreadoControles = true;
                    break;
                case "tabInformesInformes":
                    ITabMante loUserControlPagina = crearPagina(tabInformesInformes, typeof(EmpresaPaginaInformesInformes), true);
                    lbCreadoControles = true;

                    ITabMante loUserControlPagina1 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabModulosTpv", out loUserControlPagina1))
                    {
                        EmpresaPaginaInformesInformes loPagInaDocumentosGeneral = (EmpresaPaginaInformesInformes)loUserControlPagina;
                        ((EmpresaPaginaAddonsTpv)loUserControlPagina1).Subscribe(loPagInaDocumentosGeneral);
                    }
                    break;
                case "tabInformesTextos":
                    crearPagina(tabInformesTextos, typeof(EmpresaPaginaInformesTextos), true);
                    lbCreadoControles = true;
                    break;
                case "tabInformesContabilidad":
                    crearPagina(tabInformesContabilidad, typeof(EmpresaPaginaInformesContabilidad), true);
                    lbCreadoControles = true;
                    break;
            }
            return lbCreadoControles;
        }

        /// <summary>
        /// The general accounting page listens to the options page. The prorrata page is subscribed
        /// to the form so the end-date check can focus ewdateFechaBajaProrrata.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaContabilidad()
        {
            bool lbCreadoControles = false;
            switch (ewtcContabilidad.SelectedTab.Name)
            {
                case "tabContabilidadGeneral":
                    ITabMante loUserControlPagina = crearPagina(tabContabilidadGeneral, typeof(EmpresaPaginaContabilidadGeneral), true);
                    lbCreadoControles = true;

                    ITabMante loUserControlPagina1 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tpOpcflags", out loUserControlPagina1))
                    {
                        EmpresaPaginaContabilidadGeneral loPaginaContabilidadGeneral = (EmpresaPaginaContabilidadGeneral)loUserControlPagina;
                        ((EmpresaPaginaOpciones)loUserControlPagina1).Subscribe(loPaginaContabilidadGeneral);
                    }
                    break;
                case "tabContabilidadBabel":
                    crearPagina(tabContabilidadBabel, typeof(EmpresaPaginaContabilidadBabel), true);
                    lbCreadoControles = true;
                    break;
                case "tabContabilidadSII":
                    crearPagina(tabContabilidadSII, typeof(EmpresaPaginaContabilidadSii), true);
                    lbCreadoControles = true;
                    break;
                case "tabContabilidadProrrata":
                    loUserControlPagina = crearPagina(tabContabilidadProrrata, typeof(EmpresaPaginaContabilidadProrrata), true);
                    lbCreadoControles = true;
                    EmpresaPaginaContabilidadProrrata loPagInaContabilidadProrrata = (EmpresaPaginaContabilidadProrrata)loUserControlPagina;
                    Subscribe(loPagInaContabilidadProrrata);
                    break;
                case "tabContabilidadAnalitica":
                    crearPagina(tabContabilidadAnalitica, typeof(EmpresaPaginaContabilidadAnalitica), true);
                    lbCreadoControles = true;
                    break;
                case "tabContabilidadModelosCanarias":
                    crearPagina(tabContabilidadModelosCanarias, typeof(EmpresaPaginaContabilidadModelosCanarias), true);
                    lbCreadoControles = true;
                    break;
                case "tabContabilidadModelosIVA":
                    crearPagina(tabContabilidadModelosIVA, typeof(EmpresaPaginaContabilidadModelosIVA), true);
                    lbCreadoControles = true;
                    break;
            }
            return lbCreadoControles;
        }

        /// <summary>
        /// Cloud pages are created without wiring; serviciosCloudGuardarConfig later finds them by
        /// tab name to save their settings.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaServiciosCloud()
        {
            bool lbCreadoControles = false;
            switch (ewtcServiciosCloud.SelectedTab.Name)
            {
                case "tabSageSXS":
                    crearPagina(tabSageSXS, typeof(EmpresaPaginaServiciosCloudGeneral), true);
                    lbCreadoControles = true;
                    break;
                case "tabSageNetwork":
                    crearPagina(tabSageNetwork, typeof(EmpresaPaginaSageNetworkUC), true);
                    lbCreadoControles = true;
                    break;
                case "tabSageExpenses":
                    crearPagina(tabSageExpenses, typeof(EmpresaPaginaSageExpensesUC), true);
                    lbCreadoControles = true;
                    break;
            }

            return lbCreadoControles;
        }

        /// <summary>
        /// On the first visit only, the deferred add-on tabs are loaded and the whole modules
        /// control is locked unless the record is being edited or entered. For example, state
        /// MostrandoRegistro locks it and EditandoRegistro leaves it open. After that the method
        /// returns false when no module tabs remain or the selected one is already built.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaAddons()
        {
            bool lbCreadoControles = false;
            if (!_lExtVisualAddonsCreadas)
            {
                _Addons_BindForms_CargaAplazada();
                bloquearControlesTabControl(ewtabcontrolModulos, !(_Empresa._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _Empresa._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)); // Bloqueo controles del tabControl Visual
                _lExtVisualAddonsCreadas = true;
            }

            if (ewtabcontrolModulos.TabCount == 0) return false;

            if (ewtabcontrolModulos.SelectedTab.Controls.Count > 0) return false;

            switch (ewtabcontrolModulos.SelectedTab.Name)
            {
                case "tabModulosTpv":
                    ITabMante loUserControlPagina = crearPagina(tabModulosTpv, typeof(EmpresaPaginaAddonsTpv), true);
                    lbCreadoControles = true;

                    ITabMante loUserControlPagina1 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tpOpcflags", out loUserControlPagina1))
                    {
                        EmpresaPaginaAddonsTpv loPaginaAddonsTpv = (EmpresaPaginaAddonsTpv)loUserControlPagina;
                        ((EmpresaPaginaOpciones)loUserControlPagina1).Subscribe(loPaginaAddonsTpv);
                    }

                    loUserControlPagina1 = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabInformesInformes", out loUserControlPagina1))
                    {
                        EmpresaPaginaAddonsTpv loUserControlPaginaAddonsTpv = (EmpresaPaginaAddonsTpv)loUserControlPagina;
                        EmpresaPaginaInformesInformes loPagInaDocumentosGeneral = (EmpresaPaginaInformesInformes)loUserControlPagina1;
                        loUserControlPaginaAddonsTpv.Subscribe(loPagInaDocumentosGeneral);
                    }
                    break;
                case "tabModulosSeries":
                    crearPagina(tabModulosSeries, typeof(EmpresaPaginaAddonsSeries), true);
                    lbCreadoControles = true;
                    break;
            }
            return lbCreadoControles;
        }

        /// <summary>
        /// Binds the leaf page the user sees: for pages with sub-tabs that is the selected sub-tab,
        /// and for single pages such as stocks the default case binds the main page. The modules
        /// case guards against an empty tab control, whose SelectedTab is null.
        /// </summary>
        private void cargaDinamicaContenidoPagina()
        {
            if (ewtcPaginas == null || ewtcPaginas.SelectedTab == null)
            {
                return;
            }
            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    bindingPagina(ewtcGeneral.SelectedTab);
                    break;
                case "tpOpcflags":
                    bindingPagina(tpOpcflags);
                    break;
                case "tpContadores":
                    bindingPagina(ewtcContadores.SelectedTab);
                    break;
                case "tpDocumentos":
                    bindingPagina(ewtcDocumentos.SelectedTab);
                    break;
                case "tpFacturacion":
                    bindingPagina(ewtcFacturacion.SelectedTab);
                    break;
                case "tpInformes":
                    bindingPagina(ewtcInformes.SelectedTab);
                    break;
                case "tpContabilidad":
                    bindingPagina(ewtcContabilidad.SelectedTab);
                    break;
                case "tpServiciosCloud":
                    bindingPagina(ewtcServiciosCloud.SelectedTab);
                    break;
                case "tpModulos":
                    if (ewtabcontrolModulos.TabPages.Count > 0) bindingPagina(ewtabcontrolModulos.SelectedTab);
                    break;
                default:
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Order matters here. The caption is set before base.OnLoad, and the form is made
        /// transparent while pages are built. The timer is created for OnShown, and user access is
        /// read for _BloquearControles. The general data and fiscal pages are created and bound
        /// before any tab selection.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            //Caso particular del 50 para modificar el texto de la pestaña
            if (!this.DesignMode && _Sage50) tpModulos.Text = "Add-ons";

            base.OnLoad(e);
            if (!this.DesignMode)
            {
                this.Opacity = 0;

                _oTimerCargaPantalla = new Timer();
                _oTimerCargaPantalla.Enabled = false;

                _oTipoAcceso = Usuario._This._Acceso("EMPRESA", true);
                ewtextboxNombre.MaxLength = 120;

                crearPestanyaDatosGenerales();

                // The fiscal page is subscribed to the form so the model export path check can
                // focus its _RutaGeneracionModelos control.
                ITabMante loUserControlPagina = crearPagina(tabGeneralDepositoFiscal, typeof(EmpresaPaginaGeneralDatosFiscales), true);
                loUserControlPagina._Binding();
                Subscribe((EmpresaPaginaGeneralDatosFiscales)loUserControlPagina);
            }
        }

        /// <summary>
        /// Starts the timer that restores opacity, then opens a preselected add-on or page from the
        /// record, and finally warns when the company must be reconnected to the cloud services.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!this.DesignMode)
            {
                // The timer ticks through the UI message loop, so enabling it before the Tick
                // handler is attached cannot lose a tick. The 1 ms interval lets the first tick
                // come as soon as the loop is idle.
                _oTimerCargaPantalla.Enabled = true;
                _oTimerCargaPantalla.Interval = 1;
                _oTimerCargaPantalla.Tick += new EventHandler(timerCargaPantalla_Tick);

                // Both selections need a non-blank company code. The module selection is applied
                // first, and a page selection after it can replace it.
                if (!string.IsNullOrWhiteSpace(_Empresa._ModuloSeleccionado) && !string.IsNullOrWhiteSpace(_Empresa._Codigo))
                    seleccionarPaginaAddon(_Empresa._ModuloSeleccionado);
                if (!string.IsNullOrEmpty(_Empresa._SubPaginaSeleccion) && !string.IsNullOrWhiteSpace(_Empresa._Codigo))
                    seleccionarPagina(_Empresa._TabSeleccionado, _Empresa._SubPaginaSeleccion);

                #region compruebaReconexion
                string lcCod = _Empresa._Codigo;
                SXPEmpresaDA loSxpEmpreDa = new SXPEmpresaDA();
                if (!string.IsNullOrWhiteSpace(lcCod) && loSxpEmpreDa.EmpresaRequiereReconexion(lcCod))
                    mensajeReconexion();
                #endregion
            }
        }

        /// <summary>
        /// Public entry that reapplies the record's saved page and sub-page; it does nothing when
        /// the form has no Empresa or either value is empty.
        /// </summary>
        public void SeleccionarPagina()
        {
            if (_Empresa != null && !string.IsNullOrEmpty(_Empresa._TabSeleccionado) && !string.IsNullOrWhiteSpace(_Empresa._SubPaginaSeleccion))
                seleccionarPagina(_Empresa._TabSeleccionado, _Empresa._SubPaginaSeleccion);
        }

        /// <summary>
        /// Desktop widgets are refreshed after the form closes, and only when a save ran.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (_lRefreshWidgets) refreshWidgets();
        }

        #region Overridables

        /// <summary>
        /// Save path: validaConfiguracion, then a confirmation when exercise data changed while
        /// closed months exist, then the counter consistency check, then base._Guardar. On success
        /// the pages are told to refresh, and consolidation, series, cloud settings and the global
        /// active company are brought in line. The record state is captured before the base save.
        /// </summary>
        protected override bool _Guardar()
        {
            bool lbGeneraResultado = true;
            ewMante._EstadosMantenimiento lcEstadoAnterior = _Empresa._Estado;
            if (validaConfiguracion())
            {
                // When the TPV missing-article warning is off, the warning file name is cleared
                // before saving.
                if (!_Empresa._ConfigTPV._AvisoArticuloNoExiste) _Empresa._ConfigTPV._FicheroAviso = ""; // Para problemática a la hora de guardar fichero nombre no correcto
                // Answering No to the closed-months question cancels the save and returns false.
                if (_Empresa._DatosEjercicioModificados() && MesesCerrados._ExistenMesesCerrados("") && DialogResult.No == _MessageBox("Se ha modificado la configuración del ejercicio, esto provocará que el cierre mensual de todas las empresas se recalcule y deberá volver a cerrar los meses manualmente. ¿Está seguro de continuar? ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                {
                    return false;
                }
                // When _ValidaContadores fails, a warning is shown and the base save is not
                // called.
                if (_Empresa._ValidaContadores())
                {
                    lbGeneraResultado = base._Guardar();
                    _lRefreshWidgets = true;

                    // On success the grid refresh goes to every subscribed page before the
                    // consolidation, series and cloud steps.
                    if (lbGeneraResultado)
                    {
                        //Avisar a las paginas que se ha guardado correctamente
                        _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "RefrescarGridOpcflagsSinFiltro", "")));

                        consolidadaControlesVarios();

                        controlActivarAddonSeries(lcEstadoAnterior);
                        serviciosCloudGuardarConfig();
                        // When the edited company is the active one, its code is blanked and then
                        // assigned again. The second assignment is therefore a change from a
                        // different value even though the code is the same.
                        if (EW_GLOBAL._Empresa._Codigo == _Empresa._Codigo)
                        {
                            EW_GLOBAL._Empresa._Codigo = "";
                            EW_GLOBAL._Empresa._Codigo = _Empresa._Codigo;
                        }
                    }
                    this.SuspendLayout();
                    this.BringToFront();
                    this.ResumeLayout();
                }
                else
                    FUNCTIONS._MessageBox("No se puede guardar la empresa, pues se han producido cambios en los contadores, mientras se modificaba la configuración", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
            }
            return lbGeneraResultado;
        }

        /// <summary>
        /// Pages receive the grid refresh before base._Cancelar runs.
        /// </summary>
        protected override void _Cancelar()
        {
            _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "RefrescarGridOpcflagsSinFiltro", "")));
            base._Cancelar();
        }

        /// <summary>
        /// Deletion is refused, in this order, for users without the delete right, for the
        /// currently active company, and for a company whose removal would leave a consolidated
        /// company with one member. Otherwise the user confirms a warning worded for the product
        /// mode.
        /// </summary>
        protected override bool _Eliminar()
        {
            // Non-superusers with user option 0076 set are denied.
            if (!Usuario._This._IsSuperUser && Convert.ToBoolean(Usuario._This._Opcesp("0076")))
            {
                _MessageBox("Denegado el acceso al borrado de empresas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The active company is found by comparing the record's code with wc_empresa.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (_ewMante._Codigo == lcEmpresa)
            {
                _MessageBox("Para eliminar la empresa '" + _ewMante._Codigo +
                                "' esta NO debe ser la empresa activa, debe estar situado en una empresa diferente.",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }

            DataTable loTOUsadaPor = ((Empresa)_ewMante)._EmpreConsolFormaParte();
            bool lbEliminar = true;
            foreach (DataRow loDataRow in loTOUsadaPor.Rows)
            {
                string lcEmpresaUsadaPor = Convert.ToString(loDataRow["empresa"]);
                Empresa loEmpresa = new Empresa(lcEmpresaUsadaPor);
                // For each consolidated company that includes this one, its selected members are
                // counted. For example, a consolidated company of A and B has 2 selected rows, so
                // deleting A is blocked; one made of A, B and D has 3, so deleting A is allowed.
                // The loop stops at the first blocking company.
                int liNumFilasSel = loEmpresa._GetConsolidadas(false).AsEnumerable().Where(ldRows => Convert.ToBoolean(ldRows["sel"])).Count();
                if (liNumFilasSel == 2)
                {
                    _MessageBox("Atención:\n\nSi borra la empresa '" + _ewMante._Codigo +
                        "', la empresa consolidada '" + lcEmpresaUsadaPor +
                        "' de la cual forma parte, y que está formada actualmente por " +
                        liNumFilasSel.ToString().Trim() +
                        " empresas, quedaría formada por una única empresa lo cual es incoherente.\n\n" +
                        "Deberá eliminar primero la empresa consolidada.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    lbEliminar = false;
                    break;
                }
            }
            if (!lbEliminar)
            {
                return false;
            }

            int liValor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            string lcMensEliminacion = "";
            // Accounting-only installs warn about entries and forecasts; others also list sales
            // and purchase documents.
            if (EW_GLOBAL._Solucion == 1 || liValor > 0)
            {
                lcMensEliminacion = "ATENCIÓN: Al borrar la empresa '" + _ewMante._Codigo +
                        "' también serán borrados asientos, previsiones, etc";
            }
            else
            {
                lcMensEliminacion = "ATENCIÓN: Al borrar la empresa '" + _ewMante._Codigo +
                        "' todos los documentos de venta, compra y movimientos asociados a ésta (Albaranes, Pedidos, Presupuestos, Depósitos, Asientos, Previsiones, etc) también serán borrados.";
            }
            // Only OK goes on to base._Eliminar; Cancel or closing the box returns false.
            if (_MessageBox(lcMensEliminacion,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1, 
                            DialogResult.Cancel) == DialogResult.OK)
            {
                return base._Eliminar();
            }

            return false;
        }

        /// <summary>
        /// Icons are keyed by the main page names, the same names the lazy creation switches use.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.mant_list);
            _ImagenesOpciones.Add("tpOpcflags", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpContadores", brinoria.images.Properties.Resources.counter);
            _ImagenesOpciones.Add("tpDocumentos", brinoria.images.Properties.Resources.docs);
            _ImagenesOpciones.Add("tpStocks", brinoria.images.Properties.Resources.stocks);
            _ImagenesOpciones.Add("tpFacturacion", brinoria.images.Properties.Resources.billing);
            _ImagenesOpciones.Add("tpInformes", brinoria.images.Properties.Resources.components);
            _ImagenesOpciones.Add("tpContabilidad", brinoria.images.Properties.Resources.account);
            _ImagenesOpciones.Add("tpServiciosCloud", brinoria.images.Properties.Resources.cuenta_sage);
            _ImagenesOpciones.Add("tpModulos", brinoria.images.Properties.Resources.add_ons);
        }

        /// <summary>
        /// Adds the company wizard button; its click runs the wizard and then reloads the record.
        /// </summary>
        protected override void _AgregarBotonesOpciones()
        {
            ewbutton loBotonAsistenteEmpresa = new ewbutton();
            loBotonAsistenteEmpresa._Tooltip = "Asistente de empresas";
            loBotonAsistenteEmpresa.Text = "Asistente de empresas";
            loBotonAsistenteEmpresa.Click += asistenteOnBoarding_Click;

            _AgregarBoton("", "", 1, loBotonAsistenteEmpresa, "");
        }

        protected override void _BloquearOpcionesMenu()
        {
            //El boton de edición de opciones procesos, tienen que estar siempre habilitada
            btToolStripMantenimientos.Items["tsbOpcProc"].Enabled = true;

            base._BloquearOpcionesMenu();
        }

        /// <summary>
        /// After base binding, refreshes the visible leaf page and then adjusts the tabs that
        /// depend on the record. The options page falls to the default case, which binds it as a
        /// single page. With no record code, both Consolidada and Series are hidden.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    bindingPagina(ewtcGeneral.SelectedTab);
                    break;
                case "tpContadores":
                    bindingPagina(ewtcContadores.SelectedTab);
                    break;
                case "tpDocumentos":
                    bindingPagina(ewtcDocumentos.SelectedTab);
                    break;
                case "tpFacturacion":
                    bindingPagina(ewtcFacturacion.SelectedTab);
                    break;
                case "tpInformes":
                    bindingPagina(ewtcInformes.SelectedTab);
                    break;
                case "tpContabilidad":
                    bindingPagina(ewtcContabilidad.SelectedTab);
                    break;
                case "tpServiciosCloud":
                    bindingPagina(ewtcServiciosCloud.SelectedTab);
                    break;
                case "tpModulos":
                    if (ewtabcontrolModulos.TabPages.Count > 0) bindingPagina(ewtabcontrolModulos.SelectedTab);
                    break;
                default:
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
            }
            if (!string.IsNullOrWhiteSpace(_Empresa._Codigo))
            {
                // The Consolidada tab exists only for consolidated companies and never when
                // wl_torbetro is set. Otherwise it is removed, matching OnNext.
                if (_Empresa._Tipo == Convert.ToString(Empresa.TipoEmpresa.Consolidada))
                {
                    // A consolidated record adds the Consolidada tab back unless wl_torbetro is
                    // set.
                    if (!_lTorbetro && !ewtcGeneral.TabPages.Contains(tabGeneralConsolidada))
                        ewtcGeneral.TabPages.Add(tabGeneralConsolidada);
                }
                else
                {
                    // For a non-consolidated company with wn_TipoProd 0 the analytic tab is
                    // removed. This form never adds it back, so it stays hidden for later records
                    // opened in the same window.
                    if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) == 0)
                        ewtcContabilidad.TabPages.Remove(tabContabilidadAnalitica);
                    if (ewtcGeneral.TabPages.Contains(tabGeneralConsolidada))
                        ewtcGeneral.TabPages.Remove(tabGeneralConsolidada);

                    // Series is shown only when the company works with series and is not
                    // accounting-only. For example, _TrabajaSeries true with _lSoloContabilidad
                    // false adds the tab back, appended at the end.
                    if (!_Empresa._TrabajaSeries || _lSoloContabilidad)
                    {
                        if (ewtabcontrolModulos.TabPages.Contains(tabModulosSeries))
                            ewtabcontrolModulos.TabPages.Remove(tabModulosSeries);
                    }
                    else if (!ewtabcontrolModulos.TabPages.Contains(tabModulosSeries))
                        ewtabcontrolModulos.TabPages.Add(tabModulosSeries);
                }
            }
            else
            {
                if (ewtcGeneral.TabPages.Contains(tabGeneralConsolidada))
                    ewtcGeneral.TabPages.Remove(tabGeneralConsolidada);

                if (ewtabcontrolModulos.TabPages.Contains(tabModulosSeries))
                    ewtabcontrolModulos.TabPages.Remove(tabModulosSeries);
            }

            // The browser's filter condition is taken from the record on each binding.
            _btBrowser._Condicion = _ewMante._Browser_Condicion;
        }

        /// <summary>
        /// Menu permissions are set before base._BloquearControles. Editing and deleting need full
        /// access, deleting also needs wl_torbetro off, and the toolstrip delete flag is narrowed
        /// in a second step.
        /// </summary>
        protected override void _BloquearControles()
        {
            _Permitir_edicion_Menu = !_Torbetro && _oTipoAcceso == _TiposAccesosPantalla.Completo;
            _Permitir_borrado_Menu = !_Torbetro && _oTipoAcceso == _TiposAccesosPantalla.Completo;
            _Evitar_ReadOnly_Menu = _Torbetro;

            btToolStripMantenimientos._Permitir_edicion = _oTipoAcceso == _TiposAccesosPantalla.Completo;
            btToolStripMantenimientos._Evitar_ReadOnly = _Torbetro;
            btToolStripMantenimientos._Permitir_borrado = _oTipoAcceso == _TiposAccesosPantalla.Completo;
            btToolStripMantenimientos._Permitir_borrado = btToolStripMantenimientos._Permitir_borrado && !_lTorbetro;

            base._BloquearControles();

            bool lbBloquear = false;
            // State 0 and MostrandoRegistro are read-only states, as is every state when wl_torbetro
            // is set. Only editing or entering a new record unlocks the pages.
            lbBloquear = _ewMante._Estado == 0 || _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _lTorbetro;

            ewtextboxNombre.ReadOnly = lbBloquear;

            // Pages with sub-tabs are locked through their tab control; options and stocks have no
            // sub-tabs and are locked as single pages.
            bloquearControlesTabControl(ewtcGeneral, lbBloquear);
            bloquearControlesPagina(tpOpcflags, lbBloquear);
            bloquearControlesPagina(tpStocks, lbBloquear);
            bloquearControlesTabControl(ewtcContadores, lbBloquear);
            bloquearControlesTabControl(ewtcDocumentos, lbBloquear);
            bloquearControlesTabControl(ewtcFacturacion, lbBloquear);
            bloquearControlesTabControl(ewtcInformes, lbBloquear);
            bloquearControlesTabControl(ewtcContabilidad, lbBloquear);
            bloquearControlesTabControl(ewtcServiciosCloud, lbBloquear);
            bloquearControlesTabControl(ewtabcontrolModulos, lbBloquear);
        }

        /// <summary>
        /// Shown both when the form opens and when tabPage_Selected turns the user away from the
        /// cloud page.
        /// </summary>
        private void mensajeReconexion()
        {
            FUNCTIONS._MessageBox("Es necesario reconectar la empresa con los servicios cloud porque la empresa proviene de una copia de seguridad y al restaurarla no se pudo reconectar. El usuario SUPERVISOR debe reconectar la empresa desde la Consola de administración utilizando el botón 'Reconectar empresas con servicios cloud' dentro de 'Depuración/Incidencias'.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information,this);
        }

        /// <summary>
        /// The record is reloaded only when it has a code after the wizard, so an empty form is
        /// left as it is.
        /// </summary>
        private void asistenteOnBoarding_Click(Object sender, EventArgs e)
        {
            FUNCTIONS._AsistenteEmpresa((Empresa)_ewMante);
            if (!string.IsNullOrWhiteSpace(_ewMante._Codigo))
                _ewMante._Reload();
        }

        /// <summary>
        /// Each cloud page saves only if it was created, because obtenerDatoPagina returns null for
        /// a tab with no page, and only if it answers its data key with an object. Pages that were
        /// never opened keep their stored settings.
        /// </summary>
        private void serviciosCloudGuardarConfig()
        {
            object loRes = obtenerDatoPagina("tabSageSXS", "ObjEmpresaPaginaServiciosCloudGeneral");
            if (loRes != null)
                ((EmpresaPaginaServiciosCloudGeneral)loRes).sageSXS_Config_Save();

            loRes = obtenerDatoPagina("tabSageNetwork", "ObjEmpresaPaginaSageNetwork");
            if (loRes != null)
                ((EmpresaPaginaSageNetworkUC)loRes).sageconnect_Config_Save();

            loRes = obtenerDatoPagina("tabSageExpenses", "ObjEmpresaPaginaSageExpenses");
            if (loRes != null)
                ((EmpresaPaginaSageExpensesUC)loRes).sageexpenses_Config_Save();
        }

        //Bug 52308 - Los campo de datos adicionales requieren mecanismos de reacción para el usuario
        private void ewtextboxCodigo_Enter(object sender, EventArgs e)
        {
            // Entering an empty, editable code box switches to the first general tab and then puts
            // the focus back in the box.
            ewtextbox loControl = (ewtextbox)sender;
            if (string.IsNullOrWhiteSpace(loControl.Text) && loControl.Enabled && !loControl.ReadOnly)
            {
                seleccionarPaginaPrimera();
                loControl.Focus();
            }
        }

        /// <summary>
        /// The first page's navigation button is searched for by name in the whole control tree and
        /// clicked if found. The tab controls are then set directly, so General and its data tab
        /// are selected even when no button exists.
        /// </summary>
        private void seleccionarPaginaPrimera()
        {
            Control[] loBotonesTabPages = this.Controls.Find("ewButtonPaginas0", true);

            if (loBotonesTabPages.Count() > 0)
                ((ewradiobuttonTabMante)loBotonesTabPages[0]).PerformClick();

            ewtcPaginas.SelectedTab = tpGeneral;
            ewtcGeneral.SelectedTab = tabGeneralGenerales;
        }

        /// <summary>
        /// Matches the requested module against each tab's name or caption, ignoring case: "series"
        /// matches the Series caption and "tabModulosTpv" the TPV tab name. With no match, the
        /// modules page is still selected with its previous sub-tab.
        /// </summary>
        private void seleccionarPaginaAddon(string tcAddon)
        {
            ewtcPaginas.SelectedTab = tpModulos;
            foreach (TabPage loTabPage in ewtabcontrolModulos.TabPages)
            {
                if ((tcAddon.ToLower() == loTabPage.Name.ToLower()) || tcAddon.ToLower() == loTabPage.Text.ToLower())
                {
                    ewtabcontrolModulos.SelectedTab = loTabPage;
                    break;
                }
            }
        }
        /// <summary>
        /// Waits until the form is visible, then stops the timer and makes the form opaque and
        /// frontmost; before that, each tick does nothing.
        /// </summary>
        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                Timer objTimer = ((Timer)sender);
                objTimer.Enabled = false;
                Opacity = 100;
                this.BringToFront();
            }
        }

        #region Funciones propias
        /// <summary>
        /// Only turns series on. When the company draws stock from a different company that works
        /// with series, series are activated here too. For example, company 2 with _EmpStock 1,
        /// where company 1 has series, gets series; a blank _EmpStock or the company's own code
        /// does nothing. Consolidated companies are skipped.
        /// </summary>
        private void controlActivarAddonSeries(ewMante._EstadosMantenimiento toEstado)
        {
            Empresa loEmpresa = _ewMante as Empresa;

            if (loEmpresa._Tipo == Convert.ToString(Empresa.TipoEmpresa.Consolidada))
            {
                return;
            }

            string lcControlarSiExisteSerieEnEmpresaStock = loEmpresa._EmpStock;

            if (!string.IsNullOrWhiteSpace(lcControlarSiExisteSerieEnEmpresaStock) &&
                    lcControlarSiExisteSerieEnEmpresaStock != loEmpresa._Codigo)
            {
                Empresa loEmpreStock = new Empresa(lcControlarSiExisteSerieEnEmpresaStock);
                loEmpreStock._Load_Codigo_Config();
                if (loEmpreStock._TrabajaSeries)
                    loEmpresa._ActivarDesactivarSeries(true);
            }
        }

        /// <summary>
        /// Turns works on when the company group uses them or this company already does, and off
        /// otherwise; consolidated companies are left untouched.
        /// </summary>
        private void ControlActivarObras(ewMante._EstadosMantenimiento toEstado)
        {
            if (_Empresa._Tipo == Convert.ToString(Empresa.TipoEmpresa.Consolidada))
            {
                return;
            }

            bool gbObrasEnGrupo = Empresa.ElGrupoDeEmpresasTrabajaConObras(); //Si el grupo trabaja con obras activamos el addon si nó lo dejamos como esté

            _Empresa._ActivarDesactivarObras(gbObrasEnGrupo || _Empresa._TrabajaObra);
        }

        /// <summary>
        /// Same rule as for works, applied to weight: on when the group or this company uses it,
        /// off otherwise.
        /// </summary>
        private void ControlActivarPeso(ewMante._EstadosMantenimiento toEstado)
        {
            if (_Empresa._Tipo == Convert.ToString(Empresa.TipoEmpresa.Consolidada))
            {
                return;
            }

            bool gbObrasEnGrupo = Empresa.ElGrupoDeEmpresasTrabajaConPeso(); //Si el grupo trabaja con peso activamos el addon si nó lo dejamos como esté

            _Empresa._ActivarDesactivarPeso(gbObrasEnGrupo || _Empresa._TrabajaPeso);
        }

        /// <summary>
        /// Keeps the consolidated member list consistent after a save and returns true in every
        /// case. A Normal company is left alone. Otherwise the table comes from the Consolidada
        /// page when it was loaded for this same company code, and from the company itself if not.
        /// With no row selected, every row is marked and saved, so three unselected rows all become
        /// selected. A page table that has selections is saved as it is.
        /// </summary>
        private bool consolidadaControlesVarios()
        {
            bool lbRes = true;
            Empresa loEmpresa = (Empresa)_ewMante;
            DataTable ltbConsolidadas = null;

            if (loEmpresa._Tipo == "Normal") return true;
            bool llCargamosSoloEnMemoria = true;

            //El usuario ha entrado a farvor de pestaña, miremos si tenemos que consultar los datos en la memoria
            object loRes = obtenerDatoPagina("tabGeneralConsolidada", "DataTableEmpresas");
            if (loRes != null)
            {
                // The page's data is a two-item list: the company code it was loaded for and its
                // DataTable. A different code means the page holds another record's members.
                List<object> loResul = (List<object>)loRes;
                if (Convert.ToString(loResul[0]) == _ewMante._Codigo)
                {
                    ltbConsolidadas = (DataTable)loResul[1];
                    llCargamosSoloEnMemoria = false;
                }
            }

            if (llCargamosSoloEnMemoria)
                ltbConsolidadas = loEmpresa._GetConsolidadas(false);
            if (ltbConsolidadas.AsEnumerable().Where(ldRows => Convert.ToBoolean(ldRows["sel"])).Count() == 0)
            {
                //En caso de que no haya ninguna empresa seleccionada para consolidar , la primera se debe seleccionar aúnque no la haya guardado el usuario
                foreach (DataRow loDataRowEmpre in ltbConsolidadas.Rows)
                    loDataRowEmpre["Sel"] = true;
                loEmpresa._SetConsolidadas(ltbConsolidadas);
            }
            else if (!llCargamosSoloEnMemoria)
            {
                //Guardamos el estado actual
                loEmpresa._SetConsolidadas(ltbConsolidadas);
            }
            return lbRes;
        }

        /// <summary>
        /// Asks a lazily created page for a named value; returns null when that tab's page has not
        /// been created.
        /// </summary>
        private object obtenerDatoPagina(string tcNombrePestaña, string tcNombreDato)
        {
            object loRes = null;
            ITabMante loUserControlPagina = null;
            if (_dicPaginasCargaDinamica.TryGetValue(tcNombrePestaña, out loUserControlPagina))
            {
                loRes = ((PaginaManteBase)loUserControlPagina)._ObtenerDato(tcNombreDato);
            }
            return loRes;
        }

        /// <summary>
        /// Refreshes the desktop through the controller stored in wo_ControladorDesktop; nothing
        /// happens when it is not set.
        /// </summary>
        private void refreshWidgets()
        {
            ControladorDesktop loControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (loControlador != null)
            {
                loControlador._RefreshDesktop();
            }
        }

        /// <summary>
        /// Runs the save checks in a fixed order and stops at the first failure. On failure it
        /// selects the tab holding the field, shows a message and broadcasts PonerFocoEnControl
        /// with the control name, which only subscribed pages can act on. Some steps change the
        /// record without failing: the SEPA path revert and options 30018 and 10022. Checks tied to
        /// a page run only while that page is in ewtcPaginas.
        /// </summary>
        private bool validaConfiguracion()
        {
            bool resul = true;

            // Not confirming prices and units conflicts with any of the TPV stop-at-quantity,
            // stop-at-price or stop-at-discount flags.
            if (ewtcPaginas.Contains(tpDocumentos) && _Empresa._NoConfirmPreciosUnidades)
            {
                if (_Empresa._ConfigTPV._PararEnCantidad || _Empresa._ConfigTPV._PararEnPrecio || _Empresa._ConfigTPV._PararEnDescuento)
                {
                    ewtcPaginas.SelectedTab = tpDocumentos;
                    ewtcDocumentos.SelectedTab = tabDocumentosVentas;
                    _MessageBox("La configuración de las opciones 'No confirmar precios y unidades' y 'Parar en cantidad - Parar en precio - Parar en descuentos' es incompatible.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "chPrecios")));
                    return false;
                }
            }

            // A default series is required whenever the documents page exists.
            if (ewtcPaginas.Contains(tpDocumentos) && string.IsNullOrWhiteSpace(_Empresa._LetraPorDefecto))
            {
                ewtcPaginas.SelectedTab = tpDocumentos;
                ewtcDocumentos.SelectedTab = tabDocumentosVentas;
                _MessageBox("Debe especificar la serie por defecto.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtSerie")));
                return false;
            }

            // && binds tighter than ||, so this reads as _Sage50, or the accountant flavour
            // together with wl_ConceptosFacturables. Accounting-only setups are then excused from
            // the automatic delivery-note series.
            if (_Sage50 || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
            {
                bool llSoloContable = EW_GLOBAL._Solucion == 1 || Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0;
                if (!llSoloContable && ewtcPaginas.Contains(tpDocumentos) && string.IsNullOrWhiteSpace(_Empresa._LetraFacturaDirecta))
                {
                    ewtcPaginas.SelectedTab = tpDocumentos;
                    ewtcDocumentos.SelectedTab = tabDocumentosVentas;
                    _MessageBox("Debe especificar la serie de albaranes automáticos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtSerieFacturaDirecta")));
                    return false;
                }
            }

            // A default tariff is required only when wn_AsesorContable is 0.
            if (ewtcPaginas.Contains(tpDocumentos) && string.IsNullOrWhiteSpace(_Empresa._TarifaPret) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) == 0)
            {
                ewtcPaginas.SelectedTab = tpDocumentos;
                ewtcDocumentos.SelectedTab = tabDocumentosVentas;
                _MessageBox("Debe especificar la tarifa por defecto.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtTarifaPret")));
                return false;
            }

            // With electronic invoicing on, both the sales and the purchase paths must be set, and
            // a local path asks for confirmation when the matching warn flag is on.
            if (ewtcPaginas.Contains(tpFacturacion) && _Empresa._EFactura)
            {
                if (string.IsNullOrWhiteSpace(_Empresa._EFactVenta))
                {
                    ewtcPaginas.SelectedTab = tpFacturacion;
                    ewtcFacturacion.SelectedTab = tabFacturacionFacturae;
                    _MessageBox("Debe especificar una ruta para las facturas electrónicas de venta.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtEFactVenta")));
                    return false;
                }

                // A colon marks a local drive path, so "C:\Facturas" asks while a network path
                // such as "\\equipo\facturas" does not. The default button is No, and answering No
                // fails validation without switching tabs.
                if (_Empresa._lAvisarEFactVenta && _Empresa._EFactVenta.Contains(':') &&
                    _MessageBox("Ha indicado una ruta local para las facturas electrónicas de venta. Tenga en cuenta que desde otros terminales no podrá acceder a dichas facturas." + Environment.NewLine + Environment.NewLine + "¿ Está seguro que quiere poner una ruta local ?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }

                if (string.IsNullOrWhiteSpace(_Empresa._EFactCompra))
                {
                    ewtcPaginas.SelectedTab = tpFacturacion;
                    ewtcFacturacion.SelectedTab = tabFacturacionFacturae;
                    _MessageBox("Debe especificar una ruta para las facturas electrónicas de compra.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtEFactCompra")));
                    return false;
                }

                if (_Empresa._lAvisarEFactCompra && _Empresa._EFactCompra.Contains(':') &&
                    _MessageBox("Ha indicado una ruta local para las facturas electrónicas de compra. Tenga en cuenta que desde otros terminales no podrá acceder a dichas facturas." + Environment.NewLine + Environment.NewLine + "¿ Está seguro que quiere poner una ruta local ?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return false;
                }
            }

            // A default warehouse is required while the stocks page exists.
            if (ewtcPaginas.Contains(tpStocks) && string.IsNullOrWhiteSpace(_Empresa._AlmacenPorDefecto))
            {
                ewtcPaginas.SelectedTab = tpStocks;
                _MessageBox("Debe especificar el almacén por defecto.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtAlmacen")));
                return false;
            }

            // Runs only when the options table has been accessed in memory. It fails when some
            // option of type 10500 or 20020 has state 1 and no default operator is set.
            if (ewtcPaginas.Contains(tpDocumentos) && _Empresa._OpcionesGeneralesAccedidas() && _Empresa._OpcionesGenerales.Select(" (TIPO_OPC = 10500 OR TIPO_OPC= 20020) AND ESTADO = 1").Length != 0 && string.IsNullOrWhiteSpace(_Empresa._CodigoOperarioDefecto))
            {
                ewtcPaginas.SelectedTab = tpDocumentos;
                ewtcDocumentos.SelectedTab = tabDocumentosGeneral;
                _MessageBox("Debe informar el operario por defecto", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtOperarioDefecto")));
                return false;
            }

            // Setups that are not accounting-only need a document export path.
            if (!_lSoloContabilidad && ewtcPaginas.Contains(tpDocumentos) && string.IsNullOrWhiteSpace(_Empresa._RutaExp))
            {
                ewtcPaginas.SelectedTab = tpDocumentos;
                _MessageBox("Debe especificar la ruta de exportación de documentos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtRutaExp")));
                return false;
            }

            // A root path has no parent directory, so "C:\" is rejected while "C:\Export" passes.
            if (!_lSoloContabilidad && ewtcPaginas.Contains(tpDocumentos) && !string.IsNullOrWhiteSpace(_Empresa._RutaExp) && new DirectoryInfo(_Empresa._RutaExp).Parent == null)
            {
                ewtcPaginas.SelectedTab = tpDocumentos;
                _MessageBox("No se puede establecer una ruta raíz como ruta de documentos exportados.", "Configuración empresa", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtRutaExp")));
                return false;
            }

            // Unless wl_solofactu is set, the model path must be non-blank and must exist on disk
            // at save time; a typed path to a missing folder fails.
            if (!_lSoloFactu)
            {
                if (string.IsNullOrEmpty(_Empresa._RutaGeneracionModelos.Trim()) || !Directory.Exists(_Empresa._RutaGeneracionModelos.Trim()))
                {
                    ewtcPaginas.SelectedTab = tpGeneral;
                    ewtcGeneral.SelectedTab = tabGeneralDepositoFiscal;
                    _MessageBox("Debe indicar una ruta válida para la exportación de modelos.", "Configuración empresa", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "_RutaGeneracionModelos")));
                    return false;
                }
            }

            // Fails only when applying and ending prorrata both have dates and the end date is
            // earlier; equal dates pass.
            if (_Empresa._Prorrata_Aplicar && _Empresa._Prorrata_Fini.HasValue && _Empresa._Prorrata_Baja && _Empresa._Prorrata_Ffin.HasValue && _Empresa._Prorrata_Ffin < _Empresa._Prorrata_Fini)
            {
                ewtcPaginas.SelectedTab = tpContabilidad;
                ewtcContabilidad.SelectedTab = tabContabilidadProrrata;
                _MessageBox("La fecha de baja de prorrata debe ser mayor que la fecha de activación de prorrata", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "ewdateFechaBajaProrrata")));
                return false;
            }

            // Runs only when the general accounting page has been built. The typed SEPA path and
            // the previous one both pass through FUNCTIONS._AddBS before they are compared. On a
            // change the user confirms, and No puts the old path back into the record and the text
            // box while validation carries on.
            if (tabContabilidadGeneral.Controls.Count > 0)
            {
                #region Advertencia cambio de ruta de SEPA
                string lcRutaSEPAAnterior = FUNCTIONS._AddBS(_Empresa._Ruta_SEPA_Ant.Trim());
                txtSelDirectorio loRutaSepaRemesas = (txtSelDirectorio)this._FindControl("txtRutaFicherosSEPARemesa");
                if (loRutaSepaRemesas != null)
                {
                    string lcRutaSEPA = loRutaSepaRemesas._Text.Trim();
                    if (!string.IsNullOrWhiteSpace(lcRutaSEPA))
                    {
                        lcRutaSEPA = FUNCTIONS._AddBS(lcRutaSEPA);
                        if (lcRutaSEPA != lcRutaSEPAAnterior)
                        {
                            //Si la ruta ha cambiado del antetior sacar ventana de advertencia
                            string lcMensaje = "Se ha modificado la ruta donde se generan, almacenan y visualizan los ficheros SEPA." + Environment.NewLine + Environment.NewLine +
                                "Ruta SEPA anterior: " + Environment.NewLine +
                                lcRutaSEPAAnterior + Environment.NewLine + Environment.NewLine +
                                "Ruta SEPA nueva declarada: " + Environment.NewLine +
                                lcRutaSEPA + Environment.NewLine + Environment.NewLine +
                                "Al cambiar la ruta, tenga en cuenta que los ficheros antiguos permanecerán en la ubicación anterior y a partir del cambio los nuevos ficheros generados se ubicarán en la nueva ubicación indicada." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
                            if (_MessageBox(lcMensaje, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                            {
                                _Empresa._Ruta_SEPA = lcRutaSEPAAnterior;
                                loRutaSepaRemesas._Text = lcRutaSEPAAnterior;
                            }
                        }
                    }
                }
                #endregion
            }

            //Activar opción en caso de Modulo PUNTOS
            bool llOpcion30018 = _Empresa._GetOpcEmpMemory(30018);
            // Option 30018 is switched off when it is on but neither 10039 nor 20030 is. This
            // repairs the record instead of failing validation.
            if (estadoOpcflagsDivisaInconsistente(!llOpcion30018, 0))
            {
                _Empresa._SetOpcEmpMemory(30018, false);
            }
            bool llOpcion10022 = _Empresa._GetOpcEmpMemory(10022);
            // When an installed add-on implements IModuloPuntos and option 10022 is off, the first
            // such add-on supplies an informative message and 10022 is switched on; validation
            // continues.
            if (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddons().Where(addon => addon.Value is IModuloPuntos).ToList().Count > 0 && !llOpcion10022)
            {
                string lcPregunta, lcTitulo;
                ((IModuloPuntos)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddons().Where(addon => addon.Value is IModuloPuntos).ToList()[0].Value).MensajeInformativoPuntosOPCFlag(out lcPregunta, out lcTitulo);
                FUNCTIONS._MessageBox(lcPregunta, lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                _Empresa._SetOpcEmpMemory(10022, true); // Activar CFB 10022
            }


            // With secondary accounts and _ImputarPor 0, analytic plan 1 is required, and plan 2
            // is required only when the Plans table holds exactly two rows.
            if (_Empresa._UtilizarCuentasSecundarias && _Empresa._ImputarPor == 0)
            {
                if (String.IsNullOrEmpty(_Empresa._PlanAnalitico1.TrimEnd()))
                {
                    _MessageBox("Debe indicar un Plan analítico 1.", "Configuración contablidad analítica", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (String.IsNullOrEmpty(_Empresa._PlanAnalitico2.TrimEnd()) && _ExisteRegistro() == 2)
                {
                    _MessageBox("Debe indicar un Plan analítico 2.", "Configuración contablidad analítica", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }


            //Autofacturas de compras
            if (ewtcPaginas.Contains(tpDocumentos) && ewtcDocumentos.TabPages.Contains(tabDocumentosCompras) && _Empresa._AutoFacturaComprasCrear && !_Empresa._GetOpcEmpMemory(9020))
            {
                // Reached when purchase self-invoices are to be created while option 9020 is off;
                // that combination fails in every case.
                ewtcPaginas.SelectedTab = tpDocumentos;
                ewtcDocumentos.SelectedTab = tabDocumentosCompras;
                string lcMensajeEstadoActual = "Imposible aceptar el mantenimiento de empresas." + Environment.NewLine +
                                    "Está seleccionado el campo: Crear autofacturas." + Environment.NewLine +
                                    "Para poder crear autofactura es necesario que la empresa trabaje con series de facturas. Seleccione en Empresa/Opciones, trabajar con series de facturas.";
                _MessageBox(lcMensajeEstadoActual, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return false;
            }

            // Self-invoices also need a client and a series. Focus goes to the series when it is
            // blank, and to the client otherwise.
            if (ewtcPaginas.Contains(tpDocumentos) && ewtcDocumentos.TabPages.Contains(tabDocumentosCompras) && _Empresa._AutoFacturaComprasCrear)
            {
                if (string.IsNullOrWhiteSpace(_Empresa._AutoFacturaComprasCliente) ||
                    string.IsNullOrWhiteSpace(_Empresa._AutoFacturaComprasSerie))
                {
                    ewtcPaginas.SelectedTab = tpDocumentos;
                    ewtcDocumentos.SelectedTab = tabDocumentosCompras;
                    string lcMensajeEstadoActual = "Imposible aceptar el mantenimiento de empresas." + Environment.NewLine +
                                        "Está seleccionado el campo: Crear autofacturas y no se ha informado la serie o el cliente con datos de empresa para autofacturas.";
                    _MessageBox(lcMensajeEstadoActual, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                    string lcControlFoco = string.IsNullOrWhiteSpace(_Empresa._AutoFacturaComprasSerie) ? "txtAutoFacturaSerie" : "txtAutoFacturaCliente";

                    _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", lcControlFoco)));

                    return false;
                }
            }


            return resul;
        }

        /// <summary>
        /// Counts the rows of the Plans table in the GESTION database. A failed query and an empty
        /// table both give 0, and validaConfiguracion compares the result with 2.
        /// </summary>
        private Int32 _ExisteRegistro()
        {
            DataTable oCampo = new DataTable();
            string lcSql = "SELECT * FROM " + DB.SQLDatabase("GESTION", "Plans");
            if (!DB.SQLExec(lcSql, ref oCampo))
            {
                return 0;
            }

            if (oCampo.Rows.Count <= 0)
            {
                return 0;
            }
            return oCampo.Rows.Count;
        }

        /// <summary>
        /// Reports the inconsistent case of option 30018 being on while its companion options are
        /// off. tlValue true, or 30018 off, returns false at once. Otherwise the code chooses which
        /// companions count: 10039 checks 20030, 20030 checks 10039, and any other code accepts
        /// either. For example, code 0 with 10039 off and 20030 on returns false, and with both off
        /// it returns true.
        /// </summary>
        private bool estadoOpcflagsDivisaInconsistente(bool tlValue, int tnCodigoOpcflagActual = 0)
        {
            if (tlValue)
                return false;

            if (!_Empresa._GetOpcEmpMemory(30018))
                return false;

            bool llIsValid = false;

            switch (tnCodigoOpcflagActual)
            {
                case 10039:
                    llIsValid = _Empresa._GetOpcEmpMemory(20030);
                    break;
                case 20030:
                    llIsValid = _Empresa._GetOpcEmpMemory(10039);
                    break;
                default:
                    llIsValid = _Empresa._GetOpcEmpMemory(10039) || _Empresa._GetOpcEmpMemory(20030);
                    break;
            }

            return !llIsValid;
        }
        #endregion
        #endregion   

        #region Diseñador
        /// <summary>
        /// Designer container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ewtabcontrol ewtcGeneral;
        private TabPage tabGeneralGenerales;
        /// <summary>
        /// The page object is kept while it is detached from ewtcGeneral, so OnNext and _Binding
        /// can add this same page back.
        /// </summary>
        private TabPage tabGeneralConsolidada;
        private TabPage tabGeneralLogo;
        private TabPage tpOpcflags;
        private TabPage tpContadores;
        private TabPage tpDocumentos;
        private TabPage tpStocks;
        private TabPage tpFacturacion;
        private TabPage tpInformes;
        private TabPage tpContabilidad;
        private TabPage tpSocialMedia;
        private TabPage tpModulos;
        private ewtabcontrol ewtabcontrolModulos;
        private ewtabcontrol ewtcContadores;
        private TabPage tabContadoresVentas;
        private TabPage tabContadoresCompras;
        private TabPage tabContadoresContab;
        private ewtabcontrol ewtcDocumentos;
        private TabPage tabDocumentosGeneral;
        private TabPage tabDocumentosPersonalizar;
        private TabPage tabDocumentosVentas;
        private TabPage tabDocumentosCompras;
        private ewtabcontrol ewtcFacturacion;
        private TabPage tabFacturacionVentas;
        private TabPage tabFacturacionCompras;
        private TabPage tabFacturacionFacturae;
        private ewtabcontrol ewtcInformes;
        private TabPage tabInformesImpresion;
        private TabPage tabInformesInformes;
        private TabPage tabInformesTextos;
        private TabPage tabInformesContabilidad;
        private ewtabcontrol ewtcContabilidad;
        private TabPage tabContabilidadGeneral;
        private TabPage tabContabilidadSII;
        private ewtabcontrol ewtcSocialMedia;
        private TabPage tabSocialMediaComunidad;
        private TabPage tabSocialMediaRedesSociales;
        private TabPage tabSocialMediaOneDrive;
        /// <summary>
        /// Kept while detached so _Binding can add the Series tab back for companies that work with
        /// series.
        /// </summary>
        private TabPage tabModulosSeries;
        private TabPage tabModulosTpv;
        private TabPage tabContabilidadProrrata;
        private TabPage tabContabilidadAnalitica;
        private TabPage tabContabilidadModelosCanarias;
        private TabPage tabGeneralDepositoFiscal;
        private TabPage tabGeneralRegistrales;
        private TabPage tabContabilidadModelosIVA;
        private TabPage tabContabilidadBabel;
        private TabPage tpServiciosCloud;
        private ewtabcontrol ewtcServiciosCloud;
        private TabPage tabSageNetwork;
        private TabPage tabGeneralRedesSociales;
        private TabPage tabGeneralOnedrive;
        private TabPage tabSageExpenses;
        private TabPage tabSageSXS;

        /// <summary>
        /// Disposes the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every tab page and nests each group in its tab control; all later removals start
        /// from this full set. The SetChildIndex calls to 0 run from the last page to the first,
        /// leaving tpGeneral first and tpModulos last in the main tab order. Some captions set here
        /// are shortened later for narrow screens or replaced in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtcGeneral = new ewtabcontrol();
            this.tabGeneralGenerales = new TabPage();
            this.tabGeneralConsolidada = new TabPage();
            this.tabGeneralRedesSociales = new TabPage();
            this.tabGeneralLogo = new TabPage();
            this.tabGeneralDepositoFiscal = new TabPage();
            this.tabGeneralRegistrales = new TabPage();
            this.tabGeneralOnedrive = new TabPage();
            this.tpOpcflags = new TabPage();
            this.tpContadores = new TabPage();
            this.ewtcContadores = new ewtabcontrol();
            this.tabContadoresVentas = new TabPage();
            this.tabContadoresCompras = new TabPage();
            this.tabContadoresContab = new TabPage();
            this.tpDocumentos = new TabPage();
            this.ewtcDocumentos = new ewtabcontrol();
            this.tabDocumentosGeneral = new TabPage();
            this.tabDocumentosPersonalizar = new TabPage();
            this.tabDocumentosVentas = new TabPage();
            this.tabDocumentosCompras = new TabPage();
            this.tpStocks = new TabPage();
            this.tpFacturacion = new TabPage();
            this.ewtcFacturacion = new ewtabcontrol();
            this.tabFacturacionVentas = new TabPage();
            this.tabFacturacionCompras = new TabPage();
            this.tabFacturacionFacturae = new TabPage();
            this.tpInformes = new TabPage();
            this.ewtcInformes = new ewtabcontrol();
            this.tabInformesImpresion = new TabPage();
            this.tabInformesInformes = new TabPage();
            this.tabInformesTextos = new TabPage();
            this.tabInformesContabilidad = new TabPage();
            this.tpContabilidad = new TabPage();
            this.ewtcContabilidad = new ewtabcontrol();
            this.tabContabilidadGeneral = new TabPage();
            this.tabContabilidadBabel = new TabPage();
            this.tabContabilidadModelosIVA = new TabPage();
            this.tabContabilidadModelosCanarias = new TabPage();
            this.tabContabilidadSII = new TabPage();
            this.tabContabilidadProrrata = new TabPage();
            this.tabContabilidadAnalitica = new TabPage();
            this.tpSocialMedia = new TabPage();
            this.ewtcSocialMedia = new ewtabcontrol();
            this.tabSocialMediaComunidad = new TabPage();
            this.tabSocialMediaRedesSociales = new TabPage();
            this.tabSocialMediaOneDrive = new TabPage();
            this.tpModulos = new TabPage();
            this.ewtabcontrolModulos = new ewtabcontrol();
            this.tabModulosSeries = new TabPage();
            this.tabModulosTpv = new TabPage();
            this.tpServiciosCloud = new TabPage();
            this.ewtcServiciosCloud = new ewtabcontrol();
            this.tabSageSXS = new TabPage();
            this.tabSageNetwork = new TabPage();
            this.tabSageExpenses = new TabPage();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtcGeneral.SuspendLayout();
            this.tpContadores.SuspendLayout();
            this.ewtcContadores.SuspendLayout();
            this.tpDocumentos.SuspendLayout();
            this.ewtcDocumentos.SuspendLayout();
            this.tpFacturacion.SuspendLayout();
            this.ewtcFacturacion.SuspendLayout();
            this.tpInformes.SuspendLayout();
            this.ewtcInformes.SuspendLayout();
            this.tpContabilidad.SuspendLayout();
            this.ewtcContabilidad.SuspendLayout();
            this.tpSocialMedia.SuspendLayout();
            this.ewtcSocialMedia.SuspendLayout();
            this.tpModulos.SuspendLayout();
            this.ewtabcontrolModulos.SuspendLayout();
            this.tpServiciosCloud.SuspendLayout();
            this.ewtcServiciosCloud.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this._btBrowser._UsarExtensiones = eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            this.ewtextboxNombre.Location = new Point(169, 39);
            this.ewtextboxNombre.Size = new Size(639, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            this.ewtextboxCodigo.Location = new Point(169, 10);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new Point(75, 42);
            this.ewlabelNombre.TabIndex = 2;
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new Point(75, 13);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new Size(1158, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new Size(1150, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Controls.Add(this.tpOpcflags);
            this.ewtcPaginas.Controls.Add(this.tpContadores);
            this.ewtcPaginas.Controls.Add(this.tpDocumentos);
            this.ewtcPaginas.Controls.Add(this.tpStocks);
            this.ewtcPaginas.Controls.Add(this.tpFacturacion);
            this.ewtcPaginas.Controls.Add(this.tpInformes);
            this.ewtcPaginas.Controls.Add(this.tpContabilidad);
            this.ewtcPaginas.Controls.Add(this.tpSocialMedia);
            this.ewtcPaginas.Controls.Add(this.tpServiciosCloud);
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Size = new Size(1158, 477);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpServiciosCloud, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSocialMedia, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpContabilidad, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpInformes, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpFacturacion, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpStocks, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDocumentos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpContadores, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpOpcflags, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtcGeneral);
            this.tpGeneral.Size = new Size(1150, 445);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new Size(1158, 649);
            this._oToolStripContainer.Size = new Size(1158, 696);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new Size(1144, 22);
            this.ewPanelTituloLineaDetalles.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.ewPanelTituloLineaDetalles.Dock = DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new Size(1144, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new Size(42597, 1);
            // 
            // ewtcGeneral
            // 
            this.ewtcGeneral._NavegacionTeclasEspeciales = false;
            this.ewtcGeneral._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcGeneral._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcGeneral.Controls.Add(this.tabGeneralGenerales);
            this.ewtcGeneral.Controls.Add(this.tabGeneralConsolidada);
            this.ewtcGeneral.Controls.Add(this.tabGeneralRedesSociales);
            this.ewtcGeneral.Controls.Add(this.tabGeneralLogo);
            this.ewtcGeneral.Controls.Add(this.tabGeneralDepositoFiscal);
            this.ewtcGeneral.Controls.Add(this.tabGeneralRegistrales);
            this.ewtcGeneral.Controls.Add(this.tabGeneralOnedrive);
            this.ewtcGeneral.Dock = DockStyle.Fill;
            this.ewtcGeneral.Font = new Font("Segoe UI", 9.5F);
            this.ewtcGeneral.Location = new Point(3, 3);
            this.ewtcGeneral.Name = "ewtcGeneral";
            this.ewtcGeneral.SelectedIndex = 0;
            this.ewtcGeneral.Size = new Size(1144, 439);
            this.ewtcGeneral.TabIndex = 1;
            this.ewtcGeneral.TabStop = false;
            // 
            // tabGeneralGenerales
            // 
            this.tabGeneralGenerales.BackColor = SystemColors.Control;
            this.tabGeneralGenerales.Location = new Point(4, 25);
            this.tabGeneralGenerales.Name = "tabGeneralGenerales";
            this.tabGeneralGenerales.Padding = new Padding(3);
            this.tabGeneralGenerales.Size = new Size(1136, 410);
            this.tabGeneralGenerales.TabIndex = 0;
            this.tabGeneralGenerales.Text = "Datos generales";
            // 
            // tabGeneralConsolidada
            // 
            this.tabGeneralConsolidada.BackColor = SystemColors.Control;
            this.tabGeneralConsolidada.Location = new Point(4, 25);
            this.tabGeneralConsolidada.Name = "tabGeneralConsolidada";
            this.tabGeneralConsolidada.Padding = new Padding(3);
            this.tabGeneralConsolidada.Size = new Size(615, 140);
            this.tabGeneralConsolidada.TabIndex = 1;
            this.tabGeneralConsolidada.Text = "Consolidada";
            // 
            // tabGeneralRedesSociales
            // 
            this.tabGeneralRedesSociales.BackColor = SystemColors.Control;
            this.tabGeneralRedesSociales.Location = new Point(4, 25);
            this.tabGeneralRedesSociales.Name = "tabGeneralRedesSociales";
            this.tabGeneralRedesSociales.Size = new Size(615, 140);
            this.tabGeneralRedesSociales.TabIndex = 6;
            this.tabGeneralRedesSociales.Text = "Redes sociales";
            // 
            // tabGeneralLogo
            // 
            this.tabGeneralLogo.BackColor = SystemColors.Control;
            this.tabGeneralLogo.Location = new Point(4, 25);
            this.tabGeneralLogo.Name = "tabGeneralLogo";
            this.tabGeneralLogo.Padding = new Padding(3);
            this.tabGeneralLogo.Size = new Size(615, 140);
            this.tabGeneralLogo.TabIndex = 3;
            this.tabGeneralLogo.Text = "Logo";
            // 
            // tabGeneralDepositoFiscal
            // 
            this.tabGeneralDepositoFiscal.BackColor = SystemColors.Control;
            this.tabGeneralDepositoFiscal.Location = new Point(4, 25);
            this.tabGeneralDepositoFiscal.Name = "tabGeneralDepositoFiscal";
            this.tabGeneralDepositoFiscal.Padding = new Padding(3);
            this.tabGeneralDepositoFiscal.Size = new Size(615, 140);
            this.tabGeneralDepositoFiscal.TabIndex = 4;
            this.tabGeneralDepositoFiscal.Text = "Datos Fiscales";
            // 
            // tabGeneralRegistrales
            // 
            this.tabGeneralRegistrales.BackColor = SystemColors.Control;
            this.tabGeneralRegistrales.Location = new Point(4, 25);
            this.tabGeneralRegistrales.Name = "tabGeneralRegistrales";
            this.tabGeneralRegistrales.Size = new Size(615, 140);
            this.tabGeneralRegistrales.TabIndex = 5;
            this.tabGeneralRegistrales.Text = "Datos registrales";
            // 
            // tabGeneralOnedrive
            // 
            this.tabGeneralOnedrive.BackColor = SystemColors.Control;
            this.tabGeneralOnedrive.Location = new Point(4, 25);
            this.tabGeneralOnedrive.Name = "tabGeneralOnedrive";
            this.tabGeneralOnedrive.Size = new Size(615, 140);
            this.tabGeneralOnedrive.TabIndex = 7;
            this.tabGeneralOnedrive.Text = "Onedrive";
            // 
            // tpOpcflags
            // 
            this.tpOpcflags.BackColor = SystemColors.Control;
            this.tpOpcflags.Location = new Point(4, 28);
            this.tpOpcflags.Name = "tpOpcflags";
            this.tpOpcflags.Padding = new Padding(3);
            this.tpOpcflags.Size = new Size(629, 175);
            this.tpOpcflags.TabIndex = 1;
            this.tpOpcflags.Text = "Opciones";
            // 
            // tpContadores
            // 
            this.tpContadores.BackColor = SystemColors.Control;
            this.tpContadores.Controls.Add(this.ewtcContadores);
            this.tpContadores.Location = new Point(4, 28);
            this.tpContadores.Name = "tpContadores";
            this.tpContadores.Padding = new Padding(3);
            this.tpContadores.Size = new Size(629, 175);
            this.tpContadores.TabIndex = 2;
            this.tpContadores.Text = "Contadores";
            // 
            // ewtcContadores
            // 
            this.ewtcContadores._NavegacionTeclasEspeciales = false;
            this.ewtcContadores._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcContadores._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcContadores.Controls.Add(this.tabContadoresVentas);
            this.ewtcContadores.Controls.Add(this.tabContadoresCompras);
            this.ewtcContadores.Controls.Add(this.tabContadoresContab);
            this.ewtcContadores.Dock = DockStyle.Fill;
            this.ewtcContadores.Font = new Font("Segoe UI", 9.5F);
            this.ewtcContadores.Location = new Point(3, 3);
            this.ewtcContadores.Name = "ewtcContadores";
            this.ewtcContadores.SelectedIndex = 0;
            this.ewtcContadores.Size = new Size(623, 169);
            this.ewtcContadores.TabIndex = 2;
            this.ewtcContadores.TabStop = false;
            // 
            // tabContadoresVentas
            // 
            this.tabContadoresVentas.BackColor = SystemColors.Control;
            this.tabContadoresVentas.Location = new Point(4, 25);
            this.tabContadoresVentas.Name = "tabContadoresVentas";
            this.tabContadoresVentas.Padding = new Padding(3);
            this.tabContadoresVentas.Size = new Size(615, 140);
            this.tabContadoresVentas.TabIndex = 0;
            this.tabContadoresVentas.Text = "Ventas";
            // 
            // tabContadoresCompras
            // 
            this.tabContadoresCompras.BackColor = SystemColors.Control;
            this.tabContadoresCompras.Location = new Point(4, 25);
            this.tabContadoresCompras.Name = "tabContadoresCompras";
            this.tabContadoresCompras.Padding = new Padding(3);
            this.tabContadoresCompras.Size = new Size(615, 162);
            this.tabContadoresCompras.TabIndex = 1;
            this.tabContadoresCompras.Text = "Compras";
            // 
            // tabContadoresContab
            // 
            this.tabContadoresContab.BackColor = SystemColors.Control;
            this.tabContadoresContab.Location = new Point(4, 25);
            this.tabContadoresContab.Name = "tabContadoresContab";
            this.tabContadoresContab.Padding = new Padding(3);
            this.tabContadoresContab.Size = new Size(615, 162);
            this.tabContadoresContab.TabIndex = 3;
            this.tabContadoresContab.Text = "Contabilidad";
            // 
            // tpDocumentos
            // 
            this.tpDocumentos.BackColor = SystemColors.Control;
            this.tpDocumentos.Controls.Add(this.ewtcDocumentos);
            this.tpDocumentos.Location = new Point(4, 28);
            this.tpDocumentos.Name = "tpDocumentos";
            this.tpDocumentos.Padding = new Padding(3);
            this.tpDocumentos.Size = new Size(629, 175);
            this.tpDocumentos.TabIndex = 3;
            this.tpDocumentos.Text = "Documentos";
            // 
            // ewtcDocumentos
            // 
            this.ewtcDocumentos._NavegacionTeclasEspeciales = false;
            this.ewtcDocumentos._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcDocumentos._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcDocumentos.Controls.Add(this.tabDocumentosGeneral);
            this.ewtcDocumentos.Controls.Add(this.tabDocumentosPersonalizar);
            this.ewtcDocumentos.Controls.Add(this.tabDocumentosVentas);
            this.ewtcDocumentos.Controls.Add(this.tabDocumentosCompras);
            this.ewtcDocumentos.Dock = DockStyle.Fill;
            this.ewtcDocumentos.Font = new Font("Segoe UI", 9.5F);
            this.ewtcDocumentos.Location = new Point(3, 3);
            this.ewtcDocumentos.Name = "ewtcDocumentos";
            this.ewtcDocumentos.SelectedIndex = 0;
            this.ewtcDocumentos.Size = new Size(623, 169);
            this.ewtcDocumentos.TabIndex = 3;
            this.ewtcDocumentos.TabStop = false;
            // 
            // tabDocumentosGeneral
            // 
            this.tabDocumentosGeneral.BackColor = SystemColors.Control;
            this.tabDocumentosGeneral.Location = new Point(4, 25);
            this.tabDocumentosGeneral.Name = "tabDocumentosGeneral";
            this.tabDocumentosGeneral.Padding = new Padding(3);
            this.tabDocumentosGeneral.Size = new Size(615, 140);
            this.tabDocumentosGeneral.TabIndex = 0;
            this.tabDocumentosGeneral.Text = "General";
            // 
            // tabDocumentosPersonalizar
            // 
            this.tabDocumentosPersonalizar.BackColor = SystemColors.Control;
            this.tabDocumentosPersonalizar.Location = new Point(4, 25);
            this.tabDocumentosPersonalizar.Name = "tabDocumentosPersonalizar";
            this.tabDocumentosPersonalizar.Padding = new Padding(3);
            this.tabDocumentosPersonalizar.Size = new Size(615, 162);
            this.tabDocumentosPersonalizar.TabIndex = 1;
            this.tabDocumentosPersonalizar.Text = "Personalizar";
            // 
            // tabDocumentosVentas
            // 
            this.tabDocumentosVentas.BackColor = SystemColors.Control;
            this.tabDocumentosVentas.Location = new Point(4, 25);
            this.tabDocumentosVentas.Name = "tabDocumentosVentas";
            this.tabDocumentosVentas.Padding = new Padding(3);
            this.tabDocumentosVentas.Size = new Size(615, 162);
            this.tabDocumentosVentas.TabIndex = 3;
            this.tabDocumentosVentas.Text = "Ventas";
            // 
            // tabDocumentosCompras
            // 
            this.tabDocumentosCompras.BackColor = SystemColors.Control;
            this.tabDocumentosCompras.Location = new Point(4, 25);
            this.tabDocumentosCompras.Name = "tabDocumentosCompras";
            this.tabDocumentosCompras.Size = new Size(615, 162);
            this.tabDocumentosCompras.TabIndex = 4;
            this.tabDocumentosCompras.Text = "Compras";
            // 
            // tpStocks
            // 
            this.tpStocks.BackColor = SystemColors.Control;
            this.tpStocks.Location = new Point(4, 28);
            this.tpStocks.Name = "tpStocks";
            this.tpStocks.Padding = new Padding(3);
            this.tpStocks.Size = new Size(629, 175);
            this.tpStocks.TabIndex = 4;
            this.tpStocks.Text = "Stocks";
            // 
            // tpFacturacion
            // 
            this.tpFacturacion.BackColor = SystemColors.Control;
            this.tpFacturacion.Controls.Add(this.ewtcFacturacion);
            this.tpFacturacion.Location = new Point(4, 28);
            this.tpFacturacion.Name = "tpFacturacion";
            this.tpFacturacion.Padding = new Padding(3);
            this.tpFacturacion.Size = new Size(629, 175);
            this.tpFacturacion.TabIndex = 5;
            this.tpFacturacion.Text = "Facturación";
            this.tpFacturacion.ToolTipText = "Facturación";
            // 
            // ewtcFacturacion
            // 
            this.ewtcFacturacion._NavegacionTeclasEspeciales = false;
            this.ewtcFacturacion._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcFacturacion._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcFacturacion.Controls.Add(this.tabFacturacionVentas);
            this.ewtcFacturacion.Controls.Add(this.tabFacturacionCompras);
            this.ewtcFacturacion.Controls.Add(this.tabFacturacionFacturae);
            this.ewtcFacturacion.Dock = DockStyle.Fill;
            this.ewtcFacturacion.Font = new Font("Segoe UI", 9.5F);
            this.ewtcFacturacion.Location = new Point(3, 3);
            this.ewtcFacturacion.Name = "ewtcFacturacion";
            this.ewtcFacturacion.SelectedIndex = 0;
            this.ewtcFacturacion.Size = new Size(623, 169);
            this.ewtcFacturacion.TabIndex = 4;
            this.ewtcFacturacion.TabStop = false;
            // 
            // tabFacturacionVentas
            // 
            this.tabFacturacionVentas.BackColor = SystemColors.Control;
            this.tabFacturacionVentas.Location = new Point(4, 25);
            this.tabFacturacionVentas.Name = "tabFacturacionVentas";
            this.tabFacturacionVentas.Padding = new Padding(3);
            this.tabFacturacionVentas.Size = new Size(615, 140);
            this.tabFacturacionVentas.TabIndex = 0;
            this.tabFacturacionVentas.Text = "Ventas";
            // 
            // tabFacturacionCompras
            // 
            this.tabFacturacionCompras.BackColor = SystemColors.Control;
            this.tabFacturacionCompras.Location = new Point(4, 25);
            this.tabFacturacionCompras.Name = "tabFacturacionCompras";
            this.tabFacturacionCompras.Padding = new Padding(3);
            this.tabFacturacionCompras.Size = new Size(615, 162);
            this.tabFacturacionCompras.TabIndex = 1;
            this.tabFacturacionCompras.Text = "Compras";
            // 
            // tabFacturacionFacturae
            // 
            this.tabFacturacionFacturae.BackColor = SystemColors.Control;
            this.tabFacturacionFacturae.Location = new Point(4, 25);
            this.tabFacturacionFacturae.Name = "tabFacturacionFacturae";
            this.tabFacturacionFacturae.Padding = new Padding(3);
            this.tabFacturacionFacturae.Size = new Size(615, 162);
            this.tabFacturacionFacturae.TabIndex = 3;
            this.tabFacturacionFacturae.Text = "Factura electrónica";
            // 
            // tpInformes
            // 
            this.tpInformes.BackColor = SystemColors.Control;
            this.tpInformes.Controls.Add(this.ewtcInformes);
            this.tpInformes.Location = new Point(4, 28);
            this.tpInformes.Name = "tpInformes";
            this.tpInformes.Padding = new Padding(3);
            this.tpInformes.Size = new Size(629, 175);
            this.tpInformes.TabIndex = 6;
            this.tpInformes.Text = "Impresión";
            // 
            // ewtcInformes
            // 
            this.ewtcInformes._NavegacionTeclasEspeciales = false;
            this.ewtcInformes._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcInformes._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcInformes.Controls.Add(this.tabInformesImpresion);
            this.ewtcInformes.Controls.Add(this.tabInformesInformes);
            this.ewtcInformes.Controls.Add(this.tabInformesTextos);
            this.ewtcInformes.Controls.Add(this.tabInformesContabilidad);
            this.ewtcInformes.Dock = DockStyle.Fill;
            this.ewtcInformes.Font = new Font("Segoe UI", 9.5F);
            this.ewtcInformes.Location = new Point(3, 3);
            this.ewtcInformes.Name = "ewtcInformes";
            this.ewtcInformes.SelectedIndex = 0;
            this.ewtcInformes.Size = new Size(623, 169);
            this.ewtcInformes.TabIndex = 5;
            this.ewtcInformes.TabStop = false;
            // 
            // tabInformesImpresion
            // 
            this.tabInformesImpresion.BackColor = SystemColors.Control;
            this.tabInformesImpresion.Location = new Point(4, 25);
            this.tabInformesImpresion.Name = "tabInformesImpresion";
            this.tabInformesImpresion.Padding = new Padding(3);
            this.tabInformesImpresion.Size = new Size(615, 140);
            this.tabInformesImpresion.TabIndex = 0;
            this.tabInformesImpresion.Text = "Nº Copias";
            // 
            // tabInformesInformes
            // 
            this.tabInformesInformes.BackColor = SystemColors.Control;
            this.tabInformesInformes.Location = new Point(4, 25);
            this.tabInformesInformes.Name = "tabInformesInformes";
            this.tabInformesInformes.Padding = new Padding(3);
            this.tabInformesInformes.Size = new Size(615, 162);
            this.tabInformesInformes.TabIndex = 1;
            this.tabInformesInformes.Text = "Plantillas";
            // 
            // tabInformesTextos
            // 
            this.tabInformesTextos.BackColor = SystemColors.Control;
            this.tabInformesTextos.Location = new Point(4, 25);
            this.tabInformesTextos.Name = "tabInformesTextos";
            this.tabInformesTextos.Padding = new Padding(3);
            this.tabInformesTextos.Size = new Size(615, 162);
            this.tabInformesTextos.TabIndex = 3;
            this.tabInformesTextos.Text = "Textos";
            // 
            // tabInformesContabilidad
            // 
            this.tabInformesContabilidad.BackColor = SystemColors.Control;
            this.tabInformesContabilidad.Location = new Point(4, 25);
            this.tabInformesContabilidad.Name = "tabInformesContabilidad";
            this.tabInformesContabilidad.Size = new Size(615, 162);
            this.tabInformesContabilidad.TabIndex = 4;
            this.tabInformesContabilidad.Text = "Contabilidad";
            // 
            // tpContabilidad
            // 
            this.tpContabilidad.BackColor = SystemColors.Control;
            this.tpContabilidad.Controls.Add(this.ewtcContabilidad);
            this.tpContabilidad.Location = new Point(4, 28);
            this.tpContabilidad.Name = "tpContabilidad";
            this.tpContabilidad.Padding = new Padding(3);
            this.tpContabilidad.Size = new Size(629, 175);
            this.tpContabilidad.TabIndex = 7;
            this.tpContabilidad.Text = "Contabilidad";
            // 
            // ewtcContabilidad
            // 
            this.ewtcContabilidad._NavegacionTeclasEspeciales = false;
            this.ewtcContabilidad._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcContabilidad._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcContabilidad.Controls.Add(this.tabContabilidadGeneral);
            this.ewtcContabilidad.Controls.Add(this.tabContabilidadBabel);
            this.ewtcContabilidad.Controls.Add(this.tabContabilidadModelosIVA);
            this.ewtcContabilidad.Controls.Add(this.tabContabilidadModelosCanarias);
            this.ewtcContabilidad.Controls.Add(this.tabContabilidadSII);
            this.ewtcContabilidad.Controls.Add(this.tabContabilidadProrrata);
            this.ewtcContabilidad.Controls.Add(this.tabContabilidadAnalitica);
            this.ewtcContabilidad.Dock = DockStyle.Fill;
            this.ewtcContabilidad.Font = new Font("Segoe UI", 9.5F);
            this.ewtcContabilidad.Location = new Point(3, 3);
            this.ewtcContabilidad.Name = "ewtcContabilidad";
            this.ewtcContabilidad.SelectedIndex = 0;
            this.ewtcContabilidad.Size = new Size(623, 169);
            this.ewtcContabilidad.TabIndex = 3;
            this.ewtcContabilidad.TabStop = false;
            // 
            // tabContabilidadGeneral
            // 
            this.tabContabilidadGeneral.BackColor = SystemColors.Control;
            this.tabContabilidadGeneral.Location = new Point(4, 25);
            this.tabContabilidadGeneral.Name = "tabContabilidadGeneral";
            this.tabContabilidadGeneral.Padding = new Padding(3);
            this.tabContabilidadGeneral.Size = new Size(615, 140);
            this.tabContabilidadGeneral.TabIndex = 0;
            this.tabContabilidadGeneral.Text = "General";
            // 
            // tabContabilidadBabel
            // 
            this.tabContabilidadBabel.BackColor = SystemColors.Control;
            this.tabContabilidadBabel.Location = new Point(4, 25);
            this.tabContabilidadBabel.Name = "tabContabilidadBabel";
            this.tabContabilidadBabel.Size = new Size(615, 162);
            this.tabContabilidadBabel.TabIndex = 7;
            this.tabContabilidadBabel.Text = "Babel";
            // 
            // tabContabilidadModelosIVA
            // 
            this.tabContabilidadModelosIVA.BackColor = SystemColors.Control;
            this.tabContabilidadModelosIVA.Location = new Point(4, 25);
            this.tabContabilidadModelosIVA.Name = "tabContabilidadModelosIVA";
            this.tabContabilidadModelosIVA.Size = new Size(615, 162);
            this.tabContabilidadModelosIVA.TabIndex = 6;
            this.tabContabilidadModelosIVA.Text = "Modelos IVA/IRPF";
            // 
            // tabContabilidadModelosCanarias
            // 
            this.tabContabilidadModelosCanarias.BackColor = SystemColors.Control;
            this.tabContabilidadModelosCanarias.Location = new Point(4, 25);
            this.tabContabilidadModelosCanarias.Name = "tabContabilidadModelosCanarias";
            this.tabContabilidadModelosCanarias.Size = new Size(615, 162);
            this.tabContabilidadModelosCanarias.TabIndex = 3;
            this.tabContabilidadModelosCanarias.Text = "Modelos IGIC";
            // 
            // tabContabilidadSII
            // 
            this.tabContabilidadSII.BackColor = SystemColors.Control;
            this.tabContabilidadSII.Location = new Point(4, 25);
            this.tabContabilidadSII.Name = "tabContabilidadSII";
            this.tabContabilidadSII.Padding = new Padding(3);
            this.tabContabilidadSII.Size = new Size(615, 162);
            this.tabContabilidadSII.TabIndex = 4;
            this.tabContabilidadSII.Text = "SII";
            // 
            // tabContabilidadProrrata
            // 
            this.tabContabilidadProrrata.BackColor = SystemColors.Control;
            this.tabContabilidadProrrata.Location = new Point(4, 25);
            this.tabContabilidadProrrata.Name = "tabContabilidadProrrata";
            this.tabContabilidadProrrata.Size = new Size(615, 162);
            this.tabContabilidadProrrata.TabIndex = 5;
            this.tabContabilidadProrrata.Text = "Prorrata";
            // 
            // tabContabilidadAnalitica
            // 
            this.tabContabilidadAnalitica.BackColor = SystemColors.Control;
            this.tabContabilidadAnalitica.Location = new Point(4, 25);
            this.tabContabilidadAnalitica.Name = "tabContabilidadAnalitica";
            this.tabContabilidadAnalitica.Size = new Size(615, 162);
            this.tabContabilidadAnalitica.TabIndex = 6;
            this.tabContabilidadAnalitica.Text = "Analítica";
            // 
            // tpSocialMedia
            // 
            this.tpSocialMedia.BackColor = SystemColors.Control;
            this.tpSocialMedia.Controls.Add(this.ewtcSocialMedia);
            this.tpSocialMedia.Location = new Point(4, 28);
            this.tpSocialMedia.Name = "tpSocialMedia";
            this.tpSocialMedia.Padding = new Padding(3);
            this.tpSocialMedia.Size = new Size(629, 175);
            this.tpSocialMedia.TabIndex = 8;
            this.tpSocialMedia.Text = "Social Media";
            // 
            // ewtcSocialMedia
            // 
            this.ewtcSocialMedia._NavegacionTeclasEspeciales = false;
            this.ewtcSocialMedia._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcSocialMedia._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcSocialMedia.Controls.Add(this.tabSocialMediaComunidad);
            this.ewtcSocialMedia.Controls.Add(this.tabSocialMediaRedesSociales);
            this.ewtcSocialMedia.Controls.Add(this.tabSocialMediaOneDrive);
            this.ewtcSocialMedia.Dock = DockStyle.Fill;
            this.ewtcSocialMedia.Font = new Font("Segoe UI", 9.5F);
            this.ewtcSocialMedia.Location = new Point(3, 3);
            this.ewtcSocialMedia.Name = "ewtcSocialMedia";
            this.ewtcSocialMedia.SelectedIndex = 0;
            this.ewtcSocialMedia.Size = new Size(623, 169);
            this.ewtcSocialMedia.TabIndex = 4;
            this.ewtcSocialMedia.TabStop = false;
            // 
            // tabSocialMediaComunidad
            // 
            this.tabSocialMediaComunidad.BackColor = SystemColors.Control;
            this.tabSocialMediaComunidad.Location = new Point(4, 25);
            this.tabSocialMediaComunidad.Name = "tabSocialMediaComunidad";
            this.tabSocialMediaComunidad.Padding = new Padding(3);
            this.tabSocialMediaComunidad.Size = new Size(615, 140);
            this.tabSocialMediaComunidad.TabIndex = 0;
            this.tabSocialMediaComunidad.Text = "Comunidad";
            // 
            // tabSocialMediaRedesSociales
            // 
            this.tabSocialMediaRedesSociales.BackColor = SystemColors.Control;
            this.tabSocialMediaRedesSociales.Location = new Point(4, 25);
            this.tabSocialMediaRedesSociales.Name = "tabSocialMediaRedesSociales";
            this.tabSocialMediaRedesSociales.Padding = new Padding(3);
            this.tabSocialMediaRedesSociales.Size = new Size(615, 162);
            this.tabSocialMediaRedesSociales.TabIndex = 1;
            this.tabSocialMediaRedesSociales.Text = "Redes sociales";
            // 
            // tabSocialMediaOneDrive
            // 
            this.tabSocialMediaOneDrive.BackColor = SystemColors.Control;
            this.tabSocialMediaOneDrive.Location = new Point(4, 25);
            this.tabSocialMediaOneDrive.Name = "tabSocialMediaOneDrive";
            this.tabSocialMediaOneDrive.Padding = new Padding(3);
            this.tabSocialMediaOneDrive.Size = new Size(615, 162);
            this.tabSocialMediaOneDrive.TabIndex = 3;
            this.tabSocialMediaOneDrive.Text = "OneDrive";
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = SystemColors.Control;
            this.tpModulos.Controls.Add(this.ewtabcontrolModulos);
            this.tpModulos.Location = new Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Padding = new Padding(3);
            this.tpModulos.Size = new Size(629, 175);
            this.tpModulos.TabIndex = 9;
            this.tpModulos.Text = "Módulos";
            // 
            // ewtabcontrolModulos
            // 
            this.ewtabcontrolModulos._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolModulos._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtabcontrolModulos._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtabcontrolModulos.Controls.Add(this.tabModulosSeries);
            this.ewtabcontrolModulos.Controls.Add(this.tabModulosTpv);
            this.ewtabcontrolModulos.Dock = DockStyle.Fill;
            this.ewtabcontrolModulos.Font = new Font("Segoe UI", 9.5F);
            this.ewtabcontrolModulos.Location = new Point(3, 3);
            this.ewtabcontrolModulos.Name = "ewtabcontrolModulos";
            this.ewtabcontrolModulos.SelectedIndex = 0;
            this.ewtabcontrolModulos.Size = new Size(623, 169);
            this.ewtabcontrolModulos.TabIndex = 1;
            // 
            // tabModulosSeries
            // 
            this.tabModulosSeries.BackColor = SystemColors.Control;
            this.tabModulosSeries.Location = new Point(4, 25);
            this.tabModulosSeries.Name = "tabModulosSeries";
            this.tabModulosSeries.Size = new Size(615, 140);
            this.tabModulosSeries.TabIndex = 0;
            this.tabModulosSeries.Text = "Series";
            // 
            // tabModulosTpv
            // 
            this.tabModulosTpv.BackColor = SystemColors.Control;
            this.tabModulosTpv.Location = new Point(4, 25);
            this.tabModulosTpv.Name = "tabModulosTpv";
            this.tabModulosTpv.Size = new Size(615, 162);
            this.tabModulosTpv.TabIndex = 1;
            this.tabModulosTpv.Text = "Sage TPV Extra";
            // 
            // tpServiciosCloud
            // 
            this.tpServiciosCloud.BackColor = SystemColors.Control;
            this.tpServiciosCloud.Controls.Add(this.ewtcServiciosCloud);
            this.tpServiciosCloud.Location = new Point(4, 28);
            this.tpServiciosCloud.Name = "tpServiciosCloud";
            this.tpServiciosCloud.Padding = new Padding(3);
            this.tpServiciosCloud.Size = new Size(1150, 445);
            this.tpServiciosCloud.TabIndex = 10;
            this.tpServiciosCloud.Text = "Servicios cloud";
            // 
            // ewtcServiciosCloud
            // 
            this.ewtcServiciosCloud._NavegacionTeclasEspeciales = false;
            this.ewtcServiciosCloud._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcServiciosCloud._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcServiciosCloud.Controls.Add(this.tabSageSXS);
            this.ewtcServiciosCloud.Controls.Add(this.tabSageNetwork);
            this.ewtcServiciosCloud.Controls.Add(this.tabSageExpenses);
            this.ewtcServiciosCloud.Dock = DockStyle.Fill;
            this.ewtcServiciosCloud.Font = new Font("Segoe UI", 9.5F);
            this.ewtcServiciosCloud.Location = new Point(3, 3);
            this.ewtcServiciosCloud.Name = "ewtcServiciosCloud";
            this.ewtcServiciosCloud.SelectedIndex = 0;
            this.ewtcServiciosCloud.Size = new Size(1144, 439);
            this.ewtcServiciosCloud.TabIndex = 5;
            this.ewtcServiciosCloud.TabStop = false;
            // 
            // tabSageSXS
            // 
            this.tabSageSXS.BackColor = SystemColors.Control;
            this.tabSageSXS.Location = new Point(4, 25);
            this.tabSageSXS.Name = "tabSageSXS";
            this.tabSageSXS.Size = new Size(1136, 410);
            this.tabSageSXS.TabIndex = 2;
            this.tabSageSXS.Text = "General";
            // 
            // tabSageNetwork
            // 
            this.tabSageNetwork.BackColor = SystemColors.Control;
            this.tabSageNetwork.Location = new Point(4, 25);
            this.tabSageNetwork.Name = "tabSageNetwork";
            this.tabSageNetwork.Padding = new Padding(3);
            this.tabSageNetwork.Size = new Size(615, 162);
            this.tabSageNetwork.TabIndex = 0;
            this.tabSageNetwork.Text = "Automatizar cobros";
            // 
            // tabSageExpenses
            // 
            this.tabSageExpenses.BackColor = SystemColors.Control;
            this.tabSageExpenses.Location = new Point(4, 25);
            this.tabSageExpenses.Name = "tabSageExpenses";
            this.tabSageExpenses.Size = new Size(615, 162);
            this.tabSageExpenses.TabIndex = 1;
            this.tabSageExpenses.Text = "Sage Expenses";
            // 
            // frmEmpresa
            // 
            this._Pregunta_Borrar = "¿ Está seguro de eliminar la empresa ?";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1158, 729);
            this.Name = "frmEmpresa";
            this.Text = "Mantenimiento de empresas";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtcGeneral.ResumeLayout(false);
            this.tpContadores.ResumeLayout(false);
            this.ewtcContadores.ResumeLayout(false);
            this.tpDocumentos.ResumeLayout(false);
            this.ewtcDocumentos.ResumeLayout(false);
            this.tpFacturacion.ResumeLayout(false);
            this.ewtcFacturacion.ResumeLayout(false);
            this.tpInformes.ResumeLayout(false);
            this.ewtcInformes.ResumeLayout(false);
            this.tpContabilidad.ResumeLayout(false);
            this.ewtcContabilidad.ResumeLayout(false);
            this.tpSocialMedia.ResumeLayout(false);
            this.ewtcSocialMedia.ResumeLayout(false);
            this.tpModulos.ResumeLayout(false);
            this.ewtabcontrolModulos.ResumeLayout(false);
            this.tpServiciosCloud.ResumeLayout(false);
            this.ewtcServiciosCloud.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
