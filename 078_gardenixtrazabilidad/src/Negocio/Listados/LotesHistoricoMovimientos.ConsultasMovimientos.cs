/*
 * Builds a lot movement history by running one SQL query per kind of stock movement and writing
 * the rows into the report table _dtDades. Query methods that take a where clause and a table hand
 * their rows and that table to _Acumular and return its result. The parameterless ones filter with
 * the _cFiltro field and return their rows directly. Every query yields the same leading columns,
 * from fecha to almacen, with a two-letter tipo code, so the _Insertar_Dades methods can copy them
 * by name. Those methods append a heading, the detail rows and a total row, so their call order
 * sets the section order.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;

namespace gardenix.trazabilidad.Negocio.Listados
{
	public partial class LotesHistoricoMovimientos : brinoria.listados.Clases.Listados
	{
		/// <summary>
		/// Reads sales delivery note lot lines (tipo 'AV') and joins each to its C_ALBVEN header by
		/// company, number and letter, then to the client and the article. cuenta is cli.clienteerp
		/// when _lTorbetro is set, otherwise cli.codigo.
		/// </summary>
		private DataTable _Venda(string tcWhere, DataTable tdtDataTable)
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			// The periodo = _cAny test sits in the ON clause of an inner join, so it drops rows
			// just as a WHERE condition would. tcWhere is appended directly after the _Consolida
			// output with no separator added.
			DB.SQLExec(
						" SELECT l.fecha, l.letra, 'AV' as tipo, " +
						(_lTorbetro ? "cli.clienteerp" : "cli.codigo") + " as cuenta, cli.nombre as nomcuen, " +
						" l.periodo, l.empresa, l.numero, l.articulo, l.lote, l.caducidad, " +
						" l.unidades, l.peso, l.talla, l.color, a.nombre, cast(0 as bit) as bold, l.almacen " +
						" FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + " l " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
						" ON l.empresa=c.empresa AND l.numero=c.numero AND l.letra=c.letra AND l.periodo = " + DB.SQLString(_cAny) +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
						" ON c.cliente = cli.codigo " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON l.articulo=a.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("l.Empresa", false, false) + tcWhere
			, ref ldtCursor);

			// This query's rows and the table passed in go to _Acumular, and its result is what
			// the caller receives.
			return _Acumular(tdtDataTable, ldtCursor);
		}

		/// <summary>
		/// Reads purchase deposit lots (tipo 'DC') straight from LTDEPCO with no header join and no
		/// period condition. It filters by the _cFiltro field instead of a parameter and returns
		/// its rows without _Acumular. letra is two spaces because these lines carry no letter.
		/// traspas = 0 keeps only rows with that flag at zero.
		/// </summary>
		private DataTable _Diposit_Compra()
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			DB.SQLExec(
						" SELECT c.fecha,space(2) as letra,'DC' as tipo,c.proveedor as cuenta,p.nombre as nomcuen, " +
						" c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad, " +
						" c.unidades,c.peso,c.talla,c.color, a.nombre, cast(0 as bit) as bold, c.almacen " +
						" FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + " c " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " p " +
						" ON c.proveedor=p.codigo " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON c.articulo=a.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false) + _cFiltro + " AND c.traspas = 0 "
			, ref ldtCursor);

			return ldtCursor;
		}

		/// <summary>
		/// Overload that joins each LTDEPCO line to its C_DEPCOM header by company and number only,
		/// with no letter. The period is limited to _cAny and the same traspas = 0 condition
		/// applies. The result then goes through _Acumular.
		/// </summary>
		private DataTable _Diposit_Compra(string tcWhere, DataTable tdtDataTable)
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			DB.SQLExec(
						" SELECT l.fecha,space(2) as letra,'DC' as tipo,l.proveedor as cuenta,p.nombre as nomcuen, " +
						" l.periodo,l.empresa,l.numero,l.articulo,l.lote,l.caducidad, " +
						" l.unidades,l.peso,l.talla,l.color, a.nombre, cast(0 as bit) as bold, l.almacen " +
						" FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + " l " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "C_DEPCOM") + " c " +
						" ON l.empresa=c.empresa AND l.numero=c.numero AND l.periodo = " + DB.SQLString(_cAny) +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " p " +
						" ON l.proveedor = p.codigo " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON l.articulo=a.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("l.Empresa", false, false) + tcWhere + " AND l.traspas = 0 "
			, ref ldtCursor);

			return _Acumular(tdtDataTable, ldtCursor);
		}

		/// <summary>
		/// Reads deposit sales lines (tipo 'DV') from LTDEPVE and joins them to the C_ALBDEP header
		/// by company, number and letter. cuenta is chosen by _lTorbetro in the same way as the
		/// sales query, and only rows with traspas = 0 are kept.
		/// </summary>
		private DataTable _Diposit_Venda(string tcWhere, DataTable tdtDataTable)
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			DB.SQLExec(
						" SELECT l.fecha,l.letra,'DV' as tipo, " +
						(_lTorbetro ? "cli.clienteerp" : "cli.codigo") + " as cuenta,cli.nombre as nomcuen, " +
						" l.periodo, l.empresa, l.numero, l.articulo, l.lote, l.caducidad, " +
						" l.unidades, l.peso, l.talla, l.color, a.nombre, cast(0 as bit) as bold, l.almacen " +
						" FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + " l" +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBDEP") + " c " +
						" ON l.empresa=c.empresa AND l.numero=c.numero AND l.letra=c.letra AND l.periodo = " + DB.SQLString(_cAny) +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
						" ON c.cliente=cli.codigo " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON l.articulo=a.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("l.Empresa", false, false) + tcWhere + " AND l.traspas = 0 "
			, ref ldtCursor);

			return _Acumular(tdtDataTable, ldtCursor);
		}

		/// <summary>
		/// Reads regularization delivery note lines (tipo 'AR'), which have no account, so cuenta
		/// is _nDigitos spaces. nomcuen joins the regularization type code and its name. For
		/// example, tipo_reg '03' with no TIPO_REG row gives '03 - SIN TIPO', because the LEFT JOIN
		/// keeps lines whose type is missing. This query also adds Cod_TipReg and Nom_TipReg
		/// columns that the other queries lack.
		/// </summary>
		private DataTable _Regularitzacio_Albara(string tcWhere, DataTable tdtDataTable)
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			DB.SQLExec(
						" SELECT l.fecha, SPACE(2) as letra,'AR' as tipo, SPACE(" + _nDigitos + ") as cuenta, c.tipo_reg+' - '+COALESCE(tip.nombre,'SIN TIPO') as nomcuen, " +
						" l.periodo, l.empresa, l.numero, l.articulo, l.lote, l.caducidad, " +
						" l.unidades, l.peso, l.talla, l.color, a.nombre, cast(0 as bit) as bold, l.almacen, " +
						" c.tipo_reg AS Cod_TipReg, COALESCE(tip.nombre,'') as Nom_TipReg " +
						" FROM " + DB.SQLDatabase("LOTES", "LTALBRE") + " l" +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBARE") + " c " +
						" ON l.empresa=c.empresa AND l.numero=c.numero AND l.periodo = " + DB.SQLString(_cAny) +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON l.articulo=a.codigo " +
						" LEFT JOIN " + DB.SQLDatabase("COMUNES", "TIPO_REG") + " tip " +
						" ON c.tipo_reg = tip.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("l.Empresa", false, false) + tcWhere
			, ref ldtCursor);

			return _Acumular(tdtDataTable, ldtCursor);
		}

		/// <summary>
		/// Reads inventory regularization lines (tipo 'RE'), matched to REGULARI by company,
		/// warehouse, document, date and line. Because no period column is read from these tables,
		/// periodo is the _cAny literal for every row, numero comes from documento, and no period
		/// filter applies.
		/// </summary>
		private DataTable _Regularitzacio_Inventari(string tcWhere, DataTable tdtDataTable)
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			DB.SQLExec(
						" SELECT l.fecha, SPACE(2) as letra,'RE' as tipo, SPACE(" + _nDigitos + ") as cuenta, '' as nomcuen, " +
						DB.SQLString(_cAny) + " as periodo, l.empresa, l.documento as numero, l.articulo, l.lote, l.caducidad, " +
						" l.unidades, l.peso, l.talla, l.color, a.nombre, cast(0 as bit) as bold, l.almacen " +
						" FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + " l" +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "REGULARI") + " c " +
						" ON l.empresa=c.empresa AND l.almacen=c.almacen AND l.documento=c.documento AND l.fecha=c.fecha AND l.linia=c.linia " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON l.articulo=a.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("l.Empresa", false, false) + tcWhere
			, ref ldtCursor);

			return _Acumular(tdtDataTable, ldtCursor);
		}

		/// <summary>
		/// Appends one section to _dtDades: a heading row with the title, a copy of each input row,
		/// and a TOTAL row with the sums of unidades and peso. For example, rows with unidades 4
		/// and -1 give a total of 3. Nothing is appended for null or empty input. Convert.ToDecimal
		/// throws on DBNull, so unidades and peso must not be null.
		/// </summary>
		private void _Insertar_Dades(DataTable tdtCursor, string tcTitol = "")
		{
			var ldrCursor = default(DataRow);
			var lnUnidades = decimal.Zero;
			var lnPeso = decimal.Zero;

			if (tdtCursor != null && tdtCursor.Rows.Count > 0)
			{
				// The heading and total rows set only nombre, bold and the sums, and leave every
				// other column at the _dtDades defaults.
				ldrCursor = _dtDades.NewRow();
				ldrCursor["nombre"] = tcTitol;
				ldrCursor["bold"] = true;
				_dtDades.Rows.Add(ldrCursor);

				foreach (DataRow ldrCursor2 in tdtCursor.Rows)
				{
					ldrCursor = _dtDades.NewRow();
					ldrCursor["fecha"] = ldrCursor2["fecha"];
					ldrCursor["letra"] = ldrCursor2["letra"];
					ldrCursor["tipo"] = ldrCursor2["tipo"];
					ldrCursor["periodo"] = ldrCursor2["periodo"];
					ldrCursor["cuenta"] = ldrCursor2["cuenta"];
					ldrCursor["nomcuen"] = ldrCursor2["nomcuen"];
					ldrCursor["empresa"] = ldrCursor2["empresa"];
					ldrCursor["numero"] = ldrCursor2["numero"];
					ldrCursor["articulo"] = ldrCursor2["articulo"];
					ldrCursor["nombre"] = ldrCursor2["nombre"];
					ldrCursor["lote"] = ldrCursor2["lote"];
					ldrCursor["caducidad"] = ldrCursor2["caducidad"];
					ldrCursor["unidades"] = ldrCursor2["unidades"];
					ldrCursor["peso"] = ldrCursor2["peso"];
					ldrCursor["talla"] = ldrCursor2["talla"];
					ldrCursor["color"] = ldrCursor2["color"];
					ldrCursor["almacen"] = ldrCursor2["almacen"];

					_dtDades.Rows.Add(ldrCursor);

					lnUnidades += Convert.ToDecimal(ldrCursor2["unidades"]);
					lnPeso += Convert.ToDecimal(ldrCursor2["peso"]);
				}

				ldrCursor = _dtDades.NewRow();
				ldrCursor["nombre"] = "TOTAL " + tcTitol;
				ldrCursor["unidades"] = lnUnidades;
				ldrCursor["peso"] = lnPeso;
				ldrCursor["bold"] = true;
				_dtDades.Rows.Add(ldrCursor);
			}
		}

		/// <summary>
		/// Appends a production section from rows that come one per main/component pair, with rows
		/// of the same document and lot next to each other. A main row is written when the trimmed
		/// numero or lote differs from the previous row. Each row whose comlot is not blank adds a
		/// component row. Rows with the same number and lot that are not adjacent open a second
		/// main row.
		/// </summary>
		private void _Insertar_Dades_Produccio(DataTable tdtCursor, string tcTitol = "")
		{
			var ldrCursor = default(DataRow);

			// Starting keys for comparison with the first row; if either differs from that row's
			// trimmed value, the first group opens.
			var lcNumero = "|@#~€";
			var lcLote = "€~#@|";

			var lnUnidades = decimal.Zero;
			var lnPeso = decimal.Zero;

			if (tdtCursor != null && tdtCursor.Rows.Count > 0)
			{
				ldrCursor = _dtDades.NewRow();
				ldrCursor["nombre"] = tcTitol;
				ldrCursor["bold"] = true;
				_dtDades.Rows.Add(ldrCursor);

				foreach (DataRow ldrCursor2 in tdtCursor.Rows)
				{
					// Numbers and lots are trimmed on both sides, so values that differ only in
					// trailing spaces count as the same group.
					if (lcNumero != ldrCursor2["numero"].ToString().Trim() || lcLote != ldrCursor2["lote"].ToString().Trim())
					{
						ldrCursor = _dtDades.NewRow();
						ldrCursor["fecha"] = ldrCursor2["fecha"];
						ldrCursor["letra"] = ldrCursor2["letra"];
						ldrCursor["tipo"] = ldrCursor2["tipo"];
						ldrCursor["periodo"] = ldrCursor2["periodo"];
						ldrCursor["cuenta"] = ldrCursor2["cuenta"];
						ldrCursor["nomcuen"] = ldrCursor2["nomcuen"];
						ldrCursor["empresa"] = ldrCursor2["empresa"];
						ldrCursor["numero"] = ldrCursor2["numero"];
						ldrCursor["articulo"] = ldrCursor2["articulo"];
						ldrCursor["nombre"] = ldrCursor2["nombre"];
						ldrCursor["lote"] = ldrCursor2["lote"];
						ldrCursor["caducidad"] = ldrCursor2["caducidad"];
						ldrCursor["unidades"] = ldrCursor2["unidades"];
						ldrCursor["peso"] = ldrCursor2["peso"];
						ldrCursor["talla"] = ldrCursor2["talla"];
						ldrCursor["color"] = ldrCursor2["color"];
						ldrCursor["almacen"] = ldrCursor2["almacen"];

						_dtDades.Rows.Add(ldrCursor);

						lcNumero = ldrCursor2["numero"].ToString().Trim();
						lcLote = ldrCursor2["lote"].ToString().Trim();

						lnUnidades += Convert.ToDecimal(ldrCursor2["unidades"]);
						lnPeso += Convert.ToDecimal(ldrCursor2["peso"]);
					}

					// This test runs after the group check, so the row that opened a group also
					// adds its own component. A blank comlot, such as the spaces filled in when
					// the LEFT JOIN found no line, adds nothing. Example: rows (N1, L1, lot X,
					// comuni 5) and (N1, L1, lot Y, comuni 3) with main unidades 10 give one main
					// row, two component rows and a total of 18.
					if (lcNumero == ldrCursor2["numero"].ToString().Trim() && lcLote == ldrCursor2["lote"].ToString().Trim() && !string.IsNullOrWhiteSpace(ldrCursor2["comlot"].ToString()))
					{
						ldrCursor = _dtDades.NewRow();
						// Component rows fill only article, name, lot, expiry, quantities, size,
						// colour and warehouse. Date, type, account and document stay empty, which
						// sets them apart from main rows.
						ldrCursor["articulo"] = ldrCursor2["componente"];
						ldrCursor["nombre"] = ldrCursor2["comnombre"];
						ldrCursor["lote"] = ldrCursor2["comlot"];
						ldrCursor["caducidad"] = ldrCursor2["comcad"];
						ldrCursor["unidades"] = ldrCursor2["comuni"];
						ldrCursor["peso"] = ldrCursor2["compeso"];
						ldrCursor["talla"] = ldrCursor2["comtalla"];
						ldrCursor["color"] = ldrCursor2["comcolor"];
						ldrCursor["almacen"] = ldrCursor2["almacen"];

						_dtDades.Rows.Add(ldrCursor);

						lnUnidades += Convert.ToDecimal(ldrCursor2["comuni"]);
						lnPeso += Convert.ToDecimal(ldrCursor2["compeso"]);
					}
				}

				// The total adds main and component quantities into one sum.
				ldrCursor = _dtDades.NewRow();
				ldrCursor["nombre"] = "TOTAL " + tcTitol;
				ldrCursor["unidades"] = lnUnidades;
				ldrCursor["peso"] = lnPeso;
				ldrCursor["bold"] = true;
				_dtDades.Rows.Add(ldrCursor);
			}
		}

		/// <summary>
		/// Uses the same grouping as the production section, for transformation rows that have the
		/// same columns (numero, lote, componente, comlot, comuni, compeso and the rest).
		/// </summary>
		private void _Insertar_Dades_Transformacio(DataTable tdtCursor, string tcTitol = "")
		{
			var ldrCursor = default(DataRow);

			var lcNumero = "|@#~€";
			var lcLote = "€~#@|";

			var lnUnidades = decimal.Zero;
			var lnPeso = decimal.Zero;

			if (tdtCursor != null && tdtCursor.Rows.Count > 0)
			{
				ldrCursor = _dtDades.NewRow();
				ldrCursor["nombre"] = tcTitol;
				ldrCursor["bold"] = true;
				_dtDades.Rows.Add(ldrCursor);

				foreach (DataRow ldrCursor2 in tdtCursor.Rows)
				{
					// A new main row opens when the trimmed number or lot changes from the last
					// main row written.
					if (lcNumero != ldrCursor2["numero"].ToString().Trim() || lcLote != ldrCursor2["lote"].ToString().Trim())
					{
						ldrCursor = _dtDades.NewRow();
						ldrCursor["fecha"] = ldrCursor2["fecha"];
						ldrCursor["letra"] = ldrCursor2["letra"];
						ldrCursor["tipo"] = ldrCursor2["tipo"];
						ldrCursor["periodo"] = ldrCursor2["periodo"];
						ldrCursor["cuenta"] = ldrCursor2["cuenta"];
						ldrCursor["nomcuen"] = ldrCursor2["nomcuen"];
						ldrCursor["empresa"] = ldrCursor2["empresa"];
						ldrCursor["numero"] = ldrCursor2["numero"];
						ldrCursor["articulo"] = ldrCursor2["articulo"];
						ldrCursor["nombre"] = ldrCursor2["nombre"];
						ldrCursor["lote"] = ldrCursor2["lote"];
						ldrCursor["caducidad"] = ldrCursor2["caducidad"];
						ldrCursor["unidades"] = ldrCursor2["unidades"];
						ldrCursor["peso"] = ldrCursor2["peso"];
						ldrCursor["talla"] = ldrCursor2["talla"];
						ldrCursor["color"] = ldrCursor2["color"];
						ldrCursor["almacen"] = ldrCursor2["almacen"];

						_dtDades.Rows.Add(ldrCursor);

						lcNumero = ldrCursor2["numero"].ToString().Trim();
						lcLote = ldrCursor2["lote"].ToString().Trim();

						lnUnidades += Convert.ToDecimal(ldrCursor2["unidades"]);
						lnPeso += Convert.ToDecimal(ldrCursor2["peso"]);
					}

					// The row that opens a group also adds its component, and a blank comlot adds
					// no component row.
					if (lcNumero == ldrCursor2["numero"].ToString().Trim() && lcLote == ldrCursor2["lote"].ToString().Trim() && !string.IsNullOrWhiteSpace(ldrCursor2["comlot"].ToString()))
					{
						ldrCursor = _dtDades.NewRow();
						ldrCursor["articulo"] = ldrCursor2["componente"];
						ldrCursor["nombre"] = ldrCursor2["comnombre"];
						ldrCursor["lote"] = ldrCursor2["comlot"];
						ldrCursor["caducidad"] = ldrCursor2["comcad"];
						ldrCursor["unidades"] = ldrCursor2["comuni"];
						ldrCursor["peso"] = ldrCursor2["compeso"];
						ldrCursor["talla"] = ldrCursor2["comtalla"];
						ldrCursor["color"] = ldrCursor2["comcolor"];
						ldrCursor["almacen"] = ldrCursor2["almacen"];

						_dtDades.Rows.Add(ldrCursor);

						lnUnidades += Convert.ToDecimal(ldrCursor2["comuni"]);
						lnPeso += Convert.ToDecimal(ldrCursor2["compeso"]);
					}
				}

				ldrCursor = _dtDades.NewRow();
				ldrCursor["nombre"] = "TOTAL " + tcTitol;
				ldrCursor["unidades"] = lnUnidades;
				ldrCursor["peso"] = lnPeso;
				ldrCursor["bold"] = true;
				_dtDades.Rows.Add(ldrCursor);
			}
		}

		/// <summary>
		/// Splits regularization delivery note rows by the sign of unidades, and zero goes with the
		/// non-negative rows. Each subset that has rows gets its own fixed heading, its rows and a
		/// TOTAL row. The passed title appears only in the total rows.
		/// </summary>
		private void _Insertar_Dades_Regularitzacio_Albara(DataTable tdtCursor, string tcTitol = "")
		{
			var ldrCursor = default(DataRow);
			var ldrSelect = default(DataRow[]);
			var lcWhere = string.Empty;

			var lnUnidades = decimal.Zero;
			var lnPeso = decimal.Zero;

			if (tdtCursor != null && tdtCursor.Rows.Count > 0)
			{
				// Valors positius.
				lcWhere = " unidades >= 0 ";
				// DataTable.Select evaluates this filter against the unidades column, so the input
				// must have that column.
				ldrSelect = tdtCursor.Select(lcWhere);
				if (ldrSelect.Count() > 0)
				{
					ldrCursor = _dtDades.NewRow();
					ldrCursor["nombre"] = "SALIDAS POR ALBARÁN DE REGULARIZACIÓN";
					ldrCursor["bold"] = true;
					_dtDades.Rows.Add(ldrCursor);

					foreach (DataRow ldrOrdenar in ldrSelect)
					{
						ldrCursor = _dtDades.NewRow();
						ldrCursor["fecha"] = ldrOrdenar["fecha"];
						ldrCursor["letra"] = ldrOrdenar["letra"];
						ldrCursor["tipo"] = ldrOrdenar["tipo"];
						ldrCursor["periodo"] = ldrOrdenar["periodo"];
						ldrCursor["cuenta"] = ldrOrdenar["cuenta"];
						ldrCursor["nomcuen"] = ldrOrdenar["nomcuen"];
						ldrCursor["empresa"] = ldrOrdenar["empresa"];
						ldrCursor["numero"] = ldrOrdenar["numero"];
						ldrCursor["articulo"] = ldrOrdenar["articulo"];
						ldrCursor["nombre"] = ldrOrdenar["nombre"];
						ldrCursor["lote"] = ldrOrdenar["lote"];
						ldrCursor["caducidad"] = ldrOrdenar["caducidad"];
						ldrCursor["unidades"] = ldrOrdenar["unidades"];
						ldrCursor["peso"] = ldrOrdenar["peso"];
						ldrCursor["talla"] = ldrOrdenar["talla"];
						ldrCursor["color"] = ldrOrdenar["color"];
						ldrCursor["almacen"] = ldrOrdenar["almacen"];

						_dtDades.Rows.Add(ldrCursor);

						lnUnidades += Convert.ToDecimal(ldrOrdenar["unidades"]);
						lnPeso += Convert.ToDecimal(ldrOrdenar["peso"]);
					}

					ldrCursor = _dtDades.NewRow();
					ldrCursor["nombre"] = "TOTAL " + tcTitol;
					ldrCursor["unidades"] = lnUnidades;
					ldrCursor["peso"] = lnPeso;
					ldrCursor["bold"] = true;
					_dtDades.Rows.Add(ldrCursor);
				}

				// Valors negatius.
				lnUnidades = decimal.Zero;
				lnPeso = decimal.Zero;
				lcWhere = " unidades < 0 ";
				ldrSelect = tdtCursor.Select(lcWhere);
				if (ldrSelect.Count() > 0)
				{
					ldrCursor = _dtDades.NewRow();
					ldrCursor["nombre"] = "ENTRADAS POR ALBARÁN DE REGULARIZACIÓN";
					ldrCursor["bold"] = true;
					_dtDades.Rows.Add(ldrCursor);

					foreach (DataRow ldrOrdenar in ldrSelect)
					{
						ldrCursor = _dtDades.NewRow();
						ldrCursor["fecha"] = ldrOrdenar["fecha"];
						ldrCursor["letra"] = ldrOrdenar["letra"];
						ldrCursor["tipo"] = ldrOrdenar["tipo"];
						ldrCursor["periodo"] = ldrOrdenar["periodo"];
						ldrCursor["cuenta"] = ldrOrdenar["cuenta"];
						ldrCursor["nomcuen"] = ldrOrdenar["nomcuen"];
						ldrCursor["empresa"] = ldrOrdenar["empresa"];
						ldrCursor["numero"] = ldrOrdenar["numero"];
						ldrCursor["articulo"] = ldrOrdenar["articulo"];
						ldrCursor["nombre"] = ldrOrdenar["nombre"];
						ldrCursor["lote"] = ldrOrdenar["lote"];
						ldrCursor["caducidad"] = ldrOrdenar["caducidad"];
						ldrCursor["unidades"] = ldrOrdenar["unidades"];
						ldrCursor["peso"] = ldrOrdenar["peso"];
						ldrCursor["talla"] = ldrOrdenar["talla"];
						ldrCursor["color"] = ldrOrdenar["color"];
						ldrCursor["almacen"] = ldrOrdenar["almacen"];

						_dtDades.Rows.Add(ldrCursor);

						lnUnidades += Convert.ToDecimal(ldrOrdenar["unidades"]);
						lnPeso += Convert.ToDecimal(ldrOrdenar["peso"]);
					}

					ldrCursor = _dtDades.NewRow();
					ldrCursor["nombre"] = "TOTAL " + tcTitol;
					ldrCursor["unidades"] = lnUnidades;
					ldrCursor["peso"] = lnPeso;
					ldrCursor["bold"] = true;
					_dtDades.Rows.Add(ldrCursor);
				}
			}
		}

		/// <summary>
		/// Splits inventory regularization rows by sign, with the same heading texts as the
		/// delivery note version. Here each TOTAL row sits outside its if, so once the input has
		/// rows both totals are appended. A sign with no rows gives a zero total with no heading
		/// before it.
		/// </summary>
		private void _Insertar_Dades_Regularitzacio_Inventari(DataTable tdtCursor, string tcTitol = "")
		{
			var ldrCursor = default(DataRow);
			var ldrSelect = default(DataRow[]);
			var lcWhere = string.Empty;

			var lnUnidades = decimal.Zero;
			var lnPeso = decimal.Zero;

			if (tdtCursor != null && tdtCursor.Rows.Count > 0)
			{
				// Valors positius.
				lcWhere = " unidades >= 0 ";
				ldrSelect = tdtCursor.Select(lcWhere);
				if (ldrSelect.Count() > 0)
				{
					ldrCursor = _dtDades.NewRow();
					ldrCursor["nombre"] = "SALIDAS POR ALBARÁN DE REGULARIZACIÓN";
					ldrCursor["bold"] = true;
					_dtDades.Rows.Add(ldrCursor);

					foreach (DataRow ldrOrdenar2 in ldrSelect)
					{
						ldrCursor = _dtDades.NewRow();
						ldrCursor["fecha"] = ldrOrdenar2["fecha"];
						ldrCursor["letra"] = ldrOrdenar2["letra"];
						ldrCursor["tipo"] = ldrOrdenar2["tipo"];
						ldrCursor["periodo"] = ldrOrdenar2["periodo"];
						ldrCursor["cuenta"] = ldrOrdenar2["cuenta"];
						ldrCursor["nomcuen"] = ldrOrdenar2["nomcuen"];
						ldrCursor["empresa"] = ldrOrdenar2["empresa"];
						ldrCursor["numero"] = ldrOrdenar2["numero"];
						ldrCursor["articulo"] = ldrOrdenar2["articulo"];
						ldrCursor["nombre"] = ldrOrdenar2["nombre"];
						ldrCursor["lote"] = ldrOrdenar2["lote"];
						ldrCursor["caducidad"] = ldrOrdenar2["caducidad"];
						ldrCursor["unidades"] = ldrOrdenar2["unidades"];
						ldrCursor["peso"] = ldrOrdenar2["peso"];
						ldrCursor["talla"] = ldrOrdenar2["talla"];
						ldrCursor["color"] = ldrOrdenar2["color"];
						ldrCursor["almacen"] = ldrOrdenar2["almacen"];

						_dtDades.Rows.Add(ldrCursor);

						lnUnidades += Convert.ToDecimal(ldrOrdenar2["unidades"]);
						lnPeso += Convert.ToDecimal(ldrOrdenar2["peso"]);
					}
				}

				ldrCursor = _dtDades.NewRow();
				ldrCursor["nombre"] = "TOTAL " + tcTitol;
				ldrCursor["unidades"] = lnUnidades;
				ldrCursor["peso"] = lnPeso;
				ldrCursor["bold"] = true;
				_dtDades.Rows.Add(ldrCursor);

				// Valors negatius.
				lnUnidades = decimal.Zero;
				lnPeso = decimal.Zero;
				lcWhere = " unidades < 0 ";
				ldrSelect = tdtCursor.Select(lcWhere);
				if (ldrSelect.Count() > 0)
				{
					ldrCursor = _dtDades.NewRow();
					ldrCursor["nombre"] = "ENTRADAS POR ALBARÁN DE REGULARIZACIÓN";
					ldrCursor["bold"] = true;
					_dtDades.Rows.Add(ldrCursor);

					foreach (DataRow ldrOrdenar2 in ldrSelect)
					{
						ldrCursor = _dtDades.NewRow();
						ldrCursor["fecha"] = ldrOrdenar2["fecha"];
						ldrCursor["letra"] = ldrOrdenar2["letra"];
						ldrCursor["tipo"] = ldrOrdenar2["tipo"];
						ldrCursor["periodo"] = ldrOrdenar2["periodo"];
						ldrCursor["cuenta"] = ldrOrdenar2["cuenta"];
						ldrCursor["nomcuen"] = ldrOrdenar2["nomcuen"];
						ldrCursor["empresa"] = ldrOrdenar2["empresa"];
						ldrCursor["numero"] = ldrOrdenar2["numero"];
						ldrCursor["articulo"] = ldrOrdenar2["articulo"];
						ldrCursor["nombre"] = ldrOrdenar2["nombre"];
						ldrCursor["lote"] = ldrOrdenar2["lote"];
						ldrCursor["caducidad"] = ldrOrdenar2["caducidad"];
						ldrCursor["unidades"] = ldrOrdenar2["unidades"];
						ldrCursor["peso"] = ldrOrdenar2["peso"];
						ldrCursor["talla"] = ldrOrdenar2["talla"];
						ldrCursor["color"] = ldrOrdenar2["color"];
						ldrCursor["almacen"] = ldrOrdenar2["almacen"];

						_dtDades.Rows.Add(ldrCursor);

						lnUnidades += Convert.ToDecimal(ldrOrdenar2["unidades"]);
						lnPeso += Convert.ToDecimal(ldrOrdenar2["peso"]);
					}
				}

				ldrCursor = _dtDades.NewRow();
				ldrCursor["nombre"] = "TOTAL " + tcTitol;
				ldrCursor["unidades"] = lnUnidades;
				ldrCursor["peso"] = lnPeso;
				ldrCursor["bold"] = true;
				_dtDades.Rows.Add(ldrCursor);
			}
		}

		/// <summary>
		/// Reads production inputs (tipo 'EP'): each LTCPROD row c is the produced lot, LEFT JOINed
		/// to its LTDPROD lines d by period, company and number. A header with n lines yields n
		/// rows, and a header with no lines yields one row with blank or zero component columns.
		/// Columns ending in 2 are always blank or zero fillers.
		/// </summary>
		private DataTable _Produccio_Entrada()
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			// With _lExcluirRelacionados set, the _cLote and _cArticulo tests go into the ON
			// clause, so lines that do not match are dropped while the header row stays. comuni
			// and compeso are coalesced to zero, so the insertion methods can convert them to
			// numbers. almacen comes from the line and is null when no line matched. c.unidades<>0
			// drops headers with zero units.
			DB.SQLExec(
						" SELECT c.fecha,space(2) as letra,'EP' as tipo,space(" + _nDigitos + ") as cuenta, space(50) as nomcuen, " +
						" c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad, " +
						" c.unidades, c.peso, c.talla, c.color, a.nombre, " +
						" coalesce(d.articulo,space(" + _nArticulo + ")) as componente, " +
						" coalesce(b.nombre,space(50)) as comnombre, " +
						" coalesce(d.lote,space(" + _nLotes + ")) as comlot, " +
						" d.caducidad as comcad, " +
						" d.almacen as almacen, " +
						" coalesce(d.unidades,000000000000.000000) as comuni, " +
						" coalesce(d.peso,000000000000.000000) as compeso, " +
						" coalesce(d.talla,space(" + _nTalla + ")) as comtalla, " +
						" coalesce(d.color,space(" + _nColor + ")) as comcolor, " +
						" space(" + _nDigitos + ") as componente2, " +
						" space(50) as comnombre2, " +
						" space(" + _nLotes + ") as comlot2, " +
						" 000000000000.000000 as comuni2, " +
						" 000000000000.000000 as compeso2, " +
						" space(" + _nTalla + ") as comtalla2, " +
						" space(" + _nColor + ") as comcolor2 " +
						" FROM " + DB.SQLDatabase("LOTES", "LTCPROD") + " c " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON c.articulo=a.codigo" +
						" LEFT JOIN " + DB.SQLDatabase("LOTES", "LTDPROD") + " d " +
						" ON c.periodo=d.periodo and c.empresa=d.empresa and c.numero=d.numero " + (_lExcluirRelacionados && !string.IsNullOrWhiteSpace(_cLote) ? " AND d.lote = " + DB.SQLString(_cLote) : "") + (_lExcluirRelacionados && !string.IsNullOrWhiteSpace(_cArticulo) ? " AND d.articulo = " + DB.SQLString(_cArticulo) : "") +
						" LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " b " +
						" ON d.articulo=b.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false) + _cFiltro + " AND c.unidades<>0 "
			, ref ldtCursor);

			return ldtCursor;
		}

		/// <summary>
		/// Reads production outputs (tipo 'SP') with the roles reversed: each LTDPROD line c is the
		/// main table and fills the component columns. Its LTCPROD header d fills articulo, lote
		/// and the quantities, which become blanks or 0.00 when no header matches. Here the
		/// exclusion tests check the header's lot and article, and only lines with
		/// c.unidades&lt;&gt;0 are read.
		/// </summary>
		private DataTable _Produccio_Sortida()
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			DB.SQLExec(
						" SELECT c.fecha,space(2) as letra,'SP' as tipo,space(" + _nDigitos + ") as cuenta, space(50) as nomcuen, " +
						" c.periodo,c.empresa,c.numero,coalesce(d.articulo,space(" + _nDigitos + ")) as articulo, " +
						" coalesce(d.lote,space(" + _nLotes + ")) as lote,coalesce(d.caducidad,null) as caducidad, " +
						" coalesce(d.unidades,0.00) as unidades, coalesce(d.peso,0.00) as peso, " +
						" coalesce(d.talla,'') as talla, coalesce(d.color,'') as color, coalesce(b.nombre,space(50)) as nombre, " +
						" coalesce(c.articulo,space(" + _nArticulo + ")) as componente, " +
						" coalesce(a.nombre,space(50)) as comnombre, " +
						" coalesce(c.lote,space(" + _nLotes + ")) as comlot, " +
						" c.caducidad as comcad, " +
						" c.almacen as almacen, " +
						" c.unidades as comuni, " +
						" c.peso as compeso, " +
						" c.talla as comtalla, " +
						" c.color as comcolor, " +
						" space(" + _nDigitos + ") as componente2, " +
						" space(50) as comnombre2, " +
						" space(" + _nLotes + ") as comlot2, " +
						" 000000000000.000000 as comuni2, " +
						" 000000000000.000000 as compeso2, " +
						" space(" + _nTalla + ") as comtalla2, " +
						" space(" + _nColor + ") as comcolor2 " +
						" FROM " + DB.SQLDatabase("LOTES", "LTDPROD") + " c " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON c.articulo=a.codigo" +
						" LEFT JOIN " + DB.SQLDatabase("LOTES", "LTCPROD") + " d " +
						" ON c.periodo=d.periodo and c.empresa=d.empresa and c.numero=d.numero " + (_lExcluirRelacionados && !string.IsNullOrWhiteSpace(_cLote) ? " AND d.lote = " + DB.SQLString(_cLote) : "") + (_lExcluirRelacionados && !string.IsNullOrWhiteSpace(_cArticulo) ? " AND d.articulo = " + DB.SQLString(_cArticulo) : "") +
						" LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " b " +
						" ON d.articulo=b.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false) + _cFiltro + " AND c.unidades<>0 "
			, ref ldtCursor);

			return ldtCursor;
		}

		/// <summary>
		/// Reads transformation inputs (tipo 'ET'): each LTDTRAN line c fills the component
		/// columns, and its LTCTRAN header d fills the main columns. Missing headers become blanks
		/// or 0.00, the exclusion tests go into the LEFT JOIN ON clause, and lines with zero units
		/// are skipped.
		/// </summary>
		private DataTable _Transformacio_Entrada()
		{
			var lcSql = string.Empty;
			var ldtCursor = new DataTable();

			DB.SQLExec(
						" SELECT c.fecha,space(2) as letra,'ET' as tipo,space(" + _nDigitos + ") as cuenta, space(50) as nomcuen, " +
						" c.periodo,c.empresa,c.numero,COALESCE(d.articulo,space(" + _nDigitos + ")) as articulo,COALESCE(d.lote,space(" + _nLotes + ")) as lote, " +
						" COALESCE(d.caducidad,null) as caducidad,COALESCE(d.unidades,0.00) as unidades, COALESCE(d.peso,0.00) as peso, " +
						" COALESCE(d.talla,'') as talla, COALESCE(d.color,'') as color, COALESCE(b.nombre, space(50)) as nombre, " +
						" c.articulo as componente, " +
						" a.nombre as comnombre, " +
						" c.lote as comlot, " +
						" c.caducidad as comcad, " +
						" c.almacen as almacen, " +
						" c.unidades as comuni, " +
						" c.peso as compeso, " +
						" c.talla as comtalla, " +
						" c.color as comcolor, " +
						" space(" + _nDigitos + ") as componente2, " +
						" space(50) as comnombre2, " +
						" space(" + _nLotes + ") as comlot2, " +
						" 000000000000.000000 as comuni2, " +
						" 000000000000.000000 as compeso2, " +
						" space(" + _nTalla + ") as comtalla2, " +
						" space(" + _nColor + ") as comcolor2 " +
						" FROM " + DB.SQLDatabase("LOTES", "LTDTRAN") + " c " +
						" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
						" ON c.articulo=a.codigo" +
						" LEFT JOIN " + DB.SQLDatabase("LOTES", "LTCTRAN") + " d " +
						" ON c.periodo=d.periodo and c.empresa=d.empresa and c.numero=d.numero " + (_lExcluirRelacionados && !string.IsNullOrWhiteSpace(_cLote) ? " AND d.lote = " + DB.SQLString(_cLote) : "") + (_lExcluirRelacionados && !string.IsNullOrWhiteSpace(_cArticulo) ? " AND d.articulo = " + DB.SQLString(_cArticulo) : "") +
						" LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " b " +
						" ON d.articulo=b.codigo" +
						" WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false) + _cFiltro + " AND c.unidades<>0 "
			, ref ldtCursor);

			return ldtCursor;
		}
	}
}
