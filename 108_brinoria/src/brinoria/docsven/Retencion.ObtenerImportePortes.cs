/*
 * Works out the shipping charge (portes) of a sales document and returns it through ref
 * parameters, both without and with IVA, in base amount and in document currency. Invoices, and
 * delivery notes whose header already names an invoice, read the charge from the portes table row
 * keyed by company, number and letter; other delivery notes, orders, quotes and deposits read it
 * from the document footer. Each source stores one amount plus a flag saying whether that amount
 * already includes IVA, and the other amount is derived from it with the IVA rate. When the charge
 * is not to go on the invoice, all amounts come back zero and the IVA type empty.
 */
using System;
using System.Collections.Generic;
using brinoria.functions;

namespace brinoria.docsven
{
    public partial class Retencion : IDisposable  
    {
    /// <summary>
    /// Any other document type leaves every ref parameter as passed in. tlIncluirProntoPagoPortes
    /// is set only when the charge is included; otherwise it keeps its incoming value.
    /// </summary>
    private void Obtener_Importe_Portes(string tcEmpresa
                                      , string tcNumero
                                      , string tcLetra
                                      , dynamic toDocumento
                                      , ref decimal tnImportePortes, ref decimal tnImporteDivPortes, ref decimal tnImportePortesIva, ref decimal tnImporteDivPortesIva, ref bool tlIncluirProntoPagoPortes, ref string tcIva_Portes)
        {
            bool llPortesIncluidos = false;

            // && binds tighter than ||, so a delivery note takes this branch only when its header
            // has an invoice number; one without falls to the footer branch below.
            if (toDocumento._TipoDocumento == eTipoDocumento.Factura || toDocumento._TipoDocumento == eTipoDocumento.FacturaVenta
                            || toDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta && !string.IsNullOrWhiteSpace(toDocumento._Cabecera._Factura))
            {
                Dictionary<string, object> loSqlResult = new Dictionary<string, object>();

                string pcTabla = "portes";
                string[] paColumnNames = { "empresa", "albaran", "letra" };
                string[] paValue = { tcEmpresa, tcNumero, tcLetra };
                // Row lookup in the GESTION database; the columns read below are inc_fra, inc_pp,
                // iva_inc, tipo_iva, importe and importediv.
                loSqlResult = db.DB.SQLREGValor(pcTabla, paColumnNames, paValue, "GESTION");

                if (Convert.ToBoolean(loSqlResult["inc_fra"]))
                {
                    tlIncluirProntoPagoPortes = Convert.ToBoolean(loSqlResult["inc_pp"]);
                    llPortesIncluidos = Convert.ToBoolean(loSqlResult["iva_inc"]);
                    tcIva_Portes = Convert.ToString(loSqlResult["tipo_iva"]);
                    // Multiplier built from the IVA percentage of the portes type: a rate of 21
                    // gives 1 + 21 / 100 = 1.21.
                    decimal tnPorcentajeIva = 1 + toDocumento._Informacion_Tipo_Iva(tcIva_Portes)["iva"] / 100;

                    // When the stored amounts already hold IVA, the net amounts are derived by
                    // dividing: 121 / 1.21 = 100.
                    if (llPortesIncluidos == true)
                    {
                        tnImportePortesIva = Convert.ToDecimal(loSqlResult["importe"]);
                        tnImporteDivPortesIva = Convert.ToDecimal(loSqlResult["importediv"]);

                        // The base amount rounds to _lnDecimales, while the currency amount rounds
                        // to the decimals of the document's currency.
                        tnImportePortes = FUNCTIONS._Round(tnImportePortesIva / tnPorcentajeIva
                                                         , _lnDecimales);

                        tnImporteDivPortes = FUNCTIONS._Round(tnImporteDivPortesIva / tnPorcentajeIva
                                                            , toDocumento._Cabecera._oDivisa._Decimales);
                    }
                    else
                    {
                        // When the stored amounts are net, the IVA amounts are derived by
                        // multiplying: 100 * 1.21 = 121.
                        tnImportePortes = Convert.ToDecimal(loSqlResult["importe"]);
                        tnImporteDivPortes = Convert.ToDecimal(loSqlResult["importediv"]);

                        tnImportePortesIva = FUNCTIONS._Round(tnImportePortes * tnPorcentajeIva
                                                            , _lnDecimales);
                        
                        tnImporteDivPortesIva = FUNCTIONS._Round(tnImporteDivPortes * tnPorcentajeIva
                                                                , toDocumento._Cabecera._oDivisa._Decimales);
                    }
                }
                else
                {
                    // The charge is not included on the invoice, so every amount is zeroed and the
                    // results contribute nothing for portes.
                    tnImportePortesIva = 0;
                    tnImporteDivPortesIva = 0;
                    tnImportePortes = 0;
                    tnImporteDivPortes = 0;
                    tcIva_Portes = "";
                }
            }
            else if (toDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta || toDocumento._TipoDocumento == eTipoDocumento.PedidoVenta
                            || toDocumento._TipoDocumento == eTipoDocumento.PresupuestoVenta || toDocumento._TipoDocumento == eTipoDocumento.DepositoVenta)
            {
                // Same derivation as the table branch, with the footer's portes settings as the
                // source instead of the stored row.
                if (toDocumento._Pie._Portes._Incluir_EnFactura)
                {
                    tlIncluirProntoPagoPortes = toDocumento._Pie._Portes._Incluir_ProntoPago;
                    llPortesIncluidos = toDocumento._Pie._Portes._Iva_Incluido;
                    tcIva_Portes = toDocumento._Pie._Portes._Tipo_Iva;
                    decimal tnPorcentajeIva = 1 + toDocumento._Informacion_Tipo_Iva(tcIva_Portes)["iva"] / 100;

                    if (llPortesIncluidos == true)
                    {
                        tnImportePortesIva = toDocumento._Pie._Portes._Importe;
                        tnImporteDivPortesIva = toDocumento._Pie._Portes._ImporteDivisa;

                        tnImportePortes = FUNCTIONS._Round(tnImportePortesIva / tnPorcentajeIva
                                                         , _lnDecimales);

                        tnImporteDivPortes = FUNCTIONS._Round(tnImporteDivPortesIva / tnPorcentajeIva
                                                            , toDocumento._Cabecera._oDivisa._Decimales);
                    }
                    else
                    {
                        tnImportePortes = toDocumento._Pie._Portes._Importe;
                        tnImporteDivPortes = toDocumento._Pie._Portes._ImporteDivisa;
                        
                        tnImportePortesIva = FUNCTIONS._Round(tnImportePortes * tnPorcentajeIva
                                                            , _lnDecimales);

                        tnImporteDivPortesIva = FUNCTIONS._Round(tnImporteDivPortes * tnPorcentajeIva
                                                                , toDocumento._Cabecera._oDivisa._Decimales);
                    }
                }
                else
                {
                    // Same zeroing as the table branch when the footer excludes the charge from
                    // the invoice.
                    tnImportePortesIva = 0;
                    tnImporteDivPortesIva = 0;
                    tnImportePortes = 0;
                    tnImporteDivPortes = 0;
                    tcIva_Portes = "";
                }
            }
        }
    }
}
