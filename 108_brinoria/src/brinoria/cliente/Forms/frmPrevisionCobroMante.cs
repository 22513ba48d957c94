/*
 * Edits one payment forecast record, whose PrevisionCobro object is stored in the base form's
 * _ewMante field and read back through the _oPrevisionCobro property. The constructor that takes a
 * forecast initialises it, loads it, gives it to the unpaid-items control and refreshes the
 * screen. Control event handlers are attached only later, in OnShown, and only when the program
 * runs as an executable in a normal company; a consolidated company gets a message and the form
 * closes. Before deleting, the form looks for a bank-return journal entry linked to the forecast,
 * briefly switching the default management group to find it, and refuses the delete when that
 * entry's month is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.botones;
using System.Xml.Serialization;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using brinoria.db;


namespace brinoria.cliente.Forms
{
    public partial class frmPrevisionCobroMante : FormMante
    {
        public eDocumentoPrevision _DocumentoPrevision;
        private bool _lRecargaBancos;
        private bool _lIncluidaEnDocumento;
        /// <summary>
        /// Uses the base form's _ewMante as its only storage, so the base form and this form always
        /// share one object. The getter uses "as", so it gives null when _ewMante holds anything
        /// other than a PrevisionCobro.
        /// </summary>
        private PrevisionCobro _oPrevisionCobro
        {
            set { _ewMante = value; }
            get { return _ewMante as PrevisionCobro; }
        }
        private brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara("999,999,999.99");
        /// <summary>
        /// Reassigned in Constructor_Privado to the import mask of the company currency, so the
        /// empty mask created here does not outlive construction.
        /// </summary>
        private brinoria.ewbase.ewMascara loMascaraMonDoc = new ewbase.ewMascara();
        private brinoria.ewbase.ewMascara loMascaraMonEmp = new ewbase.ewMascara();
        /// <summary>
        /// These settings are read from the global variables once, when the form is created. Later
        /// changes to the globals do not reach an open form; the boolean ones go through
        /// Convert.ToBoolean.
        /// </summary>
        private string _lcMonedaEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        private bool _lEmpresaNormal = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        private bool _lVencob = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob"));
        private bool _lRECC = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        private bool duplicando = false;
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        private string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
        private string _lcGrupo = EW_GLOBAL._GetVariable("wc_Grupo").ToString().Trim();
        /// <summary>
        /// Backing cache for _SimboloMonedaEmpresa; an empty value means the symbol has not been
        /// fetched yet.
        /// </summary>
        string _cSimboloMonedaEmpresa = string.Empty;
        private string _lcCajaTPV = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV")).Trim();
        private bool llDivisaVVentas = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        private AgrupacionPrevisionesCobro agrupacionPrevisionesCobro = new AgrupacionPrevisionesCobro();
        private string _cOldValueMandato;
        private string _cOldValueBanco = "";

        #region Controles

        private System.ComponentModel.IContainer components;
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel lbOrden;
        private brinoria.objetos.ewlabel lbPeriodo;
        private brinoria.objetos.ewnumericupdown nudPeriodo;
        private brinoria.objetos.ewlabel lbFactura;
        private brinoria.docsven.UserControls.txtFacturaDoc txtFactura;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.txtImporte txtImporte;
        private brinoria.objetos.ewnumericupdown nudOrden;
        private System.Windows.Forms.TabPage tpCobro;
        private System.Windows.Forms.TabPage tpObserva;
        private brinoria.objetos.ewlabel lblImporte;
        private System.Windows.Forms.TabPage tpImpagos;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloBanco;
        private brinoria.objetos.ewcombobox cmbBancos;
        private brinoria.objetos.ewcheckbox chkContado;
        private brinoria.txtbox.UserControls.txtCuentaBancaria txtCuentaBancaria;
        private brinoria.objetos.ewlabel ewlabel17;
        private brinoria.objetos.ewlabel ewlabel18;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFechas;
        private brinoria.objetos.ewlabel ewlabel26;
        private brinoria.objetos.ewlabel ewlabel27;
        private brinoria.objetos.ewlabel ewlabel28;
        private brinoria.objetos.ewlabel ewlabel29;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewdate txtVencimiento;
        private brinoria.objetos.ewdate txtOperacion;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewdate txtEmision;
        private brinoria.objetos.ewdate txtCobroGeneral;
        private brinoria.objetos.ewlabel ewlabel12;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCaracteristicas;
        private brinoria.txtbox.UserControls.txtVendedor txtCobrador;
        private brinoria.txtbox.UserControls.txtVendedor txtVendedor;
        private brinoria.objetos.ewlabel ewlblCobrador;
        private brinoria.objetos.ewlabel ewlblVendedor;
        private brinoria.objetos.ewlabel ewlblFormaPago;
        private brinoria.txtbox.UserControls.txtFormaPagoVentas txtFormaPago;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosCobro;
        private brinoria.objetos.ewdate txtDescuento;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRemesa;
        private brinoria.objetos.ewlabel ewlabel20;
        private brinoria.objetos.ewtextbox txtRemesa;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewtextbox txtRefundida;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPagare;
        private brinoria.objetos.ewlabel ewlabel16;
        private brinoria.objetos.ewtextbox txtPagare;
        private brinoria.objetos.txtImporte txtPagareImporte;
        private brinoria.objetos.ewlabel ewlabel14;
        private brinoria.objetos.ewlabel ewlabel15;
        private brinoria.objetos.ewdate txtPagareVencim;
        private brinoria.objetos.ewtablelayoutpanel _TableLayout;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloObservacion;
        private System.Windows.Forms.RichTextBox txtObservaciones;
        private brinoria.objetos.ewlabel ewlabel13;
        private brinoria.txtbox.UserControls.txtMandatos txtMandatos;
        private brinoria.objetos.ewlabel lblEnDocumento;
        private brinoria.objetos.ewpanel ewpanelPagare;
        private brinoria.objetos.ewpanel ewpanelRemesa;
        private brinoria.objetos.ewlabel ewlabel30;
        private brinoria.objetos.txtImporte txtRemesaImporte;
        private brinoria.objetos.ewpanel ewpanelDatosCobro;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAgrupacion;
        private brinoria.objetos.ewpanel ewpanelAgrupacion;
        private brinoria.txtbox.UserControls.txtCuenta txtBanco;
        private brinoria.objetos.ewlabel ewlblBanco;
        private brinoria.objetos.ewpanel ewpanelCaracteristicas;
        private brinoria.objetos.ewpanel ewpanelFechas;
        private brinoria.objetos.ewpanel ewpanelDatosBancarios;
        private brinoria.objetos.ewpanel ewpanelDatosOrigen;
        private brinoria.botones.btMante btManteRemesa;
        private brinoria.botones.btMante btMantePagare;
        private brinoria.objetos.UserControls.ewSello ewSelloCobrada;
        private brinoria.txtbox.UserControls.txtCuenta txtBancoPrevisto;
        private brinoria.objetos.ewlabel ewlblBancoPrevisto;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.objetos.ewlabel ewlabel31;
        private brinoria.txtbox.UserControls.txtCuenta txtCuenta1;
        private brinoria.objetos.ewcheckbox chkRECC;
        private brinoria.objetos.ewpanel ewpanelImpagos;
        private PrevisionCobroImpagos previsionCobroImpagos;
        private brinoria.objetos.ewlabel ewlabel24;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.UserControls.ewSello ewSelloAgrupacion;
        private System.Windows.Forms.TabPage tpHistorico;
        private brinoria.objetos.ewpanel ewpanelNavegacion;
        private brinoria.objetos.ewbutton btVerPrevision;
        private brinoria.objetos.ewbutton btVerAsiento;
        private brinoria.objetos.ewpanel ewpanelBotonNavegacion;
        private brinoria.objetos.ewbutton cmdVerAsiento;
        private brinoria.objetos.ewbutton btAsiento;
        private brinoria.objetos.ewbutton cmdVerPrevision;
        private brinoria.objetos.ewgrid ewgridHistorico;
        private brinoria.objetos.ewgrid ewgridStocksResumen;
        private brinoria.objetos.ewgrid ewgridHis;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
        private brinoria.objetos.ewpanel ewPanelBancoPrevisto;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewlabel oSimbolo;
        private brinoria.objetos.txtImporte txtImporteDiv;
        private brinoria.objetos.UserControls.DivisaDocumentos oDivisaCambio;
        private brinoria.objetos.ewlabel ewlabel19;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosOrigen;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtextbox txtConcepto;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConcepto;
        private brinoria.botones.btMante btManteRefundida;
        private System.Windows.Forms.TabPage tpAgrupacion;
        private brinoria.objetos.ewgrid ewgridAgrupacion;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewbutton cmdVerPrevisionAgrupacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelConcepto;
        private brinoria.objetos.ewlabel ewlblConcepto;
        private brinoria.objetos.ewlabel ewlabel22;
        private brinoria.objetos.ewtextbox txtFraExpedicion;
        private brinoria.objetos.ewlabel ewlblReferencia;
        private brinoria.objetos.ewtextbox txtReferencia;
        private brinoria.objetos.txtImporte txtCambioDivisaCobro;
        private brinoria.objetos.ewlabel ewlblCambioDivisaCobro;

        #endregion

        #region Propiedades

        /// <summary>
        /// Fetches the company currency symbol on first use and caches it. If the lookup returns an
        /// empty string, the cache stays empty and the lookup runs again on every read.
        /// </summary>
        private string _SimboloMonedaEmpresa
        {
            get
            {
                if (string.IsNullOrEmpty(_cSimboloMonedaEmpresa))
                    _cSimboloMonedaEmpresa = EW_GLOBAL._Moneda._ObtenerSimboloDivisa();
                return _cSimboloMonedaEmpresa;
            }
        }
        /// <summary>
        /// Gives "" when no forecast is bound, but null when a forecast exists and its _oCliente is
        /// null, because of the ?. operator.
        /// </summary>
        public string _NombreCliente
        {
            get
            {
                if (_oPrevisionCobro == null)
                    return "";
                return _oPrevisionCobro._oCliente?._Nombre;
            }
        }
        /// <summary>
        /// In _Torbetro mode, gives the customer's _ClienteEW value only when the typed code is not
        /// blank, and an empty string otherwise. In any other mode it gives the raw _Codigo from
        /// the customer control.
        /// </summary>
        private string _CodigoCliente
        {
            get
            {

                if (_Torbetro)
                {
                    if (!string.IsNullOrEmpty(txtCliente._Codigo.Trim()))
                        return txtCliente._ClienteEW;
                    else
                        return string.Empty;
                }
                else
                {
                    return txtCliente._Codigo;
                }
            }
        }
        #endregion
        /// <summary>
        /// Every new form starts in the Normal state.
        /// </summary>
        public eEstadoPrevision _EstadoPrevision = eEstadoPrevision.Normal;

        /// <summary>
        /// Builds the form with no forecast bound; _ewMante stays as the base form leaves it.
        /// </summary>
        public frmPrevisionCobroMante()
        {
            InitializeComponent();
            Constructor_Privado();
        }

        public frmPrevisionCobroMante(PrevisionCobro toPrevision)
        {
            // InitializeComponent must run before Constructor_Privado, because that method sets
            // properties on the controls it creates.
            InitializeComponent();

            Constructor_Privado();
            _ewMante = toPrevision;
            // The maintenance object is initialised against the form before the navigation check
            // and the load below.
            _ewMante._InicializarFormMante();

            if (_ewMante != null)
            {
                // For a multi-key record, turns on direct first/last navigation, and writes the
                // value only when it differs.
                if (_ewMante._Multiclave && _ewMante.Navegacion._DirectFirstLast != _ewMante._Multiclave)
                    _ewMante.Navegacion._DirectFirstLast = _ewMante._Multiclave;
            }

            _oPrevisionCobro = toPrevision;
            // The forecast must be loaded before the unpaid-items control gets it and before
            // _Refresh, so both see the stored data and not an empty object. No handlers are
            // attached yet, so value changes during this refresh do not fire them.
            _oPrevisionCobro._Load();

            previsionCobroImpagos._PrevisionCobro = _oPrevisionCobro;
            _Refresh();
        }

        /// <summary>
        /// Setup shared by both constructors: screen code, title and extra key-panel height, the
        /// stamp images, the mandate lookup options, the company currency mask and the initial
        /// labels. In _Torbetro mode it also strips the sections that mode does not use.
        /// </summary>
        private void Constructor_Privado()
        {
            _Pantalla = "PREV_COB";

            this.Text = "Previsiones de cobro";
            _IncrementoAltoPanelClaves = 60;

            ewSelloCobrada._Imagen = brinoria.images.Properties.Resources.sello_cobrada;
            ewSelloAgrupacion._Imagen = brinoria.images.Properties.Resources.stamp_group;

            txtMandatos._Vigencia = 0;
            txtMandatos._btBrowser._Tooltip = "Consulta de mandatos vigentes";
            txtMandatos._btMante._Tooltip = "Mantenimiento de mandatos";
            // Makes the mandate control check the typed code, beyond offering the browser and
            // maintenance buttons.
            txtMandatos._Validar_Codigo = true;

            // A Divisa built from the company currency code supplies the mask used for amounts in
            // that currency.
            brinoria.ewbase.Divisa loDiv = new brinoria.ewbase.Divisa(_lcMonedaEmpresa);
            loMascaraMonEmp = loDiv._MascaraImporte;

            lblEnDocumento.Text = string.Empty;


            // Shows a zero amount with the company symbol before any record is loaded, for example
            // "0,00 €" when the symbol is €.
            lblImporte.Text = string.Format("0,00 {0}", _SimboloMonedaEmpresa);


            // _Torbetro mode removes the unpaid-items and history tabs entirely. It also hides the
            // grouping, planned bank, remittance and promissory-note panels together with their
            // titles.
            if (_Torbetro)
            {
                ewtcPaginas.TabPages.Remove(tpImpagos);
                ewtcPaginas.TabPages.Remove(tpHistorico);
                ewpanelAgrupacion.Visible = false;
                ewPanelTituloAgrupacion.Visible = false;
                ewPanelBancoPrevisto.Visible = false;
                ewPanelTituloRemesa.Visible = false;
                ewpanelRemesa.Visible = false;
                ewPanelTituloPagare.Visible = false;
                ewpanelPagare.Visible = false;

            }
        }
        #region Eventos

        #region Metodos privados
        /// <summary>
        /// Runs after the base form is shown; nothing is done in the designer or when the program
        /// is not running as an executable.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!DesignMode && EW_GLOBAL._EsEjecutable)
            {
                // A consolidated company may not use this screen. The form cancels and closes, and
                // the return skips DeclararEventos so no handlers are ever attached.
                if (!_lEmpresaNormal)
                {
                    FUNCTIONS._MessageBox("No se puede acceder al formulario de previsiones de cobro en una empresa consolidada.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, (brinoria.formul.FormBase)null);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                DeclararEventos();
            }
        }

        /// <summary>
        /// Attaches every control event handler at one time, after the form is shown, so loading
        /// and refreshing in the constructor never reach these handlers. Except for the last one,
        /// the handlers are added without a prior removal, so a second call would attach them
        /// twice.
        /// </summary>
        private void DeclararEventos()
        {
            txtFactura.Validated += new EventHandler(txtFactura_Validated);
            txtCliente._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCliente__Codigo_Cambiado);
            nudOrden.Validated += new EventHandler(nudOrden_Validated);
            txtImporte.ValueChanged += new EventHandler(txtImporte_ValueChanged);
            txtImporte.Validated += new EventHandler(txtImporte_Validated);
            nudPeriodo.Leave += new EventHandler(nudPeriodo_Leave);
            txtOperacion.ValueChanged += new EventHandler(txtOperacion_ValueChanged);
            txtEmision.ValueChanged += new EventHandler(txtEmision_ValueChanged);
            txtEmision.Validated += new EventHandler(txtEmision_Validated);
            chkContado.CheckedChanged += new EventHandler(chkContado_CheckedChanged);
            cmbBancos.SelectedIndexChanged += new EventHandler(cmbBancos_SelectedIndexChanged);
            // The mandate browser gets a hook that runs before it opens, plus reactions to focus
            // and to a validated code change.
            txtMandatos._Browser_Click_Before += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_Before(txtMandatos__Browser_Click_Before);
            txtMandatos._GetTextBox().GotFocus += new EventHandler(txtMandatos_GotFocus);
            txtMandatos._Codigo_Cambiado_Validated += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_ValidationResult(txtMandatos__Codigo_Cambiado_Validated);
            cmdVerAsiento.Click += new EventHandler(cmdVerAsiento_Click);
            cmdVerPrevision.Click += new EventHandler(cmdVerPrevision_Click);
            txtImporteDiv.Validated += new EventHandler(txtImporteDiv_Validated);
            ewtcPaginas.SelectedIndexChanged += new System.EventHandler(ewtcPaginas_SelectedIndexChanged);

            btManteRemesa.Click += new EventHandler(btManteRemesa_Click);
            btMantePagare.Click += new EventHandler(btMantePagare_Click);
            btManteRefundida.Click += new EventHandler(btManteRefundida_Click);
            chkRECC.CheckedChanged += new System.EventHandler(chkRECC_CheckedChanged);

            cmdVerPrevisionAgrupacion.Click += new System.EventHandler(cmdVerPrevisionAgrupacion_Click);

            // _Click_Before hooks run before the remittance, promissory-note and merged-receipt
            // maintenance buttons act, and before the bank and planned-bank browsers open.
            btManteRemesa._Click_Before += new brinoria.botones.btMante._Click_Before_Handler(btManteRemesa__Click_Before);
            btMantePagare._Click_Before += new brinoria.botones.btMante._Click_Before_Handler(btMantePagare__Click_Before);
            btManteRefundida._Click_Before += new brinoria.botones.btMante._Click_Before_Handler(btManteRefundida__Click_Before);
            txtBanco._Browser_Click_Before += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_Before(txtBanco__Browser_Click_Before);
            txtBancoPrevisto._Browser_Click_Before += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_Before(txtBancoPrevisto__Browser_Click_Before);

            // Currency and exchange-rate changes from the currency control come back to this form
            // through these two events.
            oDivisaCambio._CambioMoneda += new brinoria.objetos.UserControls.DivisaDocumentos._CambioMoneda_Handler(oDivisaCambio__cambio_moneda);
            oDivisaCambio._CambioCotizacion += new brinoria.objetos.UserControls.DivisaDocumentos._CambioCotizacion_Handler(oDivisaCambio__cambio_cotizacion);

            // Removing before adding means this one handler is attached only once, even if this
            // method runs again.
            txtImporteDiv.ValueChanged -= new EventHandler(txtImporteDiv_ValueChanged);
            txtImporteDiv.ValueChanged += new EventHandler(txtImporteDiv_ValueChanged);

        }

        /// <summary>
        /// Gates deletion in three steps that stop at the first refusal: the bank-return entry
        /// check, the forecast's own _Permite_Delete_Prevision, then the base form's check. It may
        /// put a warning in front of the delete confirmation text. The text is restored at the end,
        /// so the warning applies only to this attempt.
        /// </summary>
        protected override bool _Eliminar_Before()
        {
            string lcSentencia = string.Empty;
            bool lbMesCerrado = false;
            string _lcConcepto = string.Empty;
            bool lbDevolucionBanco = false;
            string lcGrupoAnt = string.Empty;
            string lcEjercicio = DB.Ejercicio_EW;

            string lcPregunta = string.Empty;
            string _lcAsiento = string.Empty;

            DataTable dtEjercicio = new DataTable();
            DataTable dtPreimpagado = new DataTable();

            bool lbRetorno = true;
            //Guardem el missatge de confirmar borrar que te establert el formulari.
            lcPregunta = _Pregunta_Borrar;

            // Reads the forecast's rows with IMPAGADO > 0. Sorting IMPAGADO descending puts the
            // row with the highest value at index 0, which is the only row examined.
            lcSentencia = "SELECT * FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL");
            lcSentencia += " WHERE PERIODO = " + DB.SQLString(_oPrevisionCobro._Ejercicio);
            lcSentencia += " AND EMPRESA = " + DB.SQLString(_oPrevisionCobro._Empresa);
            lcSentencia += " AND FACTURA = " + DB.SQLString(_oPrevisionCobro._Factura);
            lcSentencia += " AND ORDEN = " + DB.SQLString(_oPrevisionCobro._Orden);
            lcSentencia += " AND IMPAGADO > 0 ";
            lcSentencia += " ORDER BY IMPAGADO DESC ";

            DB.SQLExec(lcSentencia, ref dtPreimpagado);

            // The entry search runs only when that top row has a non-blank Concepto and its Impago
            // column is exactly "S".
            if (dtPreimpagado != null && dtPreimpagado.Rows.Count > 0 && !string.IsNullOrWhiteSpace(dtPreimpagado.Rows[0]["Concepto"].ToString()) && dtPreimpagado.Rows[0]["Impago"].ToString() == "S")
            {
                _lcConcepto = dtPreimpagado.Rows[0]["Concepto"].ToString().Trim();
                // A bank return is recognised only by the text "ASIENTO DEVOLUCION" inside the
                // concept.
                lbDevolucionBanco = _lcConcepto.IndexOf("ASIENTO DEVOLUCION") >= 0;

                // Convert.ToBoolean on the text of Asiento accepts only "True" or "False" in any
                // letter case; any other text throws a FormatException.
                if (Convert.ToBoolean(dtPreimpagado.Rows[0]["Asiento"].ToString()) && lbDevolucionBanco)
                {
                    //Predeterminem any i grup per obtenir el asiento i controlar si está en mes cerrado
                    if (_lcAny != dtPreimpagado.Rows[0]["periodo"].ToString())
                    {
                        // When a group is configured, the EJERCICI lookup is filtered by both year
                        // and group. Otherwise it is filtered by year only, and the result becomes
                        // the default management group.
                        if (!string.IsNullOrWhiteSpace(_lcGrupo))
                        {
                            lcGrupoAnt = Convert.ToString(DB.SQLValor("EJERCICI", "[ANY] = " + DB.SQLString(dtPreimpagado.Rows[0]["periodo"].ToString()) + " AND GRUPO", DB.SQLString(_lcGrupo), "CONEXION", "COMUNES"));
                        }
                        else
                        {
                            lcGrupoAnt = Convert.ToString(DB.SQLValor("EJERCICI", "[ANY]", DB.SQLString(dtPreimpagado.Rows[0]["periodo"].ToString()), "CONEXION", "COMUNES"));
                        }
                        if (!string.IsNullOrWhiteSpace(lcGrupoAnt))
                            DB.SQLPredeterminarGestion(lcGrupoAnt);
                    }

                    // Removes the marker and keeps exactly 20 characters as the entry key. For
                    // example, "ASIENTO DEVOLUCION 000123" becomes "000123" followed by 14 spaces,
                    // and anything longer is cut to its first 20 characters.
                    _lcConcepto = _lcConcepto.Replace("ASIENTO DEVOLUCION", "").Trim();
                    if (_lcConcepto.Length >= 20)
                        _lcConcepto = _lcConcepto.Substring(0, 20);
                    else
                        _lcConcepto = _lcConcepto.PadRight(20);

                    // Looks the entry up in the journal of the current default management group,
                    // matching the row's company and the 20-character key.
                    lcSentencia = "SELECT numero,fecha FROM " + DB.SQLDatabase("GESTION", "Asientos");
                    lcSentencia += " WHERE Empresa = " + DB.SQLString(dtPreimpagado.Rows[0]["empresa"].ToString());
                    lcSentencia += " AND Asi = " + DB.SQLString(_lcConcepto);

                    DB.SQLExec(lcSentencia, ref dtEjercicio);
                    // When nothing is found and the row belongs to another year, the same query
                    // runs again against the current year's group.
                    if (dtEjercicio.Rows.Count == 0 && _lcAny != dtPreimpagado.Rows[0]["periodo"].ToString().Trim())
                    {
                        //Repetim buscant al ejercici actual per si la previsió és d'un grup que ja no esta en funcionament
                        DB.SQLPredeterminarGestion(lcEjercicio);
                        DB.SQLExec(lcSentencia, ref dtEjercicio);
                    }
                    if (dtEjercicio.Rows.Count > 0)
                    {
                        // Only a found entry's date is checked, so a missing entry leaves
                        // lbMesCerrado false and allows the delete.
                        lbMesCerrado = FUNCTIONS._Comprovar_Mes_Cerrado(Convert.ToDateTime(dtEjercicio.Rows[0]["fecha"]));
                    }
                    //Comprovem que el mes corresponent al asiento no esté tancat
                    if (lbMesCerrado)
                    {//El asiento pertenece a un mes cerrado
                        if (dtEjercicio.Rows.Count > 0)
                        {
                            // Tells the user the number of the blocking entry and refuses the
                            // deletion.
                            string lcMensajeMesCerrado = "La previsión no se puede borrar debido a que el asiento nº " + Convert.ToString(dtEjercicio.Rows[0]["numero"]) + " correspondiente a la devolución del recibo pertenece a un mes cerrado.";
                            brinoria.functions.FUNCTIONS._MessageBox(lcMensajeMesCerrado, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                            lbRetorno = false;
                        }
                    }
                    else
                    {
                        if (dtEjercicio.Rows.Count > 0)
                        {
                            // When the month is open, the entry number is put in front of the
                            // confirmation text so the user knows the entry will also be removed.
                            _Pregunta_Borrar = "Si borra la previsión se eliminará el asiento nº " + Convert.ToString(dtEjercicio.Rows[0]["numero"]) + " correspondiente a la devolución del recibo." + Environment.NewLine + _Pregunta_Borrar;
                        }
                    }
                    //Restituim el grup a l'ejercici actual
                    DB.SQLPredeterminarGestion(lcEjercicio);
                }
            }

            // The forecast's own rule is asked only if the entry check passed.
            if (lbRetorno && _oPrevisionCobro != null)
                lbRetorno = _oPrevisionCobro._Permite_Delete_Prevision();

            // The base deletion check runs last, while the possibly extended confirmation text is
            // still in place.
            if (lbRetorno)
                lbRetorno = base._Eliminar_Before();

            //Restituim el missatge de confirmació per esborrar.
            _Pregunta_Borrar = lcPregunta;
            return lbRetorno;
        }

        #endregion
        #endregion


        #region Imagenes
        /// <summary>
        /// Adds one image per tab page, keyed by the page name after the base images. Keys for
        /// pages removed in _Torbetro mode are still added.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpCobro", brinoria.images.Properties.Resources.account);
            _ImagenesOpciones.Add("tpImpagos", brinoria.images.Properties.Resources.pay_invoices);
            _ImagenesOpciones.Add("tpHistorico", brinoria.images.Properties.Resources.columns);
            _ImagenesOpciones.Add("tpObserva", brinoria.images.Properties.Resources.observa_24x24);
            _ImagenesOpciones.Add("tpAgrupacion", brinoria.images.Properties.Resources.docs);

        }
        #endregion
    }
}
