/*
 * Post-processes journal result tables that carry analytic plan and level columns, mostly editing
 * the passed tables in place and sometimes handing back a re-sorted or regrouped copy through ref.
 * tratamientoOrdenado walks rows in order and keeps one anchor row per plan or level-1 change,
 * adding later rows' amounts into that anchor's level-1 columns. tratamientoTotalizarSecundarias
 * first groups the analytic rows, then makes the same kind of walk over the grouped copy.
 * tratamientoOpcionLineasSeparacion inserts blank separator rows, and tratamientoAcumuladosBase
 * chooses the ordered path when ordenadoPlanAnalitico is set; under multi-year grouping that path
 * adds year header and total rows. The instance fields agrupacionAnalitica, ordenadoPlanAnalitico,
 * excluirSubtotales, incluirAcumulados, _lAgrupadoporejercicio and nombreColumnaAgupacion decide
 * which branches run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase que puede ser tanto el Diario General como el Analítico
    /// </summary>
    public partial class LibroDiario : Listados
    {
        /// <summary>
        /// Works out level subtotals per entry ("asi") within a single pass. The first row of each
        /// entry, and each row where the plan or level-1 code changes, becomes the anchor; a
        /// following row with the same plan and level-1 code adds its amounts into the anchor's na1
        /// columns and keeps its own amounts in its na2 columns. The pass relies on rows of one
        /// entry and one level being next to each other.
        /// </summary>
        private void tratamientoOrdenado(ref DataTable ldtResultados)
        {
            //eliminacion de asientos sin datos analiticos por enterno en sage 50, en sage200 el proceso de calculo si descarta estas filas
            foreach (DataRow ldrDelete in ldtResultados.Select("codplan = ''"))
            {
                // Delete only marks the row; the AcceptChanges call that follows is what removes
                // it, so that IndexOf and the anchor indices in the loop point at surviving rows
                // only.
                ldrDelete.Delete();
            }
            // Rows whose codplan is DBNull or only blanks can survive the Select; the blank check
            // inside the loop skips them.
            ldtResultados.AcceptChanges();
            //tratamiento ordenado mejorada 
            if (agrupacionAnalitica == TipoAgrupacion.Codigo_analitico)
            {
                // Only this grouping re-sorts. The ToTable copy replaces the caller's table
                // through ref, so the caller from then on holds the sorted copy and not the table
                // it passed in.
                ldtResultados.DefaultView.Sort = "EJERCICIO asc, empresa ASC, codplan ASC, codigoanalitico ASC, Fecha ASC,  asiento ASC, cuenta ASC, linea ASC";
                ldtResultados = ldtResultados.DefaultView.ToTable();
            }

            // These start empty, so the first row with a non-empty "asi" always takes the
            // new-entry branch. lidxAnaliticaPlan is the index of the row that currently collects
            // level-1 sums.
            string lstrasientoini = "";
            string lstrCodplanIni = "";
            string lstrCodigona1ini = "";
            bool lbcambioplan = false;
            int lidxAnaliticaPlan = 0;

            foreach (DataRow ldr in ldtResultados.Rows)
            {
                // Convert of DBNull gives an empty string, so rows with a null plan are left
                // untouched, like rows with a blank plan.
                if (!string.IsNullOrEmpty(ldr["codplan"].ToString().Trim())) // no es apunte del libro diario
                {
                    // "asi" is compared as text and is the key that tells one entry from the next;
                    // the "asiento" column is not used here.
                    if (lstrasientoini != Convert.ToString(ldr["asi"]))
                    {
                        //cambio de asiento
                        lstrasientoini = Convert.ToString(ldr["asi"]);
                        lstrCodplanIni = Convert.ToString(ldr["codplan"]);
                        lstrCodigona1ini = Convert.ToString(ldr["codigona1"]);
                        // IndexOf scans the row collection, and the index it returns is what the
                        // accumulating branch later writes back to.
                        lidxAnaliticaPlan = ldtResultados.Rows.IndexOf(ldr);
                        //agrupacion por asiento
                        if (contieneInformacionAnalitica(ldr))
                        {
                            // Grid group key, for example "asi" "12 " with codplan "P1" gives
                            // "12P1", so the lines of one entry are grouped per plan.
                            ldr["GroupSageReports3"] = $"{Convert.ToString(ldr["asi"]).TrimEnd()}{Convert.ToString(ldr["codplan"]).TrimEnd()}";
                        }

                        // With a level-2 code, the row's own amounts seed both levels; without
                        // one, only the level-1 columns are set and the na2 columns keep whatever
                        // they held.
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(ldr["codigona2"])))
                        {
                            //guardo los valores en la analitica de nivel 1 y analitica de nivel 2
                            ldr["debena1"] = ldr["debena2"] = ldr["debeanaliticas"];
                            ldr["haberna1"] = ldr["haberna2"] = ldr["haberanaliticas"];

                            ldr["divisa_debena1"] = ldr["divisa_debena2"] = ldr["divisa_debeanaliticas"];
                            ldr["divisa_haberna1"] = ldr["divisa_haberna2"] = ldr["divisa_haberanaliticas"];
                        }
                        else
                        {
                            ldr["debena1"] = ldr["debeanaliticas"];
                            ldr["haberna1"] = ldr["haberanaliticas"];

                            ldr["divisa_debena1"] = ldr["divisa_debeanaliticas"];
                            ldr["divisa_haberna1"] = ldr["divisa_haberanaliticas"];
                        }
                    }
                    else
                    {
                        //grupo del grid -> para ver las lineas de cada asiento ordenado por analiticas
                        #region agrupacion
                        if (contieneInformacionAnalitica(ldr))
                        {
                            // Follow-on lines of an entry get an empty GroupSageReports2 and the
                            // same entry-plus-plan key as the first line.
                            ldr["GroupSageReports2"] = "";
                            ldr["GroupSageReports3"] = $"{Convert.ToString(ldr["asi"]).TrimEnd()}{Convert.ToString(ldr["codplan"]).TrimEnd()}";
                        }
                        #endregion

                        //19577 - Arrastraba datos de cabecera si la asiento tenia multiples niveles diferentes
                        switch (agrupacionAnalitica)
                        {
                            // Plan grouping treats every follow-on line as a change, so each line
                            // becomes its own anchor and nothing is added into an earlier row.
                            case TipoAgrupacion.Plan:
                                lbcambioplan = true;
                                break;
                            case TipoAgrupacion.Codigo_analitico:
                                lbcambioplan = lstrCodplanIni != Convert.ToString(ldr["codplan"]);
                                break;
                            default:
                                lbcambioplan = lstrCodplanIni != Convert.ToString(ldr["codplan"]);
                                break;
                        }

                        // Only one branch runs: a plan change starts a new anchor, then a level-1
                        // change does, and only when both codes match does the row add into the
                        // anchor.
                        if (lbcambioplan)
                        {
                            //si cambia el plan guarda reinicia el valor del plan y guarda la columns de sumatorio a 0
                            lstrCodplanIni = Convert.ToString(ldr["codplan"]);
                            lstrCodigona1ini = Convert.ToString(ldr["codigona1"]);
                            lidxAnaliticaPlan = ldtResultados.Rows.IndexOf(ldr);
                            //seleccion y guardado de la analitica de nivel 1 y analitica de nivel 2
                            if (!string.IsNullOrWhiteSpace(Convert.ToString(ldr["codigona2"])))
                            {
                                ldr["debena1"] = ldr["debena2"] = ldr["debeanaliticas"];
                                ldr["haberna1"] = ldr["haberna2"] = ldr["haberanaliticas"];

                                ldr["divisa_debena1"] = ldr["divisa_debena2"] = ldr["divisa_debeanaliticas"];
                                ldr["divisa_haberna1"] = ldr["divisa_haberna2"] = ldr["divisa_haberanaliticas"];
                            }
                            else
                            {
                                ldr["debena1"] = ldr["debeanaliticas"];
                                ldr["haberna1"] = ldr["haberanaliticas"];

                                ldr["divisa_debena1"] = ldr["divisa_debeanaliticas"];
                                ldr["divisa_haberna1"] = ldr["divisa_haberanaliticas"];
                            }

                        }
                        else if (lstrCodigona1ini != Convert.ToString(ldr["codigona1"]) || string.IsNullOrWhiteSpace(Convert.ToString(ldr["codigona1"])))
                        {
                            //si cambia el nivel 1 guarda reinicia el valor del plan y guarda la columns de sumatorio a 0
                            lstrCodigona1ini = Convert.ToString(ldr["codigona1"]);
                            // A blank level-1 code also counts as a change, so rows without a
                            // level-1 code never add into one another.
                            lidxAnaliticaPlan = ldtResultados.Rows.IndexOf(ldr);

                            //seleccion y guardado de la analitica de nivel 1 y analitica de nivel 2
                            if (!string.IsNullOrWhiteSpace(Convert.ToString(ldr["codigona2"])))
                            {
                                ldr["debena1"] = ldr["debena2"] = ldr["debeanaliticas"];
                                ldr["haberna1"] = ldr["haberna2"] = ldr["haberanaliticas"];

                                ldr["divisa_debena1"] = ldr["divisa_debena2"] = ldr["divisa_debeanaliticas"];
                                ldr["divisa_haberna1"] = ldr["divisa_haberna2"] = ldr["divisa_haberanaliticas"];
                            }
                            else
                            {
                                ldr["debena1"] = ldr["debeanaliticas"];
                                ldr["haberna1"] = ldr["haberanaliticas"];

                                ldr["divisa_debena1"] = ldr["divisa_debeanaliticas"];
                                ldr["divisa_haberna1"] = ldr["divisa_haberanaliticas"];
                            }
                        }
                        else
                        {
                            //no cambian ni el plan ni el nivel -> se acumula el saldo 
                            ldtResultados.Rows[lidxAnaliticaPlan]["debena1"] = Convert.ToDecimal(ldtResultados.Rows[lidxAnaliticaPlan]["debena1"]) + Convert.ToDecimal(ldr["debeanaliticas"]);
                            ldtResultados.Rows[lidxAnaliticaPlan]["haberna1"] = Convert.ToDecimal(ldtResultados.Rows[lidxAnaliticaPlan]["haberna1"]) + Convert.ToDecimal(ldr["haberanaliticas"]);

                            ldtResultados.Rows[lidxAnaliticaPlan]["divisa_debena1"] = Convert.ToDecimal(ldtResultados.Rows[lidxAnaliticaPlan]["divisa_debena1"]) + Convert.ToDecimal(ldr["divisa_debeanaliticas"]);
                            ldtResultados.Rows[lidxAnaliticaPlan]["divisa_haberna1"] = Convert.ToDecimal(ldtResultados.Rows[lidxAnaliticaPlan]["divisa_haberna1"]) + Convert.ToDecimal(ldr["divisa_haberanaliticas"]);

                            // Example: in one entry, plan P1, level X, debe 100; then P1, X, 30;
                            // then P1, Y, 20. Row 1 becomes the anchor with debena1 100. Row 2
                            // raises the anchor to 130 and keeps 30 in debena2. Row 3 becomes a
                            // new anchor with debena1 20. Convert.ToDecimal throws on DBNull, so
                            // anchor and row amounts must be non-null.
                            ldr["debena2"] = ldr["debeanaliticas"];
                            ldr["haberna2"] = ldr["haberanaliticas"];

                            ldr["divisa_debena2"] = ldr["divisa_debeanaliticas"];
                            ldr["divisa_haberna2"] = ldr["divisa_haberanaliticas"];
                        }
                    }

                    // PadRight only pads and never cuts, so a code longer than 5 or 7 characters
                    // shifts the name to the right. For example, "P1" with "Ventas" gives "P1
                    // Ventas".
                    ldr["plananalitico"] = Convert.ToString(ldr["codplan"]).PadRight(5, ' ') + Convert.ToString(ldr["nomplan"]);
                    ldr["nivelanalitico1"] = Convert.ToString(ldr["codigona1"]).PadRight(7, ' ') + Convert.ToString(ldr["nombrena1"]);
                    ldr["nivelanalitico2"] = Convert.ToString(ldr["codigona2"]).PadRight(7, ' ') + Convert.ToString(ldr["nombrena2"]);
                }
            }
        }

        /// <summary>
        /// Builds a separate table of analytic totals per plan and levels and returns it through
        /// ldtAnalitica. For not-ordered Nivel_2 grouping, it first drops rows of ldtResultados
        /// that have a plan but no level-2 code.
        /// </summary>
        private void tratamientoTotalizarSecundarias(ref DataTable ldtResultados, ref DataTable ldtAnalitica)
        {
            // eliminados los registros de primarias menos el primero de cada grupo. Conserva datos analíticos
            if (!ordenadoPlanAnalitico && agrupacionAnalitica == TipoAgrupacion.Nivel_2)
            {
                // Select returns a fixed array, so removing rows from the table while looping over
                // that array does not disturb the loop.
                foreach (DataRow item in ldtResultados.Select("codplan <> '' AND  codigona2 = ''"))
                {
                    ldtResultados.Rows.Remove(item);
                }
                ldtResultados.AcceptChanges();
            }
            // listado de filas de analiticas a agrupar y ordenar
            List<DataRow> rows1 = ldtResultados.AsEnumerable().Cast<DataRow>()
                .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("codplan")))
                .OrderBy(x => x.Field<string>("codplan")).ThenBy(x => x.Field<string>("codigona1")).ThenBy(x => x.Field<string>("codigona2")).ToList();
            // tabla donde se volcaran los datos agrupados ordenados por cuenta y niveles
            DataTable dt = new DataTable();
            // agrupacion segun si es por nivel 1 o 2 de analitica
            if (agrupacionAnalitica == TipoAgrupacion.Codigo_analitico)
            {
                // For Codigo_analitico, groups by plan and codigoanalitico; that code is placed in
                // the codigona1 slot, codigona2 is left empty, and the name comes from
                // nombreanalitico. Field<decimal> throws on DBNull, so each amount column must be
                // non-null.
                dt = (from c in rows1
                      group c by new { codplan = c.Field<string>("codplan"), codigoanalitico = c.Field<string>("codigoanalitico") } into gcs
                      select new
                      {
                          // Max picks one name per group by default string comparison; the amounts
                          // are group sums.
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
                      }).OrderBy(x => x.codplan).ThenBy(x => x.codigona1).ThenBy(x => x.codigona2).__CopyToDataTable();
            }
            else
            {
                // Any other grouping keys on plan, level 1 and level 2, so each grouped row is one
                // distinct combination of the three codes.
                dt = (from c in rows1
                      group c by new { codplan = c.Field<string>("codplan"), codigona1 = c.Field<string>("codigona1"), codigona2 = c.Field<string>("codigona2") } into gcs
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
                      }).OrderBy(x => x.codplan).ThenBy(x => x.codigona1).ThenBy(x => x.codigona2).__CopyToDataTable();
            }
            // tratamiento de campos para datagridview en la presentacion
            dt.Columns.Add("debena1", typeof(decimal)).DefaultValue = 0.0m;
            // The walk below fills these level columns; the grouped sums stay in the "analiticas"
            // columns.
            dt.Columns.Add("haberna1", typeof(decimal)).DefaultValue = 0.0m;
            dt.Columns.Add("divisa_debena1", typeof(decimal)).DefaultValue = 0.0m;
            dt.Columns.Add("divisa_haberna1", typeof(decimal)).DefaultValue = 0.0m;
            dt.Columns.Add("debena2", typeof(decimal)).DefaultValue = 0.0m;
            dt.Columns.Add("haberna2", typeof(decimal)).DefaultValue = 0.0m;
            dt.Columns.Add("divisa_debena2", typeof(decimal)).DefaultValue = 0.0m;
            dt.Columns.Add("divisa_haberna2", typeof(decimal)).DefaultValue = 0.0m;
            // An empty grouping skips the walk, and ldtAnalitica then receives a table with no
            // rows.
            if (dt.Rows.Count > 0)
            {
                // dar soon points at real rows of dt. dard and dadIni stay detached scratch rows
                // holding copies of the current and previous row values.
                DataRow dar = dt.NewRow();
                DataRow dard = dt.NewRow();
                DataRow dadIni = dt.NewRow();
                // Index of the row that collects level-1 totals for the current plan and level-1
                // block.
                int idxCheck1 = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dar = dt.Rows[i];
                    // The first grouped row seeds both levels and becomes the first level-1
                    // anchor; no comparison is made because there is no previous row.
                    if (i == 0)
                    {
                        // primer registro
                        dar["debena1"] = dar["debena2"] = dar["debeanaliticas"];
                        dar["haberna1"] = dar["haberna2"] = dar["haberanaliticas"];

                        dar["divisa_debena1"] = dar["divisa_debena2"] = dar["divisa_debeanaliticas"];
                        dar["divisa_haberna1"] = dar["divisa_haberna2"] = dar["divisa_haberanaliticas"];

                        idxCheck1 = dt.Rows.IndexOf(dar);
                    }

                    // Copied before any branch blanks codplan or codigona1 on dar, so later
                    // comparisons use the real codes and not the blanked display values.
                    dard.ItemArray = dar.ItemArray.Clone() as object[];
                    if (i > 0)
                    {
                        // solo se compararan las cuentas 1 y 2 dado que el nivel 3 (registro en curso) es un registro unico
                        if (dadIni["codplan"].ToString() != dard["codplan"].ToString())
                        {
                            //cambia la cuenta -> no se agrupa, consevando todos los valores
                            idxCheck1 = dt.Rows.IndexOf(dar);
                            dar["debena1"] = dar["debena2"] = dar["debeanaliticas"];
                            dar["haberna1"] = dar["haberna2"] = dar["haberanaliticas"];

                            dar["divisa_debena1"] = dar["divisa_debena2"] = dar["divisa_debeanaliticas"];
                            dar["divisa_haberna1"] = dar["divisa_haberna2"] = dar["divisa_haberanaliticas"];
                        }
                        else if (dadIni["codigona1"].ToString() != dard["codigona1"].ToString())
                        {
                            //cambia la analitica de nivel 1 -> actualiza idxCheck1 para que los subtotales se coloquen en la fila correcta e inicializa valores de los campos del nivel 2
                            idxCheck1 = dt.Rows.IndexOf(dar);
                            // A new level-1 code under the same plan blanks the plan code, so the
                            // grid shows each plan only once.
                            dar["codplan"] = "";
                            dar["debena1"] = dar["debena2"] = dar["debeanaliticas"];
                            dar["haberna1"] = dar["haberna2"] = dar["haberanaliticas"];

                            dar["divisa_debena1"] = dar["divisa_debena2"] = dar["divisa_debeanaliticas"];
                            dar["divisa_haberna1"] = dar["divisa_haberna2"] = dar["divisa_haberanaliticas"];
                        }
                        else if (dadIni["codigona2"].ToString() != dard["codigona2"].ToString())
                        {
                            //cambia la analitica de nivel 2 -> acumula en el que valor del campo debenx|haberx correspondiente al nivel de la cuenta definida por idxCheck1 
                            dar["codplan"] = "";
                            // Same plan and level 1 with a new level 2: both higher codes are
                            // blanked, the row shows only its level-2 amounts, and its sums are
                            // added into the level-1 anchor.
                            dar["codigona1"] = "";
                            dar["debena2"] = dar["debeanaliticas"];
                            dar["haberna2"] = dar["haberanaliticas"];

                            dar["divisa_debena2"] = dar["divisa_debeanaliticas"];
                            dar["divisa_haberna2"] = dar["divisa_haberanaliticas"];

                            // Example: grouped rows (P1,A,x,10), (P1,A,y,5), (P1,B,z,7). Row 0
                            // gets debena1 10 and is the anchor. Row 1 adds 5, so the anchor
                            // reaches 15. Row 2 starts a new anchor with 7. The anchor's own
                            // amount is part of its level-1 total.
                            dt.Rows[idxCheck1]["debena1"] = Convert.ToDecimal(dt.Rows[idxCheck1]["debena1"]) + Convert.ToDecimal(dar["debeanaliticas"]);
                            dt.Rows[idxCheck1]["haberna1"] = Convert.ToDecimal(dt.Rows[idxCheck1]["haberna1"]) + Convert.ToDecimal(dar["haberanaliticas"]);

                            dt.Rows[idxCheck1]["divisa_debena1"] = Convert.ToDecimal(dt.Rows[idxCheck1]["divisa_debena1"]) + Convert.ToDecimal(dar["divisa_debeanaliticas"]);
                            dt.Rows[idxCheck1]["divisa_haberna1"] = Convert.ToDecimal(dt.Rows[idxCheck1]["divisa_haberna1"]) + Convert.ToDecimal(dar["divisa_haberanaliticas"]);
                        }
                    }
                    // Holds the unblanked codes of this row for the next row's comparison.
                    dadIni.ItemArray = dard.ItemArray.Clone() as object[];
                }
            }
            // The caller's ldtAnalitica is replaced by the newly built table.
            ldtAnalitica = dt;
        }

        private bool contieneInformacionAnalitica(DataRow ldr)
        {
            // True when any of the three codes is non-blank; null values become empty strings and
            // count as blank.
            return (!string.IsNullOrWhiteSpace(Convert.ToString(ldr["codplan"])) || !string.IsNullOrWhiteSpace(Convert.ToString(ldr["codigona1"])) || !string.IsNullOrWhiteSpace(Convert.ToString(ldr["codigona2"])));
        }

        private void tratamientoOpcionLineasSeparacion(ref DataTable ldtResultados)
        {
            //Tratamiento añadido para saltos de linea definidos por la seleccion del usuario (excluirSubtotales, agrupacionAnalitica == TipoAgrupacion.Sin_agrupar)
            Stack<int> laStackRowIndex = new Stack<int>();
            // Collects the positions where blank rows will go. With excluirSubtotales, the
            // positions are where the entry number changes; otherwise, they come right after each
            // "TOTAL ASIENTO" row.
            if (excluirSubtotales)
            {
                // 0 means no entry seen yet, so no separator goes before the first entry; rows
                // with a null asiento are passed over.
                int lasiento = 0;
                foreach (DataRow dr in ldtResultados.Rows) // obtener filas para añadir linea, descartando subtotales
                {
                    if (dr["asiento"] != System.DBNull.Value)
                    {
                        if (Convert.ToInt32(dr["asiento"]) != lasiento && lasiento != 0)
                        {
                            // The blank row goes before the first row of the new entry.
                            laStackRowIndex.Push(ldtResultados.Rows.IndexOf(dr));
                        }
                        lasiento = Convert.ToInt32(dr["asiento"]);
                    }
                }
            }
            else
            {
                // obtener filas para añadir lineas, usando en este caso la columna oculta nombreColumnaAgupacion creada para este proposito 
                foreach (DataRow dr in ldtResultados.Rows)
                {
                    if (dr[nombreColumnaAgupacion] != DBNull.Value && dr[nombreColumnaAgupacion].ToString().StartsWith("TOTAL ASIENTO"))
                    {
                        // +1 places the blank row after the total row. For a total on the last row
                        // this equals the row count, so the new row goes at the end.
                        laStackRowIndex.Push(ldtResultados.Rows.IndexOf(dr) + 1);
                    }
                }
            }
            //añadir filas a los datos recogidos
            foreach (int item in laStackRowIndex)
            {
                // A Stack enumerates the most recently pushed entry first, and indices were pushed
                // in rising order, so rows go in from the bottom up. For example, pushes 3 then 7
                // insert at 7 first, so position 3 still points where it did.
                DataRow dr = ldtResultados.NewRow();
                ldtResultados.Rows.InsertAt(dr, item);
            }
        }
        
        private void tratamientoAcumuladosBase(ref DataTable ldtResultados, ref DataTable ldtLibroDiarioAcumuladoAnt)
        {
            // The chosen method's returned table replaces the caller's table.
            if (this.ordenadoPlanAnalitico)
            {
                ldtResultados = tratamientoAcumuladosBaseOrdenado(ref ldtResultados, ref ldtLibroDiarioAcumuladoAnt);
            }
            else
            {
                ldtResultados = tratamientoAcumuladosBaseSinOrdenar(ref ldtResultados);
            }
        }
        /// <summary>
        /// Método que trata los datos para el Libro Diario ordenado por plan
        /// </summary>
        /// <param name="ldtResultados"></param>
        /// <param name="ldtLibroDiarioAcumuladoAnt"></param>
        private DataTable tratamientoAcumuladosBaseOrdenado(ref DataTable ldtResultados, ref DataTable ldtLibroDiarioAcumuladoAnt)
        {
            // analitica stays an empty table unless prior-period data exists and accumulated
            // totals are requested.
            DataTable analitica = new DataTable();
            if (ldtLibroDiarioAcumuladoAnt.Rows.Count > 0 && incluirAcumulados)
            {
                AgruparAnaliticaAcumulado(ref analitica, ref ldtLibroDiarioAcumuladoAnt);
            }
            if (ldtResultados.Rows.Count > 0)
            {
                // Accumulated figures are shown only when the option is on and the grouped
                // prior-period table has rows.
                bool mostrarAcumulado = incluirAcumulados && analitica != null && analitica.Rows.Count > 0;

                // Sin_agrupar and Plan have their own paths; every other grouping value goes to
                // the default path.
                switch (this.agrupacionAnalitica)
                {
                    case TipoAgrupacion.Sin_agrupar:
                        this.AgruparOrdenacionPlanDatos(ref ldtResultados);
                        this.TratarOrdenadoPlanSinAgrupar(ref ldtResultados, ref analitica, mostrarAcumulado);
                        break;
                    case TipoAgrupacion.Plan:
                        this.TratarOrdenadoPlanAgrupadoPlan(ref ldtResultados, ref analitica, mostrarAcumulado);
                        break;
                    default:
                        this.TratarOrdenadoPlanAgrupado(ref ldtResultados, ref analitica, mostrarAcumulado);
                        break;
                }
                // Multi-year layout: year header and total rows are inserted first, then the year
                // label column is filled.
                if (_lAgrupadoporejercicio)
                {
                    TratamientoAcumuladosBaseOrdenadoPlan(ref ldtResultados);
                    if (ldtResultados.Rows.Count > 0)
                    {
                        // SetOrdinal(0) makes the year label the first column in this layout only.
                        ldtResultados.Columns.Add("multiejercicio", typeof(string));
                        ldtResultados.Columns["multiejercicio"].SetOrdinal(0);
                        foreach (DataRow ldr in ldtResultados.Rows)
                        {
                            if (!_lAgrupadoporejercicio)
                                ldr["multiejercicio"] = ldr["ejercicio"];
                            else if (ldr["bold"] != System.DBNull.Value && Convert.ToBoolean(ldr["bold"]))
                            {
                                ldr["bold"] = true;
                                ldr["multiejercicio"] = ldr["ejercicio"];
                            }

                            // Only rows marked "MULTIEJERCICIO", which are bold when inserted,
                            // keep the year in multiejercicio; every other row, including those
                            // with an empty marker, ends up with an empty label.
                            if (!string.IsNullOrEmpty(ldr["GroupSageReports3"].ToString()))
                            {
                                if (ldr["GroupSageReports3"].ToString() != "MULTIEJERCICIO")
                                    ldr["multiejercicio"] = "";
                            }
                            else
                            {
                                ldr["multiejercicio"] = "";
                            }
                        }
                    }
                }
                else
                {
                    // Single-year layout: every row carries its own ejercicio, and the column is
                    // added at the end.
                    if (ldtResultados.Rows.Count > 0)
                    {
                        ldtResultados.Columns.Add("multiejercicio", typeof(string));
                        foreach (DataRow ldr in ldtResultados.Rows)
                        {
                            ldr["multiejercicio"] = ldr["ejercicio"];
                        }
                    }
                }

            }
            return ldtResultados;
        }
        /// <summary>
        /// Métodos de Tratamiento de Base para los datos extraidos del S70
        /// </summary>
        /// <param name="ldtResultados"></param>
        private void TratamientoAcumuladosBaseOrdenadoPlan(ref DataTable ldtResultados)
        {

            // Adds year grouping around the rows whose plananalitico starts with "TOTAL". A header
            // row goes at the top, then another header after the last total row of each year, and
            // a final row holds the last year's running sums of the columns listed here.
            string[] COLUMNS = new string[] {"debe", "haber", "divisa_debe", "divisa_haber",
                                             "debena1", "divisa_debena1","haberna1", "divisa_haberna1",
                                             "debena2", "divisa_debena2", "haberna2", "divisa_haberna2" };

            DataView dvm = ldtResultados.DefaultView;
            // The filter stays on the table's DefaultView after this method returns.
            dvm.RowFilter = "plananalitico like 'TOTAL%'";

            Dictionary<string, decimal> subtotales = new Dictionary<string, decimal>();
            Dictionary<string, decimal> totales = new Dictionary<string, decimal>();

            foreach (string column in COLUMNS)
            {
                subtotales.Add(column, 0.0m);
                totales.Add(column, 0.0m);
            }

            // dvm[0] requires at least one matching total row; with none, the indexer throws.
            // Inserted rows leave plananalitico unset, so they do not match the filter.
            DataRow ldr = ldtResultados.NewRow();
            ldr["bold"] = true;
            ldr["ejercicio"] = Convert.ToInt32(dvm[0].Row["ejercicio"]);
            ldr["GroupSageReports3"] = "MULTIEJERCICIO";

            // AcceptChanges after each insert leaves the inserted rows unchanged rather than
            // added.
            ldtResultados.Rows.InsertAt(ldr, 0);
            ldtResultados.AcceptChanges();

            // ejNew holds the previous row's year (0 before the first), and k counts view rows
            // already handled.
            int ejercicio = 0, ejNew = 0, k = 0;
            foreach (DataRowView drv in dvm)
            {
                ejercicio = Convert.ToInt32(drv.Row["ejercicio"]);
                if (ejNew != 0 && ejercicio != ejNew)
                {
                    ldr = ldtResultados.NewRow();
                    ldr["bold"] = true;
                    ldr["ejercicio"] = ejercicio;
                    ldr["GroupSageReports3"] = "MULTIEJERCICIO";

                    // dvm[k - 1] is the last total row of the previous year. For example, if it
                    // sits at index 10, the new year's header goes in at 11.
                    ldtResultados.Rows.InsertAt(ldr, ldtResultados.Rows.IndexOf(dvm[k - 1].Row) + 1);
                    ldtResultados.AcceptChanges();

                    // The running sums restart for each year, while totales keeps adding across
                    // all years.
                    subtotales.Keys.ToList().ForEach(x => { subtotales[x] = 0.0m; });
                }

                foreach (var column in COLUMNS)
                {
                    // Columns missing from the table, and null values, are skipped.
                    if (ldtResultados.Columns.Contains(column) && drv[column] != DBNull.Value)
                    {
                        subtotales[column] += Convert.ToDecimal(drv[column]);
                        totales[column] += Convert.ToDecimal(drv[column]);
                    }
                }

                ejNew = ejercicio;
                k++;
            }

            ldr = ldtResultados.NewRow();
            ldr["bold"] = true;
            // Labelled with the last year seen. Example: ejercicio 7 with debe 100, then ejercicio
            // 8 with debe 40, gives "TOTAL 8" with debe 40.
            ldr["ejercicio"] = "TOTAL " + ejercicio.ToString();
            ldr["GroupSageReports3"] = "MULTIEJERCICIO";

            foreach (var column in COLUMNS)
            {
                if (ldtResultados.Columns.Contains(column))
                {
                    // Only the current year's subtotales are written into the final row.
                    ldr[column] = subtotales[column];
                }
            }
            ldtResultados.Rows.Add(ldr);
            ldtResultados.AcceptChanges();
        }
    }
}
