/*
 * Serves inventory items from the ARTICULO table both as a searchable, paged list and as a
 * single-item detail view. GetItems first asks GetItemsCount for the total under the same search
 * filter and builds the pagination block from it. It then runs one SQL query that joins family
 * names and the sale price from the company's configured tariff, and fetches one page with
 * OFFSET/FETCH. BuildWhereClauseWithParams feeds both queries, and each query keeps its own
 * parameter list. GetItem instead loads an Articulo object by code, then fills the remaining
 * detail fields through separate lookups and a stock calculation for today.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.articulo;
using velnetor;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    public class MCPInventoryItemDA : BaseDA, IMCPInventoryItemDA
    {
        /// <summary>
        /// Set only by Dispose(bool); disposing this class releases nothing else.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Page is 1-based: offset = (page - 1) * pageSize, so page 3 with pageSize 20 skips 40
        /// rows. The count runs first so the pagination block is filled even when the page query
        /// returns nothing.
        /// </summary>
        public MCPInventoryItemListResultDTO GetItems(string query, string orderByField, string orderByDirection, int page, int pageSize)
        {
            MCPInventoryItemListResultDTO result = new MCPInventoryItemListResultDTO();

            // Obtener el total de items con los filtros aplicados
            int totalItems = this.GetItemsCount(query);
            
            // Calcular información de paginación
            int totalPages = totalItems > 0 ? (int)Math.Ceiling((double)totalItems / pageSize) : 0;
            // Example: 45 matching items with pageSize 20 give Math.Ceiling(2.25) = 3 pages; zero
            // items give 0 pages, not 1.
            result.Pagination = new MCPPaginationDTO
            {
                Page = page,
                PageSize = pageSize,
                TotalItems = totalItems,
                TotalPages = totalPages
            };

            // Si no hay items, retornar resultado vacío con paginación
            if (totalItems == 0)
            {
                // With no matches the page query is skipped, and only the pagination block is
                // filled.
                return result;
            }

            // Calcular offset para la paginación
            int offset = (page - 1) * pageSize;

            // Construir query SQL con parámetros
            List<IQueryParams> parameters = new List<IQueryParams>();
            // When search text is given, this adds @searchTerm to the list, so the main query's
            // own parameters are appended after it below.
            string whereClause = this.BuildWhereClauseWithParams(query, parameters);
            // Only whitelisted column names reach the ORDER BY; the caller's orderByField text is
            // never placed in the SQL.
            string orderByClause = this.GetOrderByField(orderByField);
            // Any value other than "desc" in any letter case, null included, sorts ascending.
            string orderDirection = orderByDirection?.ToLower() == "desc" ? "DESC" : "ASC";
            // Items with equal sort values are ordered by code so every page sees the same order.
            string tieBreaker = orderByClause == "a.CODIGO" ? string.Empty : ", a.CODIGO";

            // Empresa activa
            string wc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // The price join takes the PVP row for the company's TARIFAPRET tariff. An item with
            // no price in that tariff still appears, with UnitPrice 0 from COALESCE. OBSERVACIO is
            // cast to VARCHAR(MAX) before RTRIM here, and before UPPER in the search filter.
            string sql = $@"
                SELECT 
                    a.CODIGO AS Id,
                    RTRIM(a.NOMBRE) AS Name,
                    RTRIM(a.CODIGO) AS Sku,
                    RTRIM(COALESCE(CAST(a.OBSERVACIO AS VARCHAR(MAX)), '')) AS Description,
                    RTRIM(COALESCE(f.NOMBRE, '')) AS Category,
                    COALESCE(p.PVP, 0) AS UnitPrice,
                    COALESCE(a.COST_ULT1, 0) AS CostPrice,
                    a.CREATED AS CreatedAt
                FROM {SQLDatabase("GESTION", "ARTICULO")} a
                LEFT JOIN {SQLDatabase("GESTION", "FAMILIAS")} f ON f.CODIGO = a.FAMILIA
                LEFT JOIN {SQLDatabase("GESTION", "PVP")} p ON p.ARTICULO = a.CODIGO 
                    AND p.TARIFA = (SELECT TARIFAPRET FROM {SQLDatabase("GESTION", "FACTUCNF")} WHERE EMPRESA = @empresa)
                WHERE {whereClause}
                ORDER BY {orderByClause} {orderDirection}{tieBreaker}
                OFFSET @offset ROWS FETCH NEXT @pageSize ROWS ONLY";

            // Agregar parámetros necesarios para la consulta principal
            parameters.Add(new QueryParams("@empresa", wc_empresa, SqlDbType.NVarChar));
            // Offset and page size are passed as strings, typed as SqlDbType.Int.
            parameters.Add(new QueryParams("@offset", offset.ToString(), SqlDbType.Int));
            parameters.Add(new QueryParams("@pageSize", pageSize.ToString(), SqlDbType.Int));

            DataTable dt = new DataTable();
            // When the query fails, the already filled pagination is returned with no items, so
            // the result alone does not tell a failure from an empty page.
            if (!this.SQLExecParams(sql, ref dt, parameters, 0, false))
            {
                return result;
            }

            // Mapear resultados
            foreach (DataRow row in dt.Rows)
            {
                // The C# Trim also strips the leading spaces that SQL RTRIM keeps. CreatedAt stays
                // null when the column is NULL, and the prices fall back to 0.
                MCPInventoryItemDTO item = new MCPInventoryItemDTO
                {
                    Id = Convert.ToString(row["Id"]).Trim(),
                    Name = Convert.ToString(row["Name"]).Trim(),
                    Sku = Convert.ToString(row["Sku"]).Trim(),
                    Description = Convert.ToString(row["Description"]).Trim(),
                    Category = Convert.ToString(row["Category"]).Trim(),
                    UnitPrice = row["UnitPrice"] != DBNull.Value ? Convert.ToDecimal(row["UnitPrice"]) : 0m,
                    CostPrice = row["CostPrice"] != DBNull.Value ? Convert.ToDecimal(row["CostPrice"]) : 0m,
                    CreatedAt = row["CreatedAt"] != DBNull.Value ? Convert.ToDateTime(row["CreatedAt"]) : null
                };

                result.Items.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Counts with the same filter as GetItems but without the joins. A failed query or a
        /// result with no row yields 0.
        /// </summary>
        public int GetItemsCount(string query)
        {
            List<IQueryParams> parameters = new List<IQueryParams>();
            string whereClause = this.BuildWhereClauseWithParams(query, parameters);

            string sql = $@"
                SELECT COUNT(*) AS Total
                FROM {SQLDatabase("GESTION", "ARTICULO")} a
                WHERE {whereClause}";

            DataTable dt = new DataTable();
            if (this.SQLExecParams(sql, ref dt, parameters, 0, false) && dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0]["Total"]);
            }

            return 0;
        }

        /// <summary>
        /// Returns null for an empty id, or when the loaded Articulo has an empty code or is in the
        /// SinRegistro state. The Articulo is disposed when the method leaves the using block.
        /// </summary>
        public MCPInventoryItemDetailDTO GetItem(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                return null;
            }

            using (Articulo articulo = new Articulo(id.Trim(), "", ""))
            {
                if (string.IsNullOrWhiteSpace(articulo._Codigo) || articulo._Estado == ewMante._EstadosMantenimiento.SinRegistro)
                {
                    return null;
                }

                // Id and Sku both carry the trimmed item code. Category, UnitPrice and
                // TaxDescription each run their own lookup, so the detail uses several small
                // queries where the list query uses joins.
                MCPInventoryItemDetailDTO result = new MCPInventoryItemDetailDTO
                {
                    Id = articulo._Codigo?.Trim() ?? string.Empty,
                    Name = articulo._Nombre?.Trim() ?? string.Empty,
                    Sku = articulo._Codigo?.Trim() ?? string.Empty,
                    Description = articulo._Observacion ?? string.Empty,
                    Category = this.GetFamiliaName(articulo._Familia),
                    UnitPrice = this.GetPrecioVenta(articulo._Codigo),
                    CostPrice = articulo._UltimoCoste,
                    TaxCode = articulo._Tipo_Iva?.Trim() ?? string.Empty,
                    TaxDescription = this.GetTipoIvaDescription(articulo._Tipo_Iva),
                    CreatedAt = articulo._Created
                };

                // Obtener información de stock
                this.GetStockInfo(articulo, result);

                return result;
            }
        }

        /// <summary>
        /// Construye una cláusula WHERE segura con parámetros de query
        /// </summary>
        private string BuildWhereClauseWithParams(string query, List<IQueryParams> parameters)
        {
            // "1=1" keeps the WHERE clause valid when there is no search text, and lets further
            // conditions be joined with AND.
            List<string> conditions = new List<string> { "1=1" };

            if (!string.IsNullOrWhiteSpace(query))
            {
                // Example: " ab c " becomes "%AB C%", which matches that text anywhere in the
                // code, name or observations, regardless of case.
                string searchPattern = "%" + query.Trim().ToUpper() + "%";
                parameters.Add(new QueryParams("@searchTerm", searchPattern, SqlDbType.NVarChar));
                conditions.Add("(UPPER(a.CODIGO) LIKE @searchTerm OR UPPER(a.NOMBRE) LIKE @searchTerm OR UPPER(CAST(a.OBSERVACIO AS VARCHAR(MAX))) LIKE @searchTerm)");
            }

            return string.Join(" AND ", conditions);
        }

        /// <summary>
        /// Obtiene el campo de ordenamiento desde el alias de query parameter
        /// </summary>
        private string GetOrderByField(string orderByField)
        {
            // Null or unknown values fall back to the name column. Only "sku" yields a.CODIGO,
            // which is the one case where GetItems adds no tie-breaker.
            switch (orderByField?.ToLower())
            {
                case "name":
                    return "a.NOMBRE";
                case "created_at":
                    return "a.CREATED";
                case "sku":
                    return "a.CODIGO";
                default:
                    return "a.NOMBRE";
            }
        }

        /// <summary>
        /// Reads NOMBRE from FAMILIAS by code in the GESTION database; an empty code skips the
        /// query and gives an empty string.
        /// </summary>
        private string GetFamiliaName(string familiaCode)
        {
            if (string.IsNullOrWhiteSpace(familiaCode))
            {
                return string.Empty;
            }

            return Convert.ToString(DB.SQLValor("FAMILIAS", "CODIGO", familiaCode, "NOMBRE", "GESTION")).Trim();
        }

        private string GetTipoIvaDescription(string tipoIvaCode)
        {
            if (string.IsNullOrWhiteSpace(tipoIvaCode))
            {
                return string.Empty;
            }

            // Unlike the family code, the tax code is trimmed before the lookup.
            return Convert.ToString(DB.SQLValor("TIPO_IVA", "CODIGO", tipoIvaCode.Trim(), "NOMBRE", "GESTION")).Trim();
        }

        /// <summary>
        /// Resolves the same price as the list query's PVP join, but in two steps: first the
        /// company's TARIFAPRET, then the PVP row for this item and that tariff. A blank tariff or
        /// a null price gives 0.
        /// </summary>
        private decimal GetPrecioVenta(string articuloCode)
        {
            if (string.IsNullOrWhiteSpace(articuloCode))
            {
                return 0m;
            }

            // Obtener la tarifa de precio de venta configurada
            string wc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string tarifaPret = Convert.ToString(DB.SQLValor("FACTUCNF", "EMPRESA", wc_empresa, "TARIFAPRET", "GESTION")).Trim();

            if (string.IsNullOrWhiteSpace(tarifaPret))
            {
                return 0m;
            }

            // Obtener el PVP de la tarifa configurada
            object precio = DB.SQLValor("PVP", new[] { "ARTICULO", "TARIFA" }, new[] { articuloCode, tarifaPret }, "PVP", "GESTION");
            if (precio == null)
            {
                return 0m;
            }

            return Convert.ToDecimal(precio);
        }

        private void GetStockInfo(Articulo articulo, MCPInventoryItemDetailDTO result)
        {
            try
            {
                // Stock is computed as of today. The wl_OptmStock setting picks the Stocks2
                // calculation mode when true and Stocks otherwise.
                StockArt stockArt = new StockArt(DateTime.Today, string.Empty, articulo._Codigo, "", "");
        
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_OptmStock")))
                {
                    stockArt._TipoCalculo = Stock.TipoCalculo.Stocks2;
                }
                else
                {
                    stockArt._TipoCalculo = Stock.TipoCalculo.Stocks;
                }

                stockArt._Fecha = DateTime.Today;
                stockArt._GetStock();

                result.StockOnHand = stockArt._Total_Existencias;
                // Reserved is derived as on hand minus available; for example, 10 on hand and 7
                // available give 3 reserved.
                result.StockReserved = stockArt._Total_Existencias - stockArt._Total_Disponible;
                result.StockAvailable = stockArt._Total_Disponible;
            }
            catch
            {
                // Si hay error al obtener stock, establecer a 0
                result.StockOnHand = 0m;
                // The detail is still returned afterwards, so a stock of zero can also mean that
                // the calculation threw.
                result.StockReserved = 0m;
                result.StockAvailable = 0m;
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Only marks the instance as disposed; later calls change nothing.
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
