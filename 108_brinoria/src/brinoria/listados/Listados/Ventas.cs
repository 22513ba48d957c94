/*
 * Builds a sales listing with one row per sales document, showing its totals, its payments and,
 * for documents not yet invoiced, the amount still owed. It first builds SQL filter fragments from
 * _Filtros and _Opciones. _FiltroArqueo runs before anything else, because it decides whether the
 * date-range filter is added at all. Three queries follow: document totals, ticket payments per
 * document, and payments booked against orders. The order payments are added into the ticket
 * payments, and the totals are then left-joined with those payments to compute each outstanding
 * amount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using MSGlobal = brinoria.global.EW_GLOBAL;
using brinoria.listados.Clases;
namespace brinoria.listados.Listados
{
	public class Ventas : Clases.Listados
	{
		/// <summary>
		/// Only the value 0 changes the filter in _FiltroArqueo; any other value, including the
		/// default -1, leaves the normal date filter in place.
		/// </summary>
		public int _nArqueo = -1;
		/// <summary>
		/// When it has any entry, this dictionary is passed to _Filtro_String in place of _Filtros
		/// to filter Tc.arqueo, and that replaces the date filter.
		/// </summary>
		public Dictionary<string, object> _nArqueos = new Dictionary<string, object>();
		/// <summary>
		/// Copied into _Opciones when that key is missing: 1 keeps only parked documents, 0 keeps
		/// unparked documents with no invoice number, and any other value (such as the default 2)
		/// adds no parked filter.
		/// </summary>
		public int _nAcreditoAparcados = 2;
		/// <summary>
		/// Either this flag or _AplicarIVAIncluido switches the amount and filter columns to their
		/// VAT-inclusive versions.
		/// </summary>
		public bool _lIvaIncluido;

		public override DataTable _DataTable()
		{
			DataTable rsResultado = new DataTable();
			DataTable rsPedidos = new DataTable();
			DataTable rsEntregas = new DataTable();
			//
			string lcSQL = string.Empty;
			string lcFiltro = string.Empty;
			string lcFiltroUtilizado = string.Empty;
			string lcFiltroTipoDocumento = string.Empty;
			//
			List<int> laFiltroTipoDocumento = new List<int>();
			//

			string lcRegistroMedicoObligatorio = string.Empty;
			int lnAcreditoAparcados = 0;
			// The year is passed as an SQL literal so it can be compared with Tc.ejercicio; the
			// coalesce in the WHERE clause counts rows with a null year as belonging to this year.
			string lcWcAny = DB.SQLString(MSGlobal._GetVariable("wc_any"));
			//
			string lcImporte = (_AplicarIVAIncluido || _lIvaIncluido) ? "importeiva" : "importe";
			string lcImporteExtranjero = (_AplicarIVAIncluido || _lIvaIncluido) ? "impdiviva" : "importediv";
			//
			if (!_FiltroArqueo(ref lcFiltro))
			{
				lcFiltro += _Filtro_Fecha(
						_Filtros,
						_Tipo_Filtro_Fecha.Fecha,
						"Gc",
						"fecha",
						_Operador_Condicional.And);
			}
			// Each call appends an AND condition built from the matching entry in _Filtros; the
			// alias (Gc, Ar, Tc, Gd) chooses which joined table the column is read from.
			lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Vendedor,
						"Gc",
						"vendedor",
						_Operador_Condicional.And);
			lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Familia,
						"Ar",
						"familia",
						_Operador_Condicional.And,
						true);
			lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Subfamilia,
						"Ar",
						"subfamilia",
						_Operador_Condicional.And,
						true);
			lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Marca,
						"Ar",
						"marca",
						_Operador_Condicional.And,
						true);

			lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Operario,
						"Gc",
						"operario",
						_Operador_Condicional.And);

			lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Caja,
						"Tc",
						"caja",
						_Operador_Condicional.And);

			lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Cliente,
						"Gc",
						"cliente",
						_Operador_Condicional.And);

			lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Letra,
						"Tc",
						"letra",
						_Operador_Condicional.And);

			// The customer-delegation and currency conditions use the Cl and Gc aliases, so they
			// need the joins that both main queries declare.
			lcFiltro += _Filtro_Cliente_Delegacion("Cl");
			lcFiltro += _DivisaConfig.ObtenerFiltroDivisa("divisa", "Gc");

			// The document-type, parked-status, article and non-zero filters, and the snapshot in
			// lcFiltroUtilizado, are built only inside this block.
			if (_Opciones != null)
			{
				if (!_Opciones.ContainsKey("nAcreditoAparcados"))
					_Opciones.Add("nAcreditoAparcados", _nAcreditoAparcados);
				if (_Opciones.ContainsKey("lTicket") && _Opcion_Logico("lTicket"))
				{
					laFiltroTipoDocumento.Add(1);
				}
				if (_Opciones.ContainsKey("lAlbaran") && _Opcion_Logico("lAlbaran"))
				{
					laFiltroTipoDocumento.Add(2);
				}
				if (_Opciones.ContainsKey("lFactura") && _Opcion_Logico("lFactura"))
				{
					laFiltroTipoDocumento.Add(3);
				}
				// For example, with lTicket and lFactura set, the loop builds two "Tc.tipo_doc =
				// ... OR " terms. The Substring call then drops the trailing four-character " OR "
				// before the terms are wrapped in AND (...). With no type selected, the string
				// stays empty and no type filter is applied.
				foreach (int liTipo in laFiltroTipoDocumento)
				{
					lcFiltroTipoDocumento += "Tc.tipo_doc = " + DB.SQLString(liTipo) + " OR ";
				}
				if (!string.IsNullOrWhiteSpace(lcFiltroTipoDocumento))
				{
					lcFiltroTipoDocumento = " AND (" + lcFiltroTipoDocumento.Substring(0, lcFiltroTipoDocumento.Length - 4) + ") ";
				}

				lnAcreditoAparcados = _Opcion_Entero("nAcreditoAparcados");
				if (lnAcreditoAparcados == 1)
				{
					lcFiltro += " AND Tc.aparcado = 1 ";
				}
				else
				{
					if (lnAcreditoAparcados == 0)
					{
						lcFiltro += " AND Tc.aparcado = 0 AND Gc.factura = '' ";
					}
				}

				// This copy is taken before the article and non-zero-amount conditions are added,
				// so the payment query is filtered by document and not by line content.
				lcFiltroUtilizado = lcFiltro;

				lcFiltro += _Filtro_String(
						_Filtros,
						_Tipo_Filtro_String.Articulo,
						"Gd",
						"articulo",
						_Operador_Condicional.And);

				// Skips detail lines whose amount in the chosen column (with or without VAT) is
				// zero.
				if (_Opciones.ContainsKey("lNoImporteCero") && _Opcion_Logico("lNoImporteCero"))
					lcFiltro += " AND Gd." + lcImporte + " != 0";

			}
			// With the wl_torbetro setting on, the customer code shown is the ERP code instead of the
			// local customer code.
			string lcCliente = System.Convert.ToBoolean(MSGlobal._GetVariable("wl_torbetro")) ? "cl.clienteerp" : "cl.codigo ";
			// Groups by date, company, number, series and currency, giving one row per document.
			// Each amount is the sum of its lines minus the early-payment discount percentage
			// Gc.Pronto, rounded to two decimals. For example, lines totalling 100 with Pronto 2
			// give 100 - 2 = 98. Blank cash registers and operators show as placeholder text. The
			// customer name is taken from the cash-customer record (Tipo 1) first, then from the
			// ticket, then from the customer master.
			lcSQL = "SELECT "
					+ " Max(Tc.empresa) as empresa, "
					+ " Max(Tc.numero) as documento, "
					+ " Max(Tc.letra) as serie, "
					+ " Max(Gc.fecha) as fecha, "
			+ Divisa._ObtenerSqlDivisa("m", "divisa") + ", "
			+ " Max(Gc.factura) as factura, "
					+ " coalesce(Max(NULLIF(Tc.caja,'')),'SIN CAJA') as caja, "
					+ " coalesce(Max(NULLIF(Cj.Nombre,'')),'SIN CAJA') as nombrecaja, "
					+ " coalesce(Max(NULLIF(Gc.operario,'')),'SIN OPERARIO') as operario, "
					+ " coalesce(Max(NULLIF(Toperario.nombre,'')),'SIN OPERARIO') as nombreoperario, "
					+ " Max(Gc.vendedor) as vendedor, "
					+ " Max(Vd.nombre) as nombrevendedor, "
					+ " Max(" + DB.SQLNvl(lcCliente, "''") + ") as cliente, "
			+ " coalesce(Max(con.nombre), coalesce(Max(NULLIF(Tc.nomcli,'')),Max(Cl.Nombre))) as nombrecliente, "
					+ DB.SQLRound("Sum(Gd." + lcImporte + ")-Sum(Gd." + lcImporte + "*(Gc.Pronto/100))", 2) + " as importe, "
					+ DB.SQLRound("Sum(Gd." + lcImporteExtranjero + ")-Sum(Gd." + lcImporteExtranjero + "*(Gc.Pronto/100))", 2) + " as divisa_importe, "
					+ DB.SQLRound("Sum(Gd.importeiva) - Sum(Gd.Importeiva*(Gc.Pronto/100))", 2) + "  as importeiva, "
					+ DB.SQLRound("Sum(Gd.impdiviva) - Sum(Gd.impdiviva*(Gc.Pronto/100))", 2) + "  as divisa_importeiva, "
					+ DB.SQLRound("Sum(Gd.importe)- Sum(Gd.Importe*(Gc.Pronto/100))", 2) + "  as importesiniva, "
					+ DB.SQLRound("Sum(Gd.importediv)- Sum(Gd.Importediv*(Gc.Pronto/100))", 2) + "  as divisa_importesiniva "
					+ " FROM " + DB.SQLDatabase("TPV", "c_albven") + " Tc "
					+ " INNER JOIN " + DB.SQLDatabase("gestion", "c_albven") + " Gc ON (Tc.empresa=Gc.empresa AND Tc.numero=Gc.numero AND Tc.letra=Gc.letra)"
					+ " INNER JOIN " + DB.SQLDatabase("gestion", "d_albven") + " Gd ON (Tc.empresa=Gd.empresa AND Tc.numero=Gd.numero AND Tc.letra=Gd.letra)"
			+ " LEFT JOIN " + DB.SQLDatabase("comunes", "operario") + " Toperario ON Gc.operario = Toperario.codigo "
					+ " LEFT JOIN " + DB.SQLDatabase("tpv", "cajas") + " Cj ON Tc.caja = Cj.codigo "
					+ " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " Vd ON Gc.vendedor = Vd.codigo "
					+ " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " Ar ON Gd.ARTICULO=Ar.CODIGO "
					+ " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " Cl ON Gc.CLIENTE=Cl.CODIGO "
					+ " LEFT JOIN " + DB.SQLDatabase("gestion", "contado") + " con ON Gc.empresa=con.empresa AND Gc.Numero=con.Numero AND Gc.Letra=con.Letra AND con.Tipo=1 "
			+ " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " m ON m.codigo = Gc.divisa "
					+ " WHERE " + MSGlobal._Consolida("Tc.Empresa") + " AND coalesce(Tc.ejercicio," + lcWcAny + ") = " + lcWcAny + lcFiltro + lcFiltroTipoDocumento + lcRegistroMedicoObligatorio
					+ " GROUP BY Gc.Fecha, Tc.EMPRESA, Tc.NUMERO, Tc.LETRA," + Divisa._ObtenerSqlDivisa("m", "") + " ORDER BY GC.fecha, Tc.EMPRESA, Tc.NUMERO, Tc.LETRA ";
			// When fiscal years are given, the query runs against that year set instead of the
			// default one.
			if (_Ejercicios != null && _Ejercicios.Length > 0)
			{
				DB.SQLExecEjer(lcSQL, ref rsResultado, _Ejercicios);
			}
			else
			{
				DB.SQLExec(lcSQL, ref rsResultado, 0);
			}
			// This query is grouped by Gd.LINIA as well, so it yields one row per line, each
			// holding the same document-level values. When line numbers are unique within a
			// document, DISTINCT folds those rows back into one. The ticket-type condition sits in
			// the ON clause, so a document with no ticket rows of types 1, 2 or 10 still appears,
			// with entrega 0. Otherwise entrega is the amount tendered minus the change returned.
			lcSQL = "SELECT DISTINCT "
					+ " Max(Tc.empresa) as empresa, "
					+ " Max(Gc.pedido) as pedido, "
					+ " Max(Tc.numero) as documento, "
					+ " Max(Tc.letra) as serie, "
					+ " Max(Gc.fecha) as fecha, "
			+ Divisa._ObtenerSqlDivisa("m", "divisa") + ", "
			+ " Count(1) as regs, Sum(coalesce(Tk.ENTREGA,0) - coalesce(Tk.CAMBIO_E,0)) as entrega "
					+ " FROM " + DB.SQLDatabase("TPV", "c_albven") + " Tc "
					+ " INNER JOIN " + DB.SQLDatabase("gestion", "c_albven") + " Gc ON (Tc.empresa=Gc.empresa AND Tc.numero=Gc.numero AND Tc.letra=Gc.letra)"
					+ " INNER JOIN " + DB.SQLDatabase("gestion", "d_albven") + " Gd ON (Tc.empresa=Gd.empresa AND Tc.numero=Gd.numero AND Tc.letra=Gd.letra)"
			+ " LEFT JOIN " + DB.SQLDatabase("comunes", "operario") + " Toperario ON Gc.operario = Toperario.codigo "
					+ " LEFT JOIN " + DB.SQLDatabase("tpv", "cajas") + " Cj ON Tc.caja = Cj.codigo "
					+ " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " Vd ON Gc.vendedor = Vd.codigo "
					+ " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " Ar ON Gd.ARTICULO=Ar.CODIGO "
					+ " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " Cl ON Gc.CLIENTE=Cl.CODIGO "
			+ " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " m ON m.codigo = Gc.divisa "
					+ " LEFT JOIN " + DB.SQLDatabase("tpv", "tikets") + " Tk ON (Tc.ejercicio=Tk.EJERCICIO AND Tc.empresa=Tk.EMPRESA AND Tc.LETRA=Tk.LETRA AND Tc.numero=Tk.numero) "
					+ " AND (Tk.TIPO = 1 OR Tk.TIPO = 2 OR Tk.TIPO = 10) "
					+ " WHERE " + MSGlobal._Consolida("Tc.Empresa") + " AND coalesce(Tc.ejercicio," + lcWcAny + ") = " + lcWcAny + lcFiltroUtilizado + lcFiltroTipoDocumento + lcRegistroMedicoObligatorio
					+ " GROUP BY GC.Fecha,Tc.EMPRESA, Tc.NUMERO, Tc.LETRA, Gd.LINIA," + Divisa._ObtenerSqlDivisa("m", "")
					+ " ORDER BY MAX(GC.fecha), MAX(Tc.EMPRESA), MAX(Tc.NUMERO), MAX(Tc.LETRA) ";
			if (_Ejercicios != null && _Ejercicios.Length > 0)
			{
				DB.SQLExecEjer(lcSQL, ref rsPedidos, _Ejercicios);
			}
			else
			{
				DB.SQLExec(lcSQL, ref rsPedidos, 0);
			}
			// Sums payments that are linked to an order with a non-empty number and series. The
			// key pedido is the order number followed by its series, and it is matched against
			// Gc.pedido below. This query is not limited by _Ejercicios or by the listing filters.
			lcSQL = "SELECT Max(e.empresa) as empresa, SUM(" + DB.SQLNvl("E.IMPORTE", 0d) + ") as importe, "
					+ " SUM(" + DB.SQLNvl("E.IMPORTEDIV", 0d) + ") as importediv, "
					+ " e.ped_num, e.ped_letra, "
					+ " Max(e.PED_NUM + e.PED_LETRA) as pedido, " + Divisa._ObtenerSqlDivisa("m", "divisa")
					+ " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c "
					+ " INNER JOIN " + DB.SQLDatabase("GESTION", "ENTREGAS") + " e "
					+ " ON e.empresa=c.empresa AND e.albaran=c.numero AND e.letra=c.letra "
					+ " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " m ON m.codigo = c.divisa "
					+ " WHERE " + MSGlobal._Consolida("e.Empresa") + " AND NOT " + DB._DBIsnull("E.PED_NUM") + " "
					+ " AND E.PED_NUM !=  '' "
					+ " AND NOT " + DB._DBIsnull("E.PED_LETRA") + " "
					+ " AND E.PED_LETRA !=  '' "
					+ " GROUP BY e.Fecha,e.EMPRESA, e.ped_num, e.ped_letra," + Divisa._ObtenerSqlDivisa("m", "")
					+ " ORDER BY e.fecha, e.EMPRESA, e.ped_num, e.ped_letra";
			DB.SQLExec(lcSQL, ref rsEntregas);
			// Adds order payments onto the ticket payments of every document that refers to an
			// order. When a currency other than the global wc_moneda is selected, or all
			// currencies are selected, the foreign-currency sum is added; otherwise the
			// base-currency sum is added.
			if (rsEntregas.Rows.Count > 0 && rsPedidos.Rows.Count > 0)
			{
				foreach (DataRow drTiket in rsPedidos.Rows)
				{
					if (drTiket["pedido"] != DBNull.Value && drTiket["pedido"].ToString().Trim() != string.Empty)
					{
						// Every matching payment row is added, as several rows can share the
						// order key.
						DataRow[] drsRow = rsEntregas.Select(" pedido = '" + drTiket["pedido"]?.ToString() + "'");
						if (drsRow.Length > 0)
						{
							if (_DivisaConfig._DivisaCodigo != System.Convert.ToString(MSGlobal._GetVariable("wc_moneda")).Trim() || _DivisaConfig._DivisaTodas)
							{
								drTiket["entrega"] = System.Convert.ToDecimal(drTiket["entrega"]) + drsRow.Sum(r => System.Convert.ToDecimal(r["importediv"]));
							}
							else
							{
								drTiket["entrega"] = System.Convert.ToDecimal(drTiket["entrega"]) + drsRow.Sum(r => System.Convert.ToDecimal(r["importe"]));
							}
						}
					}
				}
			}

			// PROCESO GENERACION RESULTADO

			var ConsultaResultado = from fila in rsResultado.AsEnumerable().AsParallel()
									join itemPed in rsPedidos.AsEnumerable().AsParallel() on
										 new { empresa = fila.Field<string>("empresa"), documento = fila.Field<string>("documento"), serie = fila.Field<string>("serie"), fecha = fila.Field<DateTime>("fecha"), divisa = fila.Field<string>("divisa") } equals
										 new { empresa = itemPed.Field<string>("empresa"), documento = itemPed.Field<string>("documento"), serie = itemPed.Field<string>("serie"), fecha = itemPed.Field<DateTime>("fecha"), divisa = itemPed.Field<string>("divisa") } into conjunto
									from item in conjunto.DefaultIfEmpty()
									select new
									{
										empresa = fila.Field<string>("empresa"),
										serie = fila.Field<string>("serie"),
										documento = fila.Field<string>("documento"),
										fecha = fila.Field<DateTime>("fecha"),
										divisa = fila.Field<string>("divisa"),
										cliente = fila.Field<string>("cliente"),
										nombrecliente = fila.Field<string>("nombrecliente"),
										caja = fila.Field<string>("caja"),
										nombrecaja = fila.Field<string>("nombrecaja"),
										operario = fila.Field<string>("operario"),
										nombreoperario = fila.Field<string>("nombreoperario"),
										vendedor = fila.Field<string>("vendedor"),
										nombrevendedor = fila.Field<string>("nombrevendedor"),
										factura = fila.Field<string>("factura"),
										importe = fila.Field<decimal>("importe"),
										divisa_importe = fila.Field<decimal>("divisa_importe"),
										entrega = item == null ? 0 : item.Field<decimal>("entrega"),
										importeiva = string.IsNullOrWhiteSpace(fila.Field<string>("factura")) ? fila.Field<decimal>("importeiva") - (item == null ? 0 : item.Field<decimal>("entrega")) : 0,
										divisa_importeiva = string.IsNullOrWhiteSpace(fila.Field<string>("factura")) ? fila.Field<decimal>("divisa_importeiva") - (item == null ? 0 : item.Field<decimal>("entrega")) : 0
									};


			return ConsultaResultado.__CopyToDataTable();

		}

		/// <summary>
		/// Tries the cash-count filters in order: the _nArqueos dictionary first, then _nArqueo
		/// equal to 0. Returns false when neither applies. It also returns false when _nArqueo is 0
		/// but no FechaUnico filter is set; in that case the caller adds the normal date range on
		/// top of the arqueo = 0 condition.
		/// </summary>
		protected bool _FiltroArqueo(ref string tcFiltros)
		{
			object loArqueoUnico = null;
			if (_nArqueos.Count() > 0)
			{
				tcFiltros += _Filtro_String(
						_nArqueos,
						_Tipo_Filtro_String.Arqueo,
						"Tc",
						"arqueo",
						_Operador_Condicional.And);

				return true;
			}
			if (_nArqueo == 0)
			{ // Buscar en el arqueo 0 los documentos de fecha <= FechaHasta
				tcFiltros += " AND Tc.arqueo = " + _nArqueo.ToString();
				// TryGetValue leaves loArqueoUnico null when the key is absent, and the null check
				// below treats that the same as a blank value.
				_Filtros.TryGetValue("FechaUnico", out loArqueoUnico);
				if (loArqueoUnico != null && !string.IsNullOrWhiteSpace(loArqueoUnico.ToString()))
				{
					// For example, with _nArqueo 0 and a FechaUnico date, the result is "Tc.arqueo
					// = 0 AND Gc.fecha <= <that date>". Returning true then suppresses the
					// date-range filter.
					tcFiltros += " AND Gc.fecha <= " + DB.SQLString(Convert.ToDateTime(loArqueoUnico)) + " ";
					return true;
				}
			}
			return false;
		}
	}
}
