/*
 * Builds a dictionary with a sales document's withholding percentage, withholding mode, VAT type
 * and surcharge flag. It starts from the company–client withholding rows. For invoices and
 * delivery notes that carry an invoice number and a posting reference, the percentage and mode
 * come from the posted invoice data, and VAT type and surcharge from that invoice's output VAT.
 * Otherwise VAT type and surcharge come from the client, and the percentage from the document
 * footer.
 */
using System;
using System.Collections.Generic;
using brinoria.empresa;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.db;
using System.Data;
using System.Xml.Serialization;
using brinoria.reports;
using brinoria.sepa;
using System.Collections.Concurrent;
using System.Data.SqlClient;


namespace brinoria.docsven
{
    public partial class Retencion : IDisposable
    {
        #region Retención Proveedor

        /// <summary>
        /// Obtener las condiciones de retencion para la factura y sus lineas
        /// </summary>
        /// <param name="toDocumento">Documento</param>
        /// <returns>Condiciones de retencion</returns>
        private Dictionary<string, object> Obtener_Condiciones_Retencion(dynamic toDocumento)
        {
            bool recargo = false;
            bool lHayRetencion = false;
            string tipoIva = "";            
            string codigoEmpresa = toDocumento._Empresa;
            string Codigo = toDocumento._Cabecera._oCliente._Codigo;
            DataTable dtInformacio_RetSoporFact = null;
            DataTable dtRetencion = null;


            Dictionary<string, object> oRetorno = new Dictionary<string, object>();

            // Without a company or client code no lookup is possible, so callers receive an empty
            // dictionary rather than an exception.
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(Codigo))
            {
                return oRetorno;
            }

            dtRetencion = _Informacion_RetEmpCli(codigoEmpresa, Codigo);

            if (dtRetencion.Rows.Count > 0)
                _lHayRetencion = true;

            if (toDocumento._TipoDocumento == eTipoDocumento.Factura || toDocumento._TipoDocumento == eTipoDocumento.FacturaVenta || toDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta)
            {
                if (!string.IsNullOrWhiteSpace(toDocumento._Cabecera._Factura) && !string.IsNullOrWhiteSpace(toDocumento._Asi))
                {
                    lHayRetencion = true;

                    string numeroFacura = toDocumento._Cabecera._Factura;

                    dtInformacio_RetSoporFact = _Informacion_RetSoporFact(toDocumento, numeroFacura);

                    // When the client has no withholding row, a blank row is created so that the
                    // invoice values below have somewhere to be written.
                    if (dtRetencion.Rows.Count == 0)
                    {
                        DataRow drRetencion = dtRetencion.NewRow();
                        drRetencion["recargo"] = false;
                        drRetencion["tipo_iva"] = "";
                        dtRetencion.Rows.Add(drRetencion);
                    }

                    // Only the first row of each table is read. A posted row with tipo_ret 15 and
                    // modo_ret 1 gives 15 and true; with no posted row the values are 0 and false.
                    dtRetencion.Rows[0]["retencion"] = (dtInformacio_RetSoporFact.Rows.Count > 0 ? Convert.ToDecimal(dtInformacio_RetSoporFact.Rows[0]["tipo_ret"]) : 0.0M);
                    dtRetencion.Rows[0]["modo_ret"] = (dtInformacio_RetSoporFact.Rows.Count > 0 ? Convert.ToInt32(dtInformacio_RetSoporFact.Rows[0]["modo_ret"]) == 1 : false);

                    //Ahora cargo la informacion del IVA Reperecutido de la Factura

                    Dictionary<string, object> dcIvareper = _Informacion_IvareperFact(codigoEmpresa, numeroFacura);

                    tipoIva = Convert.ToString(dcIvareper["tipo_iva"]);

                    recargo = Convert.ToDecimal(dcIvareper["recargo"]) != 0.0M;
                }
            }

            // This is reached with no row only when the client has none and the invoice branch did
            // not create one; the result is then an empty dictionary.
            if (dtRetencion.Rows.Count == 0)
            {
                return oRetorno;
            }

            //El tipo de iva y el recargo lo saco del cliente asociado al documento actul
            if (string.IsNullOrWhiteSpace(tipoIva))
            {
                // This fallback also runs on the invoice path whenever the invoice's output VAT
                // returned a blank VAT type.
                Cliente oCliente = (Cliente)toDocumento._Cabecera._oCliente;

                tipoIva = oCliente._TipoIVA;
                recargo = oCliente._Recargo;
            }

            dtRetencion.Rows[0]["tipo_iva"] = tipoIva;
            dtRetencion.Rows[0]["recargo"] = recargo;


            //Si no hay factura contabilizada, la retencion sale del Pie del documento
            if (!lHayRetencion)
            {
                // The local lHayRetencion is set only in the invoice branch, so every other
                // document takes its percentage from the footer.
                dtRetencion.Rows[0]["retencion"] = toDocumento._Pie._RetencionPorcen;

                //Salvo en pedidos, presupuestos y depósitos de venta, el modo de retencion también sale del Pie del documento
                if (toDocumento._TipoDocumento != eTipoDocumento.PedidoVenta && toDocumento._TipoDocumento != eTipoDocumento.PresupuestoVenta && toDocumento._TipoDocumento != eTipoDocumento.DepositoVenta)
                {
                    // For orders, quotes and deposits, modo_ret keeps the value loaded for the
                    // client.
                    dtRetencion.Rows[0]["modo_ret"] = Convert.ToInt32(toDocumento._Pie._RetencionModo) == 1;
                }
            }

            // The caller reads these four keys; retencion and modo_ret are converted here so the
            // dictionary holds decimal and bool values.
            oRetorno.Add("retencion", Convert.ToDecimal(dtRetencion.Rows[0]["retencion"]));
            oRetorno.Add("modo_ret", Convert.ToBoolean(dtRetencion.Rows[0]["modo_ret"]));
            oRetorno.Add("tipo_iva", tipoIva);
            oRetorno.Add("recargo", recargo);

            return oRetorno;
        }

        #endregion
    }
}
