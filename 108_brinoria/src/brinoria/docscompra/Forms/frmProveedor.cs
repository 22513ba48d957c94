/*
 * Maintenance screen for suppliers, built on FormMante, with a Proveedor record kept in _ewMante.
 * The constructors read global settings and drop optional tabs. OnLoad hides the form, builds the
 * contact page and fills the fiscal ID combo. OnShown clears the loading flag, proposes a new code
 * if one is pending and starts a timer that shows the form again. Every other page is created the
 * first time its tab is selected, stored in _dicPaginasCargaDinamica and wired to pages that
 * already exist through observer subscriptions. The form itself sends search-mode and focus
 * requests to pages and reacts to country and social media changes. _Guardar checks cross-page
 * rules before the base save, and the context menu adds listings, statistics, automatic documents,
 * email and duplication.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra.UserControls;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra.Forms
{
    public partial class frmProveedor : brinoria.formul.Forms.FormMante, IObservable<CambioModoBusquedaProveedor>, IObserver<CambioDatosSocialMediaProveedor>, IObserver<CambioPaisProveedor>, IObservable<RealizarAccionEnPagina>
    {
        /// <summary>
        /// Set by _Nuevo when it runs while the screen is still loading. OnShown then assigns the
        /// new code and clears this flag, so the code assignment happens once, after the form is
        /// shown.
        /// </summary>
        private bool _origenLlamadaBotonNuevo;

        #region .: Implementación del patrón Observer :.

        /// <summary>
        /// Pages told when the form switches to search mode. prepararPantallaBuscarRegistro
        /// notifies them, and the contact page subscribes here in crearPestanyaDatosContacto.
        /// </summary>
        protected List<IObserver<CambioModoBusquedaProveedor>> _lisObservadoresCambioModoBusquedaProveedor = new List<IObserver<CambioModoBusquedaProveedor>>();
        /// <summary>
        /// Pages that receive actions such as "PonerFocoEnControl" with a control name. _Guardar
        /// uses this list to send focus to the field that failed a check. The contact page is
        /// always here; the invoicing page is added only after its tab has been opened.
        /// </summary>
        protected List<IObserver<RealizarAccionEnPagina>> _lisObservadoresRealizarAccionEnPagina = new List<IObserver<RealizarAccionEnPagina>>();

        /// <summary>
        /// Metodo invocado para gestionar un nuevo subscriptor. Recibe como parametro al observador que se esta subscribiendo.
        /// </summary>
        /// <param name="toObservador">Subscriptor</param>
        public IDisposable Subscribe(IObserver<CambioModoBusquedaProveedor> toObservador)
        {
            // An observer that is already subscribed is overwritten in its own slot rather than
            // appended, so the list never holds duplicates and each observer is notified once per
            // event.
            if (!_lisObservadoresCambioModoBusquedaProveedor.Contains(toObservador)) { _lisObservadoresCambioModoBusquedaProveedor.Add(toObservador); }
            else { _lisObservadoresCambioModoBusquedaProveedor[_lisObservadoresCambioModoBusquedaProveedor.IndexOf(toObservador)] = toObservador; }
            // List<T> does not implement IDisposable, so the as-cast yields null; unsubscribing
            // goes through UnSubscribe, not through the returned value.
            return (object)_lisObservadoresCambioModoBusquedaProveedor as IDisposable;
        }

        /// <summary>
        /// Metodo invocado para eliminar el subscriptor. Recibe como parametro al observador que se esta desubscribiendo.
        /// </summary>
        /// <param name="toObservador">Subscriptor</param>
        public void UnSubscribe(IObserver<CambioModoBusquedaProveedor> toObservador)
        {
            // Removing an observer that was never subscribed does nothing.
            if (_lisObservadoresCambioModoBusquedaProveedor.Contains(toObservador))
            {
                _lisObservadoresCambioModoBusquedaProveedor.Remove(toObservador);
            }
        }
        #region Metodos obligatorios de la Interfaz IObserver

        /// <summary>
        /// Este metodo se emite cuando el observable ha terminado de enviar notificaciones
        /// </summary>
        public void OnCompleted()
        {
            // Método obligatorio - Uso futuro
        }

        /// <summary>
        /// Este método se emite cuando se ha producido un error en la generación de los datos del observable.
        /// </summary>
        public void OnError(Exception error)
        {
            // Método obligatorio - Uso Futuro
        }

        /// <summary>
        /// Este método obligatorio ejecutará el código asociado a la notificación de los cambios por parte del observable
        /// </summary>

        public void OnNext(CambioDatosSocialMediaProveedor toCambioDatosSocialMediaProveedor)
        {
            // The notification says which field changed and carries its new value. Facebook and
            // Twitter each switch their own button between the grey and the colour icon; any other
            // field value is ignored.
            switch (toCambioDatosSocialMediaProveedor._CampoActualizar)
            {
                case CambioDatosSocialMediaProveedor.CampoActualizar.FaceBook:
                    changeIconColor_ewtxtbox_TextChanged(toCambioDatosSocialMediaProveedor._ValorCampo, ewbtFacebook, brinoria.images.Properties.Resources.facebook_gray_32, brinoria.images.Properties.Resources.facebook_32);
                    break;
                case CambioDatosSocialMediaProveedor.CampoActualizar.Twitter:
                    changeIconColor_ewtxtbox_TextChanged(toCambioDatosSocialMediaProveedor._ValorCampo, ewbtTwitter, brinoria.images.Properties.Resources.twitter_gray_32, brinoria.images.Properties.Resources.twitter_32);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #endregion


        #region .: Observer [CambioPaisProveedor] :.

        /// <summary>
        /// CIF validation stays on when the country is blank or exactly "034" and is turned off for
        /// any other country code. bindingPestanyaCodigoNombre applies the same rule when a record
        /// is bound, so the two must change together. For example, a blank _Pais keeps validation
        /// on, and any other non-blank code switches it off.
        /// </summary>
        public void OnNext(CambioPaisProveedor toCambioPaisProveedor)
        {
            if (!string.IsNullOrWhiteSpace(toCambioPaisProveedor._Pais) && toCambioPaisProveedor._Pais != "034")
            {
                ewtxtCif._Validacion = false;
            }
            else
            {
                ewtxtCif._Validacion = true;
            }
        }
        #endregion


        #region .: Observer RealizarAccionEnPagina :. 

        /// <summary>
        /// Uses the same add-or-replace scheme and null return as the search-mode Subscribe.
        /// </summary>
        public IDisposable Subscribe(IObserver<RealizarAccionEnPagina> toObservador)
        {
            if (!_lisObservadoresRealizarAccionEnPagina.Contains(toObservador)) { _lisObservadoresRealizarAccionEnPagina.Add(toObservador); }
            else { _lisObservadoresRealizarAccionEnPagina[_lisObservadoresRealizarAccionEnPagina.IndexOf(toObservador)] = toObservador; }
            return (object)_lisObservadoresRealizarAccionEnPagina as IDisposable;
        }

        /// <summary>
        /// Removing an observer that is not in the list does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<RealizarAccionEnPagina> toObservador)
        {
            if (_lisObservadoresRealizarAccionEnPagina.Contains(toObservador))
            {
                _lisObservadoresRealizarAccionEnPagina.Remove(toObservador);
            }
        }

        #endregion

        #region .: Atributos
        /// <summary>
        /// The current user, taken in constructorVarios and used there to resolve the access level
        /// for the "PROVEED" screen.
        /// </summary>
        private Usuario _oUsuario;
        /// <summary>
        /// Starts as Completo and is then overwritten by the user's access. _BloquearControles
        /// derives the edit and delete permissions from it.
        /// </summary>
        private _TiposAccesosPantalla _oTipoAcceso;
        /// <summary>
        /// When set, this global flag hides the extract menu entry, the accounting-account
        /// statistics and the "Ver asiento" down-payment entry.
        /// </summary>
        private bool _lStandAlone;
        /// <summary>
        /// Cached by the _Empresa property on first read.
        /// </summary>
        private Empresa _oEmpresa;
        /// <summary>
        /// Created disabled in OnLoad and started in OnShown. Its first tick while the form is
        /// visible makes the form opaque again.
        /// </summary>
        private Timer _oTimerCargaPantalla;

        /// <summary>
        /// Takes the global company the first time it is read and keeps it for the life of the
        /// form.
        /// </summary>
        private Empresa _Empresa { get { if (_oEmpresa == null) { _oEmpresa = EW_GLOBAL._Empresa; } return _oEmpresa; } }
        /// <summary>
        /// The maintenance record viewed as a Proveedor. The cast holds because both constructors
        /// put a Proveedor into _ewMante.
        /// </summary>
        private Proveedor _Proveedor => (Proveedor)_ewMante;
        /// <summary>
        /// The getter works out the level on every read by calling
        /// EvaluarNivelAccesoFormularioPorCantidadDeRegistrosEn for "PROVEED"; the setter writes to
        /// the base property.
        /// </summary>
        public override _TiposAccesosPantalla _NivelAcceso { get { return EvaluarNivelAccesoFormularioPorCantidadDeRegistrosEn("PROVEED", -1); } set => base._NivelAcceso = value; }

        /// <summary>
        /// The tax label inserted into the message for extra-community suppliers that have no tax
        /// type.
        /// </summary>
        private string _lc_iva = "IVA";
        /// <summary>
        /// Company code read from the global variable wc_empresa; automatic documents are created
        /// for this company.
        /// </summary>
        private string _cEmpresa = "";
        /// <summary>
        /// Global invoicing-only flag. When set, it hides the extract menu and the
        /// accounting-account statistics.
        /// </summary>
        private bool _lSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
        private string _cMonedaEmpresa = "";
        private DateTime _ldPeriodoIni = DateTime.Today;
        private DateTime _ldPeriodoFin = DateTime.Today;
        /// <summary>
        /// Digit count, 8 by default. constructorVarios replaces it from the global field-length
        /// dictionary.
        /// </summary>
        private Int32 _lnDigitos = 8;
        /// <summary>
        /// Configured TPV cash register. When it is not blank, constructorVarios may take the
        /// operator for automatic documents from it.
        /// </summary>
        private string _cCajaTpv = "";
        /// <summary>
        /// The operator for automatic documents that constructorVarios works out.
        /// </summary>
        private string _cOperarioDocAuto = "";
        private string _cAlmacen = "";
        /// <summary>
        /// Global flag (wl_opercomp) that turns operator tracking on for purchases.
        /// </summary>
        private Boolean _lOperario = true;
        protected internal Boolean _llDivisaCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));

        /// <summary>
        /// When this flag and _lEntFacp2 are both false, constructorCnfTabs removes
        /// tpEntregasACuenta. When either is true, leaving that tab removes the "entregas" menu.
        /// </summary>
        private Boolean _lEntFacp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp"));
        private Boolean _lEntFacp2 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp2"));
        private brinoria.ewbase.ewMascara _oMascaraImport = new ewbase.ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);

        /// <summary>
        /// Makes sure the deferred add-on pages are built only the first time tpModulos is
        /// selected.
        /// </summary>
        private bool _lExtVisualAddonsCreadas = false;
        /// <summary>
        /// True from construction until OnShown. While true, _Binding skips unless a record is
        /// shown or edited, _Nuevo defers the code assignment, and the name-focus override stays
        /// quiet while a new code is pending.
        /// </summary>
        public bool _lCargandoPantalla = true;
        #endregion

        #region .: Constructor

        /// <summary>
        /// Constructor del Formulario
        /// </summary>
        public frmProveedor()
        {
            // The designer controls must exist before constructorVarios and constructorEventos
            // touch the tabs and controls.
            InitializeComponent();
            // Skipped in the designer because setup reads global application settings and the
            // current user.
            if (!DesignMode)
            {
                constructorVarios();
                constructorEventos();
            }
        }
        /// <summary>
        /// Same setup as the default constructor.
        /// </summary>
        public frmProveedor(Proveedor toProveedor)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                constructorVarios();
                constructorEventos();
            }
            // The supplier passed in replaces the empty Proveedor that constructorVarios created,
            // so the caller's record is the one this form maintains.
            _ewMante = toProveedor;
        }

        /// <summary>
        /// Copies the global settings into fields, works out the operator for automatic documents,
        /// sets the screen key and an empty Proveedor, resolves the user's access, marks add-ons
        /// for deferred creation and removes the disabled tabs.
        /// </summary>
        private void constructorVarios()
        {
            _oUsuario = Usuario._This;
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _oTipoAcceso = _TiposAccesosPantalla.Completo;
            _lStandAlone = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone"));
            _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            _ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            _ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            _cAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
            _cCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            _lOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_opercomp"));

            // With operator tracking off, the operator stays empty. With it on, it starts as "01"
            // and, if a cash register is configured, is replaced by that register's "operario"
            // field. For example, wl_opercomp true with a blank wc_cajatpv gives "01".
            string lcOperarioDocAuto = "";
            if (_lOperario) lcOperarioDocAuto = "01";
            if (!String.IsNullOrWhiteSpace(_cCajaTpv))
            {
                CajaVenta oCajaTpv = new CajaVenta(_cCajaTpv);
                if (_lOperario && !String.IsNullOrWhiteSpace(lcOperarioDocAuto))
                {
                    lcOperarioDocAuto = Convert.ToString(oCajaTpv._Campo("operario"));
                }
            }
            _cOperarioDocAuto = lcOperarioDocAuto;
            // Screen key used for access rights. It must be set before _Acceso is called below.
            _Pantalla = "PROVEED";
            _ewMante = new Proveedor();
            // Replaces the Completo default with the user's real access to this screen.
            _oTipoAcceso = _oUsuario._Acceso(_Pantalla, true);
            string _lcInicioServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
            if (string.IsNullOrWhiteSpace(_lcInicioServidor))
            {
                System.IO.Path.GetTempPath().TrimEnd();
            }
            // Names the "RGPD" add-on as one whose visual extension is created later instead of at
            // load.
            _AddonsExtVisualCreacionAplazada = new List<string>() { "RGPD" };
            constructorCnfTabs();
        }
        /// <summary>
        /// Removes optional tabs from ewtcPaginas before the form is shown. A removed tab can never
        /// be selected, so its page is never created.
        /// </summary>
        private void constructorCnfTabs()
        {
            if (!_lEntFacp && !_lEntFacp2)
            {
                ewtcPaginas.TabPages.Remove(tpEntregasACuenta);
            }

            if (!_Empresa._CamposAdicionales)
            {
                ewtcPaginas.TabPages.Remove(tpCamposAdicionales);
            }

            ewtcModulos.Enabled = true;
            // tpSageNetwork is always removed here, so its branches in the creation, binding and
            // locking code run only if the tab is added back elsewhere.
            ewtcPaginas.TabPages.Remove(tpSageNetwork);
        }
        /// <summary>
        /// All four tab controls share tabPage_Selected, so selecting any outer or inner tab
        /// creates the current page if needed and binds it.
        /// </summary>
        private void constructorEventos()
        {
            ewtcPaginas.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcGenerales.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcCondiPago.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcModulos.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcPaginas.SelectedIndexChanged += new EventHandler(this.EwtcPaginas_SelectedIndexChanged);
            ewtcCondiPago.SelectedIndexChanged += new EventHandler(this.EwtcCondiPago_SelectedIndexChanged);
            // On the code box, Enter resets to the first page when the box is empty, KeyPress
            // completes or proposes a code, and Validating checks the account when focus leaves.
            ewtextboxCodigo.Enter += ewtextboxCodigo_Enter;
            ewtextboxCodigo.KeyPress += new KeyPressEventHandler(ewtextboxCodigo_KeyPress);
            ewtextboxCodigo.Validating += new System.ComponentModel.CancelEventHandler(ewtextboxCodigo_Validating);
            // The name, CIF and trade name boxes also act as search fields. Pressing Enter with no
            // record loaded searches by the typed text, and leaving the box with no record clears
            // it.
            ewtextboxNombre.KeyPress += ewtextboxNombre_KeyPress;
            ewtextboxNombre.Leave += ewtextboxNombre_Leave;


            ewtxtCif.Enter += ewtxtCif_Enter;
            ewtxtCif.KeyPress += ewtxtCif_KeyPress;
            ewtxtCif.Leave += ewtxtCif_Leave;
            ewbtTwitter.Click += ewbtTwitter_Click;
            ewbtFacebook.Click += ewbtFacebook_Click;

            ewtxtRazonComercial.KeyPress += ewtxtRazonComercial_KeyPress;
            ewtxtRazonComercial.Leave += txtControlBusqueda_Leave;
        }
        /// <summary>
        /// Subscribed but empty; page creation and binding are done in tabPage_Selected.
        /// </summary>
        private void EwtcCondiPago_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void EwtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region .: Creacion de pestañas dinámicas desde la pantalla principal


        /// <summary>
        /// Builds the contact page at load, unlike the other pages, because they look it up under
        /// "tabDatosContacto" to subscribe to it when they are created. The wiring runs both ways:
        /// the form listens to the page for country and social media changes, and the page listens
        /// to the form for search mode and page actions. Binding runs only after the subscriptions
        /// are in place.
        /// </summary>
        private void crearPestanyaDatosContacto()
        {
            // Layout is suspended while the page is created and added to tabDatosContacto.
            this.SuspendLayout();
            var oPagina = (ProveedorPaginaGeneralDatosContacto)crearPagina(tabDatosContacto, typeof(ProveedorPaginaGeneralDatosContacto), false);
            this.ResumeLayout();
            oPagina.Subscribe((IObserver<CambioPaisProveedor>)this);
            oPagina.Subscribe((IObserver<CambioDatosSocialMediaProveedor>)this);
            this.Subscribe((IObserver<CambioModoBusquedaProveedor>)oPagina);
            this.Subscribe((IObserver<RealizarAccionEnPagina>)oPagina);
            oPagina._Binding();
        }

        #endregion

        #region .: Evento keydomn :.

        /// <summary>
        /// F4 with no record loaded is cancelled through _AnularF4 when the contact page reports
        /// that its postcode/country control has focus. Tab on an empty code box with no record
        /// switches to search mode. In every case the key then goes on to the base.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F4)
            {
                if (_ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.SinRegistro)
                {
                    ITabMante oPagina = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out oPagina))
                    {
                        // The page answers a string key. A null or false answer leaves F4 alone.
                        object response = ((ProveedorPaginaGeneralDatosContacto)oPagina)._ObtenerDato("Codpos_Pais_Focused");
                        if (response != null && Convert.ToBoolean(response) == true)
                        {
                            _AnularF4 = true;
                        }
                    }
                }
            }
            else if (keyData == Keys.Tab)
            {
                // All three conditions are needed: focus in the code box, no text in it and no
                // record loaded.
                if (ewtextboxCodigo.Focused && string.IsNullOrWhiteSpace(ewtextboxCodigo.Text) && _ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.SinRegistro)
                {
                    prepararPantallaBuscarRegistro();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region .: Sobreescribibles :.
        /// <summary>
        /// Adds icons keyed by the TabPage names declared in the designer, after the base icons.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpCondiPago", brinoria.images.Properties.Resources.payment_conditions);
            _ImagenesOpciones.Add("tpDescuentos", brinoria.images.Properties.Resources.discount);
            _ImagenesOpciones.Add("tpEntregasACuenta", brinoria.images.Properties.Resources.delivery);
            _ImagenesOpciones.Add("tpCamposAdicionales", brinoria.images.Properties.Resources.insert_line);
            _ImagenesOpciones.Add("tpModulos", brinoria.images.Properties.Resources.add_ons);
            _ImagenesOpciones.Add("tpSageNetwork", brinoria.images.Properties.Resources.cuenta_sage);
        }

        /// <summary>
        /// After a base search lands on a supplier with a code, selection jumps back to the General
        /// tab's contact page.
        /// </summary>
        protected override void _Buscar()
        {
            base._Buscar();
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro && !string.IsNullOrWhiteSpace(_Proveedor._Codigo))
            {
                seleccionarPrimeraPagina();
            }
        }

        /// <summary>
        /// Runs four checks in this order before the base save: a country is required unless the
        /// type is Nacional, a tax type is required for Extracomunitario, a cadastral reference
        /// requires fiscal retention, and self-invoicing is allowed only for Nacional. Each failure
        /// shows a message, selects the tab that holds the field and returns false without saving.
        /// Every check except the cadastral one also asks subscribed pages to focus the named
        /// control.
        /// </summary>
        protected override bool _Guardar()
        {
            Proveedor.TipoProveedor eTipoProveedor = _Proveedor._TipoProveedor;
            if (String.IsNullOrWhiteSpace(_Proveedor._Pais) && _Proveedor._TipoProveedor != Proveedor.TipoProveedor.Nacional)
            {
                FUNCTIONS._MessageBox("Debe informar el país en caso de proveedores Comunitarios o Extracomunitarios", "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (FormBase)null);
                ewtcPaginas.SelectedTab = tpGeneral;
                ewtcGenerales.SelectedTab = tabDatosContacto;
                // Only pages subscribed to RealizarAccionEnPagina receive this request; the
                // contact page is the one that holds "txtPais".
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtPais")));
                return false;
            }

            if (eTipoProveedor == Proveedor.TipoProveedor.Extracomunitario && String.IsNullOrWhiteSpace(_Proveedor._TipoIVA))
            {
                FUNCTIONS._MessageBox("Debe informar un tipo de " + _lc_iva + " en caso de proveedores extracomunitarios", "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (FormBase)null);
                ewtcPaginas.SelectedTab = tpCondiPago;
                ewtcCondiPago.SelectedTab = tabFacturacion;
                // The focus request for "txtTipoIva" reaches the invoicing page only if that page
                // has been created and subscribed.
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "txtTipoIva")));
                return false;
            }

            if (_Proveedor._RetencionFiscal == false && !string.IsNullOrWhiteSpace(_Proveedor._ReferCatastral))
            {
                FUNCTIONS._MessageBox("Para poder declarar referencia catastral debe tener activado trabajar con retención fiscal.", "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, (FormBase)null);
                ewtcPaginas.SelectedTab = tpCondiPago;
                ewtcCondiPago.SelectedTab = tabCaracteristicas;
                return false;
            }

            if (_Proveedor._TipoProveedor != Proveedor.TipoProveedor.Nacional && _Proveedor._AutoFacturaCompras._AutoFacCom)
            {
                FUNCTIONS._MessageBox("La opción de 'Crear autofactura' solo se puede configurar para proveedores clasificados como Tipo Nacional." + Environment.NewLine + "Revise la configuración.", "Autofactura", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, (FormBase)null);
                ewtcPaginas.SelectedTab = tpCondiPago;
                ewtcCondiPago.SelectedTab = tabFacturacion;
                _lisObservadoresRealizarAccionEnPagina.ForEach(loEle => loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "ewchCrearAutofactura")));
                return false;
            }

            // Nothing after the checks runs unless the base save succeeds.
            bool lValor = base._Guardar();
            if (lValor)
            {
                // Rebinds the screen after the save.
                _Binding();
                // When _Es_Version_Evaluacion reports true for "PROVEED", the form, its record and
                // the access level all switch to read-only.
                if (FUNCTIONS._Es_Version_Evaluacion("PROVEED", 50, false, ""))
                {
                    // The Contains check keeps the read-only suffix from being appended again on
                    // later saves.
                    Text = Text.Contains("(Sólo lectura)") ? Text : Text + " (Sólo lectura) ";
                    _ewMante._ReadOnly = true;
                    _ReadOnly = true;
                    _NivelAcceso = _TiposAccesosPantalla.SoloLectura;
                }
            }
            return lValor;
        }
        /// <summary>
        /// Adds the supplier entries after the base items. Each item is configured through
        /// Items[Count - 1], so every Add must come directly before its setup lines.
        /// _BloquearControles looks up the item named "duplicar", and OpcMenuDuplicar_Click
        /// rebuilds the menu by clearing it and calling this method again.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            toMenuStrip.Items.Add("Exportar observaciones a Word");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "exportarword";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.menuExportarWord_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;


            toMenuStrip.Items.Add("Duplicar proveedor");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "duplicar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += OpcMenuDuplicar_Click;

            // The email, automatic-document, statistics and listing submenus are built by their
            // own helpers; their position follows the order of these calls.
            prepararMenuEnvioCorreo(toMenuStrip);

            prepararMenuDocumentosAutomaticos(toMenuStrip);

            toMenuStrip.Items.Add("Consultar previsiones");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "conprevisiones";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.menuConsultarPrevisiones);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

            // The extract option is hidden under _Torbetro, stand-alone mode or invoicing-only mode.
            if (!_Torbetro && !_lStandAlone && !_lSoloFactu)
            {
                // Its handler needs a supplier code and runs the "ESTRAC" listing.
                toMenuStrip.Items.Add("Consultar extracto");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "conextracto";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.menuConsultarExtracto);
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            }

            // Opens the "COSTTAR" listing for the current supplier.
            toMenuStrip.Items.Add("Consultar tarifas");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "consultartarifas";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.menuConsultarTarifas);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

            prepararMenuEstadisticas(toMenuStrip);

            prepararMenuListados(toMenuStrip);
        }


        /// <summary>
        /// Sobreescrito de la clase base para que, durante la carga inicial del formulario, solo se haga el binding
        /// cuando se esté mostrando o editando un registro, y sobre la pestaña seleccionada.
        /// </summary>
        protected override void _Binding()
        {
            // The base binding always runs, even while loading.
            base._Binding();

            if (_lCargandoPantalla && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro) { return; }
            // The header fields are bound first. After that only the visible page is bound; pages
            // not yet created are bound by cargaDinamicaContenidoPagina when they are selected.
            bindingPestanyaCodigoNombre();


            // Outer tabs that hold inner tab controls bind their selected inner page. The add-on
            // tab binds only when it has pages, and every other tab binds itself.
            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    bindingPagina(ewtcGenerales.SelectedTab);
                    break;
                case "tpCondiPago":
                    bindingPagina(ewtcCondiPago.SelectedTab);
                    break;
                case "tpSageNetwork":
                    bindingPagina(tpSageNetwork);
                    break;
                case "tpModulos":
                    if (ewtcModulos.TabPages.Count > 0)
                    {
                        bindingPagina(ewtcModulos.SelectedTab);
                    }
                    break;
                default:
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
            }
            // The social buttons follow the Facebook and Twitter values of the record just bound.
            refreshSocialIcons();
        }

        /// <summary>
        /// Sobreescrito de la clase base para que solo se haga caso al metodo de la clase base si no hay código nuevo a crear
        /// o si ya ha terminado la carga de la pantalla.
        /// </summary>
        protected override void Form_Set_Focus_al_Nombre()
        {
            if (string.IsNullOrWhiteSpace(_ewMante._CrearNuevoCodigo) || !_lCargandoPantalla)
            {
                base.Form_Set_Focus_al_Nombre();
            }
        }
        #region .: Sobreescribir EditBlockControles :.
        /// <summary>
        /// Sets the edit and delete permissions before the base locks controls. It then uses the
        /// maintenance state to decide whether the supplier fields are read-only: they are unlocked
        /// when editing or entering a new record and locked otherwise. Duplicate is disabled in
        /// both unlocked states.
        /// </summary>
        protected override void _BloquearControles()
        {
            Boolean lBlock = true;

            _Permitir_edicion_Menu = _oTipoAcceso == _TiposAccesosPantalla.Completo;
            // Deletion is also allowed when FormularioDeSoloLecturaPorSerUnaDemo is true; editing
            // is not.
            _Permitir_borrado_Menu = _oTipoAcceso == _TiposAccesosPantalla.Completo || FormularioDeSoloLecturaPorSerUnaDemo();
            btToolStripMantenimientos._Permitir_edicion = _oTipoAcceso == _TiposAccesosPantalla.Completo;
            btToolStripMantenimientos._Permitir_borrado = _oTipoAcceso == _TiposAccesosPantalla.Completo || FormularioDeSoloLecturaPorSerUnaDemo();

            base._BloquearControles();

            // This relies on _PrepararMenu having added an item named "duplicar". The string
            // indexer returns null when no item has that name.
            ToolStripItem item = _MenuContext_OpcProc.Items["duplicar"];
            item.Enabled = true;

            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    lBlock = false;
                    item.Enabled = false;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    lBlock = false;
                    // A new code triggers a check of its four leading account levels, offering to
                    // open the maintenance for each missing one.
                    crearNiveles(_ewMante._Codigo);
                    item.Enabled = false;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    // The icons are refreshed here only once loading has finished.
                    if (!_lCargandoPantalla)
                    {
                        refreshSocialIcons();
                    }
                    lBlock = true;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    lBlock = true;
                    break;
                // Any other state, SinRegistro for example, keeps lBlock at its initial true.
                default:
                    break;
            }

            // The same flag drives the header fields and every page container, including tabs that
            // constructorCnfTabs may have removed.
            bloquearControlesCodigoNombre(lBlock);

            bloquearControlesTabControl(ewtcGenerales, lBlock);
            bloquearControlesTabControl(ewtcCondiPago, lBlock);
            bloquearControlesPagina(tpDescuentos, lBlock);
            bloquearControlesPagina(tpEntregasACuenta, lBlock);
            bloquearControlesPagina(tpCamposAdicionales, lBlock);
            bloquearControlesPagina(tpSageNetwork, lBlock);
            bloquearControlesTabControl(ewtcModulos, lBlock);
        }
        #endregion


        /// <summary>
        /// Evento producido al cargar el formulario por primera vez.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first.
            base.OnLoad(e);
            if (!DesignMode)
            {
                // Opacity 0 hides the form while the pages and the combo are built;
                // timerCargaPantalla_Tick restores it after OnShown starts the timer.
                Opacity = 0;
                // The timer is created disabled here; OnShown attaches its Tick handler, sets the
                // interval and enables it.
                _oTimerCargaPantalla = new Timer();
                _oTimerCargaPantalla.Enabled = false;

                configSocialIcons();
                // The contact page must exist before any page built later, because those pages
                // look it up to subscribe to it.
                crearPestanyaDatosContacto();

                // The combo items are description/value pairs, one for each
                // TipoIdentificacionFiscal member. The description is the dictionary key, so two
                // members with the same description would make Add throw.
                Dictionary<string, TipoIdentificacionFiscal> dic = new Dictionary<string, TipoIdentificacionFiscal>();
                foreach (TipoIdentificacionFiscal item in Enum.GetValues(typeof(TipoIdentificacionFiscal)))
                {
                    // Key es el nombre, Value es el valor. Se añaden a la lista.
                    dic.Add(item.__GetDescription(),item);
                }
                // DisplayMember and ValueMember name the KeyValuePair properties, so SelectedValue
                // is the enum value that bindingPestanyaCodigoNombre binds to
                // _TipoIdentificacionFiscal.
                ewComboTipoIdenFiscal.DisplayMember = "Key";
                ewComboTipoIdenFiscal.ValueMember = "Value";
                ewComboTipoIdenFiscal.DataSource = dic.ToList<KeyValuePair<string, TipoIdentificacionFiscal>>();

                _Refresh();
            }
        }
        /// <summary>
        /// Prepara el formulario al mostrarse por primera vez y, si procede, asigna el código nuevo y la pestaña seleccionada.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            // prepararFormulario runs while _lCargandoPantalla is still true.
            base.OnShown(e);
            prepararFormulario();

            // From here on, _Binding, _Nuevo and Form_Set_Focus_al_Nombre behave normally.
            _lCargandoPantalla = false;
            if (!DesignMode)
            {
                _oTimerCargaPantalla.Tick += new EventHandler(timerCargaPantalla_Tick);
                // A 1 ms interval makes the reveal happen on the first tick the message loop
                // delivers after the form is shown.
                _oTimerCargaPantalla.Interval = 1;
                _oTimerCargaPantalla.Enabled = true;
                // A code is assigned when _Nuevo ran during load or the caller set
                // _CrearNuevoCodigo beforehand. A preset code wins; otherwise
                // BuscarCrearCodigo("", false) proposes one.
                if (_origenLlamadaBotonNuevo || !string.IsNullOrEmpty(_ewMante._CrearNuevoCodigo))
                {
                    _origenLlamadaBotonNuevo = false;
                    _Proveedor._Codigo = string.IsNullOrEmpty(_ewMante._CrearNuevoCodigo) ? _Proveedor.BuscarCrearCodigo("", false) : _ewMante._CrearNuevoCodigo;
                    // Moves focus forward from the code box to the next control in tab order.
                    this.SelectNextControl(ewtextboxCodigo, true, true, true, true);
                }
                // A page and sub-page requested by the caller are opened only when both the tab
                // name and a supplier code are set.
                if (!string.IsNullOrWhiteSpace(_Proveedor._TabSeleccionado) && !string.IsNullOrWhiteSpace(_Proveedor._Codigo))
                {
                    seleccionarPagina(_Proveedor._TabSeleccionado, _Proveedor._SubPaginaSeleccion);
                }
                // The tooltip tells the user that Intro on the new button assigns an automatic
                // code.
                _SetTooltipToBtNuevo("pulsa INTRO para asignar código automático");
            }
        }

        /// <summary>
        /// The base _Nuevo always runs. During load this method only sets the flag that OnShown
        /// consumes.
        /// </summary>
        protected override void _Nuevo()
        {
            base._Nuevo();
            if (_lCargandoPantalla)
            {
                _origenLlamadaBotonNuevo = true;
                return;
            }
            // When the new record comes from editing, a code is proposed straight away with true
            // as the second argument, where OnShown uses false.
            if (NuevoDesdeEditando)
            {
                _Proveedor._Codigo = _Proveedor.BuscarCrearCodigo("", true);
                this.SelectNextControl(ewtextboxCodigo, true, true, true, true);
            }
        }

        #endregion

        #region .: Bindings :.
        private void bindingPestanyaCodigoNombre()
        {
            // Maximum lengths come from the record's column sizes for "nombre", "Cif" and
            // "Nombre2"; the trade name is stored in the Nombre2 column.
            ewtextboxNombre.MaxLength = _ewMante._GetMaxLength("nombre");
            BindearControlPropiedadMante(ewtxtCif, "Text", "_NIF");
            ewtxtCif.MaxLength = _ewMante._GetMaxLength("Cif");
            BindearControlPropiedadMante(ewtxtRazonComercial, "Text", "_RazonComercial");
            ewtxtRazonComercial.MaxLength = _ewMante._GetMaxLength("Nombre2");
            // Binding SelectedValue relies on the enum-valued items that OnLoad loads into the
            // combo.
            BindearControlPropiedadMante(ewComboTipoIdenFiscal, "SelectedValue", "_TipoIdentificacionFiscal");
            // Same country rule as OnNext(CambioPaisProveedor): validation stays on for a blank
            // country or "034" and is off for any other code.
            if (!string.IsNullOrWhiteSpace(_Proveedor._Pais) && _Proveedor._Pais != "034")
            {
                ewtxtCif._Validacion = false;
            }
            else
            {
                ewtxtCif._Validacion = true;
            }
        }
        #endregion


        #region .: Métodos :.

        #region .: LlanarControlMantenimiento :.
        /// <summary>
        /// True locks the CIF and trade name and disables the fiscal ID combo; false unlocks all
        /// three. Only these three header fields are handled here.
        /// </summary>
        private void bloquearControlesCodigoNombre(bool llReadOnlyPaginas)
        {
            ewtxtCif.ReadOnly = llReadOnlyPaginas;
            ewComboTipoIdenFiscal.Enabled = !llReadOnlyPaginas;
            ewtxtRazonComercial.ReadOnly = llReadOnlyPaginas;
        }

        #endregion


        /// <summary>
        /// Metodo lanzado cuando se cambia la selección del control tabcontrol.
        /// </summary>
        /// <param name="sender">control tabcontrol</param>
        /// <param name="e">Tabcontrol event</param>
        private void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            // With no record loaded, nothing is created or bound. Otherwise the selected page is
            // created on its first visit and bound on every selection.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro)
            {
                return;
            }

            creacionDinamicaContenidoPagina();
            cargaDinamicaContenidoPagina();
        }


        #region .: NUEVA CREACION DINÁMICA DE PESTAÑAS BASADO EN DICIDIONARIO :.
        /// <summary>
        /// Creates the selected inner General page and wires it to pages that already exist.
        /// Subscriptions go only to pages already in _dicPaginasCargaDinamica, so the wiring
        /// depends on which tab was opened first. For example, Clasificación links to Facturación
        /// here only if Facturación was opened first; otherwise Facturación makes the link when it
        /// is opened. tabDatosContacto falls to the default branch because it is built at load.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaGeneral()
        {
            bool lCreada = false;
            switch (ewtcGenerales.SelectedTab.Name)
            {
                case "tabContactos":
                    ITabMante oPaginaContactos = crearPagina(tabContactos, typeof(ProveedorPaginaGeneralContactos), false);
                    lCreada = true;
                    ProveedorPaginaGeneralContactos oPaginaGeneralContactos = (ProveedorPaginaGeneralContactos)oPaginaContactos;
                    ITabMante oPaginaAux = null;
                    // Si no hubiera esta pestaña la llamada se hace desde el propio mantenimiento.
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out oPaginaAux))
                    {
                        ProveedorPaginaGeneralDatosContacto auxPagina = (ProveedorPaginaGeneralDatosContacto)oPaginaAux;
                        oPaginaGeneralContactos.Subscribe(auxPagina);
                    }

                    // The form also observes the contacts page.
                    oPaginaGeneralContactos.Subscribe(this);
                    break;

                case "tabOtrosDatos":
                    var oPaginaOtrosDatos = crearPagina(tabOtrosDatos, typeof(ProveedorPaginaGeneralOtrosDatos), false);
                    lCreada = true;
                    // oPaginaAux is reused from the contacts branch and reset before the lookup.
                    oPaginaAux = null;
                    // Si no hubiera esta pestaña la llamada se hace desde el propio mantenimiento.
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out oPaginaAux))
                    {
                        ((ProveedorPaginaGeneralOtrosDatos)oPaginaOtrosDatos).Subscribe((ProveedorPaginaGeneralDatosContacto)oPaginaAux);
                    }
                    break;
                case "tabClasificacion":
                    ITabMante oPaginaClasificacion = crearPagina(tabClasificacion, typeof(ProveedorPaginaGeneralClasificacion), false);
                    lCreada = true;
                    ProveedorPaginaGeneralClasificacion oPaginaGeneralClasificacion = (ProveedorPaginaGeneralClasificacion)oPaginaClasificacion;
                    ITabMante oPaginaAux2 = null;
                    // Si no hubiera esta pestaña la llamada se hace desde el propio mantenimiento.
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out oPaginaAux2))
                    {
                        ProveedorPaginaGeneralDatosContacto _oProveedorPaginaGeneralDatosContacto = (ProveedorPaginaGeneralDatosContacto)oPaginaAux2;
                        oPaginaGeneralClasificacion.Subscribe(_oProveedorPaginaGeneralDatosContacto);
                    }
                    // The invoicing page receives supplier-type changes and page actions from
                    // Clasificación.
                    if (_dicPaginasCargaDinamica.TryGetValue("tabFacturacion", out oPaginaAux2))
                    {
                        ProveedorPaginaCondiPagoFacturacion _oProveedorPaginaCondiPagoFacturacion = (ProveedorPaginaCondiPagoFacturacion)oPaginaAux2;
                        oPaginaGeneralClasificacion.Subscribe((IObserver<CambioTipoProveedor>)_oProveedorPaginaCondiPagoFacturacion);
                        oPaginaGeneralClasificacion.Subscribe((IObserver<RealizarAccionEnPagina>)_oProveedorPaginaCondiPagoFacturacion);
                    }
                    break;


                // Observaciones and Ficheros asociados need no subscriptions.
                case "tabObservaciones":
                    ITabMante oPaginaObservaciones = crearPagina(tabObservaciones, typeof(ProveedorPaginaGeneralObservaciones), false);
                    lCreada = true;
                    break;

                case "tabFicherosAsociados":
                    ITabMante oPaginaFicheros = crearPagina(tabFicherosAsociados, typeof(ProveedorPaginaGeneralFicheros), false);
                    lCreada = true;
                    break;

                default:
                    break;
            }

            // True only when this call created a page.
            return lCreada;
        }
        /// <summary>
        /// Counterpart for the payment-condition inner tabs, with the same order-dependent wiring.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaCondiPago()
        {
            bool lCreada = false;
            switch (ewtcCondiPago.SelectedTab.Name)
            {
                case "tabFacturacion":
                    var oPaginaFacturacion = crearPagina(tabFacturacion, typeof(ProveedorPaginaCondiPagoFacturacion), false);
                    lCreada = true;
                    var oPaginaFacturacionObservable = ((ProveedorPaginaCondiPagoFacturacion)oPaginaFacturacion);
                    // The form subscribes the invoicing page to its own notifications; the
                    // Subscribe overload is picked by the observer interface the page type
                    // implements.
                    Subscribe(oPaginaFacturacionObservable);
                    ITabMante oPaginaAux = null;
                    // necesito ejecutar el binding en la página de clasificación, pq modifica las propiedades _Tipo... de la página de Facturación
                    if (_dicPaginasCargaDinamica.TryGetValue("tabClasificacion", out oPaginaAux))
                    {
                        ProveedorPaginaGeneralClasificacion _oProveedorPaginaGeneralClasificacion = (ProveedorPaginaGeneralClasificacion)oPaginaAux;
                        _oProveedorPaginaGeneralClasificacion.Subscribe((IObserver<CambioTipoProveedor>)oPaginaFacturacionObservable);
                        _oProveedorPaginaGeneralClasificacion.Subscribe((IObserver<RealizarAccionEnPagina>)oPaginaFacturacionObservable);
                    }
                    oPaginaAux = null;
                    // The contact page notifies the invoicing page once both exist.
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out oPaginaAux))
                    {
                        ((ProveedorPaginaGeneralDatosContacto)oPaginaAux).Subscribe(oPaginaFacturacionObservable);
                    }
                    break;

                // The payment-methods page needs no subscriptions.
                case "tabFormasPago":
                    var oPaginaFormasPago = crearPagina(tabFormasPago, typeof(ProveedorPaginaCondiPagoFormasPago), false);
                    lCreada = true;

                    break;

                case "tabDatosBancarios":
                    var oPaginaDatosBancarios = crearPagina(tabDatosBancarios, typeof(ProveedorPaginaCondipagoDatosBancarios), false);
                    lCreada = true;

                    ITabMante oPagina = null;
                    // Bank data follows the contact page when that page exists.
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out oPagina))
                    {
                        ProveedorPaginaGeneralDatosContacto _oProveedorPaginaGeneralDatosContacto = (ProveedorPaginaGeneralDatosContacto)oPagina;
                        ((ProveedorPaginaCondipagoDatosBancarios)oPaginaDatosBancarios).Subscribe(_oProveedorPaginaGeneralDatosContacto);
                    }
                    break;
                case "tabCaracteristicas":
                    crearPagina(tabCaracteristicas, typeof(ProveedorPaginaCondipagoCaracteristicas), false);
                    lCreada = true;
                    break;
                default:
                    break;
            }

            return lCreada;
        }
        /// <summary>
        /// Creates content only for the selected outer page, and for outer tabs that hold inner tab
        /// controls only for the selected inner page. A page counts as created once it has any
        /// child control; in that case the method returns false without creating anything. It
        /// returns true only when a page was created in this call, and the add-on branch never
        /// does.
        /// </summary>
        private bool creacionDinamicaContenidoPagina()
        {
            bool lCreada = false;
            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    // This checks the inner page, not tpGeneral itself, which always contains
                    // ewtcGenerales.
                    if (ewtcGenerales.SelectedTab.Controls.Count > 0)
                    {   // la pestaña ya se ha creado
                        return false;
                    }

                    lCreada = creacionDinamicaContenidoPaginaGeneral();
                    break;
                case "tpCondiPago":
                    if (ewtcCondiPago.SelectedTab.Controls.Count > 0)
                    {   // la pestaña ya se ha creado
                        return false;
                    }

                    lCreada = creacionDinamicaContenidoPaginaCondiPago();
                    break;
                case "tpDescuentos":
                    if (tpDescuentos.Controls.Count > 0)
                    {   // la pestaña ya se ha creado
                        return false;
                    }

                    var oPaginaDescuentos = crearPagina(tpDescuentos, typeof(ProveedorPaginaDescuentos), false);
                    lCreada = true;
                    break;

                case "tpEntregasACuenta":
                    if (tpEntregasACuenta.Controls.Count > 0)
                    {   // la pestaña ya se ha creado
                        return false;
                    }

                    var oPaginaEntregasACuenta = crearPagina(tpEntregasACuenta, typeof(ProveedorPaginaEntregas), false);
                    lCreada = true;
                    break;

                case "tpCamposAdicionales":
                    if (tpCamposAdicionales.Controls.Count > 0)
                    {   // la pestaña ya se ha creado
                        return false;
                    }

                    var oPaginaCAdicionales = crearPagina(tpCamposAdicionales, typeof(ProveedorPaginaCamposAdicionales), false);
                    lCreada = true;
                    break;

                case "tpSageNetwork":
                    if (tpSageNetwork.Controls.Count > 0)
                    {   // la pestaña ya se ha creado
                        return false;
                    }

                    var oPaginaSageNetwork = crearPagina(tpSageNetwork, typeof(CallaBex.S50.SageNetwork.Visual.UserControls.ProveedorPaginaSageNetwork), false);
                    lCreada = true;
                    break;

                case "tpModulos":
                    // Add-on pages are built once through the base's deferred loader.
                    if (!_lExtVisualAddonsCreadas)
                    {
                        _Addons_BindForms_CargaAplazada();
                        // They are locked unless the state is editing or entering a new record;
                        // for example, MostrandoRegistro leaves them locked.
                        bloquearControlesTabControl(ewtcModulos, !(_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo));
                        _lExtVisualAddonsCreadas = true;
                    }
                    break;
            }

            return lCreada;

        }
        /// <summary>
        /// Binds the visible page the same way _Binding does, then adjusts the process menu.
        /// Selecting tpEntregasACuenta adds the "entregas" submenu, and selecting any other tab
        /// removes it when down payments are enabled.
        /// </summary>
        private void cargaDinamicaContenidoPagina()
        {
            switch (ewtcPaginas.SelectedTab.Name)
            {

                case "tpGeneral":
                    bindingPagina(ewtcGenerales.SelectedTab);
                    break;
                case "tpCondiPago":
                    bindingPagina(ewtcCondiPago.SelectedTab);
                    break;
                case "tpModulos":
                    if (ewtcModulos.TabPages.Count > 0)
                    {
                        bindingPagina(ewtcModulos.SelectedTab);
                    }
                    break;
                case "tpSageNetwork":
                    bindingPagina(tpSageNetwork);
                    break;
                default:
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
            }

            if (ewtcPaginas.SelectedTab.Name == "tpEntregasACuenta")
            {
                prepararMenuEntregasACuenta(_MenuContext_OpcProc);
            }
            else if (_lEntFacp || _lEntFacp2)
            {
                // With searchAllChildren set to false, Find looks only at top-level items, and
                // only the first match is removed.
                var foundItems = _MenuContext_OpcProc.Items.Find("entregas", false);
                if (foundItems != null && foundItems.Count() > 0)
                {
                    _MenuContext_OpcProc.Items.Remove(foundItems[0]);
                }
            }
        }
        #endregion

        #region .: Menu :.
        /// <summary>
        /// The handler needs a supplier code before it sends anything.
        /// </summary>
        private void prepararMenuEnvioCorreo(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiEnvioCorreoItem = new ToolStripMenuItem("Envío Email");
            ltsmiEnvioCorreoItem.Name = "enviocorreo";
            ltsmiEnvioCorreoItem.Visible = true;
            ltsmiEnvioCorreoItem.Click += new EventHandler(menuEnviarCorreoEmail);

            ltsmiProcesos.Items.Add(ltsmiEnvioCorreoItem);
        }

        /// <summary>
        /// Mètode asociat a la opció de sessió 'Envio Email'.
        /// </summary>
        /// <param name="sender">objecte</param>
        /// <param name="e">EventArgs</param>
        private void menuEnviarCorreoEmail(object sender, EventArgs e)
        {
            // A supplier code must be loaded before anything is sent.
            if (!tengoCodigoProveedor())
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // The supplier's email is trimmed and used as the only recipient, and the supplier
            // code is passed to _Send.
            String email = _Proveedor._Email.Trim();
            try
            {
                ewbase.Clases.SendMail oSendMail = new ewbase.Clases.SendMail();
                oSendMail._AddEmail(email);
                // A false result shows the component's error text only when it has one.
                if (!oSendMail._Send("", _ewMante._Codigo, ""))
                {
                    if (!string.IsNullOrWhiteSpace(oSendMail._Error_Message))
                    {
                        FUNCTIONS._MessageBox(oSendMail._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from building or sending the mail ends in this generic message.
                FUNCTIONS._MessageBox("Se ha producido un error al intentar enviar el correo. Revise que tenga un cliente de correo instalado en su terminal.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }

        }

        /// <summary>
        /// Each sub-item passes its document type to menuDocumentoAutomatico through a lambda. The
        /// deposit entry exists only when the global wl_depositos flag is set.
        /// </summary>
        private void prepararMenuDocumentosAutomaticos(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiDocumentoAutomaticoItem = new ToolStripMenuItem("Documentos automáticos");
            ltsmiDocumentoAutomaticoItem.Name = "docuauto";
            ltsmiDocumentoAutomaticoItem.Visible = true;

            ToolStripMenuItem ltsmiDocumentoAutomaticoItemAlbaran = new ToolStripMenuItem("Albarán");
            ltsmiDocumentoAutomaticoItemAlbaran.Name = "docuautoalbaran";
            ltsmiDocumentoAutomaticoItemAlbaran.Click += new EventHandler((sender, e) => menuDocumentoAutomatico(sender, e, eTipoDocumento.AlbaranCompra));
            ltsmiDocumentoAutomaticoItemAlbaran.Visible = true;
            ltsmiDocumentoAutomaticoItem.DropDownItems.Add(ltsmiDocumentoAutomaticoItemAlbaran);

            ToolStripMenuItem ltsmiDocumentoAutomaticoItemPedido = new ToolStripMenuItem("Pedido");
            ltsmiDocumentoAutomaticoItemPedido.Name = "docuautopedido";
            ltsmiDocumentoAutomaticoItemPedido.Click += new EventHandler((sender, e) => menuDocumentoAutomatico(sender, e, eTipoDocumento.PedidoCompra));
            ltsmiDocumentoAutomaticoItemPedido.Visible = true;
            ltsmiDocumentoAutomaticoItem.DropDownItems.Add(ltsmiDocumentoAutomaticoItemPedido);

            ToolStripMenuItem ltsmiDocumentoAutomaticoItemPropuesta = new ToolStripMenuItem("Propuesta");
            ltsmiDocumentoAutomaticoItemPropuesta.Name = "docuautopropuesta";
            ltsmiDocumentoAutomaticoItemPropuesta.Click += new EventHandler((sender, e) => menuDocumentoAutomatico(sender, e, eTipoDocumento.PropuestaCompra));
            ltsmiDocumentoAutomaticoItemPropuesta.Visible = true;
            ltsmiDocumentoAutomaticoItem.DropDownItems.Add(ltsmiDocumentoAutomaticoItemPropuesta);

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
            {
                ToolStripMenuItem ltsmiDocumentoAutomaticoItemDeposito = new ToolStripMenuItem("Depósito");
                ltsmiDocumentoAutomaticoItemDeposito.Name = "docuautodeposito";
                ltsmiDocumentoAutomaticoItemDeposito.Click += new EventHandler((sender, e) => menuDocumentoAutomatico(sender, e, eTipoDocumento.DepositoCompra));
                ltsmiDocumentoAutomaticoItemDeposito.Visible = true;
                ltsmiDocumentoAutomaticoItem.DropDownItems.Add(ltsmiDocumentoAutomaticoItemDeposito);
            }

            ltsmiProcesos.Items.Add(ltsmiDocumentoAutomaticoItem);
        }

        /// <summary>
        /// Crea un documento de compra automático del tipo indicado para el proveedor en curso
        /// y abre su formulario en modo 'AUTOMATIC'.
        /// </summary>
        /// <param name="sender">objecte</param>
        /// <param name="e">EventArgs</param>
        /// <param name="leTipoDocumento">Tipo de documento a crear</param>
        private void menuDocumentoAutomatico(object sender, EventArgs e, eTipoDocumento leTipoDocumento)
        {
            // A supplier code is required before any document is created.
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            Proveedor proveedor = (Proveedor)_ewMante;

            // dynamic is used because the document and form types differ per branch, so their
            // members are resolved at run time.
            dynamic loFormulario = null;
            object[] loMensajesDefConFichero = null;
            string empresaTabBetaAContabilizar = _cEmpresa;
            string _cAlbaranCompraID = _ewMante._Codigo;
            // Starts true, so a type with no branch shows no message and opens no form, because
            // loFormulario stays null.
            bool llDocumentoAutomaticoCreado = true;
            dynamic loNewTipoDoc;
            string lcMessage = "";

            // Each branch creates a document object and tries _New for the company. On failure it
            // records the document's error text, or a default message, and marks the document as
            // not created; on success it picks the matching form. Every branch then abandons the
            // document object before leaving. Only the albarán call passes the supplier code to
            // _New, but every form receives "AUTOMATIC", the company and the supplier code.
            switch (leTipoDocumento)
            {
                case eTipoDocumento.AlbaranCompra:
                    loNewTipoDoc = new ewDocCompraALBARAN();
                    if (!loNewTipoDoc._New(empresaTabBetaAContabilizar, tcProveedor: _cAlbaranCompraID))
                    {
                        if (string.IsNullOrWhiteSpace(loNewTipoDoc._Mensaje_Error))
                        {
                            lcMessage = "No se ha generado el albarán de compra.";
                        }
                        else
                        {
                            lcMessage = (string)loNewTipoDoc._Mensaje_Error;
                        }
                        llDocumentoAutomaticoCreado = false;
                    }
                    else
                    {
                        loFormulario = new frmDocCompraAlbaran();
                        loMensajesDefConFichero = new object[] { "AUTOMATIC", empresaTabBetaAContabilizar, _cAlbaranCompraID };
                    }
                    loNewTipoDoc._Abandonar_Documento();
                    break;
                case eTipoDocumento.PedidoCompra:
                    loNewTipoDoc = new ewDocCompraPEDIDO();
                    if (!loNewTipoDoc._New(empresaTabBetaAContabilizar))
                    {
                        if (string.IsNullOrWhiteSpace(loNewTipoDoc._Mensaje_Error))
                        {
                            lcMessage = "No se ha generado el pedido de compra.";
                        }
                        else
                        {
                            lcMessage = (string)loNewTipoDoc._Mensaje_Error;
                        }
                        llDocumentoAutomaticoCreado = false;
                    }
                    else
                    {
                        loFormulario = new frmDocCompraPedido();
                        loMensajesDefConFichero = new object[] { "AUTOMATIC", empresaTabBetaAContabilizar, _cAlbaranCompraID };
                    }
                    loNewTipoDoc._Abandonar_Documento();
                    break;
                case eTipoDocumento.PropuestaCompra:
                    loNewTipoDoc = new ewDocCompraPROPUESTA();
                    if (!loNewTipoDoc._New(empresaTabBetaAContabilizar))
                    {
                        if (string.IsNullOrWhiteSpace(loNewTipoDoc._Mensaje_Error))
                        {
                            lcMessage = "No se ha generado la propuesta de compra.";
                        }
                        else
                        {
                            lcMessage = (string)loNewTipoDoc._Mensaje_Error;
                        }
                        llDocumentoAutomaticoCreado = false;
                    }
                    else
                    {
                        loFormulario = new frmDocCompraPropuesta();
                        loMensajesDefConFichero = new object[] { "AUTOMATIC", empresaTabBetaAContabilizar, _cAlbaranCompraID };
                    }
                    loNewTipoDoc._Abandonar_Documento();
                    break;
                case eTipoDocumento.DepositoCompra:
                    loNewTipoDoc = new ewDocCompraDEPOSITO();
                    if (!loNewTipoDoc._New(empresaTabBetaAContabilizar))
                    {
                        if (string.IsNullOrWhiteSpace(loNewTipoDoc._Mensaje_Error))
                        {
                            lcMessage = "No se ha generado el depósito de compra.";
                        }
                        else
                        {
                            lcMessage = (string)loNewTipoDoc._Mensaje_Error;
                        }
                        llDocumentoAutomaticoCreado = false;
                    }
                    else
                    {
                        loFormulario = new frmDocCompraDeposito();
                        loMensajesDefConFichero = new object[] { "AUTOMATIC", empresaTabBetaAContabilizar, _cAlbaranCompraID };
                    }
                    loNewTipoDoc._Abandonar_Documento();
                    break;
                default:
                    break;
            }

            // A failure shows the message and opens no form.
            if (!llDocumentoAutomaticoCreado)
            {
                this._MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (loFormulario != null)
            {
                // The keep-running flag is set before _Init receives "AUTOMATIC", the company and
                // the supplier code; the form then opens as a dialog.
                loFormulario._Mantener_Ejecucion = true;
                loFormulario._Init(loMensajesDefConFichero);
                loFormulario._ShowDialog();
            }
        }
        /// <summary>
        /// Opens payment forecasts for the current supplier code.
        /// </summary>
        private void menuConsultarPrevisiones(object sender, EventArgs e)
        {
            new frmPrevisionPago(_ewMante._Codigo, "", false, "")._ShowDialog();
        }

        /// <summary>
        /// Runs the "ESTRAC" listing with its account filter set to the single trimmed supplier
        /// code, after checking that a code exists.
        /// </summary>
        private void menuConsultarExtracto(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            brinoria.botones.Clases.btListados ltBtListado = new botones.Clases.btListados();
            ltBtListado._NombreListado = "ESTRAC";
            var loFiltroCuentaBetween = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
            loFiltroCuentaBetween._Unico = _ewMante._Codigo.Trim();
            ltBtListado._DefaultValues.Add("txtCuentaDesdeHasta", loFiltroCuentaBetween);
            ltBtListado.PerformClick();
        }

        /// <summary>
        /// Runs the "COSTTAR" listing with the supplier filter set to one value (_Intervalo false);
        /// the button object is disposed after the click.
        /// </summary>
        private void menuConsultarTarifas(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }


            using (var ltBtListado = new brinoria.botones.Clases.btListados())
            {
                ltBtListado._NombreListado = "COSTTAR";
                var loFiltroCampoBetween = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
                loFiltroCampoBetween._Intervalo = false;
                loFiltroCampoBetween._Unico = _ewMante._Codigo;
                ltBtListado._DefaultValues.Add("txtProveedDesdeHasta", loFiltroCampoBetween);
                ltBtListado.PerformClick();
            }
        }

        /// <summary>
        /// "Compras" is always present. "Cuenta contable" appears only when _Torbetro, stand-alone
        /// mode and invoicing-only mode are all off.
        /// </summary>
        private void prepararMenuEstadisticas(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiEstadisticasItem = new ToolStripMenuItem("Estadísticas");
            ltsmiEstadisticasItem.Name = "estadis";
            ltsmiEstadisticasItem.Visible = true;

            ToolStripMenuItem ltsmiEstadisticasCompra = new ToolStripMenuItem("Compras");
            ltsmiEstadisticasCompra.Name = "estadiscompras";
            ltsmiEstadisticasCompra.Click += new EventHandler(menuEstadisCompras);
            ltsmiEstadisticasCompra.Visible = true;
            ltsmiEstadisticasItem.DropDownItems.Add(ltsmiEstadisticasCompra);

            if (!_Torbetro && !_lStandAlone && !_lSoloFactu)
            {
                ToolStripMenuItem ltsmiEstadisticasCCont = new ToolStripMenuItem("Cuenta contable");
                ltsmiEstadisticasCCont.Name = "estadisccontable";
                ltsmiEstadisticasCCont.Click += new EventHandler(menuEstadisCContable);
                ltsmiEstadisticasCCont.Visible = true;
                ltsmiEstadisticasItem.DropDownItems.Add(ltsmiEstadisticasCCont);
            }

            ltsmiProcesos.Items.Add(ltsmiEstadisticasItem);
        }

        /// <summary>
        /// The trimmed supplier code is used as the account number, with the supplier name as its
        /// description.
        /// </summary>
        private void menuEstadisCContable(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            brinoria.contabilidad.frmListEstCuentaContables frmEstCContable = new brinoria.contabilidad.frmListEstCuentaContables();
            frmEstCContable._Cuenta = _ewMante._Codigo.Trim();
            frmEstCContable._DescripCuenta = _ewMante._Nombre;

            // se llama al frm de estadísticas por cuenta contable
            frmEstCContable._ShowDialog();
        }

        /// <summary>
        /// Purchase statistics filtered by the current supplier code.
        /// </summary>
        private void menuEstadisCompras(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            frmLisEstComprasProveedor oListados = new frmLisEstComprasProveedor();
            oListados._Proveedor = _ewMante._Codigo;

            // se llama al frm de estadísticas por proveedor
            oListados._ShowDialog();
        }

        /// <summary>
        /// The submenu is named "entregas" so that cargaDinamicaContenidoPagina can find and remove
        /// it. Printing is hidden under _Torbetro, and "Ver asiento" is also hidden in stand-alone
        /// mode.
        /// </summary>
        private void prepararMenuEntregasACuenta(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiEntregasItem = new ToolStripMenuItem("Entregas a cuenta");
            ltsmiEntregasItem.Name = "entregas";
            ltsmiEntregasItem.Visible = true;

            if (!_Torbetro)
            {
                ToolStripMenuItem ltsmiEntregasIF = new ToolStripMenuItem("Imprimir entrega");
                ltsmiEntregasIF.Name = "entregasimpfactura";
                ltsmiEntregasIF.Click += new EventHandler(menuEntregasImprimirFactura);
                ltsmiEntregasIF.Visible = true;
                ltsmiEntregasItem.DropDownItems.Add(ltsmiEntregasIF);
            }

            ToolStripMenuItem ltsmiEntregasVF = new ToolStripMenuItem("Ver factura");
            ltsmiEntregasVF.Name = "entregasverfactura";
            ltsmiEntregasVF.Click += new EventHandler(menuEntregasVerFactura);
            ltsmiEntregasVF.Visible = true;
            ltsmiEntregasItem.DropDownItems.Add(ltsmiEntregasVF);

            ToolStripMenuItem ltsmiEntregasVP = new ToolStripMenuItem("Ver previsión");
            ltsmiEntregasVP.Name = "entregasverprevision";
            ltsmiEntregasVP.Click += new EventHandler(menuEntregasVerPrevision);
            ltsmiEntregasVP.Visible = true;
            ltsmiEntregasItem.DropDownItems.Add(ltsmiEntregasVP);

            if (!_Torbetro && !_lStandAlone)
            {
                ToolStripMenuItem ltsmiEntregasVA = new ToolStripMenuItem("Ver asiento");
                ltsmiEntregasVA.Name = "entregasverasiento";
                ltsmiEntregasVA.Click += new EventHandler(menuEntregasVerAsiento);
                ltsmiEntregasVA.Visible = true;
                ltsmiEntregasItem.DropDownItems.Add(ltsmiEntregasVA);

            }

            ltsmiProcesos.Items.Add(ltsmiEntregasItem);
        }

        /// <summary>
        /// The deposit listing is added only when the global wl_depositos flag is set, the same
        /// flag that controls the deposit automatic document.
        /// </summary>
        private void prepararMenuListados(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiListadosItem = new ToolStripMenuItem("Listados");
            ltsmiListadosItem.Name = "listados";
            ltsmiListadosItem.Visible = true;

            ToolStripMenuItem ltsmiListadosFacturas = new ToolStripMenuItem("Facturas");
            ltsmiListadosFacturas.Name = "listadosfacturas";
            ltsmiListadosFacturas.Click += new EventHandler(menuListadosFacturas);
            ltsmiListadosFacturas.Visible = true;
            ltsmiListadosItem.DropDownItems.Add(ltsmiListadosFacturas);

            ToolStripMenuItem ltsmiListadosAlbaran = new ToolStripMenuItem("Albaranes");
            ltsmiListadosAlbaran.Name = "listadosalbaranes";
            ltsmiListadosAlbaran.Click += new EventHandler(menuListadosAlbaranes);
            ltsmiListadosAlbaran.Visible = true;
            ltsmiListadosItem.DropDownItems.Add(ltsmiListadosAlbaran);

            ToolStripMenuItem ltsmiListadosAlbaranPC = new ToolStripMenuItem("Albaranes pendientes de comprobar");
            ltsmiListadosAlbaranPC.Name = "listadosalbapendicomp";
            ltsmiListadosAlbaranPC.Click += new EventHandler(menuListadosAlbaranesPendientesDeComprobar);
            ltsmiListadosAlbaranPC.Visible = true;
            ltsmiListadosItem.DropDownItems.Add(ltsmiListadosAlbaranPC);

            ToolStripMenuItem ltsmiListadosPedidoPR = new ToolStripMenuItem("Pedidos pendientes de recibir");
            ltsmiListadosPedidoPR.Name = "listadospedipendirecibir";
            ltsmiListadosPedidoPR.Click += new EventHandler(menuListadosPedidosPendientesDeRecibir);
            ltsmiListadosPedidoPR.Visible = true;
            ltsmiListadosItem.DropDownItems.Add(ltsmiListadosPedidoPR);

            ToolStripMenuItem ltsmiListadosPropuesta = new ToolStripMenuItem("Propuestas");
            ltsmiListadosPropuesta.Name = "listadospropuestas";
            ltsmiListadosPropuesta.Click += new EventHandler(menuListadosPropuestas);
            ltsmiListadosPropuesta.Visible = true;
            ltsmiListadosItem.DropDownItems.Add(ltsmiListadosPropuesta);

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
            {
                ToolStripMenuItem ltsmiListadosDeposito = new ToolStripMenuItem("Depósitos");
                ltsmiListadosDeposito.Name = "listadosdepositos";
                ltsmiListadosDeposito.Click += new EventHandler(menuListadosDepositos);
                ltsmiListadosDeposito.Visible = true;
                ltsmiListadosItem.DropDownItems.Add(ltsmiListadosDeposito);
            }

            ltsmiProcesos.Items.Add(ltsmiListadosItem);
        }


        /// <summary>
        /// The listing handlers follow one scheme: require a code, set the listing name, filter the
        /// supplier to that single code, and when the supplier has a currency also preset the
        /// currency combo, then trigger the listing button. This one runs "FACT_LISC".
        /// </summary>
        private void menuListadosFacturas(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            String lcMenor = "";
            String lcAlta = "";
            brinoria.functions.FUNCTIONS._MaxMin("codigo", "vendedor", ref lcMenor, ref lcAlta, "gestion", "", "");

            botones.Clases.btListados ltBtListado = new botones.Clases.btListados();
            ltBtListado._NombreListado = "FACT_LISC";

            var loFiltroProveedorBetween = new listados.Clases.ConfiguradorFiltroVisual();
            loFiltroProveedorBetween._Unico = _ewMante._Codigo.Trim();
            ltBtListado._DefaultValues.Add("txtProveedDesdeHasta", loFiltroProveedorBetween);

            if (!string.IsNullOrWhiteSpace(_Proveedor._Moneda))
            {
                var loFiltroDivisaManual = new txtbox.UserControls.cmbDivisaCompra();
                loFiltroDivisaManual._Codigo = _Proveedor._Moneda;
                ltBtListado._DefaultValues.Add("cmbdivisa", loFiltroDivisaManual);
            }

            ltBtListado.PerformClick();
        }

        /// <summary>
        /// Same scheme for the "ALBA_LISC" listing.
        /// </summary>
        private void menuListadosAlbaranes(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            botones.Clases.btListados ltBtListado = new botones.Clases.btListados();
            ltBtListado._NombreListado = "ALBA_LISC";

            var loFiltroProveedorBetween = new listados.Clases.ConfiguradorFiltroVisual();
            loFiltroProveedorBetween._Unico = _ewMante._Codigo;
            ltBtListado._DefaultValues.Add("txtProveedDesdeHasta", loFiltroProveedorBetween);

            if (!string.IsNullOrWhiteSpace(_Proveedor._Moneda))
            {
                var loFiltroDivisaManual = new txtbox.UserControls.cmbDivisaCompra();
                loFiltroDivisaManual._Codigo = _Proveedor._Moneda;
                ltBtListado._DefaultValues.Add("cmbdivisa", loFiltroDivisaManual);
            }

            ltBtListado.PerformClick();
        }

        /// <summary>
        /// Same scheme for the "ALBA_PC" listing.
        /// </summary>
        private void menuListadosAlbaranesPendientesDeComprobar(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            botones.Clases.btListados ltBtListado = new botones.Clases.btListados();
            ltBtListado._NombreListado = "ALBA_PC";

            var loFiltroProveedorBetween = new listados.Clases.ConfiguradorFiltroVisual();
            loFiltroProveedorBetween._Unico = _ewMante._Codigo.Trim();
            ltBtListado._DefaultValues.Add("txtProveedDesdeHasta", loFiltroProveedorBetween);


            if (!string.IsNullOrWhiteSpace(_Proveedor._Moneda))
            {
                var loFiltroDivisaManual = new txtbox.UserControls.cmbDivisaCompra();
                loFiltroDivisaManual._Codigo = _Proveedor._Moneda;
                ltBtListado._DefaultValues.Add("cmbdivisa", loFiltroDivisaManual);
            }

            ltBtListado.PerformClick();
        }


        /// <summary>
        /// Same scheme for the "PEN_RECI" listing.
        /// </summary>
        private void menuListadosPedidosPendientesDeRecibir(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            botones.Clases.btListados ltBtListado = new botones.Clases.btListados();
            ltBtListado._NombreListado = "PEN_RECI";

            var loFiltroProveedorBetween = new listados.Clases.ConfiguradorFiltroVisual();
            loFiltroProveedorBetween._Unico = _ewMante._Codigo.Trim();
            ltBtListado._DefaultValues.Add("txtProveedDesdeHasta", loFiltroProveedorBetween);


            if (!string.IsNullOrWhiteSpace(_Proveedor._Moneda))
            {
                var loFiltroDivisaManual = new txtbox.UserControls.cmbDivisaCompra();
                loFiltroDivisaManual._Codigo = _Proveedor._Moneda;
                ltBtListado._DefaultValues.Add("cmbdivisa", loFiltroDivisaManual);
            }

            ltBtListado.PerformClick();
        }


        /// <summary>
        /// Same scheme for the "L_PRECOM" listing.
        /// </summary>
        private void menuListadosPropuestas(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            botones.Clases.btListados ltBtListado = new botones.Clases.btListados();
            ltBtListado._NombreListado = "L_PRECOM";

            var loFiltroProveedorBetween = new listados.Clases.ConfiguradorFiltroVisual();
            loFiltroProveedorBetween._Unico = _ewMante._Codigo.Trim();
            ltBtListado._DefaultValues.Add("txtProveedDesdeHasta", loFiltroProveedorBetween);


            if (!string.IsNullOrWhiteSpace(_Proveedor._Moneda))
            {
                var loFiltroDivisaManual = new txtbox.UserControls.cmbDivisaCompra();
                loFiltroDivisaManual._Codigo = _Proveedor._Moneda;
                ltBtListado._DefaultValues.Add("cmbdivisa", loFiltroDivisaManual);
            }

            ltBtListado.PerformClick();
        }

        /// <summary>
        /// Same scheme for the "LISTDEP" listing, which is reachable only when deposits are
        /// enabled.
        /// </summary>
        private void menuListadosDepositos(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            botones.Clases.btListados ltBtListado = new botones.Clases.btListados();
            ltBtListado._NombreListado = "LISTDEP";

            var loFiltroProveedorBetween = new listados.Clases.ConfiguradorFiltroVisual();
            loFiltroProveedorBetween._Unico = _ewMante._Codigo.Trim();
            ltBtListado._DefaultValues.Add("txtProveedDesdeHasta", loFiltroProveedorBetween);

            if (!string.IsNullOrWhiteSpace(_Proveedor._Moneda))
            {
                var loFiltroDivisaManual = new txtbox.UserControls.cmbDivisaCompra();
                loFiltroDivisaManual._Codigo = _Proveedor._Moneda;
                ltBtListado._DefaultValues.Add("cmbdivisa", loFiltroDivisaManual);
            }

            ltBtListado.PerformClick();
        }
        #endregion

        /// <summary>
        /// Prepara los controles de código/nombre para buscar un registro y avisa a las páginas subscritas
        /// del cambio a modo búsqueda.
        /// </summary>
        private void prepararPantallaBuscarRegistro()
        {
            // Read-only is lifted first, then subscribed pages switch their own fields to search
            // mode, then the three header boxes are enabled.
            ewtextboxNombre.ReadOnly = false;
            ewtxtCif.ReadOnly = false;
            ewtxtRazonComercial.ReadOnly = false;
            _lisObservadoresCambioModoBusquedaProveedor.ForEach(loEle => loEle.OnNext(new CambioModoBusquedaProveedor(this)));
            ewtextboxNombre.Enabled = true;
            ewtxtCif.Enabled = true;
            ewtxtRazonComercial.Enabled = true;
        }

        /// <summary>
        /// Metodo para simular un binding entre control visual y propiedad de negocio
        /// </summary>
        /// <param name="toControl"></param>
        private void actualizarControlVisualConValorDeNegocio(Control toControl)
        {
            // Only the control's first binding is read back, pulling the business value into the
            // control; a control with no binding is left unchanged.
            if (toControl.DataBindings.Count > 0)
            {
                toControl.DataBindings[0].ReadValue();
            }
        }

        #region .: Eventos :.
        /// <summary>
        /// Enter on the name with no record loaded searches for suppliers by name. The text is
        /// trimmed and wrapped in % on both sides, so " acme " becomes "%acme%". The box is cleared
        /// before the search, and blank text does nothing.
        /// </summary>
        private void ewtextboxNombre_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro && e.KeyChar == (char)FUNCTIONS._GetReturn)
            {
                string _cNombre = ewtextboxNombre.Text;
                if (!string.IsNullOrWhiteSpace(_cNombre))
                {
                    ewtextboxNombre.Text = "";
                    _cNombre = "%" + _cNombre.Trim() + "%";
                    seleccionarRegistre("Nombre", _cNombre);
                }
            }
        }

        /// <summary>
        /// Same search on the CIF field, with "CIF" as the caption of the extra result column.
        /// </summary>
        private void ewtxtCif_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro && e.KeyChar == (char)FUNCTIONS._GetReturn)
            {
                string _cCIF = ewtxtCif.Text;
                if (!string.IsNullOrWhiteSpace(_cCIF))
                {
                    ewtxtCif.Text = "";
                    _cCIF = "%" + _cCIF.Trim() + "%";
                    seleccionarRegistre("CIF", _cCIF, "CIF");
                }
            }
        }

        /// <summary>
        /// Same search on the Nombre2 column, with "Razón comercial" as the column caption.
        /// </summary>
        private void ewtxtRazonComercial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro && e.KeyChar == (char)FUNCTIONS._GetReturn)
            {
                string _cRazonComercial = ewtxtRazonComercial.Text;
                if (!string.IsNullOrWhiteSpace(_cRazonComercial))
                {
                    ewtxtRazonComercial.Text = "";
                    _cRazonComercial = "%" + _cRazonComercial.Trim() + "%";
                    seleccionarRegistre("Nombre2", _cRazonComercial, "Razón comercial");
                }
            }
        }

        /// <summary>
        /// Este metodo lanza el formulario para que el usuario puedo seleccionar un registro con mejor gestion.
        /// Pues por defecto esta la opción de buscar registros por cada uno de los controles.
        /// </summary>
        /// <param name="tcField">Campo por el que se filtra</param>
        /// <param name="tcValue">Valor del filtro</param>
        /// <param name="tcCaption">Caption de la columna del campo filtrado</param>
        /// <param name="tdtSeleccionar">Datos a seleccionar, si ya se tienen</param>
        private void seleccionarRegistre(string tcField, object tcValue, string tcCaption = "", DataTable tdtSeleccionar = null)
        {
            // With no table passed in, this queries PROVEED for Codigo and Nombre filtered by the
            // given field and value; when a caption is given, the filtered field is added as the
            // third column.
            string _cCodigo = "";
            bool llCaption = !string.IsNullOrWhiteSpace(tcCaption);
            Int32 lnRegistros = 0;

            _Vista d_Vista = new _Vista("GESTION", "PROVEED", null, true, true);

            DataTable ldtInfo;
            if (tdtSeleccionar != null)
            {
                ldtInfo = tdtSeleccionar;
            }
            else
            {
                d_Vista._Fields = "Codigo, Nombre";
                if (llCaption)
                {
                    d_Vista._Fields += ", " + tcField;
                }
                d_Vista._Requery(new Dictionary<string, object>() { { tcField, tcValue } });
                ldtInfo = d_Vista._DataTable;
            }
            if (llCaption)
            {
                // Column index 2 is the filtered field in the query built above; a table passed in
                // with a caption must have at least three columns.
                ldtInfo.Columns[2].Caption = tcCaption;
            }
            lnRegistros = ldtInfo.Rows.Count;
            // Several rows open a picker, one row loads directly, and no rows leave the form as it
            // is.
            if (lnRegistros > 1)
            {
                // Si existeix més de un registre, mostrem la llista de selecció 
                //amb les altres dades
                Seleccionar frmQuest = new Seleccionar();
                frmQuest._CampoSeleccion = "Codigo";
                frmQuest._DataTable = ldtInfo;
                frmQuest._Titulo = "Seleccionar proveedor";
                frmQuest._ShowDialog();

                // The record is loaded only when the picker returns OK with a non-blank code.
                if (frmQuest.DialogResult == DialogResult.OK)
                {
                    _cCodigo = frmQuest._DataRowSelect["Codigo"].ToString();
                    if (!string.IsNullOrWhiteSpace(_cCodigo))
                    {
                        _ewMante._Codigo = _cCodigo;
                        _ewMante._Load();
                    }
                }
            }
            else if (lnRegistros == 1)
            {
                //Si només hi ha un registre seleccionat, carreguem-ne les dades
                _cCodigo = System.Convert.ToString(ldtInfo.Rows[0]["Codigo"]);
                if (!string.IsNullOrWhiteSpace(_cCodigo))
                {
                    _ewMante._Codigo = _cCodigo;
                    _ewMante._Load();
                    // The single-row path also calls _Refresh after loading.
                    _Refresh();
                }
            }
        }

        private void menuEntregasImprimirFactura(object sender, EventArgs e)
        {
            // Finds the down-payment page by control name anywhere in the form. Until that page
            // has been created nothing is found, so nothing happens; the same holds for the three
            // handlers below.
            var _ctls = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (_ctls.Length > 0)
            {
                ((ProveedorPaginaEntregas)_ctls[0])._MenuEntregasImprimirFactura();
            }
        }

        private void menuEntregasVerFactura(object sender, EventArgs e)
        {
            var _ctls = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (_ctls.Length > 0)
            {
                ((ProveedorPaginaEntregas)_ctls[0])._MenuEntregasVerFactura();
            }
        }

        private void menuEntregasVerPrevision(object sender, EventArgs e)
        {
            var _ctls = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (_ctls.Length > 0)
            {
                ((ProveedorPaginaEntregas)_ctls[0])._MenuEntregasVerPrevision();
            }
        }

        private void menuEntregasVerAsiento(object sender, EventArgs e)
        {
            var _ctls = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (_ctls.Length > 0)
            {
                ((ProveedorPaginaEntregas)_ctls[0])._MenuEntregasVerAsiento();
            }
        }

        #endregion

        #region .: Metodos independientes :.

        private bool tengoCodigoProveedor()
        {
            // True when the record has a non-blank code.
            return !string.IsNullOrWhiteSpace(_ewMante._Codigo);
        }

        #region Configuración y actualización de los iconos de social media.
        /// <summary>
        /// A fully transparent border (alpha 0) and no applied styles make the buttons show as
        /// plain images; prepararFormulario repeats these settings on show.
        /// </summary>
        private void configSocialIcons()
        {
            ewbtFacebook.FlatAppearance.BorderSize = 0;
            ewbtFacebook.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            ewbtFacebook._PropiedadesDeEstilos._AplicarEstilos = false;
            ewbtTwitter.FlatAppearance.BorderSize = 0;
            ewbtTwitter.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            ewbtTwitter._PropiedadesDeEstilos._AplicarEstilos = false;
        }


        /// <summary>
        /// A button is greyed and disabled when its handle is blank.
        /// </summary>
        private void refreshSocialIcons()
        {
            changeIconColor_ewtxtbox_TextChanged(_Proveedor._Facebook, ewbtFacebook, brinoria.images.Properties.Resources.facebook_gray_32, brinoria.images.Properties.Resources.facebook_32);
            changeIconColor_ewtxtbox_TextChanged(_Proveedor._Twitter, ewbtTwitter, brinoria.images.Properties.Resources.twitter_gray_32, brinoria.images.Properties.Resources.twitter_32);
        }
        #endregion

        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            // Ticks that come before the form is visible leave the timer running. The first
            // visible tick stops it, restores the opacity and brings the form to the front.
            if (this.Visible)
            {
                Timer oTimer = (Timer)sender;
                oTimer.Enabled = false;
                Opacity = 100;
                this.BringToFront();
            }
        }

        #endregion

        #region .: Eventos adicionales :.

        private void ewtxtCif_Leave(object sender, EventArgs e)
        {
            // With no record loaded, the typed search text is cleared.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro)
            {
                ((ewtextbox)sender).Text = "";
                return;
            }

            ewtextbox control = (ewtextbox)sender;
            // Blank text skips the duplicate check.
            if (string.IsNullOrWhiteSpace(control.Text))
            {
                return;
            }

            // Enter stored the trimmed text in Tag; if the trimmed text is unchanged, the check is
            // skipped.
            string lcControlTagged = Convert.ToString(control.Tag).Trim();
            string lcControlText = control.Text.Trim();
            if (lcControlText == lcControlTagged)
            {
                return;
            }

            string lcCodigoEnControlCodigo = ewtextboxCodigo.Text;

            // Only a changed, non-blank CIF reaches this call, which passes the new CIF to
            // _ShowProveedoresMismoCif.
            _Proveedor._ShowProveedoresMismoCif(lcControlText);
        }

        private void ewtxtCif_Enter(object sender, EventArgs e)
        {
            // Stores the starting text that ewtxtCif_Leave compares against.
            ewtextbox control = (ewtextbox)sender;
            control.Tag = control.Text.Trim();
        }

        private void ewtextboxNombre_Leave(object sender, EventArgs e)
        {
            // With no record loaded, the typed search text is discarded.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro)
            {
                ((ewtextbox)sender).Text = "";
            }
            if (!string.IsNullOrWhiteSpace(ewtextboxNombre.Text))
            {
                // Clear removes every error mark on the provider, not only the one on the name.
                _oErrorProvider.Clear();
            }
        }

        #endregion

        private void menuExportarWord_Click(object sender, EventArgs e)
        {
            // Passes the trimmed observations text to the Word export.
            FUNCTIONS.ExportarTextoAWord(_Proveedor._Observaciones.Trim());
        }

        private void OpcMenuDuplicar_Click(object sender, EventArgs e)
        {
            // Read-only users, a new record that has not been saved and an empty code are each
            // refused before the duplicate dialog opens.
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Proveedores'", "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (FormBase)null);
                return;
            }
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                FUNCTIONS._MessageBox("El código de proveedor origen no existe. Para poder duplicar un proveedor debe existir el proveedor origen", "Duplicar proveedores", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                // Setting DialogResult on a form shown modally closes it; None keeps it open.
                DialogResult = DialogResult.None;
                return;
            }


            if (string.IsNullOrWhiteSpace(_Proveedor._Codigo))
            {
                this._MessageBox("Debe seleccionar un proveedor primero",
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            // The duplicate dialog receives the record, the entity label, the supplier lookup
            // control type and the source code.
            brinoria.formul.Forms.frmDuplicarMante frmDuplicador = new brinoria.formul.Forms.frmDuplicarMante(_ewMante, "Proveedor", typeof(txtProveed), _Proveedor._Codigo, true);
            frmDuplicador._ShowDialog();
            if (DialogResult.Yes == frmDuplicador.DialogResult)
            {
                string lcMessage = "Se ha creado el proveedor " + frmDuplicador.lcNewCodigo + ".";
                // When the global flag WL_LISTASPREVM is off or there is no browser tab, the user
                // is asked whether to show the copy; otherwise the new code is selected in the
                // browser tab.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || _BrowserTabMante == null)
                {
                    lcMessage += Environment.NewLine + "¿Desea ver el proveedor duplicado? ";
                    DialogResult = FUNCTIONS._MessageBox(lcMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                    if (DialogResult == DialogResult.Yes)
                    {
                        _Proveedor._Codigo = frmDuplicador.lcNewCodigo;
                        // The items are removed from the end so that RemoveAt does not shift items
                        // not yet visited. The menu is then rebuilt before the form refreshes onto
                        // the copy.
                        for (int i = _MenuContext_OpcProc.Items.Count - 1; i >= 0; i--)
                            _MenuContext_OpcProc.Items.RemoveAt(i);
                        _PrepararMenu(_MenuContext_OpcProc);
                        _ewMante._FormMante._Refresh();
                        _Show();
                    }
                }
                else
                {
                    _Proveedor._Codigo = frmDuplicador.lcNewCodigo;
                    _BrowserTabMante._SeleccionarLinea(_Proveedor._Codigo);
                }
            }
            else
            {
                // A result other than Yes shows the dialog's error, or a default message when it
                // has none, and keeps the form open.
                string lcMessage = "No se ha podido ejecutar la duplicación.";
                if (!string.IsNullOrWhiteSpace(frmDuplicador.lcMsgError))
                {
                    lcMessage = frmDuplicador.lcMsgError;
                }
                DialogResult = FUNCTIONS._MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Este metodo ejecuta el click del primer radioButton de páginas del mantenimiento.
        /// </summary>
        private void seleccionarPrimeraPagina()
        {
            // The page buttons are found by name anywhere in the form, and only the first one is
            // clicked.
            Control[] loCtls = this.Controls.Find("ewButtonPaginas0", true);
            if (loCtls.Count() > 0)
            {
                ((ewradiobuttonTabMante)loCtls[0]).PerformClick();
            }
            // General and its contact page are selected whether or not the button was found.
            ewtcPaginas.SelectedTab = tpGeneral;
            ewtcGenerales.SelectedTab = tabDatosContacto;
        }


        /// <summary>
        /// Metodo llamado desde el OnShow en fase inicial de mantenimiento.
        /// </summary>
        private void prepararFormulario()
        {
            // The layout assumes an 8-character code box. Each extra character moves the name
            // label and box 10 px right and makes the box 10 px narrower. With MaxLength 10, for
            // example, both move 20 px right and the box goes from 430 to 410 wide; with MaxLength
            // 6 they move 20 px left and the box widens by 20.
            if (ewtextboxCodigo.MaxLength != 8)
            {
                int liNewLocationX = ewlabelNombre.Location.X + ((ewtextboxCodigo.MaxLength - 8) * 10);
                ewlabelNombre.Location = new Point(liNewLocationX, ewlabelNombre.Location.Y);
                liNewLocationX = ewtextboxNombre.Location.X + ((ewtextboxCodigo.MaxLength - 8) * 10);
                ewtextboxNombre.Location = new Point(liNewLocationX, ewtextboxNombre.Location.Y);
                ewtextboxNombre.Width = ewtextboxNombre.Width - ((ewtextboxCodigo.MaxLength - 8) * 10);
            }
            // Repeats configSocialIcons on show.
            ewbtFacebook.FlatAppearance.BorderSize = 0;
            ewbtFacebook.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            ewbtFacebook._PropiedadesDeEstilos._AplicarEstilos = false;
            ewbtTwitter.FlatAppearance.BorderSize = 0;
            ewbtTwitter.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            ewbtTwitter._PropiedadesDeEstilos._AplicarEstilos = false;
        }

        private void ewbtFacebook_Click(object sender, EventArgs e)
        {
            showFacebook(_Proveedor._Facebook);
        }
        private void showFacebook(string tcUser = "")
        {
            // A blank handle opens nothing. Otherwise the handle is appended to the service's
            // profile address and opened with Process.Start.
            if (!string.IsNullOrWhiteSpace(tcUser))
            {
                System.Diagnostics.Process.Start("https://www.facebook.com/" + tcUser);
            }
        }

        private void ewbtTwitter_Click(object sender, EventArgs e)
        {
            showTwitter(_Proveedor._Twitter);
        }

        private void showTwitter(string tcUser = "")
        {
            // Same rule as showFacebook: a blank handle opens nothing, otherwise the handle is
            // appended to the follow address.
            if (!string.IsNullOrWhiteSpace(tcUser))
            {
                System.Diagnostics.Process.Start("https://twitter.com/intent/follow?tw_p=followbutton&screen_name=" + tcUser);
            }
        }

        private void ewtextboxCodigo_Enter(object sender, EventArgs e)
        {
            ewtextbox oEwTextBox = (ewtextbox)sender;
            // Entering an empty, editable code box selects the first page and then gives focus
            // back to the code box.
            if (string.IsNullOrWhiteSpace(oEwTextBox.Text) && oEwTextBox.Enabled && !oEwTextBox.ReadOnly)
            {
                seleccionarPrimeraPagina();
                oEwTextBox.Focus();
            }
        }

        private void ewtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            ewtextbox ewTextBoxCodigo = (ewtextbox)sender;
            // The limit is three less than the box length. For example, MaxLength 8 gives 5, so
            // Enter on "4001" completes a code while "40010" is left to Validating.
            int liCtaLen = ewTextBoxCodigo.MaxLength - 3;

            if (e.KeyChar == (char)FUNCTIONS._GetReturn && (string.IsNullOrWhiteSpace(ewTextBoxCodigo.Text) || ewTextBoxCodigo.Text.Trim().Length < liCtaLen))
            {
                // Without full access no new code is proposed.
                if (_NivelAcceso != _TiposAccesosPantalla.Completo)
                {
                    this._MessageBox("Acceso de sólo lectura en la pantalla de proveedores. Imposible crear proveedores nuevos.",
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
                // The proposed code replaces whatever was typed.
                ewTextBoxCodigo.Text = _Proveedor.BuscarCrearCodigo(ewTextBoxCodigo.Text, true);
            }
        }

        private void ewtextboxCodigo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ewtextbox ewTextBoxCodigo = (ewtextbox)sender;
            string lcOrigenCuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
            // A blank code skips every check.
            if (string.IsNullOrWhiteSpace(ewTextBoxCodigo.Text))
            {
                return;
            }

            int liCtaLen = ewTextBoxCodigo.MaxLength;
            string lcCuenta = ewTextBoxCodigo.Text;

            // The account must belong to a supplier. On failure the box is cleared, validation is
            // cancelled and the record goes back to EsperandoCodigo, as in the later failures.
            if (!brinoria.contabilidad.CONTABILIDAD._EsProveedor(lcCuenta))
            {
                this._MessageBox("Esta cuenta no pertenece a un proveedor.",
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, DialogResult.OK);
                e.Cancel = true;
                ewTextBoxCodigo.Text = "";
                _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                return;
            }

            // A code of up to MaxLength - 3 characters is completed rather than rejected. With
            // MaxLength 8, for example, 5 characters are completed, 6 or 7 are rejected and 8 go
            // on.
            if (lcCuenta.Length <= liCtaLen - 3)
            {
                ewTextBoxCodigo.Text = _Proveedor.BuscarCrearCodigo(lcCuenta.Trim(), true);
                return;
            }

            if (lcCuenta.Length < liCtaLen && lcCuenta.Length > (liCtaLen - 3))
            {
                this._MessageBox("El código de proveedor tiene que se de " + liCtaLen + " dígitos.",
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, DialogResult.OK);
                e.Cancel = true;
                ewTextBoxCodigo.Text = "";
                _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                return;
            }

            // Without full access, a full-length code is accepted only if a supplier with that
            // code already exists.
            if (_NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                if (!new Proveedor() { _Codigo = ewTextBoxCodigo.Text}._Existe_Registro())
                {
                    this._MessageBox("Acceso de sólo lectura en la pantalla de proveedores. Imposible crear proveedores nuevos.",
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    ewTextBoxCodigo.Text = "";
                    _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void crearNiveles(string tcCuenta)
        {
            // Takes the first 1 to 4 characters as the four account levels; for example,
            // "40000001" gives "4", "40", "400" and "4000". A code shorter than four characters
            // makes Substring throw.
            string _nivel1 = tcCuenta.Substring(0, 1);
            string _nivel2 = tcCuenta.Substring(0, 2);
            string _nivel3 = tcCuenta.Substring(0, 3);
            string _nivel4 = tcCuenta.Substring(0, 4);
            // || stops at the first level the user agrees to open, so later levels are not checked
            // in that pass. Focus then moves on with a Tab.
            if (false 
                || GestinarCreacionDeNiveles(new brinoria.contabilidad.Nivel1(_nivel1), "nivel uno '" + _nivel1 + "'") 
                || GestinarCreacionDeNiveles(new brinoria.contabilidad.Nivel2(_nivel2), "nivel dos '" + _nivel2 + "'")
                || GestinarCreacionDeNiveles(new brinoria.contabilidad.Nivel3(_nivel3), "nivel tres '" + _nivel3 + "'")
                || GestinarCreacionDeNiveles(new brinoria.contabilidad.Nivel4(_nivel4), "nivel cuatro '" + _nivel4 + "'")
                )
            {
                SendKeys.Send("{TAB}");
            }
        }

        private bool GestinarCreacionDeNiveles(ewMante nivel, string nombreNivel)
        {
            bool res = false;
            // A level whose state is EntrandoNuevo counts as missing. True is returned only when
            // the user answers Yes, after which the level maintenance is shown with
            // _ForzarShowDialog set.
            if (nivel._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                if (this._MessageBox("El código de " + nombreNivel + " no existe.\n\n¿ Desea ir al mantenimiento para entrar los datos correspondientes ?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None) == DialogResult.Yes)
                {
                    res = true;
                    nivel._ForzarShowDialog = true;
                    nivel._Show();
                }
            }

            return res;
        }

        private void changeIconColor_ewtxtbox_TextChanged(string tcText, ewbutton toButton, Bitmap toFromImage, Bitmap toToImage)
        {
            // Blank text shows the first image and disables the button; any other text shows the
            // second image and enables it.
            if (string.IsNullOrWhiteSpace(tcText))
            {
                toButton.BackgroundImage = toFromImage;
                toButton.Enabled = false;
            }
            else
            {
                toButton.BackgroundImage = toToImage;
                toButton.Enabled = true;
            }
        }

        private void txtControlBusqueda_Leave(object sender, EventArgs e)
        {
            // Leaving the trade name box with no record loaded discards the typed search text.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro)
            {
                ((ewtextbox)sender).Text = "";
            }
        }

        #endregion
    }
}
