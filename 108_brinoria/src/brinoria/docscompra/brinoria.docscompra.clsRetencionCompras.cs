/*
 * Works out the freight amounts, prompt-payment flag and VAT type that the purchase retention code
 * uses for a document, returning them through ref parameters. Invoices, and delivery notes that
 * already carry an invoice, take freight from the "portesc" table. Other delivery notes take it
 * from their own footer. When the freight is marked VAT-included and has a VAT type, both amounts
 * are reduced to net and rounded to the global decimals setting.
 */
using System.Collections.Generic;
using brinoria.articulo;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.global;

namespace brinoria.docscompra
{
    public partial class clsRetencionCompras : System.IDisposable
    {
        /// <summary>
        /// Only invoices and delivery notes assign the outputs. For any other document type every
        /// ref value keeps whatever the caller passed in.
        /// </summary>
        private void Obtener_Importe_Portes(string tcEmpresa, string tcNumero, string tcProveedor, dynamic toDocRef, ref decimal tnImportePortes, ref decimal tnImporteDivPortes, ref bool tlIncluirProntoPagoPortes, ref string tcIva_Portes)
        {
            bool llIvaIncluido = false;
            if (toDocRef._TipoDocumento == eTipoDocumento.FacturaCompra || (toDocRef._TipoDocumento == eTipoDocumento.AlbaranCompra && !string.IsNullOrWhiteSpace(toDocRef._Cabecera._Factura)))
            {
                Dictionary<string, object> resultado = new Dictionary<string, object>();
                string tcTabla = "portesc";
                string[] lcpar = new string[] { "empresa", "proveedor", "albaran" };
                object[] lvpar = new string[] { tcEmpresa, tcProveedor, tcNumero };

                // The row is matched on company, supplier and the document number, which is passed
                // as the albaran key for invoices as well.
                resultado = DB.SQLREGValor(tcTabla, lcpar, lvpar, "GESTION");
                // When freight is excluded from the invoice, only the amounts and VAT type are
                // reset. The prompt-payment flag keeps the caller's value.
                if (System.Convert.ToBoolean(resultado["inc_fra"]))
                {
                    tnImportePortes = System.Convert.ToDecimal(resultado["importe"]);
                    tnImporteDivPortes = System.Convert.ToDecimal(resultado["importediv"]);
                    tlIncluirProntoPagoPortes = System.Convert.ToBoolean(resultado["inc_pp"]);
                    llIvaIncluido = System.Convert.ToBoolean(resultado["iva_inc"]);
                    tcIva_Portes = System.Convert.ToString(resultado["tipo_iva"]);

                    if (llIvaIncluido && !string.IsNullOrWhiteSpace(tcIva_Portes))
                    {
                        TipoIVA tipoIVA = new TipoIVA();
                        tipoIVA._Codigo = tcIva_Portes;
                        // The rate is turned into a divisor, so a 21 rate gives 1.21 and 121.00
                        // VAT-included becomes 100.00 net.
                        decimal IVA = 1M + tipoIVA._IVA / 100M;
                        int decimales = System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                        tnImportePortes = FUNCTIONS._Round(tnImportePortes / IVA, decimales);
                        tnImporteDivPortes = FUNCTIONS._Round(tnImporteDivPortes / IVA, decimales);
                    }
                }
                else
                {
                    tnImportePortes = tnImporteDivPortes = 0;
                    tcIva_Portes = "";
                }
            }
            else if (toDocRef._TipoDocumento == eTipoDocumento.AlbaranCompra)
            {
                if (toDocRef._Pie._Portes._Incluir_EnFactura)
                {
                    tnImportePortes = (decimal)toDocRef._Pie._Portes._Importe;
                    tnImporteDivPortes = (decimal)toDocRef._Pie._Portes._ImporteDivisa;
                    tlIncluirProntoPagoPortes = (bool)toDocRef._Pie._Portes._Incluir_ProntoPago;
                    llIvaIncluido = (bool)toDocRef._Pie._Portes._Iva_Incluido;
                    tcIva_Portes = (string)toDocRef._Pie._Portes._Tipo_Iva;

                    // This applies the same net-of-VAT conversion as the table branch, so both
                    // sources return comparable amounts.
                    if (llIvaIncluido && !string.IsNullOrWhiteSpace(tcIva_Portes))
                    {
                        TipoIVA tipoIVA = new TipoIVA();
                        tipoIVA._Codigo = tcIva_Portes;
                        decimal IVA = 1M + tipoIVA._IVA / 100M;
                        int decimales = System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                        tnImportePortes = FUNCTIONS._Round(tnImportePortes / IVA, decimales);
                        tnImporteDivPortes = FUNCTIONS._Round(tnImporteDivPortes / IVA, decimales);
                    }
                }
                else
                {
                    tnImportePortes = tnImporteDivPortes = 0;
                    tcIva_Portes = "";
                }

            }
        }
    }
}
