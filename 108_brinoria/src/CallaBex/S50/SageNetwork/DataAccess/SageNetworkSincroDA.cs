/*
 * Reads ERP companies, customers, vendors, contacts and sales invoices that are to be sent to an
 * external network, and records the state of each sync in the SN_* tracking tables and in the
 * SN_SINCLOG run log. Each read method builds SQL text from a private GetQuery* builder. In
 * automatic mode it appends a change filter against SN_EMPRESA.ULTSINCAUT or FECHAENV, then turns
 * the rows into DTOs through CrearRegistroSincroCompany or CrearRegistroSincroContact. The write
 * side upserts tracking rows for documents, lines, attachments, payment forecasts and collections,
 * marks deletions with ESTADOSINC = -1, and writes status back after a run. The log row created by
 * CrearRegistroSinclog carries the IDLIST JSON that ActualizarGuidsAsociadosRegistroSinclog later
 * reads to spread a status over every listed table and GUID.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase.DataAccess;
using brinoria.global;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using QueryParams = brinoria.db.DB.QueryParams;
using QueryParamsDA = brinoria.ewbase.DataAccess.QueryParams;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    /// <summary>
    /// Data-access class for the sync tracking tables. It builds SQL with the BaseDA helpers
    /// SQLDatabase, SQLString and SQLExec, and uses the static DB helpers for parameterized calls.
    /// No state is kept between calls apart from the dispose flag, so each method creates its own
    /// DataTable and parameter list.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SageNetworkSincroDA : BaseDA, ISageNetworkSincroDA
    {
		#region Miembros Privados

		/// <summary>
		/// Set once by Dispose(bool). No other method checks it, so calls made after Dispose still
		/// run.
		/// </summary>
		private bool disposedValue;

		#endregion Miembros Privados

		#region Constantes y variables locales

		/// <summary>
		/// Value of SN_EMPRESA.SERVICIO used by the SN_EMPRESA joins and by the company update,
		/// sent as the text "0" through SQLString. CrearRegistrosSincroFicherosAdjuntos also
		/// compares its tnTipoSageConnect argument with it to decide how MODIFIED and FECHASINC are
		/// written.
		/// </summary>
		private const int TIPO_SERVICIO_SAGE_CONNECT = 0;

		#endregion Constantes y variables locales

		/// <summary>
		/// Obtiene los datos básicos de la empresa
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		public SincroCompanyDTO GetEmpresa(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
		{
			// Stays null when the query fails or finds no row. In automatic mode that is also the
			// result when the company has not changed since ULTSINCAUT.
			SincroCompanyDTO registro = null;
			DataTable dtDatos = new DataTable();
			string query = GetQueryEmpresas();

			// In automatic mode the company is returned only if EMPRESA.MODIFIED is later than the
			// last automatic sync, or if no automatic sync has been recorded yet (ULTSINCAUT is
			// NULL, which also happens when SN_EMPRESA has no row, because of the LEFT JOIN).
			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				query += "WHERE EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + "AND (EMPRESA.MODIFIED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL) ";
			}
			else
			{
				query += "WHERE EMPRESA.CODIGO = " + SQLString(codigoEmpresa);
			}

			// GetQueryEmpresas LEFT JOINs SN_EMPRESA, so a company without a tracking row still
			// yields a row. Its NetworkId is COALESCEd to an empty string and ends up null in the
			// DTO. Only the first row is mapped.
			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				DataRow row = dtDatos.Rows[0];
				registro = CrearRegistroSincroCompany(row);
			}
			return registro;

		}

		/// <summary>
		/// Obtiene la lista de empresas a sincronizar
		/// </summary>
		/// <returns>IEnumerable<EmpresaSync></returns>
		public IEnumerable<SincroCompanyDTO> GetEmpresas()
		{
			// The base query runs with no WHERE clause, so every EMPRESA row is yielded. As an
			// iterator, nothing runs until the caller enumerates, and each new enumeration runs
			// the query again.
			DataTable dtDatos = new DataTable();
			string query = GetQueryEmpresas();

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow row in dtDatos.Rows)
				{
					SincroCompanyDTO registro = CrearRegistroSincroCompany(row);
					// Rows are mapped one at a time as the caller asks for them; the DataTable is
					// already fully filled by then.
					yield return registro;
				}
			}
		}


		/// <summary>
		/// Obtiene la lista de facturas emitidas a sincronizar (emision de la factura)
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <returns>List<obveVanFRA></returns>
		public List<obveVanFRA> GetFacturasEmitidas(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
		{
			// An empty list, never null, is returned when the query fails or matches nothing.
			List<obveVanFRA> listaFacturas = new List<obveVanFRA>();
			DataTable dtDatos = new DataTable();
			string query = GetQueryFacturas();

			// Automatic mode keeps this company's invoices that have a delivery-note row with a
			// non-empty ASI. C_FACTUVEN.MODIFIED must be newer than ULTSINCAUT, or newer than
			// FECHAENV while no automatic sync has run. Without automatic mode no WHERE clause is
			// appended and the base join is read as it stands.
			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				query += "WHERE EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND (C_FACTUVEN.NUMERO = C_ALBVEN.FACTURA) AND (C_ALBVEN.ASI <> '') AND ((SN_EMPRESA.ULTSINCAUT IS NULL AND C_FACTUVEN.MODIFIED > SN_EMPRESA.FECHAENV) OR (SN_EMPRESA.ULTSINCAUT IS NOT NULL AND C_FACTUVEN.MODIFIED > SN_EMPRESA.ULTSINCAUT))";
			}

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				// All rows are split into key parts first. The _Load calls run in a second pass,
				// in the same row order.
				List<(obveVanFRA documento, string numeroSinLetra, string letra)> datosPendientes = new List<(obveVanFRA, string, string)>();

				foreach (DataRow row in dtDatos.Rows)
				{
					var documento = new obveVanFRA();

					string numeroSinLetra;
					string letra;

					// When the global wl_serfact flag is true, the stored number is checked for a
					// two-character series prefix that matches the row's letra.
					if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
					{
						// letra comes from the grouped C_ALBVEN join (MAX(LETRA)). If the result
						// has no such column, the number is used whole with an empty series.
						string letraCompleta = row.Table.Columns.Contains("letra") ? row["letra"].ToString() : string.Empty;
						string numeroCompleto = row["numero"].ToString();

						if (!string.IsNullOrWhiteSpace(letraCompleta))
						{
							// Example: letra "AB" and numero "AB001234" give numeroSinLetra
							// "001234" and letra "AB". A number that does not start with exactly
							// those characters, or is shorter than two, is kept whole with an
							// empty letra. A letra that is not two characters long never matches.
							if (numeroCompleto.Length >= 2 && numeroCompleto.Substring(0, 2) == letraCompleta)
							{
								numeroSinLetra = numeroCompleto.Substring(2);
								letra = letraCompleta;
							}
							else
							{
								numeroSinLetra = numeroCompleto;
								letra = string.Empty;
							}
						}
						else
						{
							numeroSinLetra = numeroCompleto;
							letra = string.Empty;
						}
					}
					else
					{
						// Without series, the number is loaded as stored and the series is always
						// empty.
						numeroSinLetra = row["numero"].ToString();
						letra = string.Empty;
					}

					datosPendientes.Add((documento, numeroSinLetra, letra));
				}

				foreach (var dato in datosPendientes)
				{
					// _Load gets the company, the number without series, the series and the
					// "GESTION" database key, and fills the document in place. The caller receives
					// the loaded documents.
					dato.documento._Load(codigoEmpresa, dato.numeroSinLetra, dato.letra, "GESTION");
					listaFacturas.Add(dato.documento);
				}
			}

			return listaFacturas;
		}



		/// <summary>
		/// Obtiene la lista de facturas pendientes de sincronizar (registros borrados en SN_CFACVEN)
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <returns>List<obveVanFRA></returns>
		public List<obveVanFRA> GetFacturasDeleted(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
		{
			// Each document gets only its company and number. Unlike the other invoice readers, no
			// _Load call is made, so the rest of the document stays at its defaults.
			List<obveVanFRA> queryFacturas = new List<obveVanFRA>();
			DataTable dtDatos = new DataTable();
			string query = GetQueryFacturasDeleted();

			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// Runs before the SELECT. Rows that SetRegistrosSincroBorrados left at ESTADOSINC
				// = -1 with DELETED = 1 move to 0 across the whole SN_CFACVEN table, so the
				// ESTADOSINC = 0 condition below picks them up.
				UpdateEstadoSinc("SN_CFACVEN");

				// Keeps this company's tracking rows that are marked deleted and were modified
				// after the last automatic sync, or all such rows when ULTSINCAUT is NULL.
				query += "WHERE (SN_CFACVEN.EMPRESA = @empresa AND SN_CFACVEN.DELETED = 1 AND SN_CFACVEN.ESTADOSINC = 0 AND SN_CFACVEN.MODIFIED IS NOT NULL AND SN_CFACVEN.ESTADOSINC != 2 AND (SN_CFACVEN.MODIFIED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL))";
			}

			// The @empresa parameter list is passed whether or not the WHERE clause that uses it
			// was appended.
			if (SQLExecParams(query, ref dtDatos, new List<IQueryParams> { new QueryParamsDA("@empresa", codigoEmpresa, SqlDbType.Char) }) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow row in dtDatos.Rows)
				{
					var documento = new obveVanFRA();
					// SN_CFACVEN.FACTURA holds the number as GestionarRegistrosSincroDocumento
					// wrote it, with the series letters in front when wl_serfact was on at that
					// time.
					var numero = row["factura"].ToString();
					documento._Empresa = codigoEmpresa;
					documento._Numero = numero;
					queryFacturas.Add(documento);
				}
			}

			return queryFacturas;
		}

		/// <summary>
		/// Obtiene la lista de facturas pendientes de sincronizar (registros modificados en C_FACTUVEN)
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <returns>List<obveVanFRA></returns>
		public List<obveVanFRA> GetFacturasUpdated(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
		{
			// Reads SN_CFACVEN through the same base query as GetFacturasDeleted, but keeps rows
			// with DELETED = 0 and loads each invoice in full.
			List<obveVanFRA> listaFacturas = new List<obveVanFRA>();
			DataTable dtDatos = new DataTable();
			string query = GetQueryFacturasDeleted();

			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// Change window: MODIFIED after ULTSINCAUT when one is recorded, otherwise after
				// FECHAENV. This is the same rule GetFacturasEmitidas applies to
				// C_FACTUVEN.MODIFIED.
				query += "WHERE SN_CFACVEN.EMPRESA = @empresa AND SN_CFACVEN.DELETED = 0 AND SN_CFACVEN.MODIFIED IS NOT NULL " +
						 " AND ((SN_CFACVEN.MODIFIED > SN_EMPRESA.ULTSINCAUT AND SN_EMPRESA.ULTSINCAUT IS NOT NULL) " +
						 "      OR (SN_CFACVEN.MODIFIED > SN_EMPRESA.FECHAENV AND SN_EMPRESA.ULTSINCAUT IS NULL))";
			}
			if (SQLExecParams(query, ref dtDatos, new List<IQueryParams> { new QueryParamsDA("@empresa", codigoEmpresa, SqlDbType.Char) }) && dtDatos.Rows.Count > 0)
			{
				List<(obveVanFRA documento, string numeroSinLetra, string letra)> datosPendientes = new List<(obveVanFRA, string, string)>();

				foreach (DataRow row in dtDatos.Rows)
				{
					var documento = new obveVanFRA();
					string numeroSinLetra;
					string letra;

					// The base SELECT * covers SN_CFACVEN, EMPRESA and SN_EMPRESA. When the result
					// has no column named numero, the FACTURA value is loaded as it is, with an
					// empty series.
					if (dtDatos.Columns.Contains("numero"))
					{
						if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
						{
							// Both values must be at least two characters long, or Substring
							// throws ArgumentOutOfRangeException. Example: numero "AB001234" and
							// letra "AB" give "001234" and "AB".
							numeroSinLetra = row["numero"].ToString().Substring(2);
							letra = row["letra"].ToString().Substring(0, 2);
						}
						else
						{
							numeroSinLetra = row["numero"].ToString();
							letra = string.Empty;
						}
					}
					else
					{
					    // FACTURA already has the series letters in front when series are in use,
					    // and it is passed whole as the number to load.
					    numeroSinLetra = row["factura"].ToString();
				        letra = "";						
					}

					datosPendientes.Add((documento, numeroSinLetra, letra));
				}

				foreach (var dato in datosPendientes)
				{
					// Loading runs after every row has been split, the same two-pass order as in
					// GetFacturasEmitidas.
					dato.documento._Load(codigoEmpresa, dato.numeroSinLetra, dato.letra, "GESTION");
					listaFacturas.Add(dato.documento);
				}
			}

			return listaFacturas;
		}

		/// <summary>
		/// Obtiene los datos básicos del cliente
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <param name="codigoCliente">Código de la cliente (CLIENTES.CODIGO)</param>
		public SincroCompanyDTO GetCliente(string codigoEmpresa, string codigoCliente)
		{
			// Returns null when no customer matches or the query fails.
			SincroCompanyDTO registro = null;
			DataTable dtDatos = new DataTable();
			// GetQueryClientes ends after its joins, so this WHERE can be appended directly. If a
			// customer has several default contacts, the join yields several rows and only the
			// first is mapped.
			string query = GetQueryClientes(codigoEmpresa) +
						   "WHERE CLIENTES.CODIGO = " + SQLString(codigoCliente) + " ";

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				DataRow row = dtDatos.Rows[0];
				registro = CrearRegistroSincroCompany(row);
			}
			return registro;
		}

		/// <summary>
		/// Obtiene la lista de clientes a sincronizar
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <returns>IEnumerable<ClienteSync</returns>
		public IEnumerable<SincroCompanyDTO> GetClientes(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
		{
			// Yields live customers first and then, in automatic mode, customers whose tracking
			// row is marked deleted. The two sets come from separate queries into separate
			// DataTables.
			DataTable dtDatos = new DataTable();
			DataTable datosDeleted = new DataTable();

			string query = GetQueryClientes(codigoEmpresa);

			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// Automatic mode keeps customers whose MODIFIED is after the last automatic sync.
				// SN_EMPRESA is LEFT JOINed on the company code, so when it has no row ULTSINCAUT
				// is NULL and every customer passes.
				query += "WHERE (CLIENTES.MODIFIED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL)";
			}

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow row in dtDatos.Rows)
				{
					SincroCompanyDTO registro = CrearRegistroSincroCompany(row);
					yield return registro;
				}
			}

			// Runs only if the caller keeps enumerating past the last live customer. A caller that
			// stops early skips both the ESTADOSINC reset and the deleted rows.
			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// Moves deleted SN_CLIENTE rows of every company from ESTADOSINC -1 to 0, which
				// makes them match the ESTADOSINC = 0 condition inside GetQueryClientesDeleted.
				UpdateEstadoSinc("SN_CLIENTE");

				var queryClientes = GetQueryClientesDeleted(codigoEmpresa);
				// GetQueryClientesDeleted already ends in a WHERE clause, so the time filter is
				// joined with AND.
				queryClientes += "AND (SN_CLIENTE.MODIFIED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL)";

				if (SQLExec(queryClientes, ref datosDeleted) && datosDeleted.Rows.Count > 0)
				{
					foreach (DataRow row in datosDeleted.Rows)
					{
						// Deleted customers map to DTOs with IsActive false, OnMatchAction 2 and
						// empty descriptive fields, as set by the aliases of the deleted query.
						SincroCompanyDTO registroDel = CrearRegistroSincroCompany(row);

						yield return registroDel;
					}
				}
			}
		}

		/// <summary>
		/// Obtiene los datos básicos del proveedor
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <param name="codigoProveedor">Código del proveedor (PROVEED.CODIGO)</param>
		public SincroCompanyDTO GetProveedor(string codigoEmpresa, string codigoProveedor)
		{
			SincroCompanyDTO registro = null;
			DataTable dtDatos = new DataTable();
			// Returns null when no vendor matches. As with customers, several default contacts for
			// one vendor give several rows, and only the first is mapped.
			string query = GetQueryProveedores(codigoEmpresa) +
						   "WHERE PROVEED.CODIGO = " + SQLString(codigoProveedor) + " ";

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				DataRow row = dtDatos.Rows[0];
				registro = CrearRegistroSincroCompany(row);
			}
			return registro;
		}

		/// <summary>
		/// Obtiene la lista de proveedores a sincronizar
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <returns>IEnumerable<ProveedorSync></returns>
		public IEnumerable<SincroCompanyDTO> GetProveedores(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
		{
			// Same two-phase iterator as GetClientes, over PROVEED and SN_PROVEED.
			DataTable dtDatos = new DataTable();
			DataTable datosDeleted = new DataTable();
			string query = GetQueryProveedores(codigoEmpresa);

			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// Automatic filter on PROVEED.MODIFIED; a NULL ULTSINCAUT lets every vendor
				// through.
				query += "WHERE (PROVEED.MODIFIED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL) ";
			}

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow row in dtDatos.Rows)
				{
					SincroCompanyDTO registro = CrearRegistroSincroCompany(row);
					yield return registro;
				}
			}

			// Runs only when enumeration continues past the live vendors. The SN_PROVEED reset
			// must come before the deleted query, so that rows at ESTADOSINC = -1 match its
			// ESTADOSINC = 0 condition.
			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				UpdateEstadoSinc("SN_PROVEED");

				var queryProveedores = GetQueryProveedoresDeleted(codigoEmpresa);
				// GetQueryProveedoresDeleted ends in a WHERE clause, so this condition starts with
				// AND.
				queryProveedores += "AND (SN_PROVEED.MODIFIED > SN_EMPRESA.ULTSINCAUT OR SN_EMPRESA.ULTSINCAUT IS NULL) ";

				if (SQLExec(queryProveedores, ref datosDeleted) && datosDeleted.Rows.Count > 0)
				{
					foreach (DataRow row in datosDeleted.Rows)
					{
						SincroCompanyDTO registroDel = CrearRegistroSincroCompany(row);

						yield return registroDel;
					}
				}
			}
		}

		/// <summary>
		/// Obtiene la lista de los contactos de un proveerdor a sincronizar
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <param name="codigoProveedor">Código del proveedor (PROVEED.CODIGO)</param>
		/// <returns>IEnumerable<ContactDTO></returns>
		public IEnumerable<SincroContactDTO> GetContactosProveedor(string codigoEmpresa, string codigoProveedor)
		{
			// Only the given vendor's contacts are read, with no change filter and no deleted
			// contacts.
			DataTable dtDatos = new DataTable();
			// GetQueryContactosProveedor ends with WHERE 1=1, so each extra condition starts with
			// AND.
			string query = GetQueryContactosProveedor(codigoEmpresa) +
						   " AND PROVEED.CODIGO = " + SQLString(codigoProveedor) + " ";
			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow row in dtDatos.Rows)
				{
					SincroContactDTO registro = CrearRegistroSincroContact(row);
					yield return registro;
				}
			}
		}

		/// <summary>
		/// Obtiene la lista de los contactos de proveedores a sincronizar
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <returns>IEnumerable<ContactDTO></returns>
		public IEnumerable<SincroContactDTO> GetContactosProveedores(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
		{
			// Live vendor contacts first, then, in automatic mode only, deleted ones from
			// SN_CONTPRO.
			DataTable dtDatos = new DataTable();
			DataTable datosDeleted = new DataTable();
			string query = GetQueryContactosProveedor(codigoEmpresa);

			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// Contacts with a NULL MODIFIED are left out even on the first automatic run. Both
				// sides are converted to datetime before the comparison.
				query += " AND (CONTLF_PRO.MODIFIED IS NOT NULL AND (CONVERT(datetime, CONTLF_PRO.MODIFIED) > CONVERT(datetime, SN_EMPRESA.ULTSINCAUT) OR SN_EMPRESA.ULTSINCAUT IS NULL))";
			}

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow row in dtDatos.Rows)
				{
					SincroContactDTO registro = CrearRegistroSincroContact(row);
					yield return registro;
				}
			}

			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// Moves deleted SN_CONTPRO rows from -1 to 0 so the deleted query, which requires
				// ESTADOSINC = 0, returns them.
				UpdateEstadoSinc("SN_CONTPRO");

				var queryContactosPro = GetQueryContactosProveedorDeleted(codigoEmpresa);

				// GetQueryContactosProveedorDeleted ends in WHERE 1=1 plus its own conditions, so
				// this filter starts with AND.
				queryContactosPro += " AND (CONVERT(datetime, SN_CONTPRO.MODIFIED) > CONVERT(datetime, SN_EMPRESA.ULTSINCAUT) OR SN_EMPRESA.ULTSINCAUT IS NULL) ";


				if (SQLExec(queryContactosPro, ref datosDeleted) && datosDeleted.Rows.Count > 0)
				{
					foreach (DataRow row in datosDeleted.Rows)
					{
						SincroContactDTO registroDel = CrearRegistroSincroContact(row);

						yield return registroDel;
					}
				}
			}
		}

		/// <summary>
		/// Obtiene la lista de los contactos de un cliente a sincronizar
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <param name="codigoCliente">Código del cliente (CLIENTES.CODIGO)</param>
		/// <returns>IEnumerable<ContactDTO></returns>
		public IEnumerable<SincroContactDTO> GetContactosCliente(string codigoEmpresa, string codigoCliente )
		{
			// Returns the customer's phone-book contacts, followed by one synthetic invoicing
			// contact when EMAIL_F is not NULL. No deleted contacts are read here.
			DataTable dtDatos = new DataTable();
			DataTable datosDeleted = new DataTable();

			string query = GetQueryContactosCliente(codigoEmpresa) +
						   " AND CLIENTES.CODIGO = " + SQLString(codigoCliente) + " ";

			// UNION ALL needs both SELECTs to return the same aliases in the same order.
			// GetQueryContactosCliente and GetQueryContactosFacturaCliente are kept aligned, so a
			// column added to one needs the same change in the other.
			query += " UNION ALL ";

			// Each half gets its own CLIENTES.CODIGO filter, because the WHERE of one SELECT does
			// not apply to the other.
			query += GetQueryContactosFacturaCliente(codigoEmpresa) +
						   " AND CLIENTES.CODIGO = " + SQLString(codigoCliente) + " ";

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow row in dtDatos.Rows)
				{
					SincroContactDTO registro = CrearRegistroSincroContact(row);
					yield return registro;
				}
			}


		}

		/// <summary>
		/// Obtiene la lista de los contactos de clientes a sincronizar
		/// </summary>
		/// <param name="codigoEmpresa">Código de la empresa (EMPRESA.CODIGO)</param>
		/// <returns>IEnumerable<ContactDTO></returns>
		public IEnumerable<SincroContactDTO> GetContactosClientes(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada)
		{
			// Returns customer contacts plus synthetic invoicing contacts for all customers, then,
			// in automatic mode, deleted contacts from SN_CONTCLI.
			DataTable dtDatos = new DataTable();
			DataTable datosDeleted = new DataTable();
			string query = GetQueryContactosCliente(codigoEmpresa);

			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// This filter applies only to the first SELECT of the union, since it is appended
				// before the UNION ALL text.
				query += " AND (CONTLF_CLI.MODIFIED IS NOT NULL AND (CONVERT(datetime, CONTLF_CLI.MODIFIED) > CONVERT(datetime, SN_EMPRESA.ULTSINCAUT) OR SN_EMPRESA.ULTSINCAUT IS NULL))";
			}

			query += " UNION ALL ";

			query += GetQueryContactosFacturaCliente(codigoEmpresa);

			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				// The invoicing contact has no MODIFIED of its own, so its change filter uses
				// CLIENTES.MODIFIED.
				query += " AND (CLIENTES.MODIFIED IS NOT NULL AND (CONVERT(datetime, CLIENTES.MODIFIED) > CONVERT(datetime, SN_EMPRESA.ULTSINCAUT) OR SN_EMPRESA.ULTSINCAUT IS NULL))";
			}

			if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow row in dtDatos.Rows)
				{
					SincroContactDTO registro = CrearRegistroSincroContact(row);
					yield return registro;
				}
			}
			// Deleted customer contacts come after the union results. SN_CONTCLI rows at -1 are
			// reset to 0 first so that the deleted query finds them.
			if (sincroAutomatica == SincroAutomatica.Activada)
			{
				UpdateEstadoSinc("SN_CONTCLI");

				var queryContactosCli = GetQueryContactosClienteDeleted(codigoEmpresa);

				// A NULL ULTSINCAUT lets every deleted contact row through on the first automatic
				// run.
				queryContactosCli += " AND (CONVERT(datetime, SN_CONTCLI.MODIFIED) > CONVERT(datetime, SN_EMPRESA.ULTSINCAUT) OR SN_EMPRESA.ULTSINCAUT IS NULL) ";


				if (SQLExec(queryContactosCli, ref datosDeleted) && datosDeleted.Rows.Count > 0)
				{
					foreach (DataRow row in datosDeleted.Rows)
					{
						SincroContactDTO registroDel = CrearRegistroSincroContact(row);

						yield return registroDel;
					}
				}
			}
		}

		/// <summary>
		/// Returns the RESULTADO of the company's log row with this GUID. It returns 0 when no row
		/// matches or the query fails, so a stored 0 cannot be told apart from a missing row.
		/// </summary>
		public int GetRegistroSnSinLog( string codigoEmpresa, string sincroLogId)
		{
			int resultado = 0;
			DataTable dtDatos = new DataTable();
			var parametros = new List<QueryParams>
			{
				new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
				new QueryParams("@sincroLogId", sincroLogId, SqlDbType.Char)
			};
			if (DB.SQLExecParams("SELECT TOP 1 RESULTADO FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE EMPRESA = @empresa AND GUID_ID = @sincroLogId", ref dtDatos, parametros) && dtDatos.Rows.Count > 0)
			{
				// A NULL RESULTADO makes Convert.ToInt32 throw InvalidCastException.
				resultado = Convert.ToInt32(dtDatos.Rows[0]["RESULTADO"]);

			}
			return resultado;
		}

		/// <summary>
		/// Routes a company DTO to the updater that matches its CompanyType. The value must be
		/// exactly Company, Customer or Vendor, otherwise NotSupportedException is thrown before
		/// any write.
		/// </summary>
		public void ActualizarSincroDate(string codigoEmpresa, SincroCompanyDTO registro, DateTime fechaSincro, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada, string sincroLogId = "")
		{
			// With no DTO, only an automatic run writes anything. It updates the SN_EMPRESA row
			// for codigoEmpresa (or the global wc_empresa when blank) without touching FECHASINC.
			// A manual run returns with no write.
			if (registro is null)
			{
				if (sincroAutomatica.Equals(SincroAutomatica.Activada))
				{

					ActualizarSincroDateEmpresa(codigoEmpresa, registro, fechaSincro, sincroAutomatica, sincroLogId);

				}

				return;
			}

			switch (registro.CompanyType)
			{
				case "Company":
					// Only this branch passes sincroAutomatica and sincroLogId on, so ULTSINCAUT
					// can change only through it.
					ActualizarSincroDateEmpresa(codigoEmpresa, registro, fechaSincro, sincroAutomatica, sincroLogId);
					break;
				case "Customer":
					ActualizarSincroDateCliente(codigoEmpresa, registro, fechaSincro);
					break;
				case "Vendor":
					ActualizarSincroDateProveedor(codigoEmpresa, registro, fechaSincro);
					break;
				default:
					throw new NotSupportedException("CompanyType no soportado " + registro.CompanyType);
			}

		}

		/// <summary>
		/// Customer and Invoicing contacts both go to SN_CONTCLI, Vendor contacts to SN_CONTPRO. A
		/// null DTO is ignored, and any other type throws NotSupportedException.
		/// </summary>
		public void ActualizarSincroDate(string codigoEmpresa, SincroContactDTO registro, DateTime fechaSincro)
		{
			if (registro is null)
			{
				return;
			}

			switch (registro.ContactType)
			{
				case "Customer":
				case "Invoicing":
					ActualizarSincroDateContactoCliente(codigoEmpresa, registro, fechaSincro);
					break;
				case "Vendor":
					ActualizarSincroDateContactoProveedor(codigoEmpresa, registro, fechaSincro);
					break;
				default:
					throw new NotSupportedException("ContactType no soportado " + registro.ContactType);
			}
		}
		
		/// <summary>
		/// Any() and then ToList() each enumerate registros. A lazy sequence such as the one
		/// GetClientes returns therefore runs its queries, including the ESTADOSINC reset, once
		/// more for each enumeration. Each item goes through in the default manual mode, so
		/// ULTSINCAUT is never set from here.
		/// </summary>
		public void ActualizarSincroDate(string codigoEmpresa, IEnumerable<SincroCompanyDTO> registros, DateTime fechaSincro)
		{
			if (registros is null || !registros.Any())
			{
				return;
			}

			registros.ToList().ForEach(r =>
			{
				ActualizarSincroDate(codigoEmpresa, r, fechaSincro);
			});
		}

		/// <summary>
		/// Same two-pass enumeration as the company batch overload. Each contact goes through the
		/// single-contact dispatch, and a null item is skipped there.
		/// </summary>
		public void ActualizarSincroDate(string codigoEmpresa, IEnumerable<SincroContactDTO> registros, DateTime fechaSincro)
		{
			if (registros is null || !registros.Any())
			{
				return;
			}

			registros.ToList().ForEach(r =>
			{
				ActualizarSincroDate(codigoEmpresa, r, fechaSincro);
			});
		}
		
		/// <summary>
		/// Sets each SN_PREVICL row found by GUID_ID to ESTADOSINC = 1 and keeps its MODIFIED.
		/// FECHASINC is written only when codigoEmpresa is not null; the company code is not part
		/// of the filter.
		/// </summary>
		public void ActualizarSincroDateSNPrevis(string codigoEmpresa, IEnumerable<string> registros, DateTime fechaSincro)
		{
			if (registros is null || !registros.Any())
			{
				return;
			}

			foreach(string guid in registros)
			{
				// Milliseconds are dropped by the yyyy-MM-dd HH:mm:ss format before the value is
				// bound as DateTime.
				var parametrosSnPrevis = new List<QueryParams>() {
					new QueryParams("@guidId", guid, SqlDbType.Char),
					new QueryParams("@fechaSincro", fechaSincro.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime)

				};
				// One UPDATE per GUID. A GUID with no row changes nothing.
				DB.SQLExecParams(
					  "UPDATE " + SQLDatabase("COMUNES", "SN_PREVICL") + " SET " +		
					 (codigoEmpresa is not null ? " FECHASINC = @fechaSincro, " : "")  +			 
					 "ESTADOSINC = 1, " +
					 "MODIFIED = MODIFIED " +
					 " WHERE GUID_ID = @guidId", parametrosSnPrevis);
			}
		}
		
		/// <summary>
		/// Same as ActualizarSincroDateSNPrevis, applied to SN_COBROS rows found by GUID_ID.
		/// </summary>
		public void ActualizarSincroDateSNCobros(string codigoEmpresa, IEnumerable<string> registros, DateTime fechaSincro)
		{
			if (registros is null || !registros.Any())
			{
				return;
			}

			foreach(string guid in registros)
			{
				var parametrosSnCobros = new List<QueryParams>() {
					new QueryParams("@guidId", guid, SqlDbType.Char),
					new QueryParams("@fechaSincro", fechaSincro.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime)
				};
				DB.SQLExecParams(
					  "UPDATE " + SQLDatabase("COMUNES", "SN_COBROS") + " SET " +		
					 (codigoEmpresa is not null ? " FECHASINC = @fechaSincro, " : "")  +			 
					 "ESTADOSINC = 1, " +
					 "MODIFIED = MODIFIED " +
					 " WHERE GUID_ID = @guidId", parametrosSnCobros);
			}
		}	

		/// <summary>
		/// Modifica un registro de SN_SINCLOG
		/// </summary>
		public void ActualizarRegistroSinclog(string guidRegistro, string attachmentId, string synctaskId)
		{
			// Stores the attachment id and sync task id on the log row with this GUID. Other
			// columns are left alone.
			var parametros = new List<QueryParams>() {
				new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char),
				new QueryParams("@attachmentId", attachmentId, SqlDbType.NVarChar),
				new QueryParams("@synctaskId", synctaskId, SqlDbType.NVarChar)
			};

			DB.SQLExecParams("UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") + " SET ATTACHMTID = @attachmentId, SYNCTASKID = @synctaskId " + " WHERE GUID_ID = @guidRegistro", parametros);
		}

		/// <summary>
		/// Writes through an UPDATE of FILECHECK, so nothing is stored unless the log row already
		/// exists.
		/// </summary>
		public void InsertarHashEnSinclog(string guidRegistro, string hash)
		{
			var parametros = new List<QueryParams>() {
				new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char),
				new QueryParams("@hash", hash, SqlDbType.NVarChar)
			};

			DB.SQLExecParams("UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") + " SET FILECHECK = @hash " + " WHERE GUID_ID = @guidRegistro", parametros);
		}

		/// <summary>
		/// Returns FILECHECK as text, or an empty string when the row is missing. A NULL FILECHECK
		/// also comes back empty, because DBNull.ToString() returns an empty string.
		/// </summary>
		public string LeerHashDeSinclog(string guidRegistro)
		{
			DataTable dtDatos = new DataTable();
			string resultado = string.Empty;

			var parametros = new List<QueryParams>() {
				new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char)
			};

			if (DB.SQLExecParams("SELECT FILECHECK FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE GUID_ID = @guidRegistro", ref dtDatos, parametros) && dtDatos.Rows.Count > 0)
			{
				resultado = dtDatos.Rows[0]["FILECHECK"].ToString();
			}

			return resultado;
		}

		/// <summary>
		/// Returns the GUID of the company's log row with the highest ID, using the same ordering
		/// CrearRegistroSinclog uses to read back its insert. Returns an empty string when the
		/// company has no log rows.
		/// </summary>
		public string ObtenerRegistroSinclog(string codigoEmpresa) 
		{

			DataTable dtDatos = new DataTable();
			string resultado = "";

			var parametros = new List<QueryParams>() {
				new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
			};

			if (DB.SQLExecParams("SELECT TOP 1 guid_id FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE empresa = @empresa ORDER BY id DESC", ref dtDatos, parametros) && dtDatos.Rows.Count > 0)
			{
				resultado = dtDatos.Rows[0]["guid_id"].ToString();
			}

			return resultado;
		}
		/// <summary>
		/// Writes the run result code and the raw response JSON onto the log row. The integer is
		/// sent as text and bound as Int.
		/// </summary>
		public void ActualizarEstadoRegistroSinclog(string guidRegistro, int estado, string responseJson)
		{
			var parametros = new List<QueryParams>() {
				new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char),
				new QueryParams("@estado", estado.ToString(), SqlDbType.Int),
				new QueryParams("@responseJson", responseJson, SqlDbType.NVarChar)
			};

			DB.SQLExecParams("UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") + " SET RESULTADO = @estado, SYNCINFO = @responseJson " + " WHERE GUID_ID = @guidRegistro", parametros);
		}

		/// <summary>
		/// Spreads one status over every record listed in the log row's IDLIST. The JSON is
		/// deserialized into one TablaIds per tracking table, and each GUID in it gets ESTADOSINC =
		/// estado while MODIFIED is kept.
		/// </summary>
		public void ActualizarGuidsAsociadosRegistroSinclog(string guidRegistro, int estado )
		{
			var parametros = new List<QueryParams>() {
				new QueryParams("@guid_id", guidRegistro, SqlDbType.Char),
			};

			DataTable dtDatos = new DataTable();

			var queryFacturas = "SELECT EMPRESA, IDLIST FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE GUID_ID = @guid_id ";

			// Nothing happens when the log GUID is unknown or the lookup fails.
			if (DB.SQLExecParams(queryFacturas, ref dtDatos, parametros) && dtDatos.Rows.Count > 0)
			{
				string codigoEmpresa = Convert.ToString(dtDatos.Rows[0]["EMPRESA"]);
				string idlist = Convert.ToString(dtDatos.Rows[0]["IDLIST"]);

				// IDLIST holds the JSON that CrearRegistroSinclog stored, grouped by table name.
				var lstGuids = SageNetworkSincroMethodManager.JsonGuidsHelper.Deserialize(idlist);

				foreach (var tablaIds in lstGuids)
				{

					// Column choices per table: SN_EMPRESA is keyed by CODIGO instead of EMPRESA.
					// SN_ATTACH is keyed by RELAERPKEY, plus RELACION = 3 (sales invoices),
					// instead of ERPKEY. SN_PREVICL and SN_COBROS are read from COMUNES rather
					// than GESTION.
					var campoEmpresa = tablaIds.Tabla.Equals("SN_EMPRESA") ? "CODIGO" : "EMPRESA";
					var campoGuidBBDD = tablaIds.Tabla.Equals("SN_ATTACH") ? "RELAERPKEY" : "ERPKEY";
					var campoExtraFilter = tablaIds.Tabla.Equals("SN_ATTACH") ? "RELACION" : "";
					var valorExtraFilter = tablaIds.Tabla.Equals("SN_ATTACH") ? "3" : "" ;
					string dbName = tablaIds.Tabla.Equals("SN_PREVICL") || tablaIds.Tabla.Equals("SN_COBROS") ? "COMUNES" : "GESTION";

					bool comprobarBorrados = false;
					// Tables in this list can hold deletion markers, so each GUID is checked for
					// ESTADOSINC = -1 before it is overwritten. SN_EMPRESA and SN_ATTACH are
					// updated without the check.
					switch (tablaIds.Tabla)
					{
						case "SN_CLIENTE":
						case "SN_PROVEED":
						case "SN_CONTCLI":
						case "SN_CONTPRO":
						case "SN_CFACVEN":
						case "SN_DFACVEN":
						case "SN_PREVICL":
						case "SN_COBROS":
							comprobarBorrados = true;
							break;
						default:
							break;
					}

					foreach (var guid in tablaIds.IDS)
					{
						bool condicion = true;

						// No se sobrescribe el estado de los registros borrados pendientes de sincronizar (ESTADOSINC = -1)
						if(comprobarBorrados)
						{
							// parametros is cleared and refilled for each GUID, so the @guid_id
							// entry used for the log lookup is gone after the first iteration.
							parametros.Clear();
							parametros.Add(new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char));
							parametros.Add(new QueryParams("@guidItem", guid, SqlDbType.Char));

							queryFacturas = $"SELECT ESTADOSINC FROM " + SQLDatabase(dbName, tablaIds.Tabla) + $" WHERE {campoEmpresa} = @empresa AND {campoGuidBBDD} = @guidItem AND ESTADOSINC = -1 ";

							DB.SQLExecParams(queryFacturas, ref dtDatos, parametros);

							// condicion becomes false while the row is still marked as a pending
							// deletion. The row then stays at -1 until a deleted-record query
							// resets it and picks it up.
							condicion = dtDatos.Rows.Count == 0;

						}

						if (condicion)
						{

							parametros.Clear();
							parametros.Add(new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char));
							parametros.Add(new QueryParams("@guidItem", guid, SqlDbType.Char));
							parametros.Add(new QueryParams("@estado", estado.ToString(), SqlDbType.Int));

							// MODIFIED = MODIFIED keeps the row's change time, so the status write
							// does not put it back into the next change window.
							queryFacturas = $"UPDATE " + SQLDatabase(dbName, tablaIds.Tabla) +
									$" SET ESTADOSINC = @estado, MODIFIED = MODIFIED " +
									$" WHERE {campoEmpresa} = @empresa AND {campoGuidBBDD} = @guidItem ";

							// The RELACION filter limits the update to sales-invoice attachments
							// of that document key.
							if (tablaIds.Tabla.Equals("SN_ATTACH"))
							{
								parametros.Add(new QueryParams("@relacion", valorExtraFilter, SqlDbType.Char));
								queryFacturas += " AND "  + campoExtraFilter + " = @relacion";
							}
							DB.SQLExecParams(queryFacturas, parametros);

						}
					}
				}
			}
		}

		/// <summary>
		/// Same spreading as the two-argument overload, but only for GUIDs that
		/// BuscadorErrores.BuscarErrores reports in jsonResponse for the entity that matches the
		/// table. This overload has no ESTADOSINC = -1 check.
		/// </summary>
		public void ActualizarGuidsAsociadosRegistroSinclog(string guidRegistro, int estado, string jsonResponse)
		{

			 
			DataTable dtDatos = new DataTable();

			var parametros = new List<QueryParams>() {
				new QueryParams("@guid_id", guidRegistro, SqlDbType.Char),
			};

			var queryFacturas = "SELECT EMPRESA, IDLIST FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE GUID_ID = @guid_id ";

		 
			if (DB.SQLExecParams(queryFacturas, ref dtDatos, parametros) && dtDatos.Rows.Count > 0)
			{
				string codigoEmpresa = Convert.ToString(dtDatos.Rows[0]["EMPRESA"]);
				string idlist = Convert.ToString(dtDatos.Rows[0]["IDLIST"]);

				var lstGuids = SageNetworkSincroMethodManager.JsonGuidsHelper.Deserialize(idlist);

				foreach (var tablaIds in lstGuids)
				{

					var campoEmpresa = tablaIds.Tabla.Equals("SN_EMPRESA") ? "CODIGO" : "EMPRESA";
					var campoGuidBBDD = tablaIds.Tabla.Equals("SN_ATTACH") ? "RELAERPKEY" : "ERPKEY";
					var campoExtraFilter = tablaIds.Tabla.Equals("SN_ATTACH") ? "RELACION" : "";
					var valorExtraFilter = tablaIds.Tabla.Equals("SN_ATTACH") ? "3" : "";
					string Entidad = string.Empty;
					string dbName = tablaIds.Tabla.Equals("SN_PREVICL") || tablaIds.Tabla.Equals("SN_COBROS") ? "COMUNES" : "GESTION";

					// Maps each tracking table to the entity label used to search the response. A
					// table outside this list leaves Entidad empty, and the search runs with that
					// value.
					switch (tablaIds.Tabla)
					{
						case "SN_EMPRESA":
						case "SN_CLIENTE":
						case "SN_PROVEED":

							Entidad = "Company";
							break;

						case "SN_CONTCLI":
						case "SN_CONTPRO":

							Entidad = "Contact";
							break;

						case "SN_CFACVEN":

							Entidad = "Invoice";
							break;

						case "SN_DFACVEN":

							Entidad = "InvoiceLine";
							break;

						case "SN_ATTACH":

							Entidad = "Attachment";
							break;

						case "SN_PREVICL":
							Entidad = "Payment";
							break;

						case "SN_COBROS":
							Entidad = "PaymentApplied";
							break;
					}

					foreach (var guid in tablaIds.IDS)
					{

						// A non-null result means the response reported an error for this GUID.
						// Only those rows receive estado; the rest keep their current ESTADOSINC.
						var error = BuscadorErrores.BuscarErrores(Entidad, guid, jsonResponse);

						if(error != null)
						{

							// Clearing here also removes the @guid_id lookup parameter, which is
							// not needed after the log row has been read.
							parametros.Clear();
							parametros.Add(new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char));
							parametros.Add(new QueryParams("@guidItem", guid, SqlDbType.Char));

							parametros.Add(new QueryParams("@estado", estado.ToString(), SqlDbType.Int));


							queryFacturas = $"UPDATE " + SQLDatabase(dbName, tablaIds.Tabla) +
									$" SET ESTADOSINC = @estado, MODIFIED = MODIFIED " +
									$" WHERE {campoEmpresa} = @empresa AND {campoGuidBBDD} = @guidItem ";

							if (tablaIds.Tabla.Equals("SN_ATTACH"))
							{
								parametros.Add(new QueryParams("@relacion", valorExtraFilter, SqlDbType.Char));
								queryFacturas += " AND "  + campoExtraFilter +" = @relacion ";
							}
							DB.SQLExecParams(queryFacturas, parametros);
						}
					}
				}
			}
		}

		/// <summary>
		/// Añade o actualiza un registro en la tabla SN_ATTACH para cada uno de los ficheros adjuntos al documento que existen en disco
		/// </summary>
		public bool CrearRegistrosSincroFicherosAdjuntos(int tnTipoSageConnect, eTipoDocumento tipoDocumento, string tcEmpresa, string tcErpKey, List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null)
		{
			// Returns true on every path that does not throw. A null or empty file list returns
			// before any query runs.
			string query = string.Empty;
			string filePath = string.Empty;
			string nombreTablaSN = string.Empty;
			int relacion = 0;

			DataTable dtDatos = new DataTable();

			if (tlstFicherosAdjuntar is null || tlstFicherosAdjuntar.Count == 0)
			{
				return true;
			}

			// Shared parameters for every file. @fichero is added and removed for each file, so
			// the list holds at most one.
			List<QueryParams> parametrosSin = new List<QueryParams>()
			{
				new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
				new QueryParams("@relaerpkey", tcErpKey, SqlDbType.Char),
				new QueryParams("@fechaact", DateTime.Now.ToString(), SqlDbType.DateTime)
			};

			// Only sales invoices set a RELACION value and a target table.
			if (tipoDocumento == eTipoDocumento.FacturaVenta)
			{
				relacion = 3; // 3 - Facturas de venta
				nombreTablaSN = "SN_ATTACH";
			}

			parametrosSin.Add(new QueryParams("@relacion", relacion.ToString().Trim(), SqlDbType.Char));

			foreach (SageNetworkFicheroAdjuntar ficheroAdjuntar in tlstFicherosAdjuntar)
			{
				filePath = ficheroAdjuntar._FilePath.Trim();

				//Si el fichero almacenado esta en el servidor ----> procedemos a guardarlo. En caso contrario no se guarda
				if (System.IO.File.Exists(filePath))
				{
					parametrosSin.Add(new QueryParams("@fichero", filePath, SqlDbType.Char));

					query = "SELECT * FROM " + SQLDatabase("GESTION", nombreTablaSN) + " WHERE EMPRESA=@empresa AND FICHERO=@fichero AND RELACION=@relacion AND RELAERPKEY=@relaerpkey";

					// Reset clears both rows and columns, so the row count below reflects only
					// this file's lookup.
					dtDatos.Reset();

					DB.SQLExecParams(query, ref dtDatos, parametrosSin);

					if (dtDatos.Rows.Count > 0)
					{
						// When tnTipoSageConnect equals TIPO_SERVICIO_SAGE_CONNECT (0), the
						// existing MODIFIED is kept; any other value stamps MODIFIED with the
						// current time. In both cases FECHASINC is set to now and ESTADOSINC goes
						// back to 0.
						query = "UPDATE " + SQLDatabase("GESTION", nombreTablaSN) + " SET ESTADOSINC=0, FECHASINC=@fechaact, " + (tnTipoSageConnect == TIPO_SERVICIO_SAGE_CONNECT ? " MODIFIED=MODIFIED " : " MODIFIED=@fechaact ") + "WHERE EMPRESA=@empresa AND FICHERO=@fichero AND RELACION=@relacion AND RELAERPKEY=@relaerpkey";
					}
					else
					{
						// New rows start at ESTADOSINC 0. FECHASINC is NULL for service type 0 and
						// the current time otherwise. MODIFIED is not in the column list.
						query = "INSERT INTO " + SQLDatabase("GESTION", nombreTablaSN) + " (EMPRESA, FICHERO, RELACION, RELAERPKEY, ESTADOSINC, FECHASINC) VALUES (@empresa, @fichero, @relacion, @relaerpkey, 0, " + (tnTipoSageConnect == TIPO_SERVICIO_SAGE_CONNECT ? " NULL" : " @fechaact") + ") ";
					}

					DB.SQLExecParams(query, parametrosSin);

					// Se elimina la variable: @fichero
					if (parametrosSin.Any(p => p.NameParam == "@fichero"))
					{
						// Removing @fichero lets the next existing file add its own value instead
						// of a second @fichero entry.
						parametrosSin.RemoveAll(p => p.NameParam == "@fichero");
					}
				}
			}

			FUNCTIONS._DisposeDatatable(dtDatos);
			return true;
		}

		/// <summary>
		/// Keeps the tracking rows of one document in step with the document: the header in
		/// SN_CFACVEN, one row per line in SN_DFACVEN and one per attachment in SN_ATTACH. Each is
		/// updated when found and inserted otherwise. Returns true whenever no exception is thrown.
		/// </summary>
		public bool GestionarRegistrosSincroDocumento(eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey, bool tlEsAnulacion, dynamic toDocumento, string tcCompErpKey, decimal tnCambio = 1, List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null)
		{
			var wl_serfact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
			string condicionFactura = string.Empty;
			string query = string.Empty;
			string condFactErpKey = string.Empty;
			string lineNumLin = string.Empty;
			string filePath = string.Empty;
			string nombreTablaCabecera = string.Empty;
			string nombreTablaLinea = string.Empty;
			string nombreTablaAttach = string.Empty;
			int relacion = 0;

			DataTable dtDatos = new DataTable();

			List<QueryParams> parametros = new List<QueryParams>();

			parametros.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
			parametros.Add(new QueryParams("@erpkey", tcErpKey, SqlDbType.Char));
			parametros.Add(new QueryParams("@fechaact", DateTime.Now.ToString(), SqlDbType.DateTime));


			if (tipoDocumento == eTipoDocumento.FacturaVenta)
			{
				// With series enabled the stored FACTURA is letters plus number, for example "AB"
				// + "001234" gives "AB001234". GetFacturasDeleted later reads back this form.
				parametros.Add(new QueryParams("@factura", wl_serfact ? tcLetra + tcNumero : tcNumero, SqlDbType.Char));
				condicionFactura = "AND FACTURA=@factura";
				condFactErpKey = "AND FACTURA=@factura AND FACTERPKEY=@erpkey";
				relacion = 3; // 3 - Facturas de venta
				nombreTablaCabecera = "SN_CFACVEN";
				nombreTablaLinea = "SN_DFACVEN";
				nombreTablaAttach = "SN_ATTACH";
			}
			else
			{
				// Other document types filter by NUMERO and LETRA instead of FACTURA.
				parametros.Add(new QueryParams("@numero", tcNumero, SqlDbType.Char));
				parametros.Add(new QueryParams("@letra", tcLetra, SqlDbType.Char));
				condicionFactura = "AND NUMERO=@numero AND LETRA=@letra";
			}


			decimal outstand = 0;
			DateTime? ffecofactura = null;
			DateTime? ffecha = null;
			bool llcobrado = false;
			bool llcambiado = false;

			// An annulment only refreshes FECHASINC and MODIFIED on the existing header and lines.
			// Nothing is inserted and ESTADOSINC is not touched.
			if (tlEsAnulacion)
			{
				query = "UPDATE " + SQLDatabase("GESTION", nombreTablaCabecera) + " SET FECHASINC=@fechaact, MODIFIED=@fechaact WHERE EMPRESA=@empresa " + condicionFactura + " AND ERPKEY=@erpkey";
				DB.SQLExecParams(query, parametros);

				query = "UPDATE " + SQLDatabase("GESTION", nombreTablaLinea) + " SET FECHASINC=@fechaact, MODIFIED=@fechaact WHERE EMPRESA=@empresa " + condFactErpKey;
				DB.SQLExecParams(query, parametros);
			}
			else
			{
				// Returns, through out parameters, the invoice's outstanding amount plus dates and
				// paid/changed flags; only outstand is used below. The year comes from the global
				// wc_any and the customer from the document header.
				SageNetworkFacturaVentaBU.fechaMaximaPrevisionesCobroFacturaVenta(tcEmpresa, wl_serfact ? tcLetra + tcNumero : tcNumero, Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")), toDocumento._Cabecera._Cliente, out ffecofactura, out ffecha, out outstand, out llcobrado, out llcambiado);

				decimal outstandDiv = outstand;

				string codigoMonedaEuro = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

				// outstand is in the company currency (wc_moneda). When the document uses another
				// currency it is converted with the document's own exchange rate; otherwise
				// outstandDiv equals outstand.
				if (toDocumento._Divisa != codigoMonedaEuro)
				{
					outstandDiv = Divisa._Conversion_En_Divisa(outstand, toDocumento._Divisa, codigoMonedaEuro, "", toDocumento._Cambio);
				}

				query = "SELECT * FROM " + SQLDatabase("GESTION", nombreTablaCabecera) + " WHERE EMPRESA=@empresa " + condicionFactura + " AND ERPKEY=@erpkey";
				DB.SQLExecParams(query, ref dtDatos, parametros);

				// The header SQL uses @outstand and @outstandiv, which are added just below. The
				// parameters only need to be in the list when the query runs, not when its text is
				// built.
				if (dtDatos.Rows.Count > 0)
				{
					query = "UPDATE " + SQLDatabase("GESTION", nombreTablaCabecera) + " SET ESTADOSINC=0, FECHASINC=@fechaact, MODIFIED=@fechaact, DELETED=" + DB.SQLFalse() + ", OUTSTAND=@outstand, OUTSTANDIV=@outstandiv WHERE EMPRESA=@empresa " + condicionFactura + " AND ERPKEY=@erpkey";
				}
				else
				{
					// COMPERPKEY and CURRENRATE are written only on insert, so an existing header
					// keeps its original values. The rate is sent with six decimals: a rate of 1.1
					// becomes 1.100000, with the current culture's decimal separator.
					parametros.Add(new QueryParams("@comperpkey", tcCompErpKey, SqlDbType.Char));
					parametros.Add(new QueryParams("@currenrate", tnCambio.ToString("F6"), SqlDbType.Decimal));

					query = "INSERT INTO " + SQLDatabase("GESTION", nombreTablaCabecera) + " (EMPRESA, FACTURA, ERPKEY, COMPERPKEY, CURRENRATE, ESTADOSINC, FECHASINC, DELETED, OUTSTAND, OUTSTANDIV) VALUES (@empresa, @factura, @erpkey, @comperpkey, @currenrate, 0, @fechaact, " + DB.SQLFalse() + ", @outstand, @outstandiv) ";
				}

				parametros.Add(new QueryParams("@outstand", outstand.ToString("F6"), SqlDbType.Decimal));  //Outstanding
				parametros.Add(new QueryParams("@outstandiv", outstandDiv.ToString("F6"), SqlDbType.Decimal)); //Outstanding en divisa

				DB.SQLExecParams(query, parametros);


				// Each line adds @erpkeylin (and @linenumber when the line is new) for its own
				// statements. Both are removed afterwards so the next line adds fresh values.
				foreach (var linea in toDocumento._Lineas)
				{

					bool virtual_line = false;
					// Only obveVanLinFRA lines can be virtual. A virtual line gets its key from
					// _Construir_Guid_Id_Virtual; every other line uses its trimmed _Guid_Id.
					if (linea is obveVanLinFRA) {
						virtual_line = (linea as obveVanLinFRA)._LineaVirtual;
					}
					if (virtual_line)
					{
						parametros.Add(new QueryParams("@erpkeylin", SageNetworkFacturaVentaBU._Construir_Guid_Id_Virtual(linea), SqlDbType.Char));
					}
					else
                    {
						parametros.Add(new QueryParams("@erpkeylin", linea._Guid_Id.Trim(), SqlDbType.Char));
					}

					// A line is matched by company, invoice number, header key and its own key
					// together.
					query = "SELECT * FROM " + SQLDatabase("GESTION", nombreTablaLinea) + " WHERE EMPRESA=@empresa " + condFactErpKey + " AND ERPKEY=@erpkeylin";

					dtDatos.Reset();

					DB.SQLExecParams(query, ref dtDatos, parametros);

					if (dtDatos.Rows.Count > 0)
					{
						query = "UPDATE " + SQLDatabase("GESTION", nombreTablaLinea) + " SET ESTADOSINC=0, FECHASINC=@fechaact, MODIFIED=@fechaact, DELETED=" + DB.SQLFalse() + " WHERE EMPRESA=@empresa " + condFactErpKey + " AND ERPKEY=@erpkeylin";
					}
					else
					{
						// LINENUMBER is taken from _Linea only for new rows. Existing rows keep
						// the number they were inserted with.
						lineNumLin = linea._Linea.ToString().Trim();
						parametros.Add(new QueryParams("@linenumber", lineNumLin, SqlDbType.Char));

						query = "INSERT INTO " + SQLDatabase("GESTION", nombreTablaLinea) + " (EMPRESA, FACTURA, FACTERPKEY, ERPKEY, LINENUMBER, ESTADOSINC, FECHASINC, DELETED) VALUES (@empresa, @factura, @erpkey, @erpkeylin, @linenumber, 0, @fechaact, " + DB.SQLFalse() + ") ";
					}

					DB.SQLExecParams(query, parametros);

					// Se elimina la variable: @erpkeylin 
					if (parametros.Any(p => p.NameParam == "@erpkeylin"))
					{
						parametros.RemoveAll(p => p.NameParam == "@erpkeylin");
					}

					// Se elimina la variable: @linenumber 
					if (parametros.Any(p => p.NameParam == "@linenumber"))
					{
						parametros.RemoveAll(p => p.NameParam == "@linenumber");
					}
				}

				// Attachments reuse @erpkey as RELAERPKEY, with relacion 3. Unlike
				// CrearRegistrosSincroFicherosAdjuntos, files are registered without checking that
				// they exist on disk, and MODIFIED is always stamped.
				if (tlstFicherosAdjuntar != null && tlstFicherosAdjuntar.Count > 0)
				{
					parametros.Add(new QueryParams("@relacion", relacion.ToString().Trim(), SqlDbType.Char));
					foreach (SageNetworkFicheroAdjuntar ficheroAdjuntar in tlstFicherosAdjuntar)
					{
						filePath = ficheroAdjuntar._FilePath.Trim();

						parametros.Add(new QueryParams("@fichero", filePath, SqlDbType.Char));

						query = "SELECT * FROM " + SQLDatabase("GESTION", nombreTablaAttach) + " WHERE EMPRESA=@empresa AND FICHERO=@fichero AND RELACION=@relacion AND RELAERPKEY=@erpkey";

						// Reset keeps the earlier line lookups from affecting the attachment row
						// count.
						dtDatos.Reset();

						DB.SQLExecParams(query, ref dtDatos, parametros);

						if (dtDatos.Rows.Count > 0)
						{
							query = "UPDATE " + SQLDatabase("GESTION", nombreTablaAttach) + " SET ESTADOSINC=0, FECHASINC=@fechaact, MODIFIED=@fechaact WHERE EMPRESA=@empresa AND FICHERO=@fichero AND RELACION=@relacion AND RELAERPKEY=@erpkey";
						}
						else
						{
							query = "INSERT INTO " + SQLDatabase("GESTION", nombreTablaAttach) + " (EMPRESA, FICHERO, RELACION, RELAERPKEY, ESTADOSINC, FECHASINC) VALUES (@empresa, @fichero, @relacion, @erpkey, 0, @fechaact) ";
						}

						DB.SQLExecParams(query, parametros);


						// Se elimina la variable: @fichero
						if (parametros.Any(p => p.NameParam == "@fichero"))
						{
							parametros.RemoveAll(p => p.NameParam == "@fichero");
						}
					}
				}
			}

			FUNCTIONS._DisposeDatatable(dtDatos);
			return true;
		}

		/// <summary>
		/// Registers each payment forecast of an invoice in SN_PREVICL. For forecasts that have a
		/// collection date, it also registers the related collection in SN_COBROS. Only sales
		/// invoices that are not annulments are accepted; other cases throw NotImplementedException
		/// before any write.
		/// </summary>
		public bool GestionarRegistrosSincroPrevisiones(eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcFacturaErpKey, bool tlEsAnulacion, dynamic toDocumento,  string tcCompErpKey, List<SincroPreviClDTO> listaDatosPrevis, Dictionary<string, string> cacheGUIDsCobros, Dictionary<string, int> cacheEntryNumsCobros)
		{
			bool wl_serfact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
			string nombreTablaSNPrevis = string.Empty;
			string nombreTablaSNCobros = string.Empty;
			string query = string.Empty;
			DataTable dtDatos = new DataTable();

			if (tipoDocumento == eTipoDocumento.FacturaVenta)
			{
				nombreTablaSNPrevis = "SN_PREVICL";
				nombreTablaSNCobros = "SN_COBROS";
			}
			else
			{
				throw new NotImplementedException("Tipo de documento no implementado para gestionar previsiones y cobros.");
			}

			if (tlEsAnulacion)
			{
				throw new NotImplementedException("Operación no implementada para gestionar previsiones y cobros.");
			}

			// A forecast is matched by company and by its GUID_ID stored as ERPKEY. A match is set
			// to ESTADOSINC 1; a new row starts at 0 with DELETED and GROUPED false.
			foreach (SincroPreviClDTO previvlAct in listaDatosPrevis)
			{
				query = "SELECT * FROM " + SQLDatabase("COMUNES", nombreTablaSNPrevis) + " WHERE EMPRESA=@empresa AND ERPKEY=@erpkey";
				List<QueryParams> parametrosSNPrevis = new List<QueryParams>();
				parametrosSNPrevis.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
				parametrosSNPrevis.Add(new QueryParams("@erpkey", previvlAct.GUID_ID, SqlDbType.Char));
				parametrosSNPrevis.Add(new QueryParams("@fechaact", DateTime.Now.ToString(), SqlDbType.DateTime));

				DB.SQLExecParams(query, ref dtDatos, parametrosSNPrevis);

				if (dtDatos.Rows.Count > 0)
				{
					query = "UPDATE " + SQLDatabase("COMUNES", nombreTablaSNPrevis) + " SET ESTADOSINC=1, FECHASINC=@fechaact, MODIFIED=@fechaact WHERE EMPRESA=@empresa AND ERPKEY=@erpkey";
				}
				else
				{
					// FACTURA follows the same series rule as the document header, so forecasts
					// and header share the stored invoice number.
					parametrosSNPrevis.Add(new QueryParams("@factura", wl_serfact ? tcLetra + tcNumero : tcNumero, SqlDbType.Char));
					parametrosSNPrevis.Add(new QueryParams("@orden", previvlAct.Orden.ToString(), SqlDbType.Int));
					parametrosSNPrevis.Add(new QueryParams("@periodo", previvlAct.Periodo.ToString(), SqlDbType.Int));
					parametrosSNPrevis.Add(new QueryParams("@impagado", previvlAct.Impagado.ToString(), SqlDbType.Int));
					parametrosSNPrevis.Add(new QueryParams("@comperpkey", tcCompErpKey, SqlDbType.Char));
					parametrosSNPrevis.Add(new QueryParams("@currenrate", previvlAct.Cambio.ToString("F6"), SqlDbType.Decimal));
					
					query = "INSERT INTO " + SQLDatabase("COMUNES", nombreTablaSNPrevis) + " (EMPRESA, FACTURA, ORDEN, PERIODO, IMPAGADO, ERPKEY, ESTADOSINC, DELETED, GROUPED, FECHASINC, COMPERPKEY, CURRENRATE) VALUES (@empresa, @factura, @orden, @periodo, @impagado, @erpkey, 0, " + DB.SQLFalse() + ", " + DB.SQLFalse() + ", @fechaact, @comperpkey, @currenrate) ";
				}

				DB.SQLExecParams(query, parametrosSNPrevis);
			}

			// Runs after every forecast has been written. A Cobro equal to DateTime.MinValue means
			// there is no collection, and that forecast is skipped.
			foreach (SincroPreviClDTO previvlAct in listaDatosPrevis)
			{
				if (previvlAct.Cobro != DateTime.MinValue)
				{
					query = "SELECT * FROM " + SQLDatabase("COMUNES", nombreTablaSNCobros) + " WHERE EMPRESA=@empresa AND ERPKEY=@erpkey";
					// cacheGUIDsCobros must have an entry, keyed by forecast GUID, for every
					// forecast with a collection, or the indexer throws KeyNotFoundException. The
					// value found is the collection key, used as ERPKEY.
					string coberpkey = cacheGUIDsCobros[previvlAct.GUID_ID];
					List<QueryParams> parametrosSNCobros = new List<QueryParams>();
					parametrosSNCobros.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
					parametrosSNCobros.Add(new QueryParams("@erpkey", coberpkey, SqlDbType.Char));
					parametrosSNCobros.Add(new QueryParams("@fechaact", DateTime.Now.ToString(), SqlDbType.DateTime));

					DB.SQLExecParams(query, ref dtDatos, parametrosSNCobros);

					if (dtDatos.Rows.Count > 0)
					{
						query = "UPDATE " + SQLDatabase("COMUNES", nombreTablaSNCobros) + " SET ESTADOSINC=1, FECHASINC=@fechaact, MODIFIED=@fechaact WHERE EMPRESA=@empresa AND ERPKEY=@erpkey";
					}
					else
					{
						parametrosSNCobros.Add(new QueryParams("@factura", wl_serfact ? tcLetra + tcNumero : tcNumero, SqlDbType.Char));
						parametrosSNCobros.Add(new QueryParams("@orden", previvlAct.Orden.ToString(), SqlDbType.Int));
						parametrosSNCobros.Add(new QueryParams("@periodo", previvlAct.Periodo.ToString(), SqlDbType.Int));
						parametrosSNCobros.Add(new QueryParams("@impagado", previvlAct.Impagado.ToString(), SqlDbType.Int));
						parametrosSNCobros.Add(new QueryParams("@facterpkey", tcFacturaErpKey, SqlDbType.Char));
						parametrosSNCobros.Add(new QueryParams("@coberpkey", previvlAct.GUID_ID, SqlDbType.Char));
						// cacheEntryNumsCobros is keyed by the collection key, not by the forecast
						// GUID. It supplies ENTRYNUMB for new rows only.
						parametrosSNCobros.Add(new QueryParams("@entrynum", cacheEntryNumsCobros[coberpkey].ToString(), SqlDbType.Char));		
						
						// In a new row, ERPKEY and GUID_ID both receive the collection key,
						// COBERPKEY receives the forecast GUID and FACTERPKEY the invoice key.
						query = "INSERT INTO " + SQLDatabase("COMUNES", nombreTablaSNCobros) + " (EMPRESA, FACTURA, ORDEN, PERIODO, IMPAGADO, ERPKEY, FACTERPKEY, COBERPKEY, ENTRYNUMB, ESTADOSINC, DELETED, FECHASINC, GUID_ID) VALUES (@empresa, @factura, @orden, @periodo, @impagado, @erpkey, @facterpkey, @coberpkey, @entrynum, 0, " + DB.SQLFalse() + ", @fechaact, @erpkey) ";
					}

					DB.SQLExecParams(query, parametrosSNCobros);
				}			
			}
			FUNCTIONS._DisposeDatatable(dtDatos);
			return true;
		}

		/// <summary>
		/// Marks a document's tracking header and lines as deleted or restored. With tlValorDeleted
		/// true, both get DELETED=1, ESTADOSINC=-1 and a new FECHASINC. With false, only DELETED=0
		/// is set and ESTADOSINC stays as it was. MODIFIED is stamped in both cases.
		/// </summary>
		public bool SetRegistrosSincroBorrados(eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey, bool tlValorDeleted)
		{
			bool wl_serfact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
			string condicionFactura = string.Empty;
			string condFactErpKey = string.Empty;
			string nombreTablaCabecera = string.Empty;
			string nombreTablaLinea = string.Empty;
			string query = string.Empty;

			List<QueryParams> parametros = new List<QueryParams>();

			parametros.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
			parametros.Add(new QueryParams("@erpkey", tcErpKey, SqlDbType.Char));
			parametros.Add(new QueryParams("@fechaact", DateTime.Now.ToString(), SqlDbType.DateTime));

			if (tipoDocumento == eTipoDocumento.FacturaVenta)
			{
				parametros.Add(new QueryParams("@factura", wl_serfact ? tcLetra + tcNumero : tcNumero, SqlDbType.Char));
				condicionFactura = "AND FACTURA=@factura";
				condFactErpKey = "AND FACTURA=@factura AND FACTERPKEY=@erpkey";
				nombreTablaCabecera = "SN_CFACVEN";
				nombreTablaLinea = "SN_DFACVEN";
			}
			else
			{
				parametros.Add(new QueryParams("@numero", tcNumero, SqlDbType.Char));
				parametros.Add(new QueryParams("@letra", tcLetra, SqlDbType.Char));
				condicionFactura = "AND NUMERO=@numero AND LETRA=@letra";
				condFactErpKey = "AND NUMERO=@numero AND LETRA=@letra AND DOCUERPKEY=@erpkey";
			}

			// The char '1' or '0' is put into the SQL text. A deletion reads: SET DELETED=1,
			// FECHASINC = @fechaact, ESTADOSINC = -1, MODIFIED = @fechaact WHERE ...
			query = "UPDATE " + SQLDatabase("GESTION", nombreTablaCabecera) + " " +

					$"SET DELETED={(tlValorDeleted ? '1' : '0')}, " + (
					tlValorDeleted ?
					// Campos a actualizar si es un borrado 
					$" FECHASINC = @fechaact, ESTADOSINC = -1, " :
					// Campos a actualizar si NO es un borrado
					$" ") +
					// Este siempre
					$"MODIFIED = @fechaact " +

					$"WHERE EMPRESA=@empresa " + condicionFactura + " AND ERPKEY=@erpkey";

			DB.SQLExecParams(query, parametros);

			// Lines are matched through condFactErpKey, that is by invoice and FACTERPKEY, so
			// every line of the document changes at once.
			query = "UPDATE " + SQLDatabase("GESTION", nombreTablaLinea) + " " +
					$"SET DELETED={(tlValorDeleted ? '1' : '0')}, " + (
					tlValorDeleted ?
					$" FECHASINC = @fechaact, ESTADOSINC = -1, " :
					$" ") +
					$"MODIFIED = @fechaact " +

					$"WHERE EMPRESA=@empresa " + condFactErpKey;

			DB.SQLExecParams(query, parametros);

			return true;
		}

		/// <summary>
		/// Deletes, rather than flags, every SN_ATTACH row of the document with relacion 3,
		/// whatever its ESTADOSINC.
		/// </summary>
		public bool DeleteRegistrosSincroFicherosAdjuntos(eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey)
		{
			string query = string.Empty;
			string nombreTablaSN = string.Empty;

			List<QueryParams> parametros = new List<QueryParams>();

			parametros.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
			parametros.Add(new QueryParams("@erpkey", tcErpKey, SqlDbType.Char));

			if (tipoDocumento == eTipoDocumento.FacturaVenta)
			{
				parametros.Add(new QueryParams("@relacion", "3", SqlDbType.Int));
				nombreTablaSN = "SN_ATTACH";
			}

			query = "DELETE FROM " + SQLDatabase("GESTION", nombreTablaSN) + " WHERE EMPRESA=@empresa AND RELACION=@relacion AND RELAERPKEY=@erpkey";

			DB.SQLExecParams(query, parametros);

			return true;
		}		

		/// <summary>
		/// Crear el un registro de SN_SINCLOG con las empresas de las que se quieren intentar sincronizar datos y guarda el guid del registro obtenido
		/// </summary>
		public string CrearRegistroSinclog(TipoSincronizacion tipo, string codigoEmpresa, string descripcion, string idlist)
		{		
			// Inserts the log row and reads back its GUID inside one transaction. GUID_ID is not
			// in the insert list, so its value is read back afterwards. An empty string is
			// returned when the insert fails.
			DataTable dtDatos = new DataTable();
            string guid_id = "";
            SQLBegin();
			try
			{
				// ID is computed inside the INSERT by the subquery from
				// QueryObtenerNuevoIdSinclog. TIPOSINC is the integer value of the enum.
				string query = "INSERT INTO " + SQLDatabase("GESTION", "SN_SINCLOG") + 
					           " (EMPRESA, ID, TIPOSINC, DESCRIP, IDLIST) " + 
					           " VALUES (" + SQLString(codigoEmpresa) + 
									   "," + QueryObtenerNuevoIdSinclog(codigoEmpresa) +
					           $", {(int)tipo}, " + 
					           SQLString(descripcion) + 
					           "," + SQLString(idlist) + "); ";

				if (!SQLExec(query))
				{
					SQLRollback();
					return guid_id;
				}

				// The UPDLOCK, HOLDLOCK hints in the ID subquery keep the scanned rows locked
				// until the transaction ends. Reading the company's highest ID here therefore
				// returns the row just inserted.
				query = "SELECT Top(1) GUID_ID FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE EMPRESA = " + SQLString(codigoEmpresa) + " ORDER BY ID DESC";

				if (SQLExec(query, ref dtDatos) && dtDatos.Rows.Count > 0)
				{
					guid_id = dtDatos.Rows[0]["GUID_ID"].ToString();
				}

			}
			catch (Exception ex)
			{
				// Any exception rolls back and is rethrown, so no commit follows.
				SQLRollback();
				throw ex;
			}

            // The commit happens only when the try block completed. guid_id is empty if the
            // insert failed or the read-back found no row.
            SQLCommit();
            return guid_id;
        }

        public string CrearRegistroSinclog(TipoSincronizacion tipo, string codigoEmpresa, IEnumerable<SincroCompanyDTO> registros, string jsonGuids = "")
        {
            // Joins code and name for each record, for example two companies give "01 - First, 02
            // - Second".
            var descripcion = string.Join(", ", registros.Select(r => r.S50Code + " - " + r.S50Name));
            if (String.IsNullOrWhiteSpace(jsonGuids))
            {
                // When no JSON is supplied, IDLIST becomes a JSON array of the records' S50GuidId
                // strings, serialized with System.Text.Json.
                jsonGuids = System.Text.Json.JsonSerializer.Serialize(registros.Select(r => r.S50GuidId).ToList());
            }
            return CrearRegistroSinclog(tipo, codigoEmpresa, descripcion, jsonGuids);
        }

		/// <summary>
		/// Finds the SN_PREVICL row for an invoice, year, order and unpaid counter. Ordering by
		/// created descending makes the newest row win when several match. Returns null when none
		/// does.
		/// </summary>
		public SN_PreviClDTO ObtenerRegistroSnPreviCl(string empresa, int ejercicio, string factura, int orden, int impagado)
		{
			var queryParams = new List<IQueryParams>
			{
				new QueryParamsDA("@empresa", empresa, SqlDbType.Char),
				new QueryParamsDA("@factura", factura, SqlDbType.Char),
				new QueryParamsDA("@periodo", ejercicio.ToString(), SqlDbType.Int),
				new QueryParamsDA("@orden", orden.ToString(), SqlDbType.Int),
				new QueryParamsDA("@impagado", impagado.ToString(), SqlDbType.Int)
			};

			var dtDatos = new DataTable();
			string query =
				"SELECT empresa, factura, orden, periodo, impagado, networkid, erpkey, estadosinc, deleted, grouped, fechasinc, comperpkey, currenrate, guid_id, created, modified " + Environment.NewLine +
				"FROM " + SQLDatabase("COMUNES", "sn_previcl") + " " + Environment.NewLine +
				"WHERE empresa=@empresa AND periodo=@periodo AND factura=@factura AND orden=@orden AND impagado=@impagado ORDER BY created desc " + Environment.NewLine;

			if (SQLExecParams(query, ref dtDatos, queryParams) && dtDatos.Rows.Count > 0)
			{
				return new SN_PreviClDTO(dtDatos.Rows[0]);
			}

			return null;
		}
		
		/// <summary>
		/// Same lookup as ObtenerRegistroSnPreviCl against SN_COBROS: newest row by created, or
		/// null.
		/// </summary>
		public SN_CobrosDTO ObtenerRegistroSnCobros(string empresa, int ejercicio, string factura, int orden, int impagado)
		{
			var queryParams = new List<IQueryParams>
			{
				new QueryParamsDA("@empresa", empresa, SqlDbType.Char),
				new QueryParamsDA("@factura", factura, SqlDbType.Char),
				new QueryParamsDA("@periodo", ejercicio.ToString(), SqlDbType.Int),
				new QueryParamsDA("@orden", orden.ToString(), SqlDbType.Int),
				new QueryParamsDA("@impagado", impagado.ToString(), SqlDbType.Int)
			};

			var dtDatos = new DataTable();
			string query = "SELECT empresa,factura,orden,periodo, impagado, networkid, erpkey, facterpkey, coberpkey, entrynumb, estadosinc," +
						   "       deleted, fechasinc, guid_id, created, modified FROM " + SQLDatabase("COMUNES", "sn_cobros") +
						   " WHERE empresa=@empresa AND periodo=@periodo AND factura=@factura AND orden=@orden AND impagado=@impagado ORDER BY created desc ";

			if (SQLExecParams(query, ref dtDatos, queryParams) && dtDatos.Rows.Count > 0)
			{
				return new SN_CobrosDTO(dtDatos.Rows[0]);
			}

			return null;
		}

		/// <summary>
		/// Returns the PREVI_CL forecasts for one invoice, year and customer, with totaldiv from
		/// the matching C_FACTUVEN header. The table may be empty; null means the query itself
		/// failed.
		/// </summary>
		public DataTable ObtenerPrevisiones(string empresa, int ejercicio, string factura, string cliente)
		{
			var queryParams = new List<IQueryParams>
			{
				new QueryParamsDA("@empresa", empresa, SqlDbType.Char),
				new QueryParamsDA("@factura", factura, SqlDbType.Char),
				new QueryParamsDA("@periodo", ejercicio.ToString(), SqlDbType.Int),
				new QueryParamsDA("@cliente", cliente, SqlDbType.Char)
			};

			DataTable dtDatos = new DataTable();

			string query = "SELECT prev.empresa, prev.factura, prev.importe, prev.importediv, prev.banco, prev.asiento, prev.remesa, prev.refundir," +
						   "        prev.pagare, prev.vencim, prev.cobro, prev.impagado, totaldiv FROM " + SQLDatabase("comunes","previ_cl") + " prev " +
						   " LEFT JOIN " + SQLDatabase("gestion","c_factuven") + " fac on prev.EMPRESA = fac.EMPRESA and prev.FACTURA = fac.NUMERO" +
						   " WHERE prev.empresa=@empresa and prev.factura=@factura and prev.periodo=@periodo and prev.cliente=@cliente";

			if(SQLExecParams(query, ref dtDatos, queryParams))
			{
				return dtDatos;
			}

			return null;
		}

		/// <summary>
		/// The table name is given without a database key, and the year is passed to
		/// SQLExecEjerParams with the query. FACTURA must be in its stored form, with series
		/// letters when wl_serfact applies.
		/// </summary>
		public SN_CfacvenDTO ObtenerRegistroSnCfacven(string empresa, string factura, int ejercicio)
		{
			var queryParams = new List<IQueryParams>
			{
				new QueryParamsDA("@empresa", empresa, SqlDbType.Char),
				new QueryParamsDA("@factura", factura, SqlDbType.Char)
			};

			var dtDatos = new DataTable();
			string query = "SELECT empresa,factura, networkid, erpkey, estadosinc, deleted, fechasinc, comperpkey, currenrate, outstandiv, outstand, guid_id, created, modified FROM " + SQLDatabase("", "sn_cfacven") +
						   " WHERE empresa=@empresa AND factura=@factura ";

			if (SQLExecEjerParams(query, ref dtDatos, new[] { ejercicio.ToString() }, queryParams) && dtDatos.Rows.Count > 0)
			{
				return new SN_CfacvenDTO(dtDatos.Rows[0]);
			}

			return null;
		}

		/// <summary>
		/// Writes the state columns of an SN_COBROS row back from the DTO, matched by GUID_ID.
		/// Unlike the other status writers, it sets MODIFIED from the DTO instead of keeping it.
		/// </summary>
		public void UpdateSnCobros(SN_CobrosDTO registro)
		{
			var parametros = new List<QueryParams> {
				new QueryParams("@guid_id", registro.Guid_Id, SqlDbType.Char),
				new QueryParams("@estadosinc", registro.EstadoSinc.ToString(), SqlDbType.Int),
				new QueryParams("@fechasinc", registro.FechaSinc?.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
				new QueryParams("@deleted", registro.Deleted.ToString(), SqlDbType.Bit),
				new QueryParams("@modified", registro.Modified.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
			};

			DB.SQLExecParams("UPDATE " + SQLDatabase("COMUNES", "sn_cobros") +
							 " SET estadosinc=@estadosinc, fechasinc=@fechasinc, deleted=@deleted, modified=@modified WHERE guid_id=@guid_id", parametros);
		}
		/// <summary>
		/// Same write-back as UpdateSnCobros for SN_PREVICL, adding GROUPED.
		/// </summary>
		public void UpdateSnPlevicl(SN_PreviClDTO registro)
		{
			var parametros = new List<QueryParams> {
				new QueryParams("@guid_id", registro.Guid_Id, SqlDbType.Char),
				new QueryParams("@estadosinc", registro.EstadoSinc.ToString(), SqlDbType.Int),
				new QueryParams("@fechasinc", registro.FechaSinc?.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
				new QueryParams("@deleted", registro.Deleted.ToString(), SqlDbType.Bit),
				new QueryParams("@grouped", registro.Grouped.ToString(), SqlDbType.Bit),
				new QueryParams("@modified", registro.Modified.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
			};


			DB.SQLExecParams("UPDATE " + SQLDatabase("COMUNES", "sn_previcl") +
							" SET estadosinc=@estadosinc, fechasinc=@fechasinc, deleted=@deleted, grouped=@grouped, modified=@modified WHERE guid_id=@guid_id",parametros);
		}
		/// <summary>
		/// Amounts are sent with six decimals. The query runs through SQLExecEjerParams with the
		/// year, as ObtenerRegistroSnCfacven does.
		/// </summary>
		public void UpdateSnCfacven(SN_CfacvenDTO registro, int ejercicio)
		{
			var queryParams = new List<IQueryParams> {
				new QueryParamsDA("@guid_id", registro.Guid_Id, SqlDbType.Char),
				new QueryParamsDA("@outstandiv", registro.Outstandiv.ToString("F6"), SqlDbType.Decimal),
				new QueryParamsDA("@outstand", registro.Outstand.ToString("F6"), SqlDbType.Decimal),
				new QueryParamsDA("@estadosinc", registro.EstadoSinc.ToString(), SqlDbType.Int),
				new QueryParamsDA("@fechasinc", registro.FechaSinc?.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
				new QueryParamsDA("@deleted", registro.Deleted.ToString(), SqlDbType.Bit),
				new QueryParamsDA("@modified", registro.Modified.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
			};

			var dtDatos = new DataTable();
			string query = "UPDATE " + SQLDatabase("GESTION", "sn_cfacven") +
						   " SET outstandiv=@outstandiv, outstand=@outstand, estadosinc=@estadosinc, fechasinc=@fechasinc, deleted=@deleted, modified=@modified WHERE guid_id=@guid_id";
			SQLExecEjerParams(query, ref dtDatos, new[] { ejercicio.ToString() }, queryParams);
		}
		/// <summary>
		/// For invoice headers and lines in the list, moves deleted rows still at ESTADOSINC -1 to
		/// 0. After that, the deletion check in ActualizarGuidsAsociadosRegistroSinclog no longer
		/// finds them at -1, so their status can be overwritten. Other tables in the list are left
		/// alone.
		/// </summary>
		public void GarantizarEstadoActualizableEnBorrados(List<SageNetworkSincroMethodManager.TablaIds> listaGuids)
		{
			foreach (var tablaIds in listaGuids)
			{
				switch (tablaIds.Tabla)
				{
					case "SN_CFACVEN":
					case "SN_DFACVEN":

						tablaIds.IDS.ToList().ForEach(guid =>
						{
							UpdateEstadoSincEnBorrados(tablaIds.Tabla, guid);
						});
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Filters by ERPKEY only, not by company. MODIFIED is assigned to itself so it keeps its
		/// value.
		/// </summary>
		private void UpdateEstadoSincEnBorrados(string tcTable, string guid)
		{
			var parametros = new List<IQueryParams>() {
				new QueryParamsDA("@guid", guid, SqlDbType.Char),
			};

			var query = "UPDATE " + SQLDatabase("GESTION", tcTable) +
						$" SET ESTADOSINC = 0, MODIFIED = MODIFIED " +
						$" WHERE ESTADOSINC = -1 AND DELETED = 1 AND ERPKEY = @guid ";

			SQLExecParams(query, parametros);
		}

		/// <summary>
		/// Returns SQL text, not a number: a subquery giving the company's highest log ID plus one,
		/// or 1 when the company has no log rows. Example: a highest ID of 7 gives 8.
		/// </summary>
		private string QueryObtenerNuevoIdSinclog(string codigoEmpresa)
		{
			return "( SELECT COALESCE(MAX(SN_SINCLOG.ID) + 1,1) FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WITH (UPDLOCK, HOLDLOCK) WHERE EMPRESA = " + SQLString(codigoEmpresa) + " )";
		}

		/// <summary>
		/// Modifica todos los registros de la tabla tcTable para que el campo ESTADOSINC tome el valor 0, modificando el campo MODIFIED a su valor actual (sin que se actualice MODIFIED)
		/// </summary>
		/// <param name="tcTable"></param>
		protected void UpdateEstadoSinc(string tcTable)
		{
			// Affects every company's rows in the table. Callers run it right before a query that
			// selects ESTADOSINC = 0.
			SQLExec("UPDATE " + SQLDatabase("GESTION", tcTable) + " SET ESTADOSINC = 0, MODIFIED = MODIFIED WHERE ESTADOSINC = -1 AND DELETED = 1 ");
		}

		/// <summary>
		/// Updates the company's SN_EMPRESA row for the service type. ESTADOSINC is always set to
		/// 1, FECHASINC only when a DTO is given, and ULTSINCAUT only in automatic mode when the
		/// log row's result is 2.
		/// </summary>
		private void ActualizarSincroDateEmpresa(string codigoEmpresa, SincroCompanyDTO empresa, DateTime fechaSincro, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada, string sincroLogId = "")
		{
			string codigoEmpresaAux = null;


			if (empresa is not null)
			{
				// Only Company records are accepted here; TrimEnd allows trailing padding.
				if (!empresa.CompanyType.TrimEnd().Equals("Company"))
				{
					throw new NotSupportedException("Tipo de registro " + empresa.CompanyType + " no esperado en ActualizarSincroDateEmpresa");
				}
				// With the four-character prefix from GetQueryEmpresas and company code 01,
				// ExternalReference "XXXX01" yields "01". The prefix and code together must be at
				// least six characters, or Substring throws.
				codigoEmpresaAux = empresa.ExternalReference.Substring(4, 2);// viene un prefijo de 4 caracteres + "codEmpresa" y extraemos el codEmpresa
			}
			else
			{
				// Without a DTO the code comes from the argument or, when that is blank, from the
				// global wc_empresa.
				if (String.IsNullOrWhiteSpace(codigoEmpresa))
				{
					codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
				}
				codigoEmpresaAux = codigoEmpresa;
			}

			//Resultado del registro de SN_SINCLOG indicado (0 si no se indica ninguno)
			int resSinclog = !string.IsNullOrEmpty(sincroLogId.Trim()) ? GetRegistroSnSinLog(codigoEmpresa, sincroLogId) : 0;
			
			// Example: automatic mode with a log result of 2 gives SET FECHASINC = ..., ESTADOSINC
			// = 1, ULTSINCAUT = .... Any other result leaves ULTSINCAUT alone, so the next
			// automatic read still starts from the older date.
			string query =
					   "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") +
					   " SET " + (empresa is not null ? " FECHASINC = " + SQLString(fechaSincro) + ", " : "") +
					   "ESTADOSINC = 1" +
					   (sincroAutomatica == SincroAutomatica.Activada && resSinclog == 2 ? ", ULTSINCAUT = " + SQLString(fechaSincro) : "") +//Si la Sincro es automática y el resultado es 2 actualizaremos ultsincaut
					   " WHERE CODIGO = " + SQLString(codigoEmpresaAux) + " AND SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString());
			SQLExec(query);


			
		}

		/// <summary>
		/// Upserts the customer's SN_CLIENTE row with a MERGE keyed on company, customer code and
		/// ERPKEY. An existing row gets ESTADOSINC 1, with FECHASINC and MODIFIED set to
		/// fechaSincro. A missing row is inserted with DELETED 0 and CREATED, MODIFIED and
		/// FECHASINC all equal to fechaSincro.
		/// </summary>
		private void ActualizarSincroDateCliente(string codigoEmpresa, SincroCompanyDTO cliente, DateTime fechaSincro)
		{
			if (!cliente.CompanyType.TrimEnd().Equals("Customer"))
			{
				throw new NotSupportedException("Tipo de registro " + cliente.CompanyType + " no esperado en ActualizarSincroDateCliente");
			}
			if (String.IsNullOrWhiteSpace(codigoEmpresa))
			{
				codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			}

			// For customers, ExternalReference is CLIENTES.CODIGO as produced by GetQueryClientes,
			// so it is stored as CLIENTE.
			var clienteExternalReference = cliente.ExternalReference;

			string query = 
				$"MERGE " + SQLDatabase("GESTION", "SN_CLIENTE") + " AS Target " + Environment.NewLine +
				$"USING (SELECT 1 AS ESTADOSINC, " + SQLString(fechaSincro) + " AS FECHASINC, " + SQLString(codigoEmpresa) + $" as EMPRESA, " + SQLString(clienteExternalReference) +$" AS CLIENTE, " + SQLString(cliente.ErpKey) + $" AS ERPKEY ) AS Source " + Environment.NewLine +
				$"ON (Target.EMPRESA = Source.EMPRESA AND Target.CLIENTE = Source.CLIENTE AND Target.ERPKEY = Source.ERPKEY) " + Environment.NewLine +
				$"WHEN MATCHED THEN " + Environment.NewLine +
				$"   UPDATE SET Target.FECHASINC = Source.FECHASINC, Target.ESTADOSINC = SOURCE.ESTADOSINC, Target.MODIFIED = SOURCE.FECHASINC " + Environment.NewLine +
				$"WHEN NOT MATCHED BY TARGET THEN " + Environment.NewLine +
				$"   INSERT (EMPRESA, CLIENTE, ERPKEY, ESTADOSINC, DELETED, FECHASINC, CREATED, MODIFIED) " + Environment.NewLine +
				$"   VALUES(Source.EMPRESA, SOURCE.CLIENTE, Source.ERPKEY, Source.ESTADOSINC, CAST(0 as bit),          Source.FECHASINC, Source.FECHASINC, Source.FECHASINC); ";

			SQLExec(query);
		}

		/// <summary>
		/// Same MERGE as ActualizarSincroDateCliente against SN_PROVEED, keyed on company, vendor
		/// code and ERPKEY.
		/// </summary>
		private void ActualizarSincroDateProveedor(string codigoEmpresa, SincroCompanyDTO proveedor, DateTime fechaSincro)
		{
			if (!proveedor.CompanyType.TrimEnd().Equals("Vendor"))
			{
				throw new NotSupportedException("Tipo de registro " + proveedor.CompanyType + " no esperado en ActualizarSincroDateProveedor");
			}
			if (String.IsNullOrWhiteSpace(codigoEmpresa))
			{
				codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			}

			var proveedorExternalReference = proveedor.ExternalReference;
			string query = 
				$"MERGE " + SQLDatabase("GESTION", "SN_PROVEED") + " AS Target " + Environment.NewLine +
				$"USING (SELECT 1 AS ESTADOSINC, " + SQLString(fechaSincro) + " AS FECHASINC, " + SQLString(codigoEmpresa) + $" as EMPRESA, " + SQLString(proveedorExternalReference) +$" AS PROVEEDOR, " + SQLString(proveedor.ErpKey) + $" AS ERPKEY ) AS Source " + Environment.NewLine +
				$"ON (Target.EMPRESA = Source.EMPRESA AND Target.PROVEED = Source.PROVEEDOR AND Target.ERPKEY = Source.ERPKEY) " + Environment.NewLine +
				$"WHEN MATCHED THEN " + Environment.NewLine +
				$"   UPDATE SET Target.FECHASINC = Source.FECHASINC, Target.ESTADOSINC = SOURCE.ESTADOSINC, Target.MODIFIED = SOURCE.FECHASINC " + Environment.NewLine +
				$"WHEN NOT MATCHED BY TARGET THEN " + Environment.NewLine +
				$"   INSERT (EMPRESA, PROVEED, ERPKEY, ESTADOSINC, DELETED, FECHASINC, CREATED, MODIFIED) " + Environment.NewLine +
				$"   VALUES(Source.EMPRESA, SOURCE.PROVEEDOR, Source.ERPKEY, Source.ESTADOSINC, CAST(0 as bit),          Source.FECHASINC, Source.FECHASINC, Source.FECHASINC); ";

			SQLExec(query);
		}

		/// <summary>
		/// Matches on the contact's ERPKEY and on the parent customer's GUID (CLIERPKEY), so the
		/// same contact key under another customer becomes a separate row. Invoicing contacts use
		/// the customer GUID as ERPKEY as well, as GetQueryContactosFacturaCliente sets it.
		/// </summary>
		private void ActualizarSincroDateContactoCliente(string codigoEmpresa, SincroContactDTO contactoCliente, DateTime fechaSincro)
		{
			if (!contactoCliente.ContactType.TrimEnd().Equals("Customer") && !contactoCliente.ContactType.TrimEnd().Equals("Invoicing"))
			{
				throw new NotSupportedException("Tipo de registro " + contactoCliente.ContactType + " no esperado en ActualizarSincroDateContactoCliente");
			}
			if (String.IsNullOrWhiteSpace(codigoEmpresa))
			{
				codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			}

			var sQuery = 
				$"MERGE " + SQLDatabase("GESTION", "SN_CONTCLI") + " AS Target " + Environment.NewLine +
				$"USING (SELECT 1 AS ESTADOSINC, " + SQLString(fechaSincro) + " AS FECHASINC, " + SQLString(codigoEmpresa) + $" as EMPRESA, " + SQLString(contactoCliente.S50ParentCode) + $" AS CLIENTE, " + SQLString(contactoCliente.ErpKey) + $" AS ERPKEY, " + SQLString(contactoCliente.S50ParentGuidId) + $" AS CLIERPKEY ) AS Source " + Environment.NewLine +
				$"ON (Target.EMPRESA = Source.EMPRESA AND Target.CLIENTE = Source.CLIENTE AND Target.ERPKEY = Source.ERPKEY AND Target.CLIERPKEY = Source.CLIERPKEY) " + Environment.NewLine +
				$"WHEN MATCHED THEN " + Environment.NewLine +
				$"   UPDATE SET Target.FECHASINC = Source.FECHASINC, Target.ESTADOSINC = SOURCE.ESTADOSINC, Target.MODIFIED = Source.FECHASINC " + Environment.NewLine +
				$"WHEN NOT MATCHED BY TARGET THEN " + Environment.NewLine +
				$"   INSERT (EMPRESA, CLIENTE, ERPKEY, CLIERPKEY, ESTADOSINC, DELETED, FECHASINC, CREATED, MODIFIED) " + Environment.NewLine +
				$"   VALUES(Source.EMPRESA, SOURCE.CLIENTE, Source.ERPKEY, Source.CLIERPKEY, Source.ESTADOSINC, CAST(0 as bit),          Source.FECHASINC, Source.FECHASINC, Source.FECHASINC); ";

			SQLExec(sQuery);

		}

		/// <summary>
		/// Same MERGE for vendor contacts in SN_CONTPRO, keyed on company, vendor code, contact
		/// ERPKEY and vendor GUID (PROERPKEY).
		/// </summary>
		private void ActualizarSincroDateContactoProveedor(string codigoEmpresa, SincroContactDTO contactoProveedor, DateTime fechaSincro)
		{
			if (!contactoProveedor.ContactType.TrimEnd().Equals("Vendor"))
			{
				throw new NotSupportedException("Tipo de registro " + contactoProveedor.ContactType + " no esperado en ActualizarSincroDateContactoProveedor");
			}
			if (String.IsNullOrWhiteSpace(codigoEmpresa))
			{
				codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			}

			var query = $"MERGE " + SQLDatabase("GESTION", "SN_CONTPRO") + " AS Target " + Environment.NewLine +
				$"USING (SELECT 1 AS ESTADOSINC, " + SQLString(fechaSincro) + " AS FECHASINC, " + SQLString(codigoEmpresa) + $" as EMPRESA, " + SQLString(contactoProveedor.S50ParentCode) + $" AS PROVEEDOR, " + SQLString(contactoProveedor.ErpKey) + $" AS ERPKEY, " + SQLString(contactoProveedor.S50ParentGuidId) + $" AS PROERPKEY ) AS Source " + Environment.NewLine +
				$"ON (Target.EMPRESA = Source.EMPRESA AND Target.PROVEED = Source.PROVEEDOR AND Target.ERPKEY = Source.ERPKEY AND Target.PROERPKEY = Source.PROERPKEY) " + Environment.NewLine +
				$"WHEN MATCHED THEN " + Environment.NewLine +
				$"   UPDATE SET Target.FECHASINC = Source.FECHASINC, Target.ESTADOSINC = SOURCE.ESTADOSINC, Target.MODIFIED = Source.FECHASINC " + Environment.NewLine +
				$"WHEN NOT MATCHED BY TARGET THEN " + Environment.NewLine +
				$"   INSERT (EMPRESA, PROVEED, ERPKEY, PROERPKEY, ESTADOSINC, DELETED, FECHASINC, CREATED, MODIFIED) " + Environment.NewLine +
				$"   VALUES(Source.EMPRESA, SOURCE.PROVEEDOR, Source.ERPKEY, Source.PROERPKEY, Source.ESTADOSINC, CAST(0 as bit),           Source.FECHASINC, Source.FECHASINC, Source.FECHASINC); ";

			SQLExec(query);

		}

		/// <summary>
		/// Builds the company SELECT with no WHERE clause; callers append one that starts with
		/// WHERE.
		/// </summary>
		private string GetQueryEmpresas()
		{
			// Characters 4 to 7 of the trimmed COMUNES database name become the prefix of
			// ExternalReference. A name shorter than 8 characters makes Substring throw.
			var databaseName = BaseDA.DbComunes.Trim().Substring(4, 4);
			// OnMatchAction is 0 when the company has no tracking row or the row is not deleted,
			// and 2 when SN_EMPRESA.DELETED is set. CompanyName prefers NOMBRE2 when it is not
			// empty. The aliases must match what CrearRegistroSincroCompany reads, spellings such
			// as Adress1 included.
			return  $"SELECT EMPRESA.CODIGO AS S50Code, EMPRESA.NOMBRE AS S50Name, EMPRESA.GUID_ID AS S50GuidId, CAST(CASE WHEN COALESCE(SN_EMPRESA.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction, EMPRESA.GUID_ID as ErpKey, (case when EMPRESA.NOMBRE2 <> '' then EMPRESA.NOMBRE2 else EMPRESA.NOMBRE end) as CompanyName, 'Company' as CompanyType, Cast(1 as Bit) as IsActive, COALESCE(SN_EMPRESA.NETWORKID,'') AS NetworkId, '' as ParentCompanyErpKey, '' as ParentCompanyNetworkId, MONEDA.ISO AS DefaultCurrencyCode,  '' AS  PrimaryContactErpKey, COALESCE(SN_EMPRESA.CONTACTID,'') AS  PrimaryContactNetworkId, EMPRESA.DIRECCION as Adress1, EMPRESA.POBLACION as City, EMPRESA.PROVINCIA as StateRegion, EMPRESA.CODPOS as PostalCode, COALESCE(PAISES.LETRA,'') as Country, EMPRESA.TELEFONO as PhoneNumber, EMPRESA.FAX as FaxNumber, EMPRESA.CREATED as Created, EMPRESA.MODIFIED as Modified, EMPRESA.CIF as TaxId, EMPRESA.EMAIL as EmailAdress, {SQLString(databaseName)} + EMPRESA.CODIGO as ExternalReference " +
				"FROM " + SQLDatabase("GESTION", "EMPRESA") + " EMPRESA " +
				"LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON EMPRESA.CODIGO = SN_EMPRESA.CODIGO AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) +
				" LEFT JOIN " + SQLDatabase("GESTION", "MONEDA") + " MONEDA ON MONEDA.CODIGO = EMPRESA.MONEDA " +
				"LEFT JOIN " + SQLDatabase("GESTION", "CODIGOS") + " CODIGOS ON CODIGOS.EMPRESA = EMPRESA.CODIGO " +
				"LEFT JOIN " + SQLDatabase("COMUNES", "PAISES") + " PAISES ON PAISES.CODIGO = CODIGOS.PAIS ";
		}

		/// <summary>
		/// The C_ALBVEN subquery collapses all delivery notes of an invoice into one row with
		/// MAX(ASI) and MAX(LETRA). The join therefore adds at most one row per invoice and
		/// supplies the letra column that GetFacturasEmitidas reads.
		/// </summary>
		private string GetQueryFacturas()
		{
			return
				"SELECT * " +
				"FROM " + SQLDatabase("GESTION", "C_FACTUVEN") + " C_FACTUVEN " +
				"LEFT JOIN " + SQLDatabase("GESTION", "EMPRESA") + " EMPRESA ON C_FACTUVEN.EMPRESA = EMPRESA.CODIGO " +
				"LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON EMPRESA.CODIGO = SN_EMPRESA.CODIGO AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) +
				" LEFT JOIN (SELECT EMPRESA, FACTURA, MAX(ASI) AS ASI, MAX(LETRA) AS LETRA FROM " + SQLDatabase("GESTION", "C_ALBVEN") + " GROUP BY EMPRESA, FACTURA) C_ALBVEN ON C_FACTUVEN.EMPRESA = C_ALBVEN.EMPRESA AND C_FACTUVEN.NUMERO = C_ALBVEN.FACTURA ";
		}

		/// <summary>
		/// Ends with a trailing space and no WHERE, so callers append their own WHERE clause.
		/// </summary>
		private string GetQueryFacturasDeleted()
		{
			return
				"SELECT * " +
				"FROM " + SQLDatabase("GESTION", "SN_CFACVEN") + " SN_CFACVEN " +
				"LEFT JOIN " + SQLDatabase("GESTION", "EMPRESA") + " EMPRESA ON SN_CFACVEN.EMPRESA = EMPRESA.CODIGO " +
				"LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON EMPRESA.CODIGO = SN_EMPRESA.CODIGO AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " ";
		}

		/// <summary>
		/// Returns SN_PREVICL rows changed after the company's reference date (ULTSINCAUT, or
		/// FECHAENV before the first automatic sync) whose invoice is not among the non-deleted
		/// SN_CFACVEN rows changed in the same window.
		/// </summary>
		public DataTable GetPrevisionesModificadasCuyaFacturaNo(string codigoEmpresa)
		{
			string query = GetQueryPrevisionesModified(codigoEmpresa) + Environment.NewLine;
			DataTable dtDatos = new DataTable();
			SQLExec(query, ref dtDatos);
			return dtDatos;
		}
		
		/// <summary>
		/// Same selection as GetPrevisionesModificadasCuyaFacturaNo, for SN_COBROS rows.
		/// </summary>
		public DataTable GetCobrosModificadosCuyaFacturaNo(string codigoEmpresa)
		{
			string query = GetQueryCobrosModified(codigoEmpresa) + Environment.NewLine;
			DataTable dtDatos = new DataTable();
			SQLExec(query, ref dtDatos);
			return dtDatos;
		}
		
		/// <summary>
		/// EMPRESA and FACTURA are forced to Modern_Spanish_CS_AI on both sides of each comparison
		/// between the COMUNES and GESTION tables. Equality therefore uses one collation:
		/// case-sensitive and accent-insensitive.
		/// </summary>
		private string GetQueryPrevisionesModified(string codigoEmpresa)
		{
			return
				"SELECT SN_PREVICL.EMPRESA COLLATE Modern_Spanish_CS_AI AS EMPRESA, SN_PREVICL.FACTURA COLLATE Modern_Spanish_CS_AI AS FACTURA, SN_PREVICL.DELETED, SN_PREVICL.ERPKEY, " +
				"SN_PREVICL.GUID_ID AS S50GuidId, SN_PREVICL.COMPERPKEY " +
				"FROM " + SQLDatabase("COMUNES", "SN_PREVICL") + " SN_PREVICL " +
				"INNER JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_PREVICL.EMPRESA COLLATE Modern_Spanish_CS_AI = SN_EMPRESA.CODIGO COLLATE Modern_Spanish_CS_AI " +
				"WHERE SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) +
				" AND (CASE WHEN SN_EMPRESA.ULTSINCAUT IS NULL THEN SN_EMPRESA.FECHAENV ELSE SN_EMPRESA.ULTSINCAUT END) < SN_PREVICL.MODIFIED " +
				"AND SN_PREVICL.FACTURA COLLATE Modern_Spanish_CS_AI NOT IN (" + GetQuerySN_CFACVENModified(codigoEmpresa) + ")";

		}
		
		private string GetQueryCobrosModified(string codigoEmpresa)
		{
			return
				"SELECT SN_COBROS.EMPRESA COLLATE Modern_Spanish_CS_AI AS EMPRESA, SN_COBROS.FACTURA COLLATE Modern_Spanish_CS_AI AS FACTURA, " +
				" SN_COBROS.DELETED, SN_COBROS.ERPKEY, SN_COBROS.GUID_ID AS S50GuidId, SN_COBROS.FACTERPKEY, SN_COBROS.COBERPKEY " +
				"FROM " + SQLDatabase("COMUNES", "SN_COBROS") + " SN_COBROS " +
				"INNER JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_COBROS.EMPRESA COLLATE Modern_Spanish_CS_AI = SN_EMPRESA.CODIGO COLLATE Modern_Spanish_CS_AI " + 
				"WHERE SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " AND " +
				"(CASE WHEN SN_EMPRESA.ULTSINCAUT IS NULL THEN SN_EMPRESA.FECHAENV ELSE SN_EMPRESA.ULTSINCAUT END) < SN_COBROS.MODIFIED AND " + 
				"SN_COBROS.FACTURA COLLATE Modern_Spanish_CS_AI NOT IN (" + GetQuerySN_CFACVENModified(codigoEmpresa) + ")";
		}		
		
		/// <summary>
		/// Returns only FACTURA so it can sit inside NOT IN. The DELETED = 0 condition is part of
		/// an INNER JOIN, where it filters the same way as a WHERE would.
		/// </summary>
		private string GetQuerySN_CFACVENModified(string codigoEmpresa)
		{
			return
				$"SELECT SN_CFACVEN.FACTURA COLLATE Modern_Spanish_CS_AI AS FACTURA FROM " + SQLDatabase("GESTION", "SN_CFACVEN") + 
				$" SN_CFACVEN INNER JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") +
				$" SN_EMPRESA ON SN_CFACVEN.EMPRESA = SN_EMPRESA.CODIGO AND SN_CFACVEN.DELETED = 0 " +
				$" WHERE SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " AND " + 
				$" (CASE WHEN SN_EMPRESA.ULTSINCAUT IS NULL THEN SN_EMPRESA.FECHAENV ELSE SN_EMPRESA.ULTSINCAUT END) < SN_CFACVEN.MODIFIED "; 
		}
		
		/// <summary>
		/// EMPRESA and SN_EMPRESA are joined on the fixed company code rather than on a CLIENTES
		/// column, so every customer row carries that company's GUID and network id. Only the
		/// default contact (PREDET = 1) supplies the phone and primary-contact key. IsActive is
		/// true while FECHA_BAJ is NULL.
		/// </summary>
		private string GetQueryClientes(string codigoEmpresa)
		{
			return "SELECT CLIENTES.CODIGO AS S50Code, CLIENTES.NOMBRE AS S50Name, CLIENTES.GUID_ID AS S50GuidId, CAST(CASE WHEN COALESCE(SN_CLIENTE.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction, CLIENTES.GUID_ID as ErpKey, CLIENTES.NOMBRE as CompanyName, 'Customer' as CompanyType, CASE WHEN CLIENTES.FECHA_BAJ is null THEN Cast(1 as Bit) ELSE Cast(0 as Bit) END as IsActive, COALESCE(SN_CLIENTE.NETWORKID, '') AS NetworkId, EMPRESA.GUID_ID as ParentCompanyErpKey, COALESCE(SN_EMPRESA.NETWORKID,'') AS ParentCompanyNetworkId, MONEDA.ISO AS DefaultCurrencyCode,  COALESCE(CONTLF_CLI.GUID_ID,'') AS  PrimaryContactErpKey, COALESCE(SN_CLIENTE.PRICONTID,'') AS  PrimaryContactNetworkId, CLIENTES.DIRECCION as Adress1, CLIENTES.POBLACION as City, CLIENTES.PROVINCIA as StateRegion, CLIENTES.CODPOST as PostalCode, COALESCE(PAISES.LETRA,'') as Country, COALESCE(CONTLF_CLI.TELEFONO,'') as PhoneNumber, '' as FaxNumber, CLIENTES.CREATED as Created, CLIENTES.MODIFIED as Modified, CLIENTES.CIF as TaxId, CLIENTES.EMAIL as EmailAdress, CLIENTES.CODIGO as ExternalReference " + Environment.NewLine +
				   "FROM " + SQLDatabase("GESTION", "CLIENTES") + " CLIENTES " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "EMPRESA") + " EMPRESA ON EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_CLIENTE") + " SN_CLIENTE ON CLIENTES.CODIGO = SN_CLIENTE.CLIENTE AND SN_CLIENTE.EMPRESA = " + SQLString(codigoEmpresa) + "    AND CLIENTES.GUID_ID = SN_CLIENTE.ERPKEY " + Environment.NewLine + 
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "CONTLF_CLI") + " CONTLF_CLI ON CONTLF_CLI.CLIENTE = CLIENTES.CODIGO AND CONTLF_CLI.PREDET = 1 " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "MONEDA") + " MONEDA ON MONEDA.CODIGO = CLIENTES.IDIOMA " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("COMUNES", "PAISES") + " PAISES ON PAISES.CODIGO = CLIENTES.PAIS " + Environment.NewLine;
		}

		/// <summary>
		/// Same layout as GetQueryClientes over PROVEED. Vendors are always reported as active.
		/// </summary>
		private string GetQueryProveedores(string codigoEmpresa)
		{
			return "SELECT PROVEED.CODIGO AS S50Code, PROVEED.NOMBRE AS S50Name, PROVEED.GUID_ID AS S50GuidId, CAST(CASE WHEN COALESCE(SN_PROVEED.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction, PROVEED.GUID_ID as ErpKey, PROVEED.NOMBRE as CompanyName, 'Vendor' as CompanyType, Cast(1 as Bit) as IsActive, COALESCE(SN_PROVEED.NETWORKID, '') AS NetworkId, EMPRESA.GUID_ID as ParentCompanyErpKey, COALESCE(SN_EMPRESA.NETWORKID,'') AS ParentCompanyNetworkId, MONEDA.ISO AS DefaultCurrencyCode,  COALESCE(CONTLF_PRO.GUID_ID,'') AS  PrimaryContactErpKey, COALESCE(SN_PROVEED.PRICONTID,'') AS  PrimaryContactNetworkId, PROVEED.DIRECCION as Adress1, PROVEED.POBLACION as City, PROVEED.PROVINCIA as StateRegion, PROVEED.CODPOST as PostalCode, COALESCE(PAISES.LETRA,'') as Country, COALESCE(CONTLF_PRO.TELEFONO,'') as PhoneNumber, '' as FaxNumber, PROVEED.CREATED as Created, PROVEED.MODIFIED as Modified, PROVEED.CIF as TaxId, PROVEED.EMAIL as EmailAdress, PROVEED.CODIGO as ExternalReference " + Environment.NewLine +
				   "FROM " + SQLDatabase("GESTION", "PROVEED") + " PROVEED " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "EMPRESA") + " EMPRESA ON EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_PROVEED") + " SN_PROVEED ON PROVEED.CODIGO = SN_PROVEED.PROVEED AND SN_PROVEED.EMPRESA = " + SQLString(codigoEmpresa) + "    AND PROVEED.GUID_ID = SN_PROVEED.ERPKEY " + Environment.NewLine + 
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "CONTLF_PRO") + " CONTLF_PRO ON CONTLF_PRO.PROVEEDOR = PROVEED.CODIGO AND CONTLF_PRO.PREDET = 1 " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "MONEDA") + " MONEDA ON MONEDA.CODIGO = PROVEED.IDIOMA " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("COMUNES", "PAISES") + " PAISES ON PAISES.CODIGO = PROVEED.PAIS " + Environment.NewLine;
		}

		/// <summary>
		/// Describes deleted customers from their tracking rows only, so the descriptive columns
		/// are empty. The query ends in a WHERE clause, and callers add conditions with AND.
		/// </summary>
		private string GetQueryClientesDeleted(string codigoEmpresa)
        {
			return "SELECT SN_CLIENTE.CLIENTE AS S50Code, '' AS S50Name, SN_CLIENTE.ERPKEY AS S50GuidId, CAST(CASE WHEN COALESCE(SN_CLIENTE.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction, SN_CLIENTE.ERPKEY as ErpKey, '' as CompanyName, 'Customer' as CompanyType, Cast(0 as Bit) as IsActive, COALESCE(SN_CLIENTE.NETWORKID, '') AS NetworkId, EMPRESA.GUID_ID as ParentCompanyErpKey, COALESCE(SN_EMPRESA.NETWORKID,'') AS ParentCompanyNetworkId, '' AS DefaultCurrencyCode,  '' AS  PrimaryContactErpKey, COALESCE(SN_CLIENTE.PRICONTID,'') AS  PrimaryContactNetworkId, '' as Adress1, '' as City, '' as StateRegion, '' as PostalCode, '' as Country, '' as PhoneNumber, '' as FaxNumber, SN_CLIENTE.CREATED as Created, SN_CLIENTE.MODIFIED as Modified, '' as TaxId, '' as EmailAdress, SN_CLIENTE.CLIENTE as ExternalReference " + Environment.NewLine +
				   "FROM " + SQLDatabase("GESTION", "SN_CLIENTE") + " SN_CLIENTE " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "EMPRESA") + " EMPRESA ON EMPRESA.CODIGO = SN_CLIENTE.EMPRESA AND EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
				   "WHERE SN_CLIENTE.DELETED = 1 AND SN_CLIENTE.ESTADOSINC = 0 AND SN_CLIENTE.MODIFIED IS NOT NULL ";
		}

		/// <summary>
		/// Deleted-vendor counterpart of GetQueryClientesDeleted, read from SN_PROVEED.
		/// </summary>
		private string GetQueryProveedoresDeleted(string codigoEmpresa)
        {
			return "SELECT SN_PROVEED.PROVEED AS S50Code, '' AS S50Name, SN_PROVEED.ERPKEY AS S50GuidId, CAST(CASE WHEN COALESCE(SN_PROVEED.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction, SN_PROVEED.ERPKEY as ErpKey, '' as CompanyName, 'Vendor' as CompanyType, Cast(0 as Bit) as IsActive, COALESCE(SN_PROVEED.NETWORKID, '') AS NetworkId, EMPRESA.GUID_ID as ParentCompanyErpKey, COALESCE(SN_EMPRESA.NETWORKID,'') AS ParentCompanyNetworkId, '' DefaultCurrencyCode,  '' AS  PrimaryContactErpKey, COALESCE(SN_PROVEED.PRICONTID,'') AS  PrimaryContactNetworkId, '' as Adress1, '' as City, '' as StateRegion, '' as PostalCode, '' as Country, '' as PhoneNumber, '' as FaxNumber, SN_PROVEED.CREATED as Created, SN_PROVEED.MODIFIED as Modified, '' as TaxId, '' as EmailAdress, SN_PROVEED.PROVEED as ExternalReference " + Environment.NewLine +
				   "FROM " + SQLDatabase("GESTION", "SN_PROVEED") + " SN_PROVEED " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "EMPRESA") + " EMPRESA ON EMPRESA.CODIGO = SN_PROVEED.EMPRESA AND EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
				   "WHERE SN_PROVEED.DELETED = 1 AND SN_PROVEED.ESTADOSINC = 0 AND SN_PROVEED.MODIFIED IS NOT NULL ";
		}

		/// <summary>
		/// Builds one synthetic 'Invoicing' contact per customer with a non-NULL EMAIL_F. It uses
		/// the customer's GUID as ErpKey and CURRENT_TIMESTAMP for Created and Modified, and its
		/// deletion state follows SN_CLIENTE.
		/// </summary>
		private string GetQueryContactosFacturaCliente(string codigoEmpresa)
		{
			return "SELECT CLIENTES.CODIGO AS S50ParentCode, CLIENTES.GUID_ID AS S50ParentGuidId, CAST(0 as BIT) AS S50PREDET, 'Invoicing' as ContactType, CAST(CASE WHEN COALESCE(SN_CLIENTE.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction,CAST(CASE WHEN COALESCE(SN_CLIENTE.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS MatchAction,CLIENTES.GUID_ID as ErpKey,CLIENTES.GUID_ID as CompanyErpKey,CASE WHEN CLIENTES.FECHA_BAJ is null THEN Cast(1 as Bit) ELSE Cast(0 as Bit) END as IsActive, '' as NetworkId,COALESCE(SN_EMPRESA.NETWORKID,'') as CompanyNetworkId,'Contacto para envío de factura' as ContactName,'' as Title,CLIENTES.EMAIL_F as EmailAdress,'' as Phone,CURRENT_TIMESTAMP as Created,CURRENT_TIMESTAMP as Modified " + Environment.NewLine +
				   "FROM " + SQLDatabase("GESTION", "CLIENTES") + " CLIENTES " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_CLIENTE") + " SN_CLIENTE ON SN_CLIENTE.CLIENTE = CLIENTES.CODIGO AND SN_CLIENTE.EMPRESA = " + SQLString(codigoEmpresa) + "    AND CLIENTES.GUID_ID = SN_CLIENTE.ERPKEY " + Environment.NewLine +
					"WHERE CLIENTES.EMAIL_F IS NOT NULL ";
		}

		/// <summary>
		/// The INNER JOIN leaves out customers with no contacts. SN_CONTCLI is matched on company,
		/// customer code, customer GUID and contact GUID, and its DELETED flag sets both
		/// OnMatchAction and MatchAction to 0 or 2.
		/// </summary>
		private string GetQueryContactosCliente(string codigoEmpresa)
		{
			return "SELECT CLIENTES.CODIGO AS S50ParentCode, CLIENTES.GUID_ID AS S50ParentGuidId, CONTLF_CLI.PREDET AS S50PREDET, 'Customer' as ContactType, CAST(CASE WHEN COALESCE(SN_CONTCLI.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction,CAST(CASE WHEN COALESCE(SN_CONTCLI.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS MatchAction,COALESCE(CONTLF_CLI.GUID_ID,'') as ErpKey,CLIENTES.GUID_ID as CompanyErpKey,CASE WHEN CLIENTES.FECHA_BAJ is null THEN Cast(1 as Bit) ELSE Cast(0 as Bit) END as IsActive, COALESCE(SN_CONTCLI.NETWORKID,'') as NetworkId,COALESCE(SN_EMPRESA.NETWORKID,'') as CompanyNetworkId,CONTLF_CLI.PERSONA as ContactName,CONTLF_CLI.CARGO as Title,CONTLF_CLI.EMAIL as EmailAdress,CONTLF_CLI.TELEFONO as Phone,CONTLF_CLI.CREATED as Created,CONTLF_CLI.MODIFIED as Modified " + Environment.NewLine +
					   "FROM " + SQLDatabase("GESTION", "CLIENTES") + " CLIENTES " + Environment.NewLine +
					   "INNER JOIN " + SQLDatabase("GESTION", "CONTLF_CLI") + " CONTLF_CLI ON CONTLF_CLI.CLIENTE = CLIENTES.CODIGO " + Environment.NewLine +
					   "LEFT JOIN " + SQLDatabase("GESTION", "SN_CONTCLI") + " SN_CONTCLI ON CLIENTES.CODIGO = SN_CONTCLI.CLIENTE AND SN_CONTCLI.EMPRESA = " + SQLString(codigoEmpresa) + "    AND CLIENTES.GUID_ID = SN_CONTCLI.CLIERPKEY " + Environment.NewLine +
					   "   AND CONTLF_CLI.GUID_ID = SN_CONTCLI.ERPKEY " + Environment.NewLine +
					   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
					 "WHERE 1=1 ";
		}

		/// <summary>
		/// Vendor-contact counterpart of GetQueryContactosCliente; IsActive is always true.
		/// </summary>
		private string GetQueryContactosProveedor(string codigoEmpresa)
		{
			return "SELECT PROVEED.CODIGO AS S50ParentCode, PROVEED.GUID_ID AS S50ParentGuidId, CONTLF_PRO.PREDET AS S50PREDET, 'Vendor' as ContactType, CAST(CASE WHEN COALESCE(SN_CONTPRO.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction,CAST(CASE WHEN COALESCE(SN_CONTPRO.DELETED, 0) = 0 THEN 0 ELSE 2 END AS INT) AS MatchAction,COALESCE(CONTLF_PRO.GUID_ID,'') as ErpKey,PROVEED.GUID_ID as CompanyErpKey,Cast(1 as Bit) as IsActive,COALESCE(SN_CONTPRO.NETWORKID,'') as NetworkId,COALESCE(SN_EMPRESA.NETWORKID,'') as CompanyNetworkId,CONTLF_PRO.PERSONA as ContactName,CONTLF_PRO.CARGO as Title,CONTLF_PRO.EMAIL as EmailAdress,CONTLF_PRO.TELEFONO as Phone,CONTLF_PRO.CREATED as Created,CONTLF_PRO.MODIFIED as Modified " + Environment.NewLine +
					   "FROM " + SQLDatabase("GESTION", "PROVEED") + " PROVEED " + Environment.NewLine +
					   "INNER JOIN " + SQLDatabase("GESTION", "CONTLF_PRO") + " CONTLF_PRO ON CONTLF_PRO.PROVEEDOR = PROVEED.CODIGO " + Environment.NewLine +
					   "LEFT JOIN " + SQLDatabase("GESTION", "SN_CONTPRO") + " SN_CONTPRO ON PROVEED.CODIGO = SN_CONTPRO.PROVEED AND SN_CONTPRO.EMPRESA = " + SQLString(codigoEmpresa) + "    AND PROVEED.GUID_ID = SN_CONTPRO.PROERPKEY    AND CONTLF_PRO.GUID_ID = SN_CONTPRO.ERPKEY " + Environment.NewLine +
					   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
					 "WHERE 1=1 ";
		}

		/// <summary>
		/// Rebuilds deleted customer contacts from SN_CONTCLI alone. CompanyErpKey comes from
		/// SN_CONTCLI.GUID_ID, and OnMatchAction is 2 for every row because DELETED = 1 is
		/// required.
		/// </summary>
		private string GetQueryContactosClienteDeleted(string codigoEmpresa)
        {
			return "SELECT SN_CONTCLI.CLIENTE AS S50ParentCode, SN_CONTCLI.CLIERPKEY AS S50ParentGuidId, Cast(0 as Bit) AS S50PREDET, 'Customer' as ContactType, CAST(CASE WHEN SN_CONTCLI.DELETED = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction,CAST(CASE WHEN SN_CONTCLI.DELETED = 0 THEN 0 ELSE 2 END AS INT) AS MatchAction,SN_CONTCLI.ERPKEY as ErpKey,SN_CONTCLI.GUID_ID as CompanyErpKey,Cast(0 as Bit) as IsActive, SN_CONTCLI.NETWORKID as NetworkId,COALESCE(SN_EMPRESA.NETWORKID,'') as CompanyNetworkId,'' as ContactName,'' as Title,'' as EmailAdress,'' as Phone,SN_CONTCLI.CREATED as Created,SN_CONTCLI.MODIFIED as Modified " + Environment.NewLine +
				   "FROM " + SQLDatabase("GESTION", "SN_CONTCLI") + " SN_CONTCLI " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = SN_CONTCLI.EMPRESA AND SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
				 "WHERE 1=1 " + Environment.NewLine +
				 " AND SN_CONTCLI.MODIFIED IS NOT NULL AND SN_CONTCLI.DELETED = 1 AND SN_CONTCLI.ESTADOSINC = 0 ";
		}
		/// <summary>
		/// Deleted vendor contacts from SN_CONTPRO, shaped like GetQueryContactosClienteDeleted.
		/// </summary>
		private string GetQueryContactosProveedorDeleted(string codigoEmpresa)
		{
			return "SELECT SN_CONTPRO.PROVEED AS S50ParentCode, SN_CONTPRO.PROERPKEY AS S50ParentGuidId, Cast(0 as Bit) AS S50PREDET, 'Vendor' as ContactType, CAST(CASE WHEN SN_CONTPRO.DELETED = 0 THEN 0 ELSE 2 END AS INT) AS OnMatchAction,CAST(CASE WHEN SN_CONTPRO.DELETED = 0 THEN 0 ELSE 2 END AS INT) AS MatchAction,SN_CONTPRO.ERPKEY as ErpKey,SN_CONTPRO.GUID_ID as CompanyErpKey,Cast(0 as Bit) as IsActive, SN_CONTPRO.NETWORKID as NetworkId,COALESCE(SN_EMPRESA.NETWORKID,'') as CompanyNetworkId,'' as ContactName,'' as Title,'' as EmailAdress,'' as Phone,SN_CONTPRO.CREATED as Created,SN_CONTPRO.MODIFIED as Modified " + Environment.NewLine +
				   "FROM " + SQLDatabase("GESTION", "SN_CONTPRO") + " SN_CONTPRO " + Environment.NewLine +
				   "LEFT JOIN " + SQLDatabase("GESTION", "SN_EMPRESA") + " SN_EMPRESA ON SN_EMPRESA.CODIGO = " + SQLString(codigoEmpresa) + " AND SN_EMPRESA.SERVICIO = " + SQLString(TIPO_SERVICIO_SAGE_CONNECT.ToString()) + " " + Environment.NewLine +
				 "WHERE 1=1 " + Environment.NewLine +
				 " AND SN_CONTPRO.MODIFIED IS NOT NULL AND SN_CONTPRO.DELETED = 1 AND SN_CONTPRO.ESTADOSINC = 0 ";
		}
		/// <summary>
		/// Maps one row from any company-shaped query to a DTO. Text values are TrimEnd-ed, which
		/// removes padding from CHAR columns. The three network ids go through
		/// GenerateGuidFromString, so an empty id becomes null.
		/// </summary>
		private SincroCompanyDTO CrearRegistroSincroCompany(DataRow row)
		{
			return new SincroCompanyDTO
			{
				S50Code = Convert.ToString(row["S50Code"]).TrimEnd(),
				S50Name = Convert.ToString(row["S50Name"]).TrimEnd(),
				S50GuidId = Convert.ToString(row["S50GuidId"]).TrimEnd(),
				OnMatchAction = Convert.ToInt32(row["OnMatchAction"]),
				ErpKey = Convert.ToString(row["ErpKey"]).TrimEnd(),
				CompanyName = Convert.ToString(row["CompanyName"]).TrimEnd(),
				CompanyType = Convert.ToString(row["CompanyType"]).TrimEnd(),
				IsActive = Convert.ToBoolean(row["IsActive"]),
				NetworkId = GenerateGuidFromString(Convert.ToString(row["networkId"]).TrimEnd()),
				ParentCompanyErpKey = Convert.ToString(row["ParentCompanyErpKey"]).TrimEnd(),
				ParentCompanyNetworkId = GenerateGuidFromString(Convert.ToString(row["ParentCompanyNetworkId"]).TrimEnd()),
				DefaultCurrencyCode = Convert.ToString(row["DefaultCurrencyCode"]).TrimEnd(),
				PrimaryContactErpKey = Convert.ToString(row["PrimaryContactErpKey"]).TrimEnd(),
				PrimaryContactNetworkId = GenerateGuidFromString(Convert.ToString(row["PrimaryContactNetworkId"]).TrimEnd()),
				Address1 = Convert.ToString(row["Adress1"]).TrimEnd(),
				City = Convert.ToString(row["City"]).TrimEnd(),
				StateRegion = Convert.ToString(row["StateRegion"]).TrimEnd(),
				PostalCode = Convert.ToString(row["PostalCode"]).TrimEnd(),
				Country = Convert.ToString(row["Country"]).TrimEnd(),
				PhoneNumber = Convert.ToString(row["PhoneNumber"]).TrimEnd(),
				FaxNumber = Convert.ToString(row["FaxNumber"]).TrimEnd(),
				Created = Convert.ToDateTime(row["Created"]),
				Modified = Convert.ToDateTime(row["Modified"]),
				TaxId = Convert.ToString(row["TaxId"]).TrimEnd(),
				EmailAddress = Convert.ToString(row["EmailAdress"]).TrimEnd(),
				ExternalReference = Convert.ToString(row["ExternalReference"]).TrimEnd()
			};
		}

		/// <summary>
		/// Null, empty or blank text gives null. Any other text must parse as a GUID, or the Guid
		/// constructor throws FormatException and the whole read fails.
		/// </summary>
		private Guid? GenerateGuidFromString(string valor)
		{
			Guid? guid = null;

			if(!String.IsNullOrWhiteSpace(valor))
			{
				guid = new Guid(valor);
			}

			return guid;
		}

		/// <summary>
		/// NetworkId in the deleted-contact queries is not wrapped in COALESCE. A NULL there
		/// converts to an empty string and then to a null Guid.
		/// </summary>
		private SincroContactDTO CrearRegistroSincroContact(DataRow row)
		{
			return new SincroContactDTO
			{
				S50ParentCode = Convert.ToString(row["S50ParentCode"]).TrimEnd(),
				S50ParentGuidId = Convert.ToString(row["S50ParentGuidId"]).TrimEnd(),
				S50Predet = Convert.ToBoolean(row["S50PREDET"]),
				ContactType = Convert.ToString(row["ContactType"]).TrimEnd(),
				OnMatchAction = Convert.ToInt32(row["OnMatchAction"]),
				MatchAction = Convert.ToInt32(row["MatchAction"]),
				ErpKey = Convert.ToString(row["ErpKey"]).TrimEnd(),
				CompanyErpKey = Convert.ToString(row["CompanyErpKey"]).TrimEnd(),
				IsActive = Convert.ToBoolean(row["IsActive"]),
				NetworkId = GenerateGuidFromString(Convert.ToString(row["NetworkId"]).TrimEnd()),
				CompanyNetworkId = GenerateGuidFromString(Convert.ToString(row["CompanyNetworkId"]).TrimEnd()),
				ContactName = Convert.ToString(row["ContactName"]).TrimEnd(),
				Title = Convert.ToString(row["Title"]).TrimEnd(),
				EmailAddress = Convert.ToString(row["EmailAdress"]).TrimEnd(),
				Phone = Convert.ToString(row["Phone"]).TrimEnd(),
				Created = Convert.ToDateTime(row["Created"]),
				Modified = Convert.ToDateTime(row["Modified"])
			};
		}

		#region IDisposable
		/// <summary>
		/// Only sets disposedValue; no resources are released here.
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
			// No cambie este código. Coloque el código de limpieza en el método 'Dispose(bool disposing)'
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
		#endregion IDisposable

	}
}
