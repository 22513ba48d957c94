/*
 * Edits the unpaid-collection settings of a PrevisionCobro in three sections: posting bank
 * charges, generating a new invoice for those charges, and passing the charges on to the customer.
 * Assigning _PrevisionCobro calls _Binding. _Binding binds each input control two-way to a
 * property of the object, shows the currency control only for forecasts in a foreign currency, and
 * fills defaults when bank charges are to be posted. Checkbox handlers cascade downwards:
 * unchecking a section clears the dependent flags on the object and re-reads them into their
 * checkboxes, and for linked forecasts they enable or lock the dependent fields. The host calls
 * _Validar before saving and reads _Error_Message when it returns false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.cliente
{
    public class PrevisionCobroImpagos : System.Windows.Forms.UserControl
    {

        #region CONSTRUCTOR

        /// <summary>
        /// The picker's ValueChanged handler is attached here rather than in InitializeComponent,
        /// and it can only be attached after InitializeComponent has created the picker.
        /// </summary>
        public PrevisionCobroImpagos()
        {
            InitializeComponent();
            txtGastosBancariosFecha.ValueChanged += txtGastosBancariosFecha_ValueChanged;
        }

        /// <summary>
        /// The currency control's document takes the new date so its exchange rate is looked up for
        /// that date. The picker's MinDate stands for "no date" and is stored as null in the
        /// nullable business property.
        /// </summary>
        private void txtGastosBancariosFecha_ValueChanged(object sender, EventArgs e)
        {
            // Pasamos la nueva fecha al control de divisas.
            this.ewGastosBancariosDivisa._Documento._Fecha = ((objetos.ewdate)sender).Value;
            this.ewGastosBancariosDivisa._Refresh(); //Refresca los datos con el nuevo criterio de fecha.

            // Asignamos la fecha a la propiedad del objeto PrevisionCobro
            if (((objetos.ewdate)sender).Value == ((objetos.ewdate)sender).MinDate) // La fecha, como es tipo nullable, no la establecemos como DateTime.MinValue, sino como la fecha nula.            
                this._PrevisionCobro._ImpagoGastosBancariosFecha = null;
            else
                this._PrevisionCobro._ImpagoGastosBancariosFecha = ((objetos.ewdate)sender).Value;
        }

        #endregion CONSTRUCTOR

        #region VARIABLES

        /// <summary>
        /// Backing field for _PrevisionCobro. It holds whatever the host assigned, or an empty
        /// PrevisionCobro created on first read.
        /// </summary>
        private PrevisionCobro _oPrevisionCobro;

        /// <summary>
        /// These global settings are read once per instance, while fields initialise before the
        /// constructor body. Changes to the globals made after construction are not seen by this
        /// control.
        /// </summary>
        string _cEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Default bank-charges account. Its first two characters also restrict the account browser
        /// in _BindingValoresDefecto.
        /// </summary>
        string _cGtosBanc = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_gtosbanc"));
        string _cBanco = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_banco"));
        /// <summary>
        /// Default VAT type, used for both the new-invoice section and the pass-on section.
        /// </summary>
        string _cIvagasdev = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_ivagasdev"));
        /// <summary>
        /// Default income account for passed-on charges. Its first two characters restrict that
        /// account's browser.
        /// </summary>
        string _cRepgasdev = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_repgasdev"));
        /// <summary>
        /// When false, ewtxtNuevaFacturaNumero_Leave does nothing.
        /// </summary>
        bool _lFactucom = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_factucom"));
        /// <summary>
        /// Company base currency. It is compared with the forecast's currency to decide visibility,
        /// decimals and validation.
        /// </summary>
        string _lcMonedaEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_moneda"));

        // Mensaje error
        public string _Error_Message = string.Empty;

        /// <summary>
        /// When false, _BindingValoresDefecto only defaults the date and the currency, and skips
        /// the account and VAT defaults and the browser filters. It must be set before _Binding or
        /// the charges checkbox runs for it to take effect.
        /// </summary>
        public bool _formul = true;

        #endregion VARIABLES

        #region PROPIEDADES

        /// <summary>
        /// The setter locks the currency control's combo, rate box and rate button along with the
        /// control itself, so all four follow one switch.
        /// </summary>
        public bool _Enabled
        {
            get { return this.Enabled; }
            set
            {
                this.Enabled = value;

                this.ewGastosBancariosDivisa._ReadOnly = !value;
                this.ewGastosBancariosDivisa._ReadOnlyoCmbDivisa = !value;
                this.ewGastosBancariosDivisa._ReadOnlyoNudCotiza = !value;
                this.ewGastosBancariosDivisa._ReadOnlybtCotiza = !value;
            }
        }

        /// <summary>
        /// The getter never returns null, so the handlers and _Validar can read it before the host
        /// assigns one. Assigning an object, even the same one again, rebinds every control through
        /// _Binding.
        /// </summary>
        public PrevisionCobro _PrevisionCobro
        {
            get
            {
                if (this._oPrevisionCobro == null)
                    this._oPrevisionCobro = new PrevisionCobro();

                return this._oPrevisionCobro;
            }
            set
            {
                this._oPrevisionCobro = value;
                this._Binding();
            }
        }

        #endregion PROPIEDADES

        #region FUNCIONES

        /// <summary>
        /// Steps run in this order: set the currency document, bind controls, set currency
        /// visibility, set symbol and decimals, then fill defaults. The defaults step relies on the
        /// bindings already existing.
        /// </summary>
        public void _Binding()
        {
            //Asignamos a la propiedad _Documento del objeto DivisasDocumentos la divisa del giro. 
            this.ewGastosBancariosDivisa._Documento = new PrevisionCobroImpago(this._oPrevisionCobro);

            // The controls are grouped by section: bank charges, new invoice, then passing charges
            // on. Each pair is a control property and a PrevisionCobro property, bound with
            // formatting enabled.
            this.BindearControlPropiedadMante(this.ewchkGastosBancariosContabilizar, "Checked", "_ImpagoGastosBancariosContabilizar");
            this.BindearControlPropiedadMante(this.txtGastosBancariosFecha, "Value", "_ImpagoGastosBancariosFecha");
            this.BindearControlPropiedadMante(this.txtGastosBancariosImporte, "Value", "_ImpagoGastosBancariosImporte");
            this.BindearControlPropiedadMante(this.txtGastosBancariosCuenta, "_Codigo", "_ImpagoGastosBancariosCuenta");

            this.BindearControlPropiedadMante(this.ewchkNuevaFacturaGenerar, "Checked", "_ImpagoNuevaFacturaGenerar");
            this.BindearControlPropiedadMante(this.ewtxtNuevaFacturaNumero, "_Factura", "_ImpagoNuevaFacturaNumero");
            this.BindearControlPropiedadMante(this.txtNuevaFacturaCuenta, "_Codigo", "_ImpagoNuevaFacturaCuenta");
            this.BindearControlPropiedadMante(this.txtNuevaFacturaTipoIva, "_Codigo", "_ImpagoNuevaFacturaTipoIva");
            this.BindearControlPropiedadMante(this.ewchkNuevaFacturaContabilizar, "Checked", "_ImpagoNuevaFacturaContabilizar");

            this.BindearControlPropiedadMante(this.ewchkRepercutirGastos, "Checked", "_ImpagoRepercutirGastos");
            this.BindearControlPropiedadMante(this.txtRepercutirImporte, "Value", "_ImpagoRepercutirImporte");
            this.BindearControlPropiedadMante(this.ewchkRepercutirFacturaGenerar, "Checked", "_ImpagoRepercutirFacturaGenerar");
            this.BindearControlPropiedadMante(this.txtRepercutirTipoIva, "_Codigo", "_ImpagoRepercutirTipoIva");
            this.BindearControlPropiedadMante(this.txtRepercutirCuenta, "_Codigo", "_ImpagoRepercutirCuenta");

            // Si la divisa de la previsión es diferente a la divisa local, hacemos visible el objeto DivisasDocumentos.
            if (_PrevisionCobro._Divisa == _lcMonedaEmpresa)
                this.ewGastosBancariosDivisa.Visible = false;
            else
                this.ewGastosBancariosDivisa.Visible = true;

            // The symbol shown beside the pass-on amount always follows the forecast currency,
            // replacing the symbol set at design time.
            ewlblRepercutirSimbolo.Text = ewbase.Divisa._ObtenerSimboloDivisa(_PrevisionCobro._Divisa);
            // Actualizamos los decimales del importe.
            if (!String.IsNullOrEmpty(_PrevisionCobro._Divisa) && _PrevisionCobro._Divisa != _lcMonedaEmpresa)
            {
                // Decimals are set only for a foreign currency. For example, a currency whose
                // _Decimales is 0 makes the pass-on amount accept whole numbers only. For the
                // company currency or an empty currency, the field keeps its existing
                // DecimalPlaces.
                ewbase.Divisa oDivisa = new ewbase.Divisa(this._oPrevisionCobro._Divisa);
                this.txtRepercutirImporte.DecimalPlaces = oDivisa._Decimales;
            }

            // Defaults are filled only when bank charges are to be posted. Otherwise the controls
            // show the stored values as they are.
            if (_PrevisionCobro._ImpagoGastosBancariosContabilizar)
            {
                this._BindingValoresDefecto();
            }
        }

        /// <summary>
        /// Each default is written to the object only when the stored value is blank, and the
        /// matching control is then refreshed so it shows the value. Values the user has already
        /// entered therefore survive repeated calls, such as toggling the charges checkbox.
        /// </summary>
        private void _BindingValoresDefecto()
        {
            // Búsqueda fecha
            if (this._PrevisionCobro._ImpagoGastosBancariosFecha == null || this._PrevisionCobro._ImpagoGastosBancariosFecha == DateTime.MinValue)
                this._PrevisionCobro._ImpagoGastosBancariosFecha = DateTime.Today;
            // DataBindings[0] is the Value binding that _Binding added, so this method needs
            // _Binding to have run first. A stored null and DateTime.MinValue both count as unset
            // and become today.
            this.txtGastosBancariosFecha.DataBindings[0].ReadValue();

            // Búsqueda divisa
            if (String.IsNullOrWhiteSpace(this._PrevisionCobro._ImpagoGastosBancariosDivisa))
            {
                // The rate is 1 because amounts in the company currency need no conversion.
                this._PrevisionCobro._ImpagoGastosBancariosDivisa = this._lcMonedaEmpresa;
                this._PrevisionCobro._ImpagoGastosBancariosCambio = 1M;
            }
            this.ewGastosBancariosDivisa._Refresh();

            if (_formul)
            {
                // Búsqueda cuenta gastos bancarios
                if (String.IsNullOrWhiteSpace(this._PrevisionCobro._ImpagoGastosBancariosCuenta))
                    this._PrevisionCobro._ImpagoGastosBancariosCuenta = this._cGtosBanc;
                // The first refresh shows the default account. A second refresh follows once the
                // browser condition changes.
                this.txtGastosBancariosCuenta._Refresh();

                // Actualizamos la condición del browser de la cuenta de gastos bancarios, para que en la cuenta solo se pueda seleccionar cuentas de tipo gasto o cliente/deudor.
                if (!String.IsNullOrWhiteSpace(this._cGtosBanc) && this._cGtosBanc.Length > 1)
                    this.txtGastosBancariosCuenta._Browser_Condicion = " ( codigo like '" + this._cGtosBanc.Trim().Substring(0, 2) + "%'  OR codigo like '" + @global.EW_GLOBAL._GetVariable("wc_cliente").ToString().Trim().Substring(0, 3) + "%' OR codigo like '" + @global.EW_GLOBAL._GetVariable("wc_deudor").ToString().Trim().Substring(0, 3) + "%' ) ";

                // Example: a default of "6260001" limits the browser to codes like '62%', plus the
                // first three characters of the customer and debtor settings. The filter is
                // applied only when the default has at least two characters.
                this.txtGastosBancariosCuenta._Refresh();

                // Búsqueda cuenta nueva factura
                if (String.IsNullOrWhiteSpace(this._PrevisionCobro._ImpagoNuevaFacturaCuenta))
                    this._PrevisionCobro._ImpagoNuevaFacturaCuenta = this._PrevisionCobro._Banco;
                // The new-invoice account defaults to the forecast's own _Banco.
                this.txtNuevaFacturaCuenta._Refresh();

                // Actualizamos la condición del browser de la cuenta de nueva factura, para que en la cuenta solo se pueda seleccionar cuentas de tipo banco, proveedor o acreedor.             
                string lcWhereCuentaBancaria = functions.FUNCTIONS._Obtener_Cuentas_Bancarias();
                // The filter combines the bank-account clause with codes starting with the first
                // two characters of the supplier and creditor settings. When the clause is blank,
                // the browser keeps its previous condition.
                if (!String.IsNullOrWhiteSpace(lcWhereCuentaBancaria))
                {
                    this.txtNuevaFacturaCuenta._Browser_Condicion = " ( " + lcWhereCuentaBancaria + " OR codigo like '" +
                                                                    @global.EW_GLOBAL._GetVariable("wc_proveed").ToString().Trim().Substring(0, 2) + "%' OR codigo like '" +
                                                                    @global.EW_GLOBAL._GetVariable("wc_acreed").ToString().Trim().Substring(0, 2) + "%' ) ";
                }
                this.txtNuevaFacturaCuenta._Refresh();

                // Búsqueda IVA nueva factura
                if (String.IsNullOrWhiteSpace(this._PrevisionCobro._ImpagoNuevaFacturaTipoIva))
                    this._PrevisionCobro._ImpagoNuevaFacturaTipoIva = this._cIvagasdev;
                // Both VAT fields default to the same wc_ivagasdev setting.
                this.txtNuevaFacturaTipoIva._Refresh();

                // Búsqueda IVA repercutir gastos.
                if (String.IsNullOrWhiteSpace(this._PrevisionCobro._ImpagoRepercutirTipoIva))
                    this._PrevisionCobro._ImpagoRepercutirTipoIva = this._cIvagasdev;
                this.txtRepercutirTipoIva._Refresh();

                // The pass-on income account defaults to wc_repgasdev, and its browser is then
                // limited to that account's two-character group.
                if (String.IsNullOrWhiteSpace(this._PrevisionCobro._ImpagoRepercutirCuenta))
                    this._PrevisionCobro._ImpagoRepercutirCuenta = this._cRepgasdev;
                this.txtRepercutirCuenta._Refresh();

                // Actualizamos la condición del browser de la cuenta de repercusión de gastos, para que solo se puedan seleccionar cuentas del mismo grupo que la cuenta por defecto.
                if (!String.IsNullOrWhiteSpace(this._cRepgasdev) && this._cRepgasdev.Length > 1)
                    this.txtRepercutirCuenta._Browser_Condicion = "codigo like '" + this._cRepgasdev.Trim().Substring(0, 2) + "%' ";
                this.txtRepercutirCuenta._Refresh();
            }
        }

        /// <summary>
        /// Checks the values shown in the controls, not in the object, section by section in screen
        /// order. The first failing check sets _Error_Message and returns false. A section whose
        /// checkbox is unchecked is skipped entirely.
        /// </summary>
        public bool _Validar()
        {
            // Sección gastos bancarios
            if (this.ewchkGastosBancariosContabilizar.Checked == true)
            {
                // Only an amount of exactly zero is rejected here.
                if (this.txtGastosBancariosImporte.Value == 0.0M)
                {
                    this._Error_Message = "No se ha indicado importe en los gastos bancarios.";
                    return false;
                }

                if (String.IsNullOrWhiteSpace(this.txtGastosBancariosCuenta._Codigo))
                {
                    this._Error_Message = "No se ha indicado la cuenta en los gastos bancarios.";
                    return false;
                }

                // The charges may be in the company currency or in the forecast currency, but
                // nothing else. Example: with a company currency of EUR and a forecast in USD,
                // charges in GBP are rejected.
                if (this.ewGastosBancariosDivisa._Divisa != _lcMonedaEmpresa && this.ewGastosBancariosDivisa._Divisa != this._PrevisionCobro._Divisa)
                {
                    this._Error_Message = "No se puede realizar el impago en una divisa diferente a la divisa de la previsión o en una divisa diferente a la divisa base de la empresa.";
                    return false;
                }

                // A zero rate is rejected only for a foreign currency, since the company currency
                // needs no rate.
                if (this.ewGastosBancariosDivisa._Divisa != _lcMonedaEmpresa && this.ewGastosBancariosDivisa._Cambio == 0)
                {
                    this._Error_Message = "No se puede realizar el impago sin indicar el cambio.";
                    return false;
                }
            }

            // Sección nueva factura
            if (this.ewchkNuevaFacturaGenerar.Checked == true)
            {
                // When a new invoice is generated, it needs a number, an account and a VAT type.
                if (String.IsNullOrWhiteSpace(this.ewtxtNuevaFacturaNumero._Factura))
                {
                    this._Error_Message = "No se ha indicado el número de la factura.";
                    return false;
                }

                if (String.IsNullOrWhiteSpace(this.txtNuevaFacturaCuenta._Codigo))
                {
                    this._Error_Message = "No se ha indicado la cuenta para la nueva factura.";
                    return false;
                }

                if (String.IsNullOrWhiteSpace(this.txtNuevaFacturaTipoIva._Codigo))
                {
                    this._Error_Message = "No se ha indicado el tipo de IVA para la nueva factura.";
                    return false;
                }
            }

            // Sección repercutir gastos.
            if (this.ewchkRepercutirGastos.Checked == true)
            {
                // Passing on charges requires a non-zero amount. The VAT type and the account are
                // required only when a pass-on invoice is also generated.
                if (this.txtRepercutirImporte.Value == 0.0M)
                {
                    this._Error_Message = "No se ha indicado importe en los gastos repercutidos.";
                    return false;
                }

                if (this.ewchkRepercutirFacturaGenerar.Checked == true)
                {
                    if (String.IsNullOrWhiteSpace(this.txtRepercutirTipoIva._Codigo))
                    {
                        this._Error_Message = "No se ha indicado el tipo de IVA para los gastos repercutidos.";
                        return false;
                    }
                    else // Validamos cuentas criterio de caja del tipo de IVA.
                    {
                        // The VAT check reads the four cash-basis account properties from a
                        // TipoIVA given the selected code.
                        articulo.TipoIVA oTipoIVA = new articulo.TipoIVA();
                        oTipoIVA._Codigo = this.txtRepercutirTipoIva._Codigo;

                        // The cash-basis check applies only when both the global wl_recc setting
                        // and the forecast's _Recc are true.
                        if (Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_recc")) && this._PrevisionCobro._Recc)
                        {
                            if (String.IsNullOrWhiteSpace(oTipoIVA._Recsopcdev) || String.IsNullOrWhiteSpace(oTipoIVA._Recrepcdev) || String.IsNullOrWhiteSpace(oTipoIVA._Pendedsop) || String.IsNullOrWhiteSpace(oTipoIVA._Pendevrep))
                            {
                                this._Error_Message = "El tipo de IVA indicado, no tiene las cuentas contables del criterio de caja informadas correctamente.";
                                return false;
                            }
                        }
                    }

                    // The account is still required when the cash-basis check is skipped or
                    // passes.
                    if (String.IsNullOrWhiteSpace(this.txtRepercutirCuenta._Codigo))
                    {
                        this._Error_Message = "No se ha indicado la cuenta para los gastos repercutidos.";
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Binds a control property to a PrevisionCobro property the first time, or again when the
        /// business object has been replaced. Other calls just re-read the current value from the
        /// business object into the control. Each control
        /// here is bound to a single property, so DataBindings[0] is that same binding. Call this
        /// after changing the business object in code, or the control keeps showing the old value.
        /// </summary>
        protected void BindearControlPropiedadMante(System.Windows.Forms.Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            // Looks up the existing binding by the control property name, for example "Checked".
            Binding loBinding = toControl.DataBindings[tcPropiedadControl];
            // When the binding already points at this same object, the value is just re-read into
            // the control. The event handlers rely on this after they change a flag in code.
            if (loBinding != null && loBinding.DataSource == (object)this._PrevisionCobro)
                toControl.DataBindings[0].ReadValue();
            else
            {
                // A binding left from an earlier PrevisionCobro is removed before the new one is
                // added, so the control never holds two bindings for one property.
                if (loBinding != null)
                    toControl.DataBindings.Remove(loBinding);
                toControl.DataBindings.Add(tcPropiedadControl, this._PrevisionCobro, tcPropiedadNegocio, true);
            }
        }

        /// <summary>
        /// Applies the decimals of the newly chosen charges currency to the charges amount. This
        /// happens only for foreign-currency forecasts, since for company-currency forecasts
        /// _Binding hides the currency control.
        /// </summary>
        private void ewGastosBancariosDivisa__CambioMoneda(object sender, objetos.UserControls.DivisaEventArgs e)
        {
            // Actualizamos los decimales del importe.
            if (!String.IsNullOrEmpty(_PrevisionCobro._Divisa) && _PrevisionCobro._Divisa != _lcMonedaEmpresa)
            {
                ewbase.Divisa oDivisa = new ewbase.Divisa(e._Divisa);
                this.txtGastosBancariosImporte.DecimalPlaces = oDivisa._Decimales;
            }
        }

        #region EVENTOS

        /// <summary>
        /// Unchecking clears both dependent section flags on the object and re-reads them into
        /// their checkboxes. If a checkbox actually changes, its own CheckedChanged handler fires
        /// and clears the next level down. Checking fills the section defaults.
        /// </summary>
        private void ewchkGastosBancariosContabilizar_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ewchkGastosBancariosContabilizar.Checked)
            {
                // Al desmarcar contabilizar gastos bancarios, no se continúa al resto de apartados.
                this._PrevisionCobro._ImpagoNuevaFacturaGenerar = false;
                this.BindearControlPropiedadMante(this.ewchkNuevaFacturaGenerar, "Checked", "_ImpagoNuevaFacturaGenerar");

                this._PrevisionCobro._ImpagoRepercutirGastos = false;
                this.BindearControlPropiedadMante(this.ewchkRepercutirGastos, "Checked", "_ImpagoRepercutirGastos");
            }
            else
            {
                this._BindingValoresDefecto();
            }

            // Enabling and locking of fields happens only for linked forecasts. For other
            // forecasts, field states are left as they are.
            if (this._PrevisionCobro._Linkado)
            {
                this.txtGastosBancariosImporte._ReadOnly = !this.ewchkGastosBancariosContabilizar.Checked;
                this.txtGastosBancariosCuenta._ReadOnly = !this.ewchkGastosBancariosContabilizar.Checked;
                this.txtGastosBancariosFecha.Enabled = this.ewchkGastosBancariosContabilizar.Checked;
                this.ewGastosBancariosDivisa.Enabled = this.ewchkGastosBancariosContabilizar.Checked;
                this.ewchkNuevaFacturaGenerar.Enabled = this.ewchkGastosBancariosContabilizar.Checked;
                this.ewchkRepercutirGastos.Enabled = this.ewchkGastosBancariosContabilizar.Checked;

                // Si está linkado, habilitamos o deshabilitamos los apartados de nueva factura y repercutir gastos según sus checks.
                this.ewtxtNuevaFacturaNumero._ReadOnly = !this.ewchkNuevaFacturaGenerar.Checked;
                this.ewtxtNuevaFacturaNumero.Enabled = this.ewchkNuevaFacturaGenerar.Checked;
                this.txtNuevaFacturaCuenta._ReadOnly = !this.ewchkNuevaFacturaGenerar.Checked;
                this.txtNuevaFacturaTipoIva._ReadOnly = !this.ewchkNuevaFacturaGenerar.Checked;
                this.ewchkNuevaFacturaContabilizar.Enabled = this.ewchkNuevaFacturaGenerar.Checked;

                this.txtRepercutirImporte._ReadOnly = !this.ewchkRepercutirGastos.Checked;
                this.ewchkRepercutirFacturaGenerar.Enabled = this.ewchkRepercutirGastos.Checked;
                this.txtRepercutirTipoIva._ReadOnly = !this.ewchkRepercutirFacturaGenerar.Checked;
                this.txtRepercutirCuenta._ReadOnly = !this.ewchkRepercutirFacturaGenerar.Checked;
            }
        }

        /// <summary>
        /// Turning off the new invoice also turns off posting its payment, through the object and
        /// the binding.
        /// </summary>
        private void ewchkNuevaFacturaGenerar_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ewchkNuevaFacturaGenerar.Checked)
            {
                this._PrevisionCobro._ImpagoNuevaFacturaContabilizar = false;
                this.BindearControlPropiedadMante(this.ewchkNuevaFacturaContabilizar, "Checked", "_ImpagoNuevaFacturaContabilizar");
            }

            if (this._PrevisionCobro._Linkado)
            {
                // Si está linkado, habilitamos o deshabilitamos el apartado de nueva factura según el check.
                this.ewtxtNuevaFacturaNumero._ReadOnly = !this.ewchkNuevaFacturaGenerar.Checked;
                this.ewtxtNuevaFacturaNumero.Enabled = this.ewchkNuevaFacturaGenerar.Checked;
                this.txtNuevaFacturaCuenta._ReadOnly = !this.ewchkNuevaFacturaGenerar.Checked;
                this.txtNuevaFacturaTipoIva._ReadOnly = !this.ewchkNuevaFacturaGenerar.Checked;
                this.ewchkNuevaFacturaContabilizar.Enabled = this.ewchkNuevaFacturaGenerar.Checked;
            }
        }

        /// <summary>
        /// Turning off passing charges on also turns off the pass-on invoice, which in turn locks
        /// its VAT field when the forecast is linked.
        /// </summary>
        private void ewchkRepercutirGastos_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ewchkRepercutirGastos.Checked)
            {
                this._PrevisionCobro._ImpagoRepercutirFacturaGenerar = false;
                this.BindearControlPropiedadMante(this.ewchkRepercutirFacturaGenerar, "Checked", "_ImpagoRepercutirFacturaGenerar");
            }

            if (this._PrevisionCobro._Linkado)
            {
                // Si está linkado, habilitamos o deshabilitamos el apartado de repercutir gastos según el check.
                this.txtRepercutirImporte._ReadOnly = !this.ewchkRepercutirGastos.Checked;
                this.ewchkRepercutirFacturaGenerar.Enabled = this.ewchkRepercutirGastos.Checked;
                this.txtRepercutirTipoIva._ReadOnly = !this.ewchkRepercutirFacturaGenerar.Checked;
                this.txtRepercutirCuenta._ReadOnly = !this.ewchkRepercutirGastos.Checked;
            }
        }

        /// <summary>
        /// Only locks or unlocks the pass-on VAT type and account. It does not touch any flag on
        /// the object.
        /// </summary>
        private void ewchkRepercutirFacturaGenerar_CheckedChanged(object sender, EventArgs e)
        {
            if (this._PrevisionCobro._Linkado)
            {
                // Si está linkado, habilitamos o deshabilitamos los datos de la factura de repercusión según el check.
                this.txtRepercutirTipoIva._ReadOnly = !this.ewchkRepercutirFacturaGenerar.Checked;
                this.txtRepercutirCuenta._ReadOnly = !this.ewchkRepercutirFacturaGenerar.Checked;
            }
        }

        /// <summary>
        /// Runs only when the wl_factucom setting is on.
        /// </summary>
        private void ewtxtNuevaFacturaNumero_Leave(object sender, EventArgs e)
        {
            if (this._lFactucom)
            {
                string lcNuevaFactura = String.Empty;
                // The number is captured only when it came from the automatic counter and is not
                // blank.
                if (this.ewtxtNuevaFacturaNumero._ContadorAutomatico && !String.IsNullOrWhiteSpace(this.ewtxtNuevaFacturaNumero._Factura))
                {
                    lcNuevaFactura = this.ewtxtNuevaFacturaNumero._Factura;
                }

                // When the counter-issued number differs from the one stored on the forecast,
                // _Resta_Numero_Factura_Compra is called with the forecast's company and that
                // number.
                if (!String.IsNullOrWhiteSpace(lcNuevaFactura) && this._oPrevisionCobro._ImpagoNuevaFacturaNumero != lcNuevaFactura)
                {
                    contabilidad.CONTABILIDAD._Resta_Numero_Factura_Compra(this._oPrevisionCobro._Empresa, lcNuevaFactura);
                    lcNuevaFactura = String.Empty;
                }

                // A blank number leaves automatic counting switched off for the field.
                if (String.IsNullOrWhiteSpace(this.ewtxtNuevaFacturaNumero._Factura) && this.ewtxtNuevaFacturaNumero._ContadorAutomatico)
                {
                    this.ewtxtNuevaFacturaNumero._ContadorAutomatico = false;
                }
            }
        }

        #endregion EVENTOS

        #endregion FUNCIONES

        #region Code Generated by Windows Forms Designer

        /// <summary>
        /// Disposes the components container when present, then the base control and its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three title-and-body panel pairs stacked vertically: bank charges, new invoice,
        /// then passing charges on. Most inputs start read-only or disabled and are opened later by
        /// the checkbox handlers. All three account fields browse the CUENTAS table in the GESTION
        /// database.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrevisionCobroImpagos));
            this.ewPanelTituloGastosBancarios = new objetos.UserControls.ewPanelTitulo();
            this.ewpanelGastosBancarios = new objetos.ewpanel();
            this.ewGastosBancariosDivisa = new objetos.UserControls.DivisaDocumentos();
            this.ewchkGastosBancariosContabilizar = new objetos.ewcheckbox();
            this.ewlblGastosBancariosFecha = new objetos.ewlabel();
            this.txtGastosBancariosFecha = new objetos.ewdate();
            this.ewlblGastosBancariosImporte = new objetos.ewlabel();
            this.txtGastosBancariosImporte = new objetos.txtImporte();
            this.ewlblGastosBancariosCuenta = new objetos.ewlabel();
            this.txtGastosBancariosCuenta = new txtbox.UserControls.txtCuenta();
            this.ewPanelTituloNuevaFactura = new objetos.UserControls.ewPanelTitulo();
            this.ewpanelNuevaFactura = new objetos.ewpanel();
            this.ewtxtNuevaFacturaNumero = new contabilidad.txtNumfactCompraAsiento();
            this.ewchkNuevaFacturaGenerar = new objetos.ewcheckbox();
            this.ewlblNuevaFacturaNumero = new objetos.ewlabel();
            this.ewlblNuevaFacturaCuenta = new objetos.ewlabel();
            this.txtNuevaFacturaCuenta = new txtbox.UserControls.txtCuenta();
            this.ewlblNuevaFacturaTipoIVA = new objetos.ewlabel();
            this.txtNuevaFacturaTipoIva = new txtbox.UserControls.txtTipoIva();
            this.ewchkNuevaFacturaContabilizar = new objetos.ewcheckbox();
            this.ewPanelTituloRepercutirGastos = new objetos.UserControls.ewPanelTitulo();
            this.ewpanelRepercutirGastos = new objetos.ewpanel();
            this.ewlblRepercutirSimbolo = new objetos.ewlabel();
            this.ewchkRepercutirGastos = new objetos.ewcheckbox();
            this.ewlblRepercutirImporte = new objetos.ewlabel();
            this.txtRepercutirImporte = new objetos.txtImporte();
            this.ewchkRepercutirFacturaGenerar = new objetos.ewcheckbox();
            this.ewlblRepercutirTipoIVA = new objetos.ewlabel();
            this.txtRepercutirTipoIva = new txtbox.UserControls.txtTipoIva();
            this.ewlblRepercutirCuenta = new objetos.ewlabel();
            this.txtRepercutirCuenta = new txtbox.UserControls.txtCuenta();
            this.ewPanelTituloGastosBancarios.SuspendLayout();
            this.ewpanelGastosBancarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGastosBancariosImporte)).BeginInit();
            this.ewPanelTituloNuevaFactura.SuspendLayout();
            this.ewpanelNuevaFactura.SuspendLayout();
            this.ewPanelTituloRepercutirGastos.SuspendLayout();
            this.ewpanelRepercutirGastos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepercutirImporte)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTituloGastosBancarios
            // 
            this.ewPanelTituloGastosBancarios._Panel.AllowDrop = true;
            this.ewPanelTituloGastosBancarios._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGastosBancarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGastosBancarios._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ewPanelTituloGastosBancarios._Panel.Name = "_Panel";
            this.ewPanelTituloGastosBancarios._Panel.Size = new System.Drawing.Size(700, 20);
            this.ewPanelTituloGastosBancarios._Panel.TabIndex = 1;
            this.ewPanelTituloGastosBancarios._Titulo = "Gastos bancarios";
            this.ewPanelTituloGastosBancarios.AllowDrop = true;
            this.ewPanelTituloGastosBancarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGastosBancarios.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGastosBancarios.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGastosBancarios.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelTituloGastosBancarios.Name = "ewPanelTituloGastosBancarios";
            this.ewPanelTituloGastosBancarios.Size = new System.Drawing.Size(700, 20);
            this.ewPanelTituloGastosBancarios.TabIndex = 0;
            // 
            // ewpanelGastosBancarios
            // 
            this.ewpanelGastosBancarios.Controls.Add(this.ewGastosBancariosDivisa);
            this.ewpanelGastosBancarios.Controls.Add(this.ewchkGastosBancariosContabilizar);
            this.ewpanelGastosBancarios.Controls.Add(this.ewlblGastosBancariosFecha);
            this.ewpanelGastosBancarios.Controls.Add(this.txtGastosBancariosFecha);
            this.ewpanelGastosBancarios.Controls.Add(this.ewlblGastosBancariosImporte);
            this.ewpanelGastosBancarios.Controls.Add(this.txtGastosBancariosImporte);
            this.ewpanelGastosBancarios.Controls.Add(this.ewlblGastosBancariosCuenta);
            this.ewpanelGastosBancarios.Controls.Add(this.txtGastosBancariosCuenta);
            this.ewpanelGastosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGastosBancarios.Location = new System.Drawing.Point(0, 22);
            this.ewpanelGastosBancarios.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewpanelGastosBancarios.Name = "ewpanelGastosBancarios";
            this.ewpanelGastosBancarios.Size = new System.Drawing.Size(700, 116);
            this.ewpanelGastosBancarios.TabIndex = 1;
            // 
            // ewGastosBancariosDivisa
            // 
            this.ewGastosBancariosDivisa._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this.ewGastosBancariosDivisa._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this.ewGastosBancariosDivisa._Browser_Condicion = "";
            this.ewGastosBancariosDivisa._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ewGastosBancariosDivisa._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ewGastosBancariosDivisa._Divisa = "";
            this.ewGastosBancariosDivisa._Documento = null;
            this.ewGastosBancariosDivisa._Fecha = new System.DateTime(2017, 10, 24, 0, 0, 0, 0);
            this.ewGastosBancariosDivisa._Mensaje_Info_Cambio = "";
            this.ewGastosBancariosDivisa._ReadOnly = false;
            this.ewGastosBancariosDivisa._ReadOnlybtCotiza = false;
            this.ewGastosBancariosDivisa._ReadOnlyoCmbDivisa = false;
            this.ewGastosBancariosDivisa._ReadOnlyoNudCotiza = false;
            this.ewGastosBancariosDivisa._TipoCambio = ewbase.eTipoCambio.Indeterminado;
            this.ewGastosBancariosDivisa._TooltipCambio = "";
            this.ewGastosBancariosDivisa.Enabled = false;
            this.ewGastosBancariosDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGastosBancariosDivisa.Location = new System.Drawing.Point(290, 56);
            this.ewGastosBancariosDivisa.Name = "ewGastosBancariosDivisa";
            this.ewGastosBancariosDivisa.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewGastosBancariosDivisa.Size = new System.Drawing.Size(285, 31);
            this.ewGastosBancariosDivisa.TabIndex = 5;
            this.ewGastosBancariosDivisa._CambioMoneda += new objetos.UserControls.DivisaDocumentos._CambioMoneda_Handler(this.ewGastosBancariosDivisa__CambioMoneda);
            // 
            // ewchkGastosBancariosContabilizar
            // 
            this.ewchkGastosBancariosContabilizar._GuardarEnSettings = false;
            this.ewchkGastosBancariosContabilizar._OpcionConfiguracion = "";
            this.ewchkGastosBancariosContabilizar.AutoSize = true;
            this.ewchkGastosBancariosContabilizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkGastosBancariosContabilizar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkGastosBancariosContabilizar.Location = new System.Drawing.Point(145, 4);
            this.ewchkGastosBancariosContabilizar.Name = "ewchkGastosBancariosContabilizar";
            this.ewchkGastosBancariosContabilizar.Size = new System.Drawing.Size(139, 21);
            this.ewchkGastosBancariosContabilizar.TabIndex = 0;
            this.ewchkGastosBancariosContabilizar.Text = "Contabilizar gastos";
            this.ewchkGastosBancariosContabilizar.UseVisualStyleBackColor = true;
            this.ewchkGastosBancariosContabilizar.CheckedChanged += new System.EventHandler(this.ewchkGastosBancariosContabilizar_CheckedChanged);
            // 
            // ewlblGastosBancariosFecha
            // 
            this.ewlblGastosBancariosFecha.AutoSize = true;
            this.ewlblGastosBancariosFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGastosBancariosFecha.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblGastosBancariosFecha.Location = new System.Drawing.Point(24, 32);
            this.ewlblGastosBancariosFecha.Name = "ewlblGastosBancariosFecha";
            this.ewlblGastosBancariosFecha.Size = new System.Drawing.Size(44, 17);
            this.ewlblGastosBancariosFecha.TabIndex = 1;
            this.ewlblGastosBancariosFecha.Text = "Fecha:";
            // 
            // txtGastosBancariosFecha
            // 
            this.txtGastosBancariosFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtGastosBancariosFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtGastosBancariosFecha._Intervalo_Ejercicio = false;
            this.txtGastosBancariosFecha.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtGastosBancariosFecha.Checked = false;
            this.txtGastosBancariosFecha.Enabled = false;
            this.txtGastosBancariosFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGastosBancariosFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtGastosBancariosFecha.Location = new System.Drawing.Point(144, 28);
            this.txtGastosBancariosFecha.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtGastosBancariosFecha.Name = "txtGastosBancariosFecha";
            this.txtGastosBancariosFecha.Size = new System.Drawing.Size(138, 24);
            this.txtGastosBancariosFecha.TabIndex = 2;
            // 
            // ewlblGastosBancariosImporte
            // 
            this.ewlblGastosBancariosImporte.AutoSize = true;
            this.ewlblGastosBancariosImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGastosBancariosImporte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblGastosBancariosImporte.Location = new System.Drawing.Point(24, 61);
            this.ewlblGastosBancariosImporte.Name = "ewlblGastosBancariosImporte";
            this.ewlblGastosBancariosImporte.Size = new System.Drawing.Size(57, 17);
            this.ewlblGastosBancariosImporte.TabIndex = 3;
            this.ewlblGastosBancariosImporte.Text = "Importe:";
            // 
            // txtGastosBancariosImporte
            // 
            this.txtGastosBancariosImporte._Divisa = "";
            this.txtGastosBancariosImporte._ReadOnly = true;
            this.txtGastosBancariosImporte._SelectOnEntry = false;
            this.txtGastosBancariosImporte._Tooltip = "";
            this.txtGastosBancariosImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtGastosBancariosImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGastosBancariosImporte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtGastosBancariosImporte.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtGastosBancariosImporte.Location = new System.Drawing.Point(144, 58);
            this.txtGastosBancariosImporte.Name = "txtGastosBancariosImporte";
            this.txtGastosBancariosImporte.ReadOnly = true;
            this.txtGastosBancariosImporte.Size = new System.Drawing.Size(140, 24);
            this.txtGastosBancariosImporte.TabIndex = 4;
            this.txtGastosBancariosImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtGastosBancariosImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblGastosBancariosCuenta
            // 
            this.ewlblGastosBancariosCuenta.AutoSize = true;
            this.ewlblGastosBancariosCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGastosBancariosCuenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblGastosBancariosCuenta.Location = new System.Drawing.Point(24, 89);
            this.ewlblGastosBancariosCuenta.Name = "ewlblGastosBancariosCuenta";
            this.ewlblGastosBancariosCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblGastosBancariosCuenta.TabIndex = 6;
            this.ewlblGastosBancariosCuenta.Text = "Cuenta:";
            // 
            // txtGastosBancariosCuenta
            // 
            this.txtGastosBancariosCuenta._Alto_Despleg_Combo = 106;
            this.txtGastosBancariosCuenta._Ancho_Despleg_Combo = 197;
            this.txtGastosBancariosCuenta._Autoload_Mante_FirstValue = false;
            this.txtGastosBancariosCuenta._Browser_Campo_Predet = "NOMBRE";
            this.txtGastosBancariosCuenta._Browser_Campos = "CODIGO,NOMBRE";
            this.txtGastosBancariosCuenta._Browser_Clave = "CODIGO";
            this.txtGastosBancariosCuenta._Browser_Database = "GESTION";
            this.txtGastosBancariosCuenta._Browser_Tabla = "CUENTAS";
            this.txtGastosBancariosCuenta._Browser_Titulo = "Listado de cuentas";
            this.txtGastosBancariosCuenta._Browser_Titulos_Campos = "Código,Nombre";
            this.txtGastosBancariosCuenta._CaracterAncho = ((char)(32));
            this.txtGastosBancariosCuenta._Clave = "CODIGO";
            this.txtGastosBancariosCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGastosBancariosCuenta._Database = "GESTION";
            this.txtGastosBancariosCuenta._Expandir = true;
            this.txtGastosBancariosCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGastosBancariosCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGastosBancariosCuenta._ListaTodosCodigos")));
            this.txtGastosBancariosCuenta._Mante = "CUENTAS";
            this.txtGastosBancariosCuenta._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtGastosBancariosCuenta._Mostrar_Mensaje = true;
            this.txtGastosBancariosCuenta._Nombre = "NOMBRE";
            this.txtGastosBancariosCuenta._ReadOnly = true;
            this.txtGastosBancariosCuenta._Relleno = '0';
            this.txtGastosBancariosCuenta._Tabla = "CUENTAS";
            this.txtGastosBancariosCuenta._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGastosBancariosCuenta._Valor_Vacio = true;
            this.txtGastosBancariosCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGastosBancariosCuenta.Location = new System.Drawing.Point(145, 86);
            this.txtGastosBancariosCuenta.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtGastosBancariosCuenta.Name = "txtGastosBancariosCuenta";
            this.txtGastosBancariosCuenta.Size = new System.Drawing.Size(521, 25);
            this.txtGastosBancariosCuenta.TabIndex = 7;
            // 
            // ewPanelTituloNuevaFactura
            // 
            this.ewPanelTituloNuevaFactura._Panel.AllowDrop = true;
            this.ewPanelTituloNuevaFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloNuevaFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloNuevaFactura._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ewPanelTituloNuevaFactura._Panel.Name = "_Panel";
            this.ewPanelTituloNuevaFactura._Panel.Size = new System.Drawing.Size(700, 20);
            this.ewPanelTituloNuevaFactura._Panel.TabIndex = 1;
            this.ewPanelTituloNuevaFactura._Titulo = "Nueva factura";
            this.ewPanelTituloNuevaFactura.AllowDrop = true;
            this.ewPanelTituloNuevaFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloNuevaFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloNuevaFactura.Location = new System.Drawing.Point(0, 140);
            this.ewPanelTituloNuevaFactura.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelTituloNuevaFactura.Name = "ewPanelTituloNuevaFactura";
            this.ewPanelTituloNuevaFactura.Size = new System.Drawing.Size(700, 20);
            this.ewPanelTituloNuevaFactura.TabIndex = 2;
            // 
            // ewpanelNuevaFactura
            // 
            this.ewpanelNuevaFactura.Controls.Add(this.ewtxtNuevaFacturaNumero);
            this.ewpanelNuevaFactura.Controls.Add(this.ewchkNuevaFacturaGenerar);
            this.ewpanelNuevaFactura.Controls.Add(this.ewlblNuevaFacturaNumero);
            this.ewpanelNuevaFactura.Controls.Add(this.ewlblNuevaFacturaCuenta);
            this.ewpanelNuevaFactura.Controls.Add(this.txtNuevaFacturaCuenta);
            this.ewpanelNuevaFactura.Controls.Add(this.ewlblNuevaFacturaTipoIVA);
            this.ewpanelNuevaFactura.Controls.Add(this.txtNuevaFacturaTipoIva);
            this.ewpanelNuevaFactura.Controls.Add(this.ewchkNuevaFacturaContabilizar);
            this.ewpanelNuevaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNuevaFactura.Location = new System.Drawing.Point(0, 162);
            this.ewpanelNuevaFactura.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewpanelNuevaFactura.Name = "ewpanelNuevaFactura";
            this.ewpanelNuevaFactura.Size = new System.Drawing.Size(700, 143);
            this.ewpanelNuevaFactura.TabIndex = 3;
            // 
            // ewtxtNuevaFacturaNumero
            // 
            this.ewtxtNuevaFacturaNumero._Documento = null;
            this.ewtxtNuevaFacturaNumero._Factura = "";
            this.ewtxtNuevaFacturaNumero._ReadOnly = true;
            this.ewtxtNuevaFacturaNumero._txtNumero = null;
            this.ewtxtNuevaFacturaNumero.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNuevaFacturaNumero.Location = new System.Drawing.Point(149, 27);
            this.ewtxtNuevaFacturaNumero.MinimumSize = new System.Drawing.Size(0, 28);
            this.ewtxtNuevaFacturaNumero.Name = "ewtxtNuevaFacturaNumero";
            this.ewtxtNuevaFacturaNumero.Size = new System.Drawing.Size(153, 28);
            this.ewtxtNuevaFacturaNumero.TabIndex = 2;
            this.ewtxtNuevaFacturaNumero.Leave += new System.EventHandler(this.ewtxtNuevaFacturaNumero_Leave);
            // 
            // ewchkNuevaFacturaGenerar
            // 
            this.ewchkNuevaFacturaGenerar._GuardarEnSettings = false;
            this.ewchkNuevaFacturaGenerar._OpcionConfiguracion = "";
            this.ewchkNuevaFacturaGenerar.AutoSize = true;
            this.ewchkNuevaFacturaGenerar.Enabled = false;
            this.ewchkNuevaFacturaGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkNuevaFacturaGenerar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkNuevaFacturaGenerar.Location = new System.Drawing.Point(150, 4);
            this.ewchkNuevaFacturaGenerar.Name = "ewchkNuevaFacturaGenerar";
            this.ewchkNuevaFacturaGenerar.Size = new System.Drawing.Size(285, 21);
            this.ewchkNuevaFacturaGenerar.TabIndex = 0;
            this.ewchkNuevaFacturaGenerar.Text = "Generar nueva factura por gastos bancarios";
            this.ewchkNuevaFacturaGenerar.UseVisualStyleBackColor = true;
            this.ewchkNuevaFacturaGenerar.CheckedChanged += new System.EventHandler(this.ewchkNuevaFacturaGenerar_CheckedChanged);
            // 
            // ewlblNuevaFacturaNumero
            // 
            this.ewlblNuevaFacturaNumero.AutoSize = true;
            this.ewlblNuevaFacturaNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNuevaFacturaNumero.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblNuevaFacturaNumero.Location = new System.Drawing.Point(22, 31);
            this.ewlblNuevaFacturaNumero.Name = "ewlblNuevaFacturaNumero";
            this.ewlblNuevaFacturaNumero.Size = new System.Drawing.Size(105, 17);
            this.ewlblNuevaFacturaNumero.TabIndex = 1;
            this.ewlblNuevaFacturaNumero.Text = "Número Factura:";
            // 
            // ewlblNuevaFacturaCuenta
            // 
            this.ewlblNuevaFacturaCuenta.AutoSize = true;
            this.ewlblNuevaFacturaCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNuevaFacturaCuenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblNuevaFacturaCuenta.Location = new System.Drawing.Point(21, 62);
            this.ewlblNuevaFacturaCuenta.Name = "ewlblNuevaFacturaCuenta";
            this.ewlblNuevaFacturaCuenta.Size = new System.Drawing.Size(91, 17);
            this.ewlblNuevaFacturaCuenta.TabIndex = 3;
            this.ewlblNuevaFacturaCuenta.Text = "Cuenta banco:";
            // 
            // txtNuevaFacturaCuenta
            // 
            this.txtNuevaFacturaCuenta._Alto_Despleg_Combo = 106;
            this.txtNuevaFacturaCuenta._Ancho_Despleg_Combo = 197;
            this.txtNuevaFacturaCuenta._Autoload_Mante_FirstValue = false;
            this.txtNuevaFacturaCuenta._Browser_Campo_Predet = "NOMBRE";
            this.txtNuevaFacturaCuenta._Browser_Campos = "CODIGO,NOMBRE";
            this.txtNuevaFacturaCuenta._Browser_Clave = "CODIGO";
            this.txtNuevaFacturaCuenta._Browser_Database = "GESTION";
            this.txtNuevaFacturaCuenta._Browser_Tabla = "CUENTAS";
            this.txtNuevaFacturaCuenta._Browser_Titulo = "Listado de cuentas";
            this.txtNuevaFacturaCuenta._Browser_Titulos_Campos = "Código,Nombre";
            this.txtNuevaFacturaCuenta._CaracterAncho = ((char)(32));
            this.txtNuevaFacturaCuenta._Clave = "CODIGO";
            this.txtNuevaFacturaCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtNuevaFacturaCuenta._Database = "GESTION";
            this.txtNuevaFacturaCuenta._Expandir = true;
            this.txtNuevaFacturaCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNuevaFacturaCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNuevaFacturaCuenta._ListaTodosCodigos")));
            this.txtNuevaFacturaCuenta._Mante = "CUENTAS";
            this.txtNuevaFacturaCuenta._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtNuevaFacturaCuenta._Mostrar_Mensaje = true;
            this.txtNuevaFacturaCuenta._Nombre = "NOMBRE";
            this.txtNuevaFacturaCuenta._ReadOnly = true;
            this.txtNuevaFacturaCuenta._Relleno = '0';
            this.txtNuevaFacturaCuenta._Tabla = "CUENTAS";
            this.txtNuevaFacturaCuenta._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtNuevaFacturaCuenta._Valor_Vacio = true;
            this.txtNuevaFacturaCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNuevaFacturaCuenta.Location = new System.Drawing.Point(150, 60);
            this.txtNuevaFacturaCuenta.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtNuevaFacturaCuenta.Name = "txtNuevaFacturaCuenta";
            this.txtNuevaFacturaCuenta.Size = new System.Drawing.Size(521, 25);
            this.txtNuevaFacturaCuenta.TabIndex = 4;
            // 
            // ewlblNuevaFacturaTipoIVA
            // 
            this.ewlblNuevaFacturaTipoIVA.AutoSize = true;
            this.ewlblNuevaFacturaTipoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNuevaFacturaTipoIVA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblNuevaFacturaTipoIVA.Location = new System.Drawing.Point(22, 92);
            this.ewlblNuevaFacturaTipoIVA.Name = "ewlblNuevaFacturaTipoIVA";
            this.ewlblNuevaFacturaTipoIVA.Size = new System.Drawing.Size(79, 17);
            this.ewlblNuevaFacturaTipoIVA.TabIndex = 5;
            this.ewlblNuevaFacturaTipoIVA.Text = "Tipo de IVA:";
            // 
            // txtNuevaFacturaTipoIva
            // 
            this.txtNuevaFacturaTipoIva._Alto_Despleg_Combo = 106;
            this.txtNuevaFacturaTipoIva._Ancho_Despleg_Combo = 197;
            this.txtNuevaFacturaTipoIva._Autoload_Mante_FirstValue = false;
            this.txtNuevaFacturaTipoIva._CaracterAncho = ((char)(32));
            this.txtNuevaFacturaTipoIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtNuevaFacturaTipoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNuevaFacturaTipoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNuevaFacturaTipoIva._ListaTodosCodigos")));
            this.txtNuevaFacturaTipoIva._Mostrar_Mensaje = true;
            this.txtNuevaFacturaTipoIva._ReadOnly = true;
            this.txtNuevaFacturaTipoIva._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtNuevaFacturaTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNuevaFacturaTipoIva.Location = new System.Drawing.Point(150, 88);
            this.txtNuevaFacturaTipoIva.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtNuevaFacturaTipoIva.Name = "txtNuevaFacturaTipoIva";
            this.txtNuevaFacturaTipoIva.Size = new System.Drawing.Size(521, 25);
            this.txtNuevaFacturaTipoIva.TabIndex = 6;
            // 
            // ewchkNuevaFacturaContabilizar
            // 
            this.ewchkNuevaFacturaContabilizar._GuardarEnSettings = false;
            this.ewchkNuevaFacturaContabilizar._OpcionConfiguracion = "";
            this.ewchkNuevaFacturaContabilizar.AutoSize = true;
            this.ewchkNuevaFacturaContabilizar.Enabled = false;
            this.ewchkNuevaFacturaContabilizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkNuevaFacturaContabilizar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkNuevaFacturaContabilizar.Location = new System.Drawing.Point(150, 117);
            this.ewchkNuevaFacturaContabilizar.Name = "ewchkNuevaFacturaContabilizar";
            this.ewchkNuevaFacturaContabilizar.Size = new System.Drawing.Size(275, 21);
            this.ewchkNuevaFacturaContabilizar.TabIndex = 7;
            this.ewchkNuevaFacturaContabilizar.Text = "Contabilizar pago de los gastos bancarios";
            this.ewchkNuevaFacturaContabilizar.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloRepercutirGastos
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloRepercutirGastos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRepercutirGastos._Panel.Name = "_Panel";
            this.ewPanelTituloRepercutirGastos._Panel.Size = new System.Drawing.Size(620, 163);
            this.ewPanelTituloRepercutirGastos._Panel.TabIndex = 1;
            this.ewPanelTituloRepercutirGastos._Titulo = "Repercutir gastos";
            this.ewPanelTituloRepercutirGastos.AllowDrop = true;
            this.ewPanelTituloRepercutirGastos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRepercutirGastos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRepercutirGastos.Location = new System.Drawing.Point(0, 307);
            this.ewPanelTituloRepercutirGastos.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelTituloRepercutirGastos.Name = "ewPanelTituloRepercutirGastos";
            this.ewPanelTituloRepercutirGastos.Size = new System.Drawing.Size(700, 20);
            this.ewPanelTituloRepercutirGastos.TabIndex = 4;
            // 
            // ewpanelRepercutirGastos
            // 
            this.ewpanelRepercutirGastos.Controls.Add(this.ewlblRepercutirSimbolo);
            this.ewpanelRepercutirGastos.Controls.Add(this.ewchkRepercutirGastos);
            this.ewpanelRepercutirGastos.Controls.Add(this.ewlblRepercutirImporte);
            this.ewpanelRepercutirGastos.Controls.Add(this.txtRepercutirImporte);
            this.ewpanelRepercutirGastos.Controls.Add(this.ewchkRepercutirFacturaGenerar);
            this.ewpanelRepercutirGastos.Controls.Add(this.ewlblRepercutirTipoIVA);
            this.ewpanelRepercutirGastos.Controls.Add(this.txtRepercutirTipoIva);
            this.ewpanelRepercutirGastos.Controls.Add(this.ewlblRepercutirCuenta);
            this.ewpanelRepercutirGastos.Controls.Add(this.txtRepercutirCuenta);
            this.ewpanelRepercutirGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRepercutirGastos.Location = new System.Drawing.Point(0, 329);
            this.ewpanelRepercutirGastos.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewpanelRepercutirGastos.Name = "ewpanelRepercutirGastos";
            this.ewpanelRepercutirGastos.Size = new System.Drawing.Size(700, 139);
            this.ewpanelRepercutirGastos.TabIndex = 5;
            // 
            // ewlblRepercutirSimbolo
            // 
            this.ewlblRepercutirSimbolo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRepercutirSimbolo.Location = new System.Drawing.Point(298, 26);
            this.ewlblRepercutirSimbolo.Name = "ewlblRepercutirSimbolo";
            this.ewlblRepercutirSimbolo.Size = new System.Drawing.Size(28, 21);
            this.ewlblRepercutirSimbolo.TabIndex = 3;
            this.ewlblRepercutirSimbolo.Text = "€";
            this.ewlblRepercutirSimbolo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewchkRepercutirGastos
            // 
            this.ewchkRepercutirGastos._GuardarEnSettings = false;
            this.ewchkRepercutirGastos._OpcionConfiguracion = "";
            this.ewchkRepercutirGastos.AutoSize = true;
            this.ewchkRepercutirGastos.Enabled = false;
            this.ewchkRepercutirGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkRepercutirGastos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkRepercutirGastos.Location = new System.Drawing.Point(150, 4);
            this.ewchkRepercutirGastos.Name = "ewchkRepercutirGastos";
            this.ewchkRepercutirGastos.Size = new System.Drawing.Size(271, 21);
            this.ewchkRepercutirGastos.TabIndex = 0;
            this.ewchkRepercutirGastos.Text = "Repercutir gastos de devolución al cliente";
            this.ewchkRepercutirGastos.UseVisualStyleBackColor = true;
            this.ewchkRepercutirGastos.CheckedChanged += new System.EventHandler(this.ewchkRepercutirGastos_CheckedChanged);
            // 
            // ewlblRepercutirImporte
            // 
            this.ewlblRepercutirImporte.AutoSize = true;
            this.ewlblRepercutirImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRepercutirImporte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblRepercutirImporte.Location = new System.Drawing.Point(23, 28);
            this.ewlblRepercutirImporte.Name = "ewlblRepercutirImporte";
            this.ewlblRepercutirImporte.Size = new System.Drawing.Size(57, 17);
            this.ewlblRepercutirImporte.TabIndex = 1;
            this.ewlblRepercutirImporte.Text = "Importe:";
            // 
            // txtRepercutirImporte
            // 
            this.txtRepercutirImporte._Divisa = "";
            this.txtRepercutirImporte._ReadOnly = true;
            this.txtRepercutirImporte._SelectOnEntry = false;
            this.txtRepercutirImporte._Tooltip = "";
            this.txtRepercutirImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtRepercutirImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRepercutirImporte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRepercutirImporte.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRepercutirImporte.Location = new System.Drawing.Point(150, 25);
            this.txtRepercutirImporte.Name = "txtRepercutirImporte";
            this.txtRepercutirImporte.ReadOnly = true;
            this.txtRepercutirImporte.Size = new System.Drawing.Size(140, 24);
            this.txtRepercutirImporte.TabIndex = 2;
            this.txtRepercutirImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRepercutirImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewchkRepercutirFacturaGenerar
            // 
            this.ewchkRepercutirFacturaGenerar._GuardarEnSettings = false;
            this.ewchkRepercutirFacturaGenerar._OpcionConfiguracion = "";
            this.ewchkRepercutirFacturaGenerar.AutoSize = true;
            this.ewchkRepercutirFacturaGenerar.Enabled = false;
            this.ewchkRepercutirFacturaGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkRepercutirFacturaGenerar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkRepercutirFacturaGenerar.Location = new System.Drawing.Point(150, 52);
            this.ewchkRepercutirFacturaGenerar.Name = "ewchkRepercutirFacturaGenerar";
            this.ewchkRepercutirFacturaGenerar.Size = new System.Drawing.Size(443, 21);
            this.ewchkRepercutirFacturaGenerar.TabIndex = 4;
            this.ewchkRepercutirFacturaGenerar.Text = "Generar factura por ingresos por repercusión de gastos de devolución";
            this.ewchkRepercutirFacturaGenerar.UseVisualStyleBackColor = true;
            this.ewchkRepercutirFacturaGenerar.CheckedChanged += new System.EventHandler(this.ewchkRepercutirFacturaGenerar_CheckedChanged);
            // 
            // ewlblRepercutirTipoIVA
            // 
            this.ewlblRepercutirTipoIVA.AutoSize = true;
            this.ewlblRepercutirTipoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRepercutirTipoIVA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblRepercutirTipoIVA.Location = new System.Drawing.Point(23, 81);
            this.ewlblRepercutirTipoIVA.Name = "ewlblRepercutirTipoIVA";
            this.ewlblRepercutirTipoIVA.Size = new System.Drawing.Size(79, 17);
            this.ewlblRepercutirTipoIVA.TabIndex = 5;
            this.ewlblRepercutirTipoIVA.Text = "Tipo de IVA:";
            // 
            // txtRepercutirTipoIva
            // 
            this.txtRepercutirTipoIva._Alto_Despleg_Combo = 106;
            this.txtRepercutirTipoIva._Ancho_Despleg_Combo = 197;
            this.txtRepercutirTipoIva._Autoload_Mante_FirstValue = false;
            this.txtRepercutirTipoIva._CaracterAncho = ((char)(32));
            this.txtRepercutirTipoIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtRepercutirTipoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRepercutirTipoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtRepercutirTipoIva._ListaTodosCodigos")));
            this.txtRepercutirTipoIva._Mostrar_Mensaje = true;
            this.txtRepercutirTipoIva._ReadOnly = true;
            this.txtRepercutirTipoIva._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtRepercutirTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRepercutirTipoIva.Location = new System.Drawing.Point(150, 77);
            this.txtRepercutirTipoIva.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtRepercutirTipoIva.Name = "txtRepercutirTipoIva";
            this.txtRepercutirTipoIva.Size = new System.Drawing.Size(521, 25);
            this.txtRepercutirTipoIva.TabIndex = 6;
            // 
            // ewlblRepercutirCuenta
            // 
            this.ewlblRepercutirCuenta.AutoSize = true;
            this.ewlblRepercutirCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRepercutirCuenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblRepercutirCuenta.Location = new System.Drawing.Point(23, 111);
            this.ewlblRepercutirCuenta.Name = "ewlblRepercutirCuenta";
            this.ewlblRepercutirCuenta.Size = new System.Drawing.Size(99, 17);
            this.ewlblRepercutirCuenta.TabIndex = 7;
            this.ewlblRepercutirCuenta.Text = "Cuenta ingreso:";
            // 
            // txtRepercutirCuenta
            // 
            this.txtRepercutirCuenta._Alto_Despleg_Combo = 106;
            this.txtRepercutirCuenta._Ancho_Despleg_Combo = 197;
            this.txtRepercutirCuenta._Autoload_Mante_FirstValue = false;
            this.txtRepercutirCuenta._Browser_Campo_Predet = "NOMBRE";
            this.txtRepercutirCuenta._Browser_Campos = "CODIGO,NOMBRE";
            this.txtRepercutirCuenta._Browser_Clave = "CODIGO";
            this.txtRepercutirCuenta._Browser_Database = "GESTION";
            this.txtRepercutirCuenta._Browser_Tabla = "CUENTAS";
            this.txtRepercutirCuenta._Browser_Titulo = "Listado de cuentas";
            this.txtRepercutirCuenta._Browser_Titulos_Campos = "Código,Nombre";
            this.txtRepercutirCuenta._CaracterAncho = ((char)(32));
            this.txtRepercutirCuenta._Clave = "CODIGO";
            this.txtRepercutirCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtRepercutirCuenta._Database = "GESTION";
            this.txtRepercutirCuenta._Expandir = true;
            this.txtRepercutirCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRepercutirCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtRepercutirCuenta._ListaTodosCodigos")));
            this.txtRepercutirCuenta._Mante = "CUENTAS";
            this.txtRepercutirCuenta._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtRepercutirCuenta._Mostrar_Mensaje = true;
            this.txtRepercutirCuenta._Nombre = "NOMBRE";
            this.txtRepercutirCuenta._ReadOnly = true;
            this.txtRepercutirCuenta._Relleno = '0';
            this.txtRepercutirCuenta._Tabla = "CUENTAS";
            this.txtRepercutirCuenta._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtRepercutirCuenta._Valor_Vacio = true;
            this.txtRepercutirCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRepercutirCuenta.Location = new System.Drawing.Point(150, 107);
            this.txtRepercutirCuenta.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtRepercutirCuenta.Name = "txtRepercutirCuenta";
            this.txtRepercutirCuenta.Size = new System.Drawing.Size(521, 25);
            this.txtRepercutirCuenta.TabIndex = 8;
            // 
            // PrevisionCobroImpagos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelTituloGastosBancarios);
            this.Controls.Add(this.ewpanelGastosBancarios);
            this.Controls.Add(this.ewPanelTituloNuevaFactura);
            this.Controls.Add(this.ewpanelNuevaFactura);
            this.Controls.Add(this.ewPanelTituloRepercutirGastos);
            this.Controls.Add(this.ewpanelRepercutirGastos);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PrevisionCobroImpagos";
            this.Size = new System.Drawing.Size(700, 468);
            this.ewPanelTituloGastosBancarios.ResumeLayout(false);
            this.ewpanelGastosBancarios.ResumeLayout(false);
            this.ewpanelGastosBancarios.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGastosBancariosImporte)).EndInit();
            this.ewPanelTituloNuevaFactura.ResumeLayout(false);
            this.ewpanelNuevaFactura.ResumeLayout(false);
            this.ewpanelNuevaFactura.PerformLayout();
            this.ewPanelTituloRepercutirGastos.ResumeLayout(false);
            this.ewpanelRepercutirGastos.ResumeLayout(false);
            this.ewpanelRepercutirGastos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepercutirImporte)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private objetos.UserControls.ewPanelTitulo ewPanelTituloGastosBancarios;
        private objetos.ewpanel ewpanelGastosBancarios;
        private objetos.ewcheckbox ewchkGastosBancariosContabilizar;

        private objetos.ewlabel ewlblGastosBancariosCuenta;
        private objetos.txtImporte txtGastosBancariosImporte;
        private objetos.ewlabel ewlblGastosBancariosImporte;
        private txtbox.UserControls.txtCuenta txtGastosBancariosCuenta;

        private objetos.UserControls.ewPanelTitulo ewPanelTituloNuevaFactura;
        private objetos.ewpanel ewpanelNuevaFactura;
        private txtbox.UserControls.txtTipoIva txtNuevaFacturaTipoIva;
        private objetos.ewcheckbox ewchkNuevaFacturaContabilizar;
        private objetos.ewlabel ewlblNuevaFacturaTipoIVA;
        private objetos.ewlabel ewlblNuevaFacturaNumero;
        private objetos.ewlabel ewlblNuevaFacturaCuenta;
        private txtbox.UserControls.txtCuenta txtNuevaFacturaCuenta;
        private objetos.ewcheckbox ewchkNuevaFacturaGenerar;

        private objetos.UserControls.ewPanelTitulo ewPanelTituloRepercutirGastos;
        private txtbox.UserControls.txtTipoIva txtRepercutirTipoIva;
        private objetos.ewpanel ewpanelRepercutirGastos;
        private objetos.txtImporte txtRepercutirImporte;
        private objetos.ewlabel ewlblRepercutirImporte;
        private objetos.ewcheckbox ewchkRepercutirGastos;
        private objetos.ewcheckbox ewchkRepercutirFacturaGenerar;
        private objetos.ewlabel ewlblRepercutirTipoIVA;
        private txtbox.UserControls.txtCuenta txtRepercutirCuenta;
        private objetos.ewlabel ewlblRepercutirCuenta;

        /// <summary>
        /// New-invoice number field. Its automatic-counter state is managed in
        /// ewtxtNuevaFacturaNumero_Leave.
        /// </summary>
        private contabilidad.txtNumfactCompraAsiento ewtxtNuevaFacturaNumero;

        private objetos.ewlabel ewlblGastosBancariosFecha;
        /// <summary>
        /// Bank-charges date picker. Its ValueChanged handler is attached in the constructor, and
        /// its first binding is the one re-read in _BindingValoresDefecto.
        /// </summary>
        private objetos.ewdate txtGastosBancariosFecha;
        private objetos.ewlabel ewlblRepercutirSimbolo;
        /// <summary>
        /// Currency and rate for the bank charges. It is visible only when the forecast currency
        /// differs from the company currency.
        /// </summary>
        private objetos.UserControls.DivisaDocumentos ewGastosBancariosDivisa;

        #endregion
    }
}
