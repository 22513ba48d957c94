/*
 * Builds SQL text and reads rows for the VERI*FACTU / NO VERI*FACTU submission registers and for
 * partial-amount corrective invoices and tickets. ColumnasDatosRegFactu assembles a select list
 * from the cadena* helpers, each of which turns a numeric code column into a readable label with a
 * CASE expression. Several labels depend on FunctionsFactuCert._EsEmpresaDemo(""), so the same
 * code reads 'Pruebas' in a demo company and 'Enviado' or 'Aceptada' otherwise. The reader methods
 * run parameterised queries through SQLExecParams and map each DataRow to a DTO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.functions;

namespace gardenix.factucert.DataAccess.Clases
{
	/// <summary>
	/// Clase que gestiona la información de VERI*FACTU y NO-VERI*FACTU.
	/// </summary>
	public partial class CertificationDA : BaseDA, ICertificationDA
	{
		/// <summary>
		/// Returns only a column list, so the caller's FROM clause must supply the aliases ev, m
		/// and p, and also fc unless autofatura is true. indicePestanaActiva is written into the
		/// SQL as a quoted literal, so every row carries it as sistemafacturacion.
		/// </summary>
		private string ColumnasDatosRegFactu(int indicePestanaActiva, bool autofatura = false)
		{
			// Any ev.sistema other than 2 is labelled 'NO VERI*FACTU'.
			var cSql = SQLTrue() + " as sel, ev.empresa, ev.sistema as idsistema, " + Environment.NewLine +
			"                            (case when (ev.sistema=2) then ('VERI*FACTU') else ('NO VERI*FACTU') end) as sistema, " + Environment.NewLine +
			"                            ev.estado as idestado, ";
			// Self-invoices only tell pending (0) apart from everything else. They skip
			// cadenaEstado and never reference the fc alias.
			if (autofatura)
			{
				// The quotes are part of the value because it is pasted straight into the SQL as a
				// string literal.
				var cEstEnviado = FunctionsFactuCert._EsEmpresaDemo("") ?  "'Pruebas'" : "'Enviado'";
				cSql += "(case when(ev.estado= 0) then('Pendiente') else (" + cEstEnviado + ") end) as estado, ";
			}
			else
			{
				cSql += cadenaEstado("ev.estado","fc.ESTADO") + " as estado, ";
			}
			// hora takes the first 8 characters of the time as text and appends the time zone. For
			// example, 10:15:30.0000000 becomes '10:15:30 ' followed by ev.husohora. montexto
			// prefers the currency symbol over its abbreviation: nombre 'Euro' with simbolo '€'
			// gives 'Euro (€)'. With neither set, it is the bare trimmed name. A missing provider
			// row yields 50 spaces instead of NULL.
			cSql += "ev.estadoadm as idestadoadm, " + Environment.NewLine +
			"                            " + cadenaEstadoAdm("ev.estadoadm") + " as estadoadm, " + Environment.NewLine +
			"                            ev.incidencia, " + Environment.NewLine +
			"                            ev.tiporeg as idtiporeg, " + Environment.NewLine +
			"                            " + cadenaTipoReg("ev.tiporeg") + " as tiporeg," + Environment.NewLine +
			"                            ev.numero, ev.letra, ev.numero as letranumero, ev.siiframod as numfraexp, ev.terminal, " + Environment.NewLine +
			"                            ev.fechareg as fechahora,                            " + Environment.NewLine +
			"                            cast(ev.fechareg as date) as fecha, " + Environment.NewLine +
			"                            substring(cast(cast(ev.fechareg as time) as varchar),1,8)+' '+ev.husohora as hora, " + Environment.NewLine +
			"                            ev.codigo_cli as cliente, ev.nombre_cli as nombre," + Environment.NewLine +
			"                            ev.totaldoc, ev.divisa, ev.totaldiv, ev.xml_ce as xmlenvio, ev.xmlresp, ev.csv, ev.tipoenvio, ev.guid_emp, ev.husohora, " + Environment.NewLine +
			"                            rtrim(ltrim(m.nombre)) + (case when m.simbolo <> '' then ' (' + rtrim(ltrim(m.simbolo)) + ')' else " + Environment.NewLine +
			"                            (case when m.abrev <> '' then ' (' + rtrim(ltrim(m.abrev)) + ')' else '' end) end) as montexto, '" + indicePestanaActiva + "' as sistemafacturacion," + Environment.NewLine +
			"                            ev.guid_id as ev_guid_id, ev.proveedor, coalesce(p.nombre, space(50)) as nombreproveedor ";
			return cSql;

		}

		/// <summary>
		/// Método privado que contiene el código SQL del campo Estado.
		/// </summary>
		/// <param name="estadoEnv">Campo estado de la tabla de envíos.</param>
		/// <param name="estadoFC">Campo estado de la tabla de facturas de clientes.</param>
		/// <returns></returns>
		private string cadenaEstado(string estadoEnv, string estadoFC)
		{
			// The demo check runs each time the fragment is built, so the label reflects the
			// company at that moment.
			string tcPruebas = FunctionsFactuCert._EsEmpresaDemo("") ?  "'Pruebas'" : "'Enviado'";

			// The WHEN branches are tested in order. A state of 2 becomes 'Imposible enviar sin
			// XML' only when the invoice state is 6. A state of 2 with any other invoice state
			// falls through to the Enviado/Pruebas label.
			return "(case when (" + estadoEnv + " = 0) then('Pendiente') when (" + estadoEnv + " = 2 and " + estadoFC + " = 6) then ('Imposible enviar sin XML') when (" + estadoEnv + " = 3) then ('Anulada sin XML') else (" + tcPruebas + ") end ) ";
		}

		/// <summary>
		/// Método privado que contiene el código SQL del campo EstadoAdm.
		/// </summary>
		/// <param name="tcCampo"></param>
		/// <returns></returns>
		private string cadenaEstadoAdm(string tcCampo)
		{
			string cSql = string.Empty;

            // This text is pasted inside the quotes on the CASE line, so it has no quotes of its
            // own, unlike the labels in cadenaEstado.
            string tcPruebas = FunctionsFactuCert._EsEmpresaDemo("") ? "Pruebas no enviado" : "Aceptada";

            // Codes 0 to 4 map to fixed labels, except 1, which depends on the demo check. Any
            // other value, including NULL, yields 'No contemplado'.
            cSql += "(case when (" + tcCampo + "=0) then ('Pendiente') when (" + tcCampo + "=1) then ('" + tcPruebas + "') when (" + tcCampo + "=2) then ('Aceptada con errores') when (" + tcCampo + "=3) then ('Rechazada') when (" + tcCampo + "=4) then ('Anulada') else ('No contemplado') end ) ";

			return cSql;
		}

		/// <summary>
		/// Método privado que contiene el código SQL del campo TipoReg.
		/// </summary>
		/// <param name="tcCampo"></param>
		/// <returns></returns>
		private string cadenaTipoReg(string tcCampo)
		{
			string cSql = string.Empty;

			// Codes 0 to 3 are invoice variants, 4 to 7 the matching ticket variants, and 8 is a
			// self-invoice. Any other value, including NULL, shows 'No contemplado'.
			cSql += "(case when (" + tcCampo + "= 0) then ('Factura') when (" + tcCampo + "= 1) then ('Factura modificada') when (" + tcCampo + "= 2) then ('Factura anulada') when (" + tcCampo + "= 3) then ('Factura anulada modificada') when (" + tcCampo + "= 4) then ('Ticket') when (" + tcCampo + "= 5) then ('Ticket modificado') when (" + tcCampo + "= 6) then ('Ticket anulado') when (" + tcCampo + "= 7) then ('Ticket anulado modificado') when (" + tcCampo + "= 8) then ('Autofactura') else ('No contemplado') end) ";

			return cSql;
		}

		/// <summary>
		/// Devuelve la modalidad de autorización del borrador.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal string ObtenerModAutorizDelBorrador(string empresa, string ejercici, string borrador)
		{
			List<IQueryParams> qParams = new List<IQueryParams>
			{
				new QueryParams("@empresa", empresa, SqlDbType.Char),
				new QueryParams("@ejercicio", ejercici, SqlDbType.Char),
				new QueryParams("@borrador", borrador, SqlDbType.Char)
			};

			System.Data.DataTable dt = new DataTable();

			string cModAutoriz = string.Empty;

			// The table is read from the add-on's database through SQLDatabase, and the values are
			// passed as Char parameters rather than concatenated.
			string cSql = "SELECT MODAUTORIZ FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + " " + Environment.NewLine +
			              "WHERE EMPRESA=@empresa AND EJERCICIO=@ejercicio AND BORRADOR=@borrador";


			// A failed query or an empty result leaves the empty string as the return value. If
			// several rows match, only the first one is used.
			if (SQLExecParams(cSql, ref dt, qParams) && dt != null && dt.Rows.Count > 0)
			{
				// A NULL in MODAUTORIZ becomes an empty string through Convert.ToString.
				cModAutoriz = Convert.ToString(dt.Rows[0]["MODAUTORIZ"]);
			}

			FUNCTIONS._DisposeDatatable(dt);
			return cModAutoriz;
		}
		
		/// <summary>
		/// Cosntructor
		/// </summary>
		public CertificationDA() : base()
		{
		}
		#region Lectura facturas rectificativas

		/// <summary>
		/// Método que devuelve un listado de las facturas rectificads por una rectificativa de importes parciales
		/// </summary>
		/// <param name="empresa">Código de la empresa</param>
		/// <param name="factura">Código de la factura rectificativa de importes parciales</param>

		public IEnumerable<DetalleFacturaRectificativaDTO> ObtenerLineasFactRectificadas(string empresa, string factura)
		{
			// As an iterator, this method runs nothing until enumeration starts. The query then
			// runs again on every new enumeration of the returned sequence.
			var dt = new DataTable();

			List<IQueryParams> qParams = new List<IQueryParams>
			{
				new QueryParams("@empresa", empresa, SqlDbType.Char),
				new QueryParams("@factura", factura, SqlDbType.Char)
			};

			// These lines come from the GESTION database, whereas ticket lines come from the
			// add-on's database.
			string cSql = "SELECT EMPRESA, FACTURA, LINEA, FACTU_RECT, FECHA, BASE_IVA, IVA, RECARGO, EJERCICIO, FECHA_OP, ULTFACT " + Environment.NewLine +
			              "FROM " + SQLDatabase("GESTION", "D_FACTURECT") +
			              " WHERE EMPRESA = @empresa AND FACTURA = @factura ";

			// A failed query and a query that finds no lines both produce an empty sequence, not
			// null.
			if (!SQLExecParams(cSql, ref dt, qParams) || dt.Rows.Count == 0)
				yield break;

			foreach (DataRow row in dt.Rows)
			{
				// Codes are trimmed only at the end, but FACTU_RECT is trimmed on both sides. A
				// NULL in LINEA, FECHA, a numeric column, FECHA_OP or ULTFACT makes Convert throw
				// while the caller is enumerating.
				yield return new DetalleFacturaRectificativaDTO
				{
					Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd(),
					Factura = Convert.ToString(row["FACTURA"]).TrimEnd(),
					Linea = Convert.ToInt32(row["LINEA"]),
					Factu_rect = Convert.ToString(row["FACTU_RECT"]).Trim(),
					Fecha = Convert.ToDateTime(row["FECHA"]),
					Base_iva = Convert.ToDecimal(row["BASE_IVA"]),
					Iva = Convert.ToDecimal(row["IVA"]),
					Recargo = Convert.ToDecimal(row["RECARGO"]),
					Ejercicio = Convert.ToString(row["EJERCICIO"]).TrimEnd(),
					Fecha_op = Convert.ToDateTime(row["FECHA_OP"]),
					Ultfact = Convert.ToBoolean(row["ULTFACT"])
				};
			}


		}

		/// <summary>
		/// Método que devuelve un listado de los tickets rectificados por un ticket rectificativo de importes parciales
		/// </summary>
		/// <param name="ejercicio">Ejercicio del ticket rectificativo</param>
		/// <param name="empresa">Código de la empresa</param>
		/// <param name="ticket">Código del ticket rectificativo de importes parciales</param>
		/// <param name="letra">Letra del ticket rectificativo</param>

		public IEnumerable<DetalleTicketRectificativoDTO> ObtenerLineasTicketRectificados(string ejercicio, string empresa,
			string ticket, string letra)
		{
			// The query is deferred in the same way as in ObtenerLineasFactRectificadas and runs
			// on each enumeration.
			DataTable dt = new DataTable();

			List<IQueryParams> qParams = new List<IQueryParams>
			{
				new QueryParams("@ejercicio", ejercicio, SqlDbType.Char),
				new QueryParams("@empresa", empresa, SqlDbType.Char),
				new QueryParams("@ticket", ticket, SqlDbType.Char),
				new QueryParams("@letra", letra, SqlDbType.Char)
			};

			// All four key parts (year, company, ticket and letter) must match. A ticket with the
			// same number under another letter or year is not returned.
			string cSql = "SELECT EMPRESA, TICKET, LINEA, TICKET_RECT, FECHA, BASE_IVA, IVA, RECARGO, EJERCICIO, LETRA, LETRA_RECT, EJER_RECT " +
			              Environment.NewLine +
			              "FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "D_TICKERECT") +
			              " WHERE EJERCICIO = @ejercicio AND EMPRESA = @empresa" +
			              " AND TICKET = @ticket AND LETRA = @letra ";

			// A failed query and an empty result both produce an empty sequence.
			if (!SQLExecParams(cSql, ref dt, qParams) || dt.Rows.Count == 0)
				yield break;

			foreach (DataRow row in dt.Rows)
			{
				// TICKET_RECT is trimmed on both sides and the other text fields only at the end.
				// NULL text columns become empty strings, while a NULL LINEA, FECHA or amount
				// column throws during enumeration.
				yield return new DetalleTicketRectificativoDTO()
				{
					Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd(),
					Ticket = Convert.ToString(row["TICKET"]).TrimEnd(),
					Linea = Convert.ToInt32(row["LINEA"]),
					Ticket_rect = Convert.ToString(row["TICKET_RECT"]).Trim(),
					Fecha = Convert.ToDateTime(row["FECHA"]),
					Base_iva = Convert.ToDecimal(row["BASE_IVA"]),
					Iva = Convert.ToDecimal(row["IVA"]),
					Recargo = Convert.ToDecimal(row["RECARGO"]),
					Ejercicio = Convert.ToString(row["EJERCICIO"]).TrimEnd(),
					Letra = Convert.ToString(row["LETRA"]).TrimEnd(),
					Letra_rect = Convert.ToString(row["LETRA_RECT"]).TrimEnd(),
					Ejer_rect = Convert.ToString(row["EJER_RECT"]).TrimEnd()
				};
			}
		}


		#endregion
	}
}
