/*
 * Turns the totals of a sales document's footer into display strings for a report, returned as a
 * dictionary keyed by report field names. `_Obtener_Filtros_SageReports` reads two flags from the
 * optional parameters. If the document is valued, it formats totals, the discount, withholding,
 * tax breakdown, surcharge and deliveries with masks taken from the document's print settings or
 * its currency. It then adds shipping, delivery conditions and the environmental contribution
 * whether or not the document is valued. Withholding comes from `_Calcular_Retencion` on the
 * owning document, and some texts depend on global variables read through `EW_GLOBAL`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.docventatpv;
using Diccionarios = brinoria.@global.Diccionarios;
using brinoria.reports;
using System.Data.SqlClient;

namespace brinoria.docsven {
    #region obveVanPie

    public partial class Docsven {

        public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades {

            /// <summary>
            /// Método que obtiene todos los filtros a aplicar en la base de datos para los informes de venta
            /// </summary>
            /// <param name="tdicParametros">
            /// Diccionario con parametros opcionales a añadir al diccionario de filtros
            /// </param>
            public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null) {
                // Every value added is a string, and each key is added once, since Dictionary.Add
                // would throw on a repeated key. Only "_Valorado" and "_IVA_Desglosado" are read
                // from tdicParametros; any other entries are ignored and not copied into the
                // result.
                Dictionary<string, object> dicRetorno = new Dictionary<string, object>();
                bool llValorado = false;
                bool llIvaDesglosado = false;
                // The document's _DocPrint must be a DocPrintVenta, because the cast result is
                // dereferenced below with no null check.
                DocPrintVenta oDocPrintVentaAux = _oDocVentaRef._DocPrint as DocPrintVenta;
                if (tdicParametros != null) {
                    if (tdicParametros.ContainsKey("_Valorado")) {
                        // Convert.ToBoolean accepts a bool or a string such as "true"; a missing
                        // key leaves the flag false, so by default nothing is valued.
                        llValorado = Convert.ToBoolean(tdicParametros["_Valorado"]);
                    }
                    if (tdicParametros.ContainsKey("_IVA_Desglosado")) {
                        llIvaDesglosado = Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]);
                    }
                }
                // With an active currency, amounts use the currency's own mask; otherwise they use
                // the print settings' amount mask.
                ewMascara oMascaraImportes = oDocPrintVentaAux._DivisaActiva
                    ? _oDocVentaRef._Cabecera._oDivisa._MascaraImporte
                    : oDocPrintVentaAux._Mascara_Importes;
                ewMascara oMascaraPorcentajes = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);
                // Fixed text used only in the environmental contribution line, so that line names
                // the same currency whatever the document's currency is.
                string lcMoneda = "Euro";
                // Each output starts empty so that an unvalued document, or a concept that does
                // not apply, still yields its key with "" instead of a missing key.
                string lcTotalBase = string.Empty;
                string lcTotalDocumento = string.Empty;
                string lcTotalDocumentoDivisa = string.Empty;
                string lcProntoPago = string.Empty;
                string lcProntoPagoPorcen = string.Empty;
                string lcBaseIva = string.Empty;
                string lcIvaPorcen = string.Empty;
                string lcIva = string.Empty;
                string lcIvaRecPorcen = string.Empty;
                string lcIvaRec = string.Empty;
                string lcFinan = string.Empty;
                string lcFinanPorcen = string.Empty;
                string lcFinanNombre = string.Empty;
                string lcEntrega = string.Empty;
                string lcEntregaBaseIva = string.Empty;
                string lcReten = string.Empty;
                string lcRetenPorcen = string.Empty;
                string lcRetenNombre = string.Empty;
                string lcRetNoFiscNombre = string.Empty;
                string lcRetNoFisc = string.Empty;
                string lcRetNoFiscPorcen = string.Empty;
                string lcTotalSinRetNoFisc = string.Empty;
                // Everything in this block is skipped for unvalued documents, so all amount, tax,
                // withholding, surcharge and delivery fields stay "".
                if (llValorado) {
                    lcTotalBase = oMascaraImportes.StringFormatNet(_TotalBase);
                    lcTotalDocumento = oMascaraImportes.StringFormatNet(_TotalDocumento);
                    // The currency total is always formatted with the print settings' mask, not
                    // with oMascaraImportes.
                    lcTotalDocumentoDivisa = oDocPrintVentaAux._Mascara_Importes.StringFormatNet(_TotalImporteDivisa);
                    // Amount and percentage are only filled when the total is non-zero; Math.Abs
                    // does not change this test, which is the same as comparing with zero.
                    if (Math.Abs(_TotalPP) != decimal.Zero) {
                        lcProntoPago = oMascaraImportes.StringFormatNet(_TotalPP);
                        lcProntoPagoPorcen = oMascaraPorcentajes.StringFormatNet(_DtoPP);
                    }
                    decimal ldImporteRetencion = 0.0m;
                    decimal ldRetencionPorcen = 0.0m;
                    string lcRetencionTipo = "";
                    Retencion oRetencion = new Retencion();
                    // The owning document fills the Retencion object with amount, percentage, type
                    // name and whether it is fiscal.
                    _oDocVentaRef._Calcular_Retencion(oRetencion);
                    ldImporteRetencion = oRetencion._ImporteRetencion;
                    ldRetencionPorcen = oRetencion._RetencionPorcen;
                    lcRetencionTipo = oRetencion._RetencionTipo;
                    // A zero withholding leaves both the fiscal and the non-fiscal set of fields
                    // empty; otherwise exactly one set is filled.
                    if (oRetencion._ImporteRetencion != decimal.Zero) {
                        if (oRetencion._TipoRetFiscNoFisc == TipoRetencionVentas.Fiscal) {
                            lcReten = oMascaraImportes.StringFormatNet(ldImporteRetencion);
                            lcRetenPorcen = oMascaraPorcentajes.StringFormatNet(ldRetencionPorcen);
                            lcRetenNombre = lcRetencionTipo;
                        }
                        else {
                            lcRetNoFisc = oMascaraImportes.StringFormatNet(ldImporteRetencion);
                            lcRetNoFiscPorcen = oMascaraPorcentajes.StringFormatNet(ldRetencionPorcen);
                            lcRetNoFiscNombre = lcRetencionTipo;
                            // For a non-fiscal withholding the total is also shown net of it: a
                            // total of 121.00 with a withholding of 15.00 gives 106.00.
                            lcTotalSinRetNoFisc = oMascaraImportes.StringFormatNet(_TotalDocumento - ldImporteRetencion);
                        }
                    }
                    oRetencion = null;
                    // The tax breakdown is built only when it was requested and the table has
                    // rows; otherwise the five breakdown fields stay "".
                    if (_Iva != null && _Iva.Rows.Count > 0 && llIvaDesglosado) {
                        string lcValor = "";
                        foreach (DataRow row in _Iva.Rows) {
                            // Columns are read by position 1 to 5, and each must hold a value
                            // Convert.ToDecimal accepts; DBNull would throw. Each row's value is
                            // appended on a new line, so every field becomes a multi-line column
                            // whose lines match the table rows.
                            lcValor = oMascaraImportes.StringFormatNet(Convert.ToDecimal(row[1]));
                            lcBaseIva += ((!string.IsNullOrEmpty(lcBaseIva)) ? string.Format("{0}{1}", Environment.NewLine, lcValor) : lcValor);
                            lcValor = oMascaraPorcentajes.StringFormatNet(Convert.ToDecimal(row[2]));
                            lcIvaPorcen += ((!string.IsNullOrEmpty(lcIvaPorcen)) ? string.Format("{0}{1}", Environment.NewLine, lcValor) : lcValor);
                            lcValor = oMascaraImportes.StringFormatNet(Convert.ToDecimal(row[3]));
                            lcIva += ((!string.IsNullOrEmpty(lcIva)) ? string.Format("{0}{1}", Environment.NewLine, lcValor) : lcValor);
                            // A zero surcharge becomes a single space rather than "", so the next
                            // row still gets its line break and lines stay aligned: rows with 0
                            // and 5.2 give " ", a newline, then 5.2 formatted.
                            lcValor = ((!(Convert.ToDecimal(row[4]) != decimal.Zero)) ? " " : oMascaraPorcentajes.StringFormatNet(Convert.ToDecimal(row[4])));
                            lcIvaRecPorcen += ((!string.IsNullOrEmpty(lcIvaRecPorcen)) ? string.Format("{0}{1}", Environment.NewLine, lcValor) : lcValor);
                            lcValor = ((!(Convert.ToDecimal(row[5]) != decimal.Zero)) ? " " : oMascaraImportes.StringFormatNet(Convert.ToDecimal(row[5])));
                            lcIvaRec += ((!string.IsNullOrEmpty(lcIvaRec)) ? string.Format("{0}{1}", Environment.NewLine, lcValor) : lcValor);
                        }
                    }
                    // The surcharge name is set only with a non-zero amount, so the label never
                    // appears without a value.
                    if (_TotalRecFinan != decimal.Zero) {
                        lcFinan = oMascaraImportes.StringFormatNet(_TotalRecFinan);
                        lcFinanPorcen = oMascaraPorcentajes.StringFormatNet(_RecFinan);
                        lcFinanNombre = "Recargo\u00a0Finan.";
                    }
                    decimal ldEntregaIva = default(decimal);
                    decimal ldEntregas = ldEntregaIva;
                    decimal ldEntregaBase = ldEntregaIva;
                    // Adds each delivery's _ImporteDiv; every element of _Entregas must be an
                    // IEntregasDoc or the foreach cast throws. With no deliveries the field is
                    // zero formatted, not "".
                    foreach (IEntregasDoc item in (IEnumerable)_oDocVentaRef._Entregas) {
                        ldEntregas += item._ImporteDiv;
                    }
                    lcEntrega = oMascaraImportes.StringFormatNet(ldEntregas);
                    // The explanatory text needs the global flag to be true and at least one
                    // delivery on the document.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac")) && _oDocVentaRef._Entregas.Count > 0) {
                        lcEntregaBaseIva = $"Importe de las entregas a cuenta. Base: {ldEntregaBase} - Iva: {ldEntregaIva}";
                    }
                }
                dicRetorno.Add("wc_Entrega", lcEntrega);
                dicRetorno.Add("wc_EntregaBaseIva", lcEntregaBaseIva);
                dicRetorno.Add("wc_TotalBase", lcTotalBase);
                dicRetorno.Add("wc_TotalDocumento", lcTotalDocumento);
                dicRetorno.Add("wc_TotalDocumentoDivisa", lcTotalDocumentoDivisa);
                dicRetorno.Add("wc_BaseIva", lcBaseIva);
                dicRetorno.Add("wc_IvaPercent", lcIvaPorcen);
                dicRetorno.Add("wc_Iva", lcIva);
                dicRetorno.Add("wc_IvaRecPercent", lcIvaRecPorcen);
                dicRetorno.Add("wc_IvaRec", lcIvaRec);
                // The tax name comes from a global variable and is added even for unvalued
                // documents.
                dicRetorno.Add("wc_Impuesto", Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")));
                dicRetorno.Add("wc_ProntoPago", lcProntoPago);
                dicRetorno.Add("wc_ProntoPagoPercent", lcProntoPagoPorcen);
                dicRetorno.Add("wc_Finan", lcFinan);
                dicRetorno.Add("wc_FinanPercent", lcFinanPorcen);
                dicRetorno.Add("wc_FinanNombre", lcFinanNombre);
                // These three fields show the fiscal withholding and fall back to the non-fiscal
                // one when only that exists. Only one branch above fills values, so the report
                // always finds whichever withholding applies here.
                dicRetorno.Add("wc_RetenPercent", string.IsNullOrEmpty(lcRetenPorcen) && !string.IsNullOrEmpty(lcRetNoFiscPorcen) ? lcRetNoFiscPorcen : lcRetenPorcen);
                dicRetorno.Add("wc_RetenNombre", string.IsNullOrEmpty(lcRetenNombre) && !string.IsNullOrEmpty(lcRetNoFiscNombre) ? lcRetNoFiscNombre : lcRetenNombre);
                dicRetorno.Add("wc_Reten", string.IsNullOrEmpty(lcReten) && !string.IsNullOrEmpty(lcRetNoFisc) ? lcRetNoFisc : lcReten);
                dicRetorno.Add("wc_RetNoFisc", lcRetNoFisc);
                dicRetorno.Add("wc_RetNoFiscNombre", lcRetNoFiscNombre);
                dicRetorno.Add("wc_TotalDocSinRetNoFisc", lcTotalSinRetNoFisc);
                // Stored as the text "true" or "false", keeping every value in the dictionary a
                // string.
                dicRetorno.Add("wl_Valorado", llValorado ? "true" : "false");
                string lcPortes = "";
                string lcPortesImport = "";
                string lcPortesImportDivisa = "";
                string lcCondEnt = "";
                string lcGastosNF = "";
                string lcKmDestino = "";
                string lcKmFrontera = "";
                // Shipping text is built only when there is a shipping object with a non-zero
                // _Importe; that test uses _Importe even when the currency amount is the one
                // shown.
                if (_Portes != null && _Portes._Importe != 0.0m) {
                    lcPortesImport = oMascaraImportes.StringFormatNet(oDocPrintVentaAux._DivisaActiva ? _Portes._ImporteDivisa : _Portes._Importe);
                    // This field always holds _Importe, formatted with the same mask as the
                    // displayed amount.
                    lcPortesImportDivisa = oMascaraImportes.StringFormatNet(_Portes._Importe);
                    string lcPortesTexto;
                    if (oDocPrintVentaAux._DivisaActiva) {
                        // Without a symbol the amount is followed by a space and the abbreviation.
                        // With a symbol on the right, "12,00" and "$" give "12,00$"; otherwise
                        // "$12,00".
                        if (string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._oDivisa._Simbolo)) {
                            lcPortesTexto = string.Format("{0} {1}", lcPortesImport, _oDocVentaRef._Cabecera._oDivisa._Abrev);
                        }
                        else {
                            lcPortesTexto = string.Format(_oDocVentaRef._Cabecera._oDivisa._PosicionSimbolo == DerechaIzquierda.Derecha
                                    ? "{0}{1}"
                                    : "{1}{0}", lcPortesImport,
                                _oDocVentaRef._Cabecera._oDivisa._Simbolo);
                        }
                    }
                    else {
                        lcPortesTexto = lcPortesImport;
                    }
                    // The suffix depends on _Incluir_ProntoPago: false gives "DESPUÉS DE P.P.",
                    // true gives "ANTES DE P.P".
                    lcPortes = $"* PORTES {lcPortesTexto} {(!_Portes._Incluir_ProntoPago ? "DESPUÉS DE P.P." : "ANTES DE P.P")}";
                }
                if (_Portes != null) {
                    // Delivery conditions are copied whenever a shipping object exists, even with
                    // a zero shipping amount.
                    lcCondEnt = _Portes._Condiciones_Entrega;
                    if (_oDocVentaRef is obveVanTPV || _oDocVentaRef is obveVanFRA) {
                        lcGastosNF = oMascaraImportes.StringFormatNet(_Portes._GastosNF);
                        // Math.Truncate drops the fraction, so 12.7 km becomes "12".
                        lcKmDestino = Convert.ToString(Math.Truncate(_Portes._KmDestino));
                        lcKmFrontera = Convert.ToString(Math.Truncate(_Portes._KmFrontera));
                    }
                }
                dicRetorno.Add("wc_PortesImport", lcPortesImport);
                dicRetorno.Add("wc_PortesImportDivisa", lcPortesImportDivisa);
                dicRetorno.Add("wc_Portes", lcPortes);
                dicRetorno.Add("wc_CondEnt", lcCondEnt);
                // Only obveVanTPV and obveVanFRA documents get these three keys; other document
                // types lack them entirely, while these two get "" when there is no shipping
                // object.
                if (_oDocVentaRef is obveVanTPV || _oDocVentaRef is obveVanFRA) {
                    dicRetorno.Add("wc_GastosNF", lcGastosNF);
                    dicRetorno.Add("wc_KmDestino", lcKmDestino);
                    dicRetorno.Add("wc_KmFrontera", lcKmFrontera);
                }
                string lcPuntoVerde = "";
                // The contribution line does not depend on the valued flag. It appears whenever
                // its total is non-zero and always ends with "EURO", from the upper-cased fixed
                // currency name.
                if (_TotalPuntoVerde != decimal.Zero) {
                    lcPuntoVerde = oMascaraImportes.StringFormatNet(_TotalPuntoVerde);
                    lcPuntoVerde = string.Format("IMPORTE CONTRIBUCIÓN S.I.G., LEY 11/97 DEL 24 DE ABRIL {0} {1} ", lcPuntoVerde,
                        lcMoneda.ToUpper());
                }
                dicRetorno.Add("wc_PVerde", lcPuntoVerde);
                return dicRetorno;
            }
        }

        #endregion
    }
}
