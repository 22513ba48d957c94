/*
 * Builds and runs the SQL for the customer-invoice listing, reading delivery-note headers and
 * lines that carry an invoice number. The filters in _Filtros, the VAT-included flag and the
 * exercise list decide the SQL. The lImpresion option switches between one summed row per invoice
 * and date, and one row per invoice line for printing. The query runs against the selected
 * exercises when any are given, otherwise against the current database, and the filled table is
 * returned.
 */
using System;
using System.Data;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Clase auxiliar para los listados de cabeceras de facturas de cliente
    /// </summary>
    public class FacturasClienteAgrupado : Clases.Listados
	{
#region Métodos Públicos

		/// <summary>
		/// Función principal de los listados de facturas de cliente
		/// </summary>
		/// <returns></returns>
		public override DataTable _DataTable()
		{
			DataTable Data_Aux = new DataTable();
			string Sql_Where = string.Empty;
			string Sql_Where_Fac_Dif = string.Empty;

			object Result = null;

			// By default a line is kept when it has a VAT type, or when it has none and its amount
			// is zero.
			Sql_Where_Fac_Dif = " And ( (d.tipo_iva <> '') OR (d.tipo_iva='' AND d.importe=0) ) ";

			_Filtros.TryGetValue("ComentariosUnico", out Result);

			// The ComentariosUnico filter changes this only when present and false: then every
			// line with an empty VAT type is dropped, whatever its amount.
			if (Result != null)
			{
				if (!Convert.ToBoolean(Result))
					Sql_Where_Fac_Dif = " And d.tipo_iva <> " + DB.SQLString(string.Empty, 2);
			}

			Result = null;

			string importeCol = string.Empty;
			string precioDivCol = string.Empty;
			string importeDivCol = string.Empty;

			// With VAT included, the VAT-inclusive amount columns are used instead of the net
			// ones, e.g. importeCol becomes D.IMPORTEIVA rather than D.IMPORTE.
			if (_AplicarIVAIncluido)
			{
				importeCol = "D.IMPORTEIVA";
				precioDivCol = "D.PREDIVIVA";
				importeDivCol = "D.IMPDIVIVA";
			}
			else
			{
				importeCol = "D.IMPORTE";
				precioDivCol = "D.PRECIODIV";
				importeDivCol = "D.IMPORTEDIV";

			}

			// Grouped mode wraps every non-key column in MIN or SUM so one row comes out per
			// invoice number and invoice date; the global variable wl_torbetro picks which
			// customer code is shown.
			if (!_Opcion_Logico("lImpresion", false))
			{
				Sql_Where = "SELECT c.factura as documento, MIN(c.fecha_fac) as fecha, " +
							(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? " MIN(cli.clienteerp) " : " MIN(cli.codigo) ") +
							" as cliente, " +
							DB.SQLNvl("MIN(con.nombre)", "MIN(cli.nombre)") + " as nomcontado, " +
							"MIN(c.obra) as obra, " +
							"SUM(" + importeCol + ") as importe, " +
							"SUM(" + importeDivCol + ") as " + "divisa_importe, " +
							"CASE MIN(m.simbolo) when '' then MIN(m.ABREV) else MIN(m.simbolo) end AS divisa " +
							"FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c INNER JOIN " +
							DB.SQLDatabase("GESTION", "D_ALBVEN") + " d On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra INNER JOIN " +
							DB.SQLDatabase("GESTION", "CLIENTES") + " AS cli ON cli.codigo = c.cliente " +
							"LEFT JOIN " + DB.SQLDatabase("GESTION", "CONTADO") + " con " +
							"ON c.Empresa=con.Empresa AND c.Numero=con.Numero AND c.Letra=con.Letra AND con.Tipo=1 " +
							"LEFT JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " ct On c.Empresa=ct.Empresa And c.Numero=ct.Numero And c.Letra=ct.Letra And ct.ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")) +
							" LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo " +
							"WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " AND c.factura != '' ";

				Sql_Where += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And) + " ";
				Sql_Where += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
				// The line condition is written out here, so the grouped totals do not follow the
				// ComentariosUnico setting.
				Sql_Where += "And ( (d.tipo_iva <> '') OR (d.tipo_iva='' AND d.importe=0) ) ";
				Sql_Where += "GROUP BY c.factura, c.fecha_fac ";
				Sql_Where += " ORDER BY c.factura, c.fecha_fac";
			}
			else //Para impresión
			{
				// Print mode returns every line column (d.*) beside the header data and applies
				// the line condition chosen above.
				Sql_Where = "SELECT c.factura as documento, c.fecha_fac as fecha, d.*, ";
				Sql_Where += (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? " cli.clienteerp " : " cli.codigo ") + " as clie, ";
				Sql_Where += DB.SQLNvl("con.nombre", "cli.nombre") + " as nomcontado, " +
							"c.obra as obra, ";
				Sql_Where += Divisa._ObtenerSqlDivisa("m", "divisa") + ", " +
							importeDivCol + " as divisa_importe, " +
							precioDivCol + " as divisa_precio ";
				Sql_Where += "FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c ";
				Sql_Where += " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra ";
				Sql_Where += " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " AS cli ON cli.codigo = c.cliente ";
				Sql_Where += " LEFT JOIN " + DB.SQLDatabase("GESTION", "CONTADO") + " con ON c.Empresa=con.Empresa AND c.Numero=con.Numero AND c.Letra=con.Letra AND con.Tipo=1 ";
				// The TPV header join is limited to the exercise held in the global wc_any.
				Sql_Where += " LEFT JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " ct On c.Empresa=ct.Empresa And c.Numero=ct.Numero And c.Letra=ct.Letra And ct.ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"));
				Sql_Where += " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo ";
				Sql_Where += " WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " " + " AND c.factura != '' ";
				Sql_Where += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And) + " ";
				Sql_Where += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
				Sql_Where += Sql_Where_Fac_Dif + " ";
				Sql_Where += " ORDER BY c.factura, c.fecha_fac, d.linia";
			}

			// With exercises selected, the same SQL runs across them through SQLExecEjer;
			// otherwise it runs once through SQLExec, and both fill Data_Aux.
			if (_Ejercicios != null && _Ejercicios.Length > 0)
				DB.SQLExecEjer(Sql_Where, ref Data_Aux, _Ejercicios);
			else
				DB.SQLExec(Sql_Where, ref Data_Aux);

			return Data_Aux;
		}
#endregion
	}
}
