/*
 * Edits and confirms a payment that is split over several payment methods, bound to one CobrosCaja
 * object. A constructor registers the grid and add-on handlers; the Shown handler then binds the
 * header fields and builds the grid through _PrepararFormulario, _ConfigurarGrid and
 * _BloquearControles, so _CobrosCaja must be set before the form is shown. Each edit of a grid
 * Entrega cell refreshes the delivered and change totals from _oCobrosCaja. Accept validates the
 * payment, may charge a card terminal, saves the payment and the add-on tabs, then prints or
 * emails the ticket. The flags _lCobroGuardado and _lProcesado keep repeated Accept clicks from
 * repeating that work.
 */
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.interficies;
using brinoria.tpv.Clases;
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.@global;
using brinoria.ewbase;

using brinoria.docventatpv;
using brinoria.formul.Forms;


using brinoria.@global.Diccionarios;


using System.Drawing;
using System.Collections.Generic;
namespace brinoria.tpv.Forms {
    public partial class frmCobrosCajaMultiples : FormSatelite {
        /// <summary>
        /// Nombrado de las columnas del grid de cobros multiples
        /// </summary>
        public enum NomColsCobrosMultiples {
            /// <summary>
            /// Each name becomes both a column Name and its DataPropertyName in _ConfigurarGrid, so
            /// every bound line object must expose a property with the same name. The order here
            /// does not set the column order; the columns are added one by one.
            /// </summary>
            _Cuenta
            , _Cotizacion
            , _Forma_Cob
            , _Forma_Cob_Nombre
            , _Pendiente
            , _Entrega
            , _Cambio
        }

        /// <summary>
        /// Payment-method code whose Entrega cell receives focus when the form is shown. The Shown
        /// handler compares it with each line's _Forma_Cob and empties it after the first match, so
        /// it applies once. An empty or blank value skips the step.
        /// </summary>
        public String FCobroMultipleFoco { get; set; } = "";

        /// <summary>
        /// Set only by _BloquearControles; when true, Accept neither validates nor saves the
        /// payment nor saves the add-ons.
        /// </summary>
        bool _lSoloLectura;
        /// <summary>
        /// Becomes true after a full Accept, so later clicks leave the outer branch of
        /// btDocAceptar1_Click and do nothing.
        /// </summary>
        bool _lProcesado;
        /// <summary>
        /// Becomes true once _Save succeeds, so a retry after a failed add-on save does not save
        /// the payment a second time.
        /// </summary>
        bool _lCobroGuardado;
        CobrosCaja _oCobrosCaja;
        /// <summary>
        /// True only when the document header is an obveVanCabTPV and its own _EsDocumentoTFAC flag
        /// is set; a null payment, document or header counts as false. Such documents lock the form
        /// and make Accept only print or email.
        /// </summary>
        bool _EsDocumentoTFAC => _oCobrosCaja?._Documento?._Cabecera is obveVanCabTPV && _oCobrosCaja?._Documento?._Cabecera?._EsDocumentoTFAC;

        /// <summary>
        /// This constructor overload leaves the field null, so callers must assign this property
        /// before the form is shown; the Shown handler reads it.
        /// </summary>
        public CobrosCaja _CobrosCaja { get { return _oCobrosCaja; } set { _oCobrosCaja = value; } }

        /// <summary>
        /// tnValorado only matters when tbImprimir is true: 0 checks Valorado, 1 checks No
        /// Valorado, and any other value checks Ambos. The screen key is fixed to MULTICKET.
        /// </summary>
        public frmCobrosCajaMultiples(bool tbImprimir = false, int tnValorado = 0) {
            InitializeComponent();
            _MostrarCrearAccesoDirecto = false;
            _Pantalla = "MULTICKET";
            // Checking chkImprimir here raises chkImprimir_CheckedChanged, which
            // InitializeComponent has already wired, so the radio buttons become enabled at once.
            if (tbImprimir) {
                chkImprimir.Checked = true;
                if (tnValorado == 0) ewRdbValorado.Checked = true;
                else if (tnValorado == 1) ewRdbNoValorado.Checked = true;
                else ewRdbAmbos.Checked = true;
            }

            // Attached in code rather than in the designer, and only after InitializeComponent, so
            // no value changes made while the controls are being built reach _Actualitzar_Valors.
            ewgridFormaCobro.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgrid1_CellValueChanged);
            // Add-on controls placed in the tab control later go through
            // EwtcCobros__OnUserControlAdded.
            ewtcCobros._OnUserControlAdded += EwtcCobros__OnUserControlAdded;
        }



        /// <summary>
        /// Same set-up as the other constructor, but the screen key and title are taken from
        /// toCobrosCaja._Tipo. Albaran deliveries use MULTICKETA, order deliveries MULTICKETP and
        /// every other type MULTICKET. toCobrosCaja is not stored here, so _CobrosCaja still has to
        /// be assigned before the form is shown.
        /// </summary>
        public frmCobrosCajaMultiples(CobrosCaja toCobrosCaja, bool tbImprimir = false, int tnValorado = 0) {
            InitializeComponent();
            _MostrarCrearAccesoDirecto = false;

            switch (toCobrosCaja._Tipo) {
                case MovCaja.TipoCobro.EntregasAlbaranes:
                    _Pantalla = "MULTICKETA";
                    this.Text = "Múltiples entregas a cuenta de albaranes";
                    break;
                case MovCaja.TipoCobro.EntregasPedidos:
                    _Pantalla = "MULTICKETP";
                    this.Text = "Múltiples entregas a cuenta de pedidos";
                    break;
                default:
                    _Pantalla = "MULTICKET";
                    break;
            }

            if (tbImprimir) {
                chkImprimir.Checked = true;
                if (tnValorado == 0) ewRdbValorado.Checked = true;
                else if (tnValorado == 1) ewRdbNoValorado.Checked = true;
                else ewRdbAmbos.Checked = true;
            }

            ewgridFormaCobro.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgrid1_CellValueChanged);
            ewtcCobros._OnUserControlAdded += EwtcCobros__OnUserControlAdded;
        }
        /// <summary>
        /// Calls Load before Binding on each add-on control as it is added; the control gets its
        /// data before its bindings are set.
        /// </summary>
        private void EwtcCobros__OnUserControlAdded(brinoria.objetos.AddOnsUserControlController toSender, brinoria.interficies.IAddOnsUserControl toUserControl) {
            toUserControl.Load();
            toUserControl.Binding();
        }


        /// <summary>
        /// Runs from the Shown handler. It binds the header controls to _oCobrosCaja, builds the
        /// grid, and then sets editability and visibility from configuration and payment type.
        /// </summary>
        private void _PrepararFormulario() {
            Rectangle oPantalla = Screen.PrimaryScreen.Bounds;
            // On a primary screen narrower than 1024 pixels, the operator field and the form are
            // made narrower to fit.
            if (oPantalla.Width < 1024) {
                txtOperario1.Width = 220;
                this.Width = 800;
            }

            // Each binding is cleared before it is added, so the form can be prepared again
            // without a duplicate-binding error on the same property.
            TxtImporte.DataBindings.Clear();
            TxtImporte.DataBindings.Add("Value", _oCobrosCaja, "_Importe", true);

            _ConfigurarGrid();

            txtOperario1.DataBindings.Clear();
            txtOperario1.DataBindings.Add("_Codigo", _oCobrosCaja, "_Operario", true);
            txtOperario1._ValidarClaveOperario = true;

            ewdateTPV1.DataBindings.Clear();
            ewdateTPV1.DataBindings.Add("Text", _oCobrosCaja, "_Fecha", true);

            TxtEntrega.DataBindings.Clear();
            TxtEntrega.DataBindings.Add("Value", _oCobrosCaja, "_Entrega", true);

            txtConcepto.DataBindings.Clear();
            txtConcepto.DataBindings.Add("Text", _oCobrosCaja, "_Concepto", true);

            // The values are also copied by hand so the boxes show the current amounts at once.
            // The change is delivered minus amount: an amount of 45.50 and a delivery of 50 give
            // 4.50, and a short delivery gives a negative change.
            TxtImporte.Value = _oCobrosCaja._Importe;
            TxtEntrega.Value = _oCobrosCaja._Entrega;
            TxtCambio.Value = _oCobrosCaja._Entrega - _oCobrosCaja._Importe;

            TxtImporte.ReadOnly = true;
            TxtEntrega.ReadOnly = true;
            TxtCambio.ReadOnly = true;



            txtOperario1._Refresh();
            // _BloquearControles, called two lines below, sets _ReadOnly on the operator field
            // again from its own result, so the value set here is replaced.
            txtOperario1._ReadOnly = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operTPV"));
            _BloquearControles();

            // Sets the title again from the payment type. This also covers the first constructor,
            // which never reads the type, and adds a title for forecast collections.
            switch (_oCobrosCaja._Tipo) {
                case MovCaja.TipoCobro.EntregasAlbaranes:
                    this.Text = "Múltiples entregas a cuenta de albaranes";
                    break;
                case MovCaja.TipoCobro.EntregasPedidos:
                    this.Text = "Múltiples entregas a cuenta de pedidos";
                    break;
                case MovCaja.TipoCobro.CobrosPrevision:
                    this.Text = "Múltiples cobros de previsiones";
                    break;
                default:
                    // Comportamiento por defecto.
                    break;
            }

            cmbDivisaVenta.DataBindings.Clear();
            cmbDivisaVenta.DataBindings.Add("_Codigo", this._CobrosCaja, "_Divisa", true);

            string lcDivisa = _CobrosCaja._Divisa;
            // The currency selector appears only outside Torbetro, with sales currency enabled, and
            // when the payment currency differs from the company currency. It is always disabled.
            ewLabelDivisa.Visible = cmbDivisaVenta.Visible = !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa")) && lcDivisa != EW_GLOBAL._Empresa._Moneda;
            cmbDivisaVenta.Enabled = false;

            // The Email option is offered only for a payment of type CobrosCaja whose document is
            // an obveVanTPV; in every other case chkEmail stays hidden and unchecked.
            chkEmail.Visible = _oCobrosCaja._Documento != null && _oCobrosCaja._Documento is obveVanTPV && _oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja;
        }

        /// <summary>
        /// Decides whether the payment may be edited and stores the result in _lSoloLectura for
        /// Accept.
        /// </summary>
        void _BloquearControles() {
            bool bReadOnly = false;

            string lcCajaSage50TPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
            bool bEsS50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

            // Read-only when the wc_CajaTPV setting is blank, or when wl_sage50 is on and the TPV
            // module is not active.
            bReadOnly = string.IsNullOrWhiteSpace(lcCajaSage50TPV) || (bEsS50 && !EW_GLOBAL._ModuloActivo("TPV"));

            // Also read-only when the payment has a non-zero _Arqueo, when the form itself is
            // read-only, or when the document is TFAC.
            bReadOnly = bReadOnly || _oCobrosCaja._Arqueo != 0 || _ReadOnly || _EsDocumentoTFAC;
            _lSoloLectura = bReadOnly;

            ewdateTPV1.Enabled = !bReadOnly;
            chkMultiDivisa.Enabled = !bReadOnly;
            ewgridFormaCobro.Enabled = !bReadOnly;
            txtOperario1._ReadOnly = bReadOnly;
            TxtEntrega.ReadOnly = bReadOnly;
            txtConcepto.ReadOnly = bReadOnly;

            // Passes the editable flag, the inverse of bReadOnly, to the add-on tab control.
            ewtcCobros.LockControls(!bReadOnly);
        }



        /// <summary>
        /// Adds seven columns in a fixed order and binds the grid to the payment lines in the
        /// active currency. If _Divisa is blank after trimming, the company currency is used, and
        /// only lines with exactly that _Divisa are shown. Every numeric column takes its format,
        /// decimal places and range from the currency's amount mask. If that mask has no .NET
        /// format, the global grand-total mask is used instead.
        /// </summary>
        void _ConfigurarGrid() {
            /// Variable para que muestre las multidivisas
            chkMultiDivisa.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisa"));

            ///Convert a cadena la divisa activa
            string lcDivisa = _oCobrosCaja._Divisa.Trim();

            /// Comprovamos si la cadena esta vacia, es porque es la divisa por defecto
            if (string.IsNullOrEmpty(lcDivisa))
                lcDivisa = EW_GLOBAL._Empresa._Moneda;

            /// Creamos una instancia de la divisa
            Divisa oDivisa = new Divisa(lcDivisa);

            /// Creamos una instancia de la mascara
            ewMascara oMascara = !string.IsNullOrEmpty(oDivisa._MascaraImporte._Mascara_Net) ? oDivisa._MascaraImporte : new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_grantotal)));

            // Columns come only from the list below; automatic generation would add a column for
            // every public property of the line type.
            ewgridFormaCobro.AutoGenerateColumns = false;

            ewDataGridViewTextBoxColumn l_col1 = new ewDataGridViewTextBoxColumn();
            l_col1.Name = NomColsCobrosMultiples._Cuenta.ToString();
            l_col1.HeaderText = "Cuenta";
            l_col1.ValueType = typeof(string);
            l_col1.Width = 70;
            // The account column is shown only when the wl_ctascon setting is on.
            l_col1.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ctascon"));
            l_col1._NoParar = false;
            ewgridFormaCobro.Columns.Add(l_col1);

            DataGridViewNumericUpDownColumn l_col2 = new DataGridViewNumericUpDownColumn();
            l_col2.Name = NomColsCobrosMultiples._Cotizacion.ToString();
            l_col2.HeaderText = "Cotización";
            l_col2.Width = 80;
            l_col2.Visible = false;
            l_col2._NoParar = true;
            l_col2.ValueType = typeof(decimal);
            l_col2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            l_col2.DefaultCellStyle.Format = oMascara._Mascara_Net;
            l_col2.DecimalPlaces = oMascara._Num_Decimales;
            l_col2.Maximum = oMascara._Rango_Max;
            l_col2.Minimum = oMascara._Rango_Min;
            l_col2.Increment = 1;
            l_col2.ThousandsSeparator = false;
            ewgridFormaCobro.Columns.Add(l_col2);

            ewDataGridViewTextBoxColumn l_col3 = new ewDataGridViewTextBoxColumn();
            l_col3.Name = NomColsCobrosMultiples._Forma_Cob.ToString();
            l_col3.HeaderText = "F. Cobro";
            l_col3.ValueType = typeof(string);
            l_col3.Width = 30;
            l_col3.Visible = false;
            l_col3._NoParar = true;
            ewgridFormaCobro.Columns.Add(l_col3);

            ewDataGridViewTextBoxColumn l_col4 = new ewDataGridViewTextBoxColumn();
            l_col4.Name = NomColsCobrosMultiples._Forma_Cob_Nombre.ToString();
            l_col4.HeaderText = "F. Cobro";
            l_col4.ValueType = typeof(string);
            l_col4.Width = 200;
            l_col4.Visible = true;
            l_col4._NoParar = false;
            ewgridFormaCobro.Columns.Add(l_col4);

            DataGridViewNumericUpDownColumn l_col5 = new DataGridViewNumericUpDownColumn();
            l_col5.Name = NomColsCobrosMultiples._Pendiente.ToString();
            l_col5.HeaderText = "Pendiente";
            l_col5.Width = 80;
            l_col5.Visible = false;
            l_col5._NoParar = true;
            l_col5.ValueType = typeof(decimal);
            l_col5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            l_col5.DefaultCellStyle.Format = oMascara._Mascara_Net;
            l_col5.DecimalPlaces = oMascara._Num_Decimales;
            l_col5.Maximum = oMascara._Rango_Max;
            l_col5.Minimum = oMascara._Rango_Min;
            l_col5.Increment = 1;
            l_col5.ThousandsSeparator = false;
            ewgridFormaCobro.Columns.Add(l_col5);

            DataGridViewNumericUpDownColumn l_col6 = new DataGridViewNumericUpDownColumn();
            l_col6.Name = NomColsCobrosMultiples._Entrega.ToString();
            l_col6.HeaderText = "Entrega";
            l_col6.Width = 80;
            l_col6.Visible = true;
            l_col6._NoParar = false;
            l_col6.ValueType = typeof(decimal);
            l_col6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            l_col6.DefaultCellStyle.Format = oMascara._Mascara_Net;
            l_col6.DecimalPlaces = oMascara._Num_Decimales;
            l_col6.Maximum = oMascara._Rango_Max;
            l_col6.Minimum = oMascara._Rango_Min;
            l_col6.Increment = 1;
            l_col6.ThousandsSeparator = false;
            ewgridFormaCobro.Columns.Add(l_col6);

            DataGridViewNumericUpDownColumn l_col7 = new DataGridViewNumericUpDownColumn();
            l_col7.Name = NomColsCobrosMultiples._Cambio.ToString();
            l_col7.HeaderText = "Cambio";
            l_col7.Width = 80;
            l_col7.Visible = false;
            l_col7._NoParar = false;
            l_col7.ValueType = typeof(decimal);
            l_col7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            l_col7.DefaultCellStyle.Format = oMascara._Mascara_Net;
            l_col7.DecimalPlaces = oMascara._Num_Decimales;
            l_col7.Maximum = oMascara._Rango_Max;
            l_col7.Minimum = oMascara._Rango_Min;
            l_col7.Increment = 1;
            l_col7.ThousandsSeparator = false;
            ewgridFormaCobro.Columns.Add(l_col7);

            // The payment-method name column absorbs the spare width.
            // chkMultiDivisa_CheckedChanged changes its Width by the widths of the quote and
            // pending columns.
            l_col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            if (_oCobrosCaja == null) return;
            // ToList gives the grid a snapshot list, but its items are the payment's own line
            // objects, so cell edits change those lines.
            ewgridFormaCobro.DataSource = _oCobrosCaja._lisDetalleMov.Where(x => x._Divisa == lcDivisa).ToList();

            // Runs after DataSource is set; DataPropertyName equals the enum name, which ties each
            // column to the line property of the same name.
            foreach (DataGridViewColumn l_col in ewgridFormaCobro.Columns) {
                l_col.DataPropertyName = l_col.Name;
            }
        }


        /// <summary>
        /// Stays open on any failure by resetting DialogResult to None before returning. On success
        /// it sets OK, so the dialog closes with that result.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e) {

           bool lbEntregaCuenta = false;

            // A TFAC document is locked, so Accept only prints again and, when its conditions
            // hold, emails again; nothing is validated or saved.
            if (_EsDocumentoTFAC) {
                _Imprimir();

                if (_oCobrosCaja._Documento != null && _oCobrosCaja._Documento is obveVanTPV && _oCobrosCaja._Documento._Cabecera._Tipo_Doc == 1 && (_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && chkEmail.Checked) _Email();

            } else if (!_lProcesado) {
                // Marks the payment as multiple before any hook, validation or save reads it.
                _oCobrosCaja._Multiple = true;

                if (!_lSoloLectura && !_lCobroGuardado) {
                    brinoria.interficies.ICash l_Cash = null;
                    // An ICash implementation can take over the multiple payment; if
                    // _PersonalizarMultiples returns true, the form stays open and the normal save
                    // does not run.
                    if (Cash._GetICash(out l_Cash)) {
                        if (l_Cash._PersonalizarMultiples(_oCobrosCaja, TxtImporte.Value, TxtEntrega.Value)) {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }

                    // Passes the grid's delivered total and the amount due. lbEntregaCuenta is
                    // filled by reference but not read afterwards in this method.
                    if (_oCobrosCaja._Validar_Datos(TxtEntrega.Value, TxtImporte.Value, "", ref lbEntregaCuenta) == false) {
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    // The terminal is charged only when a terminal object exists, the payment uses
                    // a card, the delivered total is non-zero and _Admite_Cobro_PayTef agrees. It
                    // runs before _Save, so a failed charge leaves nothing saved. _ProcesarCobro
                    // gets every detail line, including lines of other currencies.
                    if (_oCobrosCaja._oDataFono != null
                        && _oCobrosCaja._EsTarjeta("")
                        && TxtEntrega.Value != 0
                        && _oCobrosCaja._Admite_Cobro_PayTef()
                        && _oCobrosCaja._oDataFono._ProcesarCobro(_oCobrosCaja._lisDetalleMov.ToList<IMovCajaLinea>()) == false) {

                        if (!string.IsNullOrWhiteSpace(_oCobrosCaja._oDataFono._Mensaje_Error))
                            _MessageBox(_oCobrosCaja._oDataFono._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    // If saving fails, the reason is shown only when _Error_Message is not blank;
                    // the form stays open either way.
                    if (!_oCobrosCaja._Save()) {
                        if (!string.IsNullOrWhiteSpace(_oCobrosCaja._Error_Message))
                            _MessageBox("No se puede realizar el cobro." + Environment.NewLine + _oCobrosCaja._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    _lCobroGuardado = true;
                }

                if (!_lSoloLectura) {
                    // Add-on tabs are saved with StopOnError, and any false result keeps the
                    // dialog open. The payment is already saved by then, and _lCobroGuardado stops
                    // a retry from saving it twice.
                    if (ewtcCobros.Save(AddOnsUserControlController.ActionType.StopOnError).Where(i => i.Result == false).ToList().Count() > 0) {
                        // Si el resultado es true se continua normalmente, si el resultado es false se para la ejecución y no deja continuar.
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                // Marked processed before printing, so later clicks do nothing even if printing or
                // email fails.
                _lProcesado = true;
                this.DialogResult = DialogResult.OK;
                // Deliveries against albaranes are printed once here, whatever the print options,
                // and _Imprimir below may print them again.
                if (_oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes)
                    _oCobrosCaja._Print();

                _Imprimir();

                // The drawer opens only when wl_abcaja is on and wn_abrir_caja equals 2.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_abcaja")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_abrir_caja")) == 2) {
                    ((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
                }

                // Email needs an obveVanTPV document with header _Tipo_Doc 1, a payment type of
                // CobrosCaja or EntregasAlbaranes, and chkEmail checked.
                if (_oCobrosCaja._Documento != null && _oCobrosCaja._Documento is obveVanTPV && _oCobrosCaja._Documento._Cabecera._Tipo_Doc == 1 && (_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && chkEmail.Checked)
                    _Email();
            }            
        }

        /// <summary>
        /// Does nothing unless chkImprimir is checked. With Ambos selected, the ticket prints
        /// twice: first valued, then not valued. Forecast collections print once and ignore the
        /// valued options.
        /// </summary>
        void _Imprimir() {
            if (chkImprimir.Checked) {
                if (_oCobrosCaja._Tipo != MovCaja.TipoCobro.CobrosPrevision) {
                    if (ewRdbValorado.Checked || ewRdbAmbos.Checked) {
                        // _DocPrint._Valorado is set on the shared document before each print, and
                        // it keeps the last value afterwards.
                        _oCobrosCaja._Documento._DocPrint._Valorado = true;
                        _oCobrosCaja._Print();
                    }

                    if (ewRdbNoValorado.Checked || ewRdbAmbos.Checked) {
                        _oCobrosCaja._Documento._DocPrint._Valorado = false;
                        _oCobrosCaja._Print();
                    }
                }
                else {
                    // Caso del Docuimento de previsión de cobro
                    // chkImprimir.Checked y _oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosPrevision
                    if (_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosPrevision)
                    _oCobrosCaja._Print();
                }
            }
        }

        /// <summary>
        /// Asks for export options, then sends once or twice depending on the valued radio buttons,
        /// the same way _Imprimir prints. It stops if the dialog is cancelled or if both the email
        /// and file destinations are blank.
        /// </summary>
        void _Email() {
            Dictionary<string, object> datosExportacion = new Dictionary<string, object>();
            if (showFormExportar(out datosExportacion) != DialogResult.OK) {
                return;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(datosExportacion["DestinoEmail"])) && string.IsNullOrWhiteSpace(Convert.ToString(datosExportacion["DestinoFichero"]))) {
                return;
            }
            if (ewRdbValorado.Checked || ewRdbAmbos.Checked) {
                _oCobrosCaja._Documento._DocPrint._Valorado = true;
                _oCobrosCaja._Email_Exportar(datosExportacion);
            }

            if (ewRdbNoValorado.Checked || ewRdbAmbos.Checked) {
                _oCobrosCaja._Documento._DocPrint._Valorado = false;
                _oCobrosCaja._Email_Exportar(datosExportacion);
            }
        }

        /// <summary>
        /// The returned dictionary always holds the same eight keys, so _Email can index
        /// DestinoEmail and DestinoFichero without checking. On cancel the destinations and
        /// template are empty strings and the flags are false.
        /// </summary>
        DialogResult showFormExportar(out Dictionary<string, object> datosExportacion) {
            datosExportacion = new Dictionary<string, object>();
            using (frmExportarDocumentos frmExportar = new frmExportarDocumentos()) {
                frmExportar._CodigoCliPro = _oCobrosCaja._Documento._Cabecera._Cliente;
                frmExportar._NumeroDocumento = _oCobrosCaja._Documento._Numero;
                frmExportar._LetraDocumento = _oCobrosCaja._Documento._Letra;
                frmExportar._TipoDocumentoExportacion = ewTipoDocumentoExportacion.Ticket;
                frmExportar._TipoExportacion = ewTiposExportacion.PDF;
                frmExportar._TipoDestinoExportacion = ewTiposDestinoExportacion.Email;
                frmExportar._Facturae = false;
                // Exports go to the Docs_Sage\Pdf folder under the path in the wc_iniservidor
                // setting.
                frmExportar._RutaExportacion = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), @"Docs_Sage\Pdf");
                // For a cash-sale customer, whose contact details are not on a customer record,
                // the email address and name are filled in from the document's _DatosContado.
                if (_oCobrosCaja._Documento._Cabecera._oCliente._ClienteContado) {
                    frmExportar._EmailAdicionalNoFichaCliPro = _oCobrosCaja._Documento._Cabecera?._DatosContado?._Email.Trim() ?? "";
                    frmExportar._NombreAsocEmailAdicionalNoFichaCliPro = _oCobrosCaja._Documento._Cabecera?._DatosContado?._Nombre.Trim() ?? "";
                }
                frmExportar._EnvioAutomatico = false;

                frmExportar._ShowDialog();
                if (frmExportar.DialogResult == DialogResult.OK) {
                    datosExportacion.Add("Exportar", true);
                    datosExportacion.Add("TipoExportacion", frmExportar._TipoExportacion);
                    datosExportacion.Add("TipoDestinoExportacion", frmExportar._TipoDestinoExportacion);
                    datosExportacion.Add("DestinoEmail", frmExportar._DestinoEmail);
                    datosExportacion.Add("DestinoFichero", frmExportar._DestinoFichero);
                    datosExportacion.Add("PlantillaComunicado", frmExportar._PlantillaComunicado);
                    datosExportacion.Add("EnvioAutomatico", frmExportar._EnvioAutomatico);
                    datosExportacion.Add("MarcarComoImpreso", frmExportar._MarcarDocumentoComoImpreso);
                } else {
                    datosExportacion.Add("Exportar", false);
                    datosExportacion.Add("TipoExportacion", frmExportar._TipoExportacion);
                    datosExportacion.Add("TipoDestinoExportacion", frmExportar._TipoDestinoExportacion);
                    datosExportacion.Add("DestinoEmail", string.Empty);
                    datosExportacion.Add("DestinoFichero", string.Empty);
                    datosExportacion.Add("PlantillaComunicado", string.Empty);
                    datosExportacion.Add("EnvioAutomatico", false);
                    datosExportacion.Add("MarcarComoImpreso", false);
                }

                return frmExportar.DialogResult;
            }
        }


        /// <summary>
        /// Shows the quote and pending columns and lists the lines of every currency when checked.
        /// When unchecked, it shows only lines in the wc_moneda setting's currency. The name
        /// column's width is reduced or increased by the other two columns' widths, so a check
        /// followed by an uncheck restores the original width.
        /// </summary>
        private void chkMultiDivisa_CheckedChanged(object sender, EventArgs e) {

            ewgridFormaCobro.Columns[NomColsCobrosMultiples._Cotizacion.ToString()].Visible = chkMultiDivisa.Checked;
            ewgridFormaCobro.Columns[NomColsCobrosMultiples._Pendiente.ToString()].Visible = chkMultiDivisa.Checked;

            /// Comprovamos si esta seleccionado las multidivisas
            if (chkMultiDivisa.Checked)
            {
                ewgridFormaCobro.DataSource = _oCobrosCaja._lisDetalleMov.ToList();
                ewgridFormaCobro.Columns[NomColsCobrosMultiples._Forma_Cob_Nombre.ToString()].Width = ewgridFormaCobro.Columns[NomColsCobrosMultiples._Forma_Cob_Nombre.ToString()].Width - ewgridFormaCobro.Columns[NomColsCobrosMultiples._Cotizacion.ToString()].Width - ewgridFormaCobro.Columns[NomColsCobrosMultiples._Pendiente.ToString()].Width;
            }
            else
            {
                string lcDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).ToString().Trim();
                ewgridFormaCobro.DataSource = _oCobrosCaja._lisDetalleMov.Where(x => x._Divisa == lcDivisa).ToList();
                ewgridFormaCobro.Columns[NomColsCobrosMultiples._Forma_Cob_Nombre.ToString()].Width = ewgridFormaCobro.Columns[NomColsCobrosMultiples._Forma_Cob_Nombre.ToString()].Width + ewgridFormaCobro.Columns[NomColsCobrosMultiples._Cotizacion.ToString()].Width + ewgridFormaCobro.Columns[NomColsCobrosMultiples._Pendiente.ToString()].Width;
            }

        }

        /// <summary>
        /// Reacts only when the current cell is in the Entrega column; it tests CurrentCell rather
        /// than e.ColumnIndex.
        /// </summary>
        private void ewgrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (ewgridFormaCobro.Columns[NomColsCobrosMultiples._Entrega.ToString()].Index == ewgridFormaCobro.CurrentCell.ColumnIndex) {
                _Actualitzar_Valors();
            }
        }

        /// <summary>
        /// The totals are read back from _oCobrosCaja._Entrega and _Importe, not summed from the
        /// grid. The change is delivered minus amount, as in _PrepararFormulario.
        /// </summary>
        void _Actualitzar_Valors() {
            TxtEntrega.Value = _oCobrosCaja._Entrega;
            TxtCambio.Value = _oCobrosCaja._Entrega - _oCobrosCaja._Importe;
            ewgridFormaCobro.Refresh();
        }

        private void chkImprimir_CheckedChanged(object sender, EventArgs e) {
            _Imprimir_Email_Checked();
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e) {
            _Imprimir_Email_Checked();
        }

        /// <summary>
        /// The three radio buttons are enabled while printing or email is checked; otherwise they
        /// keep their value but cannot be changed.
        /// </summary>
        private void _Imprimir_Email_Checked()
        {
            ewRdbAmbos.Enabled = chkImprimir.Checked || chkEmail.Checked;
            ewRdbNoValorado.Enabled = chkImprimir.Checked || chkEmail.Checked;
            ewRdbValorado.Enabled = chkImprimir.Checked || chkEmail.Checked;
        }

        /// <summary>
        /// F6 completes the payment: it adds the amount still due to the current row's Entrega and
        /// then confirms or focuses Accept. Returning true consumes the key, so no control receives
        /// it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {

            if (keyData == Keys.F6) {
                if (!ewgridFormaCobro.ContainsFocus) {
                    bool lbFound = false;
                    int lnRow = 0;
                    // Outside the grid, F6 first moves to the tendered cell of the first cash
                    // line. Rows are counted in grid order.
                    foreach (MovCajaLinea loMovCajaLinea in ewgridFormaCobro.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).OfType<MovCajaLinea>()) {
                        if (loMovCajaLinea._Foma_Cob_Efectivo == true && lbFound == false) {
                            var loDataGridViewCell = ewgridFormaCobro.Rows[lnRow].Cells[NomColsCobrosMultiples._Entrega.ToString()];
                            ewgridFormaCobro.CurrentCell = loDataGridViewCell;
                            lbFound = true;
                        }
                        lnRow++;
                    }
                }

                decimal Entrega, Cotizacion;
                Entrega = Convert.ToDecimal(ewgridFormaCobro.Rows[ewgridFormaCobro.CurrentCell.RowIndex].Cells[NomColsCobrosMultiples._Entrega.ToString()].Value);
                Cotizacion = Convert.ToDecimal(ewgridFormaCobro.Rows[ewgridFormaCobro.CurrentCell.RowIndex].Cells[NomColsCobrosMultiples._Cotizacion.ToString()].Value);

                // The shortfall is divided by the row's quote. With an amount of 100, a total
                // delivery of 60 and a quote of 2, a cell holding 10 becomes 10 + 40 / 2 = 30. If
                // the delivery already exceeds the amount, the cell is reduced.
                ewgridFormaCobro.Rows[ewgridFormaCobro.CurrentCell.RowIndex].Cells[NomColsCobrosMultiples._Entrega.ToString()].Value = Entrega + (TxtImporte.Value - TxtEntrega.Value) / Cotizacion;

                _Actualitzar_Valors();

                // Si el cobro directo está activo, pulsando F6 añade el efectivo y imprime el cobro automáticamente
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cobdirecto"))) {
                    // With wl_cobdirecto on, F6 also runs the whole Accept path, including saving
                    // and printing.
                    btDocAceptar1.PerformClick();
                }
                else {
                    btDocAceptar1.Focus();
                }

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// On touch forms, a click on an Entrega cell opens a numeric pad that uses the column's
        /// decimal places.
        /// </summary>
        private void ewgrid1_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (_TipoFormulario == _TiposFormulario.Tactil) {
                if (ewgridFormaCobro.Columns[NomColsCobrosMultiples._Entrega.ToString()].Index == ewgridFormaCobro.CurrentCell.ColumnIndex) {
                    Tactil_NumericIntro loNumericIntro = new Tactil_NumericIntro();
                    loNumericIntro._Numero = Convert.ToDecimal(ewgridFormaCobro.CurrentCell.Value);
                    DataGridViewNumericUpDownColumn column = (DataGridViewNumericUpDownColumn)ewgridFormaCobro.CurrentCell.OwningColumn;
                    loNumericIntro._Decimals = column.DecimalPlaces;
                    loNumericIntro._ShowDialog();
                    if (loNumericIntro.DialogResult == DialogResult.OK) {
                        ewgridFormaCobro.CurrentCell.Value = loNumericIntro._Numero;
                        // Enter is sent only if the cell kept the typed number, for example when
                        // it was not clamped to the cell's Minimum or Maximum.
                        if (Convert.ToDecimal(ewgridFormaCobro.CurrentCell.Value) == loNumericIntro._Numero) {
                            SendKeys.Send("{ENTER}");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs after the caller has assigned _CobrosCaja. It prepares the form first, then applies
        /// the currency's decimal places, the permission check and the initial focus, which rely on
        /// the bound data.
        /// </summary>
        private void frmCobrosCajaMultiples_Shown(object sender, EventArgs e) {
            _MostrarAccesoFavoritos = false;
            _PrepararFormulario();

            // Indicamos el número decimales que debe tener el cobro dependiendo de la divisa
            Divisa oDivisaDecimal = new Divisa(_CobrosCaja._Divisa);
            // Decimal places come from _CobrosCaja._Divisa as stored. _ConfigurarGrid, by
            // contrast, falls back to the company currency when the code is blank.
            TxtImporte.DecimalPlaces = oDivisaDecimal._Decimales;
            TxtEntrega.DecimalPlaces = oDivisaDecimal._Decimales;
            TxtCambio.DecimalPlaces = oDivisaDecimal._Decimales;

            // A payment that already has a delivery is locked for an operator without
            // _Permitir_Borrar_Modificar_Cobros. The grid, date, concept and operator fields are
            // disabled and a warning is shown.
            if (TxtEntrega.Value != 0 && !_oCobrosCaja._oOperario._Permitir_Borrar_Modificar_Cobros) {
                ewdateTPV1.Enabled = false;
                txtConcepto.Enabled = false;
                txtOperario1.Enabled = false;
                ewgridFormaCobro.Enabled = false;
                _MessageBox("El operario no tiene permisos para borrar/modificar cobros.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

            // Para ganar tims y entrar directamente en el cobro de efectivo.
            if (!String.IsNullOrWhiteSpace(FCobroMultipleFoco) && !ewgridFormaCobro.ContainsFocus) {
                bool lbFound = false;
                int lnRow = 0;
                foreach (MovCajaLinea loMovCajaLinea in ewgridFormaCobro.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).OfType<MovCajaLinea>()) {
                    if (loMovCajaLinea._Forma_Cob == FCobroMultipleFoco && lbFound == false) {
                        var loDataGridViewCell = ewgridFormaCobro.Rows[lnRow].Cells[NomColsCobrosMultiples._Entrega.ToString()];
                        ewgridFormaCobro.Focus();
                        ewgridFormaCobro.CurrentCell = loDataGridViewCell;
                        lbFound = true;
                        FCobroMultipleFoco = "";
                    }
                    lnRow++;
                }
            }

        }

        /// <summary>
        /// For CobrosCaja or albaran deliveries whose document header has _Display set, the
        /// customer display shows delivered and change while a delivery exists, and the total when
        /// it is zero.
        /// </summary>
        private void TxtEntrega_ValueChanged(object sender, EventArgs e) {
            if ((_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && _oCobrosCaja._Documento != null && _oCobrosCaja._Documento._Cabecera._Display) { 
                if (TxtEntrega.Value != 0) {
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Entrega_Cambio(TxtEntrega.Value, TxtCambio.Value);
                }
                else {
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Total(TxtImporte.Value);
                }
            }
        }

        /// <summary>
        /// Limits card-type lines so they cannot go beyond the amount still due. Cash and voucher
        /// lines have no limit, which allows change. The difference is the amount minus what the
        /// other lines deliver: with an amount of 100, a delivery of 70 and this cell at 20, it is
        /// 50, so the Maximum is 50. When the other lines already cover the amount, the limit is
        /// the cell's own positive value or 0.
        /// </summary>
        private void ewgridFormaCobro_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            decimal lnDiferencia;
            var loCell = (DataGridViewNumericUpDownCell)ewgridFormaCobro.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var lMovCajaLinea = ((MovCajaLinea)ewgridFormaCobro.Rows[e.RowIndex].DataBoundItem);
            if (!lMovCajaLinea._Foma_Cob_Efectivo && !lMovCajaLinea._Foma_Cob_Vale) {
                lnDiferencia = (TxtImporte.Value - (TxtEntrega.Value - Convert.ToDecimal(loCell.Value)));
                // For a negative amount, such as a refund, the same rule is mirrored onto Minimum.
                if (TxtImporte.Value < 0) {
                    loCell.Minimum = lnDiferencia >= 0 ? Convert.ToDecimal(loCell.Value) < 0 ? Convert.ToDecimal(loCell.Value) : 0 : lnDiferencia;
                } else {
                    loCell.Maximum = lnDiferencia <= 0 ? Convert.ToDecimal(loCell.Value) > 0 ? Convert.ToDecimal(loCell.Value) : 0 : lnDiferencia;
                }
            }
        }

        /// <summary>
        /// Syncs the radio buttons' enabled state on load, because CheckedChanged does not fire
        /// when neither box was checked in the constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Habilitar o deshabilitar las controles de envío por email e imprimir.
            _Imprimir_Email_Checked();
        }

        /// <summary>
        /// Accepts only IUserControlCobroTicket controls and throws for anything else. An accepted
        /// control is added to the tab control, which raises _OnUserControlAdded, so it is loaded
        /// and bound at once.
        /// </summary>
        public override void _AddonsAddCustomObject(System.Windows.Forms.Control toControl) {
            // Comprueba si el código añadido cumple la interficie IUserControlCobroTicket
            if (toControl is IUserControlCobroTicket) {
                ewtcCobros.AddUserControl(toControl as IAddOnsUserControl);
            } else {
                throw new Exception(String.Format("Se intenta añadir un objeto que no cumple la interfaz IUserControlCobroTicket"));
            }
        }
    }
}
