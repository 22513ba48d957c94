/*
 * A dialog that shows and edits the collection forecasts (PrevisionCobro rows) of one sales
 * invoice. It is fed either by an invoice document, whose _Vencimientos list it binds directly, or
 * by a plain list of forecasts, which it sorts by due date and wraps in a BindingList. The
 * constructor records the total received and clones every row into _lstVencimInicial. The grid
 * events then add, delete and re-spread rows through Recalcular_Importe_Vencimientos, which saves
 * rows as it changes them, and totalizar refreshes the total and the mismatch after each change.
 * Accept checks that the mismatch is zero, writes the chosen bank and mandate into every row,
 * saves and renumbers them. Cancel deletes the edited rows and saves the clones back. When sales
 * in foreign currency are enabled and the invoice currency differs from the company currency,
 * amounts are spread and totalled on _ImporteDiv, and _Importe is kept in step by conversion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.docsven.Forms;
using brinoria.formul;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.cliente;
using System.ComponentModel;


namespace brinoria.docsven.Forms
{
    /// <summary>
    /// The form works on one shared list, _lstVencimientos, which is also the grid's DataSource.
    /// Many members index it by grid row number, so the grid rows and the list must stay in the
    /// same order.
    /// </summary>
    public class frmVencimientos : FormDialog
    {

        #region Enumerados

        /// <summary>
        /// Chosen once in constructorVarios. Each later switch picks its invoice number, client,
        /// dates and bank from either _Documento or the first forecast of the list, depending on
        /// this value.
        /// </summary>
        private enum OperativaFrm
        {
            DocumentoFra = 0,  // Operativa habitual actualmente, se reciben los vencimientos o previsiones a través de un DocumentoFra
            PrevisionesFra = 1,  // Nueva operativa, se reciben los vencimientos o previsiones a través de un List<PrevisionCobro>
            NoDeterminada = 2,  // No se da ninguna de las dos opciones anteriores, la idea es sacar siempre un error preguntando el porqué de la no utilización de ninguno de los dos parámetros.
        }

        // Enum para identificar origen del recalculo de importes
        public enum OrigenRecalculoImportes
        {
            BotonAnadir,    // si el origen del recalculo es el boton añadir
            BotonBorrar,    // si el origen del recalculo es el boton eliminar
            BotonRepartir   // si el origen del recalculo es el boton de repartir el importe
        }

        #endregion

        /// <summary>
        /// Parameterless constructor: it reads the company currency settings and wires the events,
        /// but it never sets _Documento, the list or eOperativaFrm. The mode therefore stays
        /// NoDeterminada and frmVencimientosLoad returns before filling anything.
        /// </summary>
        public frmVencimientos()
        {
            InitializeComponent();

            _Pantalla = "VENCIM";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;

            // The global variables are only read at run time, so the designer can build the form
            // without them.
            if (!this.DesignMode)
            {
                _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                _loDivMonedaEmpresa = new Divisa(_lcMonedaEmpresa);
                _llDivisaVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));

                suscripcionEventos();
            }
        }

        /// <summary>
        /// Guard flag: code that writes a grid cell itself sets it to true around the write, so
        /// Evento_CellValueChanged ignores that change and does not prompt or re-total.
        /// </summary>
        private bool _lNoDispararCambioDeValorCelda;
        private int _nNumBancoInicial; //Valor del banco que tenía asociado el registro al cargar el formulario
        private bool _lPrevisionesModificadas;  // Valor que se setea a true cuando se produce al menos una modificación real en el valor de las previsiones
        /// <summary>
        /// Total the rows must add up to, taken once in the constructor from the rows as received.
        /// It is in the invoice currency when the foreign-currency mode is on, and in the company
        /// currency otherwise.
        /// </summary>
        private decimal _nImporteTotalVencimEntrada = 0;
        /// <summary>
        /// Current sum of the rows on screen, in the same currency as _nImporteTotalVencimEntrada,
        /// refreshed by totalizar.
        /// </summary>
        private decimal _nImporteTotalVencimPantalla = 0;
        /// <summary>
        /// Entry total minus screen total. Accept refuses to close in edit mode while this is
        /// non-zero and at least one row exists.
        /// </summary>
        private decimal _nImporteDescuadre = 0;
        private bool _llDivisaVentas;
        private Divisa _loDivMonedaEmpresa;
        private Divisa _loDivMonedaPrevisiones;
        /// <summary>
        /// True only when wl_divisaventa is on and the forecasts carry a non-blank currency other
        /// than the company one. Every choice between _Importe and _ImporteDiv depends on this flag
        /// together with _llDivisaVentas.
        /// </summary>
        private bool _lMonedaPrevDifMonedaEmp = false;
        private string _lcMonedaEmpresa = "";
        private int _lnDecimales = 0;
        /// <summary>
        /// Set by revisionPrevCobradas in view mode when any row is already collected, posted,
        /// remitted, grouped or in a promissory note. It then locks the bank combo and skips the
        /// bank update on Accept.
        /// </summary>
        private bool _lNoPermitirCambiarBanco = false;
        /// <summary>
        /// Exchange rate passed to Divisa._Convertir_Importe_Moneda when the entry total is
        /// converted to the company currency. It is 1 when the forecasts have no currency.
        /// </summary>
        private decimal _lnCambioMonedaPrevisiones = 1;
        private string _lcMonedaPrevisiones = "";
        private ewMascara _oMascaraImport = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);
        private dynamic _oDocumento;
        private bool _lModoConsulta;
        /// <summary>
        /// These clones are also what Cancel saves back to restore the state the form opened with.
        /// </summary>
        private BindingList<PrevisionCobro> _lstVencimInicial = new BindingList<PrevisionCobro>();  // Capturo el valor inicial del vencimiento por si meten uno nuevo, duplicarlo.
        private OperativaFrm eOperativaFrm = OperativaFrm.NoDeterminada;  // Operativa actual en el formulario, por defecto lo dejamos en NoDeterminada, se determina al construir el formulario.
        /// <summary>
        /// Initial value of the Cobrada cell of every row added through Evento_Row_New_Event.
        /// </summary>
        private bool _lContabilizarCobro;
        /// <summary>
        /// Rows being edited. In the document path this is the document's own list, so changes made
        /// here are seen by the document as well.
        /// </summary>
        private BindingList<PrevisionCobro> _lstVencimientos;

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.docsven.UserControls.txtFacturaDoc ewtxtNumFact;
        private brinoria.objetos.ewlabel ewlblCliente;
        private brinoria.objetos.ewtextbox ewtxtCliente;
        private brinoria.objetos.ewtextbox ewtxtFecha;
        private brinoria.objetos.ewlabel ewlblNumFact;
        private brinoria.objetos.ewlabel ewlblFecha;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewcombobox ewcmbBanco;
        private brinoria.objetos.ewlabel ewlblCuenta;
        private brinoria.objetos.ewlabel ewlblBanco;
        private brinoria.txtbox.UserControls.txtCuentaBancaria txtCuentaBancaria;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private brinoria.objetos.ewbutton ewbVerPrevision;
        private brinoria.objetos.ewbutton ewbRepartirImporte;
        private brinoria.objetos.UserControls.Mantegrid mantegridVencimientos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo4;
        private brinoria.objetos.ewlabel ewlblDescuadre;
        private brinoria.objetos.ewlabel ewlblTotal;
        private brinoria.objetos.ewtextbox ewtxtTotal;
        private brinoria.objetos.ewtextbox ewtxtDescuadre;

        /// <summary>
        /// Untyped invoice document. The members read from it (_Cabecera, _Vencimientos, _Cambio)
        /// are resolved at run time.
        /// </summary>
        public dynamic _Documento
        {
            set
            {
                _oDocumento = value;
            }
            get
            {
                return _oDocumento;
            }
        }

        public bool _ModoConsulta
        {
            set
            {
                _lModoConsulta = value;
            }
            get
            {
                return _lModoConsulta;
            }
        }

        /// <summary>
        /// Exposes the list bound to the grid. Assigning it after the constructor does not
        /// recompute the entry total or the cloned initial rows.
        /// </summary>
        public BindingList<PrevisionCobro> _Vencimientos
        {
            set
            {
                _lstVencimientos = value;
            }
            get
            {
                return _lstVencimientos;
            }
        }

        /// <summary>
        /// Se migra la llamada de la factura a vencimientos para nueva facturacion electronica con XAdES
        /// </summary>
        /// <param name="toDocVenta"></param>
        /// <param name="tlMododConsulta"></param>
        /// <param name="tlContabilizarCobro"></param>
        public frmVencimientos(dynamic toDocVenta, bool tlMododConsulta, bool tlContabilizarCobro, List<PrevisionCobro> toListaPrevCob = null) //Le pasamos siempre la factura, ya sea simplificada o ordinaria, (la grabación de la factura y el alta de la previsión el el cobro se hace con la clase "ifactura.class" 
        {
            // Designer controls must exist before constructorVarios, because it writes the title
            // of ewPanelTitulo4 and subscribes grid events.
            InitializeComponent();

            constructorVarios(toDocVenta, tlMododConsulta, toListaPrevCob, tlContabilizarCobro);
        }

        /// <summary>
        /// Same as the other overload, with contabilizar cobro off, so new rows start with Cobrada
        /// unchecked.
        /// </summary>
        public frmVencimientos(dynamic toDocVenta, bool tlMododConsulta, List<PrevisionCobro> toListaPrevCob = null)
        {
            InitializeComponent();

            constructorVarios(toDocVenta, tlMododConsulta, toListaPrevCob, false);
        }

        /// <summary>
        /// Shared body of both data constructors. It chooses the mode, resolves the forecasts'
        /// currency, snapshots the initial rows, computes the entry total and only then wires
        /// events and shows totals. The document takes precedence when both a document and a list
        /// are passed.
        /// </summary>
        private void constructorVarios(dynamic toDocVenta, bool tlMododConsulta, List<PrevisionCobro> toListaPrevCob, bool tlContabilizarCobro)
        {
            _Pantalla = "VENCIM";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;

            this._oDocumento = toDocVenta;
            this._lModoConsulta = tlMododConsulta;
            this._lContabilizarCobro = tlContabilizarCobro;
            if (!this.DesignMode)
            {
                this._lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                this._lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                this._loDivMonedaEmpresa = new Divisa(this._lcMonedaEmpresa);
                this._llDivisaVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));

                // Document path: the rows, currency and rate come from the invoice header, and the
                // bank of the first row with a non-zero bank is remembered for the bank lock
                // check.
                if (toDocVenta != null)
                {
                    eOperativaFrm = OperativaFrm.DocumentoFra;
                    this._lstVencimientos = this._Documento._Vencimientos;
                    // Example: company EUR, invoice header USD and wl_divisaventa on gives true. A
                    // blank header currency gives false.
                    this._lMonedaPrevDifMonedaEmp = this._llDivisaVentas && !string.IsNullOrWhiteSpace(this._Documento._Cabecera._Divisa) && this._Documento._Cabecera._Divisa != this._lcMonedaEmpresa;

                    // Recuperamos la información de la moneda y su cambio del documento.
                    _loDivMonedaPrevisiones = new Divisa(this._Documento._Cabecera._Divisa);
                    _lcMonedaPrevisiones = this._Documento._Cabecera._Divisa;
                    // The rate comes from the document itself, not from the header.
                    _lnCambioMonedaPrevisiones = this._Documento._Cambio;

                    // The loop after the if/else repeats this same check, so the first non-zero
                    // bank is kept either way.
                    foreach (PrevisionCobro loPrev in _lstVencimientos)
                    {
                        if (_nNumBancoInicial == 0 && loPrev._Num_Banco != 0) _nNumBancoInicial = loPrev._Num_Banco;
                    }
                }
                else if (toListaPrevCob != null)
                {
                    eOperativaFrm = OperativaFrm.PrevisionesFra;  // Indicamos que la nueva operativa será ésta.

                    // Ordenamos por el campo fecha de vencimiento
                    toListaPrevCob = toListaPrevCob.OrderBy(x => x._Fecha_Vencim).ToList();

                    // A Binding List
                    this._lstVencimientos = new BindingList<PrevisionCobro>(toListaPrevCob);

                    // Buscamos la divisa y valor de cambio en todo el listado de previsiones, ya que si procede de algún tipo de operativa de tabla comprobaremos en cada registro los valores de cada parámetro.
                    string lcDivisa = toListaPrevCob.Where(x => !string.IsNullOrWhiteSpace(x._Divisa)).Select(x => x._Divisa).FirstOrDefault();
                    // Currency and rate come from the first row whose currency is not blank. The
                    // rate is read from that same row, so the pair always matches.
                    decimal lnDivisa = toListaPrevCob.Where(x => !string.IsNullOrWhiteSpace(x._Divisa)).Select(x => x._Cambio).FirstOrDefault();

                    // When no row has a currency, the forecasts are treated as company-currency
                    // amounts with rate 1.
                    if (!string.IsNullOrEmpty(lcDivisa) && !string.IsNullOrWhiteSpace(lcDivisa))
                    {
                        // Obtenemos la divisa y realizamos los pertinentes tratamientos
                        _loDivMonedaPrevisiones = new Divisa(lcDivisa);
                        _lcMonedaPrevisiones = lcDivisa;
                        _lnCambioMonedaPrevisiones = lnDivisa;
                    }
                    else
                    {
                        // No contamos con divisa, ajustamos las variables al valor de la moneda de la empresa.
                        _loDivMonedaPrevisiones = new Divisa(_lcMonedaEmpresa);
                        _lcMonedaPrevisiones = _lcMonedaEmpresa;
                        _lnCambioMonedaPrevisiones = 1;
                    }
                    // Computed from lcDivisa rather than the resolved fields, so the fallback to
                    // company currency leaves this false.
                    this._lMonedaPrevDifMonedaEmp = this._llDivisaVentas && !string.IsNullOrWhiteSpace(lcDivisa) && lcDivisa != this._lcMonedaEmpresa;
                }
                else
                {
                    eOperativaFrm = OperativaFrm.NoDeterminada;  // Controlamos el no acceso a ninguna operativa, se repregunta qué hay que hacer.
                    this._MessageBox("Especificación de parámetros de entrada a frmVencimientos incorrecta, se tiene que trabajar con un documento de factura de venta o con un lista de previsiones de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // Returning here skips event wiring and totalling, so the dialog opens with
                    // only the message shown.
                    return;     // salimos del load actual
                }

                // Si el parámetro lnDivisaVentas es true y la moneda de la empresa es distinta a la divisa de las previsiones
                if (this._llDivisaVentas && this._lMonedaPrevDifMonedaEmp)
                {
                    // Shows the invoice currency symbol, or its abbreviation when the symbol is
                    // blank, because totals are in that currency in this mode.
                    this.ewPanelTitulo4._Titulo = "Total factura (" + (!string.IsNullOrWhiteSpace(this._loDivMonedaPrevisiones._Simbolo) ? this._loDivMonedaPrevisiones._Simbolo : this._loDivMonedaPrevisiones._Abrev) + ") ";
                }

                // Each row is cloned with its own key fields, so later edits to the bound rows
                // leave _lstVencimInicial untouched for Cancel.
                foreach (PrevisionCobro loPrev in _lstVencimientos)
                {
                    PrevisionCobro oPendiente = new PrevisionCobro();
                    // The key passed is empresa, ejercicio, factura, orden, impagado and pendiente
                    // of the source row.
                    oPendiente._Clonar(loPrev, loPrev._Empresa, loPrev._Ejercicio, loPrev._Factura, loPrev._Orden, loPrev._Impagado, loPrev._Pendiente);
                    _lstVencimInicial.Add(oPendiente);
                    if (_nNumBancoInicial == 0 && loPrev._Num_Banco != 0) _nNumBancoInicial = loPrev._Num_Banco;
                }
                // Entry total: for example rows of 40 and 60 give 100, summed on _ImporteDiv in
                // foreign-currency mode and on _Importe otherwise.
                if (_Vencimientos != null)
                {
                    _nImporteTotalVencimEntrada = _Vencimientos.Sum(prev => _llDivisaVentas && this._lMonedaPrevDifMonedaEmp ? prev._ImporteDiv : prev._Importe);
                }
                // Events are wired before totalizar, which only writes text boxes and does not
                // depend on them.
                suscripcionEventos();
                totalizar();
            }

        }

        /// <summary>
        /// Single place where handlers are attached. The data constructors and the parameterless
        /// constructor each call it exactly once.
        /// </summary>
        private void suscripcionEventos()
        {
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            this.ewcmbBanco.SelectedIndexChanged += cmbBanco_SelectedIndexChanged;
            this.ewbVerPrevision.Click += new System.EventHandler(this.ewbVerPrevision_Click);
            this.ewbRepartirImporte.Click += new System.EventHandler(this.ewbRepartirImporte_Click);

            this.Load += new System.EventHandler(this.frmVencimientosLoad);

            this.mantegridVencimientos._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Evento_Row_New_Event);
            this.mantegridVencimientos._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(this.Evento_Row_Delete_Event);
            this.mantegridVencimientos._Grid.CellValueChanged += new DataGridViewCellEventHandler(Evento_CellValueChanged);
            this.mantegridVencimientos._Grid.CellContentClick += new DataGridViewCellEventHandler(this._Grid_CellContentClick);
            this.mantegridVencimientos._Grid.CurrentCellDirtyStateChanged += new EventHandler(this._Grid_CurrentCellDirtyStateChanged);
            this.mantegridVencimientos._BeforeColChange += new Mantegrid._BeforeColChange_Handler(Evento_BeforeColChange);
        }

        /// <summary>
        /// Detaches the handlers attached in suscripcionEventos, called from OnClosing.
        /// </summary>
        private void cancelarEventos()
        {
            this.btDocCancelar1.Click -= new System.EventHandler(this.btDocCancelar1_Click);
            this.btDocAceptar1.Click -= new System.EventHandler(this.btDocAceptar1_Click);
            this.ewcmbBanco.SelectedIndexChanged -= cmbBanco_SelectedIndexChanged;
            this.ewbVerPrevision.Click -= new System.EventHandler(this.ewbVerPrevision_Click);
            this.ewbRepartirImporte.Click -= new System.EventHandler(this.ewbRepartirImporte_Click);

            this.Load -= new System.EventHandler(this.frmVencimientosLoad);

            this.mantegridVencimientos._DataSource_Row_New_Event -= new Mantegrid._DataSource_Row_New_Event_Handler(Evento_Row_New_Event);
            this.mantegridVencimientos._DataSource_Row_Delete_Event -= new Mantegrid._DataSource_Row_Delete_Event_Handler(this.Evento_Row_Delete_Event);
            this.mantegridVencimientos._Grid.CellValueChanged -= new DataGridViewCellEventHandler(Evento_CellValueChanged);
            this.mantegridVencimientos._BeforeColChange -= new Mantegrid._BeforeColChange_Handler(Evento_BeforeColChange);
        }
        /// <summary>
        /// Handlers are detached after the base closing logic, so grid edits made while the form
        /// closes raise no more prompts or recalculations.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            cancelarEventos();
        }

        /// <summary>
        /// In view mode with a locked bank, any different choice is undone. Otherwise the account
        /// box is enabled and pointed at the selected bank code.
        /// </summary>
        private void cmbBanco_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is done in the locked state when the first bank was zero, because there is
            // no value to restore.
            if (_ModoConsulta && _lNoPermitirCambiarBanco)
            {
                if (_nNumBancoInicial != 0 && _nNumBancoInicial != Convert.ToInt32(ewcmbBanco.SelectedValue))
                {
                    this._MessageBox("Alguna de las previsiones está cobrada o remesada o incluida en alguna agrupación de previsiones o incluida en algún pagaré." + System.Environment.NewLine +
                        System.Environment.NewLine + "No está permitido cambiar el banco de las previsiones.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    // The handler is detached while the value is restored, so restoring it does
                    // not raise this message again.
                    ewcmbBanco.SelectedIndexChanged -= cmbBanco_SelectedIndexChanged;
                    ewcmbBanco.SelectedValue = _nNumBancoInicial;
                    ewcmbBanco.SelectedIndexChanged += cmbBanco_SelectedIndexChanged;
                }
                return;
            }

            // Runs for every unlocked change, including the one raised when Load sets
            // SelectedValue.
            txtCuentaBancaria.Enabled = true;
            txtCuentaBancaria._Banco = Convert.ToString(ewcmbBanco.SelectedValue);
        }

        /// <summary>
        /// Fills the header fields, the bank combo and the grid. Each switch reads the document in
        /// DocumentoFra mode and the first forecast in PrevisionesFra mode.
        /// </summary>
        private void frmVencimientosLoad(object sender, EventArgs e)
        {
            // Defensive exit for the parameterless constructor, which leaves the mode
            // undetermined.
            if (eOperativaFrm == OperativaFrm.NoDeterminada)
            {
                return; // no tenemos documento ni listado de previsiones de cobro, no continuamos con la carga normal de formulario.
            }

            string lcNum = "";  // Hacemos un switch aquí que sí es más fácil de entender y de mantener.
            switch (eOperativaFrm)
            {

                case OperativaFrm.PrevisionesFra:  //Machaco la operativa actual
                    // In list mode the first row (the earliest due date after sorting) supplies
                    // the invoice number.
                    lcNum = _Vencimientos?[0]._Factura;
                    break;
                case OperativaFrm.DocumentoFra: //Mantengo la operativa antigua por si estoy utilizando el método

                default:  // En caso de que no hubiese proyectado ninguna de las dos condiciones anteriores se ejecuta la antigua operativa por defecto
                    lcNum = _Documento._Cabecera._Factura.ToString();

                    break;
            }

            // se descompone el numero de factura en Letra y numero
            string tcNum_Fra = lcNum;

            // With both series flags on, the first two characters are the series letter and the
            // rest is right-aligned to 8. For example "AB123" gives Letra "AB" and Numero "
            // 123". Without them the whole trimmed value is right-aligned to 10.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                // Substring(0, 2) needs at least two characters in the number.
                ewtxtNumFact._Letra = tcNum_Fra.Substring(0, 2);
                ewtxtNumFact._Numero = tcNum_Fra.Substring(2).Trim().PadLeft(8);
            }
            else
            {
                ewtxtNumFact._Numero = tcNum_Fra.Trim().PadLeft(10);
            }


            brinoria.cliente.Cliente loCliente;

            switch (eOperativaFrm)  // Hacemos un switch aquí que sí es más fácil de entender y de mantener.
            {

                case OperativaFrm.PrevisionesFra:  //Machaco la operativa actual
                    loCliente = new brinoria.cliente.Cliente(_Vencimientos?[0]._Cliente);
                    break;
                case OperativaFrm.DocumentoFra: //Mantengo la operativa antigua por si estoy utilizando el método

                default:  // En caso de que no hubiese proyectado ninguna de las dos condiciones anteriores se ejecuta la antigua operativa por defecto
                    loCliente = _Documento._Cabecera._oCliente;
                    break;
            }


            // Clients flagged _Torbetro are shown with their _ClienteERP code, the others with
            // _Codigo, followed by " - " and the name field.
            if (loCliente._Torbetro)
            {
                ewtxtCliente.Text = loCliente._ClienteERP.ToString().Trim();
            }
            else
            {
                ewtxtCliente.Text = loCliente._Codigo.ToString().Trim();
            }
            ewtxtCliente.Text += " - " + loCliente._Campo("nombre").ToString().Trim();

            switch (eOperativaFrm)  // Hacemos un switch aquí que sí es más fácil de entender y de mantener.
            {

                case OperativaFrm.PrevisionesFra:  //Machaco la operativa actual
                    ewtxtFecha.Text = _Vencimientos?[0]._Fecha_Emision.ToString().Trim();
                    break;
                case OperativaFrm.DocumentoFra: //Mantengo la operativa antigua por si estoy utilizando el método

                default:  // En caso de que no hubiese proyectado ninguna de las dos condiciones anteriores se ejecuta la antigua operativa por defecto
                    ewtxtFecha.Text = _Documento._Cabecera._FechaFac.ToString().Trim();
                    break;
            }


            // The combo lists the client's banks with "codigo" as value and "banco" as text. The
            // selection set here raises cmbBanco_SelectedIndexChanged, which updates the account
            // box.
            ewcmbBanco.DataSource = loCliente._Bancos();
            ewcmbBanco.ValueMember = "codigo";
            ewcmbBanco.DisplayMember = "banco";

            Dictionary<string, object> dcBanco;


            //comprobar si las prevision disponen de banco
            switch (eOperativaFrm)  // Hacemos un switch aquí que sí es más fácil de entender y de mantener.
            {

                case OperativaFrm.PrevisionesFra:  //Machaco la operativa actual
                    dcBanco = loCliente._Banco(Convert.ToString(_Vencimientos?[0]._Num_Banco));
                    break;
                case OperativaFrm.DocumentoFra: //Mantengo la operativa antigua por si estoy utilizando el método

                default:  // En caso de que no hubiese proyectado ninguna de las dos condiciones anteriores se ejecuta la antigua operativa por defecto
                    dcBanco = loCliente._Banco(Convert.ToString(_Documento._Cabecera._Banc_Cli));
                    break;
            }

            // The bank from the header, or from the first row, is selected only when the client
            // actually has it.
            if (dcBanco != null)
            {
                ewcmbBanco.SelectedValue = Convert.ToString(dcBanco["codigo"]);
            }
            txtCuentaBancaria._Cliente = loCliente;

            // A non-zero bank on the first row overrides the header bank chosen above.
            if (_Vencimientos != null && _Vencimientos.Count > 0)
            {
                int lnBanco = _Vencimientos.Count > 0 ? _Vencimientos[0]._Num_Banco : 0;
                if (lnBanco != 0)
                {
                    ewcmbBanco.SelectedValue = Convert.ToString(lnBanco);

                    // If the code is not among the client's banks the combo ends up with no value,
                    // so the account box is disabled and cleared instead of showing a stale
                    // account.
                    if (ewcmbBanco.SelectedValue != null)
                    {
                        txtCuentaBancaria.Enabled = true;
                        txtCuentaBancaria._Banco = Convert.ToString(ewcmbBanco.SelectedValue);
                    }
                    else
                    {
                        txtCuentaBancaria.Enabled = false;
                        txtCuentaBancaria._Cuenta = "";
                    }
                }
            }

            // Grid columns are built after the bank setup. configurarGridVencimientos may then
            // make the grid read-only and disable the split button if any row is already
            // collected.
            this.configurarGridVencimientos();
            ewtxtTotal.ReadOnly = true;
            ewtxtDescuadre.ReadOnly = true;
            ewcmbBanco.Enabled = true;
            // This line runs before revisionPrevCobradas has had a chance to disable the button,
            // and it enables the button only in edit mode.
            this.ewbRepartirImporte.Enabled = !_ModoConsulta;
        }

        /// <summary>
        /// Builds the grid columns by hand: due date, amount in company currency, amount in invoice
        /// currency (foreign-currency mode only), Cobrada and a hidden Banco. The Cobrada column
        /// index used by the cell handlers depends on this order.
        /// </summary>
        private void configurarGridVencimientos()
        {
            mantegridVencimientos._RecuadroVisible = false;
            mantegridVencimientos._Grid.AutoGenerateColumns = false;
            // AutoGenerateColumns is off, so only the columns added below are shown, each bound
            // through DataPropertyName to a PrevisionCobro property.
            mantegridVencimientos._Grid.DataSource = _Vencimientos;
            mantegridVencimientos._Grid.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            mantegridVencimientos._ReadOnly = _ModoConsulta;

            Mantegrid.CalendarColumn Fecha_Vencim = new Mantegrid.CalendarColumn();
            Fecha_Vencim.Name = "Vencimiento";
            Fecha_Vencim.HeaderText = "Vencimiento";
            Fecha_Vencim.Width = 120;
            Fecha_Vencim.Visible = true;
            Fecha_Vencim.DataPropertyName = "_Fecha_Vencim";
            Fecha_Vencim.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            Fecha_Vencim.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mantegridVencimientos._Grid.Columns.Add(Fecha_Vencim);

            // Format, decimals and range come from the company currency mask, because this column
            // is always _Importe.
            Mantegrid.DataGridViewNumericUpDownColumn Importe = new Mantegrid.DataGridViewNumericUpDownColumn();
            Importe.Name = "Importe";
            if (!_llDivisaVentas || !_lMonedaPrevDifMonedaEmp)
            {
                Importe.HeaderText = "Importe ";

            }
            else
            {
                Importe.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(_loDivMonedaEmpresa._Simbolo) ? _loDivMonedaEmpresa._Simbolo :
                    _loDivMonedaEmpresa._Abrev) + ") ";
            }
            Importe.Width = 150;
            Importe.Visible = true;
            Importe.DataPropertyName = "_Importe";
            Importe.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            Importe.ValueType = typeof(decimal);
            Importe.DefaultCellStyle.Format = _loDivMonedaEmpresa._MascaraImporte._Mascara_Net;
            Importe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Importe.DecimalPlaces = _loDivMonedaEmpresa._MascaraImporte._Num_Decimales;
            Importe.Maximum = _loDivMonedaEmpresa._MascaraImporte._Rango_Max;
            Importe.Minimum = _loDivMonedaEmpresa._MascaraImporte._Rango_Min;
            Importe.Increment = 1;
            Importe.ThousandsSeparator = false;
            // In foreign-currency mode _Importe cannot be typed. It is set by
            // Recalcular_Importe_Vencimientos, which converts the invoice total to company
            // currency.
            Importe.ReadOnly = _ModoConsulta || (_llDivisaVentas && _lMonedaPrevDifMonedaEmp);
            mantegridVencimientos._Grid.Columns.Add(Importe);

            // The extra column needs 150 more pixels. The form grows by 150 and moves 75 to the
            // left so it stays centred, and the wide controls and panels grow by the same amount.
            if (_llDivisaVentas && _lMonedaPrevDifMonedaEmp)
            {
                this.Width += 150;
                this.Left -= 75;

                ewtxtCliente.Width += 150;
                txtCuentaBancaria.Width += 150;
                ewcmbBanco.Width += 150;
                mantegridVencimientos.Width += 150;
                ewPanelTitulo1.Width += 150;
                ewPanelTitulo2.Width += 150;
                ewPanelTitulo3.Width += 150;
                ewPanelTitulo4.Width += 150;

                // Editable invoice-currency amount bound to _ImporteDiv, using the invoice
                // currency mask. It fills the remaining grid width.
                Mantegrid.DataGridViewNumericUpDownColumn ImporteDiv = new Mantegrid.DataGridViewNumericUpDownColumn();
                ImporteDiv.Name = "ImporteDiv";
                ImporteDiv.DataPropertyName = "_ImporteDiv";
                ImporteDiv.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(_loDivMonedaPrevisiones._Simbolo) ? _loDivMonedaPrevisiones._Simbolo :
                    _loDivMonedaPrevisiones._Abrev) + ") ";
                ImporteDiv.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ImporteDiv.Width = 150;
                ImporteDiv.Visible = true;
                ImporteDiv._NoParar = false;
                ImporteDiv.ValueType = typeof(decimal);
                ImporteDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ImporteDiv.DefaultCellStyle.Format = _loDivMonedaPrevisiones._MascaraImporte._Mascara_Net;
                ImporteDiv.DecimalPlaces = _loDivMonedaPrevisiones._MascaraImporte._Num_Decimales;
                ImporteDiv.Maximum = _loDivMonedaPrevisiones._MascaraImporte._Rango_Max;
                ImporteDiv.Minimum = _loDivMonedaPrevisiones._MascaraImporte._Rango_Min;
                ImporteDiv.Increment = 1;
                ImporteDiv.ReadOnly = _ModoConsulta;
                ImporteDiv.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegridVencimientos._Grid.Columns.Add(ImporteDiv);
            }

            // Checkbox bound to _ContabCob. Its index is 2 without the currency column and 3 with
            // it, which is the lnIndColImportal used by the cell handlers.
            Mantegrid.ewDataGridViewCheckBoxColumn Cobrada = new Mantegrid.ewDataGridViewCheckBoxColumn();
            Cobrada.Name = "Cobrada";
            Cobrada.HeaderText = "Cobrada";
            Cobrada.Width = 107;
            Cobrada.Visible = true;
            Cobrada.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            Cobrada.DataPropertyName = "_ContabCob";
            bool conversionBool = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_presenvencimdesdegenfacven"));

            // Cobrada is locked in view mode, during mass invoicing, when
            // wl_presenvencimdesdegenfacven is on, or when the TPV module is active with a cash
            // box set.
            if ((this._lModoConsulta || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_enprocfactmasiva"))) || conversionBool)
            {
                Cobrada.ReadOnly = true;
            }
            else
            {
                bool lModuloTPVActivo = EW_GLOBAL._ModuloActivo("TPV");
                string lcCajaTPVActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                if (lModuloTPVActivo && !string.IsNullOrWhiteSpace(lcCajaTPVActiva))
                {
                    Cobrada.ReadOnly = true;
                }
                else
                {
                    Cobrada.ReadOnly = false;
                }
            }
            Cobrada.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mantegridVencimientos._Grid.Columns.Add(Cobrada);

            // Hidden column bound to _Banco. revisionPrevCobradas reads it to decide whether a row
            // is already collected.
            Mantegrid.ewDataGridViewTextBoxColumn Banco = new Mantegrid.ewDataGridViewTextBoxColumn();
            Banco.Name = "Banco";
            Banco.HeaderText = "Banco";
            Banco.Width = 5;
            Banco.Visible = false;
            Banco.DataPropertyName = "_Banco";
            Banco.ReadOnly = true;
            Banco.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            Banco.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mantegridVencimientos._Grid.Columns.Add(Banco);

            // Runs after every column exists, because it reads cells by column name.
            this.revisionPrevCobradas();
        }

        /// <summary>
        /// A row counts as collected when its hidden Banco value is not blank. If any row is
        /// collected, the whole grid becomes read-only and the split button is disabled.
        /// </summary>
        private void revisionPrevCobradas()
        {
            bool lllCobrada = false;
            bool llPrevCobrada = false;
            foreach (DataGridViewRow row in mantegridVencimientos._Grid.Rows)
            {
                // ToString is called on the cell value directly, so every row is expected to carry
                // a non-null _Banco.
                lllCobrada = !string.IsNullOrWhiteSpace(row.Cells["Banco"].Value.ToString());
                // In view mode the Cobrada tick is derived from the bank field. The write is
                // wrapped in the guard flag so it does not raise prompts.
                if (_ModoConsulta)
                {
                    _lNoDispararCambioDeValorCelda = true;
                    row.Cells["Cobrada"].Value = lllCobrada;
                    _lNoDispararCambioDeValorCelda = false;
                }
                if (lllCobrada && !llPrevCobrada)
                {
                    llPrevCobrada = true;
                }

                // Once a row with a bank, entry, remittance, grouping or promissory note is found,
                // the flag stays true and later rows are not examined for it.
                if (_ModoConsulta && !_lNoPermitirCambiarBanco)
                {
                    PrevisionCobro loPrev = (PrevisionCobro)row.DataBoundItem;
                    if (!string.IsNullOrWhiteSpace(loPrev._Banco) || !string.IsNullOrWhiteSpace(loPrev._Asi) || loPrev._Remesa != 0 || !string.IsNullOrWhiteSpace(loPrev._Refundir) || !string.IsNullOrWhiteSpace(loPrev._Pagare))
                    {
                        _lNoPermitirCambiarBanco = true;
                    }
                }
            }
            // Collected rows are not re-spread or edited. This applies in edit mode too.
            if (llPrevCobrada)
            {
                mantegridVencimientos._ReadOnly = true;
                ewbRepartirImporte.Enabled = false;
            }
        }

        /// <summary>
        /// Recomputes the screen total and the mismatch, and prints both with the currency mask of
        /// the amounts being summed. Example: entry 100, rows 60 and 30 give total 90 and mismatch
        /// 10.
        /// </summary>
        private void totalizar()
        {
            // Same selector as the entry total, so both sides are always in the same currency.
            _nImporteTotalVencimPantalla = _Vencimientos.Sum(prev => _llDivisaVentas && this._lMonedaPrevDifMonedaEmp ? prev._ImporteDiv : prev._Importe);
            _nImporteDescuadre = _nImporteTotalVencimEntrada - _nImporteTotalVencimPantalla;
            // The company mask is used unless the foreign-currency mode is fully on.
            if (!_llDivisaVentas || !this._lMonedaPrevDifMonedaEmp)
            {
                ewtxtTotal.Text = _nImporteTotalVencimPantalla.ToString(_loDivMonedaEmpresa._MascaraImporte._Mascara_Net);
                ewtxtDescuadre.Text = _nImporteDescuadre.ToString(_loDivMonedaEmpresa._MascaraImporte._Mascara_Net);
            }
            else
            {
                ewtxtTotal.Text = _nImporteTotalVencimPantalla.ToString(this._loDivMonedaPrevisiones._MascaraImporte._Mascara_Net);
                ewtxtDescuadre.Text = _nImporteDescuadre.ToString(this._loDivMonedaPrevisiones._MascaraImporte._Mascara_Net);
            }
        }

        /// <summary>
        /// Handler of the grid's column-change event: setting tlOk to false stops the move into the
        /// target column.
        /// </summary>
        private void Evento_BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol == null) return;

            // Estamos en la última fila no editable
            if (mantegridVencimientos._CurrentCel.RowIndex == mantegridVencimientos._Grid.RowCount - 1)
            {
                // On the last row the Importe column cannot be entered.
                if (tdgvCurrentCol.Name == "Importe")
                {
                    tlOk = false;
                    return;
                }
            }
        }

        // Evento Row_Delete_Event
        //
        // Cuando pulsamos Delete o Borrar, el control va a este evento

        private void Evento_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // Removes the row, deletes its record and re-spreads the amounts. It is refused only
            // when it would remove the single remaining forecast of a RECC invoice while WL_RECC
            // is on.
            int lnDel = _Vencimientos.Count;
            bool llRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"));

            if (lnDel > 0)
            {
                // The RECC flag is read from the first row in list mode and from the invoice
                // header in document mode. With more than one row the check is always false.
                bool llNoEliminar = (lnDel == 1 ? llRecc : false) &&
                    Convert.ToBoolean((eOperativaFrm != OperativaFrm.DocumentoFra ? _Vencimientos[0]._Recc : _Documento._Cabecera._Recc) == true);

                if (llNoEliminar)
                {
                    this._MessageBox("Las previsiones que proceden de una factura acogida al Régimen Especial de Criterio de Caja no se podrán eliminar." + System.Environment.NewLine + " Debe existir al menos una previsión.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    PrevisionCobro loW = _Vencimientos[trRowDelete.Index];
                    // The zero test is made before removal, because the row leaves the list just
                    // after.
                    bool llImporteCero = loW._Importe == 0;  // Le pregunto si el importe de la fila que se está eliminando es cero, porque en caso de ser cero, significa que es un vencimiento que no es obligatorio

                    // The list is updated before _Delete, and it is this change the grid reflects,
                    // since the list is its DataSource.
                    _Vencimientos.RemoveAt(trRowDelete.Index);
                    loW._Delete();
                    this._lPrevisionesModificadas = true;

                    // A zero-amount row is treated like an addition, so the user is not asked how
                    // to spread amounts over collected rows. Any other deletion may ask when some
                    // rows are collected.
                    this.Recalcular_Importe_Vencimientos(false, llImporteCero ? OrigenRecalculoImportes.BotonAnadir : OrigenRecalculoImportes.BotonBorrar);  // Se indica de dónde viene la llamada a Recalcular_Importe_Vencimientos
                }
            }
        }

        // Evento Row_New_Event
        //
        // El evento New se genera cuando el control intenta insertar una nueva fila, bien porque
        // escribimos en la última NO editable, porque pulsamos el boton Añadir o porque en un NuevoRegistro
        // el registro viene vacio y decidimos insertar una fila.
        //
        // botonEntrar(0); intentando insertar en la última fila no editable
        // botonAñadir(1); pulsado botón Añadir 
        // botonNuevoReg(2); pulsada tecla F4 (Nuevo Registro)
        private void Evento_Row_New_Event(int tnInsertLinea)
        {
            // Appends a new forecast and then only rebalances the last row, so the list still adds
            // up to the entry total.
            PrevisionCobro pendiente = new PrevisionCobro();
            DateTime ldVencimiento;

            int lnRegistros = _Vencimientos.Count;

            // When rows exist, the new one copies every field of the last row, with orden plus one
            // and the due date from CONTABILIDAD._Donar_Vencim for the day after the last due date
            // and that row's client.
            if (lnRegistros != 0)
            {
                // Convert.ToDateTime is applied to the last row's due date before AddDays.
                ldVencimiento = brinoria.contabilidad.CONTABILIDAD._Donar_Vencim(Convert.ToDateTime(_Vencimientos[lnRegistros - 1]._Fecha_Vencim).AddDays(1), _Vencimientos[lnRegistros - 1]._Cliente);

                // The copied amount is rebalanced later. For example, with a total of 100 and rows
                // of 50 and 50, the copy also gets 50 and the sum becomes 150.
                // Recalcular_Importe_Vencimientos then adds 100 - 150 = -50 to this new last row,
                // leaving it at 0.
                pendiente._New(_Vencimientos[lnRegistros - 1]._Cliente, _Vencimientos[lnRegistros - 1]._Empresa, _Vencimientos[lnRegistros - 1]._Factura,
                    _Vencimientos[lnRegistros - 1]._Orden + 1, _Vencimientos[lnRegistros - 1]._Impagado, _Vencimientos[lnRegistros - 1]._Pendiente, (_Vencimientos[lnRegistros - 1]._Importe),
                    Convert.ToDateTime(_Vencimientos[lnRegistros - 1]._Fecha_Emision), ldVencimiento, _Vencimientos[lnRegistros - 1]._Divisa, _Vencimientos[lnRegistros - 1]._Num_Banco,
                    _Vencimientos[lnRegistros - 1]._Referencia, _Vencimientos[lnRegistros - 1]._SIIFraMod, Convert.ToDateTime(_Vencimientos[lnRegistros - 1]._Fecha_Operacion),
                    _Vencimientos[lnRegistros - 1]._GuidFactura, _Vencimientos[lnRegistros - 1]._Vendedor, _Vencimientos[lnRegistros - 1]._Forma_Pago,
                    _Vencimientos[lnRegistros - 1]._Mandato, _Vencimientos[lnRegistros - 1]._Recc, _Vencimientos[lnRegistros - 1]._Ejercicio, _Vencimientos[lnRegistros - 1]._Cobrador,
                    _Vencimientos[lnRegistros - 1]._Cambio, _Vencimientos[lnRegistros - 1]._ImporteDiv, "N", "N", "");
                this._lPrevisionesModificadas = true;
            }
            else
            {
                // With an empty list the due date is tomorrow. It is not used below, because the
                // template row's own due date is copied.
                ldVencimiento = System.DateTime.Today.AddDays(1);

                PrevisionCobro loPrevision=null;
                // The template is the document's first forecast in document mode and the first
                // cloned initial row in list mode, with orden 1.
                if (eOperativaFrm == OperativaFrm.DocumentoFra) // Si no entra por el documento, se utiliza la variante de previsiones.
                {
                    if (_Documento._Vencimientos.Count != 0)  // si no hay vencimientos rearrancamos la previsión de cobro con otra de estructura nueva
                    {
                        loPrevision = _Documento._Vencimientos[0];
                    }
                }
                else if (_lstVencimInicial != null && _lstVencimInicial.Count>0)
                {
                    loPrevision = _lstVencimInicial[0];
                }
                                
                // With no template the row is added as built by the parameterless PrevisionCobro
                // constructor, without calling _New.
                if (loPrevision != null)
                {
                    pendiente._New(loPrevision._Cliente, loPrevision._Empresa, loPrevision._Factura, 1, loPrevision._Impagado,
                        loPrevision._Pendiente, loPrevision._Importe, Convert.ToDateTime(loPrevision._Fecha_Emision),
                        Convert.ToDateTime(loPrevision._Fecha_Vencim), loPrevision._Divisa, loPrevision._Num_Banco,
                        loPrevision._Referencia, loPrevision._SIIFraMod, Convert.ToDateTime(loPrevision._Fecha_Operacion),
                        loPrevision._GuidFactura, loPrevision._Vendedor, loPrevision._Forma_Pago,
                        loPrevision._Mandato, loPrevision._Recc, loPrevision._Ejercicio, loPrevision._Cobrador,
                        loPrevision._Cambio, loPrevision._ImporteDiv, "N", "N", "");
                    this._lPrevisionesModificadas = true;
                }
            }

            // pendiente is created at the top of the method, so this branch runs on every call.
            if (pendiente != null)
            {
                _Vencimientos.Add(pendiente);
                // tlNoRecalcular is true, so existing amounts are not spread again. Only the
                // remainder fix on the last row runs, which is what brings a copied amount down as
                // in the example above.
                this.Recalcular_Importe_Vencimientos(true, OrigenRecalculoImportes.BotonAnadir);
            }

            // hacemos el refresh para actualizar el grid y muestre el registro insertado
            // hacemos el refresh antes de que devuelva el evento para actualizar y mostrar la fila insertada y
            // como el datagrid.readonly=true y mantegrid.readonly=false pregunta y al contestar que sí entra en el evento row_new_row varias veces
            mantegridVencimientos._Grid.Refresh();

            // Seteamos el contabilizar cobro
            _lNoDispararCambioDeValorCelda = true;
            // The new last row's Cobrada cell starts as the contabilizar cobro choice given to the
            // constructor. The guard flag stops this write from prompting for a date change.
            mantegridVencimientos._Grid.Rows[mantegridVencimientos._Grid.Rows.Count - 1].Cells["Cobrada"].Value = _lContabilizarCobro;
            _lNoDispararCambioDeValorCelda = false;
        }

        // Evento CellValueChanged
        private void Evento_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Writes made by the form itself set this flag, so they skip both the prompt and the
            // re-total.
            if (_lNoDispararCambioDeValorCelda)
            {
                return;
            }

            // Index of the Cobrada column: 3 when the currency column is present, 2 otherwise. See
            // configurarGridVencimientos.
            int lnIndColImportal = _llDivisaVentas && _lMonedaPrevDifMonedaEmp ? 3 : 2;

            //Cuando marcan la previsión como cobrada
            if (e.ColumnIndex == lnIndColImportal && e.RowIndex >= 0 && !_ModoConsulta && Convert.ToBoolean(mantegridVencimientos._Grid.Rows[e.RowIndex].Cells["Cobrada"].Value))
            {
                // When a row is ticked as collected in edit mode, the user may move its due date
                // to the invoice date. TPV with a cash box skips the question.
                bool lModuloTPVActivo = EW_GLOBAL._ModuloActivo("TPV");
                string lcCajaTPVActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

                // Si el modulo de TPV está activo y la caja de TPV está definida, no lanzamos la pregunta de cambiar la fecha de vencimiento a la fecha de la factura.
                if (!(lModuloTPVActivo && !string.IsNullOrWhiteSpace(lcCajaTPVActiva)))
                {
                    //Solicitamos la fecha de la factura
                    //Si se trata de la operativa con previsiones construimos un DateTime con la fecha de emisión del Vencimiento directamente, en caso contrario mantenemos la operativa anterior.
                    DateTime ldFechaFac;
                    switch (eOperativaFrm)  // Hacemos un switch aquí que sí es más fácil de entender y de mantener.
                    {

                        case OperativaFrm.PrevisionesFra:  //Machaco la operativa actual
                            ldFechaFac = Convert.ToDateTime(_Vencimientos?[0]._Fecha_Emision);
                            break;
                        case OperativaFrm.DocumentoFra: //Mantengo la operativa antigua por si estoy utilizando el método

                        default:  // En caso de que no hubiese proyectado ninguna de las dos condiciones anteriores se ejecuta la antigua operativa por defecto
                            ldFechaFac = _Documento._Cabecera._FechaFac;
                            break;
                    }
                    // An empty due date counts as different from the invoice date, so the question
                    // is asked.
                    DateTime? ldFechaVenci = null;
                    if (mantegridVencimientos._Grid.Rows[e.RowIndex].Cells["Vencimiento"].Value != null) //no cambiamos la fecha si la previsión es no editable y está vacía
                        ldFechaVenci = Convert.ToDateTime(mantegridVencimientos._Grid.Rows[e.RowIndex].Cells["Vencimiento"].Value);

                    // The question appears only when the dates differ. Yes writes the invoice date
                    // both to the cell and to the bound row.
                    if (!ldFechaVenci.HasValue || ldFechaVenci.Value != ldFechaFac)
                    {
                        if (FUNCTIONS._MessageBox("¿Desea cambiar la fecha de vencimiento a fecha de la factura?", "Vencimientos factura",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null) == DialogResult.Yes)
                        {
                            mantegridVencimientos._Grid.Rows[e.RowIndex].Cells["Vencimiento"].Value = ldFechaFac;
                            _Vencimientos[e.RowIndex]._Fecha_Vencim = ldFechaFac;
                        }
                    }
                }
            }

            // Any user change, including amount edits, refreshes the total and the mismatch.
            this.totalizar();
        }

        // Controla el cambio de estados de las celdas checkBox, reflejando al objeto de negocio todos los cambios que se efectuen sobre la rejilla
        // a traves de estos controles.
        private void _Grid_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A checkbox click normally stays pending until the cell loses focus. Committing it
            // here makes CellValueChanged fire, and its prompt appear, on the click itself.
            int lnIndColImportal = _llDivisaVentas && _lMonedaPrevDifMonedaEmp ? 3 : 2;
            if (e.ColumnIndex == lnIndColImportal && e.RowIndex >= 0)
            {
                mantegridVencimientos._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Commits any dirty cell right away, so bound rows and totals follow each keystroke or
        /// tick without waiting for the cell to be left.
        /// </summary>
        private void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.mantegridVencimientos._Grid.IsCurrentCellDirty)
            {
                mantegridVencimientos._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Renumbers the rows with non-zero orden consecutively from 1 in list order and saves each
        /// of them. Example: 1, 3, 0, 5 become 1, 2, 0, 3.
        /// </summary>
        private void recalcularOrdenVencimientos()
        {
            if (_Vencimientos.Count > 0)
            {
                int lnNumContabilizable = 1;
                foreach (PrevisionCobro loPrev in _Vencimientos)
                {
                    // Rows with orden 0 keep 0 and do not take a number.
                    if (loPrev._Orden != 0)
                    {
                        loPrev._Orden = lnNumContabilizable;
                        loPrev._Save();
                        lnNumContabilizable++;
                    }
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Accept validates and then saves. Setting DialogResult to None keeps the dialog open when
        /// the user backs out or the totals do not match.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // An empty list in edit mode is allowed only if the user confirms that no forecasts
            // will be created.
            if (!_lModoConsulta && _Vencimientos.Count == 0)
            {
                //se pregunta si desea generar las previsiones pendientes de cobrar
                if (_MessageBox("No se generaran previsiones para esta factura." + System.Environment.NewLine + System.Environment.NewLine + "¿ Desea continuar ?",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes) == DialogResult.No)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }

            // In view mode a mismatch only produces a warning, and the dialog still closes.
            if (_Vencimientos.Count != 0 && _nImporteDescuadre != 0)
            {
                _MessageBox("El total de la factura está descuadrado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                if (!_lModoConsulta)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }

            // Rows are written back in edit mode, or in view mode when no processed row locks the
            // bank.
            if (!_lModoConsulta || (_lModoConsulta && !_lNoPermitirCambiarBanco))
            {
                int lnNum_Banco = 0;
                string lcMandato = "";

                if (ewcmbBanco.SelectedValue != null)
                {
                    lnNum_Banco = Convert.ToInt32(ewcmbBanco.SelectedValue);

                    // A default mandate for the selected bank is looked up only when some row has
                    // a different bank. The client is taken from the first row.
                    if (_Vencimientos.Count > 0 && _Vencimientos.Where(x => x._Num_Banco != lnNum_Banco).Count() != 0)
                    {
                        lcMandato = Mandatos._MandatoPorDefecto(_Vencimientos[0]._oCliente._TRelMandatos, lnNum_Banco, true);
                    }
                }

                foreach (PrevisionCobro loPrev in _Vencimientos)
                {
                    // Only rows whose bank differs get the new bank and mandate. Rows already on
                    // that bank keep their mandate.
                    if (ewcmbBanco.SelectedValue != null && loPrev._Num_Banco != lnNum_Banco)
                    {
                        loPrev._Num_Banco = lnNum_Banco;
                        loPrev._Mandato = lcMandato;
                    }
                    // _ImporteDiv copies _Importe when the foreign-currency option is off, the row
                    // has no currency, or it is in company currency with _ImporteDiv still zero.
                    if (!_llDivisaVentas || string.IsNullOrWhiteSpace(loPrev._Divisa) || (loPrev._Divisa == _lcMonedaEmpresa && loPrev._ImporteDiv == 0))
                    {
                        loPrev._ImporteDiv = loPrev._Importe;
                    }

                    loPrev._Save();
                }
                // Runs after every row is saved, so orden values are renumbered over the final
                // list.
                this.recalcularOrdenVencimientos();
            }
        }

        /// <summary>
        /// Spreads the entry total evenly. If some rows are collected, the user may choose to
        /// spread only the pending amount.
        /// </summary>
        private void ewbRepartirImporte_Click(object sender, EventArgs e)
        {
            Recalcular_Importe_Vencimientos(false, OrigenRecalculoImportes.BotonRepartir);
        }

        /// <summary>
        /// Opens the full forecast for the current row, then rebinds the grid to the document's
        /// list and rebuilds the columns.
        /// </summary>
        private void ewbVerPrevision_Click(object sender, EventArgs e)
        {
            if (_Vencimientos.Count > 0)
            {
                if (mantegridVencimientos._Grid.CurrentRow != null)
                {
                    int lnEtapa = mantegridVencimientos._Grid.CurrentCell.RowIndex;
                    PrevisionCobro loPrev = _Vencimientos[lnEtapa];
                    // A new object is built from the selected row's key, so _Show works on the
                    // stored forecast rather than on the bound row.
                    PrevisionCobro lPrevision = new PrevisionCobro(loPrev._Empresa, loPrev._Ejercicio, loPrev._Factura, loPrev._Orden, loPrev._Impagado, loPrev._Pendiente);
                    lPrevision._Show();
                    // The list is reloaded from _Documento, so this path reads the document even
                    // when the form was opened with a forecast list.
                    _lstVencimientos = _Documento._Vencimientos;
                    mantegridVencimientos._Grid.DataSource = null; // reconfigurar grid con las nuevas filas 
                    this.configurarGridVencimientos();
                    mantegridVencimientos.Refresh();
                }
                else
                {
                    _MessageBox("No está situado sobre ningún registro de previsión de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// Cancelar las modificaciones si este frm se ha abierto en modo edición.
        /// </summary>
        private void btDocCancelar1_Click(object sender, System.EventArgs e)
        {
            // Changes are reverted only in edit mode and only after some real change. Every
            // current row is deleted, then each cloned initial row is saved again.
            if (!this._ModoConsulta)
            {
                if(_lPrevisionesModificadas)  // Preguntamos si se ha modificado alguna previsión
                {
                    // Rows added in this session are deleted as well, so only the rows present at
                    // opening come back.
                    foreach (PrevisionCobro loPend in _Vencimientos)
                    {
                        loPend._Delete(); // Borramos las previsiones sobreescritas                        
                    }

                    // The clones keep the amounts, dates and keys from the moment the form opened.
                    foreach (PrevisionCobro loPend in _lstVencimInicial)  // Recorremos las previsiones iniciales y reescribimos su estado inicial.
                    {
                        loPend._Save();
                    }
                }
                
            }
        }

        // Recalcular_Importe_Vencimientos
        // Recalcula el importe que se ha de mostrar en el campo Importe de los vencimientos
        // en función del número de registros mostrados, manteniendo la cantidad total de la factura de venta.

        /// <summary>
        /// Método que se utiliza desde las clases externas para recalcular el importe de los vencimientos
        /// </summary>
        /// <param name="tlNoRecalcular"></param>
        public void Recalcular_Importe_Vencimientos(bool tlNoRecalcular = false)
        {
            // Calls the full overload with BotonAnadir, so external callers never get the question
            // about collected rows.
            Recalcular_Importe_Vencimientos(tlNoRecalcular, OrigenRecalculoImportes.BotonAnadir);  // el origen del recalculo en este contexto es por defecto el boton de añadir
        }

        /// <summary>
        /// Método que recalcula el importe de los vencimientos
        /// </summary>
        /// <param name="tlNoRecalcular">si no se tiene que recalcular a true</param>
        /// <param name="teOrigenRecalculoImportes">enum con el origen de la llamada al recalculo de importes,
        /// de esta forma tenemos control por si queremos añadir alguna lógica especifica dependiendo del origen de ella</param>
        public void Recalcular_Importe_Vencimientos(bool tlNoRecalcular, OrigenRecalculoImportes teOrigenRecalculoImportes)
        {
            // Divides the amount evenly between the rows, puts any rounding remainder on the last
            // pending row and saves what it changes. Example with a two-decimal mask: total 100.00
            // over 3 rows gives 33.33 each, a sum of 99.99, and the last row becomes 33.34.
            int lnCount = _Vencimientos.Count;
            // Despite its name, true means the user chose to spread only the pending amount over
            // the rows not yet collected.
            bool lTodasCobradas = false;

            // Number of rows whose Cobrada cell is ticked.
            int lnCountNoCobradas = 0;
            // Sum of the amounts of the ticked rows, in the column that matches the currency mode.
            decimal lnTotalPendienteNoContabilizable = 0m;

            if (lnCount > 0)
            {

                // En caso de modificacion y donde no este bloqueada la cobrada, preguntaremos cual es el total 
                // que queremos, pero solo si existe alguna cobrada.

                // Solo cuando la ejecución se realiza por el botón de repartir el importe o por el de borrar.
                if ((teOrigenRecalculoImportes == OrigenRecalculoImportes.BotonRepartir || teOrigenRecalculoImportes == OrigenRecalculoImportes.BotonBorrar) && !this._ModoConsulta)
                {
                    bool lModuloTPVActivo = EW_GLOBAL._ModuloActivo("TPV");
                    string lcCajaTPVActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                    // The collected-rows question is skipped when TPV is active with a cash box,
                    // and the whole total is then spread.
                    if (!lModuloTPVActivo || string.IsNullOrWhiteSpace(lcCajaTPVActiva))
                    {
                        // The count reads grid cells by the column name "cobrada", so it follows
                        // what is ticked on screen, including ticks not yet saved.
                        lnCountNoCobradas = mantegridVencimientos._Grid.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["cobrada"].Value != null && Convert.ToBoolean(r.Cells["cobrada"].Value));

                        // Columna de las previsiones en función de la divisa
                        string colImporte = !_llDivisaVentas || !this._lMonedaPrevDifMonedaEmp ? "Importe" : "ImporteDiv";

                        // Amounts come from Importe, or from ImporteDiv in foreign-currency mode.
                        // An empty cell counts as 0.
                        lnTotalPendienteNoContabilizable = mantegridVencimientos._Grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["cobrada"].Value != null && Convert.ToBoolean(r.Cells["cobrada"].Value))
                            .Sum(r => r.Cells[colImporte].Value != null ? Convert.ToDecimal(r.Cells[colImporte].Value) : 0);

                        // Pregunta
                        if (lnCountNoCobradas > 0 && lnCountNoCobradas != mantegridVencimientos._Grid.Rows.Count)
                        {
                            // The question appears only when some rows, but not all, are ticked.
                            // Yes is labelled "Pendiente" and No is labelled "Total", with No as
                            // the default.
                            Dictionary<eBotonesMessagebox, string> lotxt = new Dictionary<eBotonesMessagebox, string>();
                            lotxt.Add(eBotonesMessagebox.Yes, "Pendiente");
                            lotxt.Add(eBotonesMessagebox.No, "Total");

                            var n = FUNCTIONS._MessageBox("Tiene previsiones de cobro marcadas como cobradas." + Environment.NewLine +
                                Environment.NewLine + "¿Desea repartir el importe pendiente entre el resto de previsiones o el importe total entre todas las previsiones?",
                                "Vencimientos factura", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, lotxt, null);
                            // Yes restricts the spread to the untouched rows. No, or any other
                            // answer, spreads the full total over every row.
                            if (n == DialogResult.Yes)
                            {
                                // queremos repartir solo el importe pendiente entre las previsiones que restan por cobrar
                                lTodasCobradas = true;
                            }
                        }
                    }
                }

                // By default the whole entry total is divided over all rows.
                decimal lnImporteRepartido = _nImporteTotalVencimEntrada;
                // Si queremos repartir el importe faltante entre el resto de previsiones no cobradas.
                if ((teOrigenRecalculoImportes == OrigenRecalculoImportes.BotonRepartir || teOrigenRecalculoImportes == OrigenRecalculoImportes.BotonBorrar) && !this._ModoConsulta && 
                    lTodasCobradas)
                {
                    // Solo se reparte el importe disponible
                    lnCount = _Vencimientos.Count - lnCountNoCobradas;
                    // Example: total 100 over 3 rows with one collected row of 40. Two rows
                    // remain, 60 is split as 30 and 30, and the sum is 40 + 30 + 30 = 100. The
                    // method stops when nothing is left to split or no pending row remains.
                    lnImporteRepartido = _nImporteTotalVencimEntrada - lnTotalPendienteNoContabilizable;

                    // si no hay vencimientos pendientes, no se puede repartr, salimos sin hacer nada
                    if (lnCount == 0 || lnImporteRepartido == 0) { return; }
                }

                // Redondeo con la divisa de las previsiones
                decimal lnImporte = this._loDivMonedaPrevisiones._MascaraImporte.Redondeo(lnImporteRepartido / lnCount);

                // With tlNoRecalcular only the remainder step below runs. Evento_Row_New_Event
                // relies on this to balance the copied row.
                if (!tlNoRecalcular)
                {
                    foreach (PrevisionCobro loPrev in _Vencimientos)
                    {
                        // In pending-only mode, rows with _ContabCob set keep their amount.
                        if (!lTodasCobradas || !loPrev._ContabCob)
                        {
                            // Columna de las previsiones en función de la divisa
                            if (!_llDivisaVentas || !this._lMonedaPrevDifMonedaEmp)
                            {
                                loPrev._Importe = lnImporte;
                            }
                            else
                            {
                                loPrev._ImporteDiv = lnImporte;
                            }

                            loPrev._Save();
                            this._lPrevisionesModificadas = true;
                        }
                    }
                }

                // Set when a remainder is written, so only then is the last pending row saved
                // again.
                bool lllActualizar = false;

                // Columna de las previsiones en función de la divisa
                decimal lnTotalRepartido = _Vencimientos.Sum(prev => _llDivisaVentas && this._lMonedaPrevDifMonedaEmp ? prev._ImporteDiv : prev._Importe);

                decimal lnResto;
                // By default the remainder goes to the last row. In pending-only mode it goes to
                // the last row not collected.
                int lnUltimaPendiente = _Vencimientos.Count - 1;
                // Buscamos la última prevision no cobrada
                // si estan todas cobradas machacamos la última prevision
                if ((teOrigenRecalculoImportes == OrigenRecalculoImportes.BotonRepartir || teOrigenRecalculoImportes == OrigenRecalculoImportes.BotonBorrar) && !this._ModoConsulta && lTodasCobradas)
                {
                    // Searches from the end for the last row not collected. If every row is
                    // collected, the last row is used.
                    for (int i = _Vencimientos.Count - 1; i >= 0; i--)
                    {
                        if (!_Vencimientos[i]._ContabCob)
                        {
                            lnUltimaPendiente = i;
                            break;
                        }
                    }
                }
                // Any difference between the entry total and the new sum, whether from rounding or
                // from a copied row, is added to that single row, so the list always ends up
                // adding to the entry total.
                if (_nImporteTotalVencimEntrada != lnTotalRepartido)
                {

                    // Hay importe para arreglar.
                    lnResto = _nImporteTotalVencimEntrada - lnTotalRepartido;
                    // Previsión en función de la divisa
                    if (!_llDivisaVentas || !this._lMonedaPrevDifMonedaEmp)
                    {
                        // A negative remainder lowers the row. That is how a copied row drops to
                        // the amount still missing.
                        _Vencimientos[lnUltimaPendiente]._Importe = _Vencimientos[lnUltimaPendiente]._Importe + lnResto;
                    }
                    else
                    {
                        _Vencimientos[lnUltimaPendiente]._ImporteDiv = _Vencimientos[lnUltimaPendiente]._ImporteDiv + lnResto;
                    }
                    lllActualizar = true;
                }
                // Si el parámetro lnDivisaVentas esta activo y la moneda de la empresa es distinta a la divisa de las previsiones
                if (this._llDivisaVentas && this._lMonedaPrevDifMonedaEmp)
                {
                    // In foreign-currency mode the company-currency amounts are balanced too. The
                    // invoice-currency total is converted with the document rate and the company
                    // decimals, and the company-currency gap is added to the same row's _Importe.
                    decimal lnImporteTotalVencimEntradaEmp = Divisa._Convertir_Importe_Moneda(_nImporteTotalVencimEntrada, this._lcMonedaPrevisiones, 
                        this._lcMonedaEmpresa, this._lnCambioMonedaPrevisiones, this._lnDecimales);

                    // _Importe is never spread in this mode, so only the total is kept in step and
                    // the single row absorbs the difference.
                    lnTotalRepartido = _Vencimientos.Sum(prev => prev._Importe);
                    if (lnImporteTotalVencimEntradaEmp != lnTotalRepartido)
                    {
                        lnResto = lnImporteTotalVencimEntradaEmp - lnTotalRepartido;
                        _Vencimientos[lnUltimaPendiente]._Importe = _Vencimientos[lnUltimaPendiente]._Importe + lnResto;
                        lllActualizar = true;
                    }
                }
                // Rows spread above were saved already. This saves the row that took the
                // remainder.
                if (lllActualizar)
                {
                    _Vencimientos[lnUltimaPendiente]._Save();
                }
            }
            // Totals and the grid are refreshed on every path except the early return for nothing
            // to split.
            this.totalizar();
            this.Refresh();
        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base form release the rest.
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
        /// Designer layout: four titled panels stacked vertically (invoice data, bank account,
        /// forecasts grid with its buttons, totals), with the inherited accept and cancel buttons
        /// below them. The grid's Añadir and Borrar buttons raise the row events handled above.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtxtNumFact = new brinoria.docsven.UserControls.txtFacturaDoc();
            this.ewlblCliente = new brinoria.objetos.ewlabel();
            this.ewtxtCliente = new brinoria.objetos.ewtextbox();
            this.ewtxtFecha = new brinoria.objetos.ewtextbox();
            this.ewlblNumFact = new brinoria.objetos.ewlabel();
            this.ewlblFecha = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcmbBanco = new brinoria.objetos.ewcombobox();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.ewlblBanco = new brinoria.objetos.ewlabel();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancaria();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewbVerPrevision = new brinoria.objetos.ewbutton();
            this.ewbRepartirImporte = new brinoria.objetos.ewbutton();
            this.mantegridVencimientos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTitulo4 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblDescuadre = new brinoria.objetos.ewlabel();
            this.ewlblTotal = new brinoria.objetos.ewlabel();
            this.ewtxtTotal = new brinoria.objetos.ewtextbox();
            this.ewtxtDescuadre = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewPanelTitulo3._Panel.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.ewPanelTitulo4._Panel.SuspendLayout();
            this.ewPanelTitulo4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(313, 557);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 351);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(186, 557);
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1.Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewtxtNumFact);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlblCliente);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewtxtCliente);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewtxtFecha);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlblNumFact);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlblFecha);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(429, 102);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Datos de la factura";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(9, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(429, 102);
            this.ewPanelTitulo1.TabIndex = 29;
            // 
            // ewtxtNumFact
            // 
            this.ewtxtNumFact._Documento = null;
            this.ewtxtNumFact._Factura = "";
            this.ewtxtNumFact._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumFact._Letra = "";
            this.ewtxtNumFact._Numero = "";
            this.ewtxtNumFact._ReadOnly = true;
            this.ewtxtNumFact._Valor_Vacio = false;
            this.ewtxtNumFact.BackColor = System.Drawing.Color.Transparent;
            this.ewtxtNumFact.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumFact.Location = new System.Drawing.Point(76, 29);
            this.ewtxtNumFact.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtNumFact.MinimumSize = new System.Drawing.Size(0, 24);
            this.ewtxtNumFact.Name = "ewtxtNumFact";
            this.ewtxtNumFact.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewtxtNumFact.Size = new System.Drawing.Size(188, 28);
            this.ewtxtNumFact.TabIndex = 32;
            // 
            // ewlblCliente
            // 
            this.ewlblCliente.AutoSize = true;
            this.ewlblCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblCliente.Location = new System.Drawing.Point(14, 67);
            this.ewlblCliente.Name = "ewlblCliente";
            this.ewlblCliente.Size = new System.Drawing.Size(52, 16);
            this.ewlblCliente.TabIndex = 31;
            this.ewlblCliente.Text = "Cliente:";
            // 
            // ewtxtCliente
            // 
            this.ewtxtCliente._CanChangeStyle = false;
            this.ewtxtCliente._NoMostrarTecladoTactil = false;
            this.ewtxtCliente._PasswordChar = '\0';
            this.ewtxtCliente._SoloNumeros = false;
            this.ewtxtCliente._Tactil_Teclat_Numeric = false;
            this.ewtxtCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtCliente.Location = new System.Drawing.Point(78, 64);
            this.ewtxtCliente.Name = "ewtxtCliente";
            this.ewtxtCliente.ReadOnly = true;
            this.ewtxtCliente.Size = new System.Drawing.Size(322, 22);
            this.ewtxtCliente.TabIndex = 30;
            // 
            // ewtxtFecha
            // 
            this.ewtxtFecha._CanChangeStyle = false;
            this.ewtxtFecha._NoMostrarTecladoTactil = false;
            this.ewtxtFecha._PasswordChar = '\0';
            this.ewtxtFecha._SoloNumeros = false;
            this.ewtxtFecha._Tactil_Teclat_Numeric = false;
            this.ewtxtFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtFecha.Location = new System.Drawing.Point(324, 32);
            this.ewtxtFecha.Name = "ewtxtFecha";
            this.ewtxtFecha.ReadOnly = true;
            this.ewtxtFecha.Size = new System.Drawing.Size(76, 22);
            this.ewtxtFecha.TabIndex = 29;
            // 
            // ewlblNumFact
            // 
            this.ewlblNumFact.AutoSize = true;
            this.ewlblNumFact.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblNumFact.Location = new System.Drawing.Point(14, 35);
            this.ewlblNumFact.Name = "ewlblNumFact";
            this.ewlblNumFact.Size = new System.Drawing.Size(57, 16);
            this.ewlblNumFact.TabIndex = 28;
            this.ewlblNumFact.Text = "Número:";
            // 
            // ewlblFecha
            // 
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(270, 35);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(48, 16);
            this.ewlblFecha.TabIndex = 27;
            this.ewlblFecha.Text = "Fecha:";
            // 
            // ewPanelTitulo2
            // 
            // 
            // ewPanelTitulo2.Panel
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewcmbBanco);
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewlblCuenta);
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewlblBanco);
            this.ewPanelTitulo2._Panel.Controls.Add(this.txtCuentaBancaria);
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(429, 109);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Cuenta bancaria";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(9, 104);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(429, 109);
            this.ewPanelTitulo2.TabIndex = 30;
            // 
            // ewcmbBanco
            // 
            this.ewcmbBanco._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbBanco._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbBanco.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbBanco.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbBanco.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbBanco.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbBanco.FormattingEnabled = true;
            this.ewcmbBanco.Location = new System.Drawing.Point(78, 33);
            this.ewcmbBanco.Name = "ewcmbBanco";
            this.ewcmbBanco.Size = new System.Drawing.Size(322, 24);
            this.ewcmbBanco.TabIndex = 19;
            // 
            // ewlblCuenta
            // 
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblCuenta.Location = new System.Drawing.Point(14, 70);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Size = new System.Drawing.Size(53, 16);
            this.ewlblCuenta.TabIndex = 18;
            this.ewlblCuenta.Text = "Cuenta:";
            // 
            // ewlblBanco
            // 
            this.ewlblBanco.AutoSize = true;
            this.ewlblBanco.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblBanco.Location = new System.Drawing.Point(14, 36);
            this.ewlblBanco.Name = "ewlblBanco";
            this.ewlblBanco.Size = new System.Drawing.Size(49, 16);
            this.ewlblBanco.TabIndex = 17;
            this.ewlblBanco.Text = "Banco:";
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Banco = null;
            this.txtCuentaBancaria._Cliente = null;
            this.txtCuentaBancaria._Cuenta = "                                                              ";
            this.txtCuentaBancaria._CuentaIban = null;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCuentaBancaria._Iban = null;
            this.txtCuentaBancaria._Nom_Banco = null;
            this.txtCuentaBancaria._OfuscarCuenta = false;
            this.txtCuentaBancaria._PermitirEdicion = false;
            this.txtCuentaBancaria._Swift = null;
            this.txtCuentaBancaria._TipoCta = null;
            this.txtCuentaBancaria.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCuentaBancaria.Location = new System.Drawing.Point(78, 67);
            this.txtCuentaBancaria.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(322, 25);
            this.txtCuentaBancaria.TabIndex = 20;
            // 
            // ewPanelTitulo3
            // 
            // 
            // ewPanelTitulo3.Panel
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Controls.Add(this.ewbVerPrevision);
            this.ewPanelTitulo3._Panel.Controls.Add(this.ewbRepartirImporte);
            this.ewPanelTitulo3._Panel.Controls.Add(this.mantegridVencimientos);
            this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(429, 263);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Previsiones de cobro";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3.Location = new System.Drawing.Point(9, 215);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(429, 263);
            this.ewPanelTitulo3.TabIndex = 31;
            // 
            // ewbVerPrevision
            // 
            this.ewbVerPrevision._Tooltip = "";
            this.ewbVerPrevision.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbVerPrevision.Location = new System.Drawing.Point(281, 33);
            this.ewbVerPrevision.Name = "ewbVerPrevision";
            this.ewbVerPrevision.Size = new System.Drawing.Size(109, 25);
            this.ewbVerPrevision.TabIndex = 32;
            this.ewbVerPrevision.Text = "Ver previsión";
            this.ewbVerPrevision.UseVisualStyleBackColor = true;
            this.ewbVerPrevision.Visible = false;
            // 
            // ewbRepartirImporte
            // 
            this.ewbRepartirImporte._Tooltip = "";
            this.ewbRepartirImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbRepartirImporte.Location = new System.Drawing.Point(171, 33);
            this.ewbRepartirImporte.Name = "ewbRepartirImporte";
            this.ewbRepartirImporte.Size = new System.Drawing.Size(110, 25);
            this.ewbRepartirImporte.TabIndex = 31;
            this.ewbRepartirImporte.Text = "Repartir importe";
            this.ewbRepartirImporte.UseVisualStyleBackColor = true;
            // 
            // mantegridVencimientos
            // 
            this.mantegridVencimientos._Anadir_Location = new System.Drawing.Point(1, 221);
            this.mantegridVencimientos._Anadir_Text = "&Añadir";
            this.mantegridVencimientos._Anadir_Visible = true;
            this.mantegridVencimientos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridVencimientos._Borrar_Text = "&Borrar";
            this.mantegridVencimientos._Borrar_Visible = true;
            this.mantegridVencimientos._CurrentCel = null;
            this.mantegridVencimientos._ManteTRel = null;
            this.mantegridVencimientos._MostrarBrowMante = false;
            this.mantegridVencimientos._ReadOnly = false;
            this.mantegridVencimientos._RecuadroVisible = false;
            this.mantegridVencimientos._Tactil = false;
            this.mantegridVencimientos._Texto_Borrar_Registro = "";
            this.mantegridVencimientos.Location = new System.Drawing.Point(17, 30);
            this.mantegridVencimientos.Name = "mantegridVencimientos";
            this.mantegridVencimientos.Size = new System.Drawing.Size(390, 230);
            this.mantegridVencimientos.TabIndex = 30;
            // 
            // ewPanelTitulo4
            // 
            // 
            // ewPanelTitulo4.Panel
            // 
            this.ewPanelTitulo4._Panel.AllowDrop = true;
            this.ewPanelTitulo4._Panel.Controls.Add(this.ewlblDescuadre);
            this.ewPanelTitulo4._Panel.Controls.Add(this.ewlblTotal);
            this.ewPanelTitulo4._Panel.Controls.Add(this.ewtxtTotal);
            this.ewPanelTitulo4._Panel.Controls.Add(this.ewtxtDescuadre);
            this.ewPanelTitulo4._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo4._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo4._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo4._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo4._Panel.Name = "_Panel";
            this.ewPanelTitulo4._Panel.Size = new System.Drawing.Size(429, 60);
            this.ewPanelTitulo4._Panel.TabIndex = 1;
            this.ewPanelTitulo4._Titulo = "Total factura";
            this.ewPanelTitulo4.AllowDrop = true;
            this.ewPanelTitulo4.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo4.Location = new System.Drawing.Point(9, 480);
            this.ewPanelTitulo4.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo4.Name = "ewPanelTitulo4";
            this.ewPanelTitulo4.Size = new System.Drawing.Size(429, 60);
            this.ewPanelTitulo4.TabIndex = 32;
            // 
            // ewlblDescuadre
            // 
            this.ewlblDescuadre.AutoSize = true;
            this.ewlblDescuadre.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblDescuadre.Location = new System.Drawing.Point(202, 33);
            this.ewlblDescuadre.Name = "ewlblDescuadre";
            this.ewlblDescuadre.Size = new System.Drawing.Size(74, 16);
            this.ewlblDescuadre.TabIndex = 26;
            this.ewlblDescuadre.Text = "Descuadre:";
            // 
            // ewlblTotal
            // 
            this.ewlblTotal.AutoSize = true;
            this.ewlblTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblTotal.Location = new System.Drawing.Point(14, 33);
            this.ewlblTotal.Name = "ewlblTotal";
            this.ewlblTotal.Size = new System.Drawing.Size(39, 16);
            this.ewlblTotal.TabIndex = 24;
            this.ewlblTotal.Text = "Total:";
            // 
            // ewtxtTotal
            // 
            this.ewtxtTotal._CanChangeStyle = false;
            this.ewtxtTotal._NoMostrarTecladoTactil = false;
            this.ewtxtTotal._PasswordChar = '\0';
            this.ewtxtTotal._SoloNumeros = false;
            this.ewtxtTotal._Tactil_Teclat_Numeric = false;
            this.ewtxtTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtTotal.Location = new System.Drawing.Point(65, 30);
            this.ewtxtTotal.Name = "ewtxtTotal";
            this.ewtxtTotal.ReadOnly = true;
            this.ewtxtTotal.Size = new System.Drawing.Size(125, 22);
            this.ewtxtTotal.TabIndex = 25;
            this.ewtxtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtxtDescuadre
            // 
            this.ewtxtDescuadre._CanChangeStyle = false;
            this.ewtxtDescuadre._NoMostrarTecladoTactil = false;
            this.ewtxtDescuadre._PasswordChar = '\0';
            this.ewtxtDescuadre._SoloNumeros = false;
            this.ewtxtDescuadre._Tactil_Teclat_Numeric = false;
            this.ewtxtDescuadre.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtDescuadre.Location = new System.Drawing.Point(278, 30);
            this.ewtxtDescuadre.Name = "ewtxtDescuadre";
            this.ewtxtDescuadre.ReadOnly = true;
            this.ewtxtDescuadre.Size = new System.Drawing.Size(125, 22);
            this.ewtxtDescuadre.TabIndex = 27;
            this.ewtxtDescuadre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmVencimientos
            // 
            this.ClientSize = new System.Drawing.Size(447, 613);
            this.Controls.Add(this.ewPanelTitulo4);
            this.Controls.Add(this.ewPanelTitulo3);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.ewPanelTitulo2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmVencimientos";
            this.Text = "Vencimientos de la factura";
            this.Controls.SetChildIndex(this.ewPanelTitulo2, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo3, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo4, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewPanelTitulo3._Panel.ResumeLayout(false);
            this.ewPanelTitulo3.ResumeLayout(false);
            this.ewPanelTitulo4._Panel.ResumeLayout(false);
            this.ewPanelTitulo4._Panel.PerformLayout();
            this.ewPanelTitulo4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
