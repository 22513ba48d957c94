using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.ValidationsAttribute;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    public class MCPSalesQuoteDA : brinoria.ewbase.DataAccess.BaseDA, IMCPSalesQuoteDA, IDisposable
    {
        private bool disposedValue;

        /// <summary>
        /// Gets sales quotes with optional filters and pagination.
        /// Uses the Lists.PresupuestosVenta list class.
        /// </summary>
        public MCPSalesQuoteListResultDTO GetSalesQuotes(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            DateTime? expiryDateFrom,
            DateTime? expiryDateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            MCPSalesQuoteListResultDTO result = new MCPSalesQuoteListResultDTO();

            using (var presupuestosList = new brinoria.listados.Listados.PresupuestosVenta())
            {
                // Clear default filters and set our own
                presupuestosList._Filtros.Clear();

                // Set customer filter (uses ClienteUnico for single customer)
                if (!string.IsNullOrWhiteSpace(customerId))
                {
                    presupuestosList._Filtros.Add("ClienteUnico", customerId.Trim());
                }

                // Set date range filters (FechaDesde/FechaHasta for range)
                if (dateFrom.HasValue)
                {
                    presupuestosList._Filtros.Add("FechaDesde", dateFrom.Value);
                }
                if (dateTo.HasValue)
                {
                    presupuestosList._Filtros.Add("FechaHasta", dateTo.Value);
                }

                // Set status options based on status parameter
                if (!string.IsNullOrWhiteSpace(status))
                {
                    // Unrecognised status values fall to the default branch and add no options, so
                    // the listing is not narrowed by status.
                    switch (status.ToLower())
                    {
                        case "draft":
                            // "draft", "sent" and "expired" set the same options, so the list
                            // source cannot tell these three apart.
                            presupuestosList._Opciones.Add("nTodosPendientesTr", 1);
                            presupuestosList._Opciones.Add("nTodosNocancelados", 1);
                            break;
                        case "sent":
                            presupuestosList._Opciones.Add("nTodosPendientesTr", 1);
                            presupuestosList._Opciones.Add("nTodosNocancelados", 1);
                            break;
                        case "accepted":
                            presupuestosList._Opciones.Add("nTodosPendientesTr", 2);
                            break;
                        case "rejected":
                            presupuestosList._Opciones.Add("nTodosNocancelados", 2);
                            break;
                        case "expired":
                            presupuestosList._Opciones.Add("nTodosPendientesTr", 1);
                            presupuestosList._Opciones.Add("nTodosNocancelados", 1);
                            break;
                        default:
                            break;
                    }
                }

                // Get the data table
                var dtPresupuestos = presupuestosList._DataTable();

                if (dtPresupuestos == null || dtPresupuestos.Rows.Count == 0)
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

                // Keep only rows with a document number
                var uniqueRows = dtPresupuestos.AsEnumerable()
                    .Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["documento"])));

                // Apply date filters - using direct SQL filters in Listados, but also filter in memory for safety
                if (dateFrom.HasValue)
                {
                    uniqueRows = uniqueRows.Where(row =>
                    {
                        var fecha = GetDateValue(row, dtPresupuestos.Columns, "fecha", "fecha_presupuesto");
                        // Rows with no readable date are kept, so undated quotes always pass the
                        // in-memory range check.
                        return fecha == null || fecha.Value >= dateFrom.Value;
                    });
                }

                if (dateTo.HasValue)
                {
                    uniqueRows = uniqueRows.Where(row =>
                    {
                        var fecha = GetDateValue(row, dtPresupuestos.Columns, "fecha", "fecha_presupuesto");
                        // The upper bound is inclusive; with a date-only dateTo, rows whose date
                        // carries a time later that day fall outside.
                        return fecha == null || fecha.Value <= dateTo.Value;
                    });
                }

                if (!uniqueRows.Any())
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

                // Group by company/letter/number to get unique presupuestos
                var channelFilteredPresupuestosRows = uniqueRows
                    .GroupBy(row => new
                    {
                        Empresa = Convert.ToString(row["empresa"]),
                        Letra = Convert.ToString(row["letra"]),
                        Documento = Convert.ToString(row["documento"])
                    })
                    .Select(g => g.First()) // Take only header row for each group
                    .ToList();

                // CopyToDataTable throws on an empty sequence; the Any check above guarantees at
                // least one row reaches this point.
                dtPresupuestos = channelFilteredPresupuestosRows.CopyToDataTable();

                // Apply sorting on the data view
                var sortColumnName = GetSortColumnName(orderByField);
                var sortDirection = orderByDirection?.ToLower() == "desc" ? "DESC" : "ASC";
                // An unknown sort field falls back to "fecha"; if the chosen column is absent from
                // the table the rows keep their grouped order instead of failing.
                if (dtPresupuestos.Columns.Contains(sortColumnName))
                {
                    dtPresupuestos.DefaultView.Sort = $"{sortColumnName} {sortDirection}";
                    // ToTable materialises the sorted view so the Skip/Take below pages over
                    // sorted rows; enumerating the table directly would ignore DefaultView.Sort.
                    dtPresupuestos = dtPresupuestos.DefaultView.ToTable();
                }

                // Calculate pagination
                var totalItems = dtPresupuestos.Rows.Count;
                // Ceiling rounds partial pages up: 45 items at 20 per page gives 3 pages. The
                // division is done in double, so a pageSize of zero yields infinity rather than a
                // DivideByZeroException.
                var totalPages = totalItems > 0 ? (int)Math.Ceiling((double)totalItems / pageSize) : 0;
                // Page is taken as 1-based. Page 3 with pageSize 20 skips 40 rows; a page past the
                // end yields no quotes but still reports the full totals.
                int skip = (page - 1) * pageSize;

                result.Pagination = new MCPPaginationDTO
                {
                    Page = page,
                    PageSize = pageSize,
                    TotalItems = totalItems,
                    TotalPages = totalPages
                };

                // Apply pagination and map to DTOs
                foreach (var row in dtPresupuestos.AsEnumerable().Skip(skip).Take(pageSize))
                {
                    var quoteDTO = MapRowToQuoteDTO(row, dtPresupuestos.Columns);
                    result.Quotes.Add(quoteDTO);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the count of sales quotes matching the filters.
        /// </summary>
        public int GetSalesQuotesCount(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            DateTime? expiryDateFrom,
            DateTime? expiryDateTo)
        {
            using (var presupuestosList = new brinoria.listados.Listados.PresupuestosVenta())
            {
                // Clear default filters and set our own
                presupuestosList._Filtros.Clear();

                // Set customer filter (uses ClienteUnico for single customer)
                if (!string.IsNullOrWhiteSpace(customerId))
                {
                    presupuestosList._Filtros.Add("ClienteUnico", customerId.Trim());
                }

                // Set date range filters (FechaDesde/FechaHasta for range)
                if (dateFrom.HasValue)
                {
                    presupuestosList._Filtros.Add("FechaDesde", dateFrom.Value);
                }
                if (dateTo.HasValue)
                {
                    presupuestosList._Filtros.Add("FechaHasta", dateTo.Value);
                }

                // Set status options the same way as GetSalesQuotes
                if (!string.IsNullOrWhiteSpace(status))
                {
                    switch (status.ToLower())
                    {
                        case "draft":
                        case "sent":
                        case "expired":
                            presupuestosList._Opciones.Add("nTodosPendientesTr", 1);
                            presupuestosList._Opciones.Add("nTodosNocancelados", 1);
                            break;
                        case "accepted":
                            presupuestosList._Opciones.Add("nTodosPendientesTr", 2);
                            break;
                        case "rejected":
                            presupuestosList._Opciones.Add("nTodosNocancelados", 2);
                            break;
                        default:
                            break;
                    }
                }

                // Get the data table
                var dtPresupuestos = presupuestosList._DataTable();

                if (dtPresupuestos == null || dtPresupuestos.Rows.Count == 0)
                {
                    return 0;
                }

                // Filter by date range in memory for safety
                var uniqueRows = dtPresupuestos.AsEnumerable()
                    .Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["documento"])));

                if (dateFrom.HasValue)
                {
                    // Same inclusive, null-tolerant date checks as in GetSalesQuotes, so the count
                    // agrees with TotalItems there for the same customer and date filters.
                    uniqueRows = uniqueRows.Where(row =>
                    {
                        var fecha = GetDateValue(row, dtPresupuestos.Columns, "fecha", "fecha_presupuesto");
                        return fecha == null || fecha.Value >= dateFrom.Value;
                    });
                }

                if (dateTo.HasValue)
                {
                    uniqueRows = uniqueRows.Where(row =>
                    {
                        var fecha = GetDateValue(row, dtPresupuestos.Columns, "fecha", "fecha_presupuesto");
                        return fecha == null || fecha.Value <= dateTo.Value;
                    });
                }

                // Group by company/letter/number to count unique presupuestos
                var uniquePresupuestos = uniqueRows
                    .GroupBy(row => new
                    {
                        Empresa = Convert.ToString(row["empresa"]),
                        Letra = Convert.ToString(row["letra"]),
                        Documento = Convert.ToString(row["documento"])
                    })
                    .Count();

                // This count applies the same status options as GetSalesQuotes, so it agrees with
                // the TotalItems returned there.
                return uniquePresupuestos;
            }
        }

        /// <summary>
        /// Gets a sales quote by ID with detailed information including items.
        /// Uses obveVanPRESUP class to load presupuesto from database.
        /// ID format: 2 chars letter + 10 chars number
        /// </summary>
        public MCPSalesQuoteDetailDTO GetSalesQuoteById(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return null;

            // Parse ID: first 2 chars are the letter (letra), rest is the number
            string idPadded = id.PadRight(12); // Ensure at least 12 chars (2 letter + 10 number)
            string letter = idPadded.Substring(0, 2);
            // The ID is split by position after right-padding to 12: "SF" + "        42" gives
            // letter "SF" and number "        42"; an input shorter than 3 characters leaves a
            // blank number and returns null, and characters past the twelfth are ignored.
            string number = idPadded.Substring(2, 10);

            if (string.IsNullOrWhiteSpace(number))
                return null;

            // If letter is blank, use an empty letter
            if (string.IsNullOrWhiteSpace(letter))
                letter = string.Empty;

            // Get current company
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

            // Load the presupuesto using obveVanPRESUP
            using (var presupuesto = new obveVanPRESUP())
            {
                // Load by empresa, number, and letra
                bool loaded = presupuesto._Load(empresa, number, letter, "GESTION");

                if (!loaded)
                    return null;

                // Check if load returned an empty document (letter+number combination doesn't exist)
                if (presupuesto._Documento_Vacio())
                    return null;

                // Calculate totals
                decimal totalAmount = 0m;
                decimal iva = 0m;
                // Line amounts including tax are summed; the tax part is taken per line as the
                // gross amount minus the net amount, so NetAmount equals the sum of net line
                // amounts.
                foreach (obveVanLinPRESUP linea in presupuesto._Lineas)
                {
                    totalAmount += linea._ImporteIva;
                    iva += (linea._ImporteIva - linea._Importe);
                }

                // Determine status
                string status = DetermineQuoteStatus(presupuesto);

                // Build combined reference: letter + number
                string letraCombined = (presupuesto._Letra ?? string.Empty).PadRight(2).Substring(0, 2);
                // The number is left-padded to 10 so the combined reference has the same fixed
                // 12-character shape that GetSalesQuoteById parses, letter in the first two
                // positions and number in the last ten.
                string numeroCombined = (presupuesto._Numero?.Trim() ?? string.Empty).PadLeft(10);
                string combinedReference = letraCombined + numeroCombined;

                // Build DTO
                var quoteDTO = new MCPSalesQuoteDetailDTO
                {
                    Id = combinedReference,
                    Reference = combinedReference,
                    CustomerId = presupuesto._Cabecera._Cliente?.Trim() ?? string.Empty,
                    CustomerName = presupuesto._Cabecera._oCliente?._Nombre?.Trim() ?? string.Empty,
                    Date = presupuesto._Cabecera._Fecha,
                    ExpiryDate = presupuesto._Cabecera._Entrega,
                    TotalAmount = totalAmount,
                    NetAmount = totalAmount - iva,
                    CurrencyCode = presupuesto._Cabecera._Divisa?.Trim() ?? "EUR",
                    Status = status
                };

                // Map lines
                foreach (obveVanLinPRESUP linea in presupuesto._Lineas)
                {
                    // Lines without a tax type are left out of Items, though their amounts are
                    // still included in the totals above.
                    if (string.IsNullOrWhiteSpace(linea._TipoIva))
                        continue;

                    var lineDTO = new MCPSalesQuoteLineDTO
                    {
                        Id = linea._Articulo?.Trim() ?? string.Empty,
                        Description = linea._Definicion?.Trim() ?? string.Empty,
                        Units = linea._Unidades,
                        UnitPrice = linea._Precio,
                        NetAmount = linea._Importe,
                        TotalAmount = linea._ImporteIva
                    };
                    quoteDTO.Items.Add(lineDTO);
                }

                return quoteDTO;
            }
        }

        /// <summary>
        /// Determines the status of a sales quote based on its properties.
        /// </summary>
        private string DetermineQuoteStatus(obveVanPRESUP presupuesto)
        {
            // Check if cancelled first
            if (presupuesto._Cabecera._Cancelado)
                return "rejected";

            // Check if converted (traspasado = accepted because it was converted to order/invoice)
            if (presupuesto._Cabecera._Traspasado)
                return "accepted";

            // Check if explicitly accepted
            if (presupuesto._Cabecera._Aceptado)
                return "accepted";

            // Check if expired based on delivery date
            if (presupuesto._Cabecera._Entrega.HasValue &&
                presupuesto._Cabecera._Entrega.Value < DateTime.Today)
                return "expired";

            // Otherwise it's a draft
            return "draft";
        }

        /// <summary>
        /// Maps a DataRow to MCPSalesQuoteDTO.
        /// </summary>
        private MCPSalesQuoteDTO MapRowToQuoteDTO(DataRow row, DataColumnCollection columns)
        {
            var quoteDTO = new MCPSalesQuoteDTO();

            // Map basic fields
            string letra = GetStringValue(row, columns, "letra", "serie");
            string documento = GetStringValue(row, columns, "documento", "numero", "presupuesto");
            string letraPadded = (letra ?? string.Empty).PadRight(2).Substring(0, 2);
            // Same 2 + 10 layout as the detail and create paths, so an Id taken from the list can
            // be passed back to GetSalesQuoteById unchanged.
            string documentoPadded = (documento?.Trim() ?? string.Empty).PadLeft(10);

            quoteDTO.Id = letraPadded + documentoPadded;
            quoteDTO.Reference = quoteDTO.Id;
            quoteDTO.CustomerId = GetStringValue(row, columns, "cliente", "codigo");
            quoteDTO.CustomerName = GetStringValue(row, columns, "nombre_cliente", "nombre", "nombrecliente");
            quoteDTO.Date = GetDateValue(row, columns, "fecha", "fecha_presupuesto");
            // List rows carry no expiry, and status below uses only the cancelled and converted
            // flags, so list results never report "expired" while the detail view can.
            quoteDTO.ExpiryDate = null;
            quoteDTO.TotalAmount = GetDecimalValue(row, columns, "totaldoc", "total", "importe");
            quoteDTO.CurrencyCode = GetStringValue(row, columns, "divisa", "moneda");
            if (string.IsNullOrWhiteSpace(quoteDTO.CurrencyCode))
                quoteDTO.CurrencyCode = "EUR";

            // Determine status based on cancelado and traspasado flags
            // cancelado = true → 'rejected', traspasado = true → 'accepted', otherwise → 'draft'
            bool traspasado = GetBoolValue(row, columns, "traspasado");
            bool cancelado = GetBoolValue(row, columns, "cancelado");

            if (cancelado)
                quoteDTO.Status = "rejected";
            else if (traspasado)
                quoteDTO.Status = "accepted";
            else
                quoteDTO.Status = "draft";

            return quoteDTO;
        }

        /// <summary>
        /// Gets a string value from DataRow, trying multiple possible column names.
        /// </summary>
        private string GetStringValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            // Column names are tried in order; the first present and non-null column wins, and an
            // empty string is returned when none matches.
            foreach (string colName in columnNames)
            {
                if (columns.Contains(colName))
                {
                    var value = row[colName];
                    if (value != DBNull.Value)
                    {
                        return Convert.ToString(value).Trim();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets a nullable DateTime value from DataRow, trying multiple possible column names.
        /// </summary>
        private DateTime? GetDateValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string colName in columnNames)
            {
                if (columns.Contains(colName))
                {
                    var value = row[colName];
                    if (value != DBNull.Value)
                    {
                        // Convert.ToDateTime throws when the value is not a date, and that
                        // propagates out of the filters and the mapping.
                        return Convert.ToDateTime(value);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a decimal value from DataRow, trying multiple possible column names.
        /// </summary>
        private decimal GetDecimalValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string colName in columnNames)
            {
                if (columns.Contains(colName))
                {
                    var value = row[colName];
                    if (value != DBNull.Value)
                    {
                        return Convert.ToDecimal(value);
                    }
                }
            }
            return 0m;
        }

        /// <summary>
        /// Gets a boolean value from DataRow, trying multiple possible column names.
        /// </summary>
        private bool GetBoolValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string colName in columnNames)
            {
                if (columns.Contains(colName))
                {
                    var value = row[colName];
                    if (value != DBNull.Value)
                    {
                        // Convert.ToBoolean accepts bool and numeric values (non-zero is true);
                        // strings other than "True"/"False" throw.
                        return Convert.ToBoolean(value);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the sort column name for the data view sort.
        /// </summary>
        private string GetSortColumnName(string orderByField)
        {
            switch (orderByField?.ToLower())
            {
                case "date":
                    return "fecha";
                case "total_amount":
                    // Sorting by amount relies on an "importe" column; if the list lacks it,
                    // sorting is skipped rather than using the "totaldoc" column that the mapping
                    // tries first.
                    return "importe";
                default:
                    return "fecha";
            }
        }

        /// <summary>
        /// Creates a new sales quote (presupuesto) with the given details and items.
        /// </summary>
        public MCPCreateSalesQuoteResultDTO CreateSalesQuote(string customerId, DateTime date, List<MCPCreateSalesQuoteItemDTO> items, string reference, DateTime? expiryDate)
        {
            var result = new MCPCreateSalesQuoteResultDTO();

            try
            {
                // Validate customer id
                if (string.IsNullOrWhiteSpace(customerId))
                {
                    result.Success = false;
                    result.ErrorMessage = "Customer id is required";
                    return result;
                }

                // Validate items
                if (items == null || items.Count == 0)
                {
                    result.Success = false;
                    result.ErrorMessage = "At least one item is required";
                    return result;
                }

                // Get current company from globals
                string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
                if (string.IsNullOrWhiteSpace(empresa))
                {
                    empresa = "01"; // Default company
                }

                // Create new presupuesto using obveVanPRESUP
                using (var presupuesto = new obveVanPRESUP())
                {
                    // Initialize new document with the company's default letter, or "SF"
                    string letra = EW_GLOBAL._Empresa?._LetraPorDefecto;
                    if (string.IsNullOrWhiteSpace(letra))
                    {
                        letra = "SF";
                    }
                    presupuesto._New(empresa, letra);

                    // Set header information
                    presupuesto._Cabecera._Cliente = customerId.Trim();
                    presupuesto._Cabecera._Fecha = date;

                    // Set expiry/delivery date if provided
                    if (expiryDate.HasValue)
                    {
                        presupuesto._Cabecera._Entrega = expiryDate.Value;
                    }

                    // Add items to presupuesto
                    decimal totalAmount = 0m;
                    foreach (var reqItem in items)
                    {
                        // Add a new line to the presupuesto
                        obveVanLinPRESUP linea = presupuesto._AddLinea();

                        // Try to find article by ID first, then by description
                        if (!string.IsNullOrWhiteSpace(reqItem.Id))
                        {
                            // A given article code is used as is, without lookup; the description
                            // search runs only when no code is supplied.
                            linea._Articulo = reqItem.Id.Trim();
                        }
                        else if (!string.IsNullOrWhiteSpace(reqItem.Description))
                        {
                            // If no article ID but has description, try to find by description
                            string foundArticle = BuscarArticuloPorDescripcion(reqItem.Description.Trim());
                            if (!string.IsNullOrWhiteSpace(foundArticle))
                            {
                                linea._Articulo = foundArticle;
                            }
                            // If not found, article field should remain empty with description only
                        }

                        // Set description (required for line with or without article)
                        if (!string.IsNullOrWhiteSpace(reqItem.Description))
                        {
                            linea._Definicion = reqItem.Description.Trim();
                        }

                        linea._Unidades = reqItem.Units;

                        // Set price if provided
                        if (reqItem.UnitPrice.HasValue)
                        {
                            linea._Precio = reqItem.UnitPrice.Value;
                        }

                        // Calculate line total (using _ImporteIva which includes taxes)
                        totalAmount += linea._ImporteIva;
                    }

                    // Save the presupuesto
                    bool saved = presupuesto._Save();
                    if (!saved)
                    {
                        result.Success = false;
                        result.ErrorMessage = "Error saving the sales quote. The document could not be saved.";
                        return result;
                    }

                    // Get the letter and number from the newly saved presupuesto
                    string letraPadded = (presupuesto._Letra ?? string.Empty).PadRight(2);
                    if (letraPadded.Length > 2)
                    {
                        letraPadded = letraPadded.Substring(0, 2);
                    }
                    string docPadded = (presupuesto._Numero?.Trim() ?? string.Empty).PadLeft(10);

                    // Build combined reference: letter + number
                    string combinedReference = letraPadded + docPadded;

                    // Get currency code
                    string currencyCode = presupuesto._Cabecera._Divisa?.Trim();
                    if (string.IsNullOrWhiteSpace(currencyCode))
                    {
                        currencyCode = "EUR"; // Default currency
                    }

                    // Return success result
                    result.Success = true;
                    result.Id = combinedReference;
                    result.TotalAmount = totalAmount;
                    result.CurrencyCode = currencyCode;
                    // A freshly created quote is always reported as draft, matching
                    // DetermineQuoteStatus for a header not cancelled, converted or accepted,
                    // unless an expiry date already in the past was given.
                    result.QuoteStatus = "draft";
                    result.ErrorMessage = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Catch any unexpected exceptions
                result.Success = false;
                // All failures, including exceptions from the document classes, come back as an
                // unsuccessful result rather than propagating to the caller.
                result.ErrorMessage = "Error creating sales quote: " + ex.Message;
                result.Id = string.Empty;
                result.TotalAmount = 0m;
                result.CurrencyCode = "EUR";
                result.QuoteStatus = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Attempts to find an article by description using a LIKE search.
        /// Returns the article ID if found, otherwise returns empty string.
        /// </summary>
        private string BuscarArticuloPorDescripcion(string descripcion)
        {
            if (string.IsNullOrWhiteSpace(descripcion))
            {
                return string.Empty;
            }

            try
            {
                // Use a search query to find articles whose name contains the description
                // This uses LIKE with wildcards
                var dt = new DataTable();
                string query = "SELECT TOP 1 codigo FROM " + DB.SQLDatabase("GESTION", "ARTICULO") +
                    " WHERE nombre LIKE @descripcion ORDER BY codigo";

                var queryParams = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@descripcion", "%" + descripcion + "%", SqlDbType.NVarChar)
                };

                bool executed = DB.SQLExecParams(query, ref dt, queryParams);

                if (executed && dt != null && dt.Rows.Count > 0)
                {
                    return Convert.ToString(dt.Rows[0]["codigo"]).Trim();
                }
            }
            catch
            {
                // Silently fail - article not found or database error
            }

            return string.Empty;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The class holds no unmanaged resources; this only marks the instance disposed.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Dispose of resources
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
