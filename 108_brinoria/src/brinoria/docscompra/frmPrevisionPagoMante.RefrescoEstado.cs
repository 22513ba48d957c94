/*
 * Keeps a payment-forecast form's amounts, currency display and status stamps consistent with the
 * loaded forecast. Changing the issue date re-prices foreign-currency amounts with the supplier's
 * agreed rate. _SetLabelImporte picks currency masks and symbols for the amount label and inputs.
 * _RefreshEstadoPrevision and _RefreshDocumentoPrevision store two derived states in fields, and
 * _RefreshSelloEstado reads both to colour labels and place stamps, so the two refreshes must run
 * before it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.ewbase;
using brinoria.images.Properties;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.docscompra;

namespace brinoria.docscompra
{
    public partial class frmPrevisionPagoMante : FormMante
    {
        private void txtEmision_ValueChanged(object sender, EventArgs e)
        {

            // The rate is re-fetched only in maintenance states other than waiting for a code,
            // editing or showing a record.
            if (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo && _ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro
                && _ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {

                // A rate is only needed when the document currency differs from the company
                // currency, and a supplier is required to look up the agreed rate.
                if (_oPrevisionPago._Divisa != EW_GLOBAL._Moneda._Codigo && _oPrevisionPago._oProveedor != null)
                {

                    eTipoCambio oTipoCambio = eTipoCambio.Indeterminado;
                    // The supplier returns the rate agreed for this currency on the new issue date
                    // and reports through the out parameter which kind of rate it found.
                    decimal lnValor = _oPrevisionPago._oProveedor._CambioPactado(_oPrevisionPago._Divisa, txtEmision.Value, out oTipoCambio);

                    oDivisaCambio._TipoCambio = oTipoCambio;
                    oDivisaCambio._Cambio = lnValor;
                    // The rate is pushed to the visible rate control, and the home-currency amount
                    // is then recomputed from the foreign amount with the document currency's
                    // mask.
                    oDivisaCambio.oNudCotizaValue = oDivisaCambio._Cambio;
                    txtImporte.Value = Divisa._Convertir_Importe_Moneda(txtImporteDiv.Value, oDivisaCambio._Divisa, _oPrevisionPago._lcMonedaEmpresa,
                        _oPrevisionPago._oDivisa._MascaraImporte._Mascara_VFP, oDivisaCambio._Cambio);
                }
            }


        }

        private void nudPeriodo_Validated(object sender, EventArgs e)
        {

            // Focus moves to whichever amount field is edited: the foreign amount when
            // llDivisaVCompra is set, otherwise the home amount.
            if (llDivisaVCompra)
            {
                txtImporteDiv.Focus();
            }
            else
            {
                txtImporte.Focus();
            }

        }

        private void _SetLabelImporte()
        {

            string laDivisaSimbolo = Divisa._ObtenerSimboloDivisa(oDivisaCambio._Divisa);
            // When the currency has no symbol, the company currency symbol is shown instead.
            if (laDivisaSimbolo.Length == 0)
            {
                laDivisaSimbolo = _SimboloMonedaEmpresa;
            }
            // With a document currency, only the document mask is replaced. With none, both masks
            // come from the company currency, so they show the same decimals.
            if (!String.IsNullOrWhiteSpace(_oPrevisionPago._Divisa.Trim()))
            {
                var MonDoc = new brinoria.ewbase.Divisa(_oPrevisionPago._Divisa);
                loMascaraMonDoc = MonDoc._MascaraImporte;
            }
            else
            {
                var MonDoc = new brinoria.ewbase.Divisa(_lcMonedaEmpresa);
                loMascaraMonEmp = MonDoc._MascaraImporte;
                loMascaraMonDoc = MonDoc._MascaraImporte;
            }

            // The label shows the foreign amount with the document symbol or the home amount with
            // the company symbol, and both are formatted with the document mask.
            if (llDivisaVCompra)
            {
                lblImporte.Text = string.Format("{0} {1}", _oPrevisionPago._ImporteDiv.ToString(loMascaraMonDoc._Mascara_Net).Trim(), laDivisaSimbolo);
            }
            else
            {
                lblImporte.Text = string.Format("{0} {1}", _oPrevisionPago._Importe.ToString(loMascaraMonDoc._Mascara_Net).Trim(), _SimboloMonedaEmpresa);
            }



            // DecimalPlaces is set before the values are assigned, and the values are rounded to
            // the same number of decimals so they fit the controls' precision.
            txtImporte.DecimalPlaces = loMascaraMonEmp._Num_Decimales;
            txtImporteDiv.DecimalPlaces = loMascaraMonDoc._Num_Decimales;
            txtRemesaImporte.DecimalPlaces = loMascaraMonDoc._Num_Decimales;
            txtPagareImporte.DecimalPlaces = loMascaraMonDoc._Num_Decimales;


            oSimbolo.Text = laDivisaSimbolo;
            txtImporte.Value = FUNCTIONS._Round(_oPrevisionPago._Importe, loMascaraMonEmp._Num_Decimales);
            txtImporteDiv.Value = FUNCTIONS._Round(_oPrevisionPago._ImporteDiv, loMascaraMonDoc._Num_Decimales);
        }

        private void _RefreshEstadoPrevision()
        {
            // A forecast with no invoice is Vacia, and none of the later checks run.
            if (String.IsNullOrWhiteSpace(_oPrevisionPago._Factura))
            {
                _EstadoPrevision = eEstadoPrevision.Vacia;
                return;
            }

            // Normal is the default. A non-blank _Asi means Pagada. Otherwise _Pagada "S" with no
            // _Refundir value means Perdonada.
            _EstadoPrevision = eEstadoPrevision.Normal;
            if (!String.IsNullOrWhiteSpace(_oPrevisionPago._Asi))
            {
                _EstadoPrevision = eEstadoPrevision.Pagada;
            }
            else if (_oPrevisionPago._Pagada == "S" && String.IsNullOrWhiteSpace(_oPrevisionPago._Refundir))
            {
                _EstadoPrevision = eEstadoPrevision.Perdonada;
            }

            // This override applies only to an accounted forecast that has a payment date, is
            // marked paid and whose _Asi, trimmed and upper-cased, names one of the two values
            // below. For example, " contaplus" with _Asiento true becomes ContabilizadaSinEnlace,
            // and with _Asiento false it stays Pagada.
            if (_oPrevisionPago._Asiento == true)
            {
                if (_oPrevisionPago._Fecha_Pago != null && _oPrevisionPago._Pagada == "S" && !String.IsNullOrWhiteSpace(_oPrevisionPago._Asi))
                {
                    if (_oPrevisionPago._Asi.Trim().ToUpper() == "CONTAPLUS" || _oPrevisionPago._Asi.Trim().ToUpper() == "FACTURAPLUS")
                    {
                        _EstadoPrevision = eEstadoPrevision.ContabilizadaSinEnlace;
                    }
                }
            }


        }

        private void _RefreshDocumentoPrevision()
        {
            // The checks run in priority order: a promissory note number wins over a remittance,
            // and a remittance wins over a grouping. For example, _Num_Pag "7" with _Remesa 3
            // gives EnPagare.
            if (!String.IsNullOrWhiteSpace(_oPrevisionPago._Num_Pag))
            {
                _DocumentoPrevision = eDocumentoPrevision.EnPagare;
            }
            else if (_oPrevisionPago._Remesa > 0)
            {
                _DocumentoPrevision = eDocumentoPrevision.EnRemesa;
            }
            else if (!String.IsNullOrWhiteSpace(_oPrevisionPago._Refundir))
            {
                _DocumentoPrevision = eDocumentoPrevision.EnAgrupacion;
            }
            else
            {
                _DocumentoPrevision = eDocumentoPrevision.Ninguno;
            }
        }

        private void _RefreshSelloEstado()
        {
            Color lcColorEstado = Color.Black;
            string lcSelloEstado = "";
            lcColorEstado = Color.Black;

            // The status picks a base colour, and any status not listed stays black.
            switch (_EstadoPrevision)
            {
                case eEstadoPrevision.Pagada:
                case eEstadoPrevision.ContabilizadaSinEnlace:
                    lcColorEstado = Color.ForestGreen;
                    break;

                case eEstadoPrevision.Anulada:
                    lcColorEstado = Color.DarkRed;
                    break;

                case eEstadoPrevision.Perdonada:
                    lcColorEstado = Color.DarkMagenta;
                    break;
            }
            // This colour stands when the document switch below leaves the stamp hidden, for
            // example DarkRed for Anulada with no document.
            lblImporte.ForeColor = lcColorEstado;
            lblImporte._PropiedadesDeEstilos._ColorFuente = lcColorEstado;

            switch (_DocumentoPrevision)
            {
                // With no document, the stamp shows only for Perdonada or ContabilizadaSinEnlace.
                case eDocumentoPrevision.Ninguno:
                    lblEnDocumento.Visible = false;
                    if (_EstadoPrevision == eEstadoPrevision.Perdonada)
                    {
                        lcSelloEstado = "No contabilizada";
                        lblEnDocumento.Visible = true;
                    }

                    if (_EstadoPrevision == eEstadoPrevision.ContabilizadaSinEnlace)
                    {
                        lcSelloEstado = "Contabilizada - Sin enlace";
                        lblEnDocumento.Visible = true;
                    }
                    break;

                case eDocumentoPrevision.EnPagare:
                case eDocumentoPrevision.EnRemesa:
                    // A note or remittance shows green when paid and orange otherwise.
                    if (_EstadoPrevision == eEstadoPrevision.Pagada)
                    {
                        lcColorEstado = Color.ForestGreen;
                    }
                    else
                    {
                        lcColorEstado = Color.DarkOrange;
                    }
                    lcSelloEstado = (_DocumentoPrevision == eDocumentoPrevision.EnPagare) ? "En pagaré" : "En remesa";
                    lblEnDocumento.Visible = true;
                    break;

                case eDocumentoPrevision.EnAgrupacion:
                    lcColorEstado = Color.DarkOrange;
                    lcSelloEstado = "En agrupación";
                    lblEnDocumento.Visible = true;
                    break;
            }


            // Once a stamp text is set, its colour also replaces the amount label's colour. For
            // example, a Normal forecast in a remittance gets DarkOrange "En remesa" on both
            // labels.
            if (lblEnDocumento.Visible || !String.IsNullOrEmpty(lcSelloEstado))
            {
                lblEnDocumento.ForeColor = lcColorEstado;
                lblEnDocumento._PropiedadesDeEstilos._ColorFuente = lcColorEstado;
                lblEnDocumento.Text = lcSelloEstado;
                lblEnDocumento.Visible = true;

                lblImporte.ForeColor = lcColorEstado;
                lblImporte._PropiedadesDeEstilos._ColorFuente = lcColorEstado;
            }

            ewSelloPagada.Visible = false;

            // The paid stamp is hidden for grouped forecasts and otherwise shows for Pagada,
            // Perdonada or ContabilizadaSinEnlace.
            if (_DocumentoPrevision != eDocumentoPrevision.EnAgrupacion)
            {
                if (_EstadoPrevision == eEstadoPrevision.Pagada || _EstadoPrevision == eEstadoPrevision.Perdonada || _EstadoPrevision == eEstadoPrevision.ContabilizadaSinEnlace)
                {
                    ewSelloPagada.Visible = true;
                    ewSelloPagada.BringToFront();
                    // The stamp is centred on the form and shifted 50 right and 20 down. For
                    // example, with a form width of 800 and a stamp width of 200, Left = 400 - 100
                    // + 50 = 350.
                    ewSelloPagada.Left = (Size.Width / 2) - ewSelloPagada.Width / 2 + 50;
                    ewSelloPagada.Top = (Size.Height / 2) - ewSelloPagada.Height / 2 + 20;
                }
            }

            ewSelloAgrupacion.Visible = false;
            if (_DocumentoPrevision == eDocumentoPrevision.EnAgrupacion)
            {

                ewSelloAgrupacion.Visible = false;
                ewSelloAgrupacion.BringToFront();
                ewSelloAgrupacion.Left = (Size.Width / 2) - ewSelloAgrupacion.Width / 2 + 100;
                ewSelloAgrupacion.Top = (Size.Height / 2) - ewSelloAgrupacion.Height / 2 + 100;
            }

            // The grouping panel and its title are shown only when the grouping detail has no
            // items.
            if (agrupacionPrevisionesPago._Detalle._Items.Count > 0)
            {
                ewpanelAgrupacion.Visible = false;
                ewPanelTituloRefundida.Visible = false;
            }
            else
            {
                ewpanelAgrupacion.Visible = true;
                ewPanelTituloRefundida.Visible = true;

            }


        }



        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and base.Dispose runs
            // in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
