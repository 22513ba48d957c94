/*
 * Drives the customer maintenance form. Construction reads configuration, removes the pages the
 * setup does not use and wires control events; OnLoad and OnShown finish the screen while it stays
 * transparent until a timer reveals it. Pages are built lazily: tabPage_Selected creates a page's
 * user control on its first visit, links it to already-created pages through observer
 * subscriptions and binds only the visible page. While the record state is EsperandoCodigo, the
 * code, name, tax-ID and trade-name boxes act as search fields, and _Torbetro switches to an
 * alternative panel keyed by ERP code. Saving runs tax-ID checks first, cancelling replays mandate
 * snapshots, and a context menu opens listings, statistics and document forms for the current
 * customer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.cliente;
using brinoria.cliente.UserControls;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.perfiles.Forms;
using brinoria.serie.Forms;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.Forms
{
    partial class frmClientes // CONSTRUCTORES, PROCESOS PREVIOS Y EVENTOS
    {
        /// <summary>
        /// asignarVarConfig runs before InitializeComponent, so values such as _lnDigitos and
        /// _oUsuario are set before the handler wiring and tab setup that follow. In design mode
        /// only the designer layout is built.
        /// </summary>
        public frmClientes()
        {
            if (!DesignMode)
                asignarVarConfig();

            InitializeComponent();

            if (!DesignMode)
            {
                constructorVarios();
                constructorEventos();
            }
        }

        /// <summary>
        /// Follows the same sequence as the parameterless constructor. The given customer is
        /// assigned last because constructorVarios replaces _ewMante with a new Cliente, which
        /// would otherwise overwrite it.
        /// </summary>
        public frmClientes(Cliente toCliente)
        {
            if (!DesignMode)
                asignarVarConfig();

            InitializeComponent();

            if (!DesignMode)
            {
                constructorVarios();
                constructorEventos();
            }

            _ewMante = toCliente;
        }

        /// <summary>
        /// Overwrites several field defaults with values from EW_GLOBAL; Convert.ToDateTime and
        /// Convert.ToBoolean throw if a stored value cannot be converted.
        /// </summary>
        void asignarVarConfig()
        {
            _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            _oUsuario = Usuario._This;
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _cAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
            _lOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            _cCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

            _ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            _ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            // _lPVerde is true when either of the two global flags is set.
            _lPVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_verinf"));
        }

        /// <summary>
        /// Adds the stamp to the form itself, names the screen CLIENTES, starts with an empty
        /// Cliente, lists add-ons for deferred visual creation and removes the pages this setup
        /// does not use.
        /// </summary>
        void constructorVarios()
        {
            // IMPORTANTE: Para evitar el error al hacer doble clic en el botón extension, se tiene que añadir este control a mano en el designer de este formulario
            // "new brinoria.objetos.ewSelloBaja()"

            Controls.Add(ewSelloBaja1);

            _Pantalla = "CLIENTES";

            _ewMante = new Cliente();

            // Add-on names handed to the base form for deferred visual creation.
            // creacionDinamicaContenidoPagina calls _Addons_BindForms_CargaAplazada the first time
            // tpModulos is shown.
            _AddonsExtVisualCreacionAplazada = new List<string>() { "RGPD" };

            constructorCnfTabs();
        }

        /// <summary>
        /// Wires handlers for code, name, tax ID and trade-name fields; the TPV-panel handlers are
        /// only attached when _Torbetro is set, and the works button only when the works module is
        /// active.
        /// </summary>
        void constructorEventos()
        {
            //Aqui la lógica para detectar clicks en paginas y tabs
            ewtcPaginas.Selected += new TabControlEventHandler(tabPage_Selected);
            // All three tab controls share tabPage_Selected, so choosing a sub-page also triggers
            // page creation and binding.
            ewtcGenerales.Selected += new TabControlEventHandler(tabPage_Selected);
            ewtcCondiPago.Selected += new TabControlEventHandler(tabPage_Selected);

            // Index changes on the main and payment-condition tab controls recheck the per-page
            // edit permissions through validaPermisosUsuario.
            ewtcPaginas.SelectedIndexChanged += new EventHandler(ewtcPaginas_SelectedIndexChanged);
            ewtcCondiPago.SelectedIndexChanged += new EventHandler(ewtcCondiPago_SelectedIndexChanged);

            ewtextboxCodigo.Enter += new EventHandler(ewtextboxCodigo_Enter);
            ewtextboxCodigo.KeyPress += new KeyPressEventHandler(ewtextboxCodigo_KeyPress);
            // Validating completes or rejects the typed code and can cancel the focus change.
            ewtextboxCodigo.Validating += new System.ComponentModel.CancelEventHandler(ewtextboxCodigo_Validating);

            ewtextboxNombre.KeyPress += new KeyPressEventHandler(ewtextboxNombre_KeyPress);
            ewtextboxNombre.Leave += new EventHandler(ewtextboxNombre_Leave);

            ewtxtCif.Enter += new EventHandler(ewtxtCif_Enter);
            ewtxtCif.KeyPress += new KeyPressEventHandler(ewtxtCif_KeyPress);
            ewtxtCif.Leave += new EventHandler(ewtxtCif_Leave);

            ewbtTwitter.Click += new EventHandler(ewbtTwitter_Click);
            ewbtFacebook.Click += new EventHandler(ewbtFacebook_Click);

            ewtxtRazonComercial.KeyPress += new KeyPressEventHandler(ewtxtRazonComercial_KeyPress);
            // The trade-name box has no validation of its own; on leave it only clears itself
            // while the form is waiting for a code.
            ewtxtRazonComercial.Leave += new EventHandler(txtControlBusqueda_Leave);

            // The alternative code/name panel only receives handlers in _Torbetro mode; otherwise its
            // controls stay inert.
            if (_Torbetro)
            {
                // Reuses the code box's Enter handler, which returns to the first page when the
                // box is empty and editable.
                ewtextboxCodigoERPTPV.Enter += new EventHandler(ewtextboxCodigo_Enter);
                ewtextboxCodigoERPTPV.KeyPress += new KeyPressEventHandler(ewtextboxCodigoERPTPV_KeyPress);
                ewtextboxCodigoERPTPV.Validating += new System.ComponentModel.CancelEventHandler(ewtextboxCodigoERPTPV_Validating);

                ewtxtRazonComercialTPV.Leave += new EventHandler(txtControlBusqueda_Leave);
                ewtxtContactoTPV.Leave += new EventHandler(txtControlBusqueda_Leave);
                ewtxtCifTPV.Leave += new EventHandler(txtControlBusqueda_Leave);
            }

            // The works button handler is attached only with the works module on;
            // constructorCnfTabs removes the works page otherwise.
            if (_lObra)
            {
                ewbtObra.Click += new EventHandler(ewbtObra_Click);
            }
        }
        #region crearPestanyaDatosContacto
        /// <summary>
        /// Unlike the other pages, the contact-data page is built up front. Pages created later
        /// look it up under "tabDatosContacto" to subscribe to it.
        /// </summary>
        private void crearPestanyaDatosContacto()
        {
            // Cambiar suspendLayout de este control para mejorar la carga
            this.SuspendLayout();
            ITabMante idp = crearPagina(tabDatosContacto, typeof(ClientesPaginaGeneralDatosContacto), false);
            this.ResumeLayout();

            ClientesPaginaGeneralDatosContacto idpAux = (ClientesPaginaGeneralDatosContacto)idp;
            // The form listens to this page for country, leave-status and social-media changes,
            // and the page listens to the form's search-mode changes. Binding happens only after
            // these links exist.
            idpAux.Subscribe((IObserver<CambioPaisCliente>)this);
            idpAux.Subscribe((IObserver<CambioEstadoBajaCliente>)this);
            idpAux.Subscribe((IObserver<CambioDatosSocialMediaCliente>)this);
            Subscribe(idpAux);
            idpAux._Binding();
        }
        #endregion

        /// <summary>
        /// Pages removed here are never shown, so their lazy creation in
        /// creacionDinamicaContenidoPagina never runs. _Torbetro removes mandates, quotas and bank
        /// data. tpEntregasACuenta needs wl_entfac, tpObras needs the works module and
        /// tpSageNetwork needs wl_einvoice.
        /// </summary>
        void constructorCnfTabs()
        {
            if (_Torbetro)
            {
                ewtcCondiPago.TabPages.Remove(tabMandatos);
            }

            if (!_lEntFac)
            {
                ewtcPaginas.TabPages.Remove(tpEntregasACuenta);
            }

            if (_Torbetro)
            {
                ewtcCondiPago.TabPages.Remove(tabCuotas);
                ewtcCondiPago.TabPages.Remove(tabDatosBancarios);
            }

            if (!_lObra)
            {
                ewtcGenerales.TabPages.Remove(tpObras);
            }

            // Additional fields are hidden both in _Torbetro mode and when the company does not use
            // them.
            if (_Torbetro || !_Empresa._CamposAdicionales)
            {
                ewtcPaginas.TabPages.Remove(tpCamposAdicionales);
            }

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice")))
            {
                ewtcPaginas.TabPages.Remove(tpSageNetwork);
            }
        }

        /// <summary>
        /// Inspects keys before the base form handles them; both branches fall through to
        /// base.ProcessCmdKey, so no key is consumed here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F4)
            {
                // Pressing F4 while waiting for a code sets _AnularF4 when the contact page
                // reports that its postcode/country field has focus. A null from _ObtenerDato
                // counts as not focused.
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
                {
                    ITabMante idc = null;

                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out idc))
                    {
                        object loBooleanoFocus = ((ClientesPaginaGeneralDatosContacto)idc)._ObtenerDato("Codpos_Pais_Focused");
                        if (loBooleanoFocus != null && Convert.ToBoolean(loBooleanoFocus))
                            _AnularF4 = true;
                    }
                }
            }
            else if (keyData == Keys.Tab)
            {
                // Tabbing out of an empty code box while waiting for a code turns the name, tax-ID
                // and trade-name boxes into search fields.
                if (ewtextboxCodigo.Focused && String.IsNullOrWhiteSpace(ewtextboxCodigo.Text) && _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo) // Q_BUSCAR
                    prepararPantallaBuscarRegistro();
            }


            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Runs the certification checks first; a No answer in any of them returns false before
        /// anything is saved.
        /// </summary>
        protected override bool _Guardar()
        {           
            if (!comprobacionesPreviasGuardar()) return false;

            bool llSav = base._Guardar();

            if (llSav)
            {
                // After a successful save the mandate snapshots are disposed rather than kept for
                // a later cancel.
                vaciarDictCambiosMandatoTablas();

                // When the evaluation check with limit 50 reports true, the form and the record
                // become read-only. The title suffix is added only if it is not already present.
                if (FUNCTIONS._Es_Version_Evaluacion(_Pantalla, 50, false))
                {
                    Text = Text.Contains("(Sólo lectura)") ? Text : Text + " (Sólo lectura) ";
                    _ewMante._ReadOnly = true;
                    _ReadOnly = true;

                    _NivelAcceso = _TiposAccesosPantalla.SoloLectura;
                }
            }

            return llSav;
        }

        /// <summary>
        /// The three checks apply only when FACTUCERT is active and both certification conditions
        /// hold. They run in order, and the first No answer stops the rest.
        /// </summary>
        private bool comprobacionesPreviasGuardar()
        {
            if (EW_GLOBAL._ModuloActivo("FACTUCERT") && FunctionsExtraidasAddons._FacturacionActivadaAFechaSistema() && FunctionsExtraidasAddons._FacturacionCertificadaSistemaVerifactuONoVerifactu())
            {
                if (!comprobacionesTipoIdFisNacional()) return false;
                if (!comprobacionesNifReinoUnido()) return false;
                if (!comprobacionesNifGrecia()) return false;              
            }

            return true;
        }


        /// <summary>
        /// A customer counts as national when its country's letter code is ES or when no country is
        /// set. For a national customer with, say, NIFIVA as identification type, the question is
        /// shown; Vacio, NIF, Pasaporte and NoCensado pass silently. Because &amp;&amp;
        /// short-circuits, the message box appears only when all earlier conditions hold.
        /// </summary>
        private bool comprobacionesTipoIdFisNacional()
        {
            Cliente loCliente = (Cliente)_ewMante;

            bool llPaisEspania = false;

            if (!String.IsNullOrWhiteSpace(loCliente._Pais))
            {
                Paises loPais = new Paises();
                loPais._Codigo = loCliente._Pais;
                // _Letra is upper-cased and trimmed before the comparison, so " es" also matches.
                if (loPais._Letra.ToUpper().Trim() == "ES")
                    llPaisEspania = true;
            }
            else
            {
                // Los clientes sin código de país informado se tratan como nacionales
                llPaisEspania = true;
            }

            if (llPaisEspania && loCliente._TipoIdentificacionFiscal != TipoIdentificacionFiscal.Vacio
                                && loCliente._TipoIdentificacionFiscal != TipoIdentificacionFiscal.NIF
                                && loCliente._TipoIdentificacionFiscal != TipoIdentificacionFiscal.Pasaporte
                                && loCliente._TipoIdentificacionFiscal != TipoIdentificacionFiscal.NoCensado
                                && FUNCTIONS._MessageBox($"El país del cliente es España y su identificación fiscal no es NIF, Pasaporte o No censado." + Environment.NewLine + Environment.NewLine +
                                               $"Esta información podría generar incidencias en la certificación de documentos." + Environment.NewLine + Environment.NewLine +
                                               $"Revise el código de país y el tipo de identificación fiscal del cliente." + Environment.NewLine + Environment.NewLine +
                                               $"¿Desea continuar?", "Mantenimiento de clientes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;

            return true;
        }

        /// <summary>
        /// Prompts only for a customer in a country with letter code GB whose identification type
        /// is NIFIVA and whose tax ID starts with two letters other than GB or XI. "FR123456"
        /// prompts, while "GB123456" and "123456789" do not. A tax ID shorter than two characters
        /// is stopped by the length test before any indexing.
        /// </summary>
        private bool comprobacionesNifReinoUnido()
        {
            Cliente loCliente = (Cliente)_ewMante;

            bool llPaisReinoUnido = false;

            if (!String.IsNullOrWhiteSpace(loCliente._Pais))
            {
                Paises loPais = new Paises();
                loPais._Codigo = loCliente._Pais;
                if (loPais._Letra.ToUpper().Trim() == "GB")
                    llPaisReinoUnido = true;
            }

            if (llPaisReinoUnido && loCliente._TipoIdentificacionFiscal == TipoIdentificacionFiscal.NIFIVA && loCliente._NIF.Length >= 2 &&
                Char.IsLetter(loCliente._NIF[0]) && Char.IsLetter(loCliente._NIF[1]) &&
                loCliente._NIF.Substring(0,2).ToUpper() != "GB" && loCliente._NIF.Substring(0, 2).ToUpper() != "XI" &&
                FUNCTIONS._MessageBox($"El país del cliente es Reino Unido y su CIF no comienza por GB o XI." + Environment.NewLine + Environment.NewLine +
                            $"Esta información podría generar incidencias en la certificación de documentos." + Environment.NewLine + Environment.NewLine +
                            $"Revise el código de país y el CIF del cliente." + Environment.NewLine + Environment.NewLine +
                            $"¿Desea continuar?", "Mantenimiento de clientes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;

            return true;
        }

        /// <summary>
        /// Follows the UK check's pattern with EL as the only accepted prefix: "GR12345" prompts,
        /// while "EL12345" does not.
        /// </summary>
        private bool comprobacionesNifGrecia()
        {
            Cliente loCliente = (Cliente)_ewMante;

            bool llPaisGrecia = false;

            if (!String.IsNullOrWhiteSpace(loCliente._Pais))
            {
                Paises loPais = new Paises();
                loPais._Codigo = loCliente._Pais;
                if (loPais._Letra.ToUpper().Trim() == "GR")
                    llPaisGrecia = true;
            }

            if (llPaisGrecia && loCliente._TipoIdentificacionFiscal == TipoIdentificacionFiscal.NIFIVA && loCliente._NIF.Length >= 2 &&
                Char.IsLetter(loCliente._NIF[0]) && Char.IsLetter(loCliente._NIF[1]) && loCliente._NIF.Substring(0, 2).ToUpper() != "EL" &&
                FUNCTIONS._MessageBox($"El país del cliente es Grecia y su CIF no comienza por EL." + Environment.NewLine + Environment.NewLine +
                            $"Esta información podría generar incidencias en la certificación de documentos." + Environment.NewLine + Environment.NewLine +
                            $"Revise el código de país y el CIF del cliente." + Environment.NewLine + Environment.NewLine +
                            $"¿Desea continuar?", "Mantenimiento de clientes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;

            return true;
        }

        /// <summary>
        /// After the base cancel, puts focus back on the ERP code box in _Torbetro mode and replays
        /// any mandate snapshots taken while editing.
        /// </summary>
        protected override void _Cancelar()
        {
            // NOTE Como base._Cancelar(); recarga la pestaña que se este viendo borrara los pantalons cargados por lo tanto, hay que tenerlo en cuenta
            base._Cancelar();

            // In _Torbetro mode the ERP code box is cleared and focused so the user can type the next
            // code directly.
            if (_Torbetro && _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                ewtextboxCodigoERPTPV.Text = String.Empty;
                ewtextboxCodigoERPTPV.Focus();
            }

            // The replay empties the dictionary afterwards, so a second cancel has nothing to
            // replay.
            if (_oDictCambiosMandatosTablas.Count > 0)
                revertirCambiosMandatosDocumentos();
        }


        /// <summary>
        /// Con el objeto _ImagenesOpciones se pueden añadir imágenes de Resources a las pestañas
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            // IMPORTANTE llamar siempre a la clase padre
            base._PrepararImagenesOpciones();

            // Añadir aquí todas las imágenes a las pestañas
            _ImagenesOpciones.Add("tpGeneral", Resources.general);
            // Keys must match the TabPage Name values set in InitializeComponent.
            _ImagenesOpciones.Add("tpCondiPago", Resources.payment_conditions);
            _ImagenesOpciones.Add("tpDescuentos", Resources.discount);
            _ImagenesOpciones.Add("tpEntregasACuenta", Resources.delivery);
            _ImagenesOpciones.Add("tpCamposAdicionales", Resources.insert_line);
            _ImagenesOpciones.Add("tpModulos", Resources.add_ons);
            _ImagenesOpciones.Add("tpSageNetwork", Resources.cuenta_sage);
        }

        /// <summary>
        /// Jumps to the first page only when the search ended on a record with a code; a search
        /// that leaves the form waiting keeps the current page.
        /// </summary>
        protected override void _Buscar()
        {
            base._Buscar();

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro && !String.IsNullOrWhiteSpace(_Cliente._Codigo))
            {
                // Primero seleccionar la pestaña General y luego la pestaña Datos de contacto puesto que así se adapta a las diferentes tablas
                seleccionarPrimeraPagina();
            }
        }

        /// <summary>
        /// Keeps the form at zero opacity while the stamp, works grid, icons, contact page and
        /// combo are prepared. The timer created here stays disabled until OnShown attaches its
        /// Tick handler, so it cannot fire earlier.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                Opacity = 0;

                _oTimerCargaPantalla = new Timer();
                _oTimerCargaPantalla.Enabled = false; //Necesario desactivarlo y volver a activarlo más adelante

                mostrarBaja();
                loadModulos();

                // Configuraciones específicas
                ConfigSocialIcons();
                refreshSocialIcons();

                crearPestanyaDatosContacto();

                //Q_PASAPORTE Meter las opciones al combo
                Dictionary<string, TipoIdentificacionFiscal> dicOpciones = new Dictionary<string, TipoIdentificacionFiscal>();
                // Each enum value becomes a combo entry keyed by its description text; two values
                // with the same description would make Dictionary.Add throw.
                foreach (TipoIdentificacionFiscal lerTipoId in Enum.GetValues(typeof(TipoIdentificacionFiscal)))
                {
                    dicOpciones.Add(lerTipoId.__GetDescription(), lerTipoId);
                }

                // The combo lists KeyValuePair items. It shows Key, the description, and returns
                // Value, the enum, through SelectedValue, which bindingPestanyaCodigoNombre binds
                // to _TipoIdentificacionFiscal.
                ewComboTipoIdenFiscal.DisplayMember = "Key";
                ewComboTipoIdenFiscal.ValueMember = "Value";
                ewComboTipoIdenFiscal.DataSource = dicOpciones.ToList();

                _Refresh();
            }
        }

        /// <summary>
        /// prepararFormulario runs here, and _lCargandoPantalla drops to false only afterwards;
        /// from then on _Nuevo assigns codes at once instead of deferring them.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Preparar formulario - llamar despues a la pintura del estado _EstadoMantenimiento.EsperandoCodigo
            prepararFormulario();

            _lCargandoPantalla = false;

            if (!DesignMode)
            {
                _oTimerCargaPantalla.Tick += new EventHandler(timerCargaPantalla_Tick);
                // A 1 ms interval lets the first tick run as soon as the message loop is free
                // after showing.
                _oTimerCargaPantalla.Interval = 1;
                _oTimerCargaPantalla.Enabled = true;

                // Handles a _Nuevo that arrived during loading, or an explicit _CrearNuevoCodigo.
                // The explicit code wins; otherwise BuscarCrearCodigo proposes one, and focus then
                // moves past the code box.
                if (_origenLlamadaBotonNuevo || !String.IsNullOrEmpty(_ewMante._CrearNuevoCodigo))
                {
                    _origenLlamadaBotonNuevo = false;
                    _Cliente._Codigo = String.IsNullOrEmpty(_ewMante._CrearNuevoCodigo) ? _Cliente.BuscarCrearCodigo(String.Empty, false) : _ewMante._CrearNuevoCodigo;
                    SelectNextControl(ewtextboxCodigo, true, true, true, true); // Esta llamada solo funciona si se llama despues de todo el preparativo del OnShow, por esto se ha tenido que cambiar la lógica del _Nuevo() IMPORTANTE que se llama desde el _ew_Mante.cs
                }

                // Reopens the page and sub-page stored on the customer, but only when a customer
                // code is present.
                if (!String.IsNullOrWhiteSpace(_Cliente._TabSeleccionado) && !String.IsNullOrWhiteSpace(_Cliente._Codigo))
                    seleccionarPagina(_Cliente._TabSeleccionado, _Cliente._SubPaginaSeleccion);

                _SetTooltipToBtNuevo("pulsa INTRO para asignar código automático");
            }
        }



        /// <summary>
        /// While the form is still loading, base._Nuevo has run but no code is assigned yet; the
        /// flag hands that work to OnShown.
        /// </summary>
        protected override void _Nuevo()
        {
            base._Nuevo();

            if (_lCargandoPantalla)
            {
                _origenLlamadaBotonNuevo = true;
                return;
            }

            // When a new record is started from editing, BuscarCrearCodigo(..., true) creates the
            // code at once.
            if (NuevoDesdeEditando)
            {
                _Cliente._Codigo = _Cliente.BuscarCrearCodigo(String.Empty, true);
                SelectNextControl(ewtextboxCodigo, true, true, true, true); // Esta llamada solo funciona si se llama despues de todo el preparativo del OnShow, por esto se ha tenido que cambiar la lógica del _Nuevo() IMPORTANTE que se llama desde el _ew_Mante.cs
            }
        }

        /// <summary>
        /// Gives both icon buttons a transparent border (alpha 0), switches off
        /// _PropiedadesDeEstilos styling and removes them from the tab order, so they show only
        /// their background images.
        /// </summary>
        void ConfigSocialIcons()
        {
            ewbtFacebook.FlatAppearance.BorderSize = 0;
            ewbtFacebook.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            ewbtFacebook._PropiedadesDeEstilos._AplicarEstilos = false;
            ewbtFacebook.TabStop = false;

            ewbtTwitter.FlatAppearance.BorderSize = 0;
            ewbtTwitter.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            ewbtTwitter._PropiedadesDeEstilos._AplicarEstilos = false;
            ewbtTwitter.TabStop = false;
        }

        /// <summary>
        /// Each block adds an item and then configures Items[Count - 1], so an item must be fully
        /// set up before the next Add. The add order is the menu order. _BloquearControles and
        /// cargaDinamicaContenidoPagina look items up by the names "duplicar" and "entregas".
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            // Buscar
            base._PrepararMenu(toMenuStrip);

            #region OPCIONES SEPARADAS
            toMenuStrip.Items.Add("Exportar observaciones a Word");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "exportarword";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(opcMenu_ExportarWord_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

            toMenuStrip.Items.Add("Duplicar cliente");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "duplicar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(OpcMenuDuplicar_Click);

            toMenuStrip.Items.Add("Imprimir etiquetas");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "veretiquetas";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(opcMenuVerEtiquetas);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            #endregion

            // Correo
            prepararMenu_EnvioCorreo(toMenuStrip);

            // Documentos automaticos
            prepararMenu_DocumentosAutomaticos(toMenuStrip);

            toMenuStrip.Items.Add("Consultar riesgo");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "conriesgo";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(opcMenu_Consultar_Riesgo);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

            toMenuStrip.Items.Add("Consultar previsiones");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "conprevisiones";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(opcMenu_Consultar_Previsiones);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

            // The account statement needs full accounting, so it is hidden in _Torbetro, stand-alone
            // and invoicing-only setups.
            if (!_Torbetro && !_lStandAlone && !_lSoloFactu)
            {
                toMenuStrip.Items.Add("Consultar extracto");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "conextracto";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(opcMenu_Consultar_Extracto);
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            }

            // Estadísticas
            prepararMenu_Estadisticas(toMenuStrip);
            // Listados
            prepararMenu_Listados(toMenuStrip);


            // Whether the series and services submenus appear depends on module flags read when
            // the form was built.
            if (_lSeries)
                prepararMenu_Series(toMenuStrip);

            // Service listings are not offered in _Torbetro mode even when the services module is on.
            if (_lServeis && !_Torbetro)
                prepararMenu_Serveis(toMenuStrip);
        }

        /// <summary>
        /// Appends the cash-collections entry to the Listados submenu passed in, not to the
        /// top-level menu.
        /// </summary>
        void prepararMenu_CobrosEnMetalico(ToolStripMenuItem toToolStripMenuItemListados)
        {

            ToolStripMenuItem ltsmiListadosCobrosEnMetalico = new ToolStripMenuItem("Cobros en metálico");
            ltsmiListadosCobrosEnMetalico.Name = "cobrosEnMetalico";
            ltsmiListadosCobrosEnMetalico.Click += new EventHandler(opcMenu_ListadoCobrosEnMetalico);
            ltsmiListadosCobrosEnMetalico.Visible = true;
            toToolStripMenuItemListados.DropDownItems.Add(ltsmiListadosCobrosEnMetalico);
        }

        void opcMenuVerEtiquetas(object sender, EventArgs e)
        {
            ((Cliente)_ewMante)._Show_Etiquetas();
        }

        /// <summary>
        /// Refuses to open tpCondiPago when the user's special option "0014" is set. Every other
        /// page goes through the base check, whose result is returned.
        /// </summary>
        protected override bool _CambiarPaginaBefore(TabPage toTabPage)
        {
            bool llContinuar;

            if (toTabPage.Name == "tpCondiPago" && _oUsuario._Opcesp("0014"))
            {
                _MessageBox("El usuario no tiene acceso a los datos de facturación.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                llContinuar = false;
            }
            else
                llContinuar = base._CambiarPaginaBefore(toTabPage); // IMPORTANTE llamar a la clase padre siempre para realizar acciones por defecto

            return llContinuar;
        }

        /// <summary>
        /// An empty, editable code box means a fresh start, so the first page is selected and focus
        /// is then put back on the code box.
        /// </summary>
        void ewtextboxCodigo_Enter(object sender, EventArgs e)
        {
            // Select the next control inside ewtextboxCodigo_Validating, not inside this event
            ewtextbox loTextBox = (ewtextbox)sender;
            if (String.IsNullOrWhiteSpace(loTextBox.Text) && loTextBox.Enabled && !loTextBox.ReadOnly)
            {
                seleccionarPrimeraPagina();
                loTextBox.Focus();
            }
        }

        /// <summary>
        /// Enter on an empty or short code fills in an automatic code; skipped entirely in _Torbetro
        /// mode, which uses the ERP code box.
        /// </summary>
        void ewtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            ewtextbox loTextBox = (ewtextbox)sender;

            if (_Torbetro)
                return;

            // Codes shorter than MaxLength - 3 count as partial. With MaxLength 8 the limit is 5,
            // so Enter on an empty box or on "43" (length 2) asks BuscarCrearCodigo for a full
            // code, while "430001" is left for Validating.
            int lnLimiteDigitos = loTextBox.MaxLength - 3;

            if (e.KeyChar == 13) // Enter
            {
                if (String.IsNullOrWhiteSpace(loTextBox.Text) || loTextBox.Text.Trim().Length < lnLimiteDigitos)
                {
                    // A user without full access cannot create customers, so the automatic code is
                    // refused with a message.
                    if (_NivelAcceso != _TiposAccesosPantalla.Completo)
                    {
                        _MessageBox("Acceso de sólo lectura en la pantalla de clientes. Imposible crear clientes nuevos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                        return;
                    }

                    // Asignar código automático
                    loTextBox.Text = _Cliente.BuscarCrearCodigo(loTextBox.Text, true);
                }
            }
        }

        /// <summary>
        /// Checks run in order: the account must be a customer account, short codes are completed,
        /// lengths just under MaxLength are rejected, and with limited access the code must already
        /// exist. Each rejection clears the box, cancels the focus change and puts the record back
        /// in EsperandoCodigo.
        /// </summary>
        void ewtextboxCodigo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ewtextbox loTextBox = (ewtextbox)sender;

            if (String.IsNullOrWhiteSpace(loTextBox.Text))
                return;

            int lnMaxLength = loTextBox.MaxLength;
            string lcCodigo = loTextBox.Text;

            if (!CONTABILIDAD._EsCliente(lcCodigo))
            {
                _MessageBox("Esta cuenta no pertenece a un cliente.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                e.Cancel = true;
                loTextBox.Text = "";
                _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                return;
            }

            // With MaxLength 8, codes of up to 5 characters are completed by BuscarCrearCodigo, 6
            // or 7 characters are rejected as the wrong length, and 8 characters go on to the
            // access check.
            if (lcCodigo.Length <= lnMaxLength - 3)
            {
                // Completar el código de cliente
                loTextBox.Text = _Cliente.BuscarCrearCodigo(lcCodigo.Trim(), true);
                return;
            }
            else if (lcCodigo.Length < lnMaxLength && lcCodigo.Length > lnMaxLength - 3)
            {
                _MessageBox("El código de cliente tiene que ser de " + lnMaxLength.ToString() + " dígitos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                e.Cancel = true;
                loTextBox.Text = "";
                _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo; // Volver a esperar código
                return;
            }

            // Users with limited access may open an existing code but not enter a new one.
            if (_NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                Cliente loCli = new Cliente() { _Codigo = loTextBox.Text };

                if (!loCli._Existe_Registro())
                {
                    _MessageBox("Acceso de sólo lectura en la pantalla de clientes. Imposible crear clientes nuevos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    loTextBox.Text = "";
                    _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Enter in the name box while waiting for a code searches by name with a contains pattern:
        /// "garc" becomes "%garc%". The box is cleared before the search so it is ready for the
        /// next one.
        /// </summary>
        void ewtextboxNombre_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo && e.KeyChar == 13) // Q_BUSCAR
            {
                string lcTextoBuscado = ewtextboxNombre.Text;

                if (!String.IsNullOrWhiteSpace(lcTextoBuscado))
                {
                    ewtextboxNombre.Text = "";
                    lcTextoBuscado = "%" + lcTextoBuscado.Trim() + "%";

                    seleccionarRegistre("Nombre", lcTextoBuscado);
                }
            }
        }

        void ewtextboxNombre_Leave(object sender, EventArgs e)
        {
            // NOTE: Así queda preparado el textbox para volver a buscar el registro otra vez sin tener que hacer clic en el cuadro de texto

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo) // Q_BUSCAR
                ((ewtextbox)sender).Text = "";

            // A non-empty search text clears any pending marks from the error provider.
            if (!String.IsNullOrWhiteSpace(ewtextboxNombre.Text))
                _oErrorProvider.Clear(); // Limpiar posibles error para que no se muestre si esta informado algo en el control de busqueda
        }

        void ewtxtCif_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo && e.KeyChar == 13) // Q_BUSCAR
            {
                string lcTextoBuscado = ewtxtCif.Text;

                if (!String.IsNullOrWhiteSpace(lcTextoBuscado))
                {
                    ewtxtCif.Text = "";
                    lcTextoBuscado = "%" + lcTextoBuscado.Trim() + "%";

                    seleccionarRegistre("CIF", lcTextoBuscado, "CIF");
                }
            }
        }

        /// <summary>
        /// While the form waits for a code, the box is a search field and is only cleared.
        /// Otherwise, customers sharing the tax ID are shown only when the value differs from the
        /// one saved in Tag on Enter, so tabbing through without a change shows nothing.
        /// </summary>
        void ewtxtCif_Leave(object sender, EventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo) // Q_BUSCAR
            {
                ((ewtextbox)sender).Text = "";
                return;
            }

            ewtextbox loCif = (ewtextbox)sender;

            if (String.IsNullOrWhiteSpace(loCif.Text))
                return;

            string lcCifAntes = Convert.ToString(loCif.Tag).Trim();
            string lcCifAhora = loCif.Text.Trim();
            if (lcCifAhora == lcCifAntes)
                return;

            _Cliente._ShowClientesMismoCif(lcCifAhora);
        }

        /// <summary>
        /// Saves the trimmed tax ID on entry for the comparison in ewtxtCif_Leave.
        /// </summary>
        void ewtxtCif_Enter(object sender, EventArgs e)
        {
            ewtextbox loCif = (ewtextbox)sender;
            loCif.Tag = loCif.Text.Trim();
        }

        /// <summary>
        /// In _Torbetro mode the typed ERP code is translated to the internal customer code; an unknown
        /// ERP code keeps focus in the box.
        /// </summary>
        void ewtextboxCodigoERPTPV_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty ERP code passes. A code with no matching customer cancels validation and
            // keeps focus; a match loads the internal code and moves the state to
            // MostrandoRegistro.
            string codigoClienteEntradoManualmente = ewtextboxCodigoERPTPV.Text;

            if (!String.IsNullOrEmpty(codigoClienteEntradoManualmente))
            {
                string codigoCliente = _Cliente._ObtenerCodigoByCodigoERP(codigoClienteEntradoManualmente);

                if (String.IsNullOrEmpty(codigoCliente))
                {
                    _MessageBox("El cliente introducido no existe.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    e.Cancel = true;
                    return;
                }
                else
                {
                    _Cliente._Codigo = codigoCliente;
                    _ewMante._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
                }
            }
        }

        /// <summary>
        /// Enter on an empty ERP box creates a new customer. _Obtener_Codigo returns the next
        /// internal code and fills lcCodigo through ref, and that value becomes the ERP code.
        /// </summary>
        void ewtextboxCodigoERPTPV_KeyPress(object sender, KeyPressEventArgs e)
        {
            string lcCodigo = ewtextboxCodigoERPTPV.Text;

            if (e.KeyChar == 13 && String.IsNullOrWhiteSpace(lcCodigo))
            {
                if (_NivelAcceso != _TiposAccesosPantalla.Completo)
                {
                    _MessageBox("Acceso de sólo lectura en la pantalla de clientes. Imposible crear clientes nuevos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }

                string newCod = _Cliente._Obtener_Codigo(Cliente._Tipo_Cliente_New.Siguiente, "", ref lcCodigo);

                // Two sentinel results mean no code was obtained: a string of '@' or of '9' as
                // long as _lnDigitos. With _lnDigitos 8 these are "@@@@@@@@" and "99999999".
                if (newCod == new string('@', _lnDigitos))
                {
                    _MessageBox("Imposible obtener nuevo código de cliente para crear.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
                else if (newCod == new string('9', _lnDigitos))
                {
                    _MessageBox("Imposible obtener nuevo código de cliente para crear.\n\nYa existe el código de cliente máximo 43099999.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
                else
                {
                    // On success, the chained assignments set both the textbox and the customer
                    // property. The ledger account comes from _ObtenerCuentaContableErp, and
                    // _UpdateClienteERPCuentaCta stores the ERP code and the account.
                    _Cliente._Codigo = newCod; 
                    _Cliente._ClienteERP = ewtextboxCodigoERPTPV.Text = lcCodigo;
                    _Cliente._CtaContable = ewtextboxCodigoCTATPV.Text = _Cliente._ObtenerCuentaContableErp();

                    _Cliente._UpdateClienteERPCuentaCta();
                }
            }
        }

        /// <summary>
        /// Runs the same contains search as the name box, on column Nombre2 with the caption "Razón
        /// comercial".
        /// </summary>
        void ewtxtRazonComercial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo && e.KeyChar == 13) // Q_BUSCAR
            {
                string lcTextoBuscado = ewtxtRazonComercial.Text;

                if (!String.IsNullOrWhiteSpace(lcTextoBuscado))
                {
                    ewtxtRazonComercial.Text = "";
                    lcTextoBuscado = "%" + lcTextoBuscado.Trim() + "%";

                    seleccionarRegistre("Nombre2", lcTextoBuscado, "Razón comercial");
                }
            }
        }

        /// <summary>
        /// Turns the code/name panel into search fields. The read-only flag on the three main boxes
        /// is lifted, each search-mode observer is notified, and then the boxes of the active panel
        /// (_Torbetro or main) are enabled.
        /// </summary>
        void prepararPantallaBuscarRegistro()
        {
            ewtextboxNombre.ReadOnly = false;
            ewtxtCif.ReadOnly = false;
            ewtxtRazonComercial.ReadOnly = false;

            foreach (IObserver<CambioModoBusquedaCliente> loEle in _lisObservadoresCambioModoBusquedaCliente)
                loEle.OnNext(new CambioModoBusquedaCliente(this));

            if (_Torbetro)
            {
                ewtextboxNombreTPV.Enabled = true;
                ewtxtCifTPV.Enabled = true;
                ewtxtRazonComercialTPV.Enabled = true;

            }
            else
            {
                ewtextboxNombre.Enabled = true;
                ewtxtCif.Enabled = true;
                ewtxtRazonComercial.Enabled = true;
            }
        }

        /// <summary>
        /// Finds customers whose tcField matches tcValue, or uses tdtSeleccionar when one is given.
        /// Several rows open a Seleccionar dialog, exactly one row loads that customer and
        /// refreshes, and no rows leave the form unchanged.
        /// </summary>
        private void seleccionarRegistre(string tcField, object tcValue, string tcCaption = "", DataTable tdtSeleccionar = null)
        {
            string lcCodigo = "";

            bool llCaptionPersonalizado = !String.IsNullOrWhiteSpace(tcCaption);

            int lnRowCount = 0;
            DataTable dt;
            _Vista _vista = new _Vista("GESTION", "CLIENTES", null, true, true);

            if (tdtSeleccionar != null)
                dt = tdtSeleccionar;
            else
            {
                // The query returns Codigo and Nombre, plus tcField when a caption is given, which
                // puts tcField at column index 2, the column whose caption is replaced below. A
                // supplied table used with a caption must therefore have at least three columns.
                _vista._Fields = "Codigo, Nombre";
                if (llCaptionPersonalizado) _vista._Fields += ", " + tcField;

                // The filter maps tcField to the value, which carries the wildcard pattern built
                // by the callers.
                _vista._Requery(new Dictionary<string, object>() { { tcField, tcValue } });

                dt = _vista._DataTable;
            }

            if (llCaptionPersonalizado) dt.Columns[2].Caption = tcCaption;

            lnRowCount = dt.Rows.Count;

            if (lnRowCount > 1)
            {
                Seleccionar loSeleccionar = new Seleccionar();
                loSeleccionar._CampoSeleccion = "Codigo";
                loSeleccionar._DataTable = dt;
                loSeleccionar._Titulo = "Seleccionar cliente";
                loSeleccionar._ShowDialog();

                if (loSeleccionar.DialogResult == DialogResult.OK)
                {
                    // An OK result whose selected code is blank loads nothing.
                    lcCodigo = loSeleccionar._DataRowSelect["Codigo"].ToString();
                    if (!string.IsNullOrWhiteSpace(lcCodigo))
                    {
                        _ewMante._Codigo = lcCodigo;
                        _ewMante._Load();
                    }
                }
            }
            else if (lnRowCount == 1)
            {
                lcCodigo = Convert.ToString(dt.Rows[0]["Codigo"]);
                if (!string.IsNullOrWhiteSpace(lcCodigo))
                {
                    _ewMante._Codigo = lcCodigo;
                    _ewMante._Load();
                    _Refresh();
                }
            }
        }

        /// <summary>
        /// Shared Leave handler for the search boxes: it clears them while the form waits for a
        /// code, so the next search starts empty.
        /// </summary>
        void txtControlBusqueda_Leave(object sender, EventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo) // Q_BUSCAR
                ((ewtextbox)sender).Text = "";
        }

        /// <summary>
        /// Binds only what is visible. While loading, nothing is bound unless a record is being
        /// shown or edited. Otherwise the code/name panel and the current page or sub-page are
        /// bound, and the icons and stamp are updated to match the record.
        /// </summary>
        protected override void _Binding()
        {
            //Aqui la lógica para indicar que hay que hacer cuando se cargan las paginas
            base._Binding();

            if (_lCargandoPantalla && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
                return;

            bindingPestanyaCodigoNombre();

            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    BindingPaginaGeneral();
                    break;
                case "tpCondiPago":
                    bindingPagina(ewtcCondiPago.SelectedTab);
                    break;
                case "tpSageNetwork": //Q_SAGENETWORK
                    bindingPagina(tpSageNetwork);
                    break;
                case "tpModulos":
                    // tpModulos may have no add-on pages, in which case SelectedTab would be null.
                    if (ewtcModulos.TabPages.Count > 0)
                        bindingPagina(ewtcModulos.SelectedTab);
                    break;
                default:
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
            }

            // Preparar datos específicos
            refreshSocialIcons();
            mostrarBaja();
        }

        /// <summary>
        /// Binds the panel in use. The _Torbetro panel binds name, ERP code and ledger account, and
        /// the main panel binds the identification type through the combo's SelectedValue. Both
        /// panels take MaxLength from the record's field lengths and apply the "034" country rule
        /// to tax-ID validation.
        /// </summary>
        void bindingPestanyaCodigoNombre()
        {
            ewtextboxNombre.MaxLength = _ewMante._GetMaxLength("nombre"); ;

            if (_Torbetro)
            {
                BindearControlPropiedadMante(ewtxtRazonComercialTPV, "Text", "_RazonComercial");
                ewtxtRazonComercialTPV.MaxLength = _ewMante._GetMaxLength("Nombre2");

                BindearControlPropiedadMante(ewtextboxCodigoCTATPV, "Text", "_CtaContable");

                BindearControlPropiedadMante(ewtxtCifTPV, "Text", "_NIF");   // este esta puesto para el init del formulario y que se quede consistente después
                ewtxtCifTPV.MaxLength = _ewMante._GetMaxLength("Cif");

                BindearControlPropiedadMante(ewtextboxNombreTPV, "Text", "_Nombre");

                BindearControlPropiedadMante(ewtextboxCodigoERPTPV, "Text", "_ClienteERP");

                if (!String.IsNullOrWhiteSpace(_Cliente._Pais) && _Cliente._Pais != "034")
                    ewtxtCifTPV._Validacion = false;
                else
                    ewtxtCifTPV._Validacion = true;
            }
            else
            {
                BindearControlPropiedadMante(ewtxtCif, "Text", "_NIF");   // este esta puesto para el init del formulario y que se quede consistente después
                ewtxtCif.MaxLength = _ewMante._GetMaxLength("Cif");

                BindearControlPropiedadMante(ewtxtRazonComercial, "Text", "_RazonComercial");
                ewtxtRazonComercial.MaxLength = _ewMante._GetMaxLength("Nombre2");

                //Q_PASAPORTE  Bindear
                BindearControlPropiedadMante(ewComboTipoIdenFiscal, "SelectedValue", "_TipoIdentificacionFiscal");

                if (!String.IsNullOrWhiteSpace(_Cliente._Pais) && _Cliente._Pais != "034")
                    ewtxtCif._Validacion = false;
                else
                    ewtxtCif._Validacion = true;
            }
        }

        /// <summary>
        /// Fills the works grid from _Obras. AutoGenerateColumns is off, so setting each column's
        /// DataPropertyName to its Name maps the "codigo" and "nombre" columns built in
        /// loadModulosObras to table columns of the same names.
        /// </summary>
        void bindingModuloObras()
        {
            DataTable ldtObras = new DataTable();

            ldtObras = ((Cliente)_ewMante)._Obras();

            foreach (DataGridViewColumn dgc in ewgridObras.Columns)
                dgc.DataPropertyName = dgc.Name;

            ewgridObras.DataSource = ldtObras;
        }

        /// <summary>
        /// Menu and toolbar permission flags are set before base._BloquearControles runs. The
        /// record state then decides whether pages are editable: EditandoRegistro and EntrandoNuevo
        /// unlock them, EsperandoCodigo and MostrandoRegistro lock them, and any other state keeps
        /// the default lock. Duplicating is disabled while editing or entering a new customer.
        /// </summary>
        protected override void _BloquearControles()
        {
            bool llReadOnlyPaginas = true;

            // IMPORTANTE
            _Permitir_edicion_Menu = _NivelAcceso == _TiposAccesosPantalla.Completo;
            _Permitir_borrado_Menu = _NivelAcceso == _TiposAccesosPantalla.Completo || FormularioDeSoloLecturaPorSerUnaDemo(); //FACTUWEB Comprobar si hay que bloquear la opción de borrar por el hecho de ser una demo
            _Evitar_ReadOnly_Menu = _Torbetro;

            btToolStripMantenimientos._Permitir_edicion = _NivelAcceso == _TiposAccesosPantalla.Completo;
            btToolStripMantenimientos._Permitir_borrado = _NivelAcceso == _TiposAccesosPantalla.Completo || FormularioDeSoloLecturaPorSerUnaDemo(); //FACTUWEB Comprobar si hay que bloquear la opción de borrar por el hecho de ser una demo
            btToolStripMantenimientos._Evitar_ReadOnly = _Torbetro;

            base._BloquearControles();

            // Looked up by the name set in _PrepararMenu; if that item is renamed, this lookup
            // returns null.
            var lnoMenuDuplicar = _MenuContext_OpcProc.Items["duplicar"];
            lnoMenuDuplicar.Enabled = true;

            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    llReadOnlyPaginas = false;

                    if (_Torbetro)
                    {
                        ewtextboxCodigoERPTPV.ReadOnly = true;
                        ewtextboxCodigoERPTPV.Enabled = false;
                        ewtextboxNombreTPV.Enabled = true;
                        ewtextboxNombreTPV.ReadOnly = false;
                    }
                    lnoMenuDuplicar.Enabled = false;
                    break;
                // For a new customer outside _Torbetro, crearNiveles checks the account levels
                // implied by the code.
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    llReadOnlyPaginas = false;

                    if (_Torbetro)
                    {
                        ewtextboxCodigoERPTPV.ReadOnly = true;
                        ewtextboxCodigoERPTPV.Enabled = false;
                        ewtextboxNombreTPV.Enabled = true;
                        ewtextboxNombreTPV.ReadOnly = false;

                        ewtextboxNombreTPV.Focus();

                    }
                    else
                        crearNiveles(_ewMante._Codigo);
                    lnoMenuDuplicar.Enabled = false;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    if (!_lCargandoPantalla)
                        refreshSocialIcons();
                    llReadOnlyPaginas = true;

                    if (_Torbetro)
                    {
                        ewtextboxCodigoERPTPV.ReadOnly = false;
                        ewtextboxCodigoERPTPV.Enabled = true;
                        ewtextboxNombreTPV.Enabled = false;
                        ewtextboxNombreTPV.ReadOnly = true;
                    }
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    llReadOnlyPaginas = true;

                    if (_Torbetro)
                    {
                        ewtextboxNombreTPV.Enabled = false;
                        ewtextboxNombreTPV.ReadOnly = true;
                        ewtextboxCodigoERPTPV.Enabled = false;
                        ewtextboxCodigoERPTPV.ReadOnly = true;
                    }
                    break;
            }

            bloquearControlesCodigoNombre(llReadOnlyPaginas);
            bloquearControlesTabControl(ewtcGenerales, llReadOnlyPaginas);
            bloquearControlesTabControl(ewtcCondiPago, llReadOnlyPaginas);
            // Discounts stay locked without the user's discount permission, even while editing.
            bloquearControlesPagina(tpDescuentos, llReadOnlyPaginas || !Usuario._This._ModificarDescuentosCliente);
            bloquearControlesPagina(tpEntregasACuenta, llReadOnlyPaginas);
            bloquearControlesPagina(tpCamposAdicionales, llReadOnlyPaginas);
            bloquearControlesPagina(tpSageNetwork, llReadOnlyPaginas);
            bloquearControlesTabControl(ewtcModulos, llReadOnlyPaginas);

            // Runs last, so a page the user may not edit is locked again after the general unlock.
            validaPermisosUsuario();
        }

        /// <summary>
        /// Locks the tax-ID, trade-name and ID-type fields of the active panel; in _Torbetro mode the
        /// ledger account box is always disabled.
        /// </summary>
        void bloquearControlesCodigoNombre(bool tlReadOnly)
        {
            // The identification-type combo follows tlReadOnly in both modes, although it sits on
            // the main panel.
            if (!_Torbetro)
            {
                ewtxtCif.ReadOnly = tlReadOnly; 

                ewComboTipoIdenFiscal.Enabled = !tlReadOnly;

                ewtxtRazonComercial.ReadOnly = tlReadOnly;

            }
            else
            {
                ewtxtCifTPV.ReadOnly = tlReadOnly;

                ewtxtRazonComercialTPV.ReadOnly = tlReadOnly;

                ewComboTipoIdenFiscal.Enabled = !tlReadOnly;

                ewtextboxCodigoCTATPV.Enabled = false;
            }
        }

        void bloquearControlesModulos(bool tlReadOnly)
        {
        }

        #region MENU
        /// <summary>
        /// The sales entry is hidden when special option "0029" is set, and the ledger-account
        /// entry is hidden in _Torbetro, stand-alone and invoicing-only setups. The submenu is
        /// added only if at least one entry remains.
        /// </summary>
        void prepararMenu_Estadisticas(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiEstadis = new ToolStripMenuItem("Estadísticas");
            ltsmiEstadis.Name = "estadis";
            ltsmiEstadis.Visible = true;

            if (!Usuario._This._Opcesp("0029"))
            {
                ToolStripMenuItem ltsmiEstadisVentas = new ToolStripMenuItem("Ventas");
                ltsmiEstadisVentas.Name = "estadisventas";
                ltsmiEstadisVentas.Click += new EventHandler(opcMenu_Estadis_Ventas);
                ltsmiEstadisVentas.Visible = true;
                ltsmiEstadis.DropDownItems.Add(ltsmiEstadisVentas);
            }

            if (!_Torbetro && !_lStandAlone && !_lSoloFactu)
            {
                ToolStripMenuItem ltsmiEstadisCContable = new ToolStripMenuItem("Cuenta contable");
                ltsmiEstadisCContable.Name = "estadisccontable";
                ltsmiEstadisCContable.Click += new EventHandler(opcMenu_Estadis_CContable);
                ltsmiEstadisCContable.Visible = true;
                ltsmiEstadis.DropDownItems.Add(ltsmiEstadisCContable);
            }

            if (ltsmiEstadis.DropDownItems.Count > 0)
                ltsmiProcesos.Items.Add(ltsmiEstadis);
        }

        /// <summary>
        /// Delivery notes and orders are always offered; quotes and deposits only outside _Torbetro,
        /// deposits also only when deposits are enabled.
        /// </summary>
        void prepararMenu_DocumentosAutomaticos(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiDocuAuto = new ToolStripMenuItem("Documentos automáticos");
            ltsmiDocuAuto.Name = "docuauto";
            ltsmiDocuAuto.Visible = true;

            ToolStripMenuItem ltsmiDocuAutoAlbaran = new ToolStripMenuItem("Albarán");
            ltsmiDocuAutoAlbaran.Name = "docuautoalbaran";
            // Each entry passes its document type through a lambda to the shared handler, which
            // validates the customer before opening any form.
            ltsmiDocuAutoAlbaran.Click += (sender, e) => opcMenu_Documento_Automatico(sender, e, eTipoDocumento.AlbaranVenta);
            ltsmiDocuAutoAlbaran.Visible = true;
            ltsmiDocuAuto.DropDownItems.Add(ltsmiDocuAutoAlbaran);

            ToolStripMenuItem ltsmiDocuAutoPedido = new ToolStripMenuItem("Pedido");
            ltsmiDocuAutoPedido.Name = "docuautopedido";
            ltsmiDocuAutoPedido.Click += (sender, e) => opcMenu_Documento_Automatico(sender, e, eTipoDocumento.PedidoVenta);
            ltsmiDocuAutoPedido.Visible = true;
            ltsmiDocuAuto.DropDownItems.Add(ltsmiDocuAutoPedido);

            if (!_Torbetro)
            {
                ToolStripMenuItem ltsmiDocuAutoPresupuesto = new ToolStripMenuItem("Presupuesto");
                ltsmiDocuAutoPresupuesto.Name = "docuautopresupuesto";
                ltsmiDocuAutoPresupuesto.Click += (sender, e) => opcMenu_Documento_Automatico(sender, e, eTipoDocumento.PresupuestoVenta);
                ltsmiDocuAutoPresupuesto.Visible = true;
                ltsmiDocuAuto.DropDownItems.Add(ltsmiDocuAutoPresupuesto);

                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
                {
                    ToolStripMenuItem ltsmiDocuAutoDeposito = new ToolStripMenuItem("Depósito");
                    ltsmiDocuAutoDeposito.Name = "docuautodeposito";
                    ltsmiDocuAutoDeposito.Click += (sender, e) => opcMenu_Documento_Automatico(sender, e, eTipoDocumento.DepositoVenta);
                    ltsmiDocuAutoDeposito.Visible = true;
                    ltsmiDocuAuto.DropDownItems.Add(ltsmiDocuAutoDeposito);
                }
            }

            ltsmiProcesos.Items.Add(ltsmiDocuAuto);
        }

        /// <summary>
        /// Built on each visit to tpEntregasACuenta and removed when another page is shown (see
        /// cargaDinamicaContenidoPagina). With wl_fac_ent_cli set there are two invoice entries,
        /// the second labelled as the settled invoice; otherwise a single "Ver factura" entry opens
        /// the settled one.
        /// </summary>
        void prepararMenu_Entregas(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiEntregas = new ToolStripMenuItem("Entregas a cuenta");
            ltsmiEntregas.Name = "entregas";
            ltsmiEntregas.Visible = true;

            if (!_Torbetro)
            {
                ToolStripMenuItem ltsmiEntregasImpFactura = new ToolStripMenuItem("Imprimir entrega");
                ltsmiEntregasImpFactura.Name = "entregasimpfactura";
                ltsmiEntregasImpFactura.Click += new EventHandler(Menu_Entregas_ImprimirFactura);
                ltsmiEntregasImpFactura.Visible = true;
                ltsmiEntregas.DropDownItems.Add(ltsmiEntregasImpFactura);

                ToolStripMenuItem ltsmiEntregasImpRecibo = new ToolStripMenuItem("Imprimir recibo");
                ltsmiEntregasImpRecibo.Name = "entregasimprecibo";
                ltsmiEntregasImpRecibo.Click += new EventHandler(Menu_Entregas_ImprimirRecibo);
                ltsmiEntregasImpRecibo.Visible = true;
                ltsmiEntregas.DropDownItems.Add(ltsmiEntregasImpRecibo);
            }

            bool llFactDir = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fac_ent_cli"));

            if (llFactDir)
            {
                ToolStripMenuItem ltsmiEntregasFactura = new ToolStripMenuItem("Ver factura");
                ltsmiEntregasFactura.Name = "entregasverfactura";
                ltsmiEntregasFactura.Click += new EventHandler(Menu_Entregas_VerFactura);
                ltsmiEntregasFactura.Visible = true;
                ltsmiEntregas.DropDownItems.Add(ltsmiEntregasFactura);
            }

            ToolStripMenuItem ltsmiEntregasLiquidada = new ToolStripMenuItem(llFactDir ? "Ver factura liquidada" : "Ver factura");
            ltsmiEntregasLiquidada.Name = "entregasverfacturaliquidada";
            ltsmiEntregasLiquidada.Click += new EventHandler(Menu_Entregas_VerFacturaLiquidada);
            ltsmiEntregasLiquidada.Visible = true;
            ltsmiEntregas.DropDownItems.Add(ltsmiEntregasLiquidada);

            ToolStripMenuItem ltsmiEntregasPrevision = new ToolStripMenuItem("Ver previsión");
            ltsmiEntregasPrevision.Name = "entregasverprevision";
            ltsmiEntregasPrevision.Click += new EventHandler(Menu_Entregas_VerPrevision);
            ltsmiEntregasPrevision.Visible = true;
            ltsmiEntregas.DropDownItems.Add(ltsmiEntregasPrevision);

            // The accounting-entry view is hidden in _Torbetro and stand-alone setups.
            if (!_Torbetro && !_lStandAlone)
            {
                ToolStripMenuItem ltsmiEntregasAsiento = new ToolStripMenuItem("Ver asiento");
                ltsmiEntregasAsiento.Name = "entregasverasiento";
                ltsmiEntregasAsiento.Click += new EventHandler(Menu_Entregas_VerAsiento);
                ltsmiEntregasAsiento.Visible = true;
                ltsmiEntregas.DropDownItems.Add(ltsmiEntregasAsiento);
            }

            ltsmiProcesos.Items.Add(ltsmiEntregas);
        }

        /// <summary>
        /// Invoices, delivery notes, pending delivery notes and pending orders are always listed.
        /// Quotes and deposits appear only outside _Torbetro, and the works listing also needs the
        /// works module.
        /// </summary>
        void prepararMenu_Listados(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiListados = new ToolStripMenuItem("Listados");
            ltsmiListados.Name = "listados";
            ltsmiListados.Visible = true;

            ToolStripMenuItem ltsmiListadosFacturas = new ToolStripMenuItem("Facturas");
            ltsmiListadosFacturas.Name = "listadosfacturas";
            ltsmiListadosFacturas.Click += new EventHandler(opcMenu_Listados_Facturas);
            ltsmiListadosFacturas.Visible = true;
            ltsmiListados.DropDownItems.Add(ltsmiListadosFacturas);

            ToolStripMenuItem ltsmiListadosAlbaranes = new ToolStripMenuItem("Albaranes");
            ltsmiListadosAlbaranes.Name = "listadosalbaranes";
            ltsmiListadosAlbaranes.Click += new EventHandler(opcMenu_Listados_Albaranes);
            ltsmiListadosAlbaranes.Visible = true;
            ltsmiListados.DropDownItems.Add(ltsmiListadosAlbaranes);

            ToolStripMenuItem ltsmiListadosAlbaPendi = new ToolStripMenuItem("Albaranes pendientes de facturar");
            ltsmiListadosAlbaPendi.Name = "listadosalbapendi";
            ltsmiListadosAlbaPendi.Click += new EventHandler(opcMenu_Listados_Albaranes_Pendientes);
            ltsmiListadosAlbaPendi.Visible = true;
            ltsmiListados.DropDownItems.Add(ltsmiListadosAlbaPendi);

            if (!_Torbetro && _lObra)
            {
                // Uses the company's centre title in lower case, or "obra" when that title is
                // blank.
                String lcTituloObra = !String.IsNullOrWhiteSpace(_Empresa._TituloCentro) ? _Empresa._TituloCentro.ToLower() : "obra";
                ToolStripMenuItem ltsmiListadosVentaObra = new ToolStripMenuItem(String.Format("Ventas por {0}", lcTituloObra));
                ltsmiListadosVentaObra.Name = "listadosventasobra";
                ltsmiListadosVentaObra.Click += new EventHandler(opcMenu_Listados_Ventas_Obra);
                ltsmiListadosVentaObra.Visible = true;
                ltsmiListados.DropDownItems.Add(ltsmiListadosVentaObra);
            }

            ToolStripMenuItem ltsmiListadosPedPenServido = new ToolStripMenuItem("Pedidos pendientes de servir");
            ltsmiListadosPedPenServido.Name = "listadosalbapendi";
            ltsmiListadosPedPenServido.Click += new EventHandler(opcMenu_Listados_Pedidos_Penserv);
            ltsmiListadosPedPenServido.Visible = true;
            ltsmiListados.DropDownItems.Add(ltsmiListadosPedPenServido);


            if (!_Torbetro)
            {
                ToolStripMenuItem ltsmiListadosPresupuestos = new ToolStripMenuItem("Presupuestos");
                ltsmiListadosPresupuestos.Name = "listadospresupuestos";
                ltsmiListadosPresupuestos.Click += new EventHandler(opcMenu_Listados_Presupuestos);
                ltsmiListadosPresupuestos.Visible = true;
                ltsmiListados.DropDownItems.Add(ltsmiListadosPresupuestos);

                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
                {
                    ToolStripMenuItem ltsmiListadosDepositos = new ToolStripMenuItem("Depósitos");
                    ltsmiListadosDepositos.Name = "listadosdepositos";
                    ltsmiListadosDepositos.Click += new EventHandler(opcMenu_Listados_Depositos);
                    ltsmiListadosDepositos.Visible = true;
                    ltsmiListados.DropDownItems.Add(ltsmiListadosDepositos);
                }
            }
            prepararMenu_CobrosEnMetalico(ltsmiListados);

            ltsmiProcesos.Items.Add(ltsmiListados);
        }

        /// <summary>
        /// "Email factura" uses the billing address and is not offered in _Torbetro mode.
        /// </summary>
        void prepararMenu_EnvioCorreo(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiEnvioCorreo = new ToolStripMenuItem("Envío correo");
            ltsmiEnvioCorreo.Name = "enviocorreo";
            ltsmiEnvioCorreo.Visible = true;

            ToolStripMenuItem ltsmiEmail = new ToolStripMenuItem("Email");
            ltsmiEmail.Name = "email";
            ltsmiEmail.Click += new EventHandler(opcMenu_Enviar_Correo_Email);
            ltsmiEmail.Visible = true;
            ltsmiEnvioCorreo.DropDownItems.Add(ltsmiEmail);

            if (!_Torbetro)
            {
                ToolStripMenuItem ltsmiEmailFact = new ToolStripMenuItem("Email factura");
                ltsmiEmailFact.Name = "emailfact";
                ltsmiEmailFact.Click += new EventHandler(opcMenu_Enviar_Correo_EmailFact);
                ltsmiEmailFact.Visible = true;
                ltsmiEnvioCorreo.DropDownItems.Add(ltsmiEmailFact);
            }

            ltsmiProcesos.Items.Add(ltsmiEnvioCorreo);
        }

        void prepararMenu_Series(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiSeries = new ToolStripMenuItem("Series");
            ltsmiSeries.Name = "series";
            ltsmiSeries.Visible = true;

            ToolStripMenuItem ltsmiSeriesInfoCli = new ToolStripMenuItem("Información del cliente");
            ltsmiSeriesInfoCli.Name = "seriesinfocli";
            ltsmiSeriesInfoCli.Click += new EventHandler(opcMenu_Series_InfoCli);
            ltsmiSeriesInfoCli.Visible = true;
            ltsmiSeries.DropDownItems.Add(ltsmiSeriesInfoCli);

            if (!_Torbetro)
            {
                ToolStripMenuItem ltsmiSeriesMontajes = new ToolStripMenuItem("Montajes");
                ltsmiSeriesMontajes.Name = "seriesmontajes";
                ltsmiSeriesMontajes.Click += new EventHandler(opcMenu_Series_Montajes);
                ltsmiSeriesMontajes.Visible = true;
                ltsmiSeries.DropDownItems.Add(ltsmiSeriesMontajes);
            }

            ltsmiProcesos.Items.Add(ltsmiSeries);
        }

        /// <summary>
        /// Adds all six service entries whenever it runs; _PrepararMenu calls it only with the
        /// services module on and outside _Torbetro.
        /// </summary>
        void prepararMenu_Serveis(ewcontextmenustrip ltsmiProcesos)
        {
            ToolStripMenuItem ltsmiServicios = new ToolStripMenuItem("Servicios");
            ltsmiServicios.Name = "servicios";
            ltsmiServicios.Visible = true;

            ToolStripMenuItem ltsmiServiciosDesignados = new ToolStripMenuItem("Servicios designados");
            ltsmiServiciosDesignados.Name = "serviciosdesignados";
            ltsmiServiciosDesignados.Click += new EventHandler(opcMenu_Servicios_Designados);
            ltsmiServiciosDesignados.Visible = true;
            ltsmiServicios.DropDownItems.Add(ltsmiServiciosDesignados);

            ToolStripMenuItem ltsmiServiciosGenerales = new ToolStripMenuItem("Servicios generales");
            ltsmiServiciosGenerales.Name = "serviciosgenerales";
            ltsmiServiciosGenerales.Click += new EventHandler(opcMenu_Servicios_Generales);
            ltsmiServiciosGenerales.Visible = true;
            ltsmiServicios.DropDownItems.Add(ltsmiServiciosGenerales);

            ToolStripMenuItem ltsmiServiciosHorasServ = new ToolStripMenuItem("Hora servicios");
            ltsmiServiciosHorasServ.Name = "servicioshorasserv";
            ltsmiServiciosHorasServ.Click += new EventHandler(opcMenu_Servicios_HorasServ);
            ltsmiServiciosHorasServ.Visible = true;
            ltsmiServicios.DropDownItems.Add(ltsmiServiciosHorasServ);

            ToolStripMenuItem ltsmiServiciosOrdTrabajo = new ToolStripMenuItem("Órdenes de trabajo");
            ltsmiServiciosOrdTrabajo.Name = "serviciosordtrabajo";
            ltsmiServiciosOrdTrabajo.Click += new EventHandler(opcMenu_Servicios_OrdTrabajo);
            ltsmiServiciosOrdTrabajo.Visible = true;
            ltsmiServicios.DropDownItems.Add(ltsmiServiciosOrdTrabajo);

            ToolStripMenuItem ltsmiServiciosHorasOrd = new ToolStripMenuItem("Horas órdenes");
            ltsmiServiciosHorasOrd.Name = "servicioshorasord";
            ltsmiServiciosHorasOrd.Click += new EventHandler(opcMenu_Servicios_HorasOrd);
            ltsmiServiciosHorasOrd.Visible = true;
            ltsmiServicios.DropDownItems.Add(ltsmiServiciosHorasOrd);

            ToolStripMenuItem ltsmiServiciosComparativo = new ToolStripMenuItem("Comparativo de servicios y órdenes");
            ltsmiServiciosComparativo.Name = "servicioshorasord";
            ltsmiServiciosComparativo.Click += new EventHandler(opcMenu_Servicios_Comparativo);
            ltsmiServiciosComparativo.Visible = true;
            ltsmiServicios.DropDownItems.Add(ltsmiServiciosComparativo);

            ltsmiProcesos.Items.Add(ltsmiServicios);
        }

        void opcMenu_ExportarWord_Click(object sender, EventArgs e)
        {
            // Exports the trimmed observations text of the loaded customer.
            FUNCTIONS.ExportarTextoAWord(_Cliente._Observaciones.Trim());
        }

        /// <summary>
        /// Read-only users are refused. Duplicating needs an existing source, so it is also refused
        /// while entering a new customer or with no code. After a Yes from frmDuplicarMante, the
        /// user may open the copy when WL_LISTASPREVM is off or there is no browser tab, which
        /// rebuilds the menu and reshows the form; otherwise the copy is selected in the browser
        /// tab. Any other result shows the dialog's error text, or a generic message.
        /// </summary>
        void OpcMenuDuplicar_Click(object sender, EventArgs e)
        {
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Clientes'", "Clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }


            #region INTERACCION CON VENTANAS

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                FUNCTIONS._MessageBox("El código del cliente origen no existe. Para poder duplicar un cliente debe existir el cliente origen", "Duplicar clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }
            else
            {
                if (String.IsNullOrWhiteSpace(_Cliente._Codigo))
                {
                    _MessageBox("Debe seleccionar un cliente primero", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
                else
                {
                    frmDuplicarMante loForm = new frmDuplicarMante(_ewMante, "Cliente", typeof(txtCliente), _Cliente._Codigo, true);
                    loForm._ShowDialog();

                    if (DialogResult.Yes == loForm.DialogResult)
                    {
                        string lcUltimocodigo = "Se ha creado el cliente " + loForm.lcNewCodigo + ".";

                        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || _BrowserTabMante == null)
                        {
                            lcUltimocodigo += Environment.NewLine + "¿Desea ver el cliente duplicado? ";
                            this.DialogResult = FUNCTIONS._MessageBox(lcUltimocodigo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);

                            if (this.DialogResult == DialogResult.Yes)
                            {
                                _Cliente._Codigo = loForm.lcNewCodigo;

                                // Empties the menu from the last item backwards so that removals
                                // do not shift the indexes still to be visited, then rebuilds it
                                // for the new record.
                                for (int i = _MenuContext_OpcProc.Items.Count - 1; i >= 0; i--)
                                {
                                    _MenuContext_OpcProc.Items.RemoveAt(i);
                                }
                                _PrepararMenu(_MenuContext_OpcProc);

                                ((dynamic)_ewMante._FormMante)._Refresh();
                                _Show();
                                return;
                            }
                        }
                        else
                        {
                            _Cliente._Codigo = loForm.lcNewCodigo;
                            _BrowserTabMante._SeleccionarLinea(_Cliente._Codigo);
                            return;
                        }
                    }
                    else
                    {
                        string lcMensaje = "No se ha podido ejecutar la duplicación.";
                        if (!String.IsNullOrWhiteSpace(loForm.lcMsgError))
                        {
                            lcMensaje = loForm.lcMsgError;
                        }
                        // Whichever button closes the message, the form's DialogResult ends as
                        // None.
                        this.DialogResult = FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                        this.DialogResult = DialogResult.None;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Sends to the customer's main email and passes the customer code to _Send. A failed send
        /// shows _Error_Message only when it is not blank, and any exception shows a generic
        /// message about the mail client.
        /// </summary>
        void opcMenu_Enviar_Correo_Email(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            string lcEmail = _Cliente._Email.Trim();

            try
            {
                SendMail masivoCorreo = new SendMail();
                masivoCorreo._AddEmail(lcEmail); //Q_ENVIARCORREO

                if (!masivoCorreo._Send(_ewMante._Codigo, "", ""))
                    if (!String.IsNullOrWhiteSpace(masivoCorreo._Error_Message))
                        FUNCTIONS._MessageBox(masivoCorreo._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
            }
            catch (Exception)
            {
                #region CONTROL ERRORES
                FUNCTIONS._MessageBox("Se ha producido un error al intentar enviar el correo. Revise que tenga un cliente de correo instalado en su terminal.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                #endregion
            }
        }

        /// <summary>
        /// Works like the plain email option, but uses the billing address and passes no customer
        /// code to _Send.
        /// </summary>
        void opcMenu_Enviar_Correo_EmailFact(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            string lcEmail = _Cliente._EmailFacturacion.Trim();

            try
            {
                SendMail masivoCorreo = new SendMail();
                masivoCorreo._AddEmail(lcEmail); //Q_ENVIARCORREO

                if (!masivoCorreo._Send("", "", ""))
                    if (!String.IsNullOrWhiteSpace(masivoCorreo._Error_Message))
                        FUNCTIONS._MessageBox(masivoCorreo._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
            }
            catch (Exception)
            {
                #region CONTROL ERRORES
                FUNCTIONS._MessageBox("Se ha producido un error al intentar enviar el correo. Revise que tenga un cliente de correo instalado en su terminal.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                #endregion
            }
        }


        /// <summary>
        /// After the customer checks, builds the document form for the given type and calls _Init
        /// through dynamic with a type-specific parameter array. Delivery notes and deposits get
        /// {"AUTOMATIC", company, customer}; orders and quotes get {"AUTOMATIC", customer}.
        /// </summary>
        void opcMenu_Documento_Automatico(object sender, EventArgs e, eTipoDocumento teTipoDocumento)
        {

            if (!validacionesDocumentoAutomatico(teTipoDocumento))
                return;

            object loForm = null;
            object[] loParam = null;
            string lcEmpresa = _cEmpresa;
            string lcCliente = _ewMante._Codigo;

            //Crear dinámicamente los formularios de documento de venta
            switch (teTipoDocumento)
            {
                case eTipoDocumento.AlbaranVenta:
                    // With the wl_sage50 flag set and a cash register configured, the
                    // point-of-sale document form replaces the standard delivery-note form. The
                    // global "formvfp" is set to "albaven" only for this document type.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !String.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))))
                        loForm = new frmDocVentaTpv();
                    else
                        loForm = new frmDocVentaAlbaran();

                    loParam = new object[] { "AUTOMATIC", lcEmpresa, lcCliente };
                    EW_GLOBAL.ValorEnClave_VarGlob("formvfp", "albaven");
                    break;
                case eTipoDocumento.PedidoVenta:
                    loForm = new frmDocVentaPed();
                    loParam = new object[] { "AUTOMATIC", lcCliente };
                    break;
                case eTipoDocumento.PresupuestoVenta:
                    loForm = new frmDocVentaPresupuesto();
                    loParam = new object[] { "AUTOMATIC", lcCliente };
                    break;
                case eTipoDocumento.DepositoVenta:
                    loForm = new frmDocVentaDeposito();
                    loParam = new object[] { "AUTOMATIC", lcEmpresa, lcCliente };
                    break;
            }
            // Inicializar parámetros
            // NOTE: El orden de los parámetros es importante en cada form
            dynamic formDoc = loForm;
            formDoc._Mantener_Ejecucion = true;
            formDoc._Init(loParam);
            formDoc._ShowDialog();
        }
        void opcMenu_Consultar_Riesgo(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            frmLimiteCredito loForm = new frmLimiteCredito((Cliente)_ewMante);
            loForm._Show();
        }

        /// <summary>
        /// In _Torbetro mode forecasts are looked up by ERP code, otherwise by internal code; no
        /// customer check is made first.
        /// </summary>
        void opcMenu_Consultar_Previsiones(object sender, EventArgs e)
        {
            Cliente loCliente = (Cliente)_ewMante;

            string lcCodigo = "";

            if (_Torbetro)
                lcCodigo = loCliente._ClienteERP;
            else
                lcCodigo = loCliente._Codigo;

            frmPrevisionCobro loForm = new frmPrevisionCobro(lcCodigo);
            loForm._ShowDialog();
        }

        /// <summary>
        /// Opens the ESTRAC listing with the account filter set to this customer's trimmed code
        /// and, when the customer has one, its currency.
        /// </summary>
        void opcMenu_Consultar_Extracto(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            btListados lbListado = new btListados();
            lbListado._NombreListado = "ESTRAC";

            ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();
            loFiltro._Unico = _ewMante._Codigo.Trim();

            lbListado._DefaultValues.Add("txtCuentaDesdeHasta", loFiltro);

            addComboDivisaToListado(ref lbListado);

            lbListado.PerformClick();
        }
        /// <summary>
        /// Shared guard: shows the standard warning and returns false when no customer code is
        /// loaded.
        /// </summary>
        bool ValidCliente()
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The listing button is disposed after PerformClick returns.
        /// </summary>
        void opcMenu_ListadoCobrosEnMetalico(object sender, EventArgs e)
        {
            if (!ValidCliente()) return;

            using (brinoria.botones.Clases.btListados lbListado = new brinoria.botones.Clases.btListados())
            {
                lbListado._NombreListado = "COBROSENMETALICO";

                // Configurar filtro inicial de cuenta
                ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();
                loFiltro._Unico = _ewMante._Codigo;
                lbListado._DefaultValues.Add("txtClienteDesdeHasta", loFiltro);

                lbListado.PerformClick();
            }

        }

        /// <summary>
        /// Passes the trimmed code as the account and the record's name as its description.
        /// </summary>
        void opcMenu_Estadis_CContable(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            frmListEstCuentaContables loForm = new frmListEstCuentaContables();
            loForm._Cuenta = _ewMante._Codigo.Trim();
            loForm._DescripCuenta = _ewMante._Nombre;
            loForm._ShowDialog();
        }

        void opcMenu_Estadis_Ventas(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            frmLisEstVentasCliente loForm = new frmLisEstVentasCliente(_Cliente);
            loForm._ShowDialog();
        }

        /// <summary>
        /// Adds a currency preset only when the customer has a currency; otherwise the listing
        /// keeps its own default.
        /// </summary>
        void addComboDivisaToListado(ref btListados toListado)
        {
            string lcDivisaCli = ((Cliente)_ewMante)._Moneda;

            if (!String.IsNullOrWhiteSpace(lcDivisaCli))
            {
                cmbDivisaVenta loComboDivicaCli = new cmbDivisaVenta();
                loComboDivicaCli._Codigo = lcDivisaCli;
                toListado._DefaultValues.Add("cmbdivisa", loComboDivicaCli);
            }
        }

        void opcMenu_Listados_Facturas(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            btListados lbListado = new btListados();
            lbListado._NombreListado = "FACT_LIS";

            ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();

            // Listings in _Torbetro mode filter by ERP code, since that is the code those documents
            // hold.
            if (_Torbetro)
                loFiltro._Unico = _Cliente._ClienteERP;
            else
                loFiltro._Unico = _Cliente._Codigo;

            lbListado._DefaultValues.Add("txtClienteDesdeHasta", loFiltro);

            addComboDivisaToListado(ref lbListado);

            lbListado.PerformClick();
        }

        void opcMenu_Listados_Albaranes(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            btListados lbListado = new btListados();
            lbListado._NombreListado = "VEN_CA";

            ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();

            // Filtered by ERP code in _Torbetro mode, as in the invoice listing.
            if (_Torbetro)
                loFiltro._Unico = _Cliente._ClienteERP;
            else
                loFiltro._Unico = _Cliente._Codigo;

            lbListado._DefaultValues.Add("txtClienteDesdeHasta", loFiltro);

            addComboDivisaToListado(ref lbListado);

            lbListado.PerformClick();
        }
        void opcMenu_Listados_Albaranes_Pendientes(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            btListados lbListado = new btListados();
            lbListado._NombreListado = "ALBA_PF";

            ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();

            if (_Torbetro)
                loFiltro._Unico = _Cliente._ClienteERP;
            else
                loFiltro._Unico = _Cliente._Codigo;

            lbListado._DefaultValues.Add("txtClienteDesdeHasta", loFiltro);

            addComboDivisaToListado(ref lbListado);

            lbListado.PerformClick();
        }

        /// <summary>
        /// Always filtered by the internal code, even in _Torbetro mode.
        /// </summary>
        void opcMenu_Listados_Ventas_Obra(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            btListados lbListado = new btListados();
            lbListado._NombreListado = "VEN_OBRA";

            ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();
            loFiltro._Unico = _Cliente._Codigo;
            lbListado._DefaultValues.Add("txtClienteDesdeHasta", loFiltro);

            addComboDivisaToListado(ref lbListado);

            lbListado.PerformClick();
        }

        void opcMenu_Listados_Pedidos_Penserv(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            btListados lbListado = new btListados();
            lbListado._NombreListado = "PEN_SERV";

            ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();

            if (_Torbetro)
                loFiltro._Unico = _Cliente._ClienteERP;
            else
                loFiltro._Unico = _Cliente._Codigo;

            lbListado._DefaultValues.Add("txtClienteDesdeHasta", loFiltro);

            addComboDivisaToListado(ref lbListado);

            lbListado.PerformClick();
        }

        /// <summary>
        /// Sets the customer filter and, alongside it, an empty future-customer filter.
        /// </summary>
        void opcMenu_Listados_Presupuestos(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            btListados lbListado = new btListados();
            lbListado._NombreListado = "L_PRESUP";

            ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();
            loFiltro._Unico = _Cliente._Codigo;
            lbListado._DefaultValues.Add("txtClienteDesdeHasta", loFiltro);

            loFiltro = new ConfiguradorFiltroVisual();
            loFiltro._Unico = string.Empty;
            lbListado._DefaultValues.Add("txtFuturoClienteDesdeHasta", loFiltro);

            addComboDivisaToListado(ref lbListado);

            lbListado.PerformClick();
        }

        void opcMenu_Listados_Depositos(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            btListados lbListado = new btListados();
            lbListado._NombreListado = "DEPOSITO";

            ConfiguradorFiltroVisual loFiltro = new ConfiguradorFiltroVisual();
            loFiltro._Unico = _Cliente._Codigo;
            lbListado._DefaultValues.Add("txtClienteDesdeHasta", loFiltro);

            addComboDivisaToListado(ref lbListado);

            lbListado.PerformClick();
        }

        void opcMenu_Series_InfoCli(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            new frmInformacionCliente(new Cliente(_Cliente._Codigo))._ShowDialog();
        }

        void opcMenu_Series_Montajes(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // The assembly listing covers 1 January 1980 up to today, with the customer code as
            // both ends of the customer range.
            DateTime ldDateMinima = new DateTime(1980, 1, 1);
            DateTime ldDateMaxima = DateTime.Today;
            object[] loParam = new object[] { ldDateMinima, ldDateMaxima, _ewMante._Codigo, _ewMante._Codigo };

            NETVFP._Abrir_Formulario_VFP("LMONTCLI", loParam);  // Q_LISTADOS 
        }

        void opcMenu_Servicios_Designados(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // These service listings open through NETVFP with the customer code as their only
            // parameter.
            object[] loParam = new object[1] { _ewMante._Codigo };
            NETVFP._Abrir_Formulario_VFP("LSERDES", loParam);

        }

        void opcMenu_Servicios_Generales(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            object[] loParam = new object[1] { _ewMante._Codigo };
            NETVFP._Abrir_Formulario_VFP("LSERGEN", loParam);

        }

        void opcMenu_Servicios_HorasServ(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            object[] loParam = new object[1] { _ewMante._Codigo };
            NETVFP._Abrir_Formulario_VFP("_HORASSE", loParam);
        }

        void opcMenu_Servicios_OrdTrabajo(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // The work-order listing takes an empty first parameter followed by the customer code.
            object[] loParam = new object[2] { "", _ewMante._Codigo };
            NETVFP._Abrir_Formulario_VFP("L_ORDRES", loParam);
        }


        void opcMenu_Servicios_HorasOrd(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            object[] loParam = new object[1] { _ewMante._Codigo };
            NETVFP._Abrir_Formulario_VFP("_HORASOR", loParam);
        }


        void opcMenu_Servicios_Comparativo(object sender, EventArgs e)
        {
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // The comparison listing receives both the code and the name.
            object[] loParam = new object[2] { _Cliente._Codigo, _Cliente._Nombre };
            NETVFP._Abrir_Formulario_VFP("L_SER_OR", loParam);
        }
        #endregion

        /// <summary>
        /// Disposes every stored snapshot table and empties the dictionary; runs after a save and
        /// at the end of a replay.
        /// </summary>
        void vaciarDictCambiosMandatoTablas()
        {
            foreach (KeyValuePair<string, DataTable> lkvpEle in _oDictCambiosMandatosTablas)
            {
                if (lkvpEle.Value != null && lkvpEle.Value != null)
                    FUNCTIONS._DisposeDatatable(lkvpEle.Value);
            }
            _oDictCambiosMandatosTablas.Clear();
        }


        /// <summary>
        /// Replays each snapshot through SEPA._Actualizar_Mandatos_Documento. Each key is split on
        /// '|' into six parts: document type, mandate code, remittance code, due number, operation
        /// type and identification number. Keys without exactly six parts, empty or null tables,
        /// and entries with a blank remittance or operation type are skipped; parts 3 and 5 must be
        /// integers, or Convert.ToInt32 throws. Example: "F|M1|R7|2|X|15" passes 2 and 15 as
        /// numbers.
        /// </summary>
        void revertirCambiosMandatosDocumentos()
        {
            string lcTipoOperacion = "", lcCodigoMandato = "", lcTipoDocumento = "";
            string lcCodigoRemesa = "";
            int lnCodigoIdentificacion = 0, lnCodigoVencimiento = 0;
            foreach (KeyValuePair<string, DataTable> kvpEntry in _oDictCambiosMandatosTablas)
            {
                if (String.IsNullOrWhiteSpace(kvpEntry.Key))
                    continue;
                string[] loMasterDoc_ValoresNeceesariosGestMandatos = kvpEntry.Key.Split('|');
                if (loMasterDoc_ValoresNeceesariosGestMandatos.Length != 6 || kvpEntry.Value == null || kvpEntry.Value.Rows.Count == 0) continue;

                lcTipoDocumento = loMasterDoc_ValoresNeceesariosGestMandatos[0];
                lcCodigoMandato = loMasterDoc_ValoresNeceesariosGestMandatos[1];
                lcCodigoRemesa = loMasterDoc_ValoresNeceesariosGestMandatos[2];
                lnCodigoVencimiento = Convert.ToInt32(loMasterDoc_ValoresNeceesariosGestMandatos[3]);
                lcTipoOperacion = loMasterDoc_ValoresNeceesariosGestMandatos[4];
                lnCodigoIdentificacion = Convert.ToInt32(loMasterDoc_ValoresNeceesariosGestMandatos[5]);
                if (String.IsNullOrWhiteSpace(lcCodigoRemesa) || String.IsNullOrWhiteSpace(lcTipoOperacion)) continue;
                SEPA._Actualizar_Mandatos_Documento(lcTipoDocumento, lcCodigoMandato, kvpEntry.Value, true, lcTipoOperacion, lnCodigoIdentificacion, lcCodigoRemesa, lnCodigoVencimiento);
            }
            vaciarDictCambiosMandatoTablas();
        }

        /// <summary>
        /// A customer counts as loaded when _ewMante has a non-blank code.
        /// </summary>
        bool tengoCodigoCliente()
        {
            return !String.IsNullOrWhiteSpace(_ewMante._Codigo);
        }

        /// <summary>
        /// Rejects a missing customer and a customer with a leave date. A customer with sales
        /// blocked is rejected for delivery notes and orders only; quotes and deposits ignore the
        /// block.
        /// </summary>
        bool validacionesDocumentoAutomatico(eTipoDocumento teTipoDocumento)
        {
            // No se ha seleccionado un cliente
            if (!tengoCodigoCliente())
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return false;
            }

            // Cliente dado de baja
            Cliente loCliente = (Cliente)_ewMante;
            if (loCliente._FechaBaja.HasValue)
            {
                _MessageBox("El cliente está dado de baja, no está permitido generar documentos nuevos a clientes de baja.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return false;
            }

            // Cliente marcado como no permitir ventas
            if (loCliente._Bloq_Cli
                && (teTipoDocumento == eTipoDocumento.AlbaranVenta || teTipoDocumento == eTipoDocumento.PedidoVenta))
            {
                string lcMensajeSufijo = teTipoDocumento == eTipoDocumento.AlbaranVenta ? "No se pueden crear nuevos albaranes de venta." : "No se pueden crear nuevos pedidos de venta.";
                _MessageBox($"El cliente tiene bloqueadas las ventas. {lcMensajeSufijo}", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clicks the first page button found anywhere in the form's control tree, if one exists,
        /// then forces General and Datos de contacto as the selected tabs.
        /// </summary>
        void seleccionarPrimeraPagina()
        {
            // Seleccionar primera página
            Control[] lcControls = this.Controls.Find("ewButtonPaginas0", true);
            if (lcControls.Count() > 0)
            {
                ((ewradiobuttonTabMante)lcControls[0]).PerformClick();
            }
            ewtcPaginas.SelectedTab = tpGeneral;
            ewtcGenerales.SelectedTab = tabDatosContacto;
        }

        /// <summary>
        /// Moves the name label and box right when the code box is longer than eight characters,
        /// switches to the _Torbetro panel when needed and adds scrolling on short screens.
        /// </summary>
        void prepararFormulario()
        {

            // Each code character beyond eight moves the name label and box 10 pixels to the right
            // and narrows the box by the same amount, so MaxLength 10 gives 20 pixels. A MaxLength
            // below 8 gives a negative shift, which moves them left and widens the box.
            if (ewtextboxCodigo.MaxLength != 8)
            {
                // Desplazar labels y cajas de texto a derecha en caso de tener que introducir un código más largo

                int lnIncremento = (ewtextboxCodigo.MaxLength - 8) * 10;

                // Nombre Cliente
                int lnX = ewlabelNombre.Location.X + lnIncremento;
                ewlabelNombre.Location = new Point(lnX, ewlabelNombre.Location.Y);

                lnX = ewtextboxNombre.Location.X + lnIncremento;
                ewtextboxNombre.Location = new Point(lnX, ewtextboxNombre.Location.Y);
                ewtextboxNombre.Width = ewtextboxNombre.Width - lnIncremento;
            }

            // Código y nombre cliente - panel ERPTPV
            if (_Torbetro)
            {
                // Selects the second page of the code/name tab control. It takes the ERP code
                // length from the ERP configuration and gives the name and trade-name boxes fixed
                // lengths.
                ewtcCodigoNombre.SelectedIndex = 1;

                ewtextboxCodigoERPTPV.MaxLength = Convert.ToInt32(EW_GLOBAL._GetConfigERP("longclipro"));
                ewtextboxNombreTPV.MaxLength = 35;
                ewtxtRazonComercialTPV.MaxLength = 40;
            }
            else
            {
                ewtcCodigoNombre.SelectedIndex = 0;
            }

            // Si la resolución de pantalla es muy pequeña desplazar los controles y agregar el scroll
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
            {
                // On screens 900 pixels high or less, the form grows 20 pixels wider and two pages
                // get scroll bars.
                Width += 20;
                tabFacturacion.AutoScroll = true;
                tabClasificacion.AutoScroll = true;
            }
        }
        void loadModulos()
        {
            if (_lObra)
                loadModulosObras();
        }


        /// <summary>
        /// Names the works button, page and grid header after the company's centre title, so
        /// "centro" gives "Ver centro" and "Centro". The grid is rebuilt with two read-only columns
        /// whose Names match the table columns bound in bindingModuloObras.
        /// </summary>
        void loadModulosObras()
        {
            String lcTituloObra = !String.IsNullOrWhiteSpace(_Empresa._TituloCentro) ? _Empresa._TituloCentro.ToLower() : "obra";
            String lcTituloObraCapitulo = String.Format("{0}{1}", lcTituloObra.Substring(0, 1).ToUpper(), lcTituloObra.Substring(1));

            ewbtObra.Text = String.Format("Ver {0}", lcTituloObra);
            tpObras.Text = lcTituloObraCapitulo;

            ewgridObras.Columns.Clear();
            ewgridObras.AutoGenerateColumns = false;

            ewDataGridViewTextBoxColumn dgvInfNumero = new ewDataGridViewTextBoxColumn();
            dgvInfNumero.Name = "codigo";
            dgvInfNumero.HeaderText = lcTituloObraCapitulo;
            dgvInfNumero.ValueType = typeof(String);
            dgvInfNumero.Visible = true;
            dgvInfNumero.ReadOnly = true;
            dgvInfNumero.Width = 200;
            dgvInfNumero.ToolTipText = "Código de obra";
            ewgridObras.Columns.Add(dgvInfNumero);

            ewDataGridViewTextBoxColumn dgvInfNombre = new ewDataGridViewTextBoxColumn();
            dgvInfNombre.Name = "nombre";
            dgvInfNombre.HeaderText = "Nombre";
            dgvInfNombre.ValueType = typeof(string);
            dgvInfNombre.Visible = true;
            dgvInfNombre.ReadOnly = true;
            dgvInfNombre.Width = 750;
            dgvInfNombre.ToolTipText = "Nombre de obra";
            ewgridObras.Columns.Add(dgvInfNombre);

            ewgridObras.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        #region Metodos auxiliares
        /// <summary>
        /// Re-reads only the control's first binding from its data source; a control with no
        /// bindings is left untouched.
        /// </summary>
        void actualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
                toControl.DataBindings[0].ReadValue();//Actualizar control visual
        }
        #endregion




        #region ewButtonObra_Click
        /// <summary>
        /// Takes the works code from the first cell of the current row; with no current row,
        /// nothing happens.
        /// </summary>
        void ewbtObra_Click(object sender, EventArgs e)
        {
            if (ewgridObras.CurrentRow == null)
                return;

            String lcCodigo = "";

            lcCodigo = Convert.ToString(ewgridObras.Rows[ewgridObras.CurrentRow.Index].Cells[0].Value);

            using (brinoria.botones.btManteObras lbObra = new brinoria.botones.btManteObras())
            {
                lbObra._Codigo = lcCodigo;
                lbObra.PerformClick();
            }
        }
        #endregion

        /// <summary>
        /// The stamp is shown only when a customer is loaded and has a leave date. It is centred
        /// with the same integer arithmetic as in OnNext(CambioEstadoBajaCliente).
        /// </summary>
        void mostrarBaja()
        {
            if (!tengoCodigoCliente() || _Cliente._FechaBaja == null)
            {
                ewSelloBaja1.Visible = false;
                return;
            }
            else
            {
                ewSelloBaja1.Visible = true;
                ewSelloBaja1.BringToFront();
                ewSelloBaja1.Left = this.Size.Width / 2 - Convert.ToInt32(ewSelloBaja1.Size.Width / 2);
                ewSelloBaja1.Top = this.Size.Height / 2 - Convert.ToInt32(ewSelloBaja1.Size.Height / 2);

            }
        }

        #region Iconos RRSS
        /// <summary>
        /// Recolours both icons from the values of the loaded customer.
        /// </summary>
        void refreshSocialIcons()
        {
            changeIconColor_ewtxtbox_TextChanged(_Cliente._Facebook, ewbtFacebook, Resources.facebook_gray_32, Resources.facebook_32);
            changeIconColor_ewtxtbox_TextChanged(_Cliente._Twitter, ewbtTwitter, Resources.twitter_gray_32, Resources.twitter_32);
        }

        /// <summary>
        /// A blank value shows the grey image and disables the button, so its click handler cannot
        /// run for a blank value. Any other value shows the coloured image and enables the button.
        /// </summary>
        void changeIconColor_ewtxtbox_TextChanged(string tcText, ewbutton toButton, Bitmap toFromImage, Bitmap toToImage)
        {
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

        void ewbtFacebook_Click(object sender, EventArgs e)
        {
            FUNCTIONS._ShowFacebook(_Cliente._Facebook);
        }

        void ewbtTwitter_Click(object sender, EventArgs e)
        {
            FUNCTIONS._ShowTwitter(_Cliente._Twitter);
        }
        #endregion Iconos RRSS

        /// <summary>
        /// Comprueba si los niveles del plan contable del cliente existen, en caso de no existir pregunta si se quieren crear y si se dice que no, se sale directamente del método sin comprobar los niveles restantes
        /// </summary>
        /// <param name="tcCuenta">Cuenta del plan contable del cliente</param>
        void crearNiveles(string tcCuenta)
        {
            // Needs a code of at least four characters, or Substring throws. For "43000001" the
            // levels checked are "4", "43", "430" and "4300". The first level the user chooses to
            // create stops the remaining checks, and a Tab key is sent.
            string lcCodi1 = tcCuenta.Substring(0, 1);
            string lcCodi2 = tcCuenta.Substring(0, 2);
            string lcCodi3 = tcCuenta.Substring(0, 3);
            string lcCodi4 = tcCuenta.Substring(0, 4);
            bool llSalir = false;

            if (!llSalir && GestinarCreacionDeNiveles(new Nivel1(lcCodi1), $"nivel uno '{lcCodi1}'")) llSalir = true;
            if (!llSalir && GestinarCreacionDeNiveles(new Nivel2(lcCodi2), $"nivel dos '{lcCodi2}'")) llSalir = true;
            if (!llSalir && GestinarCreacionDeNiveles(new Nivel3(lcCodi3), $"nivel tres '{lcCodi3}'")) llSalir = true;
            if (!llSalir && GestinarCreacionDeNiveles(new Nivel4(lcCodi4), $"nivel cuatro '{lcCodi4}'")) llSalir = true;

            if (llSalir)
                SendKeys.Send("{TAB}");

        }

        /// <summary>
        /// Si el nivel no existe pregunta si se quiere ir a su mantenimiento para crearlo
        /// </summary>
        /// <param name="nivel">Nivel de la cuenta</param>
        /// <param name="nombreNivel">Numero de cifras y codigo del nivel</param>
        /// <returns>Si la cuenta no existe y se quiere crear true, si no false</returns>
        bool GestinarCreacionDeNiveles(ewMante nivel, string nombreNivel)
        {
            // A level whose _Estado is EntrandoNuevo after construction is treated as missing.
            // Answering Yes opens its maintenance form, forced to a dialog, and returns true so
            // the caller stops checking.
            bool llSalir = false;
            if (nivel._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                string lcMensaje = "El código de " + nombreNivel + " no existe.\n\n¿ Desea ir al mantenimiento para entrar los datos correspondientes ?";

                if (_MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    llSalir = true;
                    nivel._ForzarShowDialog = true;
                    nivel._Show();
                }
            }
            return llSalir;
        }

        void ewtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
            validaPermisosUsuario();
        }

        void ewtcCondiPago_SelectedIndexChanged(object sender, EventArgs e)
        {
            validaPermisosUsuario();
        }

        #region Sellos
        /// <summary>
        /// Redraws the stamp only while it is visible, after the page contents under it change.
        /// </summary>
        void repintarSellos()
        {
            if (ewSelloBaja1.Visible)
                ewSelloBaja1.Invalidate();
        }
        #endregion

        /// <summary>
        /// Uses the name box's ReadOnly flag as the sign that the form is in an editable state.
        /// Opening additional fields, payment conditions or discounts without the matching
        /// permission shows a warning and locks that page; for payment conditions, every sub-page
        /// is locked.
        /// </summary>
        void validaPermisosUsuario()
        {
            if (!ewtextboxNombre.ReadOnly)
            {
                if (ewtcPaginas.SelectedTab.Name == "tpCamposAdicionales" && !Usuario._This._ModificarCamposAdicionalesCliente)
                {
                    _MessageBox("Denegado el acceso a modificar cualquier campo adicional. Consulte con su Supervisor",
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    bloquearControlesPagina(tpCamposAdicionales, true);
                }
                else if (ewtcPaginas.SelectedTab.Name == "tpCondiPago" && !Usuario._This._ModificarInfFacturacionCliente)
                {
                    _MessageBox("Denegado el acceso a modificar la información de condiciones de pago del cliente. Consulte con su Supervisor",
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    // Mandatos y plantillas son tabs que se cargan dinámicamente lo dejamos readOnly
                    bloquearControlesPagina(tabFacturacion, true);
                    bloquearControlesPagina(tabDatosBancarios, true);
                    bloquearControlesPagina(tabCredito, true);
                    bloquearControlesPagina(tabCaracteristicas, true);
                    bloquearControlesPagina(tabMandatos, true);
                    bloquearControlesPagina(tabCuotas, true);
                    bloquearControlesPagina(tabPlantillas, true);
                    bloquearControlesPagina(tabEFactura, true);

                }
                else if (ewtcPaginas.SelectedTab.Name == "tpDescuentos" && !Usuario._This._ModificarDescuentosCliente)
                {
                    _MessageBox("Denegado el acceso a modificar cualquier descuento del cliente. Consulte con su Supervisor",
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    bloquearControlesPagina(tpDescuentos, true);
                }
            }
        }

        /// <summary>
        /// Restores opacity only once the form is visible, then disables the timer so it fires no
        /// more.
        /// </summary>
        void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            if (Visible)
            {
                ((Timer)sender).Enabled = false;
                Opacity = 100;
                BringToFront();
            }
        }

        /// <summary>
        /// With no record state (SinRegistro) nothing is built. Otherwise the page's control is
        /// created if needed, and then the visible page is bound.
        /// </summary>
        void tabPage_Selected(object sender, TabControlEventArgs e)
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro)
                return;

            creacionDinamicaContenidoPagina();
            cargaDinamicaContenidoPagina();
        }

        private enum TipoConfig_Carga_ManteTRels // Q_CLIENTES
        {
            Ninguno,
            Todos,
            Defecto,
            Descuentos,
            Actividades,
            Entregas,
            Giros,
            Vacaciones,
            Imagenes,
            Cuotas,
            CamposAdicionales,
            Mandatos,
            EFactura
        }

        private enum Mantegrids_Refrescar
        {
            Ninguno,
            Vacaciones,
            Actividades,
            Imagenes,
            Giros,
            Cuotas,
            Descuentos,
            Entregas,
            CamposAdicionales,
            Mandatos,
            EFactura
        }

        /// <summary>
        /// Si se añaden tabs en el tabgeneral y tabCondiciones hay que añadirlas en este método
        /// Si se añanden SubPartes tambien hay que ponerlas en el tabgeneral
        /// </summary>
        /// <returns>true si se ha creado contenido</returns>
        private bool creacionDinamicaContenidoPagina()
        {
            // Returns false when the selected sub-page of General or Condiciones already has
            // controls. tpModulos builds its add-ons only once and locks them unless a record is
            // being edited or entered.
            bool llCreado = false;

            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    if (ewtcGenerales.SelectedTab.Controls.Count > 0)
                        return false;

                    llCreado = creacionDinamicaContenidoPaginaGenerales();
                    break;
                case "tpCondiPago":
                    if (ewtcCondiPago.SelectedTab.Controls.Count > 0)
                        return false;

                    llCreado = creacionDinamicaContenidoPaginaCondiPago();
                    break;
                case "tpDescuentos":
                    if (tpDescuentos.Controls.Count > 0)
                        break;

                    crearPagina(tpDescuentos, typeof(ClientesPaginaDescuentos), false);
                    llCreado = true;
                    break;
                case "tpEntregasACuenta":
                    if (tpEntregasACuenta.Controls.Count > 0)
                        break;

                    crearPagina(tpEntregasACuenta, typeof(ClientesPaginaEntregas), false);
                    llCreado = true;
                    break;
                case "tpCamposAdicionales":
                    if (tpCamposAdicionales.Controls.Count > 0)
                        break;

                    crearPagina(tpCamposAdicionales, typeof(ClientesPaginaCamposAdic), false);
                    llCreado = true;
                    break;
                case "tpSageNetwork": //Q_SAGENETWORK
                    if (tpSageNetwork.Controls.Count > 0)
                        break;
                    crearPagina(tpSageNetwork, typeof(CallaBex.S50.SageNetwork.Visual.UserControls.ClientesPaginaSageNetwork), false);
                    llCreado = true;
                    break;
                case "tpModulos":
                    if (!_lExtVisualAddonsCreadas)
                    {
                        _Addons_BindForms_CargaAplazada();
                        bloquearControlesTabControl(ewtcModulos, (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro) && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo);
                        _lExtVisualAddonsCreadas = true;
                    }
                    break;
            }

            return llCreado;
        }

        /// <summary>
        /// Creates the selected General sub-page and links it to pages that already exist; the link
        /// is made by whichever side is created second. If tabFacturacion exists when
        /// tabClasificacion is built, Facturacion is subscribed to Clasificacion here. If
        /// Facturacion comes later, creacionDinamicaContenidoPaginaCondiPago adds the same link.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaGenerales()
        {
            bool llCreado = false;

            switch (ewtcGenerales.SelectedTab.Name)

            {
                // The contacts page gains two observers: the contact-data page, when it exists,
                // and the form itself.
                case "tabContactos":
                    ITabMante idpContacto = crearPagina(tabContactos, typeof(ClientesPaginaGeneralContactos), false);
                    llCreado = true;
                    ClientesPaginaGeneralContactos idiCAux = (ClientesPaginaGeneralContactos)idpContacto;
                    ITabMante idcContacto = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out idcContacto))
                    {
                        ClientesPaginaGeneralDatosContacto lclientesPaginaGeneralDatosContacto = (ClientesPaginaGeneralDatosContacto)idcContacto;
                        idiCAux.Subscribe(lclientesPaginaGeneralDatosContacto);
                    }
                    idiCAux.Subscribe(this);
                    break;
                case "tabOtrosDatos":
                    ITabMante idpOtrosDatos = crearPagina(tabOtrosDatos, typeof(ClientesPaginaGeneralOtrosDatos), false);
                    llCreado = true;
                    ITabMante idcAux = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out idcAux))
                    {
                        ClientesPaginaGeneralDatosContacto lclientesPaginaGeneralDatosContacto = (ClientesPaginaGeneralDatosContacto)idcAux;
                        ((ClientesPaginaGeneralOtrosDatos)idpOtrosDatos).Subscribe(lclientesPaginaGeneralDatosContacto);

                    }
                    break;
                case "tabClasificacion":
                    ITabMante idpClasificacion = crearPagina(tabClasificacion, typeof(ClientesPaginaGeneralClasificacion), false);
                    llCreado = true;
                    ITabMante lClientesPaginaGeneralCondiPagoFacturacion = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabFacturacion", out lClientesPaginaGeneralCondiPagoFacturacion))
                    {
                        ((ClientesPaginaGeneralClasificacion)idpClasificacion).Subscribe((IObserver<CambioTipoCliente>)lClientesPaginaGeneralCondiPagoFacturacion);
                    }

                    lClientesPaginaGeneralCondiPagoFacturacion = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabCaracteristicas", out lClientesPaginaGeneralCondiPagoFacturacion))
                    {
                        ((ClientesPaginaGeneralClasificacion)idpClasificacion).Subscribe((IObserver<CambioTipoCliente>)lClientesPaginaGeneralCondiPagoFacturacion);
                    }
                    lClientesPaginaGeneralCondiPagoFacturacion = null;

                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out lClientesPaginaGeneralCondiPagoFacturacion))
                        ((ClientesPaginaGeneralDatosContacto)lClientesPaginaGeneralCondiPagoFacturacion).Subscribe((IObserver<CambioPaisCliente>)idpClasificacion);
                    break;
                case "tabObservaciones":
                    crearPagina(tabObservaciones, typeof(ClientesPaginaGeneralObserva), false);
                    llCreado = true;
                    break;
                case "tabFicherosAsociados":
                    crearPagina(tabFicherosAsociados, typeof(ClientesPaginaGeneralFicheros), false);
                    llCreado = true;
                    break;
            }

            return llCreado;
        }

        /// <summary>
        /// Follows the same pattern for the payment-condition sub-pages. Facturacion observes
        /// Clasificacion and Datos de contacto, and Credito observes Facturacion's currency changes
        /// from whichever side is created second. tabMandatos reports mandate changes to the form,
        /// which snapshots them for cancel.
        /// </summary>
        private bool creacionDinamicaContenidoPaginaCondiPago()
        {
            bool llCreado = false;
        
            switch (ewtcCondiPago.SelectedTab.Name)
            {
                case "tabFacturacion":
                    ITabMante idcFacturacion = crearPagina(tabFacturacion, typeof(ClientesPaginaCondiPagoFacturacion), false);
                    llCreado = true;
                    ITabMante idcCreditoI = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabCredito", out idcCreditoI))
                    {
                        ((ClientesPaginaCondiPagoFacturacion)idcFacturacion).Subscribe((IObserver<CambioDivisaCliente>)idcCreditoI);
                    }
                    idcCreditoI = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabClasificacion", out idcCreditoI))
                    {
                        ((ClientesPaginaGeneralClasificacion)idcCreditoI).Subscribe((IObserver<CambioTipoCliente>)idcFacturacion);
                    }
                    idcCreditoI = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out idcCreditoI))
                        ((ClientesPaginaGeneralDatosContacto)idcCreditoI).Subscribe((IObserver<CambioPaisCliente>)idcFacturacion);

                    break;
                case "tabFormasPago":
                    crearPagina(tabFormasPago, typeof(ClientesPaginaCondiPagoFormasPago), false);
                    llCreado = true;
                    break;
                case "tabDatosBancarios":
                    ITabMante idcDatosBancarios = crearPagina(tabDatosBancarios, typeof(ClientesPaginaCondiPagoDatosBancarios), false);
                    llCreado = true;
                    ITabMante idcCreditoD = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out idcCreditoD))
                    {
                        ClientesPaginaGeneralDatosContacto lclientesPaginaGeneralDatosContacto = (ClientesPaginaGeneralDatosContacto)idcCreditoD;
                        ((ClientesPaginaCondiPagoDatosBancarios)idcDatosBancarios).Subscribe(lclientesPaginaGeneralDatosContacto);
                    }
                    break;
                case "tabCredito":
                    ITabMante idcCredito = crearPagina(tabCredito, typeof(ClientesPaginaCondiPagoCredito), false);
                    llCreado = true;
                    ITabMante idcFacturacionC = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabFacturacion", out idcFacturacionC))
                    {
                        ClientesPaginaCondiPagoCredito lclientesPaginaGeneralCondiPagoCredito = (ClientesPaginaCondiPagoCredito)idcCredito;
                        ((ClientesPaginaCondiPagoFacturacion)idcFacturacionC).Subscribe(lclientesPaginaGeneralCondiPagoCredito);
                    }
                    break;
                case "tabCaracteristicas":
                    ITabMante idcCaracteristicas = crearPagina(tabCaracteristicas, typeof(ClientesPaginaCondiPagoCaracter), false);
                    llCreado = true;
                    ITabMante idcCaracteristicasAux = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabClasificacion", out idcCaracteristicasAux))
                    {
                        ((ClientesPaginaGeneralClasificacion)idcCaracteristicasAux).Subscribe((IObserver<CambioTipoCliente>)idcCaracteristicas);
                    }
                    idcCaracteristicasAux = null;
                    if (_dicPaginasCargaDinamica.TryGetValue("tabDatosContacto", out idcCaracteristicasAux))
                        ((ClientesPaginaGeneralDatosContacto)idcCaracteristicasAux).Subscribe((IObserver<CambioPaisCliente>)idcCaracteristicas);
                    break;
                case "tabMandatos":
                    ITabMante idcMandatos = crearPagina(tabMandatos, typeof(ClientesPaginaCondiPagoMandatos), false);
                    llCreado = true;
                    ((ClientesPaginaCondiPagoMandatos)idcMandatos).Subscribe(this);
                    break;
                case "tabCuotas":
                    crearPagina(tabCuotas, typeof(ClientesPaginaCondiPagoCuotas), false);
                    llCreado = true;
                    break;
                case "tabPlantillas":
                    crearPagina(tabPlantillas, typeof(ClientesPaginaCondiPagoPlantillas), false);
                    llCreado = true;
                    break;
                case "tabEFactura":
                    crearPagina(tabEFactura, typeof(ClientesPaginaCondiPagoEFactura), false);
                    llCreado = true;
                    break;
            }
            return llCreado;
        }

        /// <summary>
        /// The works sub-page has no page control and is bound by bindingModuloObras; the other
        /// sub-pages go through bindingPagina whenever General has any pages.
        /// </summary>
        void BindingPaginaGeneral()
        {
            if (_lObra && ewtcGenerales.SelectedTab == tpObras)
            {
                bindingModuloObras();
                return;
            }
            else
                if (ewtcGenerales.TabPages.Count > 0)
                bindingPagina(ewtcGenerales.SelectedTab);
        }

        /// <summary>
        /// Binds the visible page, then manages the Entregas menu. Entering tpEntregasACuenta adds
        /// the menu and rebinds the page once when its Tag is true; a null Tag counts as false.
        /// Leaving that page removes the first "entregas" item when entregas are enabled.
        /// </summary>
        private void cargaDinamicaContenidoPagina()
        {
            switch (ewtcPaginas.SelectedTab.Name)
            {
                case "tpGeneral":
                    BindingPaginaGeneral();
                    break;
                case "tpCondiPago":
                    bindingPagina(ewtcCondiPago.SelectedTab);
                    break;
                case "tpSageNetwork": //Q_SAGENETWORK
                    bindingPagina(tpSageNetwork);
                    break;
                default:
                    bindingPagina(ewtcPaginas.SelectedTab);
                    break;
            }

            if (ewtcPaginas.SelectedTab.Name == "tpEntregasACuenta")
            {
                prepararMenu_Entregas(_MenuContext_OpcProc);
                if (Convert.ToBoolean(tpEntregasACuenta.Tag))
                {
                    bindingPagina(tpEntregasACuenta);
                    tpEntregasACuenta.Tag = false;
                }
            }
            else
            {
                if (_lEntFac)
                {
                    ToolStripItem[] ltsEntregas = _MenuContext_OpcProc.Items.Find("entregas", false);
                    if (ltsEntregas != null && ltsEntregas.Count() > 0)
                        _MenuContext_OpcProc.Items.Remove(ltsEntregas[0]); // IMPORTANTE no optimizar en un foreach eliminar el _MenuContext_OpcProc
                }
            }

            repintarSellos();
        }


        #region Entregas a cuenta
        // NOTE - Sección del menú entregas
        void Menu_Entregas_FacturarEntrega(object sender, EventArgs e)
        {
            // Menu actions are forwarded to the entregas user control, found by name anywhere in
            // the form; if that page has not been created yet, the click does nothing.
            Control[] loControl = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (loControl.Length != 0)
                ((ClientesPaginaEntregas)loControl[0])._MenuEntregas_FacturarEntrega();
        }

        void Menu_Entregas_ImprimirFactura(object sender, EventArgs e)
        {
            Control[] loControl = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (loControl.Length != 0)
                ((ClientesPaginaEntregas)loControl[0])._MenuEntregas_ImprimirFactura();
        }

        void Menu_Entregas_ImprimirRecibo(object sender, EventArgs e)
        {
            Control[] loControl = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (loControl.Length != 0)
                ((ClientesPaginaEntregas)loControl[0])._MenuEntregas_ImprimirRecibo();
        }

        void Menu_Entregas_VerFactura(object sender, EventArgs e)
        {
            Control[] loControl = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (loControl.Length != 0)
                ((ClientesPaginaEntregas)loControl[0])._MenuEntregas_VerFactura();
        }

        void Menu_Entregas_VerFacturaLiquidada(object sender, EventArgs e)
        {
            Control[] loControl = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (loControl.Length != 0)
                ((ClientesPaginaEntregas)loControl[0])._MenuEntregas_VerFacturaLiquidada();
        }

        void Menu_Entregas_VerPrevision(object sender, EventArgs e)
        {
            Control[] loControl = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (loControl.Length != 0)
                ((ClientesPaginaEntregas)loControl[0])._MenuEntregas_VerPrevision();
        }

        void Menu_Entregas_VerAsiento(object sender, EventArgs e)
        {
            Control[] loControl = this.Controls.Find("usercontroltpEntregasACuenta", true);
            if (loControl.Length != 0)
                ((ClientesPaginaEntregas)loControl[0])._MenuEntregas_VerAsiento();
        }
        #endregion Entregas a cuenta
    }
}
