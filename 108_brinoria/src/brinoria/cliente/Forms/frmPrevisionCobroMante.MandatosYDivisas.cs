/*
 * Handles the mandate and currency controls of the collection-forecast form and keeps the
 * on-screen fields in step with the _oPrevisionCobro object. Currency changes from oDivisaCambio
 * first pass through VisibilidadDivisas, which shows or hides the foreign-amount controls and
 * reports whether a foreign currency is in use. The handler then either assigns a default mandate
 * or looks up the client's agreed rate and clears the mandate. Rate and amount changes are written
 * to the object only in the form states that allow editing, and the displayed amounts are then
 * read back from it, rounded to each currency's decimals.
 */
using brinoria.images;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.db;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.cliente.Forms
{
    public partial class frmPrevisionCobroMante : FormMante
    {
        /// <summary>
        /// Runs before the mandate browser opens. The lookup is filtered by the bank picked in
        /// cmbBancos and by the forecast's client, so the query has to run after both are set. tlOk
        /// is left unchanged, so the browser goes ahead.
        /// </summary>
        private void txtMandatos__Browser_Click_Before(ref bool tlOk)
        {
            this.txtMandatos._Banc_Cli = Convert.ToInt32(this.cmbBancos.SelectedValue);
            this.txtMandatos._Cliente = this._oPrevisionCobro._Cliente;
            this.txtMandatos._Consultar_Datatable();
        }

        private void txtMandatos_GotFocus(object sender, EventArgs e)
        {
            // Validation is switched on only while entering a new record or editing one, and the
            // code-changed handler below switches it off again. Focusing the field while viewing a
            // record does not switch it on.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                this.txtMandatos._Validar = true;
            }
        }

        private void txtMandatos__Codigo_Cambiado_Validated(object sender, bool tlOk)
        {
            this.txtMandatos._Validar = false;
        }

        private void txtImporteDiv_Validated(object sender, EventArgs e)
        {
            // The company-currency amount is reloaded from the object after the document-currency
            // amount was typed. The currency combo is locked once the amount is non-zero: 0 leaves
            // it selectable, and 150 locks it.
            this.txtImporte.Value = this._oPrevisionCobro._Importe;
            this.txtImporteDiv.DecimalPlaces = this.loMascaraMonDoc._Num_Decimales;
            this.oDivisaCambio._ReadOnlyoCmbDivisa = ((ewnumericupdown)sender).Value != 0;
        }
        private void txtImporte_Validated(object sender, EventArgs e)
        {
            this.oDivisaCambio._ReadOnlyoCmbDivisa = ((ewnumericupdown)sender).Value != 0;
        }

        public void oDivisaCambio__cambio_moneda(object sender, DivisaEventArgs e)
        {

            // Despite its name, this is the currency code carried by the event. It is used for the
            // symbol, the rate lookup and the reset of the rate to 1.
            string lcCodDivisaAnt = e._Divisa;
            _SetLabelImporte();
            if (string.IsNullOrWhiteSpace(_oPrevisionCobro._Divisa))
            {
                _oPrevisionCobro._Divisa = lcCodDivisaAnt;
            }
            // Outside editing, choosing the global currency resets the rate to 1, so a rate left
            // over from an earlier foreign currency does not remain.
            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (lcCodDivisaAnt.CompareTo(EW_GLOBAL._Moneda._Codigo) == 0)
                    oDivisaCambio._Cambio = 1;
            }
            // A false result means that currencies are disabled or the global currency is
            // selected. In that case only the mandate handling below applies before returning.
            if (!VisibilidadDivisas())
            {
                if (oDivisaCambio._Divisa == _lcMonedaEmpresa)
                {
                    if (_oPrevisionCobro._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _oPrevisionCobro._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
                        this.txtMandatos.Enabled = true;

                    // A default mandate is looked up only when none is set. The lookup uses the
                    // client code and the account's _Iban and _CuentaIban text joined together.
                    // The bindings are then refreshed so they follow the new mandate.
                    if (string.IsNullOrWhiteSpace(_oPrevisionCobro._Mandato))
                    {
                        _oPrevisionCobro._Mandato = Mandatos._MandatoPorDefecto(_CodigoCliente, this.txtCuentaBancaria._Iban + this.txtCuentaBancaria._CuentaIban);
                        txtMandatos._Codigo = _oPrevisionCobro._Mandato;
                        this._Binding_Historico();
                        this._Binding_Agrupacion();
                    }
                }
                return;
            }

            this.oSimbolo.Text = Divisa._ObtenerSimboloDivisa(lcCodDivisaAnt);
            // Se calcula el tipo de cmabio en caso de que la ficha de cliente, proveedor, representante tenga uno pactado

            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo && this._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                // The agreed rate is looked up only for a foreign currency and only outside the
                // editing, showing and awaiting-code states, so the stored rate of an existing
                // record is left in place.
                if (lcCodDivisaAnt.CompareTo(EW_GLOBAL._Moneda._Codigo) != 0)
                {
                    eTipoCambio iTipoCambio = eTipoCambio.Indeterminado;
                    decimal lnCambioPactado = this._oPrevisionCobro._oCliente._CambioPactado(lcCodDivisaAnt, this._oPrevisionCobro._Fecha, out iTipoCambio);
                    this.oDivisaCambio._TipoCambio = iTipoCambio;
                    this.oDivisaCambio._Cambio = lnCambioPactado;

                    string lcTooltip = null;
                    lcTooltip = String.Empty;
                    // Any rate type without a case here, such as Indeterminado, leaves the tooltip
                    // empty.
                    switch (this.oDivisaCambio._TipoCambio)
                    {
                        case eTipoCambio.FechaAproximada:
                            lcTooltip = "Cambio de cotización aproximada";
                            break;

                        case eTipoCambio.Pactado:
                            lcTooltip = "Cambio pactado con el cliente";
                            break;

                        case eTipoCambio.Inexistente:
                            lcTooltip = "No existe cotización para la divisa";
                            break;
                    }

                    this.oDivisaCambio._TooltipCambio = lcTooltip;

                }
            }

            // Si es distinto se pone a ""
            if (this.oDivisaCambio._Divisa != _lcMonedaEmpresa)
            {
                // A mandate is kept only for the company currency. Any other currency disables the
                // field and clears the mandate in both the object and the control.
                this.txtMandatos.Enabled = false;
                this._oPrevisionCobro._Mandato = "";
                this.txtMandatos._Codigo = "";
            }


            // Resuelve un problema con el cursor del campo de cotización.
            this.oDivisaCambio.oNudCotizaValue = this.oDivisaCambio._Cambio;
            this._Binding_Historico();
            this._Binding_Agrupacion();
        }

        // En el momento en el que se modifique la cotización del usuario,
        // se debe de refrescar el importe del registro.
        private void oDivisaCambio__cambio_cotizacion(object sender, DivisaEventArgs e)
        {
            // While editing, the stored rate is kept as it is, but the displayed amounts below are
            // still reloaded from the object.
            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                decimal cambio = e._Cotizacion;
                _oPrevisionCobro._Cambio = cambio;
            }
            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                // Assigning the property to itself runs its setter again after the rate may have
                // changed. Both boxes are then reloaded from the object, rounded to the
                // company-currency and document-currency decimals respectively.
                _oPrevisionCobro._ImporteDiv = _oPrevisionCobro._ImporteDiv;
            }

            txtImporte.Value = FUNCTIONS._Round(_oPrevisionCobro._Importe, loMascaraMonEmp._Num_Decimales);
            txtImporteDiv.Value = FUNCTIONS._Round(_oPrevisionCobro._ImporteDiv, loMascaraMonDoc._Num_Decimales);
            txtImporteDiv.DecimalPlaces = loMascaraMonDoc._Num_Decimales;
        }

        private void txtImporteDiv_ValueChanged(object sender, EventArgs e)
        {
            decimal vImporte = ((NumericUpDown)sender).Value;
            // The value is written back only in states where the user can change data. Values
            // loaded into the box while showing a record or awaiting a code don't reach the
            // object.
            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                _oPrevisionCobro._ImporteDiv = vImporte;
            }
        }

        private bool VisibilidadDivisas()
        {
            // Returns true only when currencies are enabled and a currency other than the global
            // one is selected. The foreign-amount, symbol and rate controls are shown or hidden to
            // match.
            bool llRes = true;
            if (llDivisaVVentas == true)
            {
                oDivisaCambio.Show();
                if (oDivisaCambio._Divisa != EW_GLOBAL._Moneda._Codigo)
                {
                    oDivisaCambio.ShowoNudCotiza();
                    oDivisaCambio.ShowBtCotiza();
                    txtImporteDiv.Show();
                    ewlabel1.Show();
                    oSimbolo.Show();
                }
                else
                {
                    oDivisaCambio.HideoNudCotiza();
                    oDivisaCambio.HideBtCotiza();
                    txtImporteDiv.Hide();
                    oSimbolo.Hide();
                    llRes = false;
                }
            }
            else
            {
                // With currencies disabled, the document uses the company currency, so this method
                // returns false and the currency-change handler takes its company-currency path.
                llRes = false;
                oDivisaCambio.Hide();
                txtImporteDiv.Hide();
                oSimbolo.Hide();
                ewlabel1.Hide();
            }

            // Mientras estamos entrando datos no dejarle cambiar la moneda de forma arbitraria.
            if (llDivisaVVentas == true && this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _oPrevisionCobro._Codigo != "")
                txtImporte._ReadOnly = (oDivisaCambio._Divisa != EW_GLOBAL._Moneda._Codigo);
            return llRes;
        }
    }
}
