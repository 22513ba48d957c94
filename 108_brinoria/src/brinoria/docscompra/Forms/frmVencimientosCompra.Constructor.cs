/*
 * Sets up the purchase due-date dialog from one of two sources: a purchase document, whose header
 * gives the currency and exchange rate, or a list of payment forecasts. Global settings supply the
 * company currency, the decimal count and whether purchases may use a foreign currency, and these
 * decide whether amounts are shown in the forecast currency. It then keeps a cloned copy of the
 * starting forecasts and their starting total, and finally subscribes the form events. If neither
 * source is given, it shows a message and stops setup early.
 */
using System;
using System.Linq;
using EW_GLOBAL = brinoria.global.EW_GLOBAL;
using Divisa = brinoria.ewbase.Divisa;

namespace brinoria.docscompra.Forms
{
    public partial class frmVencimientosCompra : brinoria.formul.Forms.FormDialog
    {
        public frmVencimientosCompra(object toDocCompra, bool tlModoConsulta, System.Collections.Generic.List<PrevisionPago> toListaPrevPag = null)
        {
            InitializeComponent();

            _oDocumento = toDocCompra;
    
            _lModoConsulta = tlModoConsulta;

            // The setup is skipped in the designer, so global variables are only read at run time.
            if (!DesignMode)
            {
                _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                _loDivMonedaEmpresa = new Divisa(_lcMonedaEmpresa);
                _llDivisaCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));

                if (toDocCompra != null) //Las previsiones que vienen informadas del Documento.
                {
                    eOperativaFrm = OperativaFrm.DocumentoFra;
                    _lstVencimientos = _Documento._Vencimientos;
                    // Foreign currency applies only when purchase currency is enabled and the
                    // header currency is non-blank and differs from the company currency.
                    _lMonedaPrevDifMonedaEmp = _llDivisaCompras && !string.IsNullOrWhiteSpace(((dynamic)toDocCompra)._Cabecera._Divisa) && (((dynamic)toDocCompra)._Cabecera._Divisa != _lcMonedaEmpresa);
                    _loDivMonedaPrevisiones = new Divisa(((dynamic)toDocCompra)._Cabecera._Divisa);
                    _lcMonedaPrevisiones = ((dynamic)toDocCompra)._Cabecera._Divisa;
                    _lnCambioMonedaPrevisiones = ((dynamic)toDocCompra)._Cabecera._Cambio;
                }                
                else if (toListaPrevPag != null) //Las previsiones como parámetro de entrada
                {
                    eOperativaFrm = OperativaFrm.PrevisionesFra;
                    // Sorting happens before the list is wrapped, so the binding list shows
                    // forecasts in due-date order.
                    toListaPrevPag = toListaPrevPag.OrderBy(x => x._Fecha_Vencim).ToList();
                    _lstVencimientos = new System.ComponentModel.BindingList<PrevisionPago>(toListaPrevPag);

                   
                    // Both queries use the same filter, so the currency and rate come from the
                    // same forecast. For example, if forecasts one and two have blank currency and
                    // forecast three has a currency with rate 1.1, forecast three's values are
                    // used.
                    string lcDivisa = toListaPrevPag.Where(x => !string.IsNullOrWhiteSpace(x._Divisa)).Select(x => x._Divisa).FirstOrDefault();
                    decimal lnCambio = toListaPrevPag.Where(x => !string.IsNullOrWhiteSpace(x._Divisa)).Select(x => x._Cambio).FirstOrDefault();
                    if (lcDivisa != null && !string.IsNullOrWhiteSpace(lcDivisa))
                    {
                        _loDivMonedaPrevisiones = new Divisa(lcDivisa);
                        _lcMonedaPrevisiones = lcDivisa;
                        _lnCambioMonedaPrevisiones = lnCambio;
                    }
                    else
                    {
                        // With no currency on any forecast, it falls back to the company currency
                        // at rate 1.
                        _loDivMonedaPrevisiones = new Divisa(_lcMonedaEmpresa);
                        _lcMonedaPrevisiones = _lcMonedaEmpresa;
                        _lnCambioMonedaPrevisiones = 1.0M;
                    }
                    _lMonedaPrevDifMonedaEmp = (_llDivisaCompras && !string.IsNullOrWhiteSpace(lcDivisa) && (lcDivisa != _lcMonedaEmpresa));
                }
                else
                {
                    eOperativaFrm = OperativaFrm.NoDeterminada;
                    _MessageBox("Especificación de parámetros de entrada a frmVencimientosCompra incorrecta, se tiene que trabajar con un documento de factura de compra o con un lista de previsiones de pago.",
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    // Returning here leaves the initial copy, the starting total and the event
                    // subscription unset.
                    return;
                }

                if (_llDivisaCompras && _lMonedaPrevDifMonedaEmp)
                    ewPanelTitulo3._Titulo = "Total factura (" + (!string.IsNullOrWhiteSpace(_loDivMonedaPrevisiones._Simbolo) ? _loDivMonedaPrevisiones._Simbolo : _loDivMonedaPrevisiones._Abrev) + ") ";
                
                // Each forecast is copied into a new object through _Clonar, giving a separate
                // starting snapshot.
                foreach (PrevisionPago item in _lstVencimientos)
                {
                    PrevisionPago lItem = new PrevisionPago();
                    lItem._Clonar(item);
                    _lstVencimInicial.Add(lItem);
                }

                if (_Vencimientos != null)
                {
                    // The total uses _ImporteDiv when the foreign currency applies, and _Importe
                    // otherwise.
                    _nImporteTotalVencimEntrada = _Vencimientos.Sum(prev => (_llDivisaCompras && _lMonedaPrevDifMonedaEmp) ? prev._ImporteDiv : prev._Importe);
                }

                Form_Suscripcion_Eventos();
            }
        }
     }
}
