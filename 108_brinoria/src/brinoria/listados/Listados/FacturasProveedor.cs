/*
 * Builds the supplier-invoice purchase listing on top of the purchase-detail listing: it selects
 * invoiced documents by default, hides the invoiced flag, and unless line display is requested
 * collapses detail rows into one row per invoice, ordered by invoice number.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.Win32;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class FacturasProveedor : ComprasDetalle
    {
        /// <summary>
        /// Report layout used to render this listing.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                return "list_documentos_compra_facturas.report";
            }
        }

        public override DataTable _DataTable()
        {
            // Only added when absent, so a value the caller already set, including false, is kept.
            if(!_Opciones.ContainsKey("lFacturados")) {
                _Opciones.Add("lFacturados",true);
            }
            DataTable dat = base._DataTable();
            if ( dat.Columns.Contains("facturado") ) {
                dat.Columns["facturado"].ColumnMapping = MappingType.Hidden;
            }
            // Line detail stays ungrouped only when lMostrarlineas is true; its default is false.
            if ( !this._Opcion_Logico("lMostrarlineas", false) ) {
                if (dat.Columns.Contains("factura"))
                {
                    dat.Columns["factura"].SetOrdinal(0);
                }
                // Example: two lines of one invoice with importe 10 and null give bu 10; a missing
                // fecha_fac counts as the current time, so Max yields now for that invoice.
                dat = dat.AsEnumerable()
                      .GroupBy(item => new
                      {
                          factura = item.Field<string>("factura")
                      })
                      .Select(g => new {
                          documento = g.Key.factura,
                          fecha = g.Max(y => (y.Field<object>("fecha_fac") != null ? y.Field<DateTime>("fecha_fac") : DateTime.Now)),
                          cuenta = g.Max(y => y.Field<string>("proveedor")),
                          referencia = g.Max(y => y.Field<string>("nombre_proveedor")),
                          nombre_proveedor = g.Max(y => y.Field<string>("divisa")),
                          bu = g.Sum(y => (y.Field<object>("importe") != null ? y.Field<decimal>("importe") : 0)),
                          total = g.Sum(y => (y.Field<object>("divisa_importe") != null ? y.Field<decimal>("divisa_importe") : 0)),
                          obra = g.Max(y => y.Field<string>("obra")),
                          bold = g.Max(y => (y.Field<object>("bold") != null ? y.Field<bool>("bold") : false))
                      }).OrderBy(c => c.documento).__CopyToDataTable();
            }
            return dat;
        }
    }
}
