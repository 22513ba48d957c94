/*
 * Builds the analytic breakdown (plan, level 1, level 2) and the secondary-account rows of the
 * LibroMayor ledger report, working on DataTables in place. TratamientoCuentasSecundarias is the
 * main pass. It first calls TratamientoTotalizarSecundarias, which groups the analytic rows into a
 * separate totals table returned through ldtAnalitica. It then walks the result rows one entry
 * ("asi") at a time, filling level totals and blanking repeated labels. The _tipoOrden and
 * _tipoAgrupacion fields steer both passes. The other helpers sum columns into a total row, split
 * a secondary account onto its own row, and copy an expression column into a plain one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using System.Drawing.Imaging;
using brinoria.listados;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
	public partial class LibroMayor : Listados
	{
		/// <summary>
		/// Fills the level 1 and level 2 amount columns and the display columns of ldtResultados.
		/// The rows are expected in entry, plan and level 1 order. When tlInsertarFilas is false,
		/// only the first row of each entry is kept.
		/// </summary>
		private void TratamientoCuentasSecundarias(bool tlInsertarFilas, ref DataTable ldtResultados, ref DataTable ldtAnalitica)
		{
			ldtResultados.Columns.Add("plananalitico");
			// SetOrdinal at the index of codplan places the new column just before codplan and
			// shifts codplan one place right. The same applies to the two level columns that
			// follow.
			ldtResultados.Columns["plananalitico"].SetOrdinal(ldtResultados.Columns.IndexOf("codplan"));
			ldtResultados.Columns.Add("nivelanalitico1");
			ldtResultados.Columns["nivelanalitico1"].SetOrdinal(ldtResultados.Columns.IndexOf("codigona1"));
			ldtResultados.Columns.Add("nivelanalitico2");
			ldtResultados.Columns["nivelanalitico2"].SetOrdinal(ldtResultados.Columns.IndexOf("codigona2"));
			if (this._tipoOrden == TipoOrden.Plan_analitico)
			{
				ldtResultados.Columns.Add("GroupSageReports");
				ldtResultados.Columns["GroupSageReports"].SetOrdinal(ldtResultados.Columns.IndexOf("codplan"));
			}
			// Must run before the loop, because the loop blanks codplan and codigona1 under
			// Plan_analitico, and the totals are grouped by those codes.
			this.TratamientoTotalizarSecundarias(ref ldtResultados, ref ldtAnalitica);
			// These hold the entry, plan and level 1 of the current group. indice is the row that
			// opened the current level 1 group, and later rows add their amounts to it.
			var asi = "";
			var codplan = "";
			var codigona1 = "";
			var indice = 0;
			foreach (DataRow r in ldtResultados.Rows)
			{
				if (this._tipoOrden == TipoOrden.Plan_analitico)
					r["GroupSageReports"] = r["codplan"];
				// Rows with a blank entry are skipped entirely. They get no display strings and
				// are never removed below.
				if (string.IsNullOrWhiteSpace(Convert.ToString(r["asi"]))) continue;
				if (asi != Convert.ToString(r["asi"]))
				{
					asi = Convert.ToString(r["asi"]);
					codplan = Convert.ToString(r["codplan"]);
					codigona1 = Convert.ToString(r["codigona1"]);
					indice = ldtResultados.Rows.IndexOf(r);
					// GroupSageReports2 and GroupSageReports3 are written but not added here, so
					// the table must already contain them or the assignment throws.
					if (this.ContieneInformacionAnalitica(r))
						r["GroupSageReports3"] = Convert.ToString(r["asi"]).TrimEnd() + Convert.ToString(r["codplan"]).TrimEnd();
					// The first row of an entry opens both levels with its own analytic amounts.
					// Level 2 is filled only when the row has a level 2 code.
					if (!string.IsNullOrWhiteSpace(System.Convert.ToString(r["codigona2"])))
					{
						r["debena1"] = r["debena2"] = r["debeanaliticas"];
						r["haberna1"] = r["haberna2"] = r["haberanaliticas"];
						r["divisa_debena1"] = r["divisa_debena2"] = r["divisa_debeanaliticas"];
						r["divisa_haberna1"] = r["divisa_haberna2"] = r["divisa_haberanaliticas"];
					}
					else
					{
						r["debena1"] = r["debeanaliticas"];
						r["haberna1"] = r["haberanaliticas"];
						r["divisa_debena1"] = r["divisa_debeanaliticas"];
						r["divisa_haberna1"] = r["divisa_haberanaliticas"];
					}
				}
				else
				{
					// Later rows of the same entry keep only their analytic data when ordering by
					// plan, so the entry's account, date and amounts are shown once.
					if (this._tipoOrden == TipoOrden.Plan_analitico)
					{
						r["cuenta"] = "";
						r["nombrecuenta"] = "";
						r["fecha"] = DBNull.Value;
						r["definicion"] = "";
						r["debe"] = 0.0;
						r["haber"] = 0.0;
						r["saldo"] = 0.0;
						r["divisa_saldo"] = 0.0;
						r["divisa_debe"] = 0.0;
						r["divisa_haber"] = 0.0;
					}
					if (this.ContieneInformacionAnalitica(r))
					{
						// Here the group key uses the plan tracked from earlier rows. The other
						// orderings use this row's own plan.
						if (this._tipoOrden == TipoOrden.Plan_analitico && this._tipoAgrupacion == TipoAgrupacion.Plan)
						{
							r["GroupSageReports2"] = "";
							r["GroupSageReports3"] = Convert.ToString(r["asi"]).TrimEnd() + codplan.TrimEnd();
						}
						else
						{
							r["GroupSageReports2"] = "";
							r["GroupSageReports3"] = Convert.ToString(r["asi"]).TrimEnd() + Convert.ToString(r["codplan"]).TrimEnd();
						}
					}
					// A different plan inside the same entry opens a new plan group and a new
					// level 1 group at this row.
					if (codplan != Convert.ToString(r["codplan"]))
					{
						codplan = Convert.ToString(r["codplan"]);
						codigona1 = Convert.ToString(r["codigona1"]);
						indice = ldtResultados.Rows.IndexOf(r);
						if (!string.IsNullOrWhiteSpace(System.Convert.ToString(r["codigona2"])))
						{
							r["debena1"] = r["debena2"] = r["debeanaliticas"];
							r["haberna1"] = r["haberna2"] = r["haberanaliticas"];
							r["divisa_debena1"] = r["divisa_debena2"] = r["divisa_debeanaliticas"];
							r["divisa_haberna1"] = r["divisa_haberna2"] = r["divisa_haberanaliticas"];
						}
						else
						{
							r["debena1"] = r["debeanaliticas"];
							r["haberna1"] = r["haberanaliticas"];
							r["divisa_debena1"] = r["divisa_debeanaliticas"];
							r["divisa_haberna1"] = r["divisa_haberanaliticas"];
						}
					}
					else
					{
						// Same plan: the plan label is blanked so it appears only on the row that
						// opened the group.
						if (this._tipoOrden == TipoOrden.Plan_analitico)
						{
							r["codplan"] = "";
							r["nomplan"] = "";
						}
						// A blank level 1 code always opens a new group, so rows without level 1
						// never accumulate into another row.
						if (codigona1 != Convert.ToString(r["codigona1"]) || string.IsNullOrWhiteSpace(System.Convert.ToString(r["codigona1"])))
						{
							codigona1 = Convert.ToString(r["codigona1"]);
							indice = ldtResultados.Rows.IndexOf(r);
							if (!string.IsNullOrWhiteSpace(System.Convert.ToString(r["codigona2"])))
							{
								r["debena1"] = r["debena2"] = r["debeanaliticas"];
								r["haberna1"] = r["haberna2"] = r["haberanaliticas"];
								r["divisa_debena1"] = r["divisa_debena2"] = r["divisa_debeanaliticas"];
								r["divisa_haberna1"] = r["divisa_haberna2"] = r["divisa_haberanaliticas"];
							}
							else
							{
								r["debena1"] = r["debeanaliticas"];
								r["haberna1"] = r["haberanaliticas"];
								r["divisa_debena1"] = r["divisa_debeanaliticas"];
								r["divisa_haberna1"] = r["divisa_haberanaliticas"];
							}
						}
						else
						{
							if (this._tipoOrden == TipoOrden.Plan_analitico)
							{
								r["codigona1"] = "";
								r["nombrena1"] = "";
							}
							// Same plan and level 1: this row's amounts are added to the level 1
							// totals of the opening row at indice, and this row shows only level
							// 2. Example: an opener with debeanaliticas 100 followed by a row with
							// 40 leaves the opener's debena1 at 140 and this row's debena2 at 40.
							ldtResultados.Rows[indice]["debena1"] = Convert.ToDecimal(ldtResultados.Rows[indice]["debena1"]) + Convert.ToDecimal(r["debeanaliticas"]);
							ldtResultados.Rows[indice]["haberna1"] = Convert.ToDecimal(ldtResultados.Rows[indice]["haberna1"]) + Convert.ToDecimal(r["haberanaliticas"]);
							ldtResultados.Rows[indice]["divisa_debena1"] = Convert.ToDecimal(ldtResultados.Rows[indice]["divisa_debena1"]) + Convert.ToDecimal(r["divisa_debeanaliticas"]);
							ldtResultados.Rows[indice]["divisa_haberna1"] = Convert.ToDecimal(ldtResultados.Rows[indice]["divisa_haberna1"]) + Convert.ToDecimal(r["divisa_haberanaliticas"]);
							r["debena2"] = r["debeanaliticas"];
							r["haberna2"] = r["haberanaliticas"];
							r["divisa_debena2"] = r["divisa_debeanaliticas"];
							r["divisa_haberna2"] = r["divisa_haberanaliticas"];
						}
					}
				}
				// Codes blanked above yield labels made of a single space followed by the trimmed
				// name, or just a space.
				r["plananalitico"] = Convert.ToString(r["codplan"]) + " " + Convert.ToString(r["nomplan"]).TrimEnd();
				r["nivelanalitico1"] = Convert.ToString(r["codigona1"]) + " " + Convert.ToString(r["nombrena1"]).TrimEnd();
				r["nivelanalitico2"] = Convert.ToString(r["codigona2"]) + " " + Convert.ToString(r["nombrena2"]).TrimEnd();
			}
			if (!tlInsertarFilas)
			{
				// Groups the rows by entry and keeps every row except the first of each entry that
				// has more than one. ToList reads the grouping before any row is removed.
				var secundaria = from dr in ldtResultados.AsEnumerable() group dr by dr.Field<string>("asi") into g where g.Count() > 1 select g.Skip(1);
				foreach (var grupo in secundaria.ToList().SelectMany(g => g))
				{
					// Rows with a blank entry are left in place, even though they were grouped
					// together.
					if (!string.IsNullOrWhiteSpace(Convert.ToString(grupo["asi"])))
						ldtResultados.Rows.Remove(grupo);
				}
			}
		}

		/// <summary>
		/// Builds a table of totals for each plan and analytic level from the result rows, marks
		/// each group's level 1 and level 2 amounts, and hands it back through ldtAnalitica. The
		/// rows of ldtResultados are only read here.
		/// </summary>
		private void TratamientoTotalizarSecundarias(ref DataTable ldtResultados, ref DataTable ldtAnalitica)
		{
			// Only rows with a plan code take part. A table with none ends up as an empty totals
			// table.
			var secundaria = ldtResultados.AsEnumerable().Cast<DataRow>().Where(r => !String.IsNullOrWhiteSpace(r.Field<string>("codplan"))).ToList();
			DataTable tablaResultados = new DataTable();
			// With Codigo_analitico grouping, the analytic code and its name stand in as level 1
			// and level 2 stays empty. Otherwise rows are grouped by plan, level 1 and level 2.
			// Names take the greatest value in each group, and the four amounts are summed.
			if (this._tipoAgrupacion == TipoAgrupacion.Codigo_analitico)
				tablaResultados = (from c in secundaria
								   group c by new
								   {
									   codplan = c.Field<string>("codplan"),
									   codigoanalitico = c.Field<string>("codigoanalitico")
								   } into gcs
								   select new
								   {
									   codplan = gcs.Key.codplan,
									   codigona1 = gcs.Key.codigoanalitico,
									   codigona2 = string.Empty,
									   nomplan = gcs.Max(x => x.Field<string>("nomplan")),
									   nombrena1 = gcs.Max(x => x.Field<string>("nombreanalitico")),
									   nombrena2 = gcs.Max(x => x.Field<string>("nombrena2")),
									   debeanaliticas = gcs.Sum(x => x.Field<decimal>("debeanaliticas")),
									   haberanaliticas = gcs.Sum(x => x.Field<decimal>("haberanaliticas")),
									   divisa_debeanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_debeanaliticas")),
									   divisa_haberanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_haberanaliticas")),
								   })
								   .OrderBy(x => x.codplan)
								   .ThenBy(x => x.codigona1)
								   .__CopyToDataTable();
			else
				tablaResultados = (from c in secundaria
								   group c by new
								   {
									   codplan = c.Field<string>("codplan"),
									   codigona1 = c.Field<string>("codigona1"),
									   codigona2 = c.Field<string>("codigona2")
								   } into gcs
								   select new
								   {
									   codplan = gcs.Key.codplan,
									   codigona1 = gcs.Key.codigona1,
									   codigona2 = gcs.Key.codigona2,
									   nomplan = gcs.Max(x => x.Field<string>("nomplan")),
									   nombrena1 = gcs.Max(x => x.Field<string>("nombrena1")),
									   nombrena2 = gcs.Max(x => x.Field<string>("nombrena2")),
									   debeanaliticas = gcs.Sum(x => x.Field<decimal>("debeanaliticas")),
									   haberanaliticas = gcs.Sum(x => x.Field<decimal>("haberanaliticas")),
									   divisa_debeanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_debeanaliticas")),
									   divisa_haberanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_haberanaliticas")),
								   })
								   .OrderBy(x => x.codplan)
								   .ThenBy(x => x.codigona1)
								   .ThenBy(x => x.codigona2)
								   .__CopyToDataTable();

			// These columns are filled by the walk below. The level 1 columns of a row that opens
			// a group collect the sums of the level 2 rows under it.
			tablaResultados.Columns.Add("debena1", typeof(decimal)).DefaultValue = 0.0m;
			tablaResultados.Columns.Add("haberna1", typeof(decimal)).DefaultValue = 0.0m;
			tablaResultados.Columns.Add("divisa_debena1", typeof(decimal)).DefaultValue = 0.0m;
			tablaResultados.Columns.Add("divisa_haberna1", typeof(decimal)).DefaultValue = 0.0m;
			tablaResultados.Columns.Add("debena2", typeof(decimal)).DefaultValue = 0.0m;
			tablaResultados.Columns.Add("haberna2", typeof(decimal)).DefaultValue = 0.0m;
			tablaResultados.Columns.Add("divisa_debena2", typeof(decimal)).DefaultValue = 0.0m;
			tablaResultados.Columns.Add("divisa_haberna2", typeof(decimal)).DefaultValue = 0.0m;
			if (tablaResultados.Rows.Count > 0)
			{
				// drSiguiente and drAuxiliar are detached rows used only to hold copies of values.
				// drActual is replaced by the table row on each pass.
				var drActual = tablaResultados.NewRow();
				var drSiguiente = tablaResultados.NewRow();
				var drAuxiliar = tablaResultados.NewRow();
				var indiceNivel1 = 0;
				for (int i = 0; i < tablaResultados.Rows.Count; i++)
				{
					drActual = tablaResultados.Rows[i];
					if (i == 0)
					{
						drActual["debena1"] = drActual["debena2"] = drActual["debeanaliticas"];
						drActual["haberna1"] = drActual["haberna2"] = drActual["haberanaliticas"];
						drActual["divisa_debena1"] = drActual["divisa_debena2"] = drActual["divisa_debeanaliticas"];
						drActual["divisa_haberna1"] = drActual["divisa_haberna2"] = drActual["divisa_haberanaliticas"];

					}
					// Snapshot of the row before this pass blanks any codes. drAuxiliar receives
					// it at the end of the pass, so comparisons always see the previous row's
					// original codes.
					drSiguiente.ItemArray = (drActual.ItemArray.Clone() as object[]);
					if (i > 0)
					{
						// A new plan starts: the row opens both levels with its own amounts.
						if (drAuxiliar["codplan"].ToString() != drSiguiente["codplan"].ToString())
						{
							// Finds the rows of the previous plan and level 1. The filter is built
							// from their codes passed through DB.SQLString.
							DataRow[] delPlan = tablaResultados.Select("codplan = " + DB.SQLString(drAuxiliar["codplan"].ToString()) + " AND codigona1 = " + DB.SQLString(drAuxiliar["codigona1"].ToString()));
							// Only Sin_agrupar blanks the plan code on those rows.
							if (_tipoAgrupacion == TipoAgrupacion.Sin_agrupar)
								foreach (DataRow dr in delPlan)
									dr["codplan"] = "";
							indiceNivel1 = i;
							drActual["debena1"] = drActual["debena2"] = drActual["debeanaliticas"];
							drActual["haberna1"] = drActual["haberna2"] = drActual["haberanaliticas"];
							drActual["divisa_debena1"] = drActual["divisa_debena2"] = drActual["divisa_debeanaliticas"];
							drActual["divisa_haberna1"] = drActual["divisa_haberna2"] = drActual["divisa_haberanaliticas"];
						}
						else
						{
							// Same plan, new level 1: the row opens a level 1 group. Its level 2
							// is filled only when it has a level 2 code.
							if (drAuxiliar["codigona1"].ToString() != drSiguiente["codigona1"].ToString())
							{
								// These groupings show the plan only on the row where it changes.
								if (_tipoAgrupacion == TipoAgrupacion.Codigo_analitico || _tipoAgrupacion == TipoAgrupacion.Nivel_1 || _tipoAgrupacion == TipoAgrupacion.Nivel_2)
									drActual["codplan"] = "";
								indiceNivel1 = i;
								drActual["debena1"] = drActual["debeanaliticas"];
								drActual["haberna1"] = drActual["haberanaliticas"];
								drActual["divisa_debena1"] = drActual["divisa_debeanaliticas"];
								drActual["divisa_haberna1"] = drActual["divisa_haberanaliticas"];
								if (!string.IsNullOrEmpty(System.Convert.ToString(drActual["codigona2"])))
								{
									drActual["debena2"] = drActual["debeanaliticas"];
									drActual["haberna2"] = drActual["haberanaliticas"];
									drActual["divisa_debena2"] = drActual["divisa_debeanaliticas"];
									drActual["divisa_haberna2"] = drActual["divisa_haberanaliticas"];
								}
							}
							else
							{
								// Same plan and level 1 but a new level 2. The row shows only its
								// level 2 amounts, and its sums are added to the row that opened
								// its level 1 group. Empty strings are treated as
								// zero so the first addition does not fail.
								if (drAuxiliar["codigona2"].ToString() != drSiguiente["codigona2"].ToString())
								{
									drActual["codplan"] = "";
									drActual["codigona1"] = "";
									drActual["debena2"] = drActual["debeanaliticas"];
									drActual["haberna2"] = drActual["haberanaliticas"];
									drActual["divisa_debena2"] = drActual["divisa_debeanaliticas"];
									drActual["divisa_haberna2"] = drActual["divisa_haberanaliticas"];
									// indiceNivel1 is the last row that opened a plan or level 1
									// group, or 0 for the first row. Example: rows (P, A, x) then
									// (P, A, y) make row 0 collect both amounts in its level 1
									// columns.
									DataRow[] delPlan = { tablaResultados.Rows[indiceNivel1] };
									if (delPlan.Length > 0)
									{
										if (!String.IsNullOrEmpty(delPlan[0]["debena1"].ToString()))
											delPlan[0]["debena1"] = Convert.ToDecimal(delPlan[0]["debena1"]) + Convert.ToDecimal(drActual.Field<decimal>("debeanaliticas"));
										else
											delPlan[0]["debena1"] = Convert.ToDecimal(drActual.Field<decimal>("debeanaliticas"));
										if (!String.IsNullOrEmpty(delPlan[0]["haberna1"].ToString()))
											delPlan[0]["haberna1"] = Convert.ToDecimal(delPlan[0]["haberna1"]) + Convert.ToDecimal(drActual.Field<decimal>("haberanaliticas"));
										else
											delPlan[0]["haberna1"] = Convert.ToDecimal(drActual.Field<decimal>("haberanaliticas"));
										if (!String.IsNullOrEmpty(delPlan[0]["divisa_debena1"].ToString()))
											delPlan[0]["divisa_debena1"] = Convert.ToDecimal(delPlan[0]["divisa_debena1"]) + Convert.ToDecimal(drActual.Field<decimal>("divisa_debeanaliticas"));
										else
											delPlan[0]["divisa_debena1"] = Convert.ToDecimal(drActual.Field<decimal>("divisa_debeanaliticas"));
										if (!String.IsNullOrEmpty(delPlan[0]["divisa_haberna1"].ToString()))
											delPlan[0]["divisa_haberna1"] = Convert.ToDecimal(delPlan[0]["divisa_haberna1"]) + Convert.ToDecimal(drActual.Field<decimal>("divisa_haberanaliticas"));
										else
											delPlan[0]["divisa_haberna1"] = Convert.ToDecimal(drActual.Field<decimal>("divisa_haberanaliticas"));
									}
								}
							}
						}
					}
					// Carries this row's unmodified values forward as the previous row for the
					// next pass.
					drAuxiliar.ItemArray = (drSiguiente.ItemArray.Clone() as object[]);
				}
			}
			// The ref argument is replaced with the new table, not filled in place.
			ldtAnalitica = tablaResultados;
		}

		/// <summary>
		/// Sums each listed column over all rows of tdtDatos and writes the totals into tdrTotal.
		/// Listed columns that the table lacks are ignored.
		/// </summary>
		private void TotalizarPlan(List<string> tlisColumnasAcumulables, DataTable tdtDatos, ref DataRow tdrTotal)
		{
			// A column listed twice makes Add throw.
			System.Collections.Generic.Dictionary<string, decimal> lcdDatosPlan = new System.Collections.Generic.Dictionary<string, decimal>();

			// Inicializar los datos del plan totalizable
			foreach (string profundidad in tlisColumnasAcumulables)
					lcdDatosPlan.Add(profundidad, 0.0m);

			// Comprobar que todos los valores están en el datatable
			foreach (string columna in lcdDatosPlan.Keys.ToArray())
			{
				// Keys are copied to an array first so entries can be removed while looping.
				if (!tdtDatos.Columns.Contains(columna))
					lcdDatosPlan.Remove(columna);
			}

			foreach (DataRow ldrDataRow in tdtDatos.Rows)
			{
				foreach (string columna in lcdDatosPlan.Keys.ToArray())
				{
					// Each cell is parsed from its text with the current culture. A DBNull or
					// non-numeric cell makes decimal.Parse throw.
					lcdDatosPlan[columna] += decimal.Parse(ldrDataRow[columna].ToString());
				}
			}

			// Setear valor columnas
			foreach (string columna in lcdDatosPlan.Keys.ToArray())
			{
				// Only columns present in tdtDatos are written, so tdrTotal must contain all of
				// them.
				tdrTotal[columna] = lcdDatosPlan[columna];
			}
		}

		/// <summary>
		/// True when any of the plan, level 1 or level 2 codes is not blank. Null and DBNull count
		/// as blank.
		/// </summary>
		private bool ContieneInformacionAnalitica(DataRow ldr)
		{
			return !string.IsNullOrWhiteSpace(System.Convert.ToString(ldr["codplan"])) || !string.IsNullOrWhiteSpace(System.Convert.ToString(ldr["codigona1"])) || !string.IsNullOrWhiteSpace(System.Convert.ToString(ldr["codigona2"]));
		}

		/// <summary>
		/// Moves the secondary account of the row at tnIndiceSecundaria onto a new row inserted
		/// right after it. The original row keeps its own amounts and loses the secondary data.
		/// </summary>
		private void TratamientoCuentasSecundariasIndice(int tnIndiceSecundaria, ref DataTable ldtResultados)
		{
			// The new row carries the secondary account as its account and its name as the
			// definition. Its own amounts are zero, so it adds nothing to the main totals.
			DataRow nuevaFila = ldtResultados.NewRow();

			nuevaFila["empresa"] = ldtResultados.Rows[tnIndiceSecundaria]["empresa"];
			nuevaFila["cuenta"] = ldtResultados.Rows[tnIndiceSecundaria]["secundaria"];
			nuevaFila["definicion"] = ldtResultados.Rows[tnIndiceSecundaria]["nombresecundaria"];
			nuevaFila["debe"] = 0.0m;
			nuevaFila["haber"] = 0.0m;
			nuevaFila["divisa_debe"] = 0.0m;
			nuevaFila["divisa_haber"] = 0.0m;
			nuevaFila["debesecundaria"] = ldtResultados.Rows[tnIndiceSecundaria]["debesecundaria"];
			nuevaFila["habersecundaria"] = ldtResultados.Rows[tnIndiceSecundaria]["habersecundaria"];
			nuevaFila["divisa_debesecundaria"] = ldtResultados.Rows[tnIndiceSecundaria]["divisa_debesecundaria"];
			nuevaFila["divisa_habersecundaria"] = ldtResultados.Rows[tnIndiceSecundaria]["divisa_habersecundaria"];
			nuevaFila["numero"] = ldtResultados.Rows[tnIndiceSecundaria]["numero"];
			// Copying the grouping column keeps the new row in the same report group as the row it
			// came from.
			nuevaFila[nombreColumnaFicticiaAgrupacion] = ldtResultados.Rows[tnIndiceSecundaria][nombreColumnaFicticiaAgrupacion];

			// Quitar la cuenta secundaria de la primera fila
			ldtResultados.Rows[tnIndiceSecundaria]["secundaria"] = "";
			ldtResultados.Rows[tnIndiceSecundaria]["nombresecundaria"] = "";
			ldtResultados.Rows[tnIndiceSecundaria]["debesecundaria"] = 0.0m;
			ldtResultados.Rows[tnIndiceSecundaria]["habersecundaria"] = 0.0m;
			ldtResultados.Rows[tnIndiceSecundaria]["divisa_debesecundaria"] = 0.0m;
			ldtResultados.Rows[tnIndiceSecundaria]["divisa_habersecundaria"] = 0.0m;

			// A caller walking rows by index finds the new row at the next index and must step
			// past it.
			ldtResultados.Rows.InsertAt(nuevaFila, tnIndiceSecundaria + 1);
		}

		/// <summary>
		/// Evaluates tcExpresion for every row into a new plain string column named tcNomreColumna.
		/// The values are fixed when this runs and are not recalculated when other columns change
		/// later.
		/// </summary>
		private void CrearColumnaAgrupacion(string tcNomreColumna, string tcExpresion, ref DataTable tdtResultados)
		{
			// A temporary expression column does the evaluation. The method throws if the table
			// already has a column with this name or with tcNomreColumna.
			DataColumn ldc = new DataColumn("__colfake__", typeof(string), tcExpresion);
			DataColumn ldc2 = new DataColumn(tcNomreColumna, typeof(string));

			tdtResultados.Columns.Add(ldc);
			tdtResultados.Columns.Add(ldc2);

			foreach (DataRow dr in tdtResultados.Rows)
				dr[tcNomreColumna] = dr["__colfake__"];

			// Removing the expression column leaves only the copied values.
			tdtResultados.Columns.Remove(ldc);
		}
	}
}
