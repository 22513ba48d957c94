/*
 * Computes the withholding amount for one purchase line. It reads company settings, the current
 * withholding settings passed in a dictionary, and data from the referenced document. It then
 * decides whether the line is subject to withholding. If it is, the rate is applied to the line
 * amount after removing the prompt-payment discount, either on the plain amount or on the amount
 * grossed up with VAT and any equivalence surcharge. The foreign-currency amount is used when the
 * purchase is in a currency other than the company's.
 */
using System;
using System.Collections.Generic;
using brinoria.articulo;
using brinoria.global;

namespace brinoria.docscompra
{

    public partial class clsRetencionCompras : IDisposable
    {
        #region "Métodos de Compatibilidad - Cálculo de Retenciones"

        private decimal Retencion_Linea(
            string tcArticulo,
            string tcTipoIva,
            decimal tnImporte,
            decimal tnImporteDivisa,
            bool tlRecEquivProveedor,
            Dictionary<string, object> toDicCurReter,
            dynamic toDocRef,
            bool tlIncluirProntoPago = true)
        {
            string lcTipoIva = "";
            decimal lnDtoPP = 0.0M;
            decimal lnImporteRet = 0.0M;
            decimal lnImportePP = 0.0M;

            string lcProveedor = toDocRef._Cabecera._Proveedor;

            bool lDivisaCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
            bool lbRecIvaInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_RecIVAInc"));

            // When modo_ret is true, the rate applies to the net amount only. When it is false,
            // the rate applies to the amount grossed up with VAT.
            bool lModoRetCur = Convert.ToBoolean(toDicCurReter["modo_ret"]);
            decimal lnRetCur = Convert.ToDecimal(toDicCurReter["retencion"]);
            string lcTipoIvaCur = System.Convert.ToString(toDicCurReter["tipo_iva"]);
            bool lbRecargIva = Convert.ToBoolean(toDicCurReter["recargo"]);
            decimal lnDtoPPCli = toDocRef._DtoPP._Pie;

            // Passing false leaves the prompt-payment discount out, so the full line amount is
            // taken as the base.
            if (tlIncluirProntoPago == false)
                lnDtoPPCli = 0.0M;

            bool lbRetIva = false;
            Articulo loArt = new Articulo();
            TipoIVA loTipo = new TipoIVA();

            // tnImporteDivisa is used only if the global flag is set, the document has a currency,
            // and that currency differs from _lcMonedaEmpresa. Otherwise tnImporte is used.
            if (lDivisaCompra && !String.IsNullOrWhiteSpace(toDocRef._Cabecera._Divisa) && toDocRef._Cabecera._Divisa != _lcMonedaEmpresa)
                lDivisaCompra = true;
            else
                lDivisaCompra = false;

            // A line is subject by default. It is excluded only when its article has "N" in the
            // retencion field.
            lbRetIva = true;

            if (!String.IsNullOrWhiteSpace(tcArticulo))
            {
                loArt._Codigo = tcArticulo;
                lbRetIva = Convert.ToString(loArt._Campo("retencion")) != "N";
            }

            int lnNumTiposIvaSujetos = toDocRef._NumTiposIvaSujetos;
            int lnNumTiposIvaNoSujetos = toDocRef._NumTiposIvaNoSujetos;
            bool llExento = toDocRef._Informacion_Tipo_Iva(tcTipoIva)["exento"];

            // An exempt VAT type excludes the line only when the document mixes subject and
            // non-subject VAT types.
            if ((lnNumTiposIvaSujetos > 0 && lnNumTiposIvaNoSujetos > 0) & llExento)
                lbRetIva = false;

            if (lbRetIva)
            {
                lcTipoIva = tcTipoIva;

                // The VAT type is taken from the parameter first, then from the dictionary, then
                // from the global wc_tipo_iva.
                if (!String.IsNullOrWhiteSpace(tcTipoIva))
                    lcTipoIva = tcTipoIva;
                else if (!String.IsNullOrWhiteSpace(lcTipoIvaCur))
                    lcTipoIva = lcTipoIvaCur;
                else
                    lcTipoIva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_tipo_iva"));

                if (lModoRetCur == true)
                {
                    if (lDivisaCompra == true)
                    {
                        lnImportePP = 0.0M;
                        if (lnDtoPPCli != 0.0M)
                            lnImportePP = tnImporteDivisa * lnDtoPPCli / 100.0M;

                        // Example: amount 1000, prompt-payment discount 2 gives 20, and a rate of
                        // 15 gives (1000 - 20) * 15 / 100 = 147.
                        lnImporteRet += (tnImporteDivisa - lnImportePP) * lnRetCur / 100.0M;
                    }
                    else
                    {
                        lnImportePP = 0.0M;
                        if (lnDtoPPCli != 0.0M)
                            lnImportePP = tnImporte * lnDtoPPCli / 100.0M;

                        lnImporteRet += (tnImporte - lnImportePP) * lnRetCur / 100.0M;
                    }
                }
                else
                {
                    loTipo._Codigo = lcTipoIva;
                    loTipo._Load();

                    var llEsCEE = loTipo._EsIvaCee();
                    // EU (CEE) VAT types add no VAT, so the factor stays 1. Otherwise 21% VAT
                    // gives a factor of 1.21.
                    var lnIVAF = 1.0M + (llEsCEE ? 0.0M : loTipo._IVA / 100.0M);

                    if (lDivisaCompra == true)
                    {
                        lnImportePP = 0.0M;
                        if (lnDtoPPCli != 0.0M)
                            lnImportePP = tnImporteDivisa * lnDtoPPCli / 100.0M;

                        lnImporteRet += (tnImporteDivisa - lnImportePP) * lnIVAF * lnRetCur / 100.0M;
                    }
                    else
                    {
                        lnImportePP = 0.0M;
                        if (lnDtoPPCli != 0.0M)
                            lnImportePP = tnImporte * lnDtoPPCli / 100.0M;

                        // Example: amount 1000, no discount, factor 1.21 and a rate of 1 gives
                        // 12.10.
                        lnImporteRet += (tnImporte - lnImportePP) * lnIVAF * lnRetCur / 100.0M;
                    }

                    // The surcharge share is added on top of the VAT share. lnDtoPP is reused here
                    // to hold the surcharge as a fraction, so 5.2 becomes 0.052, and 1000 * 0.052
                    // * 1 / 100 = 0.52.
                    if (lbRecargIva && loTipo._Recargo != 0.0M && !llEsCEE)
                    {
                        lnImportePP = 0.0M;
                        lnDtoPP = loTipo._Recargo / 100.0M;

                        if (lDivisaCompra == true)
                        {
                            if (lnDtoPPCli != 0.0M)
                                lnImportePP = tnImporteDivisa * lnDtoPPCli / 100.0M;

                            lnImporteRet += (tnImporteDivisa - lnImportePP) * lnDtoPP * lnRetCur / 100.0M;
                        }
                        else
                        {
                            if (lnDtoPPCli != 0.0M)
                                lnImportePP = tnImporte * lnDtoPPCli / 100.0M;

                            lnImporteRet += (tnImporte - lnImportePP) * lnDtoPP * lnRetCur / 100.0M;
                        }
                    }
                }
            }

            return lnImporteRet;
        }

        #endregion
    }
}
