/*
 * Re-saves or re-posts every invoice referenced from the delivery-note tables, for sales or
 * purchases depending on the lVentas option, and traces each step through LogWriterHelper.
 * _Process reads the options, then fills _dtDades with one row per distinct invoice key, and then
 * walks those rows, so each query method must run before its matching update method. For each row
 * the document is loaded and then either posted, when lContabilizar is set, or saved. An error on
 * a single invoice is logged and skipped so the rest continue. Errors outside the loop are logged,
 * registered with DB.Registrar_Error and rethrown.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.listados.Clases;
using System;
using System.Data;

namespace brinoria.listados.Procesos
{
    public class RecalculoFacturas : brinoria.listados.Clases.Procesos
    {
        bool _lContabilizar;
        string _cFiltro = string.Empty;
        /// <summary>
        /// Shared between the two steps: the _obtener methods fill it and the matching Actualizar
        /// method iterates over it.
        /// </summary>
        DataTable _dtDades = new DataTable();
        bool _lFacturasVenta = true;

        public RecalculoFacturas() :
            base()
        {
            _NavegacionDirecta = true;
        }

        public override bool _Process()
        {
            try
            {
                LogWriterHelper.WriteDebugLine("Entrando a recalculo de facturas");
                _lFacturasVenta = _Opcion_Logico("lVentas", _lFacturasVenta);
                LogWriterHelper.WriteDebugLine("_lFacturasVenta: " + _lFacturasVenta.ToString());
                _lContabilizar = _Opcion_Logico("lContabilizar", _lContabilizar);
                LogWriterHelper.WriteDebugLine("_lContabilizar: " + _lContabilizar.ToString());

                if (_lFacturasVenta)
                {
                    _obtenerFacturasVenta();
                    _FacturasVentaActualizar();
                }
                else
                {
                    _obtenerFacturasCompra();
                    _FacturasCompraActualizar();
                }

                // Reached once the chosen query and update both return; failures on individual
                // invoices do not prevent this success message.
                _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";
                _CerrarForm = true;
                LogWriterHelper.WriteDebugLine("Proceso terminado sin error");
            }
            catch (Exception ex)
            {
                // Logs the formatted exception, registers it and then rethrows, so the caller sees
                // the failure and the return true below is reached only on success.
                LogWriterHelper.WriteDebugLine(LogWriterHelper.ProcessException(ex));
                DB.Registrar_Error(ex);
                throw;
            }
            return true;
        }

        void _FacturasVentaActualizar()
        {
            LogWriterHelper.WriteDebugLine("Procesando facturas venta");

            foreach (DataRow dr in _dtDades.Rows)
            {
                string empresa = string.Empty;
                string factura = string.Empty;
                // The try sits inside the loop so a failing invoice is logged with its company and
                // number and the loop moves on to the next row.
                try
                {
                    docsven.obveVanFRA _oDocumentoVenta = new obveVanFRA();

                    // Filled before the load so the catch message can name the invoice; they stay
                    // empty if the constructor or the row read throws.
                    empresa = dr["EMPRESA"].ToString();
                    factura = dr["FACTURA"].ToString();

                    if (factura != string.Empty)
                    {
                        _oDocumentoVenta._Load(empresa, factura);
                    }

                    LogWriterHelper.WriteDebugLine("Cargada factura " + factura + " de empresa " + empresa);

                    // Each invoice is either posted or saved, never both, and the choice applies
                    // to every invoice in the run.
                    if (_lContabilizar)
                    {
                        _oDocumentoVenta._Contabilizar();
                        LogWriterHelper.WriteDebugLine("Contabilizada");
                    }
                    else
                    {
                        _oDocumentoVenta._Save();
                        LogWriterHelper.WriteDebugLine("Salvada");
                    }
                }
                catch (Exception ex)
                {
                    LogWriterHelper.WriteDebugLine("Error procesando factura venta " + factura + " de empresa " + empresa);
                    LogWriterHelper.WriteDebugLine(LogWriterHelper.ProcessException(ex));
                }
            }
        }

        void _obtenerFacturasVenta()
        {
            LogWriterHelper.WriteDebugLine("Obteniendo facturas venta");

            string cSentencia = string.Empty;

            // DISTINCT collapses delivery notes that share an invoice: three C_ALBVEN rows with
            // the same EMPRESA and FACTURA give one row, so that invoice is loaded and processed
            // once. Rows with a NULL or empty FACTURA are left out.
            cSentencia = "SELECT DISTINCT EMPRESA, FACTURA " +
                         " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") +
                         " WHERE FACTURA IS NOT NULL AND FACTURA != '' ";

            LogWriterHelper.WriteDebugLine("Query: " + cSentencia);

            DB.SQLExec(cSentencia, ref _dtDades);

            LogWriterHelper.WriteDebugLine("Obtenidas " + _dtDades.Rows.Count.ToString() + " facturas");
        }

        void _FacturasCompraActualizar()
        {
            LogWriterHelper.WriteDebugLine("Procesando facturas compra");

            foreach (DataRow dr in _dtDades.Rows)
            {
                string empresa = string.Empty;
                string factura = string.Empty;
                string proveedor = string.Empty;
                try
                {
                    docscompra.ewDocCompraFACTURA _oDocumentoCompra = new docscompra.ewDocCompraFACTURA();

                    empresa = dr["EMPRESA"].ToString();
                    factura = dr["FACTURA"].ToString();
                    proveedor = dr["PROVEEDOR"].ToString();

                    if (factura != string.Empty)
                    {
                        _oDocumentoCompra._Load(empresa, factura, proveedor, false);
                    }

                    LogWriterHelper.WriteDebugLine("Cargada factura " + factura + " de empresa " + empresa + " y proveedor " + proveedor);

                    if (_lContabilizar)
                    {
                        // For ISP invoices, or a supplier whose type is Comunitario, a new
                        // FacturaCEE number is taken from
                        // CONTABILIDAD._Suma_Numero_Orden_Soportado for the company and given the
                        // invoice date before posting.
                        if (_oDocumentoCompra._Cabecera._Isp || _oDocumentoCompra._Cabecera._oProveedor._TipoProveedor == docscompra.Proveedor.TipoProveedor.Comunitario)
                        {
                            _oDocumentoCompra._Cabecera._FacturaCEE = CONTABILIDAD._Suma_Numero_Orden_Soportado(empresa, "00", true);
                            _oDocumentoCompra._Cabecera._FechaFacturaCEE = _oDocumentoCompra._Cabecera._FechaFac;
                            LogWriterHelper.WriteDebugLine("Ajustados valores ISP o Comunitarios. FacturaCEE " + _oDocumentoCompra._Cabecera._FacturaCEE.ToString() + " FechaFacCEE: " + _oDocumentoCompra._Cabecera._FechaFacturaCEE.ToString());
                        }

                        // The entry date is forced to the invoice date, so posting is dated by the
                        // invoice and not by whatever date the loaded header held.
                        _oDocumentoCompra._Cabecera._Fecha_Asi = _oDocumentoCompra._Cabecera._FechaFac;
                        _oDocumentoCompra._Contabilizar("", "");
                        LogWriterHelper.WriteDebugLine("Contabilizada con fechaasi " + _oDocumentoCompra._Cabecera._Fecha_Asi.ToString());
                    }
                    else
                    {
                        _oDocumentoCompra._Save();
                        LogWriterHelper.WriteDebugLine("Salvada");
                    }
                }
                catch (Exception ex)
                {
                    LogWriterHelper.WriteDebugLine("Error procesando factura compra " + factura + " de empresa " + empresa + " y proveedor " + proveedor);
                    LogWriterHelper.WriteDebugLine(LogWriterHelper.ProcessException(ex));
                }
            }
        }

        void _obtenerFacturasCompra()
        {
            LogWriterHelper.WriteDebugLine("Obteniendo facturas compra");

            string cSentencia = string.Empty;

            // PROVEEDOR is part of the key because a purchase invoice is loaded by company, number
            // and supplier; the same number from two suppliers yields two rows.
            cSentencia = "SELECT DISTINCT EMPRESA, FACTURA, PROVEEDOR " +
                         " FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") +
                         " WHERE FACTURA IS NOT NULL AND FACTURA != '' ";

            LogWriterHelper.WriteDebugLine("Query: " + cSentencia);

            DB.SQLExec(cSentencia, ref _dtDades);

            LogWriterHelper.WriteDebugLine("Obtenidas " + _dtDades.Rows.Count.ToString() + " facturas");
        }
    }
}
