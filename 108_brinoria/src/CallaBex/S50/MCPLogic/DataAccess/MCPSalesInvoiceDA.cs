/*
 * Serves sales invoices to callers as DTOs: it lists them with filters, sorting and paging, counts
 * them, loads one with its lines and payments, creates one, and exports one to PDF. Listing and
 * counting run the Facturas report with the same date and customer filters and keep only rows
 * whose factura column is not blank. The list then sorts the table in memory, computes the page
 * metadata and maps each row on the page through column-name fallbacks. Reading and printing one
 * invoice split a caller id into a 2-character letter and an 8-character number, read the company
 * from the wc_empresa global, and load an obveVanFRA. Creation builds the same 10-character id
 * layout from the saved document, so its returned id can be passed back to the read and print
 * methods. Each public method uses its own Facturas or obveVanFRA inside a using block, so no
 * invoice data stays on the class between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DB = brinoria.db.DB;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.listados.Listados;
using brinoria.@global;
using brinoria.db;
using brinoria.docsven;
using brinoria.interficies;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Implements IMCPSalesInvoiceDA on top of BaseDA; apart from the dispose flag it holds no
    /// fields, so one instance can serve repeated calls.
    /// </summary>
    public class MCPSalesInvoiceDA : BaseDA, IMCPSalesInvoiceDA, IDisposable
    {
        #region IDisposable Support
        /// <summary>
        /// Set on the first Dispose call so later calls skip the body.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Marks the instance disposed once; a second call finds the flag set and does nothing.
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

        /// <summary>
        /// Runs the report, drops rows with a blank invoice number, sorts, and returns one page of
        /// invoices with page metadata. An empty or all-blank result returns zero totals and no
        /// invoices. The status argument is not read here.
        /// </summary>
        public MCPSalesInvoiceListResultDTO GetSalesInvoices(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            var result = new MCPSalesInvoiceListResultDTO();

            // The using block disposes the report object on every return path, including the early
            // returns below.
            using (Facturas listFacturas = new Facturas())
            {
                // Starts from an empty filter set, so only the filters added here apply to this
                // run.
                listFacturas._Filtros.Clear();

                // Date filters
                if (dateFrom.HasValue)
                {
                    // The date bounds are optional and independent: a call can pass either one,
                    // both or neither.
                    listFacturas._Filtros.Add("FechaDesde", dateFrom.Value);
                }

                if (dateTo.HasValue)
                {
                    listFacturas._Filtros.Add("FechaHasta", dateTo.Value);
                }

                // Customer filter
                if (!string.IsNullOrWhiteSpace(customerId))
                {
                    // The customer id is trimmed before filtering, and a blank id adds no customer
                    // filter.
                    listFacturas._Filtros.Add("ClienteUnico", customerId.Trim());
                }

                // Report options
                listFacturas._Opciones["lCalculodelporcenta"] = false;
                // GetSalesInvoicesCount sets these same six option values, and its count only
                // reflects this list while the two blocks stay identical.
                listFacturas._Opciones["lIncluircolumnasdeb"] = false;
                listFacturas._Opciones["lResumenIVA"] = false;
                listFacturas._Opciones["lAgrupadoporejercic"] = false;
                listFacturas._Opciones["lSepararfacturasdet"] = true;
                listFacturas._Opciones["lIncluirimportedela"] = false;
                // _Valid runs after the filters and options are in place and before _DataTable
                // executes the report.
                listFacturas._Valid();

                // Execute the report to get all filtered results
                DataTable allInvoices = listFacturas._DataTable();

                // Initialize pagination metadata
                if (allInvoices == null || allInvoices.Rows.Count == 0)
                {
                    // Page and PageSize are echoed from the request even when nothing matched, and
                    // TotalPages stays 0.
                    result.Pagination = new MCPPaginationDTO
                    {
                        Page = page,
                        PageSize = pageSize,
                        TotalItems = 0,
                        TotalPages = 0
                    };
                    return result;
                }

                // Filter valid invoices
                var validRows = allInvoices.AsEnumerable()
                    .Where(row =>
                    {
                        // Convert.ToString turns DBNull into an empty string, so rows with a null
                        // factura are dropped along with blank ones.
                        string factura = Convert.ToString(row["factura"]);
                        return !string.IsNullOrWhiteSpace(factura);
                    });

                // This guard is needed because CopyToDataTable throws on an empty sequence.
                if (!validRows.Any())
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

                // Create filtered table for sorting
                allInvoices = validRows.CopyToDataTable();

                // Apply sorting if specified
                string sortColumn = GetSortColumnName(orderByField);
                // Only a case-insensitive "desc" sorts descending; null or any other value, such
                // as "down", gives ASC.
                string sortDirection = orderByDirection?.ToLower() == "desc" ? "DESC" : "ASC";
                
                // If the mapped column is not in the report output, the rows keep the order the
                // report returned them in.
                if (allInvoices.Columns.Contains(sortColumn))
                {
                    allInvoices.DefaultView.Sort = $"{sortColumn} {sortDirection}";
                    // ToTable is needed because AsEnumerable below walks the table's rows in
                    // stored order and ignores DefaultView.Sort; the new table stores the rows in
                    // sorted order.
                    allInvoices = allInvoices.DefaultView.ToTable();
                }

                // Calculate pagination metadata
                int totalItems = allInvoices.Rows.Count;
                // Example: 23 rows with pageSize 10 gives 23/10 = 2.3, rounded up to 3 pages.
                int totalPages = totalItems > 0 ? (int)Math.Ceiling((double)totalItems / pageSize) : 0;
                // Pages are 1-based: with page 3 and pageSize 10, skip is 20, and Take returns the
                // last 3 of 23 rows.
                int skip = (page - 1) * pageSize;

                result.Pagination = new MCPPaginationDTO
                {
                    Page = page,
                    PageSize = pageSize,
                    TotalItems = totalItems,
                    TotalPages = totalPages
                };

                // Apply pagination and map to DTOs
                var paginatedRows = allInvoices.AsEnumerable()
                    .Skip(skip)
                    .Take(pageSize);

                // Only the rows of the requested page are mapped; TotalItems above still counts
                // every valid row.
                foreach (DataRow row in paginatedRows)
                {
                    // The columns of the sorted table are passed so the mapper can check which
                    // fallback column names exist.
                    var invoice = MapRowToInvoiceDTO(row, allInvoices.Columns);
                    result.Invoices.Add(invoice);
                }

                return result;
            }
        }

        /// <summary>
        /// Counts invoices with the same filters and the same blank-number rule as
        /// GetSalesInvoices, but without sorting or paging. The status argument is not read.
        /// </summary>
        public int GetSalesInvoicesCount(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo)
        {
            using (Facturas listFacturas = new Facturas())
            {
                listFacturas._Filtros.Clear();

                // Date filters
                if (dateFrom.HasValue)
                {
                    listFacturas._Filtros.Add("FechaDesde", dateFrom.Value);
                }

                if (dateTo.HasValue)
                {
                    listFacturas._Filtros.Add("FechaHasta", dateTo.Value);
                }

                // Customer filter
                if (!string.IsNullOrWhiteSpace(customerId))
                {
                    listFacturas._Filtros.Add("ClienteUnico", customerId.Trim());
                }

                // Report options
                listFacturas._Opciones["lCalculodelporcenta"] = false;
                listFacturas._Opciones["lIncluircolumnasdeb"] = false;
                listFacturas._Opciones["lResumenIVA"] = false;
                listFacturas._Opciones["lAgrupadoporejercic"] = false;
                listFacturas._Opciones["lSepararfacturasdet"] = true;
                listFacturas._Opciones["lIncluirimportedela"] = false;

                // Execute the report to get all filtered results
                DataTable allInvoices = listFacturas._DataTable();

                // No report table or no rows both count as zero.
                if (allInvoices == null || allInvoices.Rows.Count == 0)
                {
                    return 0;
                }

                // Filter valid invoices
                var validRows = allInvoices.AsEnumerable()
                    .Where(row =>
                    {
                        string factura = Convert.ToString(row["factura"]);
                        return !string.IsNullOrWhiteSpace(factura);
                    });

                // Counts only rows with a non-blank factura, matching the rows GetSalesInvoices
                // keeps before paging.
                return validRows.Count();
            }
        }

        /// <summary>
        /// Loads one invoice by its 10-character letter+number id and returns header totals,
        /// payments and lines. It returns null for a blank id, a blank number part, a failed load
        /// or an empty document.
        /// </summary>
        public MCPSalesInvoiceDetailDTO GetSalesInvoiceById(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return null;

            // Padear el id a 10 caracteres (al principio)
            string paddedId = id.PadLeft(10);
            
            // Parsear en esos 10 caracteres, coger 2 primeros -> PadrLetra y 8 caracteres a partir del 3º -> PadNumero
            string fullInvoiceId = paddedId.Substring(paddedId.Length - 10, 10);
            // Example: "AB00000123" splits into letter "AB" and number "00000123"; "123" is padded
            // to seven spaces + "123", giving a blank letter (then set to "") and number "
            // 123". Ids longer than 10 keep only their last 10 characters.
            string PadLetra = fullInvoiceId.Substring(0, 2);
            string PadNumero = fullInvoiceId.Substring(2, 8);

            // A number part of only spaces, as in "AB" followed by eight spaces, cannot name a
            // document.
            if (string.IsNullOrWhiteSpace(PadNumero))
                return null;

            // Asegurar que PadLetra no sea null o empty antes de usar PadLeft
            if (string.IsNullOrWhiteSpace(PadLetra))
                PadLetra = string.Empty;

            // Empresa actual
            string empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();

            // Use _Load to populate cabecera + lineas from database
            using (obveVanFRA oInvoice = new obveVanFRA())
            {
                // _Load takes company, number, letter and the "GESTION" database name in that
                // order; the padded number is passed with its leading spaces.
                if (!oInvoice._Load(empresa, PadNumero, PadLetra, "GESTION"))
                    return null;


                // A load can succeed yet give an empty document, and that case is treated as not
                // found.
                if (oInvoice._Documento_Vacio())
                    return null;

                // Calcular totales
                decimal totalWithTax = 0m;
                decimal totalTax = 0m;
                // Totals are summed from the lines: a line with _Importe 100 and _ImporteIva 121
                // adds 121 to the total and 21 to the tax, so NetAmount comes to 100.
                foreach (obveVanLinFRA oLine in oInvoice._Lineas)
                {
                    totalWithTax += oLine._ImporteIva; // Total con impuestos
                    totalTax += (oLine._ImporteIva - oLine._Importe); // Total solo impuestos
                }

                // Id and Reference echo the caller's id as given, not the padded form. Currency
                // falls back to "EUR" when the header has none, and the status is always
                // "completed".
                var dto = new MCPSalesInvoiceDetailDTO
                {
                    Id = id,
                    Reference = id,
                    CustomerId = oInvoice._Cabecera._Cliente?.Trim() ?? string.Empty,
                    CustomerName = oInvoice._Cabecera._oCliente?._Nombre?.Trim() ?? string.Empty,
                    Date = oInvoice._Cabecera._Fecha,
                    TotalAmount = totalWithTax, // Total incluyendo impuestos
                    NetAmount = totalWithTax - totalTax, // Importe final sin impuestos
                    VatAmount = totalTax, // Solo impuestos
                    CurrencyCode = oInvoice._Cabecera._Divisa?.Trim() ?? "EUR",
                    Status = "completed"
                };

                // Calcular información de pagos a partir de los giros de la factura
                CalculatePaymentInfoFromBusiness(dto, empresa, oInvoice._Numero, oInvoice._Letra);

                // Each invoice line becomes one item, keeping the lines' order; the net and gross
                // amounts come straight from the line, without recomputation.
                foreach (obveVanLinFRA oLine in oInvoice._Lineas)
                {
                    var itemDto = new MCPSalesInvoiceLineDTO
                    {
                        Id = oLine._Articulo?.Trim() ?? string.Empty,
                        Description = oLine._Definicion?.Trim() ?? string.Empty,
                        Units = oLine._Unidades,
                        UnitPrice = oLine._Precio,
                        NetAmount = oLine._Importe,
                        TotalAmount = oLine._ImporteIva
                    };

                    dto.Items.Add(itemDto);
                }

                return dto;
            }
        }

        /// <summary>
        /// Validates the input, builds and saves a new invoice for the current company with one
        /// line per item, and returns its 10-character id and total including tax. Every failure,
        /// thrown or not, comes back as Success false with a message instead of an exception.
        /// </summary>
        public MCPCreateSalesInvoiceResultDTO CreateSalesInvoice(
            string customerId,
            DateTime date,
            List<MCPCreateSalesInvoiceItemDTO> items,
            string reference,
            DateTime? dueDate)
        {
            var result = new MCPCreateSalesInvoiceResultDTO();

            try
            {
                // Validate required fields
                if (string.IsNullOrWhiteSpace(customerId))
                {
                    // The customer check comes before any business object is created, so invalid
                    // input never starts a document.
                    result.Success = false;
                    result.ErrorMessage = "Customer id is required";
                    return result;
                }

                if (items == null || items.Count == 0)
                {
                    result.Success = false;
                    result.ErrorMessage = "At least one item is required";
                    return result;
                }

                // Get current company
                string empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();
                // A blank company variable falls back to "01", so creation can proceed; the read
                // and print methods have no such fallback.
                if (string.IsNullOrWhiteSpace(empresa))
                {
                    empresa = "01"; // Default fallback
                }

                // Create new invoice
                using (obveVanFRA oInvoice = new obveVanFRA())
                {
                    // Initialize with default letter
                    string letra = EW_GLOBAL._Empresa?._LetraPorDefecto ?? "";
                    // Turns a whitespace-only default letter into "" before it reaches _New.
                    if (string.IsNullOrWhiteSpace(letra))
                    {
                        letra = "";
                    }

                    // _New must run before the header fields and lines below are set, since it
                    // sets up the document they are written into.
                    oInvoice._New(empresa, letra, "");

                    // Set customer
                    oInvoice._Cabecera._Cliente = customerId.Trim();

                    // Set date
                    oInvoice._Cabecera._Fecha = date;

                    // Calculate total amount for line calculation base
                    decimal totalAmount = 0m;

                    // Add lines for each item
                    foreach (var item in items)
                    {
                        // Add new line
                        obveVanLinFRA oLine = oInvoice._AddLinea(-1);

                        // Set article code if provided
                        if (!string.IsNullOrWhiteSpace(item.Id))
                        {
                            // The item's own code takes priority; the description search runs only
                            // when no code is given, and a failed search leaves the line without
                            // an article.
                            oLine._Articulo = item.Id.Trim();
                        }
                        else if (!string.IsNullOrWhiteSpace(item.Description))
                        {
                            // Try to find article by description if no code provided
                            string articuloEncontrado = BuscarArticuloPorDescripcion(item.Description.Trim());
                            // An empty result from the search means no match or a failed query,
                            // and the line then carries only its free description.
                            if (!string.IsNullOrWhiteSpace(articuloEncontrado))
                            {
                                oLine._Articulo = articuloEncontrado;
                            }
                        }

                        // Set description if provided
                        if (!string.IsNullOrWhiteSpace(item.Description))
                        {
                            oLine._Definicion = item.Description.Trim();
                        }

                        // Set units
                        oLine._Unidades = item.Units;

                        // Set unit price (the business layer will handle VAT calculation)
                        if (item.UnitPrice.HasValue)
                        {
                            // Without a unit price the line keeps whatever price it already holds
                            // after the article and units are set.
                            oLine._Precio = item.UnitPrice.Value;
                        }

                        // Get the line total for the running total
                        totalAmount += oLine._ImporteIva;
                    }

                    // Guarda la factura calculando totales e IVA 
                    if (!oInvoice._Save())
                    {
                        // A failed _Save returns at once, without an id, total or currency.
                        result.Success = false;
                        result.ErrorMessage = "Error saving the sales invoice. The document could not be saved.";
                        return result;
                    }

                    // Initialize PadLetra and PadNumero properly
                    string PadLetra = (oInvoice._Letra ?? string.Empty).PadRight(2);
                    // Example: letter "A" becomes "A " after PadRight; a letter longer than 2
                    // characters is cut to its first two.
                    if (PadLetra.Length > 2)
                        PadLetra = PadLetra.Substring(0, 2);

                    // The number is trimmed, then left-padded to 8, so "57" becomes six spaces +
                    // "57".
                    string PadNumero = (oInvoice._Numero?.Trim() ?? string.Empty).PadLeft(8);
                    // With letter "A" and number "57" the id is "A " + "      57", the same 2+8
                    // layout that GetSalesInvoiceById and PrintSalesInvoice split apart.
                    string fullInvoiceId = PadLetra + PadNumero;

                    string divisa = oInvoice._Cabecera._Divisa?.Trim();
                    // A document without a currency is reported in "EUR", the same default the
                    // detail read uses.
                    if (string.IsNullOrWhiteSpace(divisa))
                        divisa = "EUR";

                    // Recalcular el total final directamente de las líneas guardadas
                    totalAmount = 0m;
                    // The reported total is summed again from the lines after _Save, so it
                    // reflects the amounts as saved.
                    foreach (obveVanLinFRA oLine in oInvoice._Lineas)
                    {
                        totalAmount += oLine._ImporteIva;
                    }

                    // Success response
                    result.Success = true;
                    result.Id = fullInvoiceId;
                    result.TotalAmount = totalAmount; // incluye impuestos
                    result.CurrencyCode = divisa;
                    // A newly created invoice is reported as "draft", while reads report
                    // "completed".
                    result.InvoiceStatus = "draft";
                    result.ErrorMessage = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Every field is reset on an exception, so a partly filled result from before the
                // throw is never returned as is.
                result.Success = false;
                result.ErrorMessage = $"Error creating sales invoice: {ex.Message}";
                result.Id = string.Empty;
                result.TotalAmount = 0;
                result.CurrencyCode = "EUR";
                result.InvoiceStatus = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Returns the code of the first article whose name contains the given text, or an empty
        /// string when nothing matches or the query fails.
        /// </summary>
        private string BuscarArticuloPorDescripcion(string descripcion)
        {
            if (string.IsNullOrWhiteSpace(descripcion))
                return string.Empty;

            try
            {
                // Buscar en el maestro de artículos por descripción
                DataTable oDataTable = new DataTable();
                // TOP 1 with ORDER BY codigo picks the lowest code among all articles whose name
                // contains the text; the table name comes from SQLDatabase for the "GESTION"
                // database.
                string strSql = $"SELECT TOP 1 codigo FROM {brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO")} WHERE nombre LIKE @descripcion ORDER BY codigo";
                
                var parametros = new System.Collections.Generic.List<brinoria.db.DB.QueryParams>
                {
                    new brinoria.db.DB.QueryParams("@descripcion", $"%{descripcion}%", System.Data.SqlDbType.NVarChar)
                };

                // A code is returned only when the query call reports success and at least one row
                // came back.
                if (brinoria.db.DB.SQLExecParams(strSql, ref oDataTable, parametros, 0) && oDataTable != null && oDataTable.Rows.Count > 0)
                {
                    // The code is trimmed because it becomes the line's _Articulo as is.
                    return Convert.ToString(oDataTable.Rows[0]["codigo"]).Trim();
                }
            }
            catch
            {
                // Si hay error en la búsqueda, continuar con descripción libre
            }

            // Reached both on no match and after a swallowed exception, so callers cannot tell the
            // two apart.
            return string.Empty;
        }

        /// <summary>
        /// Loads an invoice by id and exports it to a PDF file in a subfolder of the temp
        /// directory, returning the file path. Every failure, including thrown exceptions, comes
        /// back as Success false with a message.
        /// </summary>
        public MCPPrintSalesInvoiceResultDTO PrintSalesInvoice(string id)
        {
            var result = new MCPPrintSalesInvoiceResultDTO();

            try
            {
                // Validar que el ID no esté vacío
                if (string.IsNullOrWhiteSpace(id))
                {
                    result.Success = false;
                    result.ErrorMessage = "Invoice id is required";
                    return result;
                }

                // Padear el id a 10 caracteres (al principio)
                string paddedId = id.PadLeft(10);
                
                // Parsear en esos 10 caracteres, coger 2 primeros -> PadrLetra y 8 caracteres a partir del 3º -> PadNumero
                string fullInvoiceId = paddedId.Substring(paddedId.Length - 10, 10);
                // Same 2+8 split as GetSalesInvoiceById: "AB00000123" gives letter "AB" and number
                // "00000123".
                string PadLetra = fullInvoiceId.Substring(0, 2);
                string PadNumero = fullInvoiceId.Substring(2, 8);

                // A number part of only spaces is rejected as a bad format before any load is
                // tried.
                if (string.IsNullOrWhiteSpace(PadNumero))
                {
                    result.Success = false;
                    result.ErrorMessage = "Invalid invoice id format";
                    return result;
                }

                // Asegurar que PadLetra no sea null o empty
                if (string.IsNullOrWhiteSpace(PadLetra))
                    PadLetra = string.Empty;

                // Empresa actual
                string empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();

                // Cargar la factura
                using (obveVanFRA oInvoice = new obveVanFRA())
                {
                    // Unlike the detail read, a failed load is reported with a message and the id
                    // given by the caller.
                    bool cargaOk = oInvoice._Load(empresa, PadNumero, PadLetra, "GESTION");
                    
                    if (!cargaOk)
                    {
                        result.Success = false;
                        result.ErrorMessage = $"Invoice with id '{id}' not found";
                        result.Id = id;
                        return result;
                    }

                    if (oInvoice._Documento_Vacio())
                    {
                        result.Success = false;
                        result.ErrorMessage = $"Invoice with id '{id}' is empty or does not exist";
                        result.Id = id;
                        return result;
                    }

                    // Preparar ruta del fichero temporal (usando Sage50) con nombre legible
                    string tempDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Sage50", "Invoices");
                    // CreateDirectory also makes any missing parent folders; the check keeps an
                    // existing folder as it is.
                    if (!System.IO.Directory.Exists(tempDir))
                    {
                        System.IO.Directory.CreateDirectory(tempDir);
                    }

                    // Construir nombre de fichero amigable: FA{Letra}{Número}_{yyyyMMddHHmmss}.pdf
                    var letraParaNombre = (PadLetra ?? string.Empty).Trim();
                    // Spaces are removed and slashes become underscores so the number is safe to
                    // use in a file name.
                    var numeroParaNombre = (PadNumero ?? string.Empty).Trim().Replace(" ", "").Replace("/", "_");
                    // Example: letter "A " and number "     123" give "FAA123_" followed by a
                    // 14-digit local timestamp and ".pdf"; the timestamp keeps repeated exports
                    // from overwriting earlier files unless they fall in the same second.
                    string nombreFichero = $"FA{letraParaNombre}{numeroParaNombre}_{DateTime.Now:yyyyMMddHHmmss}.pdf";

                    string rutaFichero = System.IO.Path.Combine(tempDir, nombreFichero);

                    // Crear DocPrint y exportar a PDF
                    var docPrint = new DocPrintVentaFRA(oInvoice);
                    // These settings export to the file path instead of a printer, with prices
                    // shown, tax broken down and no copy mark.
                    docPrint._Formato_exportacion = brinoria.ewbase.DocPrint.eFormato_exportacion.Pdf;
                    docPrint._Ruta_Fichero = rutaFichero;
                    docPrint._Exportar = true;
                    docPrint._Valorado = true;
                    docPrint._IVA_Desglosado = true;
                    docPrint._ImprimirMarcaCopia = false;

                    // _Print does the export; its result alone is not trusted, the file is checked
                    // next.
                    bool printSuccess = docPrint._Print();

                    // Success needs both a true result and the file on disk; either missing leads
                    // to the failure branch.
                    if (printSuccess && System.IO.File.Exists(rutaFichero))
                    {
                        result.Success = true;
                        result.Id = id;
                        result.PdfPath = rutaFichero;
                        result.ErrorMessage = string.Empty;
                    }
                    else
                    {
                        result.Success = false;
                        result.Id = id;
                        result.PdfPath = string.Empty;
                        // The printer's own message is used when it has one, otherwise a generic
                        // one.
                        result.ErrorMessage = !string.IsNullOrEmpty(docPrint._ErrorMessage) 
                            ? docPrint._ErrorMessage 
                            : "Failed to generate the PDF file";
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller's id is kept in the result even when an exception is thrown, so the
                // caller can tell which invoice failed.
                result.Success = false;
                result.ErrorMessage = $"Error printing sales invoice: {ex.Message}";
                result.Id = id;
                result.PdfPath = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Adds one payment per payment row of the invoice to the DTO. It reads invoice.TotalAmount
        /// for the no-rows case, so it must run after the totals are set, as GetSalesInvoiceById
        /// does.
        /// </summary>
        private void CalculatePaymentInfoFromBusiness(MCPSalesInvoiceDetailDTO invoice, string empresa, string numero, string letra)
        {
            using (obveVanFRA oFactura = new obveVanFRA())
            {
                // The invoice is loaded again by its own number and letter; if that load fails no
                // payments are added.
                if (!oFactura._Load(empresa, numero, letra, "GESTION"))
                    return;

                // Each row of this table becomes one payment, read by the VENCIM, PENDIENTE and
                // IMPORTE columns.
                DataTable dtGiros = oFactura._ListaGirosFactura();
                
                if (dtGiros == null || dtGiros.Rows.Count == 0)
                {
                    // Si no hay giros, crear un pago pendiente por el total
                    invoice.Payments.Add(new MCPSalesInvoicePaymentDTO
                    {
                        DueDate = null,
                        Amount = invoice.TotalAmount,
                        Status = "outstanding"
                    });
                    // With no payment rows, the whole invoice total is one outstanding payment
                    // with no due date.
                    return;
                }

                foreach (DataRow row in dtGiros.Rows)
                {
                    var payment = new MCPSalesInvoicePaymentDTO();

                    // Vencimiento
                    if (row["VENCIM"] != DBNull.Value)
                    {
                        // A null due date leaves DueDate unset on the payment.
                        payment.DueDate = Convert.ToDateTime(row["VENCIM"]);
                    }

                    // Pendiente - Campo directo del giro
                    decimal pendiente = 0m;
                    // A missing PENDIENTE column or a null value leaves the pending amount at 0.
                    if (dtGiros.Columns.Contains("PENDIENTE") && row["PENDIENTE"] != DBNull.Value)
                    {
                        pendiente = Convert.ToDecimal(row["PENDIENTE"]);
                    }

                    // Importe del vencimiento - Campo directo del giro
                    decimal importeVencimiento = 0m;
                    if (dtGiros.Columns.Contains("IMPORTE") && row["IMPORTE"] != DBNull.Value)
                    {
                        importeVencimiento = Convert.ToDecimal(row["IMPORTE"]);
                    }

                    // A missing or null IMPORTE gives an amount of 0.
                    payment.Amount = importeVencimiento;

                    // Determinar el estado basado en el pendiente vs importe
                    if (pendiente == 0m)
                    {
                        // A pending amount of 0 counts as paid, and this includes rows where
                        // PENDIENTE is missing or null.
                        payment.Status = "paid";
                    }
                    else if (pendiente < importeVencimiento)
                    {
                        // Example: amount 100 with 40 pending is partially_paid; 100 pending, or
                        // any pending above the amount, falls through to outstanding.
                        payment.Status = "partially_paid";
                    }
                    else
                    {
                        payment.Status = "outstanding";
                    }

                    // Payments keep the row order of the payment table.
                    invoice.Payments.Add(payment);
                }
            }
        }

        /// <summary>
        /// Maps one report row to a list DTO, taking each field from the first of several candidate
        /// columns that exists and is not null, so it copes with different report column names.
        /// </summary>
        private MCPSalesInvoiceDTO MapRowToInvoiceDTO(DataRow row, DataColumnCollection columns)
        {
            var dto = new MCPSalesInvoiceDTO();

            // Id and reference
            dto.Id = GetStringValue(row, columns, "factura", "numero", "documento");
            // Reference repeats the invoice number, so both fields carry the same value.
            dto.Reference = dto.Id;

            // Customer info
            dto.CustomerId = GetStringValue(row, columns, "codigo");
            // Customer name example: with no "nombre" column but a "nombrecliente" column, the
            // second is used; with none of them the name is empty.
            dto.CustomerName = GetStringValue(row, columns, "nombre", "nombrecliente", "nombre_cliente");

            // Dates
            dto.Date = GetDateValue(row, columns, "fecha", "fecha_factura");

            // Amounts
            dto.TotalAmount = GetDecimalValue(row, columns, "total", "totaldoc", "importe");

            // Currency
            dto.CurrencyCode = GetStringValue(row, columns, "divisa", "moneda");

            // Status - invoices in list are typically completed
            dto.Status = "completed";

            // Outstanding amount - would need separate query
            dto.OutstandingAmount = 0;

            // Overdue days - would need separate calculation
            dto.OverdueDays = 0;

            // Status is always "completed" and the outstanding and overdue values are always 0
            // here; only the detail read adds real payment data.
            return dto;
        }

        /// <summary>
        /// Returns the first candidate column that exists and is not null, trimmed, or "" when none
        /// do; the order of names sets their priority.
        /// </summary>
        private string GetStringValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string columnName in columnNames)
            {
                if (columns.Contains(columnName) && row[columnName] != DBNull.Value)
                {
                    return Convert.ToString(row[columnName]).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetStringValue, returning null when no candidate column has a value.
        /// </summary>
        private DateTime? GetDateValue(DataRow row, DataColumnCollection columns, params string[] columnNames)
        {
            foreach (string columnName in columnNames)
            {
                if (columns.Contains(columnName) && row[columnName] != DBNull.Value)
                {
                    return Convert.ToDateTime(row[columnName]);
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup, returning 0 when no candidate column has a value, so a missing total shows
        /// as zero.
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
            return 0;
        }

        /// <summary>
        /// Maps an API sort name to a report column, ignoring case; null, unknown and due_date all
        /// give "fecha", so the default sort is by invoice date.
        /// </summary>
        private string GetSortColumnName(string orderByField)
        {
            switch (orderByField?.ToLower())
            {
                case "date":
                    return "fecha";
                case "due_date":
                    return "fecha"; // Would need to calculate due date separately
                case "total_amount":
                    // "total_amount" sorts by the "total" column; if the report has no such
                    // column, GetSalesInvoices leaves the rows unsorted.
                    return "total";
                default:
                    return "fecha";
            }
        }
    }
}
