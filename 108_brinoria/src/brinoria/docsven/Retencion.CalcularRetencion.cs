/*
 * Computes the withholding amount for a sales document, returns it and records the outcome in the
 * instance fields `_lHayRetencion`, `_lSobreBase`, `_nImporteRetencion`, `_cRetencionTipo`,
 * `_nRetencionPorcen` and `_eTipoRetFiscNoFisc`. A non-fiscal withholding is taken from the
 * document header or the client and applied once to the base or to the document total. Otherwise
 * fiscal withholding conditions are read, and `Retencion_Linea` is summed over every taxed line,
 * plus the freight of each document number and letter. Those fields are reset at the start, so
 * every return leaves them describing this call only.
 */
using static brinoria.docsven.Docsven;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.global.Diccionarios;
using System;
using System.Collections;
using System.Collections.Generic;

namespace brinoria.docsven
{
    public partial class Retencion : IDisposable
    {
        /// <summary>
        /// When `toCondicionesRetencion` is null, the conditions are loaded through
        /// `Obtener_Condiciones_Retencion`; passing them in skips that lookup.
        /// </summary>
        public decimal _Calcular_Retencion(dynamic toDocumento, Dictionary<string, object> toCondicionesRetencion = null)
        {
            decimal nPorcentaje = 0.0M;
            decimal nTotalBase = 0.0M;
            decimal nTotalDocumento = 0.0M;
            decimal nTotalProntoPago = 0.0M;
            decimal nImportePortes = 0.0M;
            decimal nImportePortesDivisa = 0.0M;
            decimal nImportePortesIva = 0.0M;
            decimal nImportePortesDivisaIva = 0.0M;
            string cEmpresa = "";
            string cTipoIvaPortes = "";
            bool lModoRet = false;
            bool lRetNoFiscal = false;
            bool lIvaIncluidoPortes = false;
            bool lRecargo = false;
            int nDecimales = 0;
            // The document is stored in `_oDocRef` before any early return, so it refers to this
            // document even when the result is zero.
            _oDocRef = toDocumento;
            Cliente oCliente;
            ewMascara oMascara = new ewMascara(KeyDiccionarioMascara.wc_tpc);
            // The output fields are reset first so that the early return below leaves no values
            // from a previous call.
            _lHayRetencion = false;
            _lSobreBase = false;
            _nImporteRetencion = 0.0M;
            _cRetencionTipo = "";
            _nRetencionPorcen = 0.0M;
            _eTipoRetFiscNoFisc = TipoRetencionVentas.Fiscal;
            cEmpresa = toDocumento._Empresa;
            nTotalBase = toDocumento._Pie._TotalBase;
            nTotalProntoPago = toDocumento._Pie._TotalPP;
            // The document total excludes the financial surcharge (`_TotalRecFinan`).
            nTotalDocumento = toDocumento._Pie._TotalDocumento - toDocumento._Pie._TotalRecFinan;
            if (nTotalBase == 0.0M && nTotalDocumento == 0.0M)
                return 0.0M;
            nDecimales = toDocumento._Cabecera._oDivisa._Decimales;
            oCliente = toDocumento._Cabecera._oCliente;

            // The header decides when the document is an invoice with a non-blank `_Asi`, or an
            // invoice or delivery note with a nonzero `_TpcRetNoFi`. In any other case the
            // client's non-fiscal flag decides.
            if (((toDocumento._TipoDocumento == eTipoDocumento.FacturaVenta || toDocumento._TipoDocumento == eTipoDocumento.Factura) && !string.IsNullOrWhiteSpace(toDocumento._Asi))
                || ((toDocumento._TipoDocumento == eTipoDocumento.FacturaVenta || toDocumento._TipoDocumento == eTipoDocumento.Factura || toDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta) && toDocumento._Cabecera._TpcRetNoFi != 0))
            {
                lRetNoFiscal = toDocumento._Cabecera._TpcRetNoFi != 0;
            }
            else
            {
                lRetNoFiscal = oCliente._RetencionNoFiscal;
            }
            lRecargo = oCliente._Recargo;

            if (lRetNoFiscal)
            {
                decimal nBaseNoSujeta = 0.0M;
                _lHayRetencion = true;
                // For delivery notes and invoices the percentage always comes from the header,
                // even when the client flag selected this branch. Other document types use the
                // client's percentage.
                if (toDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta || toDocumento._TipoDocumento == eTipoDocumento.FacturaVenta || toDocumento._TipoDocumento == eTipoDocumento.Factura)
                    nPorcentaje = toDocumento._Cabecera._TpcRetNoFi;
                else
                    nPorcentaje = oCliente._RetencionNoFiscalTPC;

                // The client field `modretnofi` equal to 1 selects withholding on the base; any
                // other value uses the document total.
                _lSobreBase = Convert.ToInt32(oCliente._Campo("modretnofi")) == 1;
                int nTiposIvaSujetos = toDocumento._NumTiposIvaSujetos;
                int nTiposIvaNoSujetos = toDocumento._NumTiposIvaNoSujetos;
                if (_lSobreBase)
                {
                    // Freight is added to the base only when it is nonzero, not included in the
                    // prompt-payment discount, and not entered with IVA included.
                    if ((toDocumento._Pie._Portes._Importe != 0 || toDocumento._Pie._Portes._ImporteDivisa != 0) && toDocumento._Pie._Portes._Incluir_ProntoPago == false && toDocumento._Pie._Portes._Iva_Incluido == false)
                    {
                        // The foreign-currency freight amount is used when the document currency
                        // is set and differs from `_lcMonedaEmpresa`.
                        nImportePortes = (!string.IsNullOrWhiteSpace(toDocumento._Cabecera._Divisa) && toDocumento._Cabecera._Divisa != _lcMonedaEmpresa) ? toDocumento._Pie._Portes._ImporteDivisa : toDocumento._Pie._Portes._Importe;
                        nTotalBase += nImportePortes;
                    }
                    // The non-subject base is subtracted only when the document mixes subject and
                    // non-subject IVA types.
                    if (nTiposIvaSujetos > 0 && nTiposIvaNoSujetos > 0)
                    {
                        nTotalBase -= toDocumento._Pie._ObtenerBaseIvaNoSujeto(out nBaseNoSujeta);
                    }
                    // Example: base 1000, prompt payment 20, 15% at 2 decimals gives (1000 - 20) *
                    // 15 / 100 = 147.00.
                    _nImporteRetencion = FUNCTIONS._Round((nTotalBase - nTotalProntoPago) * nPorcentaje / 100, nDecimales);
                }
                else
                {
                    if (nTiposIvaSujetos > 0 && nTiposIvaNoSujetos > 0)
                    {
                        // In total mode, both the value returned by `_ObtenerBaseIvaNoSujeto` and
                        // its out argument are removed from the total. In base mode, only the
                        // returned value is removed.
                        nTotalDocumento -= toDocumento._Pie._ObtenerBaseIvaNoSujeto(out nBaseNoSujeta);
                        nTotalDocumento -= nBaseNoSujeta;
                    }
                    // Example: total 1210 at 1% with 2 decimals gives 12.10.
                    _nImporteRetencion = FUNCTIONS._Round(nTotalDocumento * nPorcentaje / 100, nDecimales);
                }
                // The label shows the mode and the formatted percentage, such as "Reten.No
                // Fisc./Base (15)".
                _cRetencionTipo = (_lSobreBase ? "Reten.No Fisc./Base" : "Reten.No Fisc./TotalFra.") + " (" + oMascara.StringFormatNet(nPorcentaje) + ")";
                _nRetencionPorcen = nPorcentaje;
                _eTipoRetFiscNoFisc = TipoRetencionVentas.NoFiscal;
                return _nImporteRetencion;
            }

            if (toCondicionesRetencion == null)
            {
                toCondicionesRetencion = this.Obtener_Condiciones_Retencion(toDocumento);
            }
            // An empty conditions dictionary gives a percentage of zero, so the "retencion" key is
            // read only when the dictionary has entries.
            nPorcentaje = ((toCondicionesRetencion.Count > 0) ? Convert.ToDecimal(toCondicionesRetencion["retencion"]) : 0.0M);
            if (toCondicionesRetencion.Count == 0 || nPorcentaje == 0.0M)
            {
                _lHayRetencion = false;
                _lSobreBase = false;
                _nImporteRetencion = 0.0M;
                _cRetencionTipo = "";
                _nRetencionPorcen = 0.0M;
                _eTipoRetFiscNoFisc = TipoRetencionVentas.Fiscal;
                return 0.0M;
            }
            // `modo_ret` becomes `_lSobreBase` after the line loop. The per-line calculation
            // receives the whole conditions dictionary.
            lModoRet = Convert.ToBoolean(toCondicionesRetencion["modo_ret"]);
            if (nTotalBase != 0.0M || nTotalDocumento != 0.0M)
            {
                if (nPorcentaje != 0.0M)
                {
                    // The '@' strings act as sentinels that no real number or letter matches, so
                    // the first line always triggers a freight lookup.
                    string cNumeroAnterior = new string('@', 10);
                    string cLetraAnterior = new string('@', 2);
                    decimal nRetencion = 0.0M;
                    IEnumerator enumerator = ((IEnumerable)toDocumento._Lineas).GetEnumerator() as IEnumerator;
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            IDocVentaLin docVentaLin = (IDocVentaLin)enumerator.Current;
                            // Freight is fetched whenever the number or letter changes from the
                            // previous line. Lines must therefore arrive grouped by number and
                            // letter for each group to be counted once.
                            if (docVentaLin._Numero != cNumeroAnterior || docVentaLin._Letra != cLetraAnterior)
                            {
                                nImportePortes = 0.0M;
                                nImportePortesDivisa = 0.0M;
                                Obtener_Importe_Portes(cEmpresa, docVentaLin._Numero, docVentaLin._Letra, toDocumento, ref nImportePortes, ref nImportePortesDivisa, ref nImportePortesIva, ref nImportePortesDivisaIva, ref lIvaIncluidoPortes, ref cTipoIvaPortes);
                                if (nImportePortes != 0.0M)
                                {
                                    // Freight is passed with no article, no punto verde, the
                                    // freight flag set to true, and its own IVA-included flag.
                                    nRetencion += Retencion_Linea("", cTipoIvaPortes, nImportePortes, nImportePortesDivisa, nImportePortesIva, nImportePortesDivisaIva, 0.0M, "", lRecargo, toCondicionesRetencion, toDocumento, true, lIvaIncluidoPortes, null);
                                }
                                cNumeroAnterior = docVentaLin._Numero;
                                cLetraAnterior = docVentaLin._Letra;
                            }
                            // Lines with no IVA type, and lines marked `_Suplido`, add no
                            // withholding.
                            if (!string.IsNullOrWhiteSpace(docVentaLin._TipoIva) && !docVentaLin._Suplido)
                            {
                                string tipoIvaPV = "";
                                // A punto verde IVA type is passed only when `_lPverde` is on and
                                // the line has a punto verde amount. It falls back to the line's
                                // own IVA type.
                                if (_lPverde && docVentaLin._PuntoVerde != 0.0M)
                                {
                                    tipoIvaPV = (string.IsNullOrWhiteSpace(docVentaLin._TipoIvaPV) ? docVentaLin._TipoIva : docVentaLin._TipoIvaPV);
                                }
                                Articulo oArticulo = docVentaLin._oArticulo;
                                nRetencion += Retencion_Linea(docVentaLin._Articulo, docVentaLin._TipoIva, docVentaLin._Importe, docVentaLin._ImporteDivisa, docVentaLin._ImporteIva, docVentaLin._ImporteDivisaIva, docVentaLin._PuntoVerde, tipoIvaPV, lRecargo, toCondicionesRetencion, toDocumento, false, true, oArticulo);
                                // The line's article reference is cleared once `Retencion_Linea`
                                // has used it.
                                docVentaLin._oArticulo = null;
                            }
                        }
                    }
                    finally
                    {
                        (enumerator as IDisposable)?.Dispose();
                    }
                    // Rounding is applied once to the sum, not per line. With 2 decimals, line
                    // amounts of 0.004 and 0.004 give 0.01, not 0.00.
                    nRetencion = FUNCTIONS._Round(nRetencion, nDecimales);
                    _lSobreBase = lModoRet;
                    _nImporteRetencion = nRetencion;
                    _cRetencionTipo = (_lSobreBase ? "Reten./Base" : "Reten./TotalFra.") + " (" + oMascara.StringFormatNet(nPorcentaje) + ")";
                    _nRetencionPorcen = nPorcentaje;
                    _lHayRetencion = true;
                    _eTipoRetFiscNoFisc = TipoRetencionVentas.Fiscal;
                    return _nImporteRetencion;
                }
            }
            // Any other path leaves the fields stating that no withholding applies.
            _lHayRetencion = false;
            _cRetencionTipo = "";
            _nRetencionPorcen = 0.0M;
            _nImporteRetencion = 0.0M;
            _eTipoRetFiscNoFisc = TipoRetencionVentas.Fiscal;
            _lSobreBase = false;
            return _nImporteRetencion;
        }
    }
}
