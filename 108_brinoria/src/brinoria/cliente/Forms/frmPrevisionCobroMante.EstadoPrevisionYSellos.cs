/*
 * Works out the display state of a collection forecast in a maintenance form and paints the form
 * to match it. _RefreshEstadoPrevision and _RefreshDocumentoPrevision read fields of
 * _oPrevisionCobro and store the results in _EstadoPrevision and _DocumentoPrevision.
 * _RefreshSelloEstado reads those two fields, so it has to run after them to pick label colours,
 * the caption and the stamps. Changing the issue date looks up the customer's exchange rate and
 * recomputes the company-currency amount. _SetLabelImporte sets the amount caption and the decimal
 * places from the currency masks.
 */
using brinoria.objetos;
using brinoria.@global;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace brinoria.cliente.Forms {
    public partial class frmPrevisionCobroMante : brinoria.formul.Forms.FormMante {

        #region Eventos


        /// <summary>
        /// Consultar la tasa de cambio al introducir la fecha de emisión.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEmision_ValueChanged(object sender, EventArgs e) {
            // Skipped while editing or showing an existing record, so in those states the stored
            // rate and amounts are left as they are.
            if (_ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.EditandoRegistro
                && _ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) {

                // A lookup is only needed when the forecast currency differs from the company
                // currency, and it needs a loaded customer to query.
                if ((_oPrevisionCobro._Divisa != EW_GLOBAL._Moneda._Codigo) && (_oPrevisionCobro._oCliente != null)) {
                    // Cliente de la previsión
                    // Buscar la tasa de cambio para la fecha del documento

                    ewbase.eTipoCambio loTipoCambio = ewbase.eTipoCambio.Indeterminado;
                    // Returns the rate for the currency on the chosen date and reports through
                    // loTipoCambio how it was found (agreed, approximate date or none).
                    decimal lnCambioCliente = _oPrevisionCobro._oCliente._CambioPactado(_oPrevisionCobro._Divisa, txtEmision.Value, out loTipoCambio);
                    oDivisaCambio._TipoCambio = loTipoCambio;
                    oDivisaCambio._Cambio = lnCambioCliente;
                    // Mostrar tooltip de la tasa de cambio
                    string lcCadena = " ";
                    lcCadena = "";
                    // Any rate type not listed here leaves the tooltip empty.
                    switch (oDivisaCambio._TipoCambio) {
                        case ewbase.eTipoCambio.FechaAproximada:
                            lcCadena = "Cambio de cotización aproximada";
                            break;
                        case ewbase.eTipoCambio.Pactado:
                            lcCadena = "Cambio pactado con el cliente";
                            break;
                        case ewbase.eTipoCambio.Inexistente:
                            lcCadena = "No existe cotización para la divisa";
                            break;
                    }
                    // Actualizar la tasa de cambio en el control
                    oDivisaCambio._TooltipCambio = lcCadena;
                    oDivisaCambio.oNudCotizaValue = oDivisaCambio._Cambio;
                    //Actualizar el valor en euros del importe del documento en función de la tasa de cambio
                    txtImporte.Value = ewbase.Divisa._Convertir_Importe_Moneda(txtImporteDiv.Value, oDivisaCambio._Divisa, _oPrevisionCobro._lcMonedaEmpresa, _oPrevisionCobro._oDivisa._MascaraImporte._Mascara_VFP, oDivisaCambio._Cambio);

                }
            }
        }

        private void txtEmision_Validated(object sender, EventArgs e) {
            // Sends focus to the foreign-currency amount when the rate control holds a foreign
            // currency, otherwise to the company-currency amount.
            if (oDivisaCambio._Divisa != EW_GLOBAL._Moneda._Codigo) {
                txtImporteDiv.Focus();
            }
            else {
                txtImporte.Focus();
            }
        }
        #endregion


        #region Métodos Privados
        /// <summary>
        /// Determinar el estado de la previsión.
        /// </summary>
        private void _RefreshEstadoPrevision() {

            // Without an invoice there is nothing to classify, so the state is Vacia and no later
            // rule runs.
            if (String.IsNullOrWhiteSpace(_oPrevisionCobro._Factura)) {
                _EstadoPrevision = eEstadoPrevision.Vacia;
                return;
            }

            // The checks below run in order and each one can overwrite the previous result, so the
            // last matching rule wins.
            _EstadoPrevision = eEstadoPrevision.Normal;

            // Unpaid either because there is an unpaid count or because the unpaid flag is "S" on
            // a forecast without an accounting entry.
            if (_oPrevisionCobro._Impagado > 0 || (_oPrevisionCobro._Impago == "S" && (!_oPrevisionCobro._Asiento))) {
                _EstadoPrevision = eEstadoPrevision.Impagada;
            }
            else if (!String.IsNullOrWhiteSpace(_oPrevisionCobro._Asi)) {
                // With an entry reference, it counts as collected only when the bank, the
                // collection date and the entry flag are all present.
                if ((!String.IsNullOrWhiteSpace(_oPrevisionCobro._Banco)) &&
                        _oPrevisionCobro._Fecha_Cobro != null && _oPrevisionCobro._Asiento) {
                    _EstadoPrevision = eEstadoPrevision.Cobrada;
                }
                else {
                    _EstadoPrevision = eEstadoPrevision.Normal;
                }
            }

            // Overrides anything set above. For example, _Impagado = 1 with no entry, a bank and
            // an empty _Refundir ends as NoContabilizada, not Impagada.
            if (!_oPrevisionCobro._Asiento) {
                if (!String.IsNullOrWhiteSpace(_oPrevisionCobro._Banco)) {
                    if (string.IsNullOrWhiteSpace(_oPrevisionCobro._Refundir)) {
                        _EstadoPrevision = eEstadoPrevision.NoContabilizada;
                    }
                }
            }

            if (_oPrevisionCobro._Asiento) {
                if (_oPrevisionCobro._Fecha_Cobro != null && !string.IsNullOrWhiteSpace(_oPrevisionCobro._Asi)) {
                    // Compared trimmed and upper-cased against two fixed names, so a collected
                    // forecast whose entry came from either one ends as ContabilizadaSinEnlace.
                    if (_oPrevisionCobro._Asi.Trim().ToUpper() == "CONTAPLUS" || _oPrevisionCobro._Asi.Trim().ToUpper() == "FACTURAPLUS") {
                        _EstadoPrevision = eEstadoPrevision.ContabilizadaSinEnlace;
                    }
                }
            }
        }

        private void _RefreshDocumentoPrevision() {
            // Priority is pagaré, then remesa, then agrupación. A forecast with both a pagaré and
            // a remesa number is reported as EnPagare.
            if (!String.IsNullOrWhiteSpace(_oPrevisionCobro._Pagare)) {
                _DocumentoPrevision = eDocumentoPrevision.EnPagare;
                return;
            }
            if (_oPrevisionCobro._Remesa > 0) {
                _DocumentoPrevision = eDocumentoPrevision.EnRemesa;
                return;
            }
            if (!String.IsNullOrWhiteSpace(_oPrevisionCobro._Refundir)) {
                _DocumentoPrevision = eDocumentoPrevision.EnAgrupacion;
                return;
            }
            _DocumentoPrevision = eDocumentoPrevision.Ninguno;
        }


        private void _RefreshSelloEstado() {
            // Colores
            System.Drawing.Color lcColor = Color.Black;
            String lcTexto = "";
            lcColor = System.Drawing.Color.Black;


            // Colorear el importe y el texto del documento respecto al estado y tipo de documento de la previsión
            switch (_EstadoPrevision) {
                case eEstadoPrevision.Cobrada:
                case eEstadoPrevision.ContabilizadaSinEnlace:
                    lcColor = System.Drawing.Color.ForestGreen;
                    break;
                case eEstadoPrevision.Impagada:
                    lcColor = System.Drawing.Color.DarkRed;
                    break;
                case eEstadoPrevision.NoContabilizada:
                    lcColor = System.Drawing.Color.DarkMagenta;
                    break;
            }

            lblImporte.ForeColor = lcColor;
            lblImporte._PropiedadesDeEstilos._ColorFuente = lcColor;

            switch (_DocumentoPrevision) {
                case eDocumentoPrevision.Ninguno:
                    lblEnDocumento.Visible = false;

                    // With no document, the caption stays hidden unless one of the states below
                    // sets a text.
                    if (_EstadoPrevision == eEstadoPrevision.NoContabilizada) {
                        lcTexto = "No contabilizada";
                        lblEnDocumento.Visible = true;
                    }

                    if (_EstadoPrevision == eEstadoPrevision.Impagada) {
                        // A count of 0 here means the state came from the "S" flag without an
                        // entry, so the forecast is shown as a returned receipt in black.
                        if (_oPrevisionCobro._Impagado == 0) {
                            lcTexto = " Devolución de un recibo impagado ";
                            lcColor = System.Drawing.Color.Black;

                        }
                        else {
                            // For example, _Impagado = 2 gives "Recibo impagado 2ª vez".
                            lcTexto = "Recibo impagado " + Convert.ToString(_oPrevisionCobro._Impagado).Trim() + "ª vez";
                        }
                        lblEnDocumento.Visible = true;
                    }

                    if (_EstadoPrevision == eEstadoPrevision.Cobrada && _oPrevisionCobro._Impago == "S") {
                        lcTexto = " Devolución de un recibo impagado ";
                        lblEnDocumento.Visible = true;
                    }

                    if (_EstadoPrevision == eEstadoPrevision.ContabilizadaSinEnlace) {
                        lcTexto = "Contabilizada - Sin enlace";
                        lblEnDocumento.Visible = true;
                    }

                    break;
                case eDocumentoPrevision.EnPagare:
                case eDocumentoPrevision.EnRemesa:
                    // Inside a pagaré or remesa, orange marks pending, and green replaces it once
                    // collected.
                    if (_EstadoPrevision == eEstadoPrevision.Cobrada) {
                        lcColor = System.Drawing.Color.ForestGreen;
                    }
                    else {
                        lcColor = System.Drawing.Color.DarkOrange;
                    }
                    lcTexto = _DocumentoPrevision == eDocumentoPrevision.EnPagare ? "En pagaré" : "En remesa";
                    // Añadir el estado Impagada en Pagaré o Remesa
                    if (_EstadoPrevision == eEstadoPrevision.Impagada) {
                        lcTexto += " (Impagado)";
                    }
                    lblEnDocumento.Visible = true;
                    break;
                case eDocumentoPrevision.EnAgrupacion:
                    lcColor = System.Drawing.Color.DarkOrange;
                    lcTexto = "En agrupación";
                    lblEnDocumento.Visible = true;
                    break;
            }

            // Copies the final colour and text to both labels. In the Ninguno case with Normal
            // state, the text is empty and the label hidden, so this block is skipped.
            if (lblEnDocumento.Visible || !string.IsNullOrEmpty(lcTexto)) {
                lblEnDocumento.ForeColor = lcColor;
                lblEnDocumento._PropiedadesDeEstilos._ColorFuente = lcColor;
                lblEnDocumento.Text = lcTexto;
                lblImporte.ForeColor = lcColor;
                lblImporte._PropiedadesDeEstilos._ColorFuente = lcColor;
                lblEnDocumento.Visible = true;
            }

            // Cobrada
            ewSelloCobrada.Visible = false;
            // The collected stamp never shows for grouped forecasts. It covers the collected,
            // not-posted and posted-without-link states.
            if (_DocumentoPrevision != eDocumentoPrevision.EnAgrupacion) {
                if (_EstadoPrevision == eEstadoPrevision.Cobrada || _EstadoPrevision == eEstadoPrevision.NoContabilizada || _EstadoPrevision == eEstadoPrevision.ContabilizadaSinEnlace) {
                    ewSelloCobrada.Visible = true;
                    ewSelloCobrada.BringToFront();
                    // Centred on the form, then moved 50 px right and 20 px up. For example, with
                    // a form 800 wide and a stamp 200 wide, Left = 400 - 100 + 50 = 350.
                    ewSelloCobrada.Left = (this.Size.Width / 2) - (ewSelloCobrada.Width / 2) + 50;
                    ewSelloCobrada.Top = (this.Size.Height / 2) - (ewSelloCobrada.Height / 2) - 20;
                }
            }

            // Agrupacion
            ewSelloAgrupacion.Visible = false;
            if (_DocumentoPrevision == eDocumentoPrevision.EnAgrupacion) {
                ewSelloAgrupacion.Visible = false;
                ewSelloAgrupacion.BringToFront();
                ewSelloAgrupacion.Left = (this.Size.Width / 2) - (ewSelloAgrupacion.Width / 2) + 100;
                ewSelloAgrupacion.Top = (this.Size.Height / 2) - (ewSelloAgrupacion.Height / 2) + 100;
            }

            //Agrupaciones de previsiones de cobro.
            if (agrupacionPrevisionesCobro._Detalle._Items.Count > 0) {
                // The group panel and its title are hidden when the group detail has items and
                // shown when it is empty.
                ewpanelAgrupacion.Visible = false;
                ewPanelTituloAgrupacion.Visible = false;
            }
            else {
                ewpanelAgrupacion.Visible = true;
                ewPanelTituloAgrupacion.Visible = true;
            }
        }

        /// <summary>
        /// Actualiza los valores de las etiquetas de los campos de importe
        /// </summary>
        private void _SetLabelImporte() {
            String lcSimboloDivisa = ewbase.Divisa._ObtenerSimboloDivisa(oDivisaCambio._Divisa);
            // An empty symbol from the currency lookup falls back to the company currency symbol.
            if (lcSimboloDivisa.Length == 0) {
                lcSimboloDivisa = _SimboloMonedaEmpresa;
            }

            // The document mask comes from the forecast currency. When that currency is blank, the
            // company currency supplies both the document mask and the company mask.
            if (!String.IsNullOrWhiteSpace(_oPrevisionCobro._Divisa.Trim())) {
                ewbase.Divisa loDivisa = new ewbase.Divisa(_oPrevisionCobro._Divisa);
                loMascaraMonDoc = loDivisa._MascaraImporte;
            }
            else
            {
                ewbase.Divisa loDivisaEmp = new ewbase.Divisa(_lcMonedaEmpresa);
                loMascaraMonEmp = loDivisaEmp._MascaraImporte;
                loMascaraMonDoc = loDivisaEmp._MascaraImporte;
            }

            // The flag chooses between showing the amount in the document currency with its symbol
            // and showing it in the company currency.
            if (llDivisaVVentas)
            {
                lblImporte.Text = string.Format("{0} {1}", _oPrevisionCobro._ImporteDiv.ToString(loMascaraMonDoc._Mascara_Net).Trim(), lcSimboloDivisa);
            }
            else
            {
                lblImporte.Text = string.Format("{0} {1}", _oPrevisionCobro._Importe.ToString(loMascaraMonDoc._Mascara_Net).Trim(), _SimboloMonedaEmpresa);
            }

            // Each input takes the decimal count of its own currency, so values are rounded to the
            // same precision before being assigned.
            txtImporte.DecimalPlaces = loMascaraMonEmp._Num_Decimales;
            txtImporteDiv.DecimalPlaces = loMascaraMonDoc._Num_Decimales;

            txtRemesaImporte.DecimalPlaces = loMascaraMonDoc._Num_Decimales;
            txtPagareImporte.DecimalPlaces = loMascaraMonDoc._Num_Decimales;

            oSimbolo.Text = lcSimboloDivisa;
            txtImporte.Value = functions.FUNCTIONS._Round(_oPrevisionCobro._Importe, loMascaraMonEmp._Num_Decimales);
            txtImporteDiv.Value = functions.FUNCTIONS._Round(_oPrevisionCobro._ImporteDiv, loMascaraMonDoc._Num_Decimales);
        }

        #endregion

        private void nudPeriodo_Leave(object sender, EventArgs e) {
            // A period below 2000 sends the form back to waiting for a code, locks the controls
            // and keeps focus on the period field.
            if (((ewnumericupdown)sender).Value < 2000) {
                _ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                _BloquearControles();
                nudPeriodo.Focus();
            }
        }

        private void ewSelloCobrada_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Releases the form's designer components before the base class disposes the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
