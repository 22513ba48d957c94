/*
 * Lists purchase invoices and loads a single invoice's detail through the purchase-invoice listing
 * and document objects. The listing is set up to output one row per invoice line.
 * GetPurchaseInvoices and GetPurchaseInvoicesCount therefore both group its rows by company,
 * invoice number and supplier code to rebuild invoices, and the list method then sorts and pages
 * those groups in memory. The same listing options, with the status value from
 * GetStatusFilterValue, are set in every method that uses the listing. GetPurchaseInvoiceById
 * splits its id into supplier and number, asks FindSupplierForInvoice when no supplier is
 * included, then loads the full document with its lines and footer totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.listados.Listados;
using brinoria.articulo;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    public class MCPPurchaseInvoiceDA : BaseDA, IMCPPurchaseInvoiceDA
    {
        #region IDisposable Support
        /// <summary>
        /// Set only by Dispose(bool); the class keeps no other state between calls.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Each call fetches the whole filtered listing and groups it before paging, so the work
        /// grows with all matching invoice lines, not with pageSize. Page is 1-based.
        /// </summary>
        public MCPPurchaseInvoiceListResultDTO GetPurchaseInvoices(string status, string supplierId, 
            DateTime? dateFrom, DateTime? dateTo, string orderByField, string orderByDirection, int page, int pageSize)
        {
            MCPPurchaseInvoiceListResultDTO result = new MCPPurchaseInvoiceListResultDTO();

            using (brinoria.listados.Listados.FacturasCompra oFacturasCompra = new brinoria.listados.Listados.FacturasCompra())
            {
                // Configurar filtros
                oFacturasCompra._Filtros.Clear();

                // Filtro de fecha
                if (dateFrom.HasValue)
                {
                    // Date, supplier and status filters are passed to the listing; sorting and
                    // paging are not, and happen after grouping.
                    oFacturasCompra._Filtros.Add("FechaDesde", dateFrom.Value);
                }

                if (dateTo.HasValue)
                {
                    oFacturasCompra._Filtros.Add("FechaHasta", dateTo.Value);
                }

                // Filtro de proveedor
                if (!string.IsNullOrWhiteSpace(supplierId))
                {
                    // The supplier code is trimmed before it is used as a filter.
                    oFacturasCompra._Filtros.Add("ProveedorUnico", supplierId.Trim());
                }

                // Configurar opciones para obtener todas las facturas
                oFacturasCompra._Opciones["lResumendeIVA"] = false; // Necesitamos líneas, no resumen
                // These flags and nAcogidosNoacogido = 2 are repeated in GetPurchaseInvoicesCount
                // and FindSupplierForInvoice. A change here needs the same change there, or the
                // counts and supplier lookups will be based on different rows.
                oFacturasCompra._Opciones["lAgrupadoporejercic"] = false;
                oFacturasCompra._Opciones["lIncluirimportedela"] = false;
                oFacturasCompra._Opciones["lIncluirIVAcomunita"] = false;
                oFacturasCompra._Opciones["nAcogidosNoacogido"] = 2; // Todas las que se ven en detalle
                
                // Filtrar por estado si se especifica
                int statusFilter = this.GetStatusFilterValue(status);
                // Example: "Draft" gives 2, "Paid" gives 1, and null or an unknown status gives 0.
                oFacturasCompra._Opciones["nTodasSiNocombo"] = statusFilter;

                // Validar y obtener datos
                oFacturasCompra._Valid();
                DataTable dt = oFacturasCompra._ObtenerDatos();

                // A null or empty table returns zero pagination and no invoices.
                if (dt == null || dt.Rows.Count == 0)
                {
                    result.Pagination = new MCPPaginationDTO
                    {
                        Page = page,
                        PageSize = pageSize,
                        TotalItems = 0,
                        TotalPages = 0
                    };
                    return result;
                }

                // IMPORTANTE: Cuando lResumendeIVA = false, el datatable contiene una fila por cada línea de factura
                // Necesitamos agrupar por EMPRESA + FACTURA + CODIGO (cabecera de la factura) y sumar totales
                IEnumerable<DataRow> rows = dt.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["factura"])));

                // Rows without an invoice number have already been dropped; if none remain, the
                // result is the same as for an empty table. Name, date and currency come from the
                // first line of each group, and Total adds up every line, so lines of 100, 50 and
                // 25 give 175. A NULL currency becomes "EUR".
                if (!rows.Any())
                {
                    result.Pagination = new MCPPaginationDTO
                    {
                        Page = page,
                        PageSize = pageSize,
                        TotalItems = 0,
                        TotalPages = 0
                    };
                    return result;
                }

                // Agrupar por EMPRESA + FACTURA + CODIGO (cabecera única de factura)
                var facturasAgrupadas = rows.GroupBy(row => new
                {
                    Empresa = Convert.ToString(row["empresa"]),
                    Factura = Convert.ToString(row["factura"]),
                    Codigo = Convert.ToString(row["codigo"])
                }).Select(g => new
                {
                    Empresa = g.Key.Empresa,
                    Factura = g.Key.Factura,
                    Codigo = g.Key.Codigo,
                    Nombre = g.First()["nombre"] != DBNull.Value ? Convert.ToString(g.First()["nombre"]) : string.Empty,
                    Fecha = g.First()["fecha"] != DBNull.Value ? (DateTime?)Convert.ToDateTime(g.First()["fecha"]) : null,
                    Total = g.Sum(row => row["total"] != DBNull.Value ? Convert.ToDecimal(row["total"]) : 0m), // Suma de todas las líneas
                    Divisa = g.First()["divisa"] != DBNull.Value ? Convert.ToString(g.First()["divisa"]) : "EUR",
                    Ejercicio = g.First().Table.Columns.Contains("EJERCICIO") && g.First()["EJERCICIO"] != DBNull.Value ? Convert.ToString(g.First()["EJERCICIO"]) : string.Empty
                }).ToList();

                // Aplicar ordenamiento
                string orderField = this.GetSortColumnName(orderByField);
                // As in the inventory list, only "desc" in any letter case sorts descending.
                bool descending = orderByDirection?.ToLower() == "desc";

                // The "fecha" branch and the default branch sort identically. LINQ OrderBy is
                // stable, so invoices with equal keys keep their grouping order, which follows
                // where their first line appears in the listing. Null dates sort before every date
                // in ascending order.
                switch (orderField)
                {
                    case "fecha":
                        facturasAgrupadas = descending ? facturasAgrupadas.OrderByDescending(x => x.Fecha).ToList() : facturasAgrupadas.OrderBy(x => x.Fecha).ToList();
                        break;
                    case "total":
                        facturasAgrupadas = descending ? facturasAgrupadas.OrderByDescending(x => x.Total).ToList() : facturasAgrupadas.OrderBy(x => x.Total).ToList();
                        break;
                    default:
                        facturasAgrupadas = descending ? facturasAgrupadas.OrderByDescending(x => x.Fecha).ToList() : facturasAgrupadas.OrderBy(x => x.Fecha).ToList();
                        break;
                }

                // Paginación
                int totalInvoices = facturasAgrupadas.Count;
                // Example: 45 invoices with pageSize 20 give 3 pages; page 3 starts at index 40
                // and takes the last 5. A page past the end yields an empty Invoices list but full
                // pagination.
                int totalPages = totalInvoices > 0 ? (int)Math.Ceiling((double)totalInvoices / pageSize) : 0;
                int startIndex = (page - 1) * pageSize;

                result.Pagination = new MCPPaginationDTO
                {
                    Page = page,
                    PageSize = pageSize,
                    TotalItems = totalInvoices,
                    TotalPages = totalPages
                };

                // Obtener facturas paginadas (una por agrupación, con sumas de sus líneas)
                var pagedData = facturasAgrupadas.Skip(startIndex).Take(pageSize);

                // Crear DTOs de facturas (cabecera)
                foreach (var facturaAgrupada in pagedData)
                {
                    // Id and Reference hold only the trimmed invoice number, without the supplier.
                    // GetPurchaseInvoiceById therefore receives it without a supplier and, when it
                    // is not longer than wn_factcompra, looks the supplier up.
                    MCPPurchaseInvoiceDTO invoice = new MCPPurchaseInvoiceDTO
                    {
                        Id = facturaAgrupada.Factura?.Trim() ?? string.Empty,
                        Reference = facturaAgrupada.Factura?.Trim() ?? string.Empty,
                        SupplierId = facturaAgrupada.Codigo?.Trim() ?? string.Empty,
                        SupplierName = facturaAgrupada.Nombre?.Trim() ?? string.Empty,
                        Date = facturaAgrupada.Fecha,
                        TotalAmount = facturaAgrupada.Total,
                        CurrencyCode = facturaAgrupada.Divisa?.Trim() ?? "EUR",
                        Status = string.Empty, // No disponible en el listado optimizado
                        DueDate = null, // No disponible en el listado optimizado
                        OutstandingAmount = 0, // No disponible en el listado optimizado
                        OverdueDays = 0
                    };

                    result.Invoices.Add(invoice);
                }
            }

            return result;
        }

        /// <summary>
        /// Counts groups the same way as GetPurchaseInvoices, so all lines of one invoice count
        /// once; a null or empty table gives 0.
        /// </summary>
        public int GetPurchaseInvoicesCount(string status, string supplierId, DateTime? dateFrom, DateTime? dateTo)
        {
            using (brinoria.listados.Listados.FacturasCompra oFacturasCompra = new brinoria.listados.Listados.FacturasCompra())
            {
                // Configurar filtros
                oFacturasCompra._Filtros.Clear();

                if (dateFrom.HasValue)
                {
                    oFacturasCompra._Filtros.Add("FechaDesde", dateFrom.Value);
                }

                if (dateTo.HasValue)
                {
                    oFacturasCompra._Filtros.Add("FechaHasta", dateTo.Value);
                }

                if (!string.IsNullOrWhiteSpace(supplierId))
                {
                    oFacturasCompra._Filtros.Add("ProveedorUnico", supplierId.Trim());
                }

                // Configurar opciones
                oFacturasCompra._Opciones["lResumendeIVA"] = false;
                oFacturasCompra._Opciones["lAgrupadoporejercic"] = false;
                oFacturasCompra._Opciones["lIncluirimportedela"] = false;
                oFacturasCompra._Opciones["lIncluirIVAcomunita"] = false;
                oFacturasCompra._Opciones["nAcogidosNoacogido"] = 2;
                
                // Filtrar por estado si se especifica
                int statusFilter = this.GetStatusFilterValue(status);
                oFacturasCompra._Opciones["nTodasSiNocombo"] = statusFilter;

                // Obtener datos
                DataTable dt = oFacturasCompra._ObtenerDatos();

                if (dt == null || dt.Rows.Count == 0)
                {
                    return 0;
                }

                // IMPORTANTE: Contar facturas únicas agrupando por empresa + factura + codigo
                // No contar líneas, sino cabeceras de factura únicas
                return dt.AsEnumerable()
                    .Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["factura"])))
                    .GroupBy(row => new
                    {
                        Empresa = Convert.ToString(row["empresa"]),
                        Factura = Convert.ToString(row["factura"]),
                        Codigo = Convert.ToString(row["codigo"])
                    })
                    .Count();
            }
        }

        /// <summary>
        /// Returns null for an empty id, for a number whose supplier cannot be found, for a failed
        /// load, or for an invoice without lines.
        /// </summary>
        public MCPPurchaseInvoiceDetailDTO GetPurchaseInvoiceById(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                return null;
            }

            // El id puede venir con o sin proveedor, intentar parsearlo
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
            string proveedor = string.Empty;
            string numeroFactura = id.Trim();

            // Obtener el número de dígitos configurado en la empresa
            int digitosProveedor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digitos"));
            
            // Obtener el tamaño configurado del número de factura de compra
            int tamañoFacturaCompra = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_factcompra"));

            // Si el id tiene más caracteres que el tamaño configurado de factura, probablemente incluye el proveedor
            if (id.Length > tamañoFacturaCompra)
            {
                // Probablemente viene en formato PROVEEDOR + NUMERO_FACTURA
                proveedor = id.Substring(0, digitosProveedor).Trim();
                // Example: with wn_digitos 3 and wn_factcompra 6, the id "SUP00042" has 8
                // characters, so the supplier is "SUP" and the number "00042" is left-padded with
                // spaces to " 00042". The length test uses the id as given, before trimming.
                numeroFactura = id.Substring(digitosProveedor).Trim().PadLeft(tamañoFacturaCompra);
            }
            else
            {
                // Solo el número de factura, necesitamos buscar el proveedor
                numeroFactura = id.Trim().PadLeft(tamañoFacturaCompra);
                // A short id such as "42" becomes "    42", and the supplier is taken from the
                // listing row with that number.
                proveedor = this.FindSupplierForInvoice(empresa, numeroFactura);
                
                if (string.IsNullOrWhiteSpace(proveedor))
                {
                    return null;
                }
            }

            // Cargar la factura usando ewDocCompraFACTURA
            using (ewDocCompraFACTURA oDoc = new ewDocCompraFACTURA())
            {
                // The document is loaded by company, padded invoice number and supplier from the
                // GESTION database.
                if (!oDoc._Load(empresa, numeroFactura, proveedor, "GESTION"))
                {
                    return null;
                }

                // Verificar que la factura tenga líneas (no esté vacía)
                if (oDoc._Documento_Vacio())
                {
                    return null;
                }

                // Obtener totales del pie de factura
                decimal totalDocumento = oDoc._Pie._TotalDocumento;
                // The footer supplies the document total and the taxable base. Id keeps the
                // caller's id unchanged, while Reference is the trimmed number.
                decimal totalBase = oDoc._Pie._TotalBase;

                MCPPurchaseInvoiceDetailDTO result = new MCPPurchaseInvoiceDetailDTO
                {
                    Id = id,
                    Reference = numeroFactura?.Trim() ?? string.Empty,
                    SupplierId = oDoc._Cabecera._Proveedor?.Trim() ?? string.Empty,
                    SupplierName = oDoc._Cabecera._oProveedor?._Nombre?.Trim() ?? string.Empty,
                    Date = oDoc._Cabecera._Fecha,
                    TotalAmount = totalDocumento,
                    NetAmount = totalBase,
                    CurrencyCode = oDoc._Cabecera._Divisa?.Trim() ?? "EUR",
                    Status = string.Empty,
                    DueDate = null,
                    PaidAmount = 0,
                    OutstandingAmount = 0,
                    OverdueDays = 0
                };

                // Procesar líneas de la factura
                foreach (ewDocCompraLinFACTURA linea in oDoc._Lineas)
                {
                    // Lines with neither an article code nor a description are skipped.
                    if (string.IsNullOrWhiteSpace(linea._Articulo) && string.IsNullOrWhiteSpace(linea._Definicion))
                    {
                        continue;
                    }

                    // Id is the line's article code, so several lines can share one Id. NetAmount
                    // and TotalAmount both take the line amount _Importe.
                    MCPPurchaseInvoiceLineDTO lineDto = new MCPPurchaseInvoiceLineDTO
                    {
                        Id = linea._Articulo?.Trim() ?? string.Empty,
                        Description = linea._Definicion?.Trim() ?? string.Empty,
                        Units = linea._Unidades,
                        UnitPrice = linea._Precio,
                        NetAmount = linea._Importe,
                        TotalAmount = linea._Importe
                    };

                    result.Items.Add(lineDto);
                }

                return result;
            }
        }

        /// <summary>
        /// Convierte el string de estado a un valor de filtro para usar en nTodasSiNocombo
        /// </summary>
        /// <param name="status">Estado: null, "Posted", "Draft", "Paid", "Cancelled"</param>
        /// <returns>0 = Todas, 1 = Solo confirmadas, 2 = Solo provisionales</returns>
        private int GetStatusFilterValue(string status)
        {
            if (string.IsNullOrWhiteSpace(status))
            {
                return 0; // Todas
            }

            // Matching ignores letter case. "Posted", "Paid" and "Cancelled" all map to 1, so the
            // listing cannot tell them apart.
            switch (status.ToLower())
            {
                case "draft":
                    return 2; // Solo provisionales
                case "posted":
                case "paid":
                case "cancelled":
                    return 1; // Solo confirmadas
                default:
                    return 0; // Todas
            }
        }

        /// <summary>
        /// Busca el proveedor de una factura buscando en todas las facturas de compra
        /// </summary>
        private string FindSupplierForInvoice(string empresa, string numeroFactura)
        {
            using (brinoria.listados.Listados.FacturasCompra oFacturasCompra = new brinoria.listados.Listados.FacturasCompra())
            {
                oFacturasCompra._Filtros.Clear();
                // The listing is filtered on the trimmed number, while status is left at 0 so that
                // every invoice is searched.
                oFacturasCompra._Filtros.Add("FacturaCompraUnico", numeroFactura.Trim());
                
                oFacturasCompra._Opciones["lResumendeIVA"] = false;
                oFacturasCompra._Opciones["lAgrupadoporejercic"] = false;
                oFacturasCompra._Opciones["lIncluirimportedela"] = false;
                oFacturasCompra._Opciones["lIncluirIVAcomunita"] = false;
                oFacturasCompra._Opciones["nAcogidosNoacogido"] = 2;
                oFacturasCompra._Opciones["nTodasSiNocombo"] = 0; // Todas las facturas

                DataTable dt = oFacturasCompra._ObtenerDatos();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The match is checked again on trimmed values. When several suppliers have an
                    // invoice with this number, the first matching row decides. No match returns
                    // an empty string, and the caller then returns null.
                    DataRow row = dt.AsEnumerable().FirstOrDefault(r => 
                        Convert.ToString(r["factura"]).Trim() == numeroFactura.Trim());
                    
                    if (row != null)
                    {
                        return Convert.ToString(row["codigo"]).Trim();
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Obtiene el nombre de columna para ordenamiento
        /// </summary>
        private string GetSortColumnName(string orderByField)
        {
            // Null or unknown values sort by date, the same as "date".
            switch (orderByField?.ToLower())
            {
                case "date":
                    return "fecha";
                case "due_date":
                    // Note: due_date no está disponible en el listado optimizado
                    // Usar fecha como alternativa
                    return "fecha";
                case "total_amount":
                    return "total";
                default:
                    return "fecha";
            }
        }

        /// <summary>
        /// Only marks the instance as disposed; it releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
