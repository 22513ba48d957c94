/*
 * Builds the monthly official journal table and reshapes analytic (secondary) account rows for the
 * LibroDiario listing. dataTableOficialMensual builds SQL from the stored filters and options and
 * sums debit and credit per account, or per account prefix, for each month and year. It can also
 * add separate opening, regularization and closing blocks, then sorts the rows, groups them under
 * titled subtotals and rewrites the columns into the shape the report grid reads.
 * recuperarOpcionesListado fills the option fields those methods read, so it must run first.
 * tratamientoCuentasSecundarias adds display columns and runs the analytic steps, then
 * tratamientoSinOrdenar walks the rows in order and folds analytic amounts into the first row of
 * each group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics.Eventing;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualBasic;
using System.Linq;
using System.Data.SqlClient;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.contabilidad.Clases;
using brinoria.db;

namespace brinoria.contabilidad {
	public partial class LibroDiario : brinoria.listados.Clases.Listados {

		private DataTable dataTableOficialMensual() {
			DataTable dt = new DataTable();

			string query = "";

			string filtro = "";
			// Each helper returns a condition fragment joined with AND, or nothing when its filter
			// is unset, so the fragments can simply be appended in sequence.
			filtro += this._Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha", _Operador_Condicional.And);
			filtro += this._Filtro_Decimal(_Filtros, _Tipo_Filtro_Decimal.Asiento, "a", "numero", _Operador_Condicional.And);
			filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "a", "cuenta", _Operador_Condicional.And, false);
			// The level filters pass an empty alias and a full LEFT(a.cuenta,n) expression, so
			// they match on the first n characters of the account code.
			filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", "LEFT(a.cuenta,1)", _Operador_Condicional.And, true);
			filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", "LEFT(a.cuenta,2)", _Operador_Condicional.And, true);
			filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", "LEFT(a.cuenta,3)", _Operador_Condicional.And, true);
			filtro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", "LEFT(a.cuenta,4)", _Operador_Condicional.And, true);

			string filtroOTRASIEN = "";
			bool lborrarInnerOTRASIEN = false;
			// These conditions name the OTRASIEN alias, so they may only be added when the INNER
			// JOIN below is present; lborrarInnerOTRASIEN ties the two together.
			filtroOTRASIEN += this._Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "plancont", _Operador_Condicional.And, false);
			filtroOTRASIEN += this._Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "secundar", _Operador_Condicional.And, false);
			filtroOTRASIEN += this._Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "secnivel2", _Operador_Condicional.And, false);

			if(!string.IsNullOrWhiteSpace(filtroOTRASIEN)) {
				lborrarInnerOTRASIEN = true;
				filtro += filtroOTRASIEN;
			} else 
				lborrarInnerOTRASIEN = false;
			
			string nomColumnaCuenta = "";
			string tablaNivel = "";
			string auxCampoCondicion = "";
			// The chosen level sets both the grouping expression and the lookup table for the
			// name, e.g. Nivel2 groups on LEFT(A.CUENTA, 2) and joins NIVEL2 on that prefix.
			switch(nivelCuentas) {

				case eNivelCuentas.Cuentas:
					auxCampoCondicion = "A.CUENTA";
					tablaNivel = "CUENTAS";
				break;

				case eNivelCuentas.Nivel1:
					auxCampoCondicion = " LEFT(A.CUENTA, 1) ";
					tablaNivel = "NIVEL1";
				break;

				case eNivelCuentas.Nivel2:
					auxCampoCondicion = " LEFT(A.CUENTA, 2) ";
					tablaNivel = "NIVEL2";
				break;

				case eNivelCuentas.Nivel3:
					auxCampoCondicion = " LEFT(A.CUENTA, 3) ";
					tablaNivel = "NIVEL3";
				break;

				case eNivelCuentas.Nivel4:
					auxCampoCondicion = " LEFT(A.CUENTA, 4) ";
					tablaNivel = "NIVEL4";
				break;

			}

			nomColumnaCuenta = auxCampoCondicion + " AS cuenta ";

			// MES holds the Spanish month name for display, while NUMMES and NUMYEAR exist so that
			// the later sort puts months in calendar order rather than alphabetical order.
			query = "SELECT " +
					$"{nomColumnaCuenta}, MAX(B.NOMBRE) AS definicion, SUM(A.DEBE) AS debe, SUM(A.HABER) AS haber, {(incluirreferencia ? "MAX(A.referencia)" : "' '")} AS referencia, (CASE MONTH(a.FECHA) WHEN 1 THEN 'Enero' WHEN 2 THEN 'Febrero' WHEN 3 THEN 'Marzo' WHEN 4 THEN 'Abril' WHEN 5 THEN 'Mayo' WHEN 6 THEN 'Junio' WHEN 7 THEN 'Julio' WHEN 8 THEN 'Agosto' WHEN 9 THEN 'Septiembre' WHEN 10 THEN 'Octubre' WHEN 11 THEN 'Noviembre' WHEN 12 THEN 'Diciembre' END) AS [MES] , MONTH(a.FECHA) AS [NUMMES] , YEAR(a.FECHA) AS [NUMYEAR] " +
					$"FROM {DB.SQLDatabase("", "ASIENTOS")} a LEFT JOIN {DB.SQLDatabase("", tablaNivel)} b ON {auxCampoCondicion} = b.CODIGO ";
			// The inner join keeps only entries that have a matching OTRASIEN row for the same ASI
			// and Empresa, which narrows the totals to the chosen analytic plan and levels.
			if(lborrarInnerOTRASIEN) {
				query += $" INNER JOIN {DB.SQLDatabase("", "OTRASIEN")} OTRASIEN on a.ASI = OTRASIEN.Asi AND a.Empresa = OTRASIEN.Empresa ";
			}

			query += $"WHERE {EW_GLOBAL._Consolida("a.Empresa")} ";

			query += filtro;
			// When the breakdown is requested, Libros is called with both flags true, and the
			// opening, regularization and closing entries are fetched by the three separate
			// queries below.
			if(desglosarAperturaRegularizacionCierre) {
				query += AsientoTipo.Libros(true, true, "A");
			} else {
				query += AsientoTipo.Libros(excluirAsientoApertura, excluirAsientoCierre, "A");
			}
			// The GROUP BY must repeat the same expression used in the SELECT list, otherwise SQL
			// rejects the non-aggregated cuenta column.
			query += " GROUP BY " + auxCampoCondicion + ", MONTH(a.FECHA), YEAR(a.FECHA)  ";

			brinoria.db.DB.SQLExecEjer(query, ref dt, _Ejercicios);

			//SAW FASE7 - OPERATIVAS V5 MES 5 - Mantis 32934: Falta traer el asiento de apertura y cierre cuando se agrupa por ejercicio. 
			if(desglosarAperturaRegularizacionCierre) {
				if(!excluirAsientoApertura) {
					DataTable dtTmpAsientoApertura = new DataTable();

					// NUMMES 0 makes the opening block sort ahead of January (1) within its year.
					query = "SELECT " +
					$"{nomColumnaCuenta}, MAX(B.NOMBRE) AS definicion, SUM(A.DEBE) AS debe, SUM(A.HABER) AS haber, {(incluirreferencia ? "MAX(A.referencia)" : "' '")} AS referencia,  'Asiento de apertura' AS [MES] , 0 AS [NUMMES] , YEAR(a.FECHA) AS [NUMYEAR] " +
					$"FROM {DB.SQLDatabase("", "ASIENTOS")} a LEFT JOIN {DB.SQLDatabase("", tablaNivel)} b ON {auxCampoCondicion} = b.CODIGO ";

					if(lborrarInnerOTRASIEN) {
						query += $" INNER JOIN {DB.SQLDatabase("", "OTRASIEN")} OTRASIEN on a.ASI = OTRASIEN.Asi AND a.Empresa = OTRASIEN.Empresa ";
					}

					query += $"WHERE {EW_GLOBAL._Consolida("a.Empresa")} ";
					query += filtro;
					// The opening query takes entries of TIPO 1 or 4.
					query += " AND (A.TIPO = 1 OR A.TIPO = 4) ";
					query += " GROUP BY " + auxCampoCondicion + ", MONTH(a.FECHA), YEAR(a.FECHA)  ";

					brinoria.db.DB.SQLExecEjer(query, ref dtTmpAsientoApertura, _Ejercicios);

					// Empty results are skipped, so nothing is merged into dt when the year has no
					// such entries.
					if(dtTmpAsientoApertura.Rows.Count > 0) {
						brinoria.db.DBfunctions.SQLUnionDatatable(ref dt, dtTmpAsientoApertura);
					}

				}

				if(!excluirAsientoCierre) {
					DataTable dtTmpAsientoRegularizacion = new DataTable();
					DataTable dtTmpAsientoCierre = new DataTable();

					// NUMMES 13 for regularization and 14 for closing place these blocks after
					// December (12) in the sort.
					query = "SELECT " +
						$"{nomColumnaCuenta}, MAX(B.NOMBRE) AS definicion, SUM(A.DEBE) AS debe, SUM(A.HABER) AS haber, {(incluirreferencia ? "MAX(A.referencia)" : "' '")} AS referencia,  'Asiento de regularización' AS [MES] , 13 AS [NUMMES] , YEAR(a.FECHA) AS [NUMYEAR] " +
						$"FROM {DB.SQLDatabase("", "ASIENTOS")} a LEFT JOIN {DB.SQLDatabase("", tablaNivel)} b ON {auxCampoCondicion} = b.CODIGO ";

					if(lborrarInnerOTRASIEN) {
						query += $" INNER JOIN {DB.SQLDatabase("", "OTRASIEN")} OTRASIEN on a.ASI = OTRASIEN.Asi AND a.Empresa = OTRASIEN.Empresa ";
					}

					query += $"WHERE {EW_GLOBAL._Consolida("a.Empresa")} ";
					query += filtro;
					query += " AND A.TIPO = 2 ";
					query += " GROUP BY " + auxCampoCondicion + ", MONTH(a.FECHA), YEAR(a.FECHA)  ";

					brinoria.db.DB.SQLExecEjer(query, ref dtTmpAsientoRegularizacion, _Ejercicios);

					if(dtTmpAsientoRegularizacion.Rows.Count > 0) {
						brinoria.db.DBfunctions.SQLUnionDatatable(ref dt, dtTmpAsientoRegularizacion);
					}

					query = "SELECT " +
						$"{nomColumnaCuenta}, MAX(B.NOMBRE) AS definicion, SUM(A.DEBE) AS debe, SUM(A.HABER) AS haber, {(incluirreferencia ? "MAX(A.referencia)" : "' '")} AS referencia,  'Asiento de cierre' AS [MES] , 14 AS [NUMMES] , YEAR(a.FECHA) AS [NUMYEAR] " +
						$"FROM {DB.SQLDatabase("", "ASIENTOS")} a LEFT JOIN {DB.SQLDatabase("", tablaNivel)} b ON {auxCampoCondicion} = b.CODIGO ";

					if(lborrarInnerOTRASIEN) {
						query += $" INNER JOIN {DB.SQLDatabase("", "OTRASIEN")} OTRASIEN on a.ASI = OTRASIEN.Asi AND a.Empresa = OTRASIEN.Empresa ";
					}

					query += $"WHERE {EW_GLOBAL._Consolida("a.Empresa")} ";
					query += filtro;
					query += " AND A.TIPO = 3 ";
					query += " GROUP BY " + auxCampoCondicion + ", MONTH(a.FECHA), YEAR(a.FECHA)  ";

					brinoria.db.DB.SQLExecEjer(query, ref dtTmpAsientoCierre, _Ejercicios);

					if(dtTmpAsientoCierre.Rows.Count > 0) {
						brinoria.db.DBfunctions.SQLUnionDatatable(ref dt, dtTmpAsientoCierre);
					}
				}

			}

			// The sort relies on the result having an EJERCICIO column, which the SELECT itself
			// does not list. With several fiscal years grouped, the year comes first; otherwise it
			// is only the last tiebreaker.
			if(_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dt.Rows.Count > 0) {
				dt.DefaultView.Sort = "EJERCICIO ASC, NUMYEAR ASC, NUMMES ASC, CUENTA ASC ";
			} else {
				dt.DefaultView.Sort = "NUMYEAR ASC, NUMMES ASC, CUENTA ASC, EJERCICIO ASC ";
			}
			// ToTable fixes the sorted order into the rows themselves, and the row index positions
			// gathered later depend on that order.
			dt = dt.DefaultView.ToTable();

			Stack<int> indicesSubtotalesMeses = new Stack<int>();

			// NUMMES was needed only for ordering, so it is dropped before grouping.
			dt.Columns.Remove("NUMMES");

			List<string> agregadas = new List<string>() { "debe", "haber" };
			// An expression column copying mes, so that grouping works on a column separate from
			// the original.
			DataColumn myColumn = new DataColumn("colagrupacion", typeof(String), "mes");
			dt.Columns.Add(myColumn);

			string colEjercicio = string.Empty;
			string colAgrupacion = string.Empty;

			// With two grouping columns the titles come back in titulo1 (year) and titulo2
			// (month); with one the year stays in EJERCICIO and the month title is in titulo. An
			// empty table skips grouping and leaves both names empty.
			if(_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dt.Rows.Count > 0) {
				List<string> lcolumnasAgrupar = new List<string>() { "EJERCICIO", "colagrupacion" };
				List<string> lcolsOrdenAgrupar = new List<string>() {"EJERCICIO", "colagrupacion"};

				dt = ExtensionesListados.__Agrupar(dt, lcolumnasAgrupar, lcolsOrdenAgrupar, agregadas, true, "titulo", true, "");
				colEjercicio = "titulo1";
				colAgrupacion = "titulo2";
			} else if(dt.Rows.Count > 0) {
				List<string> lcolumnasAgrupar = new List<string>() { "colagrupacion" };
				dt = ExtensionesListados.__Agrupar(dt, lcolumnasAgrupar, "colagrupacion", agregadas, true, false, 0);
				colEjercicio = "EJERCICIO";
				colAgrupacion = "titulo";
			}
			foreach(DataRow r in dt.Rows) {

				// Non-total titles are cut at the first hyphen, e.g. "A-B" becomes "A". The
				// position of each TOTAL row is stacked for the accumulated totals built below.
				if(!string.IsNullOrWhiteSpace(Convert.ToString(r[colAgrupacion]))) {

					string auxConvert = r[colAgrupacion].ToString().TrimEnd().ToUpper();
					if(!auxConvert.StartsWith("TOTAL")) {
						string[] auxTitulo = auxConvert.Split('-');

						r[colAgrupacion] = auxTitulo[0];
					} else {
						//SAW FASE7 - OPERATIVAS V5 MES 5 - Mantis 32934: Falta traer el asiento de apertura y cierre cuando se agrupa por ejercicio. 
						indicesSubtotalesMeses.Push(dt.Rows.IndexOf(r));
					}
				}

				// Detail rows carry the account code into the title column; title rows without a
				// definition move the uppercased title into definicion and clear the title.
				if(!string.IsNullOrWhiteSpace(Convert.ToString(r["cuenta"])) && string.IsNullOrWhiteSpace(Convert.ToString(r[colAgrupacion]))) {
					r[colAgrupacion] = Convert.ToString(r["cuenta"]);
				} else if(string.IsNullOrWhiteSpace(Convert.ToString(r["definicion"])) && !string.IsNullOrWhiteSpace(Convert.ToString(r[colAgrupacion]))) {
					r["definicion"] = Convert.ToString(r[colAgrupacion]).ToUpper();
					r[colAgrupacion] = "";
				}
			}
			dt.Columns.Remove("colagrupacion");
			dt.Columns.Remove("cuenta");

			// The title column becomes the new cuenta column in first position. When no grouping
			// ran (empty table), an empty cuenta column is added instead so the grid still finds
			// it.
			if(dt.Columns.Contains(colAgrupacion)) {
				dt.Columns[colAgrupacion].SetOrdinal(0);
				dt.Columns[colAgrupacion].ColumnName = "cuenta";
			} else {
				dt.Columns.Add("cuenta", typeof(string));
			}

			// Columna auxiliar por si hay varios ejercicios, sacar en la cabecera del listado el ejercicio en el que estamos trabajando
			dt.Columns.Add("multiejercicio", typeof(String));
			foreach(DataRow r in dt.Rows) {

				// Copies the year into multiejercicio so the listing header can show the fiscal
				// year of each row.
				r["multiejercicio"] = r[colEjercicio];

				//Dejarlo solo si el check esta marcado
				if(_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && Convert.ToString(r["definicion"]).StartsWith("TOTAL")) {
					// In multi-year grouping, total descriptions keep only the text before the
					// first hyphen.
					List<string> listAux = Convert.ToString(r["definicion"]).Split('-').ToList();
					if(listAux.Count > 0) {
						r["definicion"] = listAux[0];
					}
				}

			}

			//SAW FASE7 - OPERATIVAS V5 MES 5, Mantis 33371: Al marcar el acumulado anterior en el listado de Libro Diario, sobre el Oficial, no realiza el cálculo correctamente. Pasar a Core.
			//SAW FASE7 - OPERATIVAS V5 MES 5 - Mantis 32934: Falta traer el asiento de apertura y cierre cuando se agrupa por ejercicio. Al ser agrupado duplica los subtotales si se seleccionan los asientos de regularizacion y apertura
			if(incluirAcumulados && indicesSubtotalesMeses.Count > 2) {

				// Ajustar la busqueda del subtotal de meses, porque aut情a puede venir duplicados
				DataColumn dtCol = new DataColumn();
				// RowIndex records each row's position before any insert, so the filter below can
				// select rows up to a given subtotal.
				dtCol.DataType = System.Type.GetType("System.Int32");
				dtCol.ColumnName = "RowIndex";
				dt.Columns.Add(dtCol);
				int i = 0;
				foreach(DataRow dtRow in dt.Rows) {
					dtRow["RowIndex"] = i++;
					// Blank definitions are set to the empty string so they fail the definicion <>
					// '' test in the row filter.
					if(string.IsNullOrWhiteSpace(Convert.ToString(dtRow["definicion"]))) {
						dtRow["definicion"] = string.Empty;
					}
				}

				// A Stack enumerates the most recently pushed index first, so rows are inserted
				// from the bottom up and the stored indices above stay valid. Skip(2) leaves out
				// the two lowest TOTAL rows. For example, pushed 5, 12, 20, 21 enumerates as 21,
				// 20, 12, 5, and rows are inserted after 12 and then after 5.
				foreach (int entryTotal in indicesSubtotalesMeses.Skip(2)) {
					DataRow toInsert = dt.NewRow();
					toInsert["definicion"] = "Total acumulado".ToUpper();


					// Sums every bold, described row at or above the subtotal, e.g. with
					// entryTotal 12 it covers RowIndex 0 to 12. Inserted rows have no RowIndex, so
					// they never count toward later sums.
					dt.DefaultView.RowFilter = "bold = 1 and definicion <> '' and RowIndex < " + (entryTotal + 1);
					toInsert["debe"] = dt.DefaultView.ToTable().Compute("sum(debe)", "");
					toInsert["haber"] = dt.DefaultView.ToTable().Compute("sum(haber)", "");
					toInsert["bold"] = true;

					// The filter is cleared before inserting so the view does not stay restricted
					// for later code.
					dt.DefaultView.RowFilter = "";


					dt.Rows.InsertAt(toInsert, entryTotal + 1);
				}
				// RowIndex was only needed for the filter and is removed before the table is
				// returned.
				dt.Columns.Remove("RowIndex");

			}

			// The account and amount columns size to their content, and the definition column
			// takes the remaining width.
			setAutoSizeModeDataTableColumns("cuenta", DataGridViewAutoSizeColumnMode.AllCells, ref dt);
			setAutoSizeModeDataTableColumns("definicion", DataGridViewAutoSizeColumnMode.Fill, ref dt);
			setAutoSizeModeDataTableColumns("debe", DataGridViewAutoSizeColumnMode.AllCells, ref dt);
			setAutoSizeModeDataTableColumns("haber", DataGridViewAutoSizeColumnMode.AllCells, ref dt);

			return dt;
		}

		private void recuperarOpcionesListado() {
			// Each field is read from a stored listing option; these values drive the query,
			// grouping and analytic handling in this class.
			tipoLibro = (eTipoLibro)this._Opcion_Entero("nBorradorOficialOf");
			nivelCuentas = (eNivelCuentas)this._Opcion_Entero("nCuentasNivel1Nive");
			excluirAsientoApertura = this._Opcion_Logico("lExcluirasientodeap");
			excluirAsientoCierre = this._Opcion_Logico("lExcluirasientodeci");
			desglosarAperturaRegularizacionCierre = this._Opcion_Logico("lDesglosaraperturar");
			excluirImportesCero = this._Opcion_Logico("lExcluirmovimientos");
			excluirSubtotales = this._Opcion_Logico("lExcluirsubtotalesd");
			incluirDatosIva = this._Opcion_Logico("lDatoscontrapartida");
			incluirObservaciones = this._Opcion_Logico("lIncluirobservacion");
			incluirSecundarias = this._Opcion_Logico("lIncluirdetalleanal");
			ordenadoPlanAnalitico = this._Opcion_Logico("lOrdenadoporplanana");

			// An empty option falls back to grouping value 1; otherwise the text is converted to
			// an integer and cast to TipoAgrupacion.
			agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion")) ? 1 : Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion")));
			incluirAcumulados = this._Opcion_Logico("lAcumuladoanterior");
			usarLineasSeparacion = this._Opcion_Logico("lLineadeseparaciond");
			ordenacionFecha = this._Opcion_Entero("nNumerodeasientoFe");
			imprimirVertical = this._Opcion_Logico("lImprimirenvertical");
			_lAgrupadoporejercicio = this._Opcion_Logico("lAgrupadoporejercic");

			incluirreferencia = this._Opcion_Logico("lIncluirreferenciad");
		}

		private void tratamientoCuentasSecundarias(bool tlInsertarFilas, ref DataTable ldtResultados, ref DataTable ldtAnalitica) {

			// Each display column is placed at the ordinal of its source code column, so it
			// appears just before that column.
			ldtResultados.Columns.Add("plananalitico");
			ldtResultados.Columns["plananalitico"].SetOrdinal(ldtResultados.Columns.IndexOf("codplan"));

			ldtResultados.Columns.Add("nivelanalitico1");
			ldtResultados.Columns["nivelanalitico1"].SetOrdinal(ldtResultados.Columns.IndexOf("codigona1"));

			ldtResultados.Columns.Add("nivelanalitico2");
			ldtResultados.Columns["nivelanalitico2"].SetOrdinal(ldtResultados.Columns.IndexOf("codigona2"));

			// Analytic filtering runs only when the caller passes true for tlInsertarFilas.
			if(tlInsertarFilas == true) {
				aplicarFiltrosAnalitica(ref ldtResultados);
			}

			tratamientoTotalizarSecundarias(ref ldtResultados, ref ldtAnalitica);			

			// The ordered or unordered path is chosen from the "ordered by analytic plan" option.
			if(ordenadoPlanAnalitico) {
				tratamientoOrdenado(ref ldtResultados);
			} else {
				tratamientoSinOrdenar(ref ldtResultados);
			}

			// Quitamos la cabecera de la posición analítica, porque habíamos añadido una fila para tratar el analítico
			if(tlInsertarFilas == false) {
				// For every asi value with more than one row, all rows after the first are
				// removed, leaving only the first row of each entry. The grouping is built before
				// any removal, so the loop does not enumerate the rows it is deleting.
				foreach (DataRow lr in (from dr in ldtResultados.AsEnumerable()
									   group dr by dr.Field<string>("asi") into g where g.Count() > 1 select g.Skip(1)).ToList().SelectMany(r => r)) {

					// Rows with a blank asi are never removed.
					if(!string.IsNullOrWhiteSpace(Convert.ToString(lr["asi"]))) {
						ldtResultados.Rows.Remove(lr);
					}
				}

			}
		}

		/// <summary>
		/// Walks rows in their current order and keeps the previous entry, plan and level-1 code.
		/// liIndex points to the row that leads the current level-1 group. Rows must already be
		/// ordered by entry, or every change of asi is treated as a new entry.
		/// </summary>
		private void tratamientoSinOrdenar(ref DataTable ldtResultados) {

			// Primero obtenemos el número de asiento
			string lsAsiento = "";
			string lsCodigoPlan = "";
			string lsCodigoNiveles = "";
			bool lbAnadirCodigo = false;
			int liIndex = 0;

			foreach(DataRow r in ldtResultados.Rows) {

				// The first row of each entry keeps its account data and starts both the plan
				// group and the level-1 group.
				if(lsAsiento != Convert.ToString(r["asi"])) {
					lsAsiento = Convert.ToString(r["asi"]);
					lsCodigoPlan = Convert.ToString(r["codplan"]);
					lsCodigoNiveles = Convert.ToString(r["codigona1"]);
					liIndex = ldtResultados.Rows.IndexOf(r);

					// Builds a grouping key from the entry number and plan code, while the
					// original codes are left for the report.
					if(contieneInformacionAnalitica(r)) {
						// Creamos el codigo para agrupar nosotros, así dejamos los codigos que nos vienen de base para tratar en el informe
						r["GroupSageReports3"] = Convert.ToString(r["asi"]).TrimEnd() + Convert.ToString(r["codplan"]).TrimEnd();
					}

					// Tratamos el nivel 2 (nos vendrá siempre la información en el nivel 1)
					if(!string.IsNullOrWhiteSpace(Convert.ToString(r["codigona2"]))) {
						// With a level-2 code present, both level totals start from this row's
						// analytic amounts; otherwise only level 1 does.
						r["debena1"] = r["debena2"] = r["debeanaliticas"];
						r["haberna1"] = r["haberna2"] = r["haberanaliticas"];
						r["divisa_debena1"] = r["divisa_debena2"] = r["divisa_debeanaliticas"];
						r["divisa_haberna1"] = r["divisa_haberna2"] = r["divisa_haberanaliticas"];
					} else {
						r["debena1"] = r["debeanaliticas"];
						r["haberna1"] = r["haberanaliticas"];
						r["divisa_debena1"] = r["divisa_debeanaliticas"];
						r["divisa_haberna1"] = r["divisa_haberanaliticas"];
					}

					// Como es una nueva entrada no tenemos que realizar ninguna comprobación
				} else {
					// Following rows of the same entry are blanked so the account line prints only
					// once per entry.
					r["cuenta"] = "";
					r["denominacion"] = "";
					r["fecha"] = System.DBNull.Value;
					r["definicion"] = "";
					r["debe"] = System.DBNull.Value;
					r["haber"] = System.DBNull.Value;
					r["divisa_debe"] = System.DBNull.Value;
					r["divisa_haber"] = System.DBNull.Value;

					if(contieneInformacionAnalitica(r)) {
						// Creamos el codigo para agrupar nosotros, así dejamos los codigos que nos vienen de base para tratar en el informe
						r["GroupSageReports2"] = "";
						r["GroupSageReports3"] = Convert.ToString(r["asi"]).TrimEnd() + Convert.ToString(r["codplan"]).TrimEnd();
					}

					// Comparamos el plan contable y el nivel 1
					switch(agrupacionAnalitica) {
						// Decides whether this row starts a new plan group: the Plan option always
						// starts one, and every other option starts one only when the plan code
						// changes.
						case TipoAgrupacion.Sin_agrupar: // solo una columna
							lbAnadirCodigo = !(lsCodigoPlan == Convert.ToString(r["codplan"]));
							break;

						case TipoAgrupacion.Plan: // solo una columna
							lbAnadirCodigo = true;
							break;

						case TipoAgrupacion.Nivel_1: // dos columnas
							lbAnadirCodigo = lsCodigoPlan != Convert.ToString(r["codplan"]);
							break;

						case TipoAgrupacion.Nivel_2: // dos columnas
							lbAnadirCodigo = lsCodigoPlan != Convert.ToString(r["codplan"]);
							break;

						case TipoAgrupacion.Codigo_analitico: // dos columnas
							lbAnadirCodigo = lsCodigoPlan != Convert.ToString(r["codplan"]);
							break;
					}

					if(lbAnadirCodigo) {

						// The new plan group also restarts the level-1 group at this row.
						lsCodigoPlan = Convert.ToString(r["codplan"]);
						lsCodigoNiveles = Convert.ToString(r["codigona1"]);
						liIndex = ldtResultados.Rows.IndexOf(r);

						// Tratamos el nivel 2 (nos vendrá siempre la información en el nivel 1)
						if(!string.IsNullOrWhiteSpace(Convert.ToString(r["codigona2"]))) {
							r["debena1"] = r["debena2"] = r["debeanaliticas"];
							r["haberna1"] = r["haberna2"] = r["haberanaliticas"];
							r["divisa_debena1"] = r["divisa_debena2"] = r["divisa_debeanaliticas"];
							r["divisa_haberna1"] = r["divisa_haberna2"] = r["divisa_haberanaliticas"];
						} else {
							r["debena1"] = r["debeanaliticas"];
							r["haberna1"] = r["haberanaliticas"];
							r["divisa_debena1"] = r["divisa_debeanaliticas"];
							r["divisa_haberna1"] = r["divisa_haberanaliticas"];
						}
					} else {
						// Unless subtotals are excluded, repeated plan codes and names are blanked
						// so each prints once.
						if(!excluirSubtotales) {
							r["codplan"] = "";
							r["nomplan"] = "";
						}

						// Comparamos el nivel1 y el nivel 2
						if(lsCodigoNiveles != Convert.ToString(r["codigona1"]) || string.IsNullOrWhiteSpace(Convert.ToString(r["codigona1"]))) {
							// A new or blank level-1 code starts a new group led by this row.
							lsCodigoNiveles = Convert.ToString(r["codigona1"]);
							liIndex = ldtResultados.Rows.IndexOf(r);

							// Tratamos el nivel 2 (nos vendrá siempre la información en el nivel 1)
							if(!string.IsNullOrWhiteSpace(Convert.ToString(r["codigona2"]))) {
								r["debena1"] = r["debena2"] = r["debeanaliticas"];
								r["haberna1"] = r["haberna2"] = r["haberanaliticas"];
								r["divisa_debena1"] = r["divisa_debena2"] = r["divisa_debeanaliticas"];
								r["divisa_haberna1"] = r["divisa_haberna2"] = r["divisa_haberanaliticas"];
							} else {
								r["debena1"] = r["debeanaliticas"];
								r["haberna1"] = r["haberanaliticas"];
								r["divisa_debena1"] = r["divisa_debeanaliticas"];
								r["divisa_haberna1"] = r["divisa_haberanaliticas"];
							}
						} else {
							// The same level-1 code continues the group: its code is blanked for
							// display and its amounts are added into the leader row.
							if(!excluirSubtotales) {
								r["codigona1"] = "";
								r["nombrena1"] = "";
							}

							// Example: the leader has debena1 10 and this row has debeanaliticas
							// 5, so the leader becomes 15 and this row keeps 5 as its own level-2
							// amount.
							ldtResultados.Rows[liIndex]["debena1"] = Convert.ToDecimal(ldtResultados.Rows[liIndex]["debena1"]) + Convert.ToDecimal(r["debeanaliticas"]);
							ldtResultados.Rows[liIndex]["haberna1"] = Convert.ToDecimal(ldtResultados.Rows[liIndex]["haberna1"]) + Convert.ToDecimal(r["haberanaliticas"]);

							ldtResultados.Rows[liIndex]["divisa_debena1"] = Convert.ToDecimal(ldtResultados.Rows[liIndex]["divisa_debena1"]) + Convert.ToDecimal(r["divisa_debeanaliticas"]);
							ldtResultados.Rows[liIndex]["divisa_haberna1"] = Convert.ToDecimal(ldtResultados.Rows[liIndex]["divisa_haberna1"]) + Convert.ToDecimal(r["divisa_haberanaliticas"]);

							// Nivel 2 de las cuentas secundarias
							r["debena2"] = r["debeanaliticas"];
							// The row's own analytic amounts remain as its level-2 figures.
							r["haberna2"] = r["haberanaliticas"];
							r["divisa_debena2"] = r["divisa_debeanaliticas"];
							r["divisa_haberna2"] = r["divisa_haberanaliticas"];
						}
					}
				}

				// Rellenamos los campos
				r["plananalitico"] = Convert.ToString(r["codplan"]).PadRight(5, ' ') + Convert.ToString(r["nomplan"]);
				// Codes are padded to a fixed width (5 for the plan, 7 for the levels) so the
				// names line up in the display columns.
				r["nivelanalitico1"] = Convert.ToString(r["codigona1"]).PadRight(7, ' ') + Convert.ToString(r["nombrena1"]);
				r["nivelanalitico2"] = Convert.ToString(r["codigona2"]).PadRight(7, ' ') + Convert.ToString(r["nombrena2"]);
			}
		}
	}

}
