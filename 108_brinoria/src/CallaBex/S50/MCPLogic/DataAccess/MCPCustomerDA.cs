using brinoria.cliente;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Data access class for customer operations.
    /// </summary>
    public class MCPCustomerDA : BaseDA, IMCPCustomerDA
    {
        /// <summary>
        /// Gets a paginated list of customers based on query filters.
        /// </summary>
        /// <param name="query">Search query for name, company name, tax number, or code</param>
        /// <param name="is_active">Filter by active status</param>
        /// <param name="orderByField">Field to order by (name, created_at)</param>
        /// <param name="orderByDirection">Order direction (asc, desc)</param>
        /// <param name="page">Page number</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Paginated list of customers</returns>
        public MCPCustomerListResultDTO GetCustomers(
            string query,
            bool? is_active,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            // Customers starts in whatever state the DTO constructor leaves it. When there are no
            // matches it is returned without any rows added.
            MCPCustomerListResultDTO result = new MCPCustomerListResultDTO();
            
            // Calcular total de elementos con los mismos filtros
            int totalItems = GetCustomersCount(query, is_active);
            
            // Calcular paginación
            int totalPages = totalItems > 0 ? (int)Math.Ceiling((double)totalItems / pageSize) : 0;
            
            // Configurar información de paginación
            result.Pagination = new MCPPaginationDTO
            {
                Page = page,
                PageSize = pageSize,
                TotalItems = totalItems,
                TotalPages = totalPages
            };
            
            // Si no hay resultados, devolver pronto
            if (totalItems == 0)
            {
                // Returning early skips the page query. The pagination block above is still filled
                // in, with TotalPages 0.
                return result;
            }

            // Calcular offset
            int offset = (page - 1) * pageSize;

            // Contruir la consulta SQL con filtros dinámicos
            List<IQueryParams> parameters = new List<IQueryParams>();
            // Builds its own parameter list with the same filters as the count query. The total
            // and the page must use identical conditions, or TotalPages will not match the rows
            // actually returned.
            string whereClause = BuildWhereClauseWithParams(query, is_active, parameters);
            string orderBy = GetOrderByField(orderByField);
            // Anything other than "desc" in any case sorts ascending, so invalid values never
            // reach the SQL text.
            string orderDirection = orderByDirection?.ToLower() == "desc" ? "DESC" : "ASC";

            // Construir query con formato para respetar la base de datos de ERP
            string sql = $@"
                SELECT 
                    c.CODIGO AS Id,
                    RTRIM(c.NOMBRE) AS Name,
                    CASE WHEN c.FECHA_BAJ IS NOT NULL AND c.FECHA_BAJ > '1900-01-01' THEN 0 ELSE 1 END AS IsActive,
                    RTRIM(c.CIF) AS TaxNumber,
                    RTRIM(c.EMAIL) AS PrimaryEmailAddress,
                    RTRIM(COALESCE(tlf.TELEFONO, '')) AS PrimaryPhoneNumber,
                    RTRIM(c.DIRECCION) AS AddressLine1,
                    '' AS AddressLine2, -- TODO: Implementar address_line_2 cuando esté disponible en el modelo de datos
                    RTRIM(c.PROVINCIA) AS Province,
                    RTRIM(c.POBLACION) AS City,
                    '' AS Suburb, -- TODO: Implementar suburb cuando esté disponible en el modelo de datos
                    RTRIM(c.CODPOST) AS PostCode,
                    RTRIM(COALESCE(p.NOMBRE, '')) AS Country,
                    CASE c.COMUNITARI 
                        WHEN 1 THEN 'national'
                        WHEN 2 THEN 'eu'
                        WHEN 3 THEN 'non-eu'
                        ELSE 'unknown'
                    END AS CustomerType,
                    c.F_ALTA AS CreatedAt
                FROM {SQLDatabase("GESTION", "CLIENTES")} c
                LEFT JOIN {SQLDatabase("GESTION", "CONTLF_CLI")} tlf ON tlf.CLIENTE = c.CODIGO AND tlf.PREDET = {SQLTrue()}
                LEFT JOIN {SQLDatabase("COMUNES", "PAISES")} p ON p.CODIGO = c.PAIS
                WHERE {whereClause}
                ORDER BY {orderBy} {orderDirection}, c.CODIGO
                OFFSET @offset ROWS FETCH NEXT @pageSize ROWS ONLY";

            // Añadir parámetros de paginación
            parameters.Add(new QueryParams("@offset", offset.ToString(), SqlDbType.Int));
            // Pagination values are bound as parameters. ORDER BY is also required for
            // OFFSET/FETCH to be valid in SQL Server.
            parameters.Add(new QueryParams("@pageSize", pageSize.ToString(), SqlDbType.Int));

            DataTable dataTable = new DataTable();
            
            // If the query fails, the pagination info is still returned, with an empty customer
            // list.
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                // The LEFT JOIN on phones with PREDET true can produce more than one row per
                // customer if a customer has several default numbers. The page size is applied to
                // joined rows.
                foreach (DataRow row in dataTable.Rows)
                {
                    // A FECHA_BAJ set on or before 1900-01-01 counts as no leaving date, so such
                    // customers are reported as active.
                    MCPCustomerDTO customer = new MCPCustomerDTO
                    {
                        Id = Convert.ToString(row["Id"]).Trim(),
                        Name = Convert.ToString(row["Name"]).Trim(),
                        IsActive = Convert.ToInt32(row["IsActive"]) == 1,
                        TaxNumber = Convert.ToString(row["TaxNumber"]).Trim(),
                        PrimaryEmailAddress = Convert.ToString(row["PrimaryEmailAddress"]).Trim(),
                        PrimaryPhoneNumber = Convert.ToString(row["PrimaryPhoneNumber"]).Trim(),
                        AddressLine1 = Convert.ToString(row["AddressLine1"]).Trim(),
                        AddressLine2 = Convert.ToString(row["AddressLine2"]).Trim(),
                        Province = Convert.ToString(row["Province"]).Trim(),
                        City = Convert.ToString(row["City"]).Trim(),
                        Suburb = Convert.ToString(row["Suburb"]).Trim(),
                        PostCode = Convert.ToString(row["PostCode"]).Trim(),
                        Country = Convert.ToString(row["Country"]).Trim(),
                        CustomerType = Convert.ToString(row["CustomerType"]),
                        
                        CreatedAt = row["CreatedAt"] != DBNull.Value
                            ? Convert.ToDateTime(row["CreatedAt"])
                            : null
                    };
                    
                    result.Customers.Add(customer);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Gets the total count of customers matching the filters.
        /// </summary>
        /// <param name="query">Search query for name, company name, tax number, or code</param>
        /// <param name="is_active">Filter by active status</param>
        /// <returns>Total count of matching customers</returns>
        public int GetCustomersCount(string query, bool? is_active)
        {
            // Same filter builder as the page query, so the count and the page stay consistent.
            List<IQueryParams> parameters = new List<IQueryParams>();
            string whereClause = BuildWhereClauseWithParams(query, is_active, parameters);

            string sql = $@"
                SELECT COUNT(*) AS Total
                FROM {SQLDatabase("GESTION", "CLIENTES")} c
                WHERE {whereClause}";

            DataTable dataTable = new DataTable();
            
            // Returns 0 when the query fails as well as when nothing matches, and the list method
            // then skips the page query.
            if (SQLExecParams(sql, ref dataTable, parameters) && dataTable.Rows.Count > 0)
            {
                return Convert.ToInt32(dataTable.Rows[0]["Total"]);
            }
            
            return 0;
        }

        /// <summary>
        /// Gets a customer by their ID.
        /// </summary>
        /// <param name="id">Customer ID (CODIGO) of the customer</param>
        /// <returns>Customer data or null if not found</returns>
        public MCPCustomerDTO? GetCustomerById(string id)
        {
            // A blank id returns null without touching the database, the same result as an id that
            // is not found.
            if (string.IsNullOrWhiteSpace(id))
            {
                return null;
            }

            // Construir query con formato para respetar la base de datos de ERP
            string sql = $@"
                SELECT 
                    c.CODIGO AS Id,
                    RTRIM(c.NOMBRE) AS Name,
                    CASE WHEN c.FECHA_BAJ IS NOT NULL AND c.FECHA_BAJ > '1900-01-01' THEN 0 ELSE 1 END AS IsActive,
                    RTRIM(c.CIF) AS TaxNumber,
                    RTRIM(c.EMAIL) AS PrimaryEmailAddress,
                    RTRIM(COALESCE(tlf.TELEFONO, '')) AS PrimaryPhoneNumber,
                    RTRIM(COALESCE(c.HTTP, '')) AS Website,
                    RTRIM(c.DIRECCION) AS AddressLine1,
                    '' AS AddressLine2, -- TODO: Implementar address_line_2 cuando esté disponible en el modelo de datos
                    RTRIM(c.PROVINCIA) AS Province,
                    RTRIM(c.POBLACION) AS City,
                    '' AS Suburb, -- TODO: Implementar suburb cuando esté disponible en el modelo de datos
                    RTRIM(c.CODPOST) AS PostCode,
                    RTRIM(COALESCE(p.NOMBRE, '')) AS Country,
                    CASE c.COMUNITARI 
                        WHEN 1 THEN 'national'
                        WHEN 2 THEN 'eu'
                        WHEN 3 THEN 'non-eu'
                        ELSE 'unknown'
                    END AS CustomerType,
                    RTRIM(COALESCE(CAST(c.OBSERVACIO AS VARCHAR(MAX)), '')) AS Notes,
                    c.F_ALTA AS CreatedAt
                FROM {SQLDatabase("GESTION", "CLIENTES")} c
                LEFT JOIN {SQLDatabase("GESTION", "CONTLF_CLI")} tlf ON tlf.CLIENTE = c.CODIGO AND tlf.PREDET = {SQLTrue()}
                LEFT JOIN {SQLDatabase("COMUNES", "PAISES")} p ON p.CODIGO = c.PAIS
                WHERE c.CODIGO = @id";

            // Crear parámetros para la consulta
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new QueryParams("@id", id.Trim(), SqlDbType.NVarChar)
            };

            // The id is trimmed before binding. The comparison itself is an exact match on CODIGO.
            DataTable dataTable = new DataTable();
            
            // Usar el método correcto con parámetros
            if (SQLExecParams(sql, ref dataTable, parameters) && dataTable.Rows.Count > 0)
            {
                // Only the first row is used. If the phone join returns extra rows for one
                // customer, the others are ignored.
                DataRow row = dataTable.Rows[0];
                return new MCPCustomerDTO
                {
                    Id = Convert.ToString(row["Id"]).Trim(),
                    Name = Convert.ToString(row["Name"]).Trim(),
                    IsActive = Convert.ToInt32(row["IsActive"]) == 1,
                    TaxNumber = Convert.ToString(row["TaxNumber"]).Trim(),
                    PrimaryEmailAddress = Convert.ToString(row["PrimaryEmailAddress"]).Trim(),
                    PrimaryPhoneNumber = Convert.ToString(row["PrimaryPhoneNumber"]).Trim(),
                    Website = Convert.ToString(row["Website"]).Trim(),
                    AddressLine1 = Convert.ToString(row["AddressLine1"]).Trim(),
                    AddressLine2 = Convert.ToString(row["AddressLine2"]).Trim(),
                    Province = Convert.ToString(row["Province"]).Trim(),
                    City = Convert.ToString(row["City"]).Trim(),
                    Suburb = Convert.ToString(row["Suburb"]).Trim(),
                    PostCode = Convert.ToString(row["PostCode"]).Trim(),
                    Country = Convert.ToString(row["Country"]).Trim(),
                    CustomerType = Convert.ToString(row["CustomerType"]),
                    Notes = Convert.ToString(row["Notes"]).Trim(),
                    CreatedAt = row["CreatedAt"] != DBNull.Value
                        ? Convert.ToDateTime(row["CreatedAt"])
                        : null
                };
            }
            
            return null;
        }

        /// <summary>
        /// Creates a new customer using the existing Cliente business class.
        /// </summary>
        /// <param name="customer">Customer data to create</param>
        /// <returns>The created customer with generated ID</returns>
        public MCPCustomerDTO? CreateCustomer(MCPCreateCustomerDTO customer)
        {
            // Every failure below, including exceptions, returns null, so callers cannot tell a
            // rejected record from an error.
            if (customer == null)
            {
                return null;
            }

            // Exceptions from the business object or the lookups are swallowed and end as a null
            // result.
            try
            {
                // Usar la clase Cliente existente como intermediario
                using (Cliente cliente = new Cliente())
                {
                    // Intentar crear un nuevo cliente con número siguiente
                    if (!cliente._New(Cliente._Tipo_Cliente_New.Siguiente, string.Empty))
                    {
                        // The customer code is assigned by _New with the next-number option. If
                        // that fails, nothing is saved.
                        return null;
                    }

                    // Establecer los datos del cliente
                    cliente._Nombre = customer.Name ?? string.Empty;
                    // Null name, tax number and email are stored as empty strings. The optional
                    // fields below are only set when they have text.
                    cliente._NIF = customer.TaxNumber ?? string.Empty;
                    cliente._Email = customer.PrimaryEmailAddress ?? string.Empty;
                    
                    // Convertir país
                    string countryCode = GetCountryCodeByName(customer.Country);
                    // A country that is not found leaves the default country set by _New. The
                    // client type then falls back to national.
                    if (!string.IsNullOrWhiteSpace(countryCode))
                    {
                        cliente._Pais = countryCode;
                    }

                    // Determinar tipo de cliente
                    cliente._TipoCliente = DetermineClientType(customer.CustomerType, countryCode);

                    // Campos opcionales
                    if (!string.IsNullOrWhiteSpace(customer.PrimaryPhoneNumber))
                    {
                        // Whitespace-only optional values are skipped, leaving the defaults from
                        // _New in place.
                        cliente._Telefono = customer.PrimaryPhoneNumber;
                    }

                    if (!string.IsNullOrWhiteSpace(customer.Website))
                    {
                        cliente._PaginaWeb = customer.Website;
                    }

                    if (!string.IsNullOrWhiteSpace(customer.AddressLine1))
                    {
                        cliente._Direccion = customer.AddressLine1;
                    }

                    if (!string.IsNullOrWhiteSpace(customer.Province))
                    {
                        cliente._Provincia = customer.Province;
                    }

                    if (!string.IsNullOrWhiteSpace(customer.City))
                    {
                        cliente._Poblacion = customer.City;
                    }

                    if (!string.IsNullOrWhiteSpace(customer.PostCode))
                    {
                        cliente._CodPost = customer.PostCode;
                    }

                    if (!string.IsNullOrWhiteSpace(customer.Notes))
                    {
                        cliente._Observaciones = customer.Notes;
                    }

                    // Guardar el cliente
                    if (!cliente._Save())
                    {
                        // If saving fails, null is returned and the reserved code is not read.
                        return null;
                    }

                    // Obtener el cliente recién creado y devolverlo
                    string createdCustomerId = cliente._Codigo;
                    // Reads the record back through the same query as the lookup by id, so the
                    // result has the same shape and trimming as a normal read.
                    return GetCustomerById(createdCustomerId);
                }
            }
            catch (Exception)
            {
                // Returns null without passing the exception on.
                return null;
            }
        }

        /// <summary>
        /// Builds the WHERE clause for customer filtering queries with secure parameters.
        /// </summary>
        /// <param name="query">Search query parameter</param>
        /// <param name="is_active">Active status filter</param>
        /// <param name="parameters">List to add SQL parameters to</param>
        /// <returns>WHERE clause string</returns>
        private string BuildWhereClauseWithParams(string query, bool? is_active, List<IQueryParams> parameters)
        {
            // The base condition "1=1" lets every filter be joined with AND, even when none are
            // given.
            List<string> whereConditions = new List<string>();
            
            // Siempre incluimos una condición base para facilitar el manejo de AND
            whereConditions.Add("1=1");

            if (!string.IsNullOrWhiteSpace(query))
            {
                // Search is case-insensitive by upper-casing both sides. Example: "acme" becomes
                // "%ACME%" and matches name, second name, tax number or code. Any % or _ typed by
                // the user keeps its wildcard meaning.
                string searchPattern = $"%{query.Trim().ToUpper()}%";
                // The same parameter name is used for all four LIKE comparisons, so there is one
                // value to bind.
                parameters.Add(new QueryParams("@searchTerm", searchPattern, SqlDbType.NVarChar));
                whereConditions.Add("(UPPER(c.NOMBRE) LIKE @searchTerm OR UPPER(c.NOMBRE2) LIKE @searchTerm OR UPPER(c.CIF) LIKE @searchTerm OR UPPER(c.CODIGO) LIKE @searchTerm)");
            }
            
            // A null is_active applies no status filter and returns both active and inactive
            // customers.
            if (is_active.HasValue)
            {
                // En lugar que usar parámetros con ? que pueden tener problemas en SQLExecParams o SQLToArray
                // usamos valores directos que son seguros ya que son controlados internamente
                if (is_active.Value)
                {
                    // Active means no leaving date, or one on or before 1900-01-01, matching the
                    // IsActive column in the SELECT.
                    whereConditions.Add("(c.FECHA_BAJ IS NULL OR c.FECHA_BAJ <= '1900-01-01')");
                }
                else
                {
                    // The exact complement of the active condition, so each customer falls into
                    // exactly one status.
                    whereConditions.Add("(c.FECHA_BAJ IS NOT NULL AND c.FECHA_BAJ > '1900-01-01')");
                }
            }

            // Example: a query plus active=true gives "1=1 AND (…LIKE…) AND (FECHA_BAJ…)".
            return string.Join(" AND ", whereConditions);
        }

        /// <summary>
        /// Gets the appropriate field name for ordering based on the input parameter.
        /// </summary>
        /// <param name="orderByField">Field name from request</param>
        /// <returns>Database field name</returns>
        private string GetOrderByField(string orderByField)
        {
            // Only known names map to columns, so the request text never reaches ORDER BY. Unknown
            // or null values sort by name.
            return orderByField?.ToLower() switch
            {
                "name" => "c.NOMBRE",
                "created_at" => "c.CREATED",
                _ => "c.NOMBRE" // Default ordering
            };
        }

        /// <summary>
        /// Gets the country code from country name.
        /// </summary>
        /// <param name="countryName">Country name</param>
        /// <returns>Country code or empty string if not found</returns>
        private string GetCountryCodeByName(string countryName)
        {
            // A blank name returns an empty code without running the query. The caller treats an
            // empty code as no country.
            if (string.IsNullOrWhiteSpace(countryName))
            {
                return string.Empty;
            }

            // This is a contains match with TOP 1 and no ORDER BY, so a short or partial name can
            // pick any one of several matching countries.
            string sql = $@"
                SELECT TOP 1 CODIGO 
                FROM {SQLDatabase("COMUNES", "PAISES")} 
                WHERE RTRIM(NOMBRE) LIKE @countryName";

            // The name is trimmed and wrapped in % here, so the caller passes the plain country
            // name.
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new QueryParams("@countryName", $"%{countryName.Trim()}%", SqlDbType.NVarChar)
            };

            DataTable dataTable = new DataTable();
            
            if (SQLExecParams(sql, ref dataTable, parameters) && dataTable.Rows.Count > 0)
            {
                return Convert.ToString(dataTable.Rows[0]["CODIGO"]).Trim();
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Determines the client type based on customer type and country.
        /// </summary>
        /// <param name="customerType">Customer type string</param>
        /// <param name="countryCode">Country code</param>
        /// <returns>Client type enum</returns>
        private Cliente.TipoCliente DetermineClientType(string customerType, string countryCode)
        {
            // Si no hay código de país, asumir nacional
            if (string.IsNullOrWhiteSpace(countryCode))
            {
                // With no country, the type is national regardless of the requested customer type.
                return Cliente.TipoCliente.Nacional;
            }

            // Verificar si es país CEE
            string sql = $@"
                SELECT CEE 
                FROM {SQLDatabase("COMUNES", "PAISES")} 
                WHERE CODIGO = @countryCode";

            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new QueryParams("@countryCode", countryCode, SqlDbType.NVarChar)
            };

            DataTable dataTable = new DataTable();
            
            if (SQLExecParams(sql, ref dataTable, parameters) && dataTable.Rows.Count > 0)
            {
                // The CEE flag is read before the code check, but for code "034" it is never used.
                int isCEE = Convert.ToInt32(dataTable.Rows[0]["CEE"]);
                
                // Si es código de España, es nacional
                if (countryCode.Trim() == "034")
                {
                    // This code is always classed as national, whatever its CEE flag.
                    return Cliente.TipoCliente.Nacional;
                }
                
                // Si es país CEE, es comunitario
                if (isCEE == 1)
                {
                    // Only a flag value of exactly 1 means comunitario. Any other value falls
                    // through to extracomunitario.
                    return Cliente.TipoCliente.Comunitario;
                }
                
                // Si no es CEE, es extracomunitario
                return Cliente.TipoCliente.Extracomunitario;
            }
            
            // Por defecto nacional si no se pudo determinar
            return Cliente.TipoCliente.Nacional;
        }

        #region IDisposable Support

        private bool disposedValue;

        /// <summary>
        /// There are no resources to release. The flag only makes repeated calls do nothing.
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
