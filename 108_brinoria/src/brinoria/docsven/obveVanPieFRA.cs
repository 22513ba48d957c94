/*
 * Builds the footer values passed to SageReports for a sales invoice: it starts from the base
 * class's filter dictionary and, when invoice deliveries apply, replaces the total and VAT entries
 * with amounts net of the deliveries linked to this invoice. The parent document is reached
 * late-bound through _oDocVentaRef, set by the one-argument constructor, and supplies print
 * settings, currency, customer deliveries and the document number. VAT lines come from the
 * inherited _Iva table and are written as newline-joined text, one line per VAT row, so the report
 * columns line up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    public class obveVanPieFRA : brinoria.docventatpv.obveVanPieTPV
    {
        public obveVanPieFRA() {
        }
        /// <summary>
        /// Stores the owning sales document; _Obtener_Filtros_SageReports reads it as dynamic, so
        /// it must be set before that call and expose every member used there.
        /// </summary>
        public obveVanPieFRA(object toParent) {
            _oDocVentaRef = toParent;
        }
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null){
        string lcTexto, lcTexto1, lcTexto2, lcTexto3, lcTexto4, lcTexto5, lcTexto6, lcTexto8,
              lcTexto10;
        decimal lnBase, lnLiquido, lnEntregas, lnWLiquido, lnVat, lnIva, lnReAmount, lnReCost;
        bool lbLineasTxtCompletos = false, lbIvaDesglosado = false;
        dynamic ewDocVen = _oDocVentaRef;
        // The print settings must be a DocPrintVenta, otherwise ldDocPrint is null and reading
        // _DivisaActiva below throws.
        DocPrintVenta ldDocPrint = ewDocVen._DocPrint as DocPrintVenta;
        // Without parameters both flags stay false, so only the two delivery entries at the end
        // are rewritten.
        if (tdicParametros != null)
        {
        if (tdicParametros.ContainsKey("_Valorado")) { lbLineasTxtCompletos = Convert.ToBoolean(tdicParametros["_Valorado"]); }
        if (tdicParametros.ContainsKey("_IVA_Desglosado")) { lbIvaDesglosado = Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]); };
        }
        lcTexto = String.Empty; lcTexto1 = String.Empty; lcTexto2 = String.Empty; lcTexto3 = String.Empty; lcTexto4 = String.Empty; lcTexto5 = String.Empty; lcTexto6 = String.Empty;
        lcTexto8 = String.Empty; lcTexto10 = String.Empty;
        lnBase = 0; lnLiquido = 0; lnEntregas = 0; lnWLiquido = 0; lnVat = 0; lnIva = 0; lnReAmount = 0; lnReCost = 0;
        // Amounts use the document currency's mask when the print has an active currency,
        // otherwise the print's amount mask; percentages use the global percentage mask.
        ewMascara ldMascaraImporte = ldDocPrint._DivisaActiva ? ewDocVen._Cabecera._oDivisa._MascaraImporte : ldDocPrint._Mascara_Importes;
        ewMascara ldMascaraPorcentaje = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        var ldFiltros = base._Obtener_Filtros_SageReports(tdicParametros);
        // Default delivery total, overwritten below by the sum over this invoice's deliveries when
        // that branch runs.
        lnEntregas = (decimal)ewDocVen.Total_Entregas_Factura();
        // The delivery breakdown needs both the global wl_entfac setting and the _Valorado
        // parameter.
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac")) && lbLineasTxtCompletos)
        {
            // Filtra por el numero de la factura actual
            List<EntregasFactura.Entrega> loEntregas = ((Cliente)ewDocVen._Cabecera._oCliente)._TRelEntregas._Items
                .Where(loRow => loRow._N_Factura.TrimEnd() == ewDocVen._Letra + ewDocVen._Numero)
                .ToList();
            // With no matching deliveries the base filters are kept and only the delivery keys
            // change.
            if (loEntregas.Count > 0)
            {
                // Agrupa los iva de las entregas
                var loGruposIva = loEntregas.GroupBy(loRow => new { loRow._TipoIva })
                           .Select(g => new
                           {
                               TipoIva = g.Key._TipoIva,
                               Grupo = g,
                               Liquidado = g.Sum(t => t._Liquidado) // Suma todos los Liquidado de cada grupo
                           });

                // Suma los liquidos de cada grupo
                lnEntregas = Convert.ToDecimal(loGruposIva.Sum(t => t.Liquidado));
                // The total shown is the document total less the deliveries, e.g. 1210 minus 121
                // gives 1089.
                lcTexto5 = ldMascaraImporte.StringFormatNet(_TotalDocumento - lnEntregas);
                lcTexto6 = ldDocPrint._Mascara_Importes.StringFormatNet(_TotalImporteDivisa);
                // The per-rate breakdown also needs _IVA_Desglosado and at least one VAT row;
                // otherwise the VAT keys below are replaced with empty text.
                if ((_Iva != null && _Iva.Rows.Count > 0) && lbIvaDesglosado)
                {
                    string lcValor = "";
                    foreach (DataRow dataRow in _Iva.Rows)
                    {
                        // Busca en el gupo TipoIva
                        var loGrupo = loGruposIva.FirstOrDefault(loGupo => loGupo.TipoIva == Convert.ToString(dataRow["CODIGO"]));
                        // A row whose CODIGO equals a delivery VAT type has the deliveries taken
                        // out of its base; other rows are copied as stored.
                        if (loGrupo != null)
                        {
                            // Worked example: deliveries of 121 at 21 percent give lnIva 100
                            // (delivery base) and lnWLiquido 21 (its tax); a row base of 500 then
                            // leaves lnBase 400 and lnLiquido 84, the tax recomputed on the
                            // reduced base.
                            lnVat = Convert.ToDecimal(dataRow[2]);
                            // Calcula baseIva
                            lnIva = loGrupo.Liquidado / (1 + lnVat / 100);
                            // Calcula Iva
                            lnWLiquido = loGrupo.Liquidado - lnIva;
                            // Calcula baseIva * Porcentaje Iva
                            lnBase = (Convert.ToDecimal(dataRow[1]) - lnIva);
                            lnLiquido = lnBase * lnVat / 100;
                            // Running totals of delivery base and tax over all matched rows feed
                            // the wc_EntregaBaseIva text.
                            lnReAmount += lnIva;
                            lnReCost += lnWLiquido;

                            lcValor = ldMascaraImporte.StringFormatNet(lnBase);
                            // Each column string gets one line per VAT row, joined with
                            // Environment.NewLine, so the report shows the columns side by side.
                            lcTexto += string.IsNullOrEmpty(lcTexto) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                            lcValor = ldMascaraPorcentaje.StringFormatNet(lnVat);
                            lcTexto1 += string.IsNullOrEmpty(lcTexto1) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                            lcValor = ldMascaraImporte.StringFormatNet(lnLiquido);
                            lcTexto2 += string.IsNullOrEmpty(lcTexto2) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                            // Columns 4 and 5 feed the wc_IvaRecPercent and wc_IvaRec texts and
                            // are shown only when non-zero.
                            if (Convert.ToDecimal(dataRow[4]) != Decimal.Zero)
                            {
                                lcValor = ldMascaraPorcentaje.StringFormatNet(Convert.ToDecimal(dataRow[4]));
                            }
                            else
                            {
                                // A single space instead of an empty string keeps this line
                                // counted: an empty first value would make the next row's value
                                // join without a newline and shift the column.
                                lcValor = " ";
                            }
                            lcTexto3 += string.IsNullOrEmpty(lcTexto3) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                            if (Convert.ToDecimal(dataRow[5]) != Decimal.Zero)
                            {
                                lcValor = ldMascaraImporte.StringFormatNet(Convert.ToDecimal(dataRow[5]));
                            }
                            else
                            {
                                lcValor = " ";
                            }
                            lcTexto4 += string.IsNullOrEmpty(lcTexto4) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                        }
                        else
                        {
                            // Iva que no tiene Entregas Pendientes
                            lcValor = ldMascaraImporte.StringFormatNet(Convert.ToDecimal(dataRow[1]));
                            lcTexto += string.IsNullOrEmpty(lcTexto) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                            lcValor = ldMascaraPorcentaje.StringFormatNet(Convert.ToDecimal(dataRow[2]));
                            lcTexto1 += string.IsNullOrEmpty(lcTexto1) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                            // Unmatched rows keep the stored amount from column 3 instead of
                            // recomputing it.
                            lcValor = ldMascaraImporte.StringFormatNet(Convert.ToDecimal(dataRow[3]));
                            lcTexto2 += string.IsNullOrEmpty(lcTexto2) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                            if (Convert.ToDecimal(dataRow[4]) != Decimal.Zero)
                            {
                                lcValor = ldMascaraPorcentaje.StringFormatNet(Convert.ToDecimal(dataRow[4]));
                            }
                            else
                            {
                                lcValor = " ";
                            }
                            lcTexto3 += string.IsNullOrEmpty(lcTexto3) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                            if (Convert.ToDecimal(dataRow[5]) != Decimal.Zero)
                            {
                                lcValor = ldMascaraImporte.StringFormatNet(Convert.ToDecimal(dataRow[5]));
                            }
                            else
                            {
                                lcValor = " ";
                            }
                            lcTexto4 += string.IsNullOrEmpty(lcTexto4) ? lcValor : string.Format("{0}{1}", Environment.NewLine, lcValor);
                        }
                    }
                    // Filled only in the breakdown branch; otherwise wc_EntregaBaseIva is set to
                    // an empty string.
                    lcTexto10 = String.Format("Importe de las entregas a cuenta. Base: {0} - Iva: {1}", ldMascaraImporte.StringFormatNet(lnReAmount), ldMascaraImporte.StringFormatNet(lnReCost));
                }

                // Dictionary.Add throws on an existing key, so each key is removed first; Remove
                // on a missing key just returns false.
                ldFiltros.Remove("wc_TotalDocumento");
                ldFiltros.Remove("wc_TotalDocumentoDivisa");
                ldFiltros.Remove("wc_BaseIva");
                ldFiltros.Remove("wc_IvaPercent");
                ldFiltros.Remove("wc_Iva");
                ldFiltros.Remove("wc_IvaRecPercent");
                ldFiltros.Remove("wc_IvaRec");
                ldFiltros.Add("wc_TotalDocumento", lcTexto5);
                ldFiltros.Add("wc_TotalDocumentoDivisa", lcTexto6);
                ldFiltros.Add("wc_BaseIva", lcTexto);
                ldFiltros.Add("wc_IvaPercent", lcTexto1);
                ldFiltros.Add("wc_Iva", lcTexto2);
                ldFiltros.Add("wc_IvaRecPercent", lcTexto3);
                ldFiltros.Add("wc_IvaRec", lcTexto4);
            }
        }
        // These two keys are rewritten on every call, whichever branches ran.
        lcTexto8 = ldMascaraImporte.StringFormatNet(lnEntregas);
        ldFiltros.Remove("wc_Entrega");
        ldFiltros.Add("wc_Entrega", lcTexto8);
        ldFiltros.Remove("wc_EntregaBaseIva");
        ldFiltros.Add("wc_EntregaBaseIva", lcTexto10);
        return ldFiltros;
        }
    }
}
