/*
 * Runs the article maintenance screen on top of FormMante, whose _ewMante holds the Articulo being
 * shown or edited. When the form loads it builds only the Generales page. Every other page is
 * created the first time its tab is selected and then bound. Each new page is linked through
 * observer subscriptions to the pages already stored in _dicPaginasCargaDinamica, and the form
 * relays deregistration, sizes-and-colors, lot and suplido events between them. Tabs are removed
 * at construction according to configuration and user options, and some are added back per article
 * while binding. The code box builds codes from a prefix and a counter and also looks up barcodes,
 * the name box runs a name search, the context menu starts cost, escandallo, listing and
 * duplication processes, and _Guardar runs family and escandallo checks before the base save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.db;
using brinoria.enumerations;
using System.Drawing;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using brinoria.empresa;
using System.Data;
using brinoria.@global;
using brinoria.usuario;
using brinoria.objetos;
using ewobj = brinoria.objetos;

namespace brinoria.articulo.Forms
{
    /// <summary>
    /// The form has two roles. It publishes four event types to the pages it creates, each with its
    /// own observer list below, and it listens to four event types those pages raise. From those
    /// events it shows or hides module tabs, the deregistration stamp and the escandallos page
    /// button. The pages hold no direct links to one another: every link is made here through
    /// Subscribe calls, using the pages kept in _dicPaginasCargaDinamica.
    /// </summary>
    public class frmArticulo : FormMante, IObservable<CambioOpcArtTrazaEsca>, IObservable<CambioModoBusquedaArticulo>, IObservable<RefrescoCtrBaja>, IObservable<RefrescarFamilia>, IObserver<CambioArtLotes>, IObserver<CambioArtTalCol>, IObserver<CambioEstadoBajaArticulo>, IObserver<CambioSuplido>
    {
        // OBSERVADORES.
        #region OBSERVADORES
        #region <IObservable<CambioOpcArtTrazaEsca>> - Get de la lista de Observadores
        protected List<IObserver<CambioOpcArtTrazaEsca>> _lisObservadoresCambioOpcArtTrazaEsca = new List<IObserver<CambioOpcArtTrazaEsca>>();
        #endregion

        #region <IObservable<CambioOpcArtTrazaEsca>> - Subscribe
        /// <summary>
        /// Adds the observer once. If it is already present, Contains matches it by equality and
        /// the else branch writes it back into the same slot, so the list gains no duplicate and
        /// notification order stays the order of first subscription. List&lt;T&gt; does not
        /// implement IDisposable, so the as cast yields null, and an observer is detached through
        /// UnSubscribe instead.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioOpcArtTrazaEsca> toObservador)
        {
            //Si no está la añadimos
            if (!_lisObservadoresCambioOpcArtTrazaEsca.Contains(toObservador))
            {
                _lisObservadoresCambioOpcArtTrazaEsca.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioOpcArtTrazaEsca[_lisObservadoresCambioOpcArtTrazaEsca.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioOpcArtTrazaEsca as IDisposable;
        }
        #endregion

        #region <IObservable<CambioOpcArtTrazaEsca>> - Unsubscribe
        /// <summary>
        /// Removes the observer if present. Calling it for an observer that never subscribed
        /// changes nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioOpcArtTrazaEsca> toObservador)
        {
            if (_lisObservadoresCambioOpcArtTrazaEsca.Contains(toObservador))
                _lisObservadoresCambioOpcArtTrazaEsca.Remove(toObservador);
        }
        #endregion

        #region <IObservable<CambioModoBusquedaArticulo>> - Get de la lista de Observadores
        /// <summary>
        /// Observers that are told when the name box is opened for a search.
        /// prepararPantallaBuscarRegistro notifies them, and crearPestanyaGenerales puts the
        /// Generales page in this list.
        /// </summary>
        protected List<IObserver<CambioModoBusquedaArticulo>> _lisObservadoresCambioModoBusquedaArticulo = new List<IObserver<CambioModoBusquedaArticulo>>();
        #endregion

        #region <IObservable<CambioModoBusquedaArticulo>> - Subscribe
        /// <summary>
        /// Same add-once rule as the other Subscribe overloads. The overload is chosen by the
        /// static type of the argument, which is why callers cast a page to the IObserver interface
        /// they want.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioModoBusquedaArticulo> toObservador)
        {
            //Si no está la añadimos
            if (!_lisObservadoresCambioModoBusquedaArticulo.Contains(toObservador))
            {
                _lisObservadoresCambioModoBusquedaArticulo.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioModoBusquedaArticulo[_lisObservadoresCambioModoBusquedaArticulo.IndexOf(toObservador)] = toObservador;
            }

            return _lisObservadoresCambioModoBusquedaArticulo as IDisposable;
        }
        #endregion

        #region <IObservable<CambioModoBusquedaArticulo>> - Unsubscribe
        public void UnSubscribe(IObserver<CambioModoBusquedaArticulo> toObservador)
        {
            if (_lisObservadoresCambioModoBusquedaArticulo.Contains(toObservador))
                _lisObservadoresCambioModoBusquedaArticulo.Remove(toObservador);
        }
        #endregion

        #region <RefrescoCtrBaja> - Get de la lista de Observadores.
        /// <summary>
        /// Observers of the deregistration state. mostrarBaja sends them the entity's current _Baja
        /// flag on every call, whether or not the stamp is shown.
        /// </summary>
        protected List<IObserver<RefrescoCtrBaja>> _lisObservadoresRefrescoCtrBaja = new List<IObserver<RefrescoCtrBaja>>();
        #endregion

        #region <IObservable<RefrescoCtrBaja>> - Subscribe
        public IDisposable Subscribe(IObserver<RefrescoCtrBaja> toObservador)
        {
            //Si no está la añadimos
            if (!_lisObservadoresRefrescoCtrBaja.Contains(toObservador))
            {
                _lisObservadoresRefrescoCtrBaja.Add(toObservador);
            }
            else
            {
                _lisObservadoresRefrescoCtrBaja[_lisObservadoresRefrescoCtrBaja.IndexOf(toObservador)] = toObservador;
            }

            return _lisObservadoresRefrescoCtrBaja as IDisposable;
        }
        #endregion

        #region <IObservable<RefrescoCtrBaja>> - Unsubscribe
        public void UnSubscribe(IObserver<RefrescoCtrBaja> toObservador)
        {
            if (_lisObservadoresRefrescoCtrBaja.Contains(toObservador))
                _lisObservadoresRefrescoCtrBaja.Remove(toObservador);
        }
        #endregion

        #region <RefrescarFamilia> - Get de la lista de Observadores.
        /// <summary>
        /// Observers that receive the family to show when _Guardar replaces the article's family
        /// with the one of its subfamily.
        /// </summary>
        protected List<IObserver<RefrescarFamilia>> _lisObservadoresRefrescoFamilia = new List<IObserver<RefrescarFamilia>>();
        #endregion

        #region <IObservable<RefrescarFamilia>> - Subscribe
        public IDisposable Subscribe(IObserver<RefrescarFamilia> toObservador)
        {
            //Si no está la añadimos
            if (!_lisObservadoresRefrescoFamilia.Contains(toObservador))
            {
                _lisObservadoresRefrescoFamilia.Add(toObservador);
            }
            else
            {
                _lisObservadoresRefrescoFamilia[_lisObservadoresRefrescoFamilia.IndexOf(toObservador)] = toObservador;
            }

            return _lisObservadoresRefrescoFamilia as IDisposable;
        }
        #endregion

        #region <IObservable<RefrescarFamilia>> - Unsubscribe
        public void UnSubscribe(IObserver<RefrescarFamilia> toObservador)
        {
            if (_lisObservadoresRefrescoFamilia.Contains(toObservador))
                _lisObservadoresRefrescoFamilia.Remove(toObservador);
        }
        #endregion

        #region <IObserver<CambioArtLotes> > Métodos de IObserver del tipo CambioArtLotes<T>
        /// <summary>
        /// Runs when the Generales page reports a lot change. The traceability page is bound first,
        /// while it is still in the tab control, and is then removed. It is added again only when
        /// the article works with lots, and because TabPages.Add appends, it then sits after the
        /// other module tabs. The lock rule applied afterwards is the same one _BloquearControles
        /// uses for every page.
        /// </summary>
        public void OnNext(CambioArtLotes toCambioArtLotes)
        {
            bindingPagina(tabModulosTrazabilidad);
            ewtcModulos.TabPages.Remove(tabModulosTrazabilidad);
            //Según las nuevas especificaciones si está escandallado y tiene el check lindesglose activo, el addon estará visible
            if (_Articulo._Con_Lotes())
            {
                ewtcModulos.TabPages.Add(tabModulosTrazabilidad);
                // b is true in Torbetro or whenever the name box is read only. It reduces to _Torbetro ||
                // ReadOnly and matches the rule used in _BloquearControles.
                bool b = (_Torbetro || (!_Torbetro && ewtextboxNombre.ReadOnly));
                bloquearControlesPagina(tabModulosTrazabilidad, b);
            }
        }
        /// <summary>
        /// One public OnCompleted and one OnError implement these members for all four IObserver
        /// interfaces at once, since the signatures are the same. Completion and error signals from
        /// the pages are ignored.
        /// </summary>
        public void OnCompleted() { }

        public void OnError(Exception error)
        {
        }
        #endregion

        #region <IObserver<CambioArtTalCol> > Métodos de IObserver del tipo CambioArtTalCol<T>
        /// <summary>
        /// The sizes-and-colors tab appears only when both the global color option (_lColor) and
        /// the event report it, and it is removed if present otherwise. The Contains checks keep
        /// the tab from being added twice.
        /// </summary>
        public void OnNext(CambioArtTalCol toCambioArtTalCol)
        {
            if (_lColor && toCambioArtTalCol._ArtTalCol)
            {
                if (!ewtcModulos.TabPages.Contains(tabModulosTyC))
                {
                    ewtcModulos.TabPages.Add(tabModulosTyC);
                    bool b = (_Torbetro || (!_Torbetro && ewtextboxNombre.ReadOnly));
                    bloquearControlesPagina(tabModulosTyC, b);
                }
            }
            else
            {
                if (ewtcModulos.TabPages.Contains(tabModulosTyC))
                {
                    ewtcModulos.TabPages.Remove(tabModulosTyC);
                }
            }
            // The escandallos page button ends up enabled only when the article neither uses sizes
            // and colors nor is a suplido. For example, _ArtTalCol true leaves it disabled
            // whatever _Suplidos holds.
            bloquearBotonEscandallos(!toCambioArtTalCol._ArtTalCol && !_Articulo._Suplidos);
        }
        #endregion

        #region <IObserver<CambioSuplido> > Métodos de IObserver del tipo CambioSuplido<T>
        /// <summary>
        /// Mirrors the previous handler. Here the sizes-and-colors flag comes from the entity and
        /// the suplido flag from the event, so the button follows the same rule whichever of the
        /// two changed.
        /// </summary>
        public void OnNext(CambioSuplido toCambioSuplido)
        {
            bloquearBotonEscandallos(!_Articulo._Con_TallasyColores && !toCambioSuplido._Suplidos);
        }
        #endregion

        #region <IObserver<CambioEstadoBajaArticulo>> Métodos de IObserver del tipo CambioEstadoBajaArticulo
        /// <summary>
        /// Shows the stamp only for a deregistered article outside _Torbetro. It is placed 50
        /// pixels right of the form's horizontal middle: with Size.Width 918, Left = 459 + 50 =
        /// 509, and Top is 10. BringToFront keeps it above the pages, and mostrarBaja applies the
        /// same placement when a record is bound.
        /// </summary>
        public void OnNext(CambioEstadoBajaArticulo toCambioEstadoBajaArticulo)
        {
            if (toCambioEstadoBajaArticulo._Baja)
            {
                if (!_Torbetro)
                {
                    ewSelloBaja.Visible = true;
                    ewSelloBaja.Left = (Size.Width / 2) + 50;
                    ewSelloBaja.Top = 10;
                    ewSelloBaja.BringToFront();
                }
                else ewSelloBaja.Visible = false;
            }
            else ewSelloBaja.Visible = false;
        }
        #endregion
        #endregion OBSERVADORES


        #region Constantes
        /// <summary>
        /// Length of the article code field. Typed codes are padded with trailing spaces to this
        /// length before lookups and before being assigned, so "A12" is compared as "A12" followed
        /// by spaces up to the field length.
        /// </summary>
        private int _lnArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
        #endregion

        #region Variables privadas

        /// <summary>
        /// Holds the lock decision of the last _BloquearControles call, which also uses it for the
        /// delete permission.
        /// </summary>
        private bool _lReadOnly;
        private Empresa _oEmpresa;
        /// <summary>
        /// True while _Binding runs, and exposed read-only through _IsBinding.
        /// </summary>
        private bool isBinding;

        /// <summary>
        /// These option values are read from EW_GLOBAL once, when the form instance is created.
        /// Later changes to the globals do not reach a form that is already open.
        /// </summary>
        private string _cAlmacenDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
        private bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        private bool _lEscan_Produc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Escan_Produc"));

        /// <summary>
        /// May be null. Each use in this class checks for null before reading _ModuloLotes, and a
        /// null configuration counts as the lots module being off.
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        

        /// <summary>
        /// Display masks for units, weight, amounts and percentages, built once from the global
        /// mask dictionary.
        /// </summary>
        ewbase.ewMascara _oMascaraUnidades = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        ewbase.ewMascara _oMascaraPeso = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        ewbase.ewMascara _oMascaraImporte = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));
        ewbase.ewMascara _oMascaraTpc = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_tpc));

        /// <summary>
        /// Configured name for lots. Outside _Torbetro it is used in the lot menu label and in the
        /// lot messages.
        /// </summary>
        private string _cDefLote = Convert.ToString(EW_GLOBAL._GetVariable("wc_DefLote")).Trim();
        private string _cDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades", "Unidades")).Trim(); //descripción de la unidad de medida
        /// <summary>
        /// With both the Torbetro and boxes options on, the boxes label is fixed to "Nº Agrup.".
        /// Otherwise it is the configured text, with "Cajas" as the default.
        /// </summary>
        private string _cDesCajas = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº Agrup." : Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim());//Descripción Cajas

        /// <summary>
        /// Access level for the ARTICULO screen. It starts as Completo, constructorVarios replaces
        /// it with the user's level, and only Completo allows editing in _BloquearControles.
        /// </summary>
        private formul._TiposAccesosPantalla _oTipoAcceso = formul._TiposAccesosPantalla.Completo;
        protected internal bool _llDivisaCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
        protected internal string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// True from construction until OnShown. While it is true, _Binding stops after the base
        /// binding unless a record is being shown or edited.
        /// </summary>
        public bool _lCargandoPantalla = true;

        /// <summary>
        /// Takes the company from EW_GLOBAL on first use and keeps that instance for the life of
        /// the form.
        /// </summary>
        private Empresa _Empresa
        {
            get
            {
                if (_oEmpresa == null)
                {
                    _oEmpresa = EW_GLOBAL._Empresa;
                }
                return _oEmpresa;
            }
        }
        #endregion
        #region Propiedades publicas

        /// <summary>
        /// The maintained entity: the base class's _ewMante cast to Articulo, so both names refer
        /// to the same object.
        /// </summary>
        public Articulo _Articulo
        {
            get { return (Articulo)_ewMante; }
        }

        public bool _IsBinding
        {
            get { return isBinding; }
        }

        /// <summary>
        /// The getter does not return a stored level. It recomputes the level on every read from
        /// the ARTICULO records, passing -1. The setter forwards to the base, as _Guardar does when
        /// the evaluation limit is reached.
        /// </summary>
        public override formul._TiposAccesosPantalla _NivelAcceso
        {
            get { return EvaluarNivelAccesoFormularioPorCantidadDeRegistrosEn("ARTICULO", -1); }
            set { base._NivelAcceso = value; }
        }

        #endregion

        #region Operaciones de la clase

        #region "Constructores y destructores"
        /// <summary>
        /// Constructor de la clase solo sirve para el constructor
        /// </summary>
        public frmArticulo()
        {
            // Designer setup comes first so the tab pages and text boxes exist before
            // constructorVarios removes tabs and constructorEventos attaches handlers. Both of
            // those steps are skipped at design time.
            InitializeComponent();
            if (!DesignMode)
            {
                constructorVarios();
                constructorEventos();
                // An empty new Articulo. The other constructor takes an entity built by the caller
                // instead.
                _ewMante = new Articulo();
            }
        }

        /// <summary>
        /// Creación del formulario de artículo llenando la entidad con los datos de un artículo obtenido de una lista de liquidaciones desde el precidio
        /// </summary>
        /// <param name="toArticulo"></param>
        public frmArticulo(Articulo toArticulo)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                constructorVarios();
                constructorEventos();
            // The given entity becomes the maintained record, so the form works on that object
            // rather than on a new empty article.
            _ewMante = toArticulo;
            }
        }

        /// <summary>
        /// Runs before any record is assigned and does not read _Articulo, so it needs no entity.
        /// </summary>
        private void constructorVarios()
        {
            // A ewSelloBaja placed on the designer surface can appear visually in the panel but
            // may be missing from its child collection. Adding it back here makes it a direct
            // child of ewPanelPaginas, so its Visible, Left, Top and BringToFront settings apply
            // inside that panel.
            ewPanelPaginas.Controls.Add(ewSelloBaja); // porque el control a pesar de ser creado en el diseñador, se le hace un dispose que lo elimina de la lista de controles del panel
            _Pantalla = "ARTICULO";
            // The user's permission for ARTICULO decides the level, and only Completo enables
            // editing later.
            this._oTipoAcceso = Usuario._This._Acceso("ARTICULO", true);
            ewtcCodigoNombre.TabStop = false;

            ///Oculta las pestanyas que lo requieran
            constructorCnfTabs();
        }

        /// <summary>
        /// The four tab controls share one Selected handler. Changing a page at any nesting level
        /// therefore creates and binds whichever innermost page becomes visible.
        /// </summary>
        private void constructorEventos()
        {
            #region <eventos para el cambio de pestaña en controles TABCONTROLS>
            this.ewtcPaginas.Selected += tabPage_Selected;
            this.ewtcGeneral.Selected += tabPage_Selected;
            this.ewtcTarifas.Selected += tabPage_Selected;
            this.ewtcModulos.Selected += tabPage_Selected;
            #endregion
            #region <EVENTOS TEXTBOX DE CODIGO Y NOMBRE>
            // Code box handlers: entering an empty box jumps to the first page, Return generates a
            // code, and leaving the box loads the typed code.
            this.ewtextboxCodigo.Enter += new System.EventHandler(this.ewtextboxCodigo_Enter);
            this.ewtextboxCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ewtextboxCodigo_KeyDown);
            this.ewtextboxCodigo.Leave += new System.EventHandler(this.ewtextboxCodigo_Leave);
            this.ewtextboxNombre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxNombre_KeyPress);
            // The name box's Leave handler clears unsearched text while a new record is being
            // entered. In that state the box is used only to type a name for a search (see
            // ewtextboxNombre_KeyPress).
            this.ewtextboxNombre.Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
            #endregion
        }
        #endregion

        #region "Creación dinámica del contenido de las páginas"

        /// <summary>
        /// Crear el contenido de la páginas 'Generales'
        /// </summary>
        private void crearPestanyaGenerales()
        {
            // Builds the Generales page and connects it to the form in both directions. Layout is
            // suspended while the page's controls are added. The other page creators later find
            // this page in _dicPaginasCargaDinamica under the key tabGenerales.
            this.SuspendLayout();
            ITabMante _oPestanyaGenerales = crearPagina(tabGenerales, typeof(ArticulosPaginaGeneralGenerales));
            this.ResumeLayout();
            ArticulosPaginaGeneralGenerales loPestanyaGenerales = (ArticulosPaginaGeneralGenerales)_oPestanyaGenerales;

            // The form listens to the page for deregistration, sizes-and-colors and lot changes.
            // The casts pick the matching Subscribe overload on the page.
            loPestanyaGenerales.Subscribe((IObserver<CambioEstadoBajaArticulo>)this);
            loPestanyaGenerales.Subscribe((IObserver<CambioArtTalCol>)this);
            loPestanyaGenerales.Subscribe((IObserver<CambioArtLotes>)this);

            // In the other direction, the page listens to the form for search mode, stamp refresh
            // and family refresh.
            Subscribe((IObserver<CambioModoBusquedaArticulo>)loPestanyaGenerales);
            Subscribe((IObserver<RefrescoCtrBaja>)loPestanyaGenerales);
            Subscribe((IObserver<RefrescarFamilia>)loPestanyaGenerales);
            // Bound only after all six subscriptions exist, so an event the page raises during its
            // own binding already has the form as a listener.
            loPestanyaGenerales._Binding();
        }

        /// <summary>
        /// Removes pages that configuration or the user's options rule out. Of these, only the
        /// sizes-and-colors and traceability tabs are added back later, by
        /// visibilidadAddonsArticulo and the OnNext handlers. The others stay out for the life of
        /// the form.
        /// </summary>
        private void constructorCnfTabs()
        {
            if (!_Empresa._CamposAdicionales)
                ewtcPaginas.TabPages.Remove(tpCamposAdicionales);

            if (Usuario._This._Opcesp("0030"))
                ewtcPaginas.TabPages.Remove(tpEscandallos);

            // Avanzadas is not available in _Torbetro, so links that depend on it in the page
            // creators are never made there.
            if (_Torbetro)
                ewtcGeneral.TabPages.Remove(tabAvanzadas);

            if (Usuario._This._Opcesp("0087") || Usuario._This._Opcesp("0013"))
                ewtcTarifas.TabPages.Remove(tabCostes);

            if (!_lColor)
                ewtcModulos.TabPages.Remove(tabModulosTyC);

            // Traceability needs a lots configuration with its module on.
            if (_oLotesConfig == null || !_oLotesConfig._ModuloLotes)
                ewtcModulos.TabPages.Remove(tabModulosTrazabilidad);

            // The TPV tab stays when the TPV module is active, or in _Torbetro regardless of the
            // module.
            if (!EW_GLOBAL._ModuloActivo("TPV") && !_Torbetro)
                ewtcModulos.TabPages.Remove(tabModulosTPV);
        }
        #endregion

        #region "Eventos "
        /// <summary>
        /// Outside the designer, when the _Sage50 flag is set, the modules page and the TPV tab get
        /// different captions before the base load runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode && _Sage50)
            {
                tpModulos.Text = "Add-ons";
                tabModulosTPV.Text = "Sage TPV Extra";
            }
            base.OnLoad(e);
            // sólo en runtime, nunca en diseñador
            if (!DesignMode)
            {
                // creo el timer
                Opacity = 0;
                // Opacity is set to 0 just before this line so the form stays invisible while its
                // pages are built. The timer created here, disabled, is started in OnShown and
                // brings the form back once it is visible.
                _oTimerCargaPantalla = new Timer();
                _oTimerCargaPantalla.Enabled = false;
                //Aumentamos el tamaño del codigo
                Size loTamaño = TextRenderer.MeasureText(new string('M', ewtextboxCodigo.MaxLength), this.Font);
                // Sizes the box to MaxLength capital M characters, a wide glyph, so a full-length
                // code fits. With MaxLength 15, the box is as wide as fifteen Ms in the form's
                // font.
                ewtextboxCodigo.Width = loTamaño.Width;
                // provoco el 'mostrarBaja()'
                mostrarBaja();
                // The stamp has already been set by mostrarBaja, so the Generales page, subscribed
                // only inside this call, misses that first RefrescoCtrBaja notification. Generales
                // is the only page built eagerly; every other page is created on first selection
                // by tabPage_Selected.
                crearPestanyaGenerales();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // From this point on, _Binding no longer returns early during loading.
            _lCargandoPantalla = false;
            if (!DesignMode)
            {
                // activo el timer-pase-magico
                _oTimerCargaPantalla.Enabled = true;
                _oTimerCargaPantalla.Interval = 1;
                _oTimerCargaPantalla.Tick += timerCargaPantalla_Tick;
            }
        }

        /// <summary>
        /// Both branches only add behaviour. The key always continues to base.ProcessCmdKey, so F4
        /// and Tab still get their base handling afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Anular el 'F4' cuando el foco está en marca, familia, subfamilia, tipo de IVA o característica
            if (keyData == Keys.F4)
            {
                // _AnularF4 is raised only for a new record whose Generales page reports focus on
                // its mark, family, subfamily, VAT type or characteristic box. It is looked up
                // through _ObtenerDato, and a null answer counts as false.
                if (_Articulo._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    ITabMante loTabMante = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabGenerales", out loTabMante))
                    {
                        object loRetorno = ((ArticulosPaginaGeneralGenerales)loTabMante)._ObtenerDato("MarcaFamSubfamTipoIvaCarac_Focused");
                        if (loRetorno != null && Convert.ToBoolean(loRetorno))
                        {
                            _AnularF4 = true;
                        }
                    }
                }
            }
            // Con un 'Tab' desde 'txtCodigo' sobre el artículo en blanco abrir búsqueda
            else if (keyData == Keys.Tab && (ewtextboxCodigo.Focused) && (String.IsNullOrWhiteSpace(ewtextboxCodigo.Text)) && (_Articulo._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                // Tab on an empty code box of a new record switches to search mode and opens the
                // name box for typing. Focus still moves on, because the key goes to the base
                // afterwards.
                prepararPantallaBuscarRegistro();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region "Funciones de la clase"
        /// <summary>
        ///método para cargar las imágenes de en los botones de opciones (botones de tabpage que están junto a la lupa)
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            // Keys are the Name values of the top-level pages, one image each, added after the
            // base has prepared its own images.
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpTarifas", brinoria.images.Properties.Resources.rates);
            _ImagenesOpciones.Add("tpBarras", brinoria.images.Properties.Resources.codebar);
            _ImagenesOpciones.Add("tpStocks", brinoria.images.Properties.Resources.stocks);
            _ImagenesOpciones.Add("tpEscandallos", brinoria.images.Properties.Resources.components);
            _ImagenesOpciones.Add("tpCamposAdicionales", brinoria.images.Properties.Resources.insert_line);
            _ImagenesOpciones.Add("tpModulos", brinoria.images.Properties.Resources.add_ons);
        }

        protected override void _Editar()
        {
            base._Editar();
            // When Tarifas is open, the first page is selected, the prices are reloaded, and
            // Tarifas is selected again. Each SelectedTab change raises Selected, so
            // tabPage_Selected builds or rebinds the Tarifas content from the reloaded data.
            if (this.ewtcPaginas.SelectedTab == tpTarifas)
            {
                ewtcPaginas.SelectTab(0);//la primera página;
                _Articulo._PreciosTyC._Load();
                ewtcPaginas.SelectedTab = tpTarifas;
            }else
            {
                // On any other page the prices are reloaded without switching tabs.
                _Articulo._PreciosTyC._Load();
            }
            //en entidad articulo->_Load() no se recalcula la info de la tabla de tarifas, lo hacemos aquí en _Editar()
            if (this.ewtcPaginas.SelectedTab == tpTarifas && this.ewtcTarifas.SelectedTab == tabPrecios)
            {
                // The PVP recalculation runs only while the Precios tab of Tarifas is on screen.
                _Articulo._RecalculaPVP();
            }
            // The name box becomes read only in Torbetro and in every state except editing an existing
            // record.
            ewtextboxNombre.ReadOnly = (_Torbetro || this._Articulo._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo
                                                || this._Articulo._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro
                                                || this._Articulo._Estado == ewMante._EstadosMantenimiento.SinRegistro);
        }
        /// <summary>
        /// The code box also accepts barcodes (see ewtextboxCodigo_Leave), so its MaxLength grows
        /// to the barcode length when that is longer. An article length of 15 and a barcode length
        /// of 20 give 20; the base value stays when barcodes are shorter.
        /// </summary>
        protected override void _Revisar_MaxLength_txtboxes()
        {
            base._Revisar_MaxLength_txtboxes();
            //Si el código de barras es superior al del artículo, le modificamos el tamaño
            Int32 ln_barras = Convert.ToInt32(EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_barras));
            if (ln_barras > ewtextboxCodigo.MaxLength)
            {
                ewtextboxCodigo.MaxLength = ln_barras;
            }

        }

        /// <summary>
        /// Hay que redefinir la FormBase 'Bloquear Detalles' 
        /// </summary>
        protected override void _BloquearControles()
        {
            // Runs the base lock first; this override then sets the permissions and page locks for
            // the article.
            base._BloquearControles();
            // Page controls are locked in Torbetro or whenever the name box is read only. _Editar sets
            // that read-only state.
            bool lbBloquear = (_Torbetro || (!_Torbetro && ewtextboxNombre.ReadOnly));
            // Kept for the delete permission just below.
            _lReadOnly = lbBloquear;

            // Editing from the menu requires Completo access. Deletion from the menu is allowed
            // only outside _Torbetro with the pages unlocked, and _Torbetro also sets
            // _Evitar_ReadOnly.
            _Permitir_edicion_Menu = _oTipoAcceso == formul._TiposAccesosPantalla.Completo ? true : false;
            _Permitir_borrado_Menu = (!_Torbetro && !_lReadOnly) ? true : false;
            _Evitar_ReadOnly_Menu = _Torbetro ? true : false;

            // The toolbar follows the same rules, except that toolbar deletion depends on the
            // toolbar edit permission rather than on the page lock.
            btToolStripMantenimientos._Permitir_edicion = _oTipoAcceso == formul._TiposAccesosPantalla.Completo ? true : false;
            btToolStripMantenimientos._Evitar_ReadOnly = _Torbetro ? true : false;
            btToolStripMantenimientos._Permitir_borrado = (!_Torbetro && btToolStripMantenimientos._Permitir_edicion) ? true : false;

            // These items are looked up by Name in the process menu built by _PrepararMenu, which
            // must have run first. ToolStripItemCollection key lookups ignore case, so "Costes"
            // and "Escandallos" find the submenus named costes and escandallos.
            System.Windows.Forms.ToolStripItem toDuplicarArticulo = _MenuContext_OpcProc.Items["duplicararticulo"];
            System.Windows.Forms.ToolStripItem tsmiCostes = _MenuContext_OpcProc.Items["Costes"];
            System.Windows.Forms.ToolStripItem tsmiEscandallo = _MenuContext_OpcProc.Items["Escandallos"];

            // While a record is being entered or edited, the three processes are disabled. In any
            // other state they are enabled.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    // Merging in sales is switched off for an article that uses weight (with the
                    // weight option) or sizes and colors (with the color option). This is applied
                    // again each time the lock runs during entry or editing.
                    if ((_lPeso && _Articulo._Con_Peso) || (_lColor && _Articulo._Con_TallasyColores))
                    {
                        _Articulo._Juntar_en_Ventas = false;
                    }
                    toDuplicarArticulo.Enabled = false;
                    tsmiCostes.Enabled = false;
                    tsmiEscandallo.Enabled = false;
                    break;
                default:
                    toDuplicarArticulo.Enabled = true;
                    tsmiCostes.Enabled = true;
                    tsmiEscandallo.Enabled = true;

                    break;
            }

            // Every page gets the same lbBloquear value, and nested tab controls are locked as a
            // whole.
            bloquearControlesTabControl(ewtcGeneral, lbBloquear);
            bloquearControlesTabControl(ewtcTarifas, lbBloquear);
            bloquearControlesPagina(tpBarras, lbBloquear);
            // The Stocks and escandallos pages are enabled as pages, and only their inner controls
            // follow lbBloquear.
            tpStocks.Enabled = true;
            bloquearControlesPagina(tpStocks, lbBloquear);
            tpEscandallos.Enabled = true;
            bloquearControlesPagina(tpEscandallos, lbBloquear);
            bloquearControlesPagina(tpCamposAdicionales, lbBloquear);
            bloquearControlesTabControl(ewtcModulos, lbBloquear);
        }


        /// <summary>
        /// Each item is added and then configured through Items[Count - 1], which depends on Add
        /// placing the new item last. The resulting order is: export, duplicate, labels, series,
        /// lots, additional fields, a separator, and then the cost, escandallo, statistics and
        /// listing submenus.
        /// </summary>
        protected override void _PrepararMenu(ewobj.ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            #region Exportar observaciones a word
            toMenuStrip.Items.Add("Exportar observaciones a Word");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "exportarword";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.opcMenuExportarWord_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            #endregion

            #region Duplicar artículo
            toMenuStrip.Items.Add("Duplicar artículo");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "duplicararticulo";
            // Duplication is hidden in _Torbetro. _BloquearControles also disables it while a
            // record is being entered or edited.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = (_Torbetro ? false : true);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.opcMenuDuplicarArticulo_Click);
            #endregion

            #region Imprimir etiquetas
            toMenuStrip.Items.Add("Imprimir etiquetas");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "veretiquetas";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.opcMenuVerEtiquetas_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            #endregion

            #region Ver información de la serie
            toMenuStrip.Items.Add("Ver información de la serie");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verinformaciondelaserie";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.opcMenuVerInformacionSerie_Click);
            // Series information shows only with the series option on.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = _lSeries;
            #endregion

            #region Ver información De lotes
            toMenuStrip.Items.Add(String.Format("Ver información de {0} ", (_Torbetro ? "partidas" : _cDefLote)));
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "verinformacionlotes";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.opcMenuVerInformacionLotes_Click);
            // The lot item label and its visibility follow the same lot module condition as the
            // traceability tab. In Torbetro the label uses "partidas" instead of the configured lot
            // name.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = (_oLotesConfig != null && _oLotesConfig._ModuloLotes ? true : false);
            #endregion
            
            #region Campos adicionales
            // Added hidden and without a click handler.
            toMenuStrip.Items.Add("Campos adicionales");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "camposadicionales";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = false;
            #endregion

            #region Separador
            toMenuStrip.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            #endregion

            #region Menú Coste
            prepararMenuCostes(toMenuStrip);
            #endregion
            #region Menú Escandallos
            prepararMenuEscandallos(toMenuStrip);
            #endregion
            #region Menú estadistica (show)
            prepararMenuEstadisticas(toMenuStrip);
            #endregion
            #region Menú Listados
            prepararMenuListados(toMenuStrip);
            #endregion
        }

        /// <summary>
        /// Crear/Cargar el contenido de la página ('Generales', 'Tarifas', 'Add-ons')
        /// </summary>
        private void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            //No se ejecuta nada, si no hay registro
            if (_Articulo._Estado == ewMante._EstadosMantenimiento.SinRegistro) { return; }

            // Content is created first and bound second, so a page shown for the first time is
            // filled in the same selection. Nothing runs while the form has no record.
            creacionDinamicaContenidoPagina();
            cargaDinamicaContenidoPagina();
        }

        /// <summary>
        /// Sólo se crean las pestañas y se suscriben (si es necesario) los controles (pestañas) de la nueva página (cargando los datos desde la información de la entidad)
        /// </summary>
        /// <returns>Sólo devuelve true cuando se ha creado nuevo contenido</returns>
        private bool creacionDinamicaContenidoPagina()
        {
            // Returns true only when this call built new content. A page that already has child
            // controls counts as built and is not created again.
            bool lbCreatedDinamicContents = false;
            // The flag that refreshes average costs is cleared on every top-level page except
            // Tarifas. Inside Tarifas it is true only while the Costes tab is selected.
            if (this.ewtcPaginas.SelectedTab.Name != "tpTarifas")
                _Articulo._ActualizarPreciosMediosEnUltimosCostes = false;

            switch (this.ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    if (this.ewtcGeneral.SelectedTab.Controls.Count > 0) { break; }
                    lbCreatedDinamicContents = creacionDinamicaContenidoPaginaGeneral();
                    break;
                case "tpTarifas":
                    _Articulo._ActualizarPreciosMediosEnUltimosCostes = (this.ewtcTarifas.SelectedTab.Name == "tabCostes" ? true : false); // necesita la lista de precios medios de coste actualizada
                    if (this.ewtcTarifas.SelectedTab.Controls.Count > 0) { break; }
                    lbCreatedDinamicContents = creacionDinamicaContenidoPaginaTarifas();
                    break;
                case "tpBarras":
                    // The barcode page is enabled each time it is selected, even when its content
                    // already exists.
                    tpBarras.Enabled = true;
                    if (this.tpBarras.Controls.Count > 0) { break; }
                    lbCreatedDinamicContents = creacionDinamicaContenidoPaginaBarras();
                    break;
                case "tpStocks":
                    if (this.tpStocks.Controls.Count > 0) { break; }
                    lbCreatedDinamicContents = creacionDinamicaContenidoPaginaStocks();
                    break;
                case "tpEscandallos":
                    if (this.tpEscandallos.Controls.Count > 0) { break; }
                    lbCreatedDinamicContents = creacionDinamicaContenidoPaginaEscandallo();
                    break;
                case "tpCamposAdicionales":
                    if (this.tpCamposAdicionales.Controls.Count > 0) { break; }
                    crearPagina(tpCamposAdicionales, typeof(ArticulosPaginaCamposAdic));
                    lbCreatedDinamicContents = true;
                    break;
                case "tpModulos":
                    // With every module tab removed, TabCount is 0 and SelectedTab is null, so the
                    // TabCount test has to come first.
                    if (this.ewtcModulos.TabCount == 0 || this.ewtcModulos.SelectedTab.Controls.Count > 0) { break; }
                    switch (this.ewtcModulos.SelectedTab.Name)
                    {
                        case "tabModulosTPV":
                            tabModulosTPV.Enabled = true;
                            crearPagina(tabModulosTPV, typeof(ArticulosPaginaModulosTPV));
                            lbCreatedDinamicContents = true;
                            break;
                        case "tabModulosTrazabilidad":
                            lbCreatedDinamicContents = creacionDinamicaContenidoPaginaAddonsTrazabilidad();
                            break;
                        case "tabModulosTyC":
                            lbCreatedDinamicContents = creacionDinamicaContenidoPaginaAddonsTalCol();
                            break;
                        default:
                            break;
                    }
                    // Visualizar los campos adicionales de los add-ons aunque el subform esté vacío
                    if (!_lExtVisualAddonsCreadas)
                    {
                        // Binds the add-on extension fields once per form, on the first visit to
                        // Módulos whose selected tab still had no content, even if that tab's page
                        // builds nothing.
                        _Addons_BindForms_CargaAplazada();
                        _lExtVisualAddonsCreadas = true;
                    }
                    break;
                default:
                    break;
            }
            return lbCreatedDinamicContents;
        }

        /// <summary>
        /// Crear las pestañas de contenido y los controles dentro de tabGenerales
        /// (se suscriben estas pestañas (formularios) con CambioSuplido-Avanzadas)
        /// (se suscriben estas pestañas (formularios) con CambioArtSeries-Avanzadas)
        /// (se suscriben estas pestañas (formularios) con CambioArtUniCaja-Precios)
        /// (se suscriben estas pestañas (formularios) con CambioArtPeso-Trazabilidad)
        /// </summary>
        private bool creacionDinamicaContenidoPaginaGeneral()
        {
            // A new page subscribes to the pages that already exist, found by tab name in
            // _dicPaginasCargaDinamica, and pages created later make the reverse link in their own
            // creators. If Precios exists when Avanzadas is first opened, Avanzadas gets Precios
            // as a listener here; if Avanzadas comes first, creacionDinamicaContenidoPaginaTarifas
            // subscribes Precios to it instead. tabGenerales has no case because OnLoad builds it.
            bool lbCreatedDinamicContents = false;
            switch (this.ewtcGeneral.SelectedTab.Name)
            {
                case "tabAvanzadas":
                    ITabMante _oPestanyaAvanzadas = crearPagina(tabAvanzadas, typeof(ArticulosPaginaGeneralAvanzadas));
                    lbCreatedDinamicContents = true;
                    ArticulosPaginaGeneralAvanzadas loPestanyaAvanzadas = (ArticulosPaginaGeneralAvanzadas)_oPestanyaAvanzadas;

                    loPestanyaAvanzadas.Subscribe(this);
                    ITabMante _oContenedorPredecesor = null;
                    // Generales notifies Avanzadas when Generales exists.
                    if (_dicPaginasCargaDinamica.TryGetValue("tabGenerales", out _oContenedorPredecesor))
                    {
                        ((ArticulosPaginaGeneralGenerales)_oContenedorPredecesor).Subscribe(loPestanyaAvanzadas);
                    }
                    _oContenedorPredecesor = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabPrecios", out _oContenedorPredecesor))
                    {
                        ArticulosPaginaTarifasPrecios loPestanyaPreciosTarifas = (ArticulosPaginaTarifasPrecios)_oContenedorPredecesor;
                        // Avanzadas notifies Precios and the traceability page, whichever of them
                        // already exist.
                        loPestanyaAvanzadas.Subscribe(loPestanyaPreciosTarifas);
                    }
                    _oContenedorPredecesor = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabModulosTrazabilidad", out _oContenedorPredecesor))
                    {
                        ArticulosPaginaModulosTraza loPestanyaAddons = (ArticulosPaginaModulosTraza)_oContenedorPredecesor;
                        loPestanyaAvanzadas.Subscribe(loPestanyaAddons);
                    }
                    break;
                case "tabImagenes":
                    crearPagina(tabImagenes, typeof(ArticulosPaginaGeneralImagenes));
                    lbCreatedDinamicContents = true;
                    break;
                case "tabDefiniciones":
                    tabDefiniciones.Enabled = true;
                    crearPagina(tabDefiniciones, typeof(ArticulosPaginaGeneralDefiniciones));
                    lbCreatedDinamicContents = true;
                    break;
            }
            return lbCreatedDinamicContents;
        }

        /// <summary>
        /// Crear las pestañas de contenido y los controles dentro de tabTarifas
        /// </summary>
        private bool creacionDinamicaContenidoPaginaTarifas()
        {
            // Precios subscribes to Generales for sizes-and-colors changes, to the
            // sizes-and-colors page, and to Avanzadas for unit and box changes, each only if that
            // page was already created. Costes and Ofertas are created without links.
            bool lbCreatedDinamicContents = false;
            switch (this.ewtcTarifas.SelectedTab.Name)
            {
                case "tabPrecios":
                    ITabMante _oPestanyaPrecios = crearPagina(tabPrecios, typeof(ArticulosPaginaTarifasPrecios));
                    lbCreatedDinamicContents = true;
                    ArticulosPaginaTarifasPrecios loPestanyaPreciosTarifas = (ArticulosPaginaTarifasPrecios)_oPestanyaPrecios;

                    ITabMante _oContenedorPredecesor = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabGenerales", out _oContenedorPredecesor))
                    {
                        ArticulosPaginaGeneralGenerales loPestanyaGenerales = (ArticulosPaginaGeneralGenerales)_oContenedorPredecesor;
                        // The casts choose which Subscribe overload of the other page receives
                        // Precios, since Precios observes more than one event type.
                        loPestanyaGenerales.Subscribe((IObserver<CambioArtTalCol>)_oPestanyaPrecios);
                    }
                    _oContenedorPredecesor = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabModulosTyC", out _oContenedorPredecesor))
                    {
                        ArticulosPaginaModulosTyC loPestanyaModulosOpcionales = (ArticulosPaginaModulosTyC)_oContenedorPredecesor;
                        loPestanyaModulosOpcionales.Subscribe(loPestanyaPreciosTarifas);
                    }
                    _oContenedorPredecesor = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabAvanzadas", out _oContenedorPredecesor))
                    {
                        ArticulosPaginaGeneralAvanzadas loPestanyaAvanzadas = (ArticulosPaginaGeneralAvanzadas)_oContenedorPredecesor;
                        loPestanyaAvanzadas.Subscribe((IObserver<CambioArtUniCaja>)_oPestanyaPrecios);
                    }
                    break;
                case "tabCostes":
                    crearPagina(tabCostes, typeof(ArticulosPaginaTarifasCostes));
                    lbCreatedDinamicContents = true;
                    break;
                case "tabOfertas":
                    crearPagina(tabOfertas, typeof(ArticulosPaginaTarifasOfertas));
                    lbCreatedDinamicContents = true;
                    break;
            }
            return lbCreatedDinamicContents;
        }

        /// <summary>
        /// Crear las pestañas de contenido barras
        /// (se suscriben estas pestañas (formularios) con CambioArtTalCol-tabGenerales
        /// </summary>
        private bool creacionDinamicaContenidoPaginaBarras()
        {
            // Generales notifies the barcode page. If Generales is not in the dictionary, no link
            // is made.
            bool lbCreatedDinamicContents = false;
            ITabMante _oPestanyaBarras = crearPagina(tpBarras, typeof(ArticulosPaginaCodigosBarras));
            lbCreatedDinamicContents = true;
            ArticulosPaginaCodigosBarras loPestanyaBarras = (ArticulosPaginaCodigosBarras)_oPestanyaBarras;
            // SUSCRIPCIÓN- tpBarras
            ITabMante _oContenedorPredecesor = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabGenerales", out _oContenedorPredecesor))
            {
                ArticulosPaginaGeneralGenerales loPestanyaGenerales = (ArticulosPaginaGeneralGenerales)_oContenedorPredecesor;
                loPestanyaGenerales.Subscribe(loPestanyaBarras);
            }
            return lbCreatedDinamicContents;
        }

        /// <summary>
        /// Crear las pestañas de contenido Stocks.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaStocks()
        {
            bool lbCreatedDinamicContents = false;
            // The link goes both ways: Generales observes Stocks, and Stocks observes Generales
            // for series and lot changes.
            ITabMante _oPestanyaStocks = crearPagina(tpStocks, typeof(ArticulosPaginaStocks));
            lbCreatedDinamicContents = true;
            ArticulosPaginaStocks loPestanyaStocks = (ArticulosPaginaStocks)_oPestanyaStocks;
            //SUSCRIPCIÓN
            ITabMante _oContenedorPredecesor = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabGenerales", out _oContenedorPredecesor))
            {
                ArticulosPaginaGeneralGenerales loPestanyaGenerales = (ArticulosPaginaGeneralGenerales)_oContenedorPredecesor;
                loPestanyaStocks.Subscribe(loPestanyaGenerales);
                loPestanyaGenerales.Subscribe((IObserver<CambioArtSeries>)loPestanyaStocks);
                loPestanyaGenerales.Subscribe((IObserver<CambioArtLotes>)loPestanyaStocks);
            }
            return lbCreatedDinamicContents;
        }

        /// <summary>
        /// tpEscandallos => se suscriben estas pestañas (formularios) con CambioOpcArtTrazaEsca
        /// </summary>
        private bool creacionDinamicaContenidoPaginaEscandallo()
        {
            bool lbCreatedDinamicContents = false;
            // The Subscribe call compiles without a cast, so the page observes exactly one of the
            // four event types the form publishes. A second one would make the call ambiguous.
            ITabMante _oPestanyaEscandallo = crearPagina(tpEscandallos, typeof(ArticulosPaginaEscandallo));
            lbCreatedDinamicContents = true;
            ArticulosPaginaEscandallo loPestanyaEscandallo = (ArticulosPaginaEscandallo)_oPestanyaEscandallo;
            this.Subscribe(loPestanyaEscandallo);
            return lbCreatedDinamicContents;
        }
        /// <summary>
        /// Crear las pestañas de contenido de los AddOn - Trazabilidad (Lotes o Series)
        /// (se suscriben estas pestañas (formularios) con CambioArtPeso-Avanzadas)
        /// </summary>
        private bool creacionDinamicaContenidoPaginaAddonsTrazabilidad()
        {
            bool lbCreatedDinamicContents = false;
            // Avanzadas notifies the traceability page when Avanzadas already exists. Otherwise
            // the link is made when Avanzadas is created.
            ITabMante _oPestanyaAddonsLotes = crearPagina(tabModulosTrazabilidad, typeof(ArticulosPaginaModulosTraza));
            lbCreatedDinamicContents = true;
            ArticulosPaginaModulosTraza loPestanyaAddonsTrazabilidad = (ArticulosPaginaModulosTraza)_oPestanyaAddonsLotes;
            // SUSCRIPCIÓN- tabOpcionesLotes
            ITabMante _oContenedorPredecesor = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabAvanzadas", out _oContenedorPredecesor))
            {
                ArticulosPaginaGeneralAvanzadas loPestanyaAvanzadas = (ArticulosPaginaGeneralAvanzadas)_oContenedorPredecesor;
                loPestanyaAvanzadas.Subscribe(loPestanyaAddonsTrazabilidad);
            }
            return lbCreatedDinamicContents;
        }

        /// <summary>
        /// Crear las pestañas de contenido de los AddOn - Tallas y Colores
        /// </summary>
        private bool creacionDinamicaContenidoPaginaAddonsTalCol()
        {
            bool lbCreatedDinamicContents = false;
            // The tab is enabled before the page is built. The sizes-and-colors page then notifies
            // Precios if that page exists.
            tabModulosTyC.Enabled = true;
            ITabMante _oPestanyaAddonsTalCol = crearPagina(tabModulosTyC, typeof(ArticulosPaginaModulosTyC));
            lbCreatedDinamicContents = true;
            ArticulosPaginaModulosTyC loPestanyaAddonsTalCol = (ArticulosPaginaModulosTyC)_oPestanyaAddonsTalCol;
            //SUSCRIPCIÓN
            ITabMante _oContenedorPredecesor = null;
            if (_dicPaginasCargaDinamica.TryGetValue("tabPrecios", out _oContenedorPredecesor))
            {
                ArticulosPaginaTarifasPrecios loPestanyaPrecios = (ArticulosPaginaTarifasPrecios)_oContenedorPredecesor;
                loPestanyaAddonsTalCol.Subscribe(loPestanyaPrecios);
            }
            return lbCreatedDinamicContents;
        }
        #endregion

        #region "Cargar el contenido dinámico de las páginas"

        /// <summary>
        /// Binds the innermost visible page. For General, Tarifas and Módulos that is the selected
        /// tab of the nested control, and for the other pages it is the page itself. With no module
        /// tabs, nothing is bound.
        /// </summary>
        private void cargaDinamicaContenidoPagina()
        {
            switch (this.ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    bindingPagina(this.ewtcGeneral.SelectedTab);
                    break;
                case "tpTarifas":
                    bindingPagina(this.ewtcTarifas.SelectedTab);
                    break;
                case "tpModulos":
                    if (this.ewtcModulos.TabPages.Count <= 0) { break; }
                    bindingPagina(this.ewtcModulos.SelectedTab);
                    break;
                default:
                    bindingPagina(this.ewtcPaginas.SelectedTab);
                    break;
            }
        }
        #endregion

        protected override void _Binding()
        {
            // isBinding stays set for the whole pass. During loading, only a record being shown or
            // edited gets past the base binding. After that the module tabs are rebuilt, the
            // visible page is bound, the stamp is refreshed and the escandallos button state is
            // applied again.
            isBinding = true;

            base._Binding();
            if (_lCargandoPantalla && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro
                   && _ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro) { return; }
            /// visiblidat pestaña tallas y colores y series
            visibilidadAddonsArticulo();

            switch (this.ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    bindingPagina(this.ewtcGeneral.SelectedTab);
                    break;
                case "tpTarifas":
                    bindingPagina(this.ewtcTarifas.SelectedTab);
                    break;
                case "tpModulos":
                    if (this.ewtcModulos.TabPages.Count <= 0) { break; }
                    bindingPagina(this.ewtcModulos.SelectedTab);
                    break;
                default:
                    bindingPagina(this.ewtcPaginas.SelectedTab);
                    break;
            }
            /// gestióna visibilidad del sello de baja
            mostrarBaja();
            /// Gestiona habilitar/deshabilitar de pestaña de escandallos
            bloquearBotonEscandallos(!_Articulo._Con_TallasyColores && !_Articulo._Suplidos);

            isBinding = false;
        }

        /// <summary>
        /// Gestiona visibilidad de los Addon's.
        /// (ArticulosPaginaModulosTyC) Tallas y colores->obecto Talla entidad Articulo ->prpiedad TallasColores
        /// (FrmModuloLotes) Addons Trazabilidad ->obecto Traza entidad Articulo ->prpiedad ConLotes
        /// </summary>
        private void visibilidadAddonsArticulo()
        {
            // Each tab is removed first and added only when the article needs it, so it never
            // appears twice and, when present, sits after the other module tabs. When the global
            // option is off, nothing is touched and the state left by constructorCnfTabs remains.
            if (_lColor)
            {
                if (ewtcModulos.TabPages.Contains(tabModulosTyC))
                {
                    ewtcModulos.TabPages.Remove(tabModulosTyC);
                }
                if (_Articulo._Con_TallasyColores)
                {
                    ewtcModulos.TabPages.Add(tabModulosTyC);
                }
            }

            if (_oLotesConfig != null && _oLotesConfig._ModuloLotes)
            {
                if (ewtcModulos.TabPages.Contains(tabModulosTrazabilidad))
                {
                    ewtcModulos.TabPages.Remove(tabModulosTrazabilidad);
                }
                //Según las nuevas especificaciones si está escandallado y tiene el check lindesglose activo, el addon estará visible
                if (_Articulo._Con_Lotes())
                {
                    ewtcModulos.TabPages.Add(tabModulosTrazabilidad);
                }
            }
        }

        /// <summary>
        /// Prerarar pantalla para busqueda de registro por código introducido manual
        /// </summary>
        private void prepararPantallaBuscarRegistro()
        {
            // Makes the name box writable and enabled so a name can be typed as a search.
            // Observers of CambioModoBusquedaArticulo, among them the Generales page, are then
            // told in subscription order.
            ewtextboxNombre.ReadOnly = false;
            ewtextboxNombre.Enabled = true;
            _lisObservadoresCambioModoBusquedaArticulo.ForEach(loEle => loEle.OnNext(new CambioModoBusquedaArticulo(this)));
        }

        #region Cosas de buscar por nombre
        /// <summary>
        /// Loads the article where tcField equals tcValue, or chooses from tdtSeleccionar when it
        /// is given. No rows leave the record unchanged, one row loads it directly, and two or more
        /// open a selection dialog over the Codigo column. Cancelling the dialog or picking a blank
        /// code also leaves the record unchanged; loading means setting _Codigo and calling _Load
        /// on the entity.
        /// </summary>
        private void seleccionarRegistre(string tcField, object tcValue, string tcCaption = "", DataTable tdtSeleccionar = null)
        {
            string rcArticulo = "";
            bool lbCaptions = (!string.IsNullOrWhiteSpace(tcCaption));
            int lnRows = 0;
            // Para que no haya problema con sql injection
            _Vista vista = new _Vista("GESTION", "ARTICULO");
            DataTable tdt;
            if (tdtSeleccionar != null)
            {
                tdt = tdtSeleccionar;
            }
            else
            {
                // With a caption, the searched field becomes a third column, which is why
                // Columns[2] is captioned below. Without a caption, only Codigo and Nombre are
                // queried.
                vista._Fields = "Codigo, Nombre";
                if (lbCaptions)
                    vista._Fields += ", " + tcField;

                vista._Requery(new Dictionary<string, object> {{tcField, tcValue}});
                tdt = vista._DataTable;
            }

            // A table passed in by a caller together with a caption needs at least three columns
            // for this line.
            if (lbCaptions)
                tdt.Columns[2].Caption = tcCaption;

            lnRows = tdt.Rows.Count;
            if (lnRows > 1)
            {
                brinoria.formul.Forms.Seleccionar loForm = new brinoria.formul.Forms.Seleccionar();
                loForm._CampoSeleccion = "Codigo";
                loForm._DataTable = tdt;
                loForm._Titulo = "Seleccionar artículo";
                loForm._ShowDialog();
                if (loForm.DialogResult == DialogResult.OK)
                {
                    rcArticulo = loForm._DataRowSelect["Codigo"].ToString();
                    if (!String.IsNullOrWhiteSpace(rcArticulo))
                    {
                        _ewMante._Codigo = rcArticulo;
                        _ewMante._Load();
                    }
                }
            }
            else if (lnRows == 1)
            {
                rcArticulo = Convert.ToString(tdt.Rows[0]["Codigo"]);
                if (!String.IsNullOrWhiteSpace(rcArticulo))
                {
                    _ewMante._Codigo = rcArticulo;
                    _ewMante._Load();
                }
            }
        }
        #endregion

        /// <summary>
        /// Attached to the name box's Leave. While a new record is being entered, whatever was
        /// typed but not searched is wiped when focus leaves. Senders other than ewdate are handled
        /// as ewtextbox.
        /// </summary>
        private void txtControlBusqueda_Leave(object sender, EventArgs e)
        {
            if (_Articulo._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                if (sender is ewdate)
                {
                    ((ewdate)sender).Text = "";
                }
                else
                {
                    ((ewtextbox)sender).Text = "";
                }
            }
        }

        #region Menú Listados
        /// <summary>
        /// Builds the Listados submenu. Each listing item presets the article filter to the current
        /// code as a single value.
        /// </summary>
        private void prepararMenuListados(ewobj.ewcontextmenustrip ltsmiProcesos)
        {
            // SUBMENU DE LISTADOS
            var tsmiListados = new System.Windows.Forms.ToolStripMenuItem("Listados");
            tsmiListados.Name = "listados";
            tsmiListados.Visible = true;
            //Detalle de stock

            var tsmiDetalleStock = new System.Windows.Forms.ToolStripMenuItem("Detalle de stock");
            tsmiDetalleStock.Name = "detalledestock";
            tsmiDetalleStock.Click += new EventHandler(this.opcMenuDetalleStock_Click);
            // Detalle de stock is added hidden, and its click handler has an empty body.
            tsmiDetalleStock.Visible = false;
            //Albaranes de producción... Si es H se quita el listado, por esto del turno continuo (no hay albaranes de producción)
            var tsmiAlbaranesProduccion = new System.Windows.Forms.ToolStripMenuItem("Albaranes de producción");
            tsmiAlbaranesProduccion.Name = "albaranesdeproduccion";
            tsmiAlbaranesProduccion.Click += new EventHandler(this.opcMenuAlbaranesProduccion_Click);
            // Production delivery notes are shown only outside Torbetro, in Sage 50, with the
            // WL_PROTRAN option on.
            tsmiAlbaranesProduccion.Visible = !_Torbetro && (_Sage50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_PROTRAN")));
            //Pedidos pendientes de servir
            var tsmiPedidosPendientes = new System.Windows.Forms.ToolStripMenuItem("Pedidos pendientes de servir");
            tsmiPedidosPendientes.Name = "pendientesdeservir";
            tsmiPedidosPendientes.Click += new EventHandler(this.opcMenuPendientesDeServir_Click);
            tsmiPedidosPendientes.Visible = true;
            //Pedidos pendientes de recibir
            var tsmiPedidosPendientesRecibir = new System.Windows.Forms.ToolStripMenuItem("Pedidos pendientes de recibir");
            tsmiPedidosPendientesRecibir.Name = "pendientesderecibir";
            tsmiPedidosPendientesRecibir.Click += new EventHandler(this.opcMenuPedidosPendientesRecibir_Click);
            // Hidden in _Torbetro.
            tsmiPedidosPendientesRecibir.Visible = !_Torbetro;
            // Cuenta corrient de stock
            var tsmiCtaCorrentStock= new System.Windows.Forms.ToolStripMenuItem("Movimientos stock");
            tsmiCtaCorrentStock.Name = "cuentacorriente";
            tsmiCtaCorrentStock.Click += new EventHandler(this.opcMenuCuentaCorriente_Click);
            tsmiCtaCorrentStock.Visible = true;
            // Construye menu listados ================================
            tsmiListados.DropDownItems.Add(tsmiDetalleStock);
            tsmiListados.DropDownItems.Add(tsmiAlbaranesProduccion);
            tsmiListados.DropDownItems.Add(tsmiPedidosPendientes);
            tsmiListados.DropDownItems.Add(tsmiPedidosPendientesRecibir);
            tsmiListados.DropDownItems.Add(tsmiCtaCorrentStock);
            ltsmiProcesos.Items.Add(tsmiListados);
        }
        #endregion

        #region Menú Estadísticas
        /// <summary>
        /// One item, which opens frmEstadisticaArticulo for the current code.
        /// </summary>
        private void prepararMenuEstadisticas(ewobj.ewcontextmenustrip ltsmiProcesos)
        {
            // SUBMENU ESTADISTICAS.
            var tsmiEstadisticas = new System.Windows.Forms.ToolStripMenuItem("Estadísticas");
            tsmiEstadisticas.Name = "estadisticas";
            tsmiEstadisticas.Visible = true;
            //Estadisticas
            var ItemEstadisticaDeVentas = new System.Windows.Forms.ToolStripMenuItem("Estadísticas de artículos");
            ItemEstadisticaDeVentas.Name = "estadisticadeventas";
            ItemEstadisticaDeVentas.Click += new EventHandler(this.opcMenuEstadisticaDeVentas_Click);
            ItemEstadisticaDeVentas.Visible = true;

            // Construye menu estadisticas ========================
            tsmiEstadisticas.DropDownItems.Add(ItemEstadisticaDeVentas);
            ltsmiProcesos.Items.Add(tsmiEstadisticas);
        }
        #endregion

        #region Menú Escandallos
        /// <summary>
        /// The submenu and all of its items are hidden in _Torbetro. Consulta de tarifas is added
        /// hidden and without a click handler.
        /// </summary>
        private void prepararMenuEscandallos(ewobj.ewcontextmenustrip ltsmiProcesos)
        {
            // SUBMENÚ ESCANDALLOS
            var tsmiEscandallos = new System.Windows.Forms.ToolStripMenuItem("Escandallos");
            tsmiEscandallos.Name = "escandallos";
            tsmiEscandallos.Visible = _Torbetro ? false : true;

            // Item Árbol de escandallos
            var ItemArbolEscandallosArticulo = new System.Windows.Forms.ToolStripMenuItem("Árbol de escandallo");
            ItemArbolEscandallosArticulo.Name = "arbolescandallosarticulo";
            ItemArbolEscandallosArticulo.Click += new EventHandler(this.opcMenuArbolEscandallo_Click);
            ItemArbolEscandallosArticulo.Visible = _Torbetro ? false : true;

            // Item Actualizar Coste de artículo
            var ItemActualizarCosteArticulo = new System.Windows.Forms.ToolStripMenuItem("Actualizar coste del artículo");
            ItemActualizarCosteArticulo.Name = "actualizarcostedelarticulo";
            ItemActualizarCosteArticulo.Click += new EventHandler(this.opcMenuActualizarCosteArticulo_Click);
            ItemActualizarCosteArticulo.Visible = _Torbetro ? false : true;
            
            // Item Actualizar Coste de los artículos
            var ItemActualizarCosteArticulos = new System.Windows.Forms.ToolStripMenuItem("Actualizar coste de todos los artículos escandallados");
            ItemActualizarCosteArticulos.Name = "actualizarcostedelosarticuloscomponentes";
            ItemActualizarCosteArticulos.Click += new EventHandler(this.opcMenuActualizarCosteArticuloComponentes_Click);
            ItemActualizarCosteArticulos.Visible = _Torbetro ? false : true;
            
            // Item Actualizar venta de artículos
            var ItemActualizarVentasArticulo = new System.Windows.Forms.ToolStripMenuItem("Actualizar PVP de los componentes dentro del escandallo");
            ItemActualizarVentasArticulo.Name = "actualizarventasdelarticulo";
            ItemActualizarVentasArticulo.Click += new EventHandler(this.opcMenuActualizarVentasArticulo_Click);
            ItemActualizarVentasArticulo.Visible = _Torbetro ? false : true;
            
            
            // Item Actualizar venta de artículos
            var ItemActualizarVentasArticulos = new System.Windows.Forms.ToolStripMenuItem("Actualizar PVP de los componentes dentro del escandallo para todos los artículos");
            ItemActualizarVentasArticulos.Name = "actualizarventasdelosarticuloscomponentes";
            ItemActualizarVentasArticulos.Click += new EventHandler(this.opcMenuActualizarVentasArticulosComponentes_Click);
            ItemActualizarVentasArticulos.Visible = _Torbetro ? false : true;
            
            // Item Consulta de tarifas
            var ItemConsultaTarifas = new System.Windows.Forms.ToolStripMenuItem("Consulta de tarifas");
            ItemConsultaTarifas.Name = "consultadetarifas";
            ItemConsultaTarifas.Visible = false;

            
            // Construye menu de escandallos ======================
            tsmiEscandallos.DropDownItems.Add(ItemArbolEscandallosArticulo);
            tsmiEscandallos.DropDownItems.Add(ItemActualizarCosteArticulo);
            tsmiEscandallos.DropDownItems.Add(ItemActualizarCosteArticulos);
            tsmiEscandallos.DropDownItems.Add(ItemActualizarVentasArticulo);
            tsmiEscandallos.DropDownItems.Add(ItemActualizarVentasArticulos);
            tsmiEscandallos.DropDownItems.Add(ItemConsultaTarifas);
            ltsmiProcesos.Items.Add(tsmiEscandallos);
        }
        #endregion

        #region Menú Costes
        /// <summary>
        /// Últimos precios de compra and P.M. Compra are hidden in _Torbetro; the other two items
        /// show in every mode.
        /// </summary>
        private void prepararMenuCostes(ewobj.ewcontextmenustrip ltsmiProcesos)
        {
            // SUBMENÚ COSTES
            var tsmiCostes = new System.Windows.Forms.ToolStripMenuItem("Costes");
            tsmiCostes.Name = "costes";
            tsmiCostes.Visible = true;
            //Últimos precios de compra
            var ItemUltimosPreciosDeCompra = new System.Windows.Forms.ToolStripMenuItem("Últimos precios de compra");
            ItemUltimosPreciosDeCompra.Name = "ultimospreciosdecompra";
            ItemUltimosPreciosDeCompra.Click += new EventHandler(this.opcMenuUltimosPreciosDeCompra_Click);
            ItemUltimosPreciosDeCompra.Visible = _Torbetro ? false : true;
            //P.M. Stock por almacen
            var ItemPmsPorAlmacen = new System.Windows.Forms.ToolStripMenuItem("P.M. Stock por almacén");
            ItemPmsPorAlmacen.Name = "pmsporalmacen";
            ItemPmsPorAlmacen.Click += new EventHandler(this.opcMenuPmsPorAlmacen_Click);
            ItemPmsPorAlmacen.Visible = true;
            //P.M. Compra por almacén
            var ItemPmcPorAlmacen = new System.Windows.Forms.ToolStripMenuItem("P.M. Compra por almacén");
            ItemPmcPorAlmacen.Name = "pmcporalmacen";
            ItemPmcPorAlmacen.Click += new EventHandler(this.opcMenuPmcPorAlmacen_Click);
            ItemPmcPorAlmacen.Visible = _Torbetro ? false : true;
            //Recalculo último coste
            var ItemRecUltimoCoste = new System.Windows.Forms.ToolStripMenuItem("Recálculo último coste");
            ItemRecUltimoCoste.Name = "recultimocoste";
            ItemRecUltimoCoste.Click += new EventHandler(this.opcMenuRecUltimoCoste_Click);
            ItemRecUltimoCoste.Visible = true;
            // Construye menu costes ==============================
            tsmiCostes.DropDownItems.Add(ItemUltimosPreciosDeCompra);
            tsmiCostes.DropDownItems.Add(ItemPmsPorAlmacen);
            tsmiCostes.DropDownItems.Add(ItemPmcPorAlmacen);
            tsmiCostes.DropDownItems.Add(ItemRecUltimoCoste);
            ltsmiProcesos.Items.Add(tsmiCostes);
        }
        #endregion

        #region MenuCostesPreciosClick
        /// <summary>
        /// Needs a loaded code. The supplier passed on is the one of the first supplier reference,
        /// or an empty string when the article has no references.
        /// </summary>
        void opcMenuUltimosPreciosDeCompra_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(_Articulo._Codigo))
            {
                _MessageBox("Debe seleccionar un artículo primero", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else
            {
                String lcProveedorFami = "";
                if (_Articulo._Referencias._Items.Count > 0)
                {
                    lcProveedorFami = _Articulo._Referencias._Items[0]._Proveedor;
                }
                _Articulo._Show_Ultimos_Precios(lcProveedorFami);
            }
        }

        /// <summary>
        /// Both average-cost windows use frmCostesAlmacenes: 0 here and 1 in the next handler
        /// select the calculation, passed both to the constructor and to _TipoCalculo. The combo is
        /// hidden, so the window stays on this article's trimmed code.
        /// </summary>
        void opcMenuPmsPorAlmacen_Click(object sender, EventArgs e)
        {
            frmCostesAlmacenes _frmPmsPorAlmacen = new frmCostesAlmacenes(0);
            _frmPmsPorAlmacen._Articulo = this._ewMante._Codigo.Trim();
            _frmPmsPorAlmacen._TipoCalculo = 0;
            _frmPmsPorAlmacen._MostrarCombo = false;
            _frmPmsPorAlmacen._ShowDialog();
        }

        void opcMenuPmcPorAlmacen_Click(object sender, EventArgs e)
        {
            frmCostesAlmacenes _frmPmcPorAlmacen = new frmCostesAlmacenes(1);
            _frmPmcPorAlmacen._Articulo = this._ewMante._Codigo.Trim();
            _frmPmcPorAlmacen._TipoCalculo = 1;
            _frmPmcPorAlmacen._MostrarCombo = false;
            _frmPmcPorAlmacen._ShowDialog();
        }

        /// <summary>
        /// Opens the REC_ULTCOS listing filtered to this one article and waits for it to close. The
        /// article is then reloaded so the form shows the values as stored after the listing.
        /// </summary>
        void opcMenuRecUltimoCoste_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(_Articulo._Codigo))
            {
                _MessageBox("Debe seleccionar un artículo primero", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else
            {
                var lfRecUltCos = new brinoria.formul.Forms.FormListado("REC_ULTCOS");
                ConfiguradorFiltroVisual loVisual = new ConfiguradorFiltroVisual();
                loVisual._Unico = _ewMante._Codigo.Trim();
                ((brinoria.interficies.IEwFiltro)lfRecUltCos._Filtros["txtArticuloDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(loVisual);
                lfRecUltCos.ShowDialog();
                _Articulo._Load();
            }
        }
        #endregion

        #region MenuListadosClick
        /// <summary>
        /// Reached through _Grafica_Ventas. The chart button runs COM_ART preset to this article by
        /// simulating a click; the purchases handler below does the same with COM_ARTC.
        /// </summary>
        void opcMenuGraficaDeVentas_Click(object sender, EventArgs e)
        {
            var tbtLiquiditat = new brinoria.botones.Clases.btGraficas("COM_ART", false, null);
            ConfiguradorFiltroVisual loVisual = new ConfiguradorFiltroVisual();
            loVisual._Unico = _ewMante._Codigo.Trim();
            tbtLiquiditat._DefaultValues.Add("txtArticuloDesdeHasta", loVisual);
            tbtLiquiditat.PerformClick();
        }

        void opcMenuGraficaDeCompras_Click(object sender, EventArgs e)
        {
            var tbtLiquiditat = new brinoria.botones.Clases.btGraficas("COM_ARTC", false, null);
            ConfiguradorFiltroVisual loVisual = new ConfiguradorFiltroVisual();
            loVisual._Unico = _ewMante._Codigo.Trim();
            tbtLiquiditat._DefaultValues.Add("txtArticuloDesdeHasta", loVisual);
            tbtLiquiditat.PerformClick();
        }

        void opcMenuEstadisticaDeVentas_Click(object sender, EventArgs e)
        {
            brinoria.formul.Forms.frmEstadisticaArticulo _frmEstaArticulo = new brinoria.formul.Forms.frmEstadisticaArticulo();
            _frmEstaArticulo._Articulo = this._ewMante._Codigo.Trim();
            _frmEstaArticulo._ShowDialog();
        }

        /// <summary>
        /// Runs the PEN_SERV listing with the article filter preset to this code. The next two
        /// handlers do the same for PEN_RECI and CTA_CORR, and the production handler does it for
        /// LPROD.
        /// </summary>
        void opcMenuPendientesDeServir_Click(object sender, EventArgs e)
        {
            brinoria.botones.Clases.btListados listado = new brinoria.botones.Clases.btListados();
            listado._NombreListado = "PEN_SERV";

            ConfiguradorFiltroVisual loVisual = new ConfiguradorFiltroVisual();
            loVisual._Unico = _ewMante._Codigo.Trim();
            listado._DefaultValues.Add("txtArticuloDesdeHasta", loVisual);

            listado.PerformClick();
        }

        void opcMenuPedidosPendientesRecibir_Click(object sender, EventArgs e)
        {
            brinoria.botones.Clases.btListados listado = new brinoria.botones.Clases.btListados();
            listado._NombreListado = "PEN_RECI";

            ConfiguradorFiltroVisual loVisual = new ConfiguradorFiltroVisual();
            loVisual._Unico = _ewMante._Codigo.Trim();
            listado._DefaultValues.Add("txtArticuloDesdeHasta", loVisual);

            listado.PerformClick();
        }
        void opcMenuCuentaCorriente_Click(object sender, EventArgs e)
        {
            brinoria.botones.Clases.btListados listado = new brinoria.botones.Clases.btListados();
            listado._NombreListado = "CTA_CORR";

            ConfiguradorFiltroVisual loVisual = new ConfiguradorFiltroVisual();
            loVisual._Unico = _ewMante._Codigo.Trim();
            listado._DefaultValues.Add("txtArticuloDesdeHasta", loVisual);

            listado.PerformClick();
           
        }

        #endregion

        #region Menú Exportar a Word

        /// <summary>
        /// Sends the trimmed observation text to FUNCTIONS.ExportarTextoAWord.
        /// </summary>
        void opcMenuExportarWord_Click(object sender, EventArgs e)
        {
            FUNCTIONS.ExportarTextoAWord(_Articulo._Observacion.Trim());
        }
        #endregion

        #region Menú DuplicarArticulos
        /// <summary>
        /// Duplication requires a stored article, so a new record is refused, as is an empty code.
        /// Setting this.DialogResult back to None keeps a modally shown form open after the
        /// message.
        /// </summary>
        void opcMenuDuplicarArticulo_Click(object sender, EventArgs e)
        {
            if (_Articulo._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                FUNCTIONS._MessageBox("El código del artículo origen no existe. Para poder duplicar un artículo debe existir el artículo origen", "Duplicar artículos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }
            else if (String.IsNullOrWhiteSpace(_Articulo._Codigo))
            {
                _MessageBox("Debe seleccionar un artículo primero", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else
            {
                // frmDuplicarMante makes the copy. A Yes result from that dialog means success,
                // and lcNewCodigo then holds the new code.
                brinoria.formul.Forms.frmDuplicarMante loFrmDuplicarArticulo = new brinoria.formul.Forms.frmDuplicarMante(_ewMante, "Artículo", typeof(txtArticulo), _Articulo._Codigo, false);
                loFrmDuplicarArticulo._ShowDialog();

                if (System.Windows.Forms.DialogResult.Yes == loFrmDuplicarArticulo.DialogResult)
                {
                    String _lcMensaje = "Se ha creado el artículo " + loFrmDuplicarArticulo.lcNewCodigo + ".";
                    // Without the WL_LISTASPREVM option, or when the form has no browser tab, the
                    // user is asked whether to open the copy. Otherwise the copy is selected in
                    // the browser tab without asking.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || this._BrowserTabMante == null)
                    {
                        _lcMensaje += Environment.NewLine + "¿Desea ver el artículo duplicado? ";
                        this.DialogResult = FUNCTIONS._MessageBox(_lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true);
                        if (this.DialogResult == DialogResult.Yes)
                        {
                            // A new instance of the same entity type opens the copy in its own
                            // window, and the screen name is copied over when the new instance has
                            // none. This form also moves to the new code and refreshes before that
                            // window is shown.
                            var Local_Articulo = (brinoria.ewbase.ewMante)Activator.CreateInstance(_ewMante.GetType());
                            if (String.IsNullOrWhiteSpace(Local_Articulo._Pantalla) && String.IsNullOrWhiteSpace(_ewMante._Pantalla)==false)
                            {
                                Local_Articulo._Pantalla = _ewMante._Pantalla;
                            }
                            Local_Articulo._Codigo = loFrmDuplicarArticulo.lcNewCodigo;
                            _Articulo._Codigo = loFrmDuplicarArticulo.lcNewCodigo;
                            _Refresh();
                            Local_Articulo._Show();
                        }
                    }
                    else
                    {
                        _Articulo._Codigo = loFrmDuplicarArticulo.lcNewCodigo;
                        _BrowserTabMante._SeleccionarLinea(_Articulo._Codigo);
                    }
                }
                else
                {
                    String _lcMensaje = "No se ha podido ejecutar la duplicación.";
                    // The dialog's own error text replaces the generic message when it has one.
                    if (!String.IsNullOrWhiteSpace(loFrmDuplicarArticulo.lcMsgError))
                    {
                        _lcMensaje = loFrmDuplicarArticulo.lcMsgError;
                    }
                    this.DialogResult = FUNCTIONS._MessageBox(_lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true);
                    this.DialogResult = DialogResult.None;
                }
            }
        }
        #endregion

        #region Menú Detalle de Stock
        /// <summary>
        /// Empty; the Detalle de stock item that uses it is added hidden.
        /// </summary>
        void opcMenuDetalleStock_Click(object sender, EventArgs e)
        {
            
        }
        #endregion

        #region MenúAlbaranesProduccón
        void opcMenuAlbaranesProduccion_Click(object sender, EventArgs e)
        {
            brinoria.botones.Clases.btListados listado = new brinoria.botones.Clases.btListados();
            listado._NombreListado = "LPROD";

            ConfiguradorFiltroVisual loVisual = new ConfiguradorFiltroVisual();
            loVisual._Unico = _ewMante._Codigo.Trim();
            listado._DefaultValues.Add("txtArticuloDesdeHasta", loVisual);

            listado.PerformClick();
        }
        #endregion

        #region Menú Escandallos
        #region Menú Árbol de escandallo
        /// <summary>
        /// Needs at least one escandallo row; otherwise a message is shown and nothing else
        /// happens. The tree window receives the article code.
        /// </summary>
        void opcMenuArbolEscandallo_Click(object sender, EventArgs e)
        {
            if (((Articulo)this._Articulo)._Escandallos._Items.Count == 0)
            {
                _MessageBox("Este artículo no tiene escandallo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else
            {
                frmArbolEscandallos loForm = new frmArbolEscandallos();
                loForm._ArticuloEscandallo = this._Articulo._Codigo;
                loForm._Show();
            }
        }
        #endregion
        #region Menú Actualizar CosteArticulo
        /// <summary>
        /// Recomputes the article's cost from its components and saves it. Components that have
        /// their own escandallo are updated first through ActualizarCosteEscandalloRecursivo,
        /// deepest level first.
        /// </summary>
        void opcMenuActualizarCosteArticulo_Click(object sender, EventArgs e)
        {
            if (((Articulo)this._Articulo)._Escandallos._Items.Count == 0)
            {
                _MessageBox("Este artículo no tiene escandallo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            Articulo loArticulo = (Articulo)this._ewMante;
            if (DialogResult.Yes == _MessageBox("¿Desea modificar el coste del artículo con escandallo ?", "Actualizar Costes", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // Primero actualizamos las filas que a su vez sean escandallos
                foreach (Articulo.Escandallos.Escandallo item in loArticulo._Escandallos._Items)
                {
                    this.ActualizarCosteEscandalloRecursivo(item._Componente);
                }
                decimal lnCosteTotal = new decimal();
                // The total skips rows flagged _Noactcostp and adds Coste × Unidades for the rest.
                // For example, rows of 2 × 3.50 and 1 × 4.00 give 11.00.
                lnCosteTotal = loArticulo._Escandallos._Items.ToList().Select(ldRow => { return (!ldRow._Noactcostp) ? ldRow._Coste * ldRow._Unidades : 0; } ).Sum();

                decimal lnCoste;
                // With the weight option on, an article sold by weight with _Peso > 0 and a
                // positive total gets a cost per weight unit: 11.00 / 2.5 = 4.40. Otherwise the
                // cost is the total itself, so no division by a zero weight can occur.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) && loArticulo._Con_Peso && loArticulo._Peso > 0 && lnCosteTotal > 0)
                {
                    lnCoste = lnCosteTotal / loArticulo._Peso;
                }
                else
                {
                    lnCoste = lnCosteTotal;
                }
                // The same cost goes to _UltimoCoste and to every row's _Costerec. The article is
                // then saved and the form reloads the record.
                loArticulo._UltimoCoste = lnCoste;
                foreach (Articulo.Escandallos.Escandallo escanActual in loArticulo._Escandallos._Items)
                {
                    escanActual._Costerec = lnCoste;
                }
                loArticulo._Save();
                _ewMante._Refresh();
            }
        }
        #endregion
        #region Menú Actualizar Coste de los componentes
        /// <summary>
        /// Repeats the single-article cost update for every article found in the escandallo table,
        /// with a progress window. The opening check looks only at the current article; the update
        /// then covers all of them.
        /// </summary>
        void opcMenuActualizarCosteArticuloComponentes_Click(object sender, EventArgs e)
        {
            if (((Articulo)this._Articulo)._Escandallos._Items.Count == 0)
            {
                _MessageBox("Este artículo no tiene escandallo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (DialogResult.Yes == _MessageBox("Se procederá a actualizar el coste de los artículos con escandallo. ¿Desea continuar?", "Actualizar Costes", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                //PRIMERO OBTENEMOS LA LISTA DE ARTICULOS QUE TENGAN ESCANDALLO
                System.Data.DataTable ldtArticulosConEscandallo = new System.Data.DataTable();
                // DISTINCT returns each parent article once, however many escandallo rows it has.
                DB.SQLExec("SELECT DISTINCT articulo FROM " + DB.SQLDatabase("gestion", "escandal"), ref ldtArticulosConEscandallo, 0, false);

                brinoria.formul.Forms.frmProgreso loProgress = new brinoria.formul.Forms.frmProgreso();
                loProgress._CaptionProgreso = "Actualizando coste de los artículos con escandallo";
                loProgress._SoloBarraProgreso = false;
                loProgress._ValorMaximo = ldtArticulosConEscandallo.Rows.Count;
                loProgress.Visible = true;

                // In integer arithmetic valorCondicion is 100 / 100 = 1, and aux stays 0. The test
                // below therefore holds for every row, and each article is followed by a 60 ms
                // pause.
                const int valorCondicion = 100 / 100;
                int aux = 0;
                foreach (DataRow ldRow in ldtArticulosConEscandallo.Rows)
                {
                    // Each article is loaded fresh by its code. The recursion, the formula and the
                    // save match the single-article handler.
                    Articulo loArticulo = new Articulo(ldRow.Field<String>("articulo"));
                    //Cargamos los escandallos del artículo
                    Articulo.Escandallos loEscandallosCol = loArticulo._Escandallos;

                    // Primero actualizamos las filas que a su vez sean escandallos
                    foreach (Articulo.Escandallos.Escandallo item in loEscandallosCol._Items)
                    {
                        this.ActualizarCosteEscandalloRecursivo(item._Componente);
                    }
                    decimal lnCosteTotal = new decimal();
                    lnCosteTotal = loEscandallosCol._Items.ToList().Select(ldRow1 => { return (!ldRow1._Noactcostp) ? ldRow1._Coste * ldRow1._Unidades : 0; }).Sum();
                    decimal lnCoste = new decimal();
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) && loArticulo._Con_Peso && loArticulo._Peso > 0 && lnCosteTotal > 0)
                    {
                        lnCoste = lnCosteTotal / loArticulo._Peso;
                    }
                    else
                    {
                        lnCoste = lnCosteTotal;
                    }
                    loArticulo._UltimoCoste = lnCoste;
                    foreach (Articulo.Escandallos.Escandallo escanActual in loEscandallosCol._Items)
                    {
                        escanActual._Costerec = lnCoste;
                    }
                    loArticulo._Save();
                    loProgress._PerformStep();

                    if (aux % valorCondicion == 0)
                    {
                        System.Threading.Thread.Sleep(60);
                    }
                }
                // The bar is forced to its maximum and repainted, left on screen for 100 ms, and
                // then closed. The cursor is reset and the current record reloaded so it shows any
                // cost just saved.
                brinoria.objetos.ewprogressbar loProgressBar = loProgress._ewprogressbar;
                if (loProgressBar.Value != loProgressBar.Maximum)
                {
                    loProgressBar.Value = loProgressBar.Maximum;
                }
                loProgressBar.Refresh();
                System.Threading.Thread.Sleep(100);
                loProgress.Close();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                _ewMante._Refresh();
            }
        }

        /// <summary>
        /// Recursive step. An article without escandallo rows is a leaf and is left untouched,
        /// which ends the recursion. An article with rows first updates its own components, then
        /// computes and saves its cost with the same formula as the menu handler.
        /// </summary>
        private void ActualizarCosteEscandalloRecursivo(String tcArticulo)
        {
            Articulo loArticulo = new Articulo(tcArticulo);
            if (loArticulo._Escandallos._Items.Count > 0)
            {
                // Primero actualizamos las filas que a su vez sean escandallos
                foreach (Articulo.Escandallos.Escandallo item in loArticulo._Escandallos._Items)
                {
                    this.ActualizarCosteEscandalloRecursivo(item._Componente);
                }
                decimal lnCosteTotal = new decimal();
                lnCosteTotal = loArticulo._Escandallos._Items.ToList().Select(ldRow => { return (!ldRow._Noactcostp) ? ldRow._Coste * ldRow._Unidades : 0; } ).Sum();

                decimal lnCoste;
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) && loArticulo._Con_Peso && loArticulo._Peso > 0 && lnCosteTotal > 0)
                {
                    lnCoste = lnCosteTotal / loArticulo._Peso;
                }
                else
                {
                    lnCoste = lnCosteTotal;
                }
                loArticulo._UltimoCoste = lnCoste;
                foreach (Articulo.Escandallos.Escandallo escanActual in loArticulo._Escandallos._Items)
                {
                    escanActual._Costerec = lnCoste;
                }
                loArticulo._Save();
            }
        }
        #endregion

        #region Menú Actualizar Venta de componentes en el escandallo (según tarifa)
        /// <summary>
        /// Both conditions must hold: the article has rows and _Desglose is set. clickButton(4)
        /// switches to the page button that bloquearBotonEscandallos also controls, before the
        /// question is asked.
        /// </summary>
        private void opcMenuActualizarVentasArticulo_Click(object sender, EventArgs e)
        {
            if (((Articulo)this._Articulo)._Escandallos._Items.Count == 0)
            {
                _MessageBox("Este artículo no tiene escandallo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!_Articulo._Desglose){
                _MessageBox("No se puede actualizar precio de venta de los componentes del artículo al no tener check desglose activado", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            clickButton(4);
            if (DialogResult.Yes == _MessageBox("¿Desea actualizar el precio de venta de los componentes en función de la tarifa asignada?", "Actualizar Ventas", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // Each row recalculates its price from the assigned tariff in memory. This handler
                // calls no _Save, so the change is stored only when the record itself is saved.
                foreach (Articulo.Escandallos.Escandallo escanActual in _Articulo._Escandallos._Items)
                {
                    escanActual._ActualizarPrecioTarifa();
                }
            }
        }
        #endregion

        #region Menú Actualizar Venta de componentes en los escandallos de todos los artículos (según tarifa)
        /// <summary>
        /// The checks look at the current article, but a confirmed update rewrites the component
        /// prices of every article with escandallo rows. Each of those articles is saved, with a 50
        /// ms pause after each one.
        /// </summary>
        private void opcMenuActualizarVentasArticulosComponentes_Click(object sender, EventArgs e)
        {
            if (((Articulo)this._Articulo)._Escandallos._Items.Count == 0)
            {
                _MessageBox("Este artículo no tiene escandallo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!_Articulo._Desglose){
                _MessageBox("No se puede actualizar precio de venta de los componentes de los artículos al no tener check desglose activado", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (DialogResult.Yes == _MessageBox("¿Desea actualizar el precio de venta de los componentes en función de la tarifa asignada para todos los artículos?", "Actualizar ventas de componentes", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                //PRIMERO OBTENEMOS LA LISTA DE ARTICULOS QUE TENGAN ESCANDALLO
                System.Data.DataTable ldtArticulosConEscandallo = new System.Data.DataTable();
                DB.SQLExec("SELECT DISTINCT articulo FROM " + DB.SQLDatabase("gestion", "escandal"), ref ldtArticulosConEscandallo, 0, false);

                brinoria.formul.Forms.frmProgreso loProgress = new brinoria.formul.Forms.frmProgreso();
                loProgress._CaptionProgreso = "Actualizando precio de venta de los componentes";
                loProgress._SoloBarraProgreso = false;
                loProgress._ValorMaximo = ldtArticulosConEscandallo.Rows.Count;
                loProgress.Visible = true;

                foreach (DataRow ldRow in ldtArticulosConEscandallo.Rows)
                {
                    Articulo loArticulo = new Articulo(ldRow.Field<String>("articulo"));
                    //Cargamos los escandallos del artículo
                    foreach (Articulo.Escandallos.Escandallo item in loArticulo._Escandallos._Items)
                    {
                        item._ActualizarPrecioTarifa();
                    }
                    loArticulo._Save();

                    loProgress._PerformStep();
                    System.Threading.Thread.Sleep(50);
                }
                brinoria.objetos.ewprogressbar loProgressBar = loProgress._ewprogressbar;
                if (loProgressBar.Value != loProgressBar.Maximum)
                {
                    loProgressBar.Value = loProgressBar.Maximum;
                }
                loProgressBar.Refresh();
                System.Threading.Thread.Sleep(100);
                loProgress.Close();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                _ewMante._Refresh();
            }
        }

        #endregion
        #endregion

        #region Menú VerEtiquetas
        /// <summary>
        /// Hands label printing for the loaded article to the entity.
        /// </summary>
        void opcMenuVerEtiquetas_Click(object sender, EventArgs e)
        {
            ((Articulo)this._ewMante)._Show_Etiquetas();
        }
        #endregion

        #region Menú VerInformacionSerie
        /// <summary>
        /// Needs a code and an article that uses series. The series selected on the Stocks page is
        /// passed on when that page exists. An error while reading it is logged, and an empty
        /// selection is used instead.
        /// </summary>
        void opcMenuVerInformacionSerie_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(_Articulo._Codigo))
            {
                _MessageBox("Debe seleccionar un artículo primero", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (!_Articulo._UsaSeries)
            {
                _MessageBox("El artículo no trabaja con series", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else
            {
                String lcSelected = "";
                // Es necesario capturar la serie que esté seleccionada actualmente en la tabla de stocks
                try
                {
                    ITabMante _oContenedorPredecesor = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tpStocks", out _oContenedorPredecesor))
                    {
                        object loRetorno = ((ArticulosPaginaStocks)_oContenedorPredecesor)._ObtenerDato("SerieSeleccionada");
                        if (loRetorno != null)
                            lcSelected = Convert.ToString(loRetorno);
                    }
                }
                catch (Exception err)
                {
                    DB.Registrar_Error(err);
                }
                _Articulo._Show_Extension_Info(lcSelected);
            }
        }
        #endregion

        #region Menú VerInfornacionLotes
        /// <summary>
        /// Same pattern for lots: the article must have _Venlote, and the warehouse selected on the
        /// Stocks page is passed instead of a series.
        /// </summary>
        void opcMenuVerInformacionLotes_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(_Articulo._Codigo))
            {
                _MessageBox("Debe seleccionar un artículo primero", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (!_Articulo._Venlote)
            {
                _MessageBox(String.Format("El artículo no trabaja con {0} ",(_Torbetro ? "partidas" : _cDefLote)), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else
            {
                String lcSelected = "";
                // Es necesario capturar el almacen que esté seleccionado actualmente en la tabla de stocks
                try
                {
                    ITabMante _oContenedorPredecesor = null;
                    // This key is "tpStocks", the page the stock page is created from.
                    if (_dicPaginasCargaDinamica.TryGetValue("tpStocks", out _oContenedorPredecesor))
                    {
                        object loRetorno = ((ArticulosPaginaStocks)_oContenedorPredecesor)._ObtenerDato("AlmacenSeleccionado");
                        if(loRetorno != null) 
                            lcSelected = Convert.ToString(loRetorno);
                    }
                }
                catch (Exception err)
                {
                    DB.Registrar_Error(err);
                }
                _Articulo._Show_Extension_Info(lcSelected);
            }
        }
        #endregion

        #region Eventos de los textbox
        /// <summary>
        /// Entering an empty, editable code box jumps to the first page and its Generales tab.
        /// Clicking the first page button moves focus, so focus is put back on the code box.
        /// </summary>
        private void ewtextboxCodigo_Enter(object sender, EventArgs e)
        {
            brinoria.objetos.ewtextbox txtControlBusqueda = (brinoria.objetos.ewtextbox)sender;
            if (String.IsNullOrWhiteSpace(txtControlBusqueda.Text) && txtControlBusqueda.Enabled && !txtControlBusqueda.ReadOnly)
            {
                seleccionarPrimeraPagina();
                txtControlBusqueda.Focus();
            }
        }

        /// <summary>
        /// Only Return on an empty code box outside _Torbetro generates a code; every other key
        /// passes through untouched.
        /// </summary>
        private void ewtextboxCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            #region Contador Artículos
            //Si quieren utilizar el contador de la empresa, solo pueden si la longitud de artículos es la estandar y no se está en Torbetro
            if (e.KeyCode == Keys.Return && String.IsNullOrWhiteSpace(ewtextboxCodigo.Text) && !_Torbetro)
            {
                String lcCodigoAutO, lcPrefijoArt;
                Int32 lnLenCodigoArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
                int lnValor;
                bool lbHayulraContador = false;
                // With a prefix, the code is the prefix plus the next counter value, left-padded
                // with zeros to fill the field. Prefix "AR", field length 8 and counter 41 give 42
                // and "AR000042".
                lcPrefijoArt = _Empresa._PrefijoArticulo.Trim(); //Coge el prefijo de artículo
                if (!String.IsNullOrWhiteSpace(lcPrefijoArt))
                {
                    // Refuses when the prefix plus the digits would not fit. With prefix "AR",
                    // length 4 and counter 99, the next value is 100, and 2 + 3 = 5 > 4, so no
                    // code is produced.
                    if (lcPrefijoArt.Length + Convert.ToString(_Empresa._ContadorArticulo + 1).Length > lnLenCodigoArticulo)
                    {
                        _MessageBox(string.Format("Ha sido sobrepasada la longitud máxima del artículo ({0}) al intentar crear un código de artículo nuevo utilizando la configuración de prefijo y contador. {1}{1} Si quiere seguir utilizando esta característica de Zallavia para crear artículos nuevos, deberá modificar el prefijo y contador en la configuración de empresa para que la concatenación de ambos no supere la longitud citada.", lnLenCodigoArticulo, Environment.NewLine), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    lnValor = (_Empresa._ContadorArticulo + 1);
                    lcCodigoAutO = String.Format("{0}{1}", lcPrefijoArt, Convert.ToString(lnValor).PadLeft(lnLenCodigoArticulo - lcPrefijoArt.Length, '0')); ;
                    // Codes already in use are skipped by counting upwards. If a candidate no
                    // longer fits, the message is shown, the flag ends the loop, and the box stays
                    // empty.
                    while (!lbHayulraContador && Articulo._ExisteArticulo(lcCodigoAutO))
                    {
                        lnValor++;
                        if ((lcPrefijoArt.Length + Convert.ToString(lnValor).Length <= lnLenCodigoArticulo))
                        {
                            lcCodigoAutO = String.Format("{0}{1}", lcPrefijoArt, Convert.ToString(lnValor).PadLeft(lnLenCodigoArticulo - lcPrefijoArt.Length, '0')); ;
                        }
                        else
                        {
                            _MessageBox(string.Format("Ha sido sobrepasada la longitud máxima del artículo ({0}) al intentar crear un código de artículo nuevo utilizando la configuración de prefijo y contador. {1}{1} Si quiere seguir utilizando esta característica de Zallavia para crear artículos nuevos, deberá modificar el prefijo y contador en la configuración de empresa para que la concatenación de ambos no supere la longitud citada.", lnLenCodigoArticulo, Environment.NewLine), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            lbHayulraContador = true;
                        }
                    }
                    if (!lbHayulraContador)
                    {
                        // The chosen value is kept so _Guardar can advance the company counter to
                        // it.
                        _nContador = lnValor;  //En el formguardar, se grabará en la tabla exp
                        this.ewtextboxCodigo.Text = lcCodigoAutO;
                        return;
                    }
                }
                else //SIN PREFIJO
                {
                    // Without a prefix, the entity supplies the next code and _nContador is not
                    // changed.
                    ewtextboxCodigo.Text = Articulo._ConsultarSiguienteCodigoArticulo();
                }
            }
            #endregion Contador Artículos
        }

        /// <summary>
        /// Runs when the code box loses focus with text in it. It refuses new codes that start with
        /// a space and codes belonging to another record type. Otherwise it loads the typed code,
        /// trying it as a barcode first.
        /// </summary>
        private void ewtextboxCodigo_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ewtextboxCodigo.Text))
            {
                /* No es posible mostrar en el mantenimiento de artículos cuando el primer carácter es un espacio ('tipo' > 1), 
                   en este caso mostrar mensaje y limpiar txtCodigo. */
                if (ewtextboxCodigo.Text.Substring(0, 1) == " " && _Articulo._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    // The typed code is padded to the field length before the existence check. An
                    // existing code with a leading space can still be shown.
                    String lcCodigoArticulo = ewtextboxCodigo.Text.PadRight(this._lnArticulo);
                    if (!Articulo._ExisteArticulo(lcCodigoArticulo))
                    {
                        _MessageBox("No está permitido dar de alta nuevos artículos con espacios en el inicio del código '" + lcCodigoArticulo + "'.",
                                     MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ewtextboxCodigo.Text = "";
                        return;
                    }
                }

                // Tipo is read from the GESTION Articulo row for the typed code. Values 0 and 1
                // pass. Any other positive value is a different kind of record: its eTiposArticulo
                // description is shown and the box is cleared.
                Int32 lnTipo = Convert.ToInt32(DB.SQLValor("Articulo", "Codigo", ewtextboxCodigo.Text, "Tipo", "GESTION"));
                if (lnTipo > 0 && lnTipo != 1)
                {
                    string tcTipo = FUNCTIONS._GetEnumDescription((Articulo.eTiposArticulo)(Enum.Parse(typeof(Articulo.eTiposArticulo), Convert.ToString(lnTipo))));
                    _MessageBox("El código introducido pertenece a " + tcTipo + "." + Environment.NewLine + "No se puede mostrar en el mantenimiento de artículos.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewtextboxCodigo.Text = "";
                }
                else
                {
                    // Nothing is loaded when the typed code equals the current one after trimming.
                    // Otherwise a barcode search runs first, and only if it finds nothing is the
                    // padded text taken as the article code.
                    if (((Articulo)this._Articulo)._Codigo.Trim() != ewtextboxCodigo.Text.Trim())
                    {
                        if (!((Articulo)this._Articulo)._Buscar_Por_Barras(ewtextboxCodigo.Text.Trim().PadRight(this._lnArticulo)))
                            ((Articulo)this._Articulo)._Codigo = ewtextboxCodigo.Text.Trim().PadRight(this._lnArticulo);
                        // If the text was not empty but the entity ended up with an empty code,
                        // the box is set to that empty code.
                        if (!String.IsNullOrWhiteSpace(ewtextboxCodigo.Text) && String.IsNullOrWhiteSpace(((Articulo)this._Articulo)._Codigo))
                        {
                            ewtextboxCodigo.Text = ((Articulo)this._Articulo)._Codigo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enter in the name box of a new record searches by name. The text is cleared and wrapped
        /// as a pattern, so "  tornillo " becomes "%tornillo%". seleccionarRegistre then loads a
        /// single match or offers a list.
        /// </summary>
        private void ewtextboxNombre_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_Articulo._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                if (e.KeyChar == (char)13)
                {
                    String tcFind = ewtextboxNombre.Text;

                    if (!String.IsNullOrWhiteSpace(tcFind))
                    {
                        ewtextboxNombre.Text = "";
                        tcFind = "%" + tcFind.Trim() + "%";
                        seleccionarRegistre("Nombre", tcFind);
                    }
                }
        }
        #endregion

        /// <summary>
        /// Selecciona por defecto la primera página y el primer shortcut de la primera página
        /// </summary>
        private void seleccionarPrimeraPagina()
        {
            // Finds the first page button by name anywhere in the form's control tree and clicks
            // it, then selects General and its Generales tab.
            Control[] lcButtonPaginas0 = this.Controls.Find("ewButtonPaginas0", true);
            if (lcButtonPaginas0.Count() > 0)
            {
                ((ewradiobuttonTabMante)lcButtonPaginas0[0]).PerformClick();
            }
            //Colocando el tabcontrol en la generales
            ewtcPaginas.SelectedTab = tpGeneral;
            ewtcGeneral.SelectedTab = tabGenerales;

        }

        /// <summary>
        /// True when the entity's code is not blank.
        /// </summary>
        private bool tengoCodigoArticulo()
        {
            return !String.IsNullOrWhiteSpace(_ewMante._Codigo);
        }

        /// <summary>
        /// Ticks until the form is visible, then stops its own timer and raises the opacity.
        /// Form.Opacity clamps values above 1.0, so 100 means fully opaque.
        /// </summary>
        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            // dejo de iterar la función
            if (this.Visible)
            {
                ((System.Windows.Forms.Timer)sender).Enabled = false;
                Opacity = 100;
                this.BringToFront();
            }
        }

        #region "Eventos de botones"

        /// <summary>
        /// Same placement as the CambioEstadoBajaArticulo handler, but driven by the entity's
        /// _Baja. The RefrescoCtrBaja observers receive the entity's flag on every call, even in
        /// _Torbetro, where the stamp stays hidden.
        /// </summary>
        private void mostrarBaja()
        {
            if (_Torbetro)
            {
                ewSelloBaja.Visible = false;
            }
            //Al cargar tambíen lo mostramos si es un artículo dado de baja
            else if (_Articulo._Baja)
            {
                ewSelloBaja.Visible = true;
                ewSelloBaja.BringToFront();
                ewSelloBaja.Left = (Size.Width / 2) + 50;
                ewSelloBaja.Top = 10;
            }
            else
            {
                ewSelloBaja.Visible = false;
            }
            //Comunicamos a los observadores de RefrescoCtrBaja (tienen que refrescar en su caso la imagen del botón)
            _lisObservadoresRefrescoCtrBaja.ForEach(loEle => loEle.OnNext(new RefrescoCtrBaja(this, _Articulo._Baja)));
        }
        #endregion

        #region Métodos de ayuda
        /// <summary>
        /// Clicks the page button with the given index, for example 0 for ewButtonPaginas0. The
        /// exact type comparison means a subclass of ewradiobuttonTabMante is not clicked.
        /// </summary>
        private void clickButton(int tnNum)
        {
            Control[] lcBtnPaginas = this.Controls.Find(String.Format("ewButtonPaginas{0}", tnNum), true);
            if (lcBtnPaginas.Count() > 0 && lcBtnPaginas[0].GetType() == typeof(ewradiobuttonTabMante))
            {
                ((ewradiobuttonTabMante)lcBtnPaginas[0]).PerformClick();
            }
        }
        #endregion

        /// <summary>
        /// The argument becomes the Enabled value of page button 4, so true enables the button and
        /// false disables it. Nothing happens when that button is missing or of another type.
        /// </summary>
        private void bloquearBotonEscandallos(bool tlBloquear)
        {
            Control[] lcBtnPaginas = this.Controls.Find(String.Format("ewButtonPaginas{0}", "4"), true);
            if (lcBtnPaginas.Count() > 0 && lcBtnPaginas[0].GetType() == typeof(ewradiobuttonTabMante))
            {
                lcBtnPaginas[0].Enabled = tlBloquear;
            }
        }
        
        #region ==== Campos adicionales ====
        /// <summary>
        /// Created in OnLoad and started in OnShown; it serves only to reveal the form.
        /// </summary>
        private Timer _oTimerCargaPantalla;
        /// <summary>
        /// Set after the add-on extension fields are first bound, so
        /// _Addons_BindForms_CargaAplazada runs once per form.
        /// </summary>
        private bool _lExtVisualAddonsCreadas = false;
        #endregion

        #region _Binding - Funciones auxiliares
        /// <summary>
        /// Counter value chosen by the code box's Return handler. 0 means no prefixed code was
        /// generated, and _Guardar then leaves the company counter alone.
        /// </summary>
        private int _nContador = 0;

        /// <summary>
        /// 10/5/16 -  Revisa las opciones de trazabilidad, si hay que desactivar escandallos o borrar escandallos con artículos trazables
        /// </summary>
        private void revisarOpcionesTrazabilidad()
        {
            // Applies only with a lots configuration whose module is on. All three checks share
            // the same gate: the article has escandallo rows, the production-escandallo option is
            // off, and neither _Desglose nor _Desactivar_Escandallo is set. The first component
            // found that uses lots is enough to trigger the change.
            if (_oLotesConfig != null && _oLotesConfig._ModuloLotes)
            {
                if (_Articulo._Escandallos._Items.Count > 0 && !_lEscan_Produc && !_Articulo._Desglose && !_Articulo._Desactivar_Escandallo)
                {
                    bool lbTrazable = false;
                    foreach (Articulo.Escandallos.Escandallo item in _Articulo._Escandallos)
                    {
                        // Each component is loaded from the database by its code, one per row,
                        // until a match is found.
                        Articulo tmpArticulo = new Articulo(item._Componente);
                        if (tmpArticulo._Con_Lotes())
                        {
                            lbTrazable = true;
                            break;
                        }
                    }
                    if (lbTrazable)
                    {
                        String lcMSg = "Si está desactivada la opción 'No mover stock de los componentes en ventas', " +
                                        "no se pueden utilizar componentes que trabajen con " + _cDefLote + " en el escandallo de un artículo. " + Environment.NewLine + "Por lo que esta opción se activará automáticamente.";
                        _MessageBox(lcMSg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        // The flag is set on the entity, and the CambioOpcArtTrazaEsca observers,
                        // such as the escandallo page once it has been created, are told the new
                        // value before the base save runs.
                        _Articulo._Desactivar_Escandallo = true;
                        _lisObservadoresCambioOpcArtTrazaEsca.ForEach(loEle => loEle.OnNext(new CambioOpcArtTrazaEsca(this, _Articulo._Desactivar_Escandallo)));
                    }
                }
            }
        }

        /// <summary>
        /// 28/06/16 -  Revisa las opciones series, si hay que desactivar escandallos o borrar escandallos con artículos que trabajan con series
        /// </summary>
        private void revisarOpcionesSeries()
        {
            // Same gate and outcome as the lots check, but any component that uses series triggers
            // it, and there is no module condition.
            if (_Articulo._Escandallos._Items.Count > 0 && !_lEscan_Produc && !_Articulo._Desglose && !_Articulo._Desactivar_Escandallo)
            {
                bool lbTrazable = false;
                foreach (Articulo.Escandallos.Escandallo item in _Articulo._Escandallos)
                {
                    Articulo tmpArticulo = new Articulo(item._Componente);
                    if (tmpArticulo._UsaSeries)
                    {
                        lbTrazable = true;
                        break;
                    }
                }
                if (lbTrazable)
                {
                    String lcMSg = "Si está desactivada la opción 'No mover stock de los componentes en ventas', " +
                                    "no se pueden utilizar componentes que trabajen con series en el escandallo de un artículo. " + Environment.NewLine + "Por lo que esta opción se activará automáticamente.";
                    _MessageBox(lcMSg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    _Articulo._Desactivar_Escandallo = true;
                    _lisObservadoresCambioOpcArtTrazaEsca.ForEach(loEle => loEle.OnNext(new CambioOpcArtTrazaEsca(this, _Articulo._Desactivar_Escandallo)));
                }
            }
        }


        /// <summary>
        /// 29/06/16 - para que no se pueda guardar un escandallo si tiene Tallas y colores en sin talla y color
        /// </summary>
        private void revisarOpcionesTyC()
        {
            // A component counts here only when it uses sizes and colors and its row lacks the
            // size or the color. A row with both filled does not trigger the change.
            if (_Articulo._Escandallos._Items.Count > 0 && !_lEscan_Produc && !_Articulo._Desglose && !_Articulo._Desactivar_Escandallo)
            {
                bool lbTrazable = false;
                foreach (Articulo.Escandallos.Escandallo item in _Articulo._Escandallos)
                {
                    Articulo tmpArticulo = new Articulo(item._Componente);
                    if (tmpArticulo._Con_TallasyColores)
                    {
                        if (String.IsNullOrWhiteSpace(item._Talla) || String.IsNullOrWhiteSpace(item._Color))
                        {
                            lbTrazable = true;
                            break;
                        }
                    }
                }
                if (lbTrazable)
                {
                    String lcMSg = "Si está desactivada la opción 'No mover stock de los componentes en ventas', " +
                                    "no se pueden utilizar componentes que trabajen con talla y color, sin informar la talla y el color, en el escandallo de un artículo. " + Environment.NewLine + "Por lo que esta opción se activará automáticamente.";
                    _MessageBox(lcMSg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    _Articulo._Desactivar_Escandallo = true;
                    _lisObservadoresCambioOpcArtTrazaEsca.ForEach(loEle => loEle.OnNext(new CambioOpcArtTrazaEsca(this, _Articulo._Desactivar_Escandallo)));
                }
            }
        }
        #endregion
        
        /// <summary>
        /// The base class's chart entries are routed to the sales and purchases chart handlers.
        /// </summary>
        protected override void _Grafica_Ventas(object sender, EventArgs e)
        {
            opcMenuGraficaDeVentas_Click(sender, e);
        }

        protected override void _Grafica_Compras(object sender, EventArgs e)
        {
            opcMenuGraficaDeCompras_Click(sender, e);
        }

        protected override void _Nuevo()
        {
            //Cuando se hace un nuevo, siempre se tiene que ir a la primera página
            clickButton(0);
            // The first page button is clicked just before this, so a new article starts on page
            // 0.
            base._Nuevo();
        }

        protected override void _Buscar()
        {
            // After a search that lands on a record with a code, the first page and the Generales
            // tab are selected.
            base._Buscar();
            if (_Articulo._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro && !String.IsNullOrWhiteSpace(_Articulo._Codigo))
            {
                seleccionarPrimeraPagina();
            }
        }

        /// <summary>
        /// Save steps, in order: align the family with the subfamily, run the three escandallo
        /// checks, update the company counter if a code was generated, then run the base save.
        /// After a successful save, the price and cost pages are rebound and the evaluation limit
        /// is checked.
        /// </summary>
        protected override bool _Guardar()
        {
            // Al añadir una subfamilia, ha de mostrar la familia correspondiente.
            if (!String.IsNullOrWhiteSpace(_Articulo._Subfamilia))
            {
                // The subfamily is loaded by its code, and the families are compared after
                // trimming. If the user accepts, observers are told the subfamily's family first,
                // and then the entity takes it; if the user declines, both values stay as they
                // are.
                Subfamilia loSubFamilia = new Subfamilia(_Articulo._Subfamilia);
                if (loSubFamilia._Familia.Trim() != _Articulo._Familia.Trim())
                {
                    if (DialogResult.Yes == _MessageBox("La subfamilia introducida no corresponde a esta familia.¿Desea asignar automáticamente la familia correspondiente?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        _lisObservadoresRefrescoFamilia.ForEach(loEle => loEle.OnNext(new RefrescarFamilia(this, loSubFamilia._Familia)));
                        _Articulo._Familia = loSubFamilia._Familia;
                    }
                }
            }

            //Sólo revisa, avisa y cambia cuando el módulo de trazabilidad está activo
            revisarOpcionesTrazabilidad();
            revisarOpcionesSeries();
            revisarOpcionesTyC();

            //Actualizamos el contador de artículos
            if (_nContador > 0)
                _Empresa._ActualizaContadorArticulo(_nContador);

            //Llamamos al método heredado para que guarde, etc
            bool llGuardar = base._Guardar();
            if (llGuardar == true)
            {
                bindingPagina(tabPrecios);
                bindingPagina(tabCostes);
                //En la versión de evaluación, superado el límite de artículos, la pantalla pasa a sólo lectura
                if (FUNCTIONS._Es_Version_Evaluacion("ARTICULO", 50, false, ""))
                {
                    // The read-only suffix is appended to the title only once, however many saves
                    // pass the limit. The entity, the form and the access level all become
                    // read-only.
                    this.Text = this.Text.Contains("(Sólo lectura)") ? this.Text : this.Text + " (Sólo lectura) ";
                    _ewMante._ReadOnly = true;
                    _ReadOnly = true;
                    _NivelAcceso = formul._TiposAccesosPantalla.SoloLectura;
                }
            }
            return llGuardar;
        }

        /// <summary>
        /// Opens the modules page and its sizes-and-colors tab. The modules page button is number 6
        /// when the company has additional fields and 5 without, matching the removal of the
        /// additional fields page in constructorCnfTabs.
        /// </summary>
        public void _SetErrorOnTabTyC()
        {
            object _ToControl = _FindControl(String.Format(_Empresa._CamposAdicionales ? "ewButtonPaginas6" : "ewButtonPaginas5"));
            if (_ToControl != null)
            {
                ((ewradiobuttonTabMante)_ToControl).PerformClick();
            }
            if (ewtcModulos.TabPages.Contains(tabModulosTyC))
            {
                ewtcModulos.SelectedTab = tabModulosTyC;
            }
        }
        #region Codigo generado por el asistente de creacion de formulario

        /// <summary>
        /// Variable del diseñador requerida.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArticulo));
            this.tpTarifas = new System.Windows.Forms.TabPage();
            this.ewtcTarifas = new brinoria.objetos.ewtabcontrol();
            this.tabPrecios = new System.Windows.Forms.TabPage();
            this.tabCostes = new System.Windows.Forms.TabPage();
            this.tabOfertas = new System.Windows.Forms.TabPage();
            this.tpBarras = new System.Windows.Forms.TabPage();
            this.tpStocks = new System.Windows.Forms.TabPage();
            this.tpEscandallos = new System.Windows.Forms.TabPage();
            this.tpModulos = new System.Windows.Forms.TabPage();
            this.ewtcModulos = new brinoria.objetos.ewtabcontrol();
            this.tabModulosTyC = new System.Windows.Forms.TabPage();
            this.tabModulosTPV = new System.Windows.Forms.TabPage();
            this.tabModulosTrazabilidad = new System.Windows.Forms.TabPage();
            this.tpCamposAdicionales = new System.Windows.Forms.TabPage();
            this.ewtcGeneral = new brinoria.objetos.ewtabcontrol();
            this.tabGenerales = new System.Windows.Forms.TabPage();
            this.tabAvanzadas = new System.Windows.Forms.TabPage();
            this.tabDefiniciones = new System.Windows.Forms.TabPage();
            this.tabImagenes = new System.Windows.Forms.TabPage();
            this.ewSelloBaja = new brinoria.objetos.UserControls.ewSelloBaja();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpTarifas.SuspendLayout();
            this.ewtcTarifas.SuspendLayout();
            this.tpModulos.SuspendLayout();
            this.ewtcModulos.SuspendLayout();
            this.ewtcGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(748, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(918, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(910, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpTarifas);
            this.ewtcPaginas.Controls.Add(this.tpBarras);
            this.ewtcPaginas.Controls.Add(this.tpStocks);
            this.ewtcPaginas.Controls.Add(this.tpEscandallos);
            this.ewtcPaginas.Controls.Add(this.tpCamposAdicionales);
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Size = new System.Drawing.Size(918, 499);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCamposAdicionales, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpEscandallos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpStocks, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpBarras, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpTarifas, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtcGeneral);
            this.tpGeneral.Size = new System.Drawing.Size(910, 467);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(918, 671);
            this._oToolStripContainer.Size = new System.Drawing.Size(918, 718);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(904, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(904, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(65535, 1);
            // 
            // tpTarifas
            // 
            this.tpTarifas.BackColor = System.Drawing.SystemColors.Control;
            this.tpTarifas.Controls.Add(this.ewtcTarifas);
            this.tpTarifas.Location = new System.Drawing.Point(4, 28);
            this.tpTarifas.Name = "tpTarifas";
            this.tpTarifas.Padding = new System.Windows.Forms.Padding(3);
            this.tpTarifas.Size = new System.Drawing.Size(910, 467);
            this.tpTarifas.TabIndex = 1;
            this.tpTarifas.Text = "Tarifas";
            // 
            // ewtcTarifas
            // 
            this.ewtcTarifas._NavegacionTeclasEspeciales = false;
            this.ewtcTarifas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcTarifas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcTarifas.Controls.Add(this.tabPrecios);
            this.ewtcTarifas.Controls.Add(this.tabCostes);
            this.ewtcTarifas.Controls.Add(this.tabOfertas);
            this.ewtcTarifas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtcTarifas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcTarifas.Location = new System.Drawing.Point(3, 3);
            this.ewtcTarifas.Name = "ewtcTarifas";
            this.ewtcTarifas.SelectedIndex = 0;
            this.ewtcTarifas.Size = new System.Drawing.Size(904, 481);
            this.ewtcTarifas.TabIndex = 0;
            // 
            // tabPrecios
            // 
            this.tabPrecios.BackColor = System.Drawing.SystemColors.Control;
            this.tabPrecios.Location = new System.Drawing.Point(4, 25);
            this.tabPrecios.Name = "tabPrecios";
            this.tabPrecios.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrecios.Size = new System.Drawing.Size(896, 452);
            this.tabPrecios.TabIndex = 0;
            this.tabPrecios.Text = "Precios venta";
            // 
            // tabCostes
            // 
            this.tabCostes.BackColor = System.Drawing.SystemColors.Control;
            this.tabCostes.Location = new System.Drawing.Point(4, 25);
            this.tabCostes.Name = "tabCostes";
            this.tabCostes.Padding = new System.Windows.Forms.Padding(3);
            this.tabCostes.Size = new System.Drawing.Size(615, 452);
            this.tabCostes.TabIndex = 2;
            this.tabCostes.Text = "Precios compra";
            // 
            // tabOfertas
            // 
            this.tabOfertas.BackColor = System.Drawing.SystemColors.Control;
            this.tabOfertas.Location = new System.Drawing.Point(4, 25);
            this.tabOfertas.Name = "tabOfertas";
            this.tabOfertas.Padding = new System.Windows.Forms.Padding(3);
            this.tabOfertas.Size = new System.Drawing.Size(615, 452);
            this.tabOfertas.TabIndex = 3;
            this.tabOfertas.Text = "Ofertas";
            // 
            // tpBarras
            // 
            this.tpBarras.BackColor = System.Drawing.SystemColors.Control;
            this.tpBarras.Location = new System.Drawing.Point(4, 28);
            this.tpBarras.Name = "tpBarras";
            this.tpBarras.Padding = new System.Windows.Forms.Padding(3);
            this.tpBarras.Size = new System.Drawing.Size(910, 467);
            this.tpBarras.TabIndex = 2;
            this.tpBarras.Text = "Códigos de barras";
            // 
            // tpStocks
            // 
            this.tpStocks.BackColor = System.Drawing.SystemColors.Control;
            this.tpStocks.Location = new System.Drawing.Point(4, 28);
            this.tpStocks.Name = "tpStocks";
            this.tpStocks.Size = new System.Drawing.Size(910, 467);
            this.tpStocks.TabIndex = 4;
            this.tpStocks.Text = "Stocks";
            // 
            // tpEscandallos
            // 
            this.tpEscandallos.BackColor = System.Drawing.SystemColors.Control;
            this.tpEscandallos.Location = new System.Drawing.Point(4, 28);
            this.tpEscandallos.Name = "tpEscandallos";
            this.tpEscandallos.Padding = new System.Windows.Forms.Padding(3);
            this.tpEscandallos.Size = new System.Drawing.Size(910, 467);
            this.tpEscandallos.TabIndex = 5;
            this.tpEscandallos.Text = "Escandallos";
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = System.Drawing.SystemColors.Control;
            this.tpModulos.Controls.Add(this.ewtcModulos);
            this.tpModulos.Location = new System.Drawing.Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Size = new System.Drawing.Size(629, 175);
            this.tpModulos.TabIndex = 8;
            this.tpModulos.Text = "Módulos";
            // 
            // ewtcModulos
            // 
            this.ewtcModulos._NavegacionTeclasEspeciales = false;
            this.ewtcModulos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcModulos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcModulos.Controls.Add(this.tabModulosTyC);
            this.ewtcModulos.Controls.Add(this.tabModulosTPV);
            this.ewtcModulos.Controls.Add(this.tabModulosTrazabilidad);
            this.ewtcModulos.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtcModulos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcModulos.Location = new System.Drawing.Point(0, 0);
            this.ewtcModulos.Name = "ewtcModulos";
            this.ewtcModulos.SelectedIndex = 0;
            this.ewtcModulos.Size = new System.Drawing.Size(629, 481);
            this.ewtcModulos.TabIndex = 0;
            // 
            // tabModulosTyC
            // 
            this.tabModulosTyC.BackColor = System.Drawing.SystemColors.Control;
            this.tabModulosTyC.Location = new System.Drawing.Point(4, 25);
            this.tabModulosTyC.Name = "tabModulosTyC";
            this.tabModulosTyC.Padding = new System.Windows.Forms.Padding(3);
            this.tabModulosTyC.Size = new System.Drawing.Size(621, 452);
            this.tabModulosTyC.TabIndex = 0;
            this.tabModulosTyC.Text = "Tallas y colores";
            // 
            // tabModulosTPV
            // 
            this.tabModulosTPV.BackColor = System.Drawing.SystemColors.Control;
            this.tabModulosTPV.Location = new System.Drawing.Point(4, 25);
            this.tabModulosTPV.Name = "tabModulosTPV";
            this.tabModulosTPV.Padding = new System.Windows.Forms.Padding(3);
            this.tabModulosTPV.Size = new System.Drawing.Size(621, 452);
            this.tabModulosTPV.TabIndex = 1;
            this.tabModulosTPV.Text = "TPV";
            // 
            // tabModulosTrazabilidad
            // 
            this.tabModulosTrazabilidad.BackColor = System.Drawing.SystemColors.Control;
            this.tabModulosTrazabilidad.Location = new System.Drawing.Point(4, 25);
            this.tabModulosTrazabilidad.Name = "tabModulosTrazabilidad";
            this.tabModulosTrazabilidad.Size = new System.Drawing.Size(621, 452);
            this.tabModulosTrazabilidad.TabIndex = 2;
            this.tabModulosTrazabilidad.Text = "Trazabilidad";
            // 
            // tpCamposAdicionales
            // 
            this.tpCamposAdicionales.BackColor = System.Drawing.SystemColors.Control;
            this.tpCamposAdicionales.Location = new System.Drawing.Point(4, 28);
            this.tpCamposAdicionales.Name = "tpCamposAdicionales";
            this.tpCamposAdicionales.Padding = new System.Windows.Forms.Padding(3);
            this.tpCamposAdicionales.Size = new System.Drawing.Size(629, 175);
            this.tpCamposAdicionales.TabIndex = 9;
            this.tpCamposAdicionales.Text = "Campos adicionales";
            // 
            // ewtcGeneral
            // 
            this.ewtcGeneral._NavegacionTeclasEspeciales = false;
            this.ewtcGeneral._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcGeneral._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcGeneral.Controls.Add(this.tabGenerales);
            this.ewtcGeneral.Controls.Add(this.tabAvanzadas);
            this.ewtcGeneral.Controls.Add(this.tabDefiniciones);
            this.ewtcGeneral.Controls.Add(this.tabImagenes);
            this.ewtcGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtcGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcGeneral.Location = new System.Drawing.Point(3, 3);
            this.ewtcGeneral.Name = "ewtcGeneral";
            this.ewtcGeneral.SelectedIndex = 0;
            this.ewtcGeneral.Size = new System.Drawing.Size(904, 481);
            this.ewtcGeneral.TabIndex = 0;
            this.ewtcGeneral.TabStop = false;
            // 
            // tabGenerales
            // 
            this.tabGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.tabGenerales.Location = new System.Drawing.Point(4, 25);
            this.tabGenerales.Name = "tabGenerales";
            this.tabGenerales.Padding = new System.Windows.Forms.Padding(3);
            this.tabGenerales.Size = new System.Drawing.Size(896, 452);
            this.tabGenerales.TabIndex = 0;
            this.tabGenerales.Text = "Generales";
            // 
            // tabAvanzadas
            // 
            this.tabAvanzadas.BackColor = System.Drawing.SystemColors.Control;
            this.tabAvanzadas.Location = new System.Drawing.Point(4, 25);
            this.tabAvanzadas.Name = "tabAvanzadas";
            this.tabAvanzadas.Padding = new System.Windows.Forms.Padding(3);
            this.tabAvanzadas.Size = new System.Drawing.Size(615, 452);
            this.tabAvanzadas.TabIndex = 1;
            this.tabAvanzadas.Text = "Avanzadas";
            // 
            // tabDefiniciones
            // 
            this.tabDefiniciones.BackColor = System.Drawing.SystemColors.Control;
            this.tabDefiniciones.Location = new System.Drawing.Point(4, 25);
            this.tabDefiniciones.Name = "tabDefiniciones";
            this.tabDefiniciones.Padding = new System.Windows.Forms.Padding(3);
            this.tabDefiniciones.Size = new System.Drawing.Size(615, 452);
            this.tabDefiniciones.TabIndex = 3;
            this.tabDefiniciones.Text = "Definiciones";
            // 
            // tabImagenes
            // 
            this.tabImagenes.BackColor = System.Drawing.SystemColors.Control;
            this.tabImagenes.Location = new System.Drawing.Point(4, 25);
            this.tabImagenes.Name = "tabImagenes";
            this.tabImagenes.Padding = new System.Windows.Forms.Padding(3);
            this.tabImagenes.Size = new System.Drawing.Size(615, 452);
            this.tabImagenes.TabIndex = 2;
            this.tabImagenes.Text = "Imágenes";
            // 
            // ewSelloBaja
            // 
            this.ewSelloBaja._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
            this.ewSelloBaja._Font = new System.Drawing.Font("Arial", 20F);
            this.ewSelloBaja._Imagen = ((System.Drawing.Image)(resources.GetObject("ewSelloBaja._Imagen")));
            this.ewSelloBaja._MarcoSelloTextoAncho = 0;
            this.ewSelloBaja._MarcoSelloTextoMostrar = false;
            this.ewSelloBaja._Modo_Diseño = false;
            this.ewSelloBaja._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            this.ewSelloBaja.BackColor = System.Drawing.Color.Transparent;
            this.ewSelloBaja.GlassColor = System.Drawing.Color.Transparent;
            this.ewSelloBaja.Location = new System.Drawing.Point(525, -37);
            this.ewSelloBaja.Name = "ewSelloBaja";
            this.ewSelloBaja.Opacity = 100;
            this.ewSelloBaja.Size = new System.Drawing.Size(200, 200);
            this.ewSelloBaja.TabIndex = 6;
            this.ewSelloBaja.TranspKey = System.Drawing.Color.White;
            // 
            // frmArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 751);
            this.Name = "frmArticulo";
            this.Text = "Mantenimiento de artículos";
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
            this.tpTarifas.ResumeLayout(false);
            this.ewtcTarifas.ResumeLayout(false);
            this.tpModulos.ResumeLayout(false);
            this.ewtcModulos.ResumeLayout(false);
            this.ewtcGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        #endregion

        /// <summary>
        /// Designer fields. ewtcGeneral, ewtcTarifas and ewtcModulos are the tab controls nested in
        /// the General, Tarifas and Módulos pages of ewtcPaginas, and their selected tabs are what
        /// lazy creation and binding work on.
        /// </summary>
        private brinoria.objetos.ewtabcontrol ewtcGeneral;
        private System.Windows.Forms.TabPage tabGenerales;
        private System.Windows.Forms.TabPage tabAvanzadas;
        private System.Windows.Forms.TabPage tpTarifas;
        private brinoria.objetos.ewtabcontrol ewtcTarifas;
        private System.Windows.Forms.TabPage tabPrecios;
        #endregion

        /// <summary>
        /// Its tab pages are removed and added again at run time, so their order and count can
        /// differ from one article to the next.
        /// </summary>
        private brinoria.objetos.ewtabcontrol ewtcModulos;
        private System.Windows.Forms.TabPage tabModulosTyC;
        private System.Windows.Forms.TabPage tabModulosTPV;
        private System.Windows.Forms.TabPage tabModulosTrazabilidad;
        private System.Windows.Forms.TabPage tpBarras;
        private System.Windows.Forms.TabPage tpStocks;
        private System.Windows.Forms.TabPage tpEscandallos;
        private System.Windows.Forms.TabPage tabCostes;
        private System.Windows.Forms.TabPage tabOfertas;
        private System.Windows.Forms.TabPage tpModulos;
        private System.Windows.Forms.TabPage tabImagenes;
        private System.Windows.Forms.TabPage tabDefiniciones;
        /// <summary>
        /// Deregistration stamp. constructorVarios puts it back into ewPanelPaginas, and its
        /// position is set each time it is shown.
        /// </summary>
        private brinoria.objetos.UserControls.ewSelloBaja ewSelloBaja;
        private System.Windows.Forms.TabPage tpCamposAdicionales;
    }
}
