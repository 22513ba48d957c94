// Written from its callers (PrevisionPago, frmPrevisionPago, frmPrevisionPagoMante: the
// 6-argument constructor, _ShowDialog, DialogResult, _Fecha, _Banco, _Cambio, _Fpago, _Operario)
// after its collection sibling frmCobros: no file of the first commit held this form. It asks the
// date, bank or cash account, and rate of a supplier payment.
using brinoria.docscompra;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos.UserControls;
using brinoria.tpv;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmPago : FormDialog
    {                                                         
        private bool _lNoHacerCambio = false;
        public bool _lAsiento = false;
        public bool _SoloBanco = false;
        public PrevisionPago prvPago;

        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _Fecha { get; set; }
        public string _Banco { get; set; }
        public string _Operario { get; set; }
        public string _Fpago { get; set; }
        public decimal _Cambio { get; set; }
        public string _Proveedor = "";
        
        string _lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
        string _lcOperarioTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv")).Trim();
        string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        DateTime? fechapago;

        public frmPago()
        {
            InitializeComponent();
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false; //Si se necesita el manager, ponerlo en el form principal
        }

        public frmPago(string tcProveedor = "", bool tlAsiento = false, PrevisionPago prv = null, string tcBanco = "", bool lbUnica = true, DateTime? tdFechaVencim = null)     
        {
            InitializeComponent();
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false; //Si se necesita el manager, ponerlo en el form principal

            _Proveedor = tcProveedor;
            _lAsiento = tlAsiento;

            // The code is cleared first, so assigning tcBanco is always seen as a change, even
            // when the value is the same.
            this.txtBanco._Codigo = "";
            this.txtBanco._Codigo = tcBanco;

            fechapago = prv._Fecha_Pago;

            if (prv != null)
            {
                prvPago = prv;
                prvPago._Fecha_Pago = Convert.ToDateTime(txtFecha.Value);
                divisaDocumentos1._Documento = prvPago;
            }
            prvPago._Fecha_Vencim = tdFechaVencim;
            divisaDocumentos1.Visible = true; 
            divisaDocumentos1._ReadOnlyoCmbDivisa = true;

            // The currency control and its label are shown only for documents that are not in the
            // company currency.
            if (divisaDocumentos1._Divisa == _lcMonedaEmpresa)
            {
                divisaDocumentos1.Visible = false;
                ewlabel4.Visible = false;
            }
            // The option to pay on the due date is offered only when lbUnica is true.
            if (!lbUnica)
                chkFechaVencim.Visible = false;

            _ActualizarCambio();
        }

        protected override void OnShown(EventArgs e)
        {
            string lcCuentaCobroEfectivo = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));
            string lcCtaEnt = Convert.ToString(EW_GLOBAL._GetVariable("wc_CtaEntP").ToString());

            Proveedor loProveedor = new Proveedor(_Proveedor);

            // Widens the bank lookup to accounts that share the first three characters of the
            // suppliers' advances account (wc_CtaEntP). This is the same three-character prefix
            // that _Comprobaciones_Previas accepts without a warning.
            txtBanco._Browser_Condicion += "OR codigo like " + DB.SQLString(lcCtaEnt.Trim().Substring(0, 3) + "%") + " ";

            base.OnShown(e);

            // With no currency row, each field moves up one slot into the freed space. The payment
            // method takes the operator's place, the operator takes the bank's, and the bank sits
            // where the currency control was.
            if (divisaDocumentos1._Divisa == _lcMonedaEmpresa)
            {
                ewfCobro.Top = ewOperario.Top;
                txtFormaCobro1.Top = txtOperario1.Top;
                ewOperario.Top = ewBanco.Top;
                txtOperario1.Top = txtBanco.Top;
                ewBanco.Top = divisaDocumentos1.Top + 5;
                txtBanco.Top = divisaDocumentos1.Top + 5;
            }

            // Bank precedence, as the purchase side's forecasts take it: the code passed in, then the
            // supplier's bank, then the cash payment account. When a till is active, that result is
            // overwritten by the till account and then by the cash account of the till's payment
            // method.
            if (!_SoloBanco) // No es SoloBanco
            {
                if (string.IsNullOrWhiteSpace(txtBanco._Codigo))
                    txtBanco._Codigo = Convert.ToString(loProveedor._Campo("banco"));

                if (string.IsNullOrWhiteSpace(txtBanco._Codigo))
                    txtBanco._Codigo = lcCuentaCobroEfectivo;

                if (!string.IsNullOrWhiteSpace(_lcCajaTPV))
                {
                    ewOperario.Visible = true;
                    txtOperario1.Visible = true;

                    ewfCobro.Visible = true;
                    txtFormaCobro1.Visible = true;

                    string lcMonedaCaja = divisaDocumentos1._Divisa;

                    if (string.IsNullOrEmpty(lcMonedaCaja))
                        lcMonedaCaja = _lcMonedaEmpresa;

                    txtFormaCobro1._Browser_Condicion = "moneda = " + DB.SQLString(lcMonedaCaja);

                    txtFormaCobro1._PrimeraVez = true;
                    txtFormaCobro1._Refresh();

                    // This overrides whatever bank was chosen above, so with a till active the
                    // customer's bank is never kept.
                    txtBanco._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacajatpv"));
                    txtOperario1._Codigo = _lcOperarioTPV;

                    string lcFCobro_Efectivo = "";
                    string lcCuenta_Efectivo = "";

                    FormasCobro fCobro = new FormasCobro();
                    fCobro._Devolver_Datos_FCobro_Efectivo_Caja_Activa(ref lcFCobro_Efectivo, ref lcCuenta_Efectivo, lcMonedaCaja);

                    if (!string.IsNullOrWhiteSpace(lcCuenta_Efectivo))
                    {
                        txtBanco._Codigo = lcCuenta_Efectivo;
                    }
                    if (!string.IsNullOrWhiteSpace(lcFCobro_Efectivo))
                    {
                        txtFormaCobro1._Codigo = lcFCobro_Efectivo;
                    }
                }
                else
                {
                    ewOperario.Visible = false;
                    txtOperario1.Visible = false;

                    ewfCobro.Visible = false;
                    txtFormaCobro1.Visible = false;
                    // Shrinks the dialog to close the gap left by the hidden operator and payment
                    // method rows.
                    this.Height -= 60;
                }
            }
            else
            {
                txtBanco._Codigo = _Banco;
                if (string.IsNullOrWhiteSpace(txtBanco._Codigo))
                    txtBanco._Codigo = Convert.ToString(loProveedor._Campo("banco"));
                if (string.IsNullOrWhiteSpace(txtBanco._Codigo))
                    txtBanco._Codigo = lcCuentaCobroEfectivo;

                ewlabel4.Visible = false;
                divisaDocumentos1.Visible = false;
                ewOperario.Visible = false;
                txtOperario1.Visible = false;
                ewfCobro.Visible = false;
                txtFormaCobro1.Visible = false;
                ewBanco.Top = divisaDocumentos1.Top + 5;
                txtBanco.Top = divisaDocumentos1.Top + 5;
                this.Height -= 50;
            }

            // Handlers are attached only after the initial values are in place. This way the
            // defaults set above do not trigger a rate refresh, a change of the due-date check or
            // the bank and payment method matching each other.
            divisaDocumentos1._CambioCotizacion += divisaDocumentos1__CambioCotizacion;
            txtFecha.ValueChanged += txtFecha_ValueChanged;
            txtBanco._Codigo_Cambiado += txtBanco__Codigo_Cambiado;
            txtFormaCobro1._Codigo_Cambiado += txtFormaCobro1__Codigo_Cambiado;
        }

        private void divisaDocumentos1__CambioCotizacion(object sender, DivisaEventArgs e)
        {
            string lcDivisa = e._Divisa;
            divisaDocumentos1._Divisa = lcDivisa;
        }

        /// <summary>
        /// The agreed rate is looked up only for a foreign currency, using the customer and the
        /// payment date. For the company currency, the rate and its type stay as they were.
        /// </summary>
        private void _ActualizarCambio()
        {
            Proveedor proveedor = new Proveedor(_Proveedor);

            if (divisaDocumentos1._Divisa != _lcMonedaEmpresa)
            {
                eTipoCambio TipoCambio = eTipoCambio.Indeterminado;
                decimal CambioPactado = proveedor._CambioPactado(divisaDocumentos1._Divisa, Convert.ToDateTime(txtFecha.Value), out TipoCambio);
                divisaDocumentos1._Cambio = CambioPactado;
                divisaDocumentos1._TipoCambio = TipoCambio;
                divisaDocumentos1._Documento._oDivisa._Codigo = divisaDocumentos1._Divisa;
            }
        }

        private void txtBanco__Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(_lcCajaTPV))
            {
                Buscar_FormaCobro(false, txtBanco._Codigo);
            }
        }

        private void txtFormaCobro1__Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(_lcCajaTPV))
            {
                Buscar_FormaCobro(true, txtFormaCobro1._Codigo);
            }
        }

        /// <summary>
        /// Keeps the bank account and the payment method consistent in both directions. tlDesde
        /// true means the payment method changed and the bank may follow it. False means the bank
        /// changed and the payment method is derived from it. It does nothing for an empty code or
        /// while a change made here is still in progress.
        /// </summary>
        private void Buscar_FormaCobro(bool tlDesde, string tcCodigo)
        {
            // Si el código es vacío pasamos del tema
            if (string.IsNullOrWhiteSpace(tcCodigo)) return;

            // Si no hay que hacer cam bios pasamos de todo
            if (_lNoHacerCambio) return;

            if (tlDesde)
            {
                FormasCobro clasefpagoActual = new FormasCobro() { _Codigo = tcCodigo };
                clasefpagoActual._Load();

                string lcCuentaCobro = Convert.ToString(clasefpagoActual._Campo("cuenta"));

                // The user is asked only when both accounts are filled in and they differ. The
                // dialog defaults to No, so by default the typed bank is kept.
                if (!string.IsNullOrWhiteSpace(lcCuentaCobro) && !string.IsNullOrWhiteSpace(txtBanco._Codigo) && (lcCuentaCobro != txtBanco._Codigo) &&
                    _MessageBox("La cuenta de cobro de esta forma de cobro es diferente a la introducida." + "\n" +
                                 "¿ Desea cambiarla ?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                {
                    // Para que no haga recursividad
                    _lNoHacerCambio = true;

                    txtBanco._Codigo = lcCuentaCobro;

                    _lNoHacerCambio = false;

                    return;
                }
            }
            else
            {
                FormasCobro clasefpagoActual = new FormasCobro();
                string lcFormaCobro = clasefpagoActual._Devolver_FCobro_Cuenta(tcCodigo);
                string lcDesci = "";

                if (!string.IsNullOrWhiteSpace(lcFormaCobro))
                {
                    // Para que no haga recursividad
                    _lNoHacerCambio = true;

                    txtFormaCobro1._Codigo = lcFormaCobro;

                    _lNoHacerCambio = false;
                    return;
                }
                else
                {
                    lcFormaCobro = "";
                    lcDesci = "";

                    string lcMonedaCaja = divisaDocumentos1._Divisa;

                    if (string.IsNullOrEmpty(lcMonedaCaja))
                        lcMonedaCaja = _lcMonedaEmpresa;

                    clasefpagoActual._Devolver_Datos_FCobro_Efectivo_Caja_Activa(ref lcFormaCobro, ref lcDesci, lcMonedaCaja);

                    if (!string.IsNullOrWhiteSpace(lcFormaCobro))
                    {
                        // Para que no haga recursividad
                        _lNoHacerCambio = true;

                        txtFormaCobro1._Codigo = lcFormaCobro;

                        _lNoHacerCambio = false;
                    }
                }
            }
        }

        private void txtFecha_ValueChanged(object sender, EventArgs e)
        {            
            // Picking any date other than the due date clears the due-date check, so the check
            // only stays on while the date matches the due date.
            if (chkFechaVencim.Checked)
            {
                if (txtFecha.Value != prvPago._Fecha_Vencim)
                {
                    chkFechaVencim.Checked = false; 
                    txtFecha.Value = Convert.ToDateTime(txtFecha.Value);
                }
            }
            // The payment date is stored in the forecast before the rate is refreshed, because the
            // rate depends on that date. The numeric box is then synced to the new rate.
            prvPago._Fecha_Pago = Convert.ToDateTime(txtFecha.Value);
            divisaDocumentos1._Documento = prvPago;
            _ActualizarCambio();
            divisaDocumentos1.oNudCotizaValue = divisaDocumentos1._Cambio;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancelling clears every output, so a caller can tell a cancel apart by _Fecha
            // being null. It also restores the forecast's payment date, which the dialog changed.
            this._Fecha = null;
            this._Banco = "";
            this._Operario = "";
            this._Fpago = "";
            this._Cambio = 0;
            prvPago._Fecha_Pago = fechapago;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_Comprobaciones_Previas())
            {
                // DialogResult.None keeps the dialog open after a failed check, so the user can
                // correct the data.
                this.DialogResult = DialogResult.None;
                return;
            }
            this._Fecha = Convert.ToDateTime(txtFecha.Text);
            this._Banco = Convert.ToString(this.txtBanco._Codigo);
            this._Operario = Convert.ToString(this.txtOperario1._Codigo);
            this._Fpago = Convert.ToString(this.txtFormaCobro1._Codigo);
            this._Cambio = Convert.ToDecimal(divisaDocumentos1._Cambio);
        }

        /// <summary>
        /// Returns true when the payment may be recorded. When called from a journal entry, every
        /// account is accepted. Otherwise a missing bank, or a missing operator or payment method
        /// while a till is active, blocks the payment. An account outside the bank, cash, discount,
        /// bridge or wc_CtaEnt groups only raises a warning that the user can accept.
        /// </summary>
        private bool _Comprobaciones_Previas()
        {
            // Desde el asiento con modo debe-haber todo es válido.
            // Si no es así, hay que tener en cuenta la particularidad de los bancos.
            bool lbContinuar = true;
            string lcMensajeError = "";
            string lcMensajeAviso = "";

            // Each check runs only while no earlier error is set, so only the first error found is
            // shown.
            if (!_lAsiento)
            {
                // Si no hay cuenta de banco o caja es INVERVENCIBLE no dejar continuar
                if (string.IsNullOrWhiteSpace(lcMensajeError) && string.IsNullOrWhiteSpace(this.txtBanco._Codigo))
                    lcMensajeError = "Es necesario especificar la cuenta de banco o caja.";

                if (!_SoloBanco)
                {
                    if (string.IsNullOrWhiteSpace(lcMensajeError) && !string.IsNullOrWhiteSpace(_lcCajaTPV) && string.IsNullOrWhiteSpace(this.txtOperario1._Codigo))
                        lcMensajeError = "No se ha entrado el operario.";
                    if (string.IsNullOrWhiteSpace(lcMensajeError) && !string.IsNullOrWhiteSpace(_lcCajaTPV) && string.IsNullOrWhiteSpace(this.txtFormaCobro1._Codigo))
                        lcMensajeError = "No se puede generar el pago si no se introduce la forma de pago.";
                }

                if (string.IsNullOrWhiteSpace(lcMensajeError))
                {
                    // An account counts as bank or cash when its first two characters match the
                    // configured bank, cash, discount or bridge account, or its first three match
                    // the suppliers' advances account (wc_CtaEntP).
                    string lcCuentaBanco = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco"));
                    string lcCuentaCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_caja"));
                    string lcCuentaDescuento = EW_GLOBAL._GetVariable("wc_efec_dto").ToString();
                    string lcCuentaPuente = EW_GLOBAL._GetVariable("wc_ctapuente").ToString();
                    string lcCtaEnt = Convert.ToString(EW_GLOBAL._GetVariable("wc_CtaEntP").ToString());

                    // Si la cuenta de banco no empieza por 57 o 52 avisar de que se utilizará bajo su responsabilidad
                    if (!(
                        txtBanco._Codigo.Substring(0, 2) == lcCuentaBanco.Substring(0, 2) ||
                        txtBanco._Codigo.Substring(0, 2) == lcCuentaCaja.Substring(0, 2) ||
                        txtBanco._Codigo.Substring(0, 2) == lcCuentaDescuento.Substring(0, 2) ||
                        txtBanco._Codigo.Substring(0, 2) == lcCuentaPuente.Substring(0, 2) ||
                        txtBanco._Codigo.Substring(0, 3) == lcCtaEnt.Substring(0, 3)
                        ))

                        lcMensajeAviso = "Esta cuenta no pertenece a un banco o caja." + "\n\n" +
                                         "¿ Desea continuar con esta cuenta ?";
                }
            }

            // El orden de los ifs es importante por el uso del else
            if (!(lbContinuar = string.IsNullOrWhiteSpace(lcMensajeError)))
                this._MessageBox(lcMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
            else if (!(lbContinuar = string.IsNullOrWhiteSpace(lcMensajeAviso)))
                lbContinuar = this._MessageBox(lcMensajeAviso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None) == DialogResult.Yes;

            return lbContinuar;
        }

        private void cmbDivisa1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checking the box sets the payment date to the forecast's due date. Unchecking it resets
        /// the date to today. Either way, txtFecha_ValueChanged then refreshes the rate.
        /// </summary>
        private void chkFechaVencim_Click(object sender, EventArgs e)
        {
            if (chkFechaVencim.Checked)
                txtFecha.Value = Convert.ToDateTime(prvPago._Fecha_Vencim);
            else
                txtFecha.Value = Convert.ToDateTime(DateTime.Now);
            divisaDocumentos1._Documento = prvPago;
        }
    }
}
