/*
 * Runs a bulk print, export or e-mail job over a set of document rows. _ImprimirDocumentos maps
 * _TipoDocumento to a DocPrint configuration, the name of the customer or supplier column, and a
 * readable label. It then shows the print dialog, filters and validates the rows, and runs the job
 * on a ProcessBar. When the work completes, either _SendMails or AfterExecution runs. _SetFiltro
 * adds a "Tipo" report filter for the same document types, using the same fallback to sales
 * delivery notes.
 */
using System;
using System.Data;
using brinoria.docsven;
using brinoria.formul.Classes;
using brinoria.reports;
using brinoria.enumerations;
using brinoria.ewbase;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Clase genérica para la gestión de la Impresión Masiva de Documentos
    /// </summary>
    public abstract partial class ImpresionMasivaDocumentos : brinoria.listados.Clases.Listados
    {
        #region Métodos

        /// <summary>
        /// Prints, exports or mails the given rows as documents of type _TipoDocumento. Nothing
        /// runs unless both the dialog and the mail validation succeed. The actual work is deferred
        /// to _oProcessBar and starts at _Start.
        /// </summary>
        protected virtual void _ImprimirDocumentos(DataRow[] trRowList)
        {
            DocPrint loDocPrintConfig;
            string lcTipoDocumentos;
            string lcCampoClienteProveedor;

            // Each case sets three values used later: the print configuration, the column
            // ("CLIENTE" or "PROVEEDOR") that _ValidarMailClientesProveedores and _ExecutePrint
            // read, and the lowercase label used in the progress title and by _SendMails.
            switch (_TipoDocumento)
            {
                case eTipoDocumento.AlbaranVenta:
                    loDocPrintConfig = (DocPrint)new brinoria.docventatpv.obveVanTPV()._DocPrint;
                    lcCampoClienteProveedor = "CLIENTE";
                    lcTipoDocumentos = "albaranes de venta";

                    break;
                case eTipoDocumento.Ticket:
                    loDocPrintConfig = (DocPrint)new brinoria.docventatpv.obveVanTPV()._DocPrint;
                    lcCampoClienteProveedor = "CLIENTE";
                    lcTipoDocumentos = "tickets de venta";

                    break;
                case eTipoDocumento.PedidoVenta:
                    loDocPrintConfig = (DocPrint)new brinoria.docsven.obveVanPED()._DocPrint;
                    lcCampoClienteProveedor = "CLIENTE";
                    lcTipoDocumentos = "pedidos de venta";

                    break;
                case eTipoDocumento.PresupuestoVenta:
                    loDocPrintConfig = (DocPrint)new brinoria.docsven.obveVanPRESUP()._DocPrint;
                    lcCampoClienteProveedor = "CLIENTE";
                    lcTipoDocumentos = "presupuestos de venta";

                    break;
                case eTipoDocumento.DepositoVenta:
                    loDocPrintConfig = (DocPrint)new brinoria.docsven.obveVanDEPOSITO()._DocPrint;
                    lcCampoClienteProveedor = "CLIENTE";
                    lcTipoDocumentos = "depósitos de venta";

                    break; 
                case eTipoDocumento.FacturaVenta:
                    // Sales invoices take their print configuration from a new
                    // ewDocPrintFraProcesos rather than from a document object's _DocPrint
                    // property.
                    new brinoria.docsven.obveVanFRA();
                    loDocPrintConfig = new brinoria.docsven.ewDocPrintFraProcesos();
                    lcCampoClienteProveedor = "CLIENTE";
                    lcTipoDocumentos = "facturas de venta";

                    break;
                case eTipoDocumento.AlbaranCompra:
                    loDocPrintConfig = (DocPrint)new brinoria.docscompra.ewDocCompraALBARAN()._DocPrint;
                    lcCampoClienteProveedor = "PROVEEDOR";
                    lcTipoDocumentos = "albaranes de compra";

                    break;
                case eTipoDocumento.FacturaCompra:
                    loDocPrintConfig = (DocPrint)new brinoria.docscompra.ewDocCompraFACTURA()._DocPrint;
                    lcCampoClienteProveedor = "PROVEEDOR";
                    lcTipoDocumentos = "facturas de compra";

                    break;
                case eTipoDocumento.PedidoCompra:
                    loDocPrintConfig = (DocPrint)new brinoria.docscompra.ewDocCompraPEDIDO()._DocPrint;
                    lcCampoClienteProveedor = "PROVEEDOR";
                    lcTipoDocumentos = "pedidos de compra";

                    break;
                case eTipoDocumento.PropuestaCompra:
                    loDocPrintConfig = (DocPrint)new brinoria.docscompra.ewDocCompraPROPUESTA()._DocPrint;
                    lcCampoClienteProveedor = "PROVEEDOR";
                    lcTipoDocumentos = "propuestas de compra";

                    break;
                case eTipoDocumento.DepositoCompra:
                    loDocPrintConfig = (DocPrint)new brinoria.docscompra.ewDocCompraDEPOSITO()._DocPrint;
                    lcCampoClienteProveedor = "PROVEEDOR";
                    lcTipoDocumentos = "depósitos de compra";

                    break;

                // Any type not listed above is handled exactly like AlbaranVenta.
                default:
                    loDocPrintConfig = (DocPrint)new brinoria.docventatpv.obveVanTPV()._DocPrint;
                    lcCampoClienteProveedor = "CLIENTE";
                    lcTipoDocumentos = "albaranes de venta";

                    break;
            }

            // Marks the configuration for multiple-document printing before the dialog is shown.
            loDocPrintConfig._ImpresionNormalMultiple = ImpresionNormalMultiple.Multiple;

            // If _Show_Print(2) returns false, the method ends here and no rows are processed.
            if (loDocPrintConfig._Show_Print(2))
            {
                // From this point on, trRowList holds only the rows that pass the filters chosen
                // in the dialog.
                trRowList = _AplicaFiltrosDocPrint(loDocPrintConfig, trRowList);

                // The ref parameter lets the validation replace the row array again. A false
                // result stops the job before any progress bar is created.
                if (_ValidarMailClientesProveedores(loDocPrintConfig, lcCampoClienteProveedor, ref trRowList))
                {
                    // A target folder is requested only for exports or one-mail-per-customer runs,
                    // and it is stored in _Ruta_Fichero for the print run to use.
                    if (loDocPrintConfig._Exportar || loDocPrintConfig._UnMailCliente)
                    {
                        string lcRutaExportar = _ExportFolder(loDocPrintConfig);
                        loDocPrintConfig._Ruta_Fichero = lcRutaExportar;
                    }

                    // _Email wins over _Exportar when both are set. For example, with _Email false
                    // and _Exportar true, the title for facturas de venta becomes "Exportando
                    // facturas de venta".
                    string lcTipo = loDocPrintConfig._Email
                        ? "Generando"
                        : loDocPrintConfig._Exportar
                            ? "Exportando"
                            : "Imprimiendo";

                    // _oProcessBar is a field, so the completion handlers below read its _Result
                    // through the field rather than through a local variable.
                    _oProcessBar = new ProcessBar(true, string.Format("{0} {1}", lcTipo, lcTipoDocumentos));
                    // The lambda captures loDocPrintConfig and the already filtered and validated
                    // trRowList, so it prints exactly the rows that passed both steps.
                    _oProcessBar._Delegar_Work += new ProcessBar.Delegar_Work(() => { _ExecutePrint(loDocPrintConfig, lcTipo, lcTipoDocumentos, lcCampoClienteProveedor, trRowList); });
                    
                    // Without automatic e-mail, the completion handler passes the work result,
                    // cast to DataTable, to _SendMails with false as its last argument.
                    if (!loDocPrintConfig._EmailAut)
                    {
                        _oProcessBar._Delegar_OnCompleteWork += new ProcessBar.Delegar_OnCompleteWork(() => { _SendMails(lcTipoDocumentos, loDocPrintConfig, (DataTable)_oProcessBar._Result, false); });
                    }
                    else
                    {
                        // With automatic e-mail, no _SendMails call is made here. Completion goes
                        // straight to AfterExecution.
                        _oProcessBar._Delegar_OnCompleteWork += new ProcessBar.Delegar_OnCompleteWork(() => { AfterExecution(); });
                    }

                    // Both handlers must be attached before this call, because _Start launches the
                    // work that ends in the completion event.
                    _oProcessBar._Start();
                }
            }
        }

        /// <summary>
        /// Adds one "Tipo" filter whose label is chosen by the _TipoDocumento field, using the same
        /// type-to-label mapping as _ImprimirDocumentos but with a capitalised label.
        /// </summary>
        private void _SetFiltro(eTipoDocumento? toTipoDocumento)
        {
            switch (_TipoDocumento)
            {
                case eTipoDocumento.AlbaranVenta:
                    _AddFilterReport("Tipo", "Albaranes de venta", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.Ticket:
                    _AddFilterReport("Tipo", "Tickets de venta", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.PedidoVenta:
                    _AddFilterReport("Tipo", "Pedidos de venta", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.PresupuestoVenta:
                    _AddFilterReport("Tipo", "Presupuestos de venta", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.DepositoVenta:                    
                    _AddFilterReport("Tipo", "Depósitos de venta", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.FacturaVenta:
                    _AddFilterReport("Tipo", "Facturas de venta", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.AlbaranCompra:
                    _AddFilterReport("Tipo", "Albaranes de compra", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.FacturaCompra:
                    _AddFilterReport("Tipo", "Facturas de compra", FilterReportBase.TypeFilter.Normal);                    
                    break;
                case eTipoDocumento.PedidoCompra:
                    _AddFilterReport("Tipo", "Pedidos de compra", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.PropuestaCompra:
                    _AddFilterReport("Tipo", "Propuestas de compra", FilterReportBase.TypeFilter.Normal);
                    break;
                case eTipoDocumento.DepositoCompra:                    
                    _AddFilterReport("Tipo", "Depósitos de compra", FilterReportBase.TypeFilter.Normal);
                    break;
                // Unlisted types are labelled "Albaranes de venta", which matches the default
                // print configuration chosen in _ImprimirDocumentos.
                default:
                    _AddFilterReport("Tipo", "Albaranes de venta", FilterReportBase.TypeFilter.Normal);
                    break;
            }            
        }

        #endregion
    }
}
