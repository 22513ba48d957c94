using brinoria.ewbase.DataAccess;
using brinoria.listados.Listados;
using brinoria.docsven;
using brinoria.@global;
using System;
using System.Data;
using System.Linq;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Data Access Class for Sales Orders for Sage50 MCP API
    /// </summary>
    public class MCPSalesOrderDA : BaseDA, IMCPSalesOrderDA, IDisposable
    {
        /// <summary>
        /// Gets sales orders with optional filters, pagination and sorting
        /// </summary>
        /// <param name="status">Filter by status: 'completed', 'in_progress', 'voided'</param>
        /// <param name="customerId">Filter by customer ID</param>
        /// <param name="dateFrom">Filter by date from</param>
        /// <param name="dateTo">Filter by date to</param>
        /// <param name="orderByField">Field to sort by: 'date', 'delivery_date', 'total_amount'</param>
        /// <param name="orderByDirection">Sort direction: 'asc' or 'desc'</param>
        /// <param name="page">Page number (1-based)</param>
        /// <param name="pageSize">Number of records per page</param>
        /// <returns>Paginated list of sales orders</returns>
        public MCPSalesOrderListResultDTO GetSalesOrders(
            string status = null,
            string customerId = null,
            DateTime? dateFrom = null,
            DateTime? dateTo = null,
            string orderByField = "date",
            string orderByDirection = "desc",
            int page = 1,
            int pageSize = 50)
        {
            MCPSalesOrderListResultDTO resultado = new MCPSalesOrderListResultDTO();

            using (Pedidos listado = new Pedidos())
            {
                // Filters are cleared first so that only the ones added below apply to this query.
                listado._Filtros.Clear();

                // Apply filters
                if (dateFrom.HasValue)
                    listado._Filtros.Add("FechaDesde", dateFrom.Value);
                if (dateTo.HasValue)
                    listado._Filtros.Add("FechaHasta", dateTo.Value);
                // A customer id made only of whitespace counts as no customer filter. Other ids
                // are trimmed before they are applied.
                if (!string.IsNullOrWhiteSpace(customerId))
                    listado._Filtros.Add("ClienteUnico", customerId.Trim());

                // The listing is not filtered by status here; status is applied to the rows below.
                DataTable dt = listado._DataTable();

                // maybe the company account only have one account letter and there are no orders
                if (dt == null || dt.Rows.Count == 0)
                {
                    resultado.Pagination = new MCPPaginationDTO
                    {
                        Page = page,
                        PageSize = pageSize,
                        TotalItems = 0,
                        TotalPages = 0
                    };
                    return resultado;
                }

                // Filter rows without documento and grouping by key
                var filteredRows = dt.AsEnumerable()
                    .Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["documento"])))
                    .Where(row => string.IsNullOrWhiteSpace(status) || string.Equals(GetRowStatus(row, dt.Columns), status.Trim(), StringComparison.OrdinalIgnoreCase));

                // Rows can exist while none has a document number, and CopyToDataTable throws on
                // an empty sequence, so the method returns early here.
                if (!filteredRows.Any())
                {
                    resultado.Pagination = new MCPPaginationDTO
                    {
                        Page = page,
                        PageSize = pageSize,
                        TotalItems = 0,
                        TotalPages = 0
                    };
                    return resultado;
                }


                // The listing can return several rows per order, so rows are grouped by company,
                // letter and document number and only the first row of each group is kept. Count
                // and paging depend on this, and it matches the grouping in GetSalesOrdersCount.
                DataTable dtFiltrado = filteredRows.ToList().GroupBy(
                    row => new
                    {
                        Empresa = Convert.ToString(row["empresa"]),
                        Letra = Convert.ToString(row["letra"]),
                        Pedido = Convert.ToString(row["documento"])
                    })
                    .Select(g => g.First())
                    .CopyToDataTable();

                // Apply sorting
                string sortColumn = GetSortColumnName(orderByField);
                // Any value other than "desc", in any letter case, including null, sorts
                // ascending.
                string sortDirection = orderByDirection?.ToLower() == "desc" ? "DESC" : "ASC";

                // If the listing has no column for the chosen sort field, the rows keep the order
                // produced by the grouping and no error is raised.
                if (dtFiltrado.Columns.Contains(sortColumn))
                {
                    dtFiltrado.DefaultView.Sort = $"{sortColumn} {sortDirection}";
                    // ToTable materialises the sorted view, so Skip and Take page over the sorted
                    // order instead of the original row order.
                    dtFiltrado = dtFiltrado.DefaultView.ToTable();
                }

                // Calculate pagination
                int totalItems = dtFiltrado.Rows.Count;
                // For example, 101 items with a page size of 50 give 3 pages. A pageSize of 0
                // makes the double division produce Infinity before the int cast, so callers need
                // to pass a positive size.
                int totalPages = totalItems > 0 ? (int)Math.Ceiling((double)totalItems / pageSize) : 0;
                // With page 1 the skip is 0. A page past the end returns empty Orders while the
                // pagination still reports the real totals.
                int skip = (page - 1) * pageSize;

                // Set pagination metadata
                resultado.Pagination = new MCPPaginationDTO
                {
                    Page = page,
                    PageSize = pageSize,
                    TotalItems = totalItems,
                    TotalPages = totalPages
                };

                // Map paginated results
                var rows = dtFiltrado.AsEnumerable().Skip(skip).Take(pageSize);
                foreach (DataRow row in rows)
                {
                    MCPSalesOrderDTO order = MapRowToOrderDTO(row, dtFiltrado.Columns);
                    resultado.Orders.Add(order);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Gets Sales Orders count with optional filters
        /// </summary>
        public int GetSalesOrdersCount(
            string status = null,
            string customerId = null,
            DateTime? dateFrom = null,
            DateTime? dateTo = null)
        {
            using (Pedidos listado = new Pedidos())
            {
                listado._Filtros.Clear();

                // Apply filters
                if (dateFrom.HasValue)
                    listado._Filtros.Add("FechaDesde", dateFrom.Value);
                if (dateTo.HasValue)
                    listado._Filtros.Add("FechaHasta", dateTo.Value);
                if (!string.IsNullOrWhiteSpace(customerId))
                    listado._Filtros.Add("ClienteUnico", customerId.Trim());

                // As in GetSalesOrders, status is applied to the rows below, after the date and
                // customer filters.
                DataTable dt = listado._DataTable();

                // maybe the company account only have one account letter and there are no orders
                if (dt == null || dt.Rows.Count == 0)
                    return 0;

                // return count of unique orders by Empresa, Letra, and Numero
                // Only count rows that have a valid numero (not empty/null)
                return dt.AsEnumerable()
                    .Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["documento"])))
                    .Where(row => string.IsNullOrWhiteSpace(status) || string.Equals(GetRowStatus(row, dt.Columns), status.Trim(), StringComparison.OrdinalIgnoreCase))
                    .GroupBy(row => new
                    {
                        Empresa = Convert.ToString(row["empresa"]),
                        Letra = Convert.ToString(row["letra"]),
                        Pedido = Convert.ToString(row["documento"])
                    })
                    .Count();
            }
        }

        /// <summary>
        /// Gets a single Sales Order by its unique identifier with document lines
        /// </summary>
        /// <remarks>
        /// Section: Ventas
        /// Module: Sales Orders
        /// Entity: brinoria.docsven.obveVanPED
        /// </remarks>
        public MCPSalesOrderDetailDTO GetSalesOrderById(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return null;

            // Parse the ID: Letra (2 chars) + Documento (10 chars)
            string paddedId = id.PadRight(12);
            string letra = paddedId.Substring(0, 2);
            string documento = paddedId.Substring(2, 10);

            if (string.IsNullOrWhiteSpace(documento))
                return null;

            // A blank letter is normalised to an empty string before the load.
            if (string.IsNullOrWhiteSpace(letra))
                letra = string.Empty;

            // Get company code from global variables
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

            // Load the sales order document
            using (obveVanPED docPedido = new obveVanPED())
            {
                // Load document
                if (!docPedido._Load(empresa, documento, letra, "GESTION"))
                    return null;

                // Check if document is empty
                if (docPedido._Documento_Vacio())
                    return null;

                // Calculate VAT
                decimal importeIVA = 0;
                decimal trucIVA = 0;

                // Sum line amounts
                foreach (obveVanLinPED linea in docPedido._Lineas)
                {
                    importeIVA += linea._ImporteIva;
                    // This accumulates the VAT part of each line, _ImporteIva minus _Importe, so
                    // that NetAmount = total - VAT. With lines of 100/121 and 50/60.5 the total is
                    // 181.5, the VAT is 31.5 and the net is 150.
                    trucIVA += linea._ImporteIva - linea._Importe;
                }

                // Determine status
                string status = "in_progress";
                // Cancelled takes priority over transferred, so an order flagged as both is
                // reported as "voided". MapRowToOrderDTO uses the same order of checks.
                if (docPedido._Cabecera._Cancelado)
                    status = "voided";
                else if (docPedido._Cabecera._Traspasado)
                    status = "completed";

                // build final reference id
                string _letra = (docPedido._Letra ?? string.Empty).PadRight(2).Substring(0, 2);
                // The id is built as a 2-character letter plus a number right-aligned in 10
                // characters, the same layout MapRowToOrderDTO produces and GetSalesOrderById
                // parses. Letter "A" and number "45" give "A " followed by eight spaces and "45".
                string _documento = (docPedido._Numero?.Trim() ?? string.Empty).PadLeft(10);
                string _id = _letra + _documento;

                // Map header to DTO
                MCPSalesOrderDetailDTO orderDetail = new MCPSalesOrderDetailDTO
                {
                    Id = _id,
                    Reference = _id,
                    CustomerId = docPedido._Cabecera._Cliente?.Trim() ?? string.Empty,
                    CustomerName = docPedido._Cabecera._oCliente?._Nombre?.Trim() ?? string.Empty,
                    Date = docPedido._Cabecera._Fecha,
                    DeliveryDate = docPedido._Cabecera._Entrega,
                    TotalAmount = importeIVA,
                    NetAmount = importeIVA - trucIVA,
                    CurrencyCode = docPedido._Cabecera._Divisa?.Trim() ?? "EUR",
                    Status = status
                };

                // Map document lines
                foreach (obveVanLinPED linea in docPedido._Lineas)
                {
                    MCPSalesOrderLineDTO lineDTO = new MCPSalesOrderLineDTO
                    {
                        Id = linea._Articulo?.Trim() ?? string.Empty,
                        Description = linea._Definicion?.Trim() ?? string.Empty,
                        Units = linea._Unidades,
                        UnitPrice = linea._Precio,
                        NetAmount = linea._Importe,
                        TotalAmount = linea._ImporteIva
                    };

                    orderDetail.Items.Add(lineDTO);
                }

                return orderDetail;
            }
        }

        /// <summary>
        /// Maps a DataRow from the Pedidos listado to a MCPSalesOrderDTO object
        /// </summary>
        private MCPSalesOrderDTO MapRowToOrderDTO(DataRow row, DataColumnCollection columns)
        {
            MCPSalesOrderDTO order = new MCPSalesOrderDTO();

            string letra = GetStringValue(row, columns, "letra", "serie");
            string numero = GetStringValue(row, columns, "documento", "numero", "pedido");

            // This must stay in the same 2 + 10 layout as the detail id so that a listed id can be
            // passed back to GetSalesOrderById. Letters longer than 2 characters are cut to their
            // first 2.
            string _letra = (letra ?? string.Empty).PadRight(2).Substring(0, 2);
            string _numero = (numero?.Trim() ?? string.Empty).PadLeft(10);

            order.Id = _letra + _numero;
            order.Reference = order.Id;
            order.CustomerId = GetStringValue(row, columns, "cliente", "codigo");
            order.CustomerName = GetStringValue(row, columns, "nombre_cliente", "nombre", "nombrecliente");
            order.Date = GetDateValue(row, columns, "fecha", "fecha_pedido");
            order.DeliveryDate = GetDateValue(row, columns, "f_entreg", "entrega", "fecha_entrega");
            order.TotalAmount = GetDecimalValue(row, columns, "totaldoc", "totalped", "total", "importe");
            order.CurrencyCode = GetStringValue(row, columns, "divisa", "moneda");

            // Default currency if not provided
            if (string.IsNullOrWhiteSpace(order.CurrencyCode))
                order.CurrencyCode = "EUR";

            // Determine status from fields
            bool traspasado = GetBoolValue(row, columns, "traspasado");
            bool cancelado = GetBoolValue(row, columns, "cancelado");

            if (cancelado)
                order.Status = "voided";
            else if (traspasado)
                order.Status = "completed";
            else
                order.Status = "in_progress";

            return order;
        }

        /// <summary>
        /// Safely gets a string value from a DataRow, trying multiple possible column names
        /// </summary>
        private string GetStringValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string columnName in columnNames)
            {
                // Candidate column names are tried in order, and the first column that exists and
                // is non-null wins. An existing column holding DBNull falls through to the next
                // name.
                if (columns.Contains(columnName) && row[columnName] != DBNull.Value)
                {
                    return Convert.ToString(row[columnName]).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Safely gets a DateTime value from a DataRow, trying multiple possible column names
        /// </summary>
        private DateTime? GetDateValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string columnName in columnNames)
            {
                if (columns.Contains(columnName) && row[columnName] != DBNull.Value)
                {
                    // A value that is not convertible makes Convert throw here instead of falling
                    // back to the next column.
                    return Convert.ToDateTime(row[columnName]);
                }
            }
            return null;
        }

        /// <summary>
        /// Safely gets a decimal value from a DataRow, trying multiple possible column names
        /// </summary>
        private decimal GetDecimalValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string columnName in columnNames)
            {
                if (columns.Contains(columnName) && row[columnName] != DBNull.Value)
                {
                    return Convert.ToDecimal(row[columnName]);
                }
            }
            return 0m;
        }

        /// <summary>
        /// Safely gets a boolean value from a DataRow, trying multiple possible column names
        /// </summary>
        private bool GetBoolValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string columnName in columnNames)
            {
                if (columns.Contains(columnName) && row[columnName] != DBNull.Value)
                {
                    return Convert.ToBoolean(row[columnName]);
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the status of a listing row, using the same checks as MapRowToOrderDTO
        /// </summary>
        private string GetRowStatus(DataRow row, DataColumnCollection columns)
        {
            if (GetBoolValue(row, columns, "cancelado"))
                return "voided";
            if (GetBoolValue(row, columns, "traspasado"))
                return "completed";
            return "in_progress";
        }

        /// <summary>
        /// Gets the actual column name based on the order by field
        /// </summary>
        private string GetSortColumnName(string orderByField)
        {
            switch (orderByField?.ToLower())
            {
                case "date":
                    return "fecha";
                case "delivery_date":
                    return "f_entreg";
                case "total_amount":
                    return "totaldoc";
                default:
                    // Unknown or null sort fields fall back to the order date.
                    return "fecha";
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// There are no resources to release. The flag only records that Dispose has run.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
