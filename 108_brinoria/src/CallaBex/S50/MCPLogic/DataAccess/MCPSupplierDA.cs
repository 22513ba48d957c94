/*
 * Reads suppliers from the PROVEED table for paged listings, counts and single-record lookups, and
 * maps each row to MCPSupplierDTO. GetSuppliers first calls GetSuppliersCount with the same
 * filters to fill the pagination block and stops if that count is zero. Otherwise it runs a page
 * query whose WHERE text and parameters come from BuildWhereClauseWithParams and whose sort column
 * comes from GetOrderByField. Each query builds its own parameter list, so the queries share
 * filter logic but no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DataAccess
{
	// This IDA has to be implemented in a specific class to access to a specific database engine
	public class MCPSupplierDA : BaseDA, IMCPSupplierDA, IDisposable
	{
		/// <summary>
		/// Set by Dispose(bool) so that repeat calls do nothing more.
		/// </summary>
		private bool disposedValue;

		#region IMCPSupplierDA Members

		/// <summary>
		/// page is 1-based: the offset is (page - 1) * pageSize, so page 3 with pageSize 20 skips
		/// 40 rows. A page past the last one still returns a filled Pagination, but with an empty
		/// Suppliers list.
		/// </summary>
		public MCPSupplierListResultDTO GetSuppliers(string query, bool? is_active, DateTime? createdFrom, DateTime? createdTo, string orderByField, string orderByDirection, int page, int pageSize)
		{
			var result = new MCPSupplierListResultDTO();

			// 1. Obtener el total de registros (COUNT)
			var totalItems = GetSuppliersCount(query, is_active, createdFrom, createdTo);

			// 2. Calcular paginación
			int totalPages = totalItems > 0 ? (int)Math.Ceiling((double)totalItems / pageSize) : 0;

			// TotalPages rounds up: 45 matches at pageSize 20 gives ceiling(2.25) = 3, and zero
			// matches gives 0.
			result.Pagination = new MCPPaginationDTO
			{
				Page = page,
				PageSize = pageSize,
				TotalItems = totalItems,
				TotalPages = totalPages
			};

			// Si no hay registros, retornar resultado vacío
			if (totalItems == 0)
			{
				// Returning here skips the page query when no supplier matches the filters.
				return result;
			}

			// 3. Calcular offset para paginación
			int offset = (page - 1) * pageSize;

			// 4. Construir la query con parámetros SQL seguros
			var queryParams = new List<IQueryParams>();
			// Built again rather than reused, because the page query needs its own list to which
			// @offset and @pageSize are then appended.
			string whereClause = BuildWhereClauseWithParams(query, is_active, createdFrom, createdTo, queryParams);

			// 5. Mapear orderByField a columna de BD
			string orderByColumn = GetOrderByField(orderByField);
			// Anything other than "desc" in any letter case, null included, sorts ascending. Only
			// fixed strings from here and from GetOrderByField enter the SQL text.
			string orderDirection = orderByDirection?.ToLower() == "desc" ? "DESC" : "ASC";

			// IsActive is the constant 1, so every listed supplier reports as active. COMUNITARI
			// values 1, 2 and 3 map to national, eu and non-eu, and any other value maps to
			// business. p.CODIGO is a second sort key, so rows with equal names keep the same
			// order from page to page. The LEFT JOIN keeps suppliers that have no default phone;
			// their phone comes back as an empty string.
			string sqlQuery = $@"
                SELECT 
                    p.CODIGO AS Id,
                    RTRIM(p.NOMBRE) AS Name,
                    1 AS IsActive,
                    RTRIM(p.CIF) AS TaxNumber,
                    RTRIM(p.EMAIL) AS PrimaryEmailAddress,
                    RTRIM(COALESCE(tlf.TELEFONO, '')) AS PrimaryPhoneNumber,
                    CASE p.COMUNITARI 
                        WHEN 1 THEN 'national'
                        WHEN 2 THEN 'eu'
                        WHEN 3 THEN 'non-eu'
                        ELSE 'business'
                    END AS SupplierType,
                    p.CREATED AS CreatedAt
                FROM {SQLDatabase("GESTION", "PROVEED")} p
                LEFT JOIN {SQLDatabase("GESTION", "CONTLF_PRO")} tlf ON tlf.PROVEEDOR = p.CODIGO AND tlf.PREDET = {SQLTrue()}
                WHERE {whereClause}
                ORDER BY {orderByColumn} {orderDirection}, p.CODIGO
                OFFSET @offset ROWS FETCH NEXT @pageSize ROWS ONLY";

			// Añadir parámetros de paginación
			queryParams.Add(new QueryParams("@offset", offset.ToString(), SqlDbType.Int));
			queryParams.Add(new QueryParams("@pageSize", pageSize.ToString(), SqlDbType.Int));

			var dataTable = new DataTable();
			// If the command fails, Suppliers stays empty while Pagination still carries the
			// earlier count.
			if (SQLExecParams(sqlQuery, ref dataTable, queryParams, 0, false))
			{
				foreach (DataRow row in dataTable.Rows)
				{
					// Convert.ToString turns DBNull into an empty string, so Trim does not throw
					// on null text columns; a null CreatedAt becomes null.
					var supplier = new MCPSupplierDTO
					{
						Id = Convert.ToString(row["Id"]).Trim(),
						Name = Convert.ToString(row["Name"]).Trim(),
						IsActive = Convert.ToInt32(row["IsActive"]) == 1,
						TaxNumber = Convert.ToString(row["TaxNumber"]).Trim(),
						PrimaryEmailAddress = Convert.ToString(row["PrimaryEmailAddress"]).Trim(),
						PrimaryPhoneNumber = Convert.ToString(row["PrimaryPhoneNumber"]).Trim(),
						SupplierType = Convert.ToString(row["SupplierType"]),
						CreatedAt = row["CreatedAt"] != DBNull.Value ? Convert.ToDateTime(row["CreatedAt"]) : null
					};
					result.Suppliers.Add(supplier);
				}
			}

			return result;
		}

		/// <summary>
		/// Counts PROVEED rows under the same WHERE text as the page query, without the phone join.
		/// Returns 0 when the command fails or yields no row.
		/// </summary>
		public int GetSuppliersCount(string query, bool? is_active, DateTime? createdFrom, DateTime? createdTo)
		{
			var queryParams = new List<IQueryParams>();
			string whereClause = BuildWhereClauseWithParams(query, is_active, createdFrom, createdTo, queryParams);

			string sqlQuery = $@"
                SELECT COUNT(*) AS Total
                FROM {SQLDatabase("GESTION", "PROVEED")} p
                WHERE {whereClause}";

			var dataTable = new DataTable();
			if (SQLExecParams(sqlQuery, ref dataTable, queryParams, 0, false))
			{
				if (dataTable.Rows.Count > 0)
				{
					return Convert.ToInt32(dataTable.Rows[0]["Total"]);
				}
			}

			return 0;
		}

		/// <summary>
		/// Null, empty or whitespace ids return null without querying the database. Otherwise the
		/// trimmed id must equal CODIGO. The query adds the website, the address fields and the
		/// country name joined from PAISES; AddressLine2 and Suburb are always empty strings.
		/// </summary>
		public MCPSupplierDTO GetSupplierById(string id)
		{
			// Validar parámetro de entrada
			if (string.IsNullOrWhiteSpace(id))
			{
				return null;
			}

			// Query SQL para obtener el detalle completo del proveedor
			string sqlQuery = $@"
                SELECT 
                    p.CODIGO AS Id,
                    RTRIM(p.NOMBRE) AS Name,
                    1 AS IsActive,
                    RTRIM(p.CIF) AS TaxNumber,
                    RTRIM(p.EMAIL) AS PrimaryEmailAddress,
                    RTRIM(COALESCE(tlf.TELEFONO, '')) AS PrimaryPhoneNumber,
                    RTRIM(COALESCE(p.HTTP, '')) AS Website,
                    RTRIM(p.DIRECCION) AS AddressLine1,
                    '' AS AddressLine2,
                    RTRIM(p.PROVINCIA) AS Province,
                    RTRIM(p.POBLACION) AS City,
                    '' AS Suburb,
                    RTRIM(p.CODPOST) AS PostCode,
                    RTRIM(COALESCE(pai.NOMBRE, '')) AS Country,
                    CASE p.COMUNITARI 
                        WHEN 1 THEN 'national'
                        WHEN 2 THEN 'eu'
                        WHEN 3 THEN 'non-eu'
                        ELSE 'business'
                    END AS SupplierType,
                    p.CREATED AS CreatedAt
                FROM {SQLDatabase("GESTION", "PROVEED")} p
                LEFT JOIN {SQLDatabase("GESTION", "CONTLF_PRO")} tlf ON tlf.PROVEEDOR = p.CODIGO AND tlf.PREDET = {SQLTrue()}
                LEFT JOIN {SQLDatabase("COMUNES", "PAISES")} pai ON pai.CODIGO = p.PAIS
                WHERE p.CODIGO = @id";

			var queryParams = new List<IQueryParams>
			{
				new QueryParams("@id", id.Trim(), SqlDbType.NVarChar)
			};

			var dataTable = new DataTable();
			if (SQLExecParams(sqlQuery, ref dataTable, queryParams, 0, false))
			{
				if (dataTable.Rows.Count > 0)
				{
					// If more than one row comes back, only the first is mapped.
					var row = dataTable.Rows[0];
					var supplier = new MCPSupplierDTO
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
						SupplierType = Convert.ToString(row["SupplierType"]),
						CreatedAt = row["CreatedAt"] != DBNull.Value ? Convert.ToDateTime(row["CreatedAt"]) : null
					};
					return supplier;
				}
			}

			// Null means either that no supplier has this code or that the command failed; callers
			// cannot tell these apart.
			return null;
		}

		#endregion IMCPSupplierDA Members

		#region Private Implementation

		/// <summary>
		/// Appends each active filter's parameter to the caller's list and returns the condition
		/// texts joined with AND. The leading 1=1 keeps the WHERE clause valid when no filter is
		/// given.
		/// </summary>
		private string BuildWhereClauseWithParams(string query, bool? is_active, DateTime? createdFrom, DateTime? createdTo, List<IQueryParams> parameters)
		{
			var whereConditions = new List<string>();
			
			// Condición base
			whereConditions.Add("1=1");

			// Añadir condiciones con parámetros SQL seguros
			if (!string.IsNullOrWhiteSpace(query))
			{
				// The search is a case-insensitive contains match: " abc " becomes %ABC% and is
				// checked against the upper-cased name, second name, tax number, code and email.
				var searchPattern = $"%{query.Trim().ToUpper()}%";
				parameters.Add(new QueryParams("@searchTerm", searchPattern, SqlDbType.NVarChar));
				whereConditions.Add($"(UPPER(p.NOMBRE) LIKE @searchTerm OR UPPER(p.NOMBRE2) LIKE @searchTerm OR UPPER(p.CIF) LIKE @searchTerm OR UPPER(p.CODIGO) LIKE @searchTerm OR UPPER(p.EMAIL) LIKE @searchTerm)");
			}
			
			// Nota: is_active se ignora para proveedores ya que no hay campo equivalente
			// Todos los proveedores se consideran activos (sin columna ACTIVA)
			
			if (createdFrom.HasValue)
			{
				// Both date bounds are inclusive and formatted to whole seconds, so a createdTo at
				// 00:00:00 excludes rows created later that same day.
				parameters.Add(new QueryParams("@createdFrom", createdFrom.Value.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime));
				whereConditions.Add("p.CREATED >= @createdFrom");
			}
			
			if (createdTo.HasValue)
			{
				parameters.Add(new QueryParams("@createdTo", createdTo.Value.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime));
				whereConditions.Add("p.CREATED <= @createdTo");
			}

			return string.Join(" AND ", whereConditions);
		}

		/// <summary>
		/// Maps the sort key to a column without regard to case: "created_at" gives p.CREATED,
		/// while "name", null or any other value gives p.NOMBRE.
		/// </summary>
		private string GetOrderByField(string orderByField)
		{
			switch (orderByField?.ToLower())
			{
				case "name":
					return "p.NOMBRE";
				case "created_at":
					return "p.CREATED";
				default:
					return "p.NOMBRE";
			}
		}

		#region Dispose

		#region IDisposable Members

		/// <summary>
		/// Only records that disposal happened; the class holds nothing else to release.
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
			// No cambie este código. Coloque el código de limpieza en el método "Dispose (bool disposing)".
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable Members

		#endregion Dispose

		#endregion Private Implementation
	}
}
