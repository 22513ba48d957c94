/*
 * Computes the withholding amount for one document line, from the line's amounts, a withholding
 * settings dictionary and the document passed in as `dynamic`, which supplies the header, the
 * footer and the VAT-type lookups. It first decides whether the line is subject to withholding at
 * all. It then picks a base: net or VAT-inclusive, in company currency or in document currency.
 * The prompt-payment discount is taken off that base and the withholding percentage applied. In
 * VAT-inclusive mode with surcharge enabled, further portions for the equivalence surcharge may be
 * added on top.
 */
using System;
using System.Collections.Generic;

namespace brinoria.docsven
{
    public partial class Retencion : System.IDisposable
    {


        /// <summary>
        /// Returns zero when the line is not subject to withholding. The dictionary must hold the
        /// keys "modo_ret", "retencion", "tipo_iva" and "recargo". `toArticulo` is dereferenced
        /// whenever `tcArticulo` is non-blank.
        /// </summary>
        private decimal Retencion_Linea(string tcArticulo
            , string tcTipoIva
            , decimal tnImporte
            , decimal tnImporteDivisa
            , decimal tnImporteIva
            , decimal tnImporteDivisaIva
            , decimal tnPuntoVerde
            , string tcTipoIva_Pverde
            , bool tlRecEquivCliente
            , Dictionary<string, object> toDicCurReter
            , dynamic toDocumento
            , bool tlLineaPortes = false
            , bool tlIncluirProntoPago = true
            , brinoria.articulo.Articulo toArticulo = null)
        {
            // The customer code is only tested for being non-blank before the `tnPuntoVerde` VAT
            // gross-up in the company-currency VAT-inclusive branch.
            string lcCliente = toDocumento._Cabecera._Cliente;
            string lcTipoIvaRecargo = "";
            string lcTipoIva = "";
            decimal lnPuntoVerde;
            decimal lnDescuentoProntoPago = toDocumento._Pie._DtoPP;
            decimal lnImporteRetencion = decimal.Zero;
            decimal lnRecargo = decimal.Zero;
            decimal lnRetencionCalculada = decimal.Zero;
            decimal lnImporteRetencionTotal = 0;

            bool lcMonedaDoc = false;
            bool lcModoRetencion = false;
            bool lcRecargo = false;

            lcMonedaDoc = _lDivisa;
            lcModoRetencion = System.Convert.ToBoolean(toDicCurReter["modo_ret"]);
            lnRetencionCalculada = System.Convert.ToDecimal(toDicCurReter["retencion"]);
            lcTipoIva = System.Convert.ToString(toDicCurReter["tipo_iva"]);
            lcRecargo = System.Convert.ToBoolean(toDicCurReter["recargo"]);

            // With prompt payment excluded the discount becomes zero, so every branch below uses
            // its base undiscounted.
            if (!tlIncluirProntoPago)
            {
                lnDescuentoProntoPago = 0;
            }


            bool lRetencionCalculada;
            int lnNumTiposIvaSujetos, lnNumTiposIvaNoSujetos;
            bool llExento;

            // Document-currency amounts are used only when `_lDivisa` is set and the header
            // currency is non-blank and differs from `_lcMonedaEmpresa`.
            if (lcMonedaDoc && !String.IsNullOrWhiteSpace(toDocumento._Cabecera._Divisa) && toDocumento._Cabecera._Divisa != _lcMonedaEmpresa)
                lcMonedaDoc = true;
            else
                lcMonedaDoc = false;

            // A line without an article is always a candidate. A line with an article is excluded
            // when the article's "retencion" field is "N".
            lRetencionCalculada = true;
            if (!String.IsNullOrWhiteSpace(tcArticulo))
                lRetencionCalculada = Convert.ToString(toArticulo._Campo("retencion")) != "N";

            lnNumTiposIvaSujetos = toDocumento._NumTiposIvaSujetos;
            lnNumTiposIvaNoSujetos = toDocumento._NumTiposIvaNoSujetos;
            llExento = toDocumento._Informacion_Tipo_Iva(tcTipoIva)["exento"];
            // An exempt VAT type removes the line only when the document mixes subject and
            // non-subject VAT types. Otherwise exempt lines still take withholding.
            if ((lnNumTiposIvaSujetos > 0 && lnNumTiposIvaNoSujetos > 0) && llExento)
                lRetencionCalculada = false;


            if (lRetencionCalculada)
            {
                lcTipoIvaRecargo = "";
                // The surcharge VAT type is only resolved for the VAT-inclusive mode, the only
                // branch that reads it. It falls back from the line's type to the configured type
                // to the global "wc_tipo_iva".
                if (lcRecargo && !lcModoRetencion)
                {
                    if (!String.IsNullOrWhiteSpace(tcTipoIva))
                    {
                        lcTipoIvaRecargo = tcTipoIva;
                    }
                    else
                    {
                        if (!String.IsNullOrWhiteSpace(lcTipoIva))
                            lcTipoIvaRecargo = lcTipoIva;
                        else
                            lcTipoIvaRecargo = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_tipo_iva"));

                    }
                }

                // `tnPuntoVerde` counts only when `_lPverde` is on and the line has an article.
                lnPuntoVerde = _lPverde && (!String.IsNullOrWhiteSpace(tcArticulo)) ? tnPuntoVerde : 0;

                if (lcModoRetencion)
                {
                    if (lcMonedaDoc)
                    {
                        lnImporteRetencion = 0;
                        if (lnDescuentoProntoPago != 0)
                            lnImporteRetencion = tnImporteDivisa * lnDescuentoProntoPago / 100;
                        // Example: `tnImporteDivisa` 200, discount 2 and withholding 15 give a
                        // discount of 4, a base of 196 and a result of 29.4.
                        lnImporteRetencionTotal = lnImporteRetencionTotal + (tnImporteDivisa - lnImporteRetencion) * lnRetencionCalculada / 100;
                    }
                    else
                    {
                        lnImporteRetencion = 0;
                        if (lnDescuentoProntoPago != 0)
                        {
                            lnImporteRetencion = tnImporte * lnDescuentoProntoPago / 100;
                            lnImporteRetencion = lnImporteRetencion + lnPuntoVerde * lnDescuentoProntoPago / 100;
                        }
                        // The `tnPuntoVerde` amount joins the net base and is discounted too.
                        // Example: `tnImporte` 100, `tnPuntoVerde` 10 and discount 5 give 5.5 off,
                        // a base of 104.5, and 15.675 at 15%.
                        lnImporteRetencionTotal = lnImporteRetencionTotal + (tnImporte + lnPuntoVerde - lnImporteRetencion) * lnRetencionCalculada / 100;
                    }
                }
                else
                {
                    if (lcMonedaDoc)
                    {
                        lnImporteRetencion = 0;
                        if (lnDescuentoProntoPago != 0)
                            lnImporteRetencion = tnImporteDivisaIva * lnDescuentoProntoPago / 100;
                        lnImporteRetencionTotal = lnImporteRetencionTotal + (tnImporteDivisaIva - lnImporteRetencion) * lnRetencionCalculada / 100;
                    }
                    else
                    {
                        lnImporteRetencion = 0;
                        if (lnDescuentoProntoPago != 0)
                            lnImporteRetencion = tnImporteIva * lnDescuentoProntoPago / 100;

                        decimal lnPuntoVerdeRecargoEquivalenciaArticulo = 0;
                        decimal lnPuntoVerdeIva = 0;
                        // `tnPuntoVerde` is grossed up with the rate of `tcTipoIva_Pverde`. The
                        // surcharge rate is added when the customer has equivalence surcharge and
                        // either `_lRecivainc` is set or the document is not VAT-inclusive.
                        // Example: 10 at 21% plus 5.2% gives 12.62.
                        if (_lPverde && lnPuntoVerde != 0 && !String.IsNullOrWhiteSpace(tcArticulo) && !String.IsNullOrWhiteSpace(tcTipoIva) && !String.IsNullOrWhiteSpace(lcCliente))
                        {
                            lnPuntoVerdeRecargoEquivalenciaArticulo = toDocumento._Informacion_Tipo_Iva(tcTipoIva_Pverde)["iva"];
                            lnPuntoVerdeRecargoEquivalenciaArticulo += (tlRecEquivCliente && (_lRecivainc || toDocumento._Cabecera._IvaInc == false)) ? Convert.ToDecimal(toDocumento._Informacion_Tipo_Iva(tcTipoIva_Pverde)["recarg"]) : 0.0m;
                            lnPuntoVerdeIva = lnPuntoVerde * (1 + lnPuntoVerdeRecargoEquivalenciaArticulo / 100);

                            if (lnDescuentoProntoPago != decimal.Zero)
                                lnImporteRetencion = lnImporteRetencion + lnPuntoVerdeIva * lnDescuentoProntoPago / 100;
                        }

                        // When the condition above fails, `lnPuntoVerdeIva` stays 0 and only
                        // `tnImporteIva` forms the base.
                        lnImporteRetencionTotal = lnImporteRetencionTotal + ((tnImporteIva + lnPuntoVerdeIva) - lnImporteRetencion) * lnRetencionCalculada / 100;
                    }

                    if (lcRecargo)
                    {
                        lnRecargo = toDocumento._Informacion_Tipo_Iva(lcTipoIvaRecargo)["recarg"];
                        if (lnRecargo != decimal.Zero)
                        {
                            // After negation, the surcharge portion is added only for a carriage
                            // line, or for a VAT-inclusive document where `_lRecivainc` is off.
                            if (!(!tlLineaPortes && (toDocumento._Cabecera._IvaInc == false || (toDocumento._Cabecera._IvaInc == true && _lRecivainc))))
                            {
                                if (lcMonedaDoc)
                                {
                                    lnImporteRetencion = 0;
                                    if (lnDescuentoProntoPago != 0)
                                        lnImporteRetencion = tnImporteDivisa * lnDescuentoProntoPago / 100;
                                    // The surcharge portion is the discounted net base times the
                                    // surcharge rate times the withholding rate. Example: 100,
                                    // 5.2% and 15% give 0.78.
                                    lnImporteRetencionTotal = lnImporteRetencionTotal + (tnImporteDivisa - lnImporteRetencion) * lnRecargo / 100 * lnRetencionCalculada / 100;
                                }
                                else
                                {
                                    lnImporteRetencion = 0;
                                    if (lnDescuentoProntoPago != 0)
                                        lnImporteRetencion = tnImporte * lnDescuentoProntoPago / 100;
                                    lnImporteRetencionTotal = lnImporteRetencionTotal + (tnImporte - lnImporteRetencion) * lnRecargo / 100 * lnRetencionCalculada / 100;
                                    if (_lPverde && lnPuntoVerde != 0)
                                    {
                                        // Reusing `lnRecargo` for the rate of `tcTipoIva_Pverde`
                                        // does not disturb the line portion, which was already
                                        // added at the line above.
                                        lnRecargo = toDocumento._Informacion_Tipo_Iva(tcTipoIva_Pverde)["recarg"];
                                        lnImporteRetencion = 0;
                                        if (lnDescuentoProntoPago != 0)
                                            lnImporteRetencion = lnPuntoVerde * lnDescuentoProntoPago / 100;
                                        lnImporteRetencionTotal = lnImporteRetencionTotal + (lnPuntoVerde - lnImporteRetencion) * lnRecargo / 100 * lnRetencionCalculada / 100;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The result is the sum of every portion added above, or 0 when withholding did not
            // apply.
            return lnImporteRetencionTotal;
        }
    }
}
