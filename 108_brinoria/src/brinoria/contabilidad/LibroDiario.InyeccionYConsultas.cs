/*
 * Post-processes the journal-ledger query results for the LibroDiario report, working on
 * DataTables passed by reference. The query* methods build the SELECT column list at three levels
 * of detail: one row per entry line, grouped by analytic plan, or grouped by plan and level-1
 * code. tratamientoAcumuladosBaseSinOrdenar sorts the result, groups or labels it per entry, and
 * writes a 1-based row number into GroupSageReports2 for rows that have none. The two
 * tratamientoInyectarSecundaria* methods then treat such a number as a row position and insert
 * analytic total rows before a totals row. Instance flags such as excluirSubtotales and
 * ordenacionFecha steer every step.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace brinoria.contabilidad
{
    public partial class LibroDiario : Listados
    {
        /// <summary>
        /// Keeps amounts on one row per (cuenta, asiento, asi) combination among rows that have a
        /// plan code, and sets debe, haber and both divisa amounts to zero on the other rows of
        /// that combination. The table is changed in place. Rows with a blank codplan are not
        /// touched. Example: three rows for cuenta 4300, asiento 12 and the same asi, with debe 100
        /// on each, end with 100, 0 and 0, so a later sum over the table gives 100.
        /// </summary>
        protected void AgruparOrdenacionPlanCta(ref DataTable ldtResultados)
        {
            // With level-2 analytic grouping, IfCeroRemove is first run on the four level-2 amount
            // columns before the rows are grouped.
            if (agrupacionAnalitica == TipoAgrupacion.Nivel_2)
            {
                List<string> lsVacias = new List<string> { "debena2", "haberna2", "divisa_debena2", "divisa_haberna2" };
                IfCeroRemove(ldtResultados, lsVacias);
            }
            // Field<int>("asiento") needs asiento to be an integer column. OrderBy is stable, so
            // rows that tie on cuenta and asiento keep the table's order, which decides which row
            // counts as first.
            List<System.Data.DataRow> source = ldtResultados.AsEnumerable()
               .Cast<System.Data.DataRow>()
               .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("codplan")))
               .OrderBy(x => x.Field<string>("cuenta")).ThenBy(x => x.Field<int>("asiento")).ToList();
            // When no row has a plan code there is nothing to group.
            if (!source.Any()) return;

            // The grouping key includes asi, so two analytic lines of the same entry and account
            // with different asi values keep their own amounts.
            var agrup = from cs in source
                        group cs by new { cuenta = cs.Field<string>("cuenta"), asiento = cs.Field<int>("asiento"), asi = cs.Field<string>("asi") } into gcs
                        select new
                        {
                            cuenta = gcs.Key.cuenta,
                            asiento = gcs.Key.asiento,
                            asi = gcs.Key.asi,
                            debe = gcs.Sum(x => x.Field<decimal>("debe")),
                            divisa_debe = gcs.Sum(x => x.Field<decimal>("divisa_debe")),
                            haber = gcs.Sum(x => x.Field<decimal>("haber")),
                            divisa_haber = gcs.Sum(x => x.Field<decimal>("divisa_haber")),
                            rows = gcs.ToList()
                        };

            foreach (var ag in agrup)
            {
                // The first row of each group, in the sorted order above, is the one that keeps
                // its amounts.
                var q = ag.rows.First();
                var rows = ag.rows; //registros asi
                var rows2 = new List<DataRow>();
                rows2.Add(q);
                // Except compares DataRow references, so only the kept row is left out of the
                // zeroing loop.
                var rowsDel = rows.Except(rows2).ToList();
                foreach (DataRow dr3 in rowsDel)
                {
                    dr3["debe"] = 0.0m;
                    dr3["divisa_debe"] = 0.0m;
                    dr3["haber"] = 0.0m;
                    dr3["divisa_haber"] = 0.0m;
                }
            }
        }
        /// <summary>
        /// Turns the flat journal table into report rows grouped per entry. It adds a computed
        /// grouping column, sorts, and either groups by year and entry, groups by entry alone, or
        /// only adds title columns when subtotals are excluded. It then renames the columns so the
        /// report shows a display value as "asiento" and keeps the raw number as "asientonav". The
        /// ref table is replaced by the sorted copy. The fecha2 column is dropped before the table
        /// is returned.
        /// </summary>
        private DataTable tratamientoAcumuladosBaseSinOrdenar(ref DataTable ldtResultados)
        {
            // These are the amount columns that the __Agrupar and __Totalizar calls operate on.
            var columns = new List<string>() { "debe", "haber", "divisa_debe", "divisa_haber" };
            // ordenar names the column that identifies an entry. It is renumerar when
            // ordenacionFecha is 2, otherwise the entry number.
            string ordenar = "asiento";
            string campoempresa = "empresa";
            if (this.ordenacionFecha == 2)
            {
                ordenar = "renumerar";
            }

            DataColumn columna;
            // When wl_normal is false, the company is added to the label so that equal entry
            // numbers from different companies fall into separate groups. Example: "ASIENTO 01 15"
            // instead of "ASIENTO 15".
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                columna = new DataColumn("colagrupacion", Type.GetType("System.String"), "'ASIENTO ' + " + ordenar);
            }
            else
            {
                columna = new DataColumn("colagrupacion", Type.GetType("System.String"), "'ASIENTO ' + " + campoempresa + " + ' ' + " + ordenar);
            }
            ldtResultados.Columns.Add(columna);

            // Any nonzero ordenacionFecha sorts by date before the entry number. 0 keeps entry
            // order within each year.
            if (this.ordenacionFecha > 0)
            {
                ldtResultados.DefaultView.Sort = "EJERCICIO ASC, FECHA2 ASC, EMPRESA ASC, ASIENTO ASC, LINEA ASC ";
            }
            else
            {
                ldtResultados.DefaultView.Sort = "EJERCICIO ASC, ASIENTO ASC, FECHA2 ASC, EMPRESA ASC, LINEA ASC ";
            }

            // ToTable copies the rows in view order into a new table. The expression column is
            // carried along, and later steps work on this copy.
            ldtResultados = ldtResultados.DefaultView.ToTable();

            string ejercicio = string.Empty;
            string colOrder = string.Empty;

            // The per-year grouping is only used when more than one year is selected and there are
            // rows. In that case the year and group titles come back in titulo1 and titulo2.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && ldtResultados.Rows.Count > 0)//multiejercicios
            {
                var groupby = new List<string>() { "EJERCICIO", "colagrupacion" };
                var orderby = new List<string>() { "EJERCICIO", "colagrupacion" };
                ldtResultados = ldtResultados.__Agrupar(groupby, orderby, columns, true, "titulo", true, "GroupSageReports2 <> ''");
                ejercicio = "titulo1";
                colOrder = "titulo2";
            }
            else //en caso de que sea una impresion normal, se realizan los calculos en la propia tabla, separados por ASIENTO
            {
                // With no rows, colOrder stays empty, so the row loops below do nothing and only
                // the column renames run.
                if (ldtResultados.Rows.Count > 0)
                {
                    // Excluding subtotals skips grouping: empty title columns and a Bold flag are
                    // added so the table still has the columns the later steps write to.
                    if (excluirSubtotales == true)
                    {
                        columna = new DataColumn("titulo", Type.GetType("System.String"), "");
                        ldtResultados.Columns.Add(columna);
                        columna = new DataColumn("codtitulo", Type.GetType("System.String"), "");
                        ldtResultados.Columns.Add(columna);
                        columna = new DataColumn("Bold", Type.GetType("System.Boolean"));
                        ldtResultados.Columns.Add(columna);
                    }
                    else
                    {
                        var groupby = new List<string>() { "colagrupacion" };
                        ldtResultados = ldtResultados.__Agrupar(groupby, "colagrupacion", columns, true);
                    }
                    // ejercicio and colOrder name the columns that the later loops read, whichever
                    // branch produced the table.
                    ejercicio = "EJERCICIO";
                    colOrder = "titulo";
                }
            }

            //Resolver columnas para diferentes escenarios por agrupar
            foreach (DataRow item in ldtResultados.Rows)
            {
                // A title that does not start with TOTAL is cut at its first '-'. Example:
                // "ASIENTO 15-X" becomes "ASIENTO 15".
                if (!string.IsNullOrWhiteSpace(Convert.ToString(item[colOrder])))
                {
                    string asientoold = (item[colOrder].ToString().TrimEnd());
                    if (!asientoold.StartsWith("TOTAL"))
                    {
                        string[] astrcts = asientoold.Split('-');
                        item[colOrder] = astrcts[0];
                    }
                }
                // A row with an entry value but no title gets the entry number right-aligned in 10
                // characters, e.g. 15 becomes eight spaces followed by "15", so text sorting
                // matches numeric order. Convert.ToInt32 throws if the value is not numeric.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(item[ordenar])) && string.IsNullOrWhiteSpace(Convert.ToString(item[colOrder])))
                {
                    int orden = Convert.ToInt32(item[ordenar]);
                    item[colOrder] = orden.ToString().PadLeft(10);
                }
                else if (string.IsNullOrWhiteSpace(Convert.ToString(item[nombreColumnaAgupacion])) && !string.IsNullOrWhiteSpace(Convert.ToString(item[colOrder])))
                {
                    // Otherwise a title is moved into the column named by nombreColumnaAgupacion
                    // when that column is still blank, and the title column is cleared.
                    item[nombreColumnaAgupacion] = item[colOrder];
                    item[colOrder] = string.Empty;
                }

                // Rows with neither group key get their 1-based position, so the first row gets 1.
                // The injection methods later read this number back as a row index.
                if (string.IsNullOrWhiteSpace(Convert.ToString(item["GroupSageReports2"])) && string.IsNullOrWhiteSpace(Convert.ToString(item["GroupSageReports3"])))
                {
                    item["GroupSageReports2"] = ldtResultados.Rows.IndexOf(item) + 1;
                }
            }

            // The grouping label is no longer needed once titles are resolved.
            ldtResultados.Columns.Remove("colagrupacion");

            // Without subtotals the raw entry number stays in "asiento" and an empty "asientonav"
            // is added. It is filled from "asiento" in the loop below.
            if (this.excluirSubtotales == true)
            {
                ldtResultados.Columns.Add("asientonav"); // Este campo sera usado para la navegación, pero como los listados evitan que se muestre cuando se agrupa
                ldtResultados.Columns.Add("multiejercicio");
            }
            else
            {
                // With grouping, the raw number is kept as "asientonav" and the resolved title
                // becomes the first column under the name "asiento". If there is no title column,
                // an empty text column takes that name.
                ldtResultados.Columns["asiento"].ColumnName = "asientonav";
                if (ldtResultados.Columns.Contains(colOrder))
                {
                    ldtResultados.Columns[colOrder].SetOrdinal(0);
                    ldtResultados.Columns[colOrder].ColumnName = "asiento";
                }
                else
                {
                    ldtResultados.Columns.Add("asiento", Type.GetType("System.String"));
                }
                ldtResultados.Columns.Add("multiejercicio");
            }

            // A TOTAL FINAL row over the four amount columns is only added here when subtotals are
            // excluded, after the column renames so it uses the final layout.
            if (this.excluirSubtotales == true && ldtResultados.Rows.Count > 0)
            {
                ldtResultados.__Totalizar(columns, 6, "TOTAL FINAL", Listados._Operacion_Calculo.Suma);
            }

            foreach (DataRow item in ldtResultados.Rows)
            {
                // multiejercicio copies whichever year column this run used, titulo1 or EJERCICIO,
                // so later code can read the year under one name.
                item["multiejercicio"] = item[ejercicio];
                // When renumbered ordering is in use without subtotals, the displayed entry number
                // is replaced by the renumbered value.
                if (this.excluirSubtotales == true && ordenacionFecha == 2)
                {
                    item["asiento"] = item["renumerar"];
                }

                if (this.excluirSubtotales == true)
                {
                    item["asientonav"] = item["asiento"];
                }

                // With several years, a TOTAL definition is cut at its first '-', the same way
                // titles are trimmed above.
                if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
                {
                    if (Convert.ToString(item["definicion"]).StartsWith("TOTAL"))
                    {
                        var lsDefinicion = Convert.ToString(item["definicion"]).Split('-').ToList();
                        if (lsDefinicion.Count > 0)
                        {
                            item["definicion"] = lsDefinicion[0];
                        }
                    }
                }
            }
            // fecha2 is the duplicate date column selected only for sorting. It is dropped last
            // because the sort and grouping above need it.
            ldtResultados.Columns.Remove("fecha2");

            return ldtResultados;
        }

        /// <summary>
        /// Inserts a bold label row at position iRow, with texto and the plan code in column campo
        /// and the year and current company filled in. The amount column names are passed as
        /// strings and their values written beside them. Afterwards iRow and iRowEdit both point
        /// just past the new row, so repeated calls insert rows one after another. Rows that were
        /// at iRow or later move down by one.
        /// </summary>
        private DataRow InsertRowExt(ref DataTable ldtResultados,
            ref int iRowEdit, ref int iRow,
            string codigoplan,
            string campo,
            string texto,
            string lcEjercicio,
            string debe,
            decimal dDebe,
            string haber,
            decimal dHaber,
            string divisa_debe,
            decimal divisa_dDebe,
            string divisa_haber,
            decimal divisa_dHaber,
            string debe2 = "",
            decimal dDebe2 = 0,
            string haber2 = "",
            decimal dHaber2 = 0,
            string divisa_debe2 = "",
            decimal divisa_dDebe2 = 0,
            string divisa_haber2 = "",
            decimal divisa_dHaber2 = 0)
        {
            DataRow dr3 = ldtResultados.NewRow();
            dr3[campo] = texto + ' ' + codigoplan;
            dr3["ejercicio"] = lcEjercicio;
            dr3["empresa"] = this.lcEmpresa;
            dr3["bold"] = true;
            // A label written to codigoanalitico gets no primary amounts.
            if (campo != "codigoanalitico")
            { 
                dr3[debe] = dDebe;
                dr3[haber] = dHaber;
                dr3[divisa_debe] = divisa_dDebe;
                dr3[divisa_haber] = divisa_dHaber;

            }
            // The second set of amounts is written only when its debe column name is given, and
            // never for a nivelanalitico1 label.
            if (campo != "nivelanalitico1" && !string.IsNullOrEmpty(debe2))
            {
                dr3[debe2] = dDebe2;
                dr3[haber2] = dHaber2;
                dr3[divisa_debe2] = divisa_dDebe2;
                dr3[divisa_haber2] = divisa_dHaber2;
            }
            ldtResultados.Rows.InsertAt(dr3, iRow);
            iRow++; iRowEdit = iRow;

            return dr3;
        }
        /// <summary>
        /// Same insertion as InsertRowExt, but the amounts come from one of the Totalizar
        /// dictionaries, chosen by ttot (valores when omitted). Each dictionary key is used as a
        /// column name, so every key must name an existing column or the assignment throws. Like
        /// the other helpers, it advances iRow and iRowEdit past the inserted row.
        /// </summary>
        private DataRow InsertRowEx(ref DataTable ldtResultados,
                                    ref int iRowEdit, ref int iRow,
                                    string codigoplan,
                                    string codigocuenta,
                                    string lcEjercicio,
                                    Totalizar tot,
                                    string campo,
                                    string texto,
                                    TipoTotalizacion ttot = TipoTotalizacion.valores)
        {
            DataRow dr3 = ldtResultados.NewRow();
            dr3[campo] = texto + ' ' + codigoplan;
            dr3["ejercicio"] = lcEjercicio;
            dr3["empresa"] = this.lcEmpresa;
            dr3["bold"] = true;

            // The empty dictionary is always replaced by the switch below, which falls back to
            // valores for any other value.
            Dictionary<string, decimal> carga = new Dictionary<string, decimal>();
            switch(ttot)
            {
                case TipoTotalizacion.subtotales:
                    carga = tot.subTotales;
                    break;
                case TipoTotalizacion.totales:
                    carga = tot.TotalesGenerales;
                    break;
                case TipoTotalizacion.valores:
                default:
                    carga = tot.valores;
                    break;
            }

            foreach (var item in carga)
            {
                dr3[item.Key] = item.Value;
            }

            ldtResultados.Rows.InsertAt(dr3, iRow);
            iRow++; iRowEdit = iRow;

            return dr3;
        }
        /// <summary>
        /// Inserts a bold TOTAL FINAL row in column campo with the four amounts read from totales.
        /// That dictionary must contain debe, haber, divisa_debe and divisa_haber. No year or
        /// company is set on this row. iRow and iRowEdit end just past it.
        /// </summary>
        private DataRow InsertRowTot(ref DataTable ldtResultados,
                                     ref int iRowEdit, ref int iRow,
                                     string campo,
                                     Dictionary<string, decimal> totales)
        {
            DataRow dr3 = ldtResultados.NewRow();
            dr3[campo] = "TOTAL FINAL";
            dr3["bold"] = true;
            dr3["debe"] = totales["debe"];
            dr3["haber"] = totales["haber"];
            dr3["divisa_debe"] = totales["divisa_debe"];
            dr3["divisa_haber"] = totales["divisa_haber"];

            ldtResultados.Rows.InsertAt(dr3, iRow);
            iRow++; iRowEdit = iRow;

            return dr3;
        }

        /// <summary>
        /// Moves the final totals row below a block of analytic-plan total rows built from
        /// ldtAnalitica. The totals row is found through the last GroupSageReports2 value and
        /// copied. Every row carrying that value is removed. Unless subtotals are excluded, one
        /// bold row per analytic row is inserted at that position, and the copy is then put back
        /// after them with the next number. Nothing happens when either table is empty.
        /// </summary>
        private void tratamientoInyectarSecundaria(ref DataTable ldtLibroDiario, ref DataTable ldtAnalitica)
        {

            if (ldtAnalitica.Rows.Count > 0 && ldtLibroDiario.Rows.Count > 0)
            {
                DataRow dri;

                int orden = 0;

                // The scan runs from the last row upwards and stops at the first row with a
                // GroupSageReports2 value. Row 0 is never examined.
                for (int i = 1; i < ldtLibroDiario.Rows.Count; i++)
                {
                    dri = ldtLibroDiario.Rows[ldtLibroDiario.Rows.Count - i];
                    if (!string.IsNullOrEmpty(dri["GroupSageReports2"].ToString()))
                    {
                        orden = Convert.ToInt32(dri["GroupSageReports2"]);
                        break;
                    }
                }

                // GroupSageReports2 is read as a 1-based position, as written in
                // tratamientoAcumuladosBaseSinOrdenar, so value n is the row at index n-1.
                DataRow drtotales = ldtLibroDiario.Rows[orden - 1];//valores del total

                // The copy is a detached row holding the totals values, so it survives the removal
                // below and can be inserted again.
                DataRow drclon = ldtLibroDiario.NewRow();
                drclon.ItemArray = drtotales.ItemArray.Clone() as object[];

                //borra los totales finales por eso se inyecta antes
                DataRow[] drsDel = ldtLibroDiario.Select("GroupSageReports2 = " + DB.SQLString(drtotales["GroupSageReports2"]));
                // AcceptChanges after the removals finalizes them before rows are inserted by
                // position.
                for (int i = 0; i < drsDel.Length; i++)
                {
                    ldtLibroDiario.Rows.Remove(drsDel[i]);
                }
                ldtLibroDiario.AcceptChanges();

                // With subtotals excluded, no analytic rows are added and the copy returns to its
                // old position.
                if (!excluirSubtotales)
                {
                    foreach (DataRow dra in ldtAnalitica.Rows)
                    {
                        DataRow drinsert = ldtLibroDiario.NewRow();

                        drinsert["GroupSageReports2"] = orden;

                        // Each label part is added only when its code is present. Codes are padded
                        // (plan to 5, levels to 7 characters) so names line up in the column.
                        if (!string.IsNullOrEmpty(dra["codplan"].ToString()))
                        {
                            drinsert["plananalitico"] = "TOTAL " + dra["codplan"].ToString().PadRight(5, ' ') + " " + dra["nomplan"].ToString();
                        }
                        if (!string.IsNullOrEmpty(dra["codigona1"].ToString()))
                        {
                            drinsert["nivelanalitico1"] = dra["codigona1"].ToString().PadRight(7, ' ') + " " + dra["nombrena1"].ToString();

                            drinsert["codigoanalitico"] = dra["codigona1"].ToString().PadRight(7, ' ');
                            drinsert["nombreanalitico"] = dra["nombrena1"].ToString();
                        }
                        if (!string.IsNullOrEmpty(dra["codigona2"].ToString()))
                        {
                            drinsert["nivelanalitico2"] = dra["codigona2"].ToString().PadRight(7, ' ') + " " + dra["nombrena2"].ToString();
                        }

                        drinsert["debena1"] = dra["debena1"];
                        drinsert["haberna1"] = dra["haberna1"];
                        drinsert["divisa_debena1"] = dra["divisa_debena1"];
                        drinsert["divisa_haberna1"] = dra["divisa_haberna1"];
                        drinsert["debena2"] = dra["debena2"];
                        drinsert["haberna2"] = dra["haberna2"];
                        drinsert["divisa_debena2"] = dra["divisa_debena2"];
                        drinsert["divisa_haberna2"] = dra["divisa_haberna2"];

                        drinsert["bold"] = true;
                        // InsertAt places the row at the end when orden is past the last row.
                        // Example: with orden 40 and 39 rows left, the rows land at indices 39, 40
                        // and so on, numbered 40, 41 and up.
                        ldtLibroDiario.Rows.InsertAt(drinsert, orden);
                        orden++;
                    }
                }

                DataRow drinsertFinal = ldtLibroDiario.NewRow();
                drinsertFinal = drclon;

                // The totals copy takes the number following the last analytic row, so it stays
                // last in GroupSageReports2 order.
                drinsertFinal["GroupSageReports2"] = orden;
                ldtLibroDiario.Rows.InsertAt(drinsertFinal, orden);
            }
        }
        /// <summary>
        /// Builds the accumulated-balance analytic rows from ldtAnaliticaAcum. The ACUMULADO
        /// ANTERIOR rows are removed. Every remaining numbered row has its GroupSageReports2 raised
        /// by the number of analytic rows. The analytic rows are inserted at the top of the table
        /// with numbers that follow the old ACUMULADO position, and the copy of the totals row is
        /// put back at index orden-1. Nothing happens when either table is empty.
        /// </summary>
        private void tratamientoInyectarSecundariaAcum(ref DataTable ldtLibroDiario, ref DataTable ldtAnaliticaAcum)
        {
            if (ldtAnaliticaAcum.Rows.Count > 0 && ldtLibroDiario.Rows.Count > 0)
            {
                int orden = 0;
                int ordenAcumAnaliticas = 0;
                // The first ACUMULADO ANTERIOR row gives the position, read as a 1-based number
                // like in tratamientoInyectarSecundaria.
                DataRow[] drsTotalesAcum = ldtLibroDiario.Select("denominacion = 'ACUMULADO ANTERIOR'");
                if (drsTotalesAcum.Length > 0)
                {
                    ordenAcumAnaliticas = Convert.ToInt32(drsTotalesAcum[0]["GroupSageReports2"]);
                }

                orden = ordenAcumAnaliticas;

                // The row at that position is copied before removal. The copy keeps the
                // GroupSageReports2 value read before the shift below.
                DataRow drtotales = ldtLibroDiario.Rows[ordenAcumAnaliticas - 1];//valores del total

                DataRow drclon = ldtLibroDiario.NewRow();
                drclon.ItemArray = drtotales.ItemArray.Clone() as object[];

                //borra los totales finales por eso se inyecta antes
                for (int i = 0; i < drsTotalesAcum.Length; i++)
                {
                    ldtLibroDiario.Rows.Remove(drsTotalesAcum[i]);
                }
                // AcceptChanges after the removals finalizes them before the renumbering and
                // insertions.
                ldtLibroDiario.AcceptChanges();

                // Every numbered row moves up by the analytic row count. Example: with 3 analytic
                // rows, 7 becomes 10, which leaves room for the new numbers.
                DataRow[] drsOtros = ldtLibroDiario.Select("GroupSageReports2 <> ''");
                for (int i = 0; i < drsOtros.Length; i++)
                {
                    drsOtros[i]["GroupSageReports2"] = Convert.ToInt32(drsOtros[i]["GroupSageReports2"]) + ldtAnaliticaAcum.Rows.Count;
                }

                ldtLibroDiario.AcceptChanges();

                ordenAcumAnaliticas++; //porque el "ACUMULADO ANTERIOR, lo tiene solo para el GroUpSage2
                // j places the analytic rows at the top of the table in their source order, while
                // their numbers start just after the old ACUMULADO position.
                int j = 0;
                foreach (DataRow dra in ldtAnaliticaAcum.Rows)
                {
                    DataRow drinsert = ldtLibroDiario.NewRow();
                    drinsert["GroupSageReports2"] = ordenAcumAnaliticas;
                    if (!string.IsNullOrEmpty(dra["codplan"].ToString()))
                    {
                        drinsert["plananalitico"] = "TOTAL ACUM. " + dra["codplan"].ToString().PadRight(5, ' ') + " " + dra["nomplan"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dra["codigona1"].ToString()))
                    {
                        drinsert["nivelanalitico1"] = dra["codigona1"].ToString().PadRight(7, ' ') + " " + dra["nombrena1"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dra["codigona2"].ToString()))
                    {
                        drinsert["nivelanalitico2"] = dra["codigona2"].ToString().PadRight(7, ' ') + " " + dra["nombrena2"].ToString();
                    }

                    drinsert["debena1"] = dra["debena1"];
                    drinsert["haberna1"] = dra["haberna1"];
                    drinsert["divisa_debena1"] = dra["divisa_debena1"];
                    drinsert["divisa_haberna1"] = dra["divisa_haberna1"];
                    drinsert["debena2"] = dra["debena2"];
                    drinsert["haberna2"] = dra["haberna2"];
                    drinsert["divisa_debena2"] = dra["divisa_debena2"];
                    drinsert["divisa_haberna2"] = dra["divisa_haberna2"];

                    drinsert["bold"] = true;
                    ldtLibroDiario.Rows.InsertAt(drinsert, j);
                    j++;
                    ordenAcumAnaliticas++;
                }
                if(ldtAnaliticaAcum.Rows.Count > 0)
                {
                    DataRow drinsertFinal = ldtLibroDiario.NewRow();
                    drinsertFinal = drclon;
                    // orden-1 is counted after the analytic rows have been inserted at the top.
                    ldtLibroDiario.Rows.InsertAt(drinsertFinal, orden - 1);
                }
            }
        }

        /// <summary>
        /// Builds only the SELECT column list for one row per entry line. The aliases a, c,
        /// obserasi, DatosSecundaria, DatosIva and CTACTRAPAR must be defined by the FROM and JOIN
        /// text added to it. Optional column blocks follow the include and filter flags.
        /// </summary>
        private string querySinAgrupar()
        {
            // GroupSageReports2 is a text row number over EMPRESA DESC only, so rows of the same
            // company are numbered in no fixed order. fecha2 duplicates fecha for sorting and is
            // dropped later.
            string lcSQL = "SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY a.EMPRESA DESC)) AS 'GroupSageReports2', '' AS 'GroupSageReports3', " +
                    " a.empresa, a.numero as asiento, a.cuenta,c.nombre AS denominacion, a.fecha, a.fecha AS fecha2, a.definicion, a.debe, a.haber, a.linea, " +
                    " a.divisa, a.debediv divisa_debe, a.haberdiv divisa_haber ";

            // nivel1 to nivel4 are the first 1 to 4 characters of the account, e.g. account
            // 43000001 gives 4, 43, 430 and 4300.
            if (usarFiltroNivel1)
            {
                lcSQL = lcSQL + ", COALESCE(LEFT(a.CUENTA,1),'') as nivel1";
            }
            if (usarFiltroNivel2)
            {
                lcSQL = lcSQL + ", COALESCE(LEFT(a.CUENTA,2),'') as nivel2";
            }
            if (usarFiltroNivel3)
            {
                lcSQL = lcSQL + ", COALESCE(LEFT(a.CUENTA,3),'') as nivel3";
            }
            if (usarFiltroNivel4)
            {
                lcSQL = lcSQL + ", COALESCE(LEFT(a.CUENTA,4),'') as nivel4";
            }

            if (incluirObservaciones) // Datos Observaciones
            {
                lcSQL = lcSQL + ", obserasi.observacio as comentario";

            }

            if (incluirreferencia)
            {
                lcSQL = lcSQL + ", a.referencia";
            }

            // Analytic columns are selected either to show them or to filter on them. COALESCE
            // turns missing analytic data into empty codes and zero amounts.
            if (incluirSecundarias || usarFiltroSecundarias) // Datos Analíticas
            {
                lcSQL = lcSQL + ", a.ASI, COALESCE(DatosSecundaria.codplan,'') as codplan, COALESCE(DatosSecundaria.nomplan,'') as nomplan, " +
                        " COALESCE(DatosSecundaria.codigona1,'') as codigona1, COALESCE(DatosSecundaria.nombrena1,'') as nombrena1, " +
                        " COALESCE(DatosSecundaria.debena1, 0) as debena1, COALESCE(DatosSecundaria.haberna1,0) as haberna1, " +
                        " COALESCE(DatosSecundaria.divisa_debena1, 0) as divisa_debena1, COALESCE(DatosSecundaria.divisa_haberna1,0) as divisa_haberna1, " +
                        " COALESCE(DatosSecundaria.codigona2,'') as codigona2, COALESCE(DatosSecundaria.nombrena2,'') as nombrena2, " +
                        " COALESCE(DatosSecundaria.codigoanalitico,'') as codigoanalitico, COALESCE(DatosSecundaria.nombreanalitico, '') as nombreanalitico, " +
                        " COALESCE(DatosSecundaria.debena2, 0) as debena2, COALESCE(DatosSecundaria.haberna2,0) as haberna2, " +
                        " COALESCE(DatosSecundaria.divisa_debena2, 0) as divisa_debena2, COALESCE(DatosSecundaria.divisa_haberna2,0) as divisa_haberna2, " +
                        " COALESCE(DatosSecundaria.debeanaliticas, 0) as debeanaliticas, COALESCE(DatosSecundaria.haberanaliticas,0) as haberanaliticas, " +
                        " COALESCE(DatosSecundaria.divisa_debeanaliticas, 0) as divisa_debeanaliticas, COALESCE(DatosSecundaria.divisa_haberanaliticas,0) as divisa_haberanaliticas ";

            }

            // The counterpart account and its name come from the VAT data first, then from the
            // entry's counterpart account.
            if (incluirDatosIva) // Datos IVA
            {
                lcSQL = lcSQL + ", DatosIva.NUMFRA as factura," +
                        " COALESCE(DatosIva.CUENTA ,COALESCE(a.contrapar, '')) as cuentaiva," +
                        " RTRIM(COALESCE(DatosIva.NOMBRE, COALESCE(CTACTRAPAR.nombre, ''))) as nombrecontrapartida, " +
                        " DatosIva.BIMPO as baseimp, DatosIva.Iva as importeiva, " +
                        " DatosIva.BIMPODIV as divisa_baseimp, DatosIva.Ivadiv as divisa_importeiva, " +
                        " DatosIva.porcen_iva, DatosIva.porcen_rec ";
            }

            return lcSQL;
        }
        /// <summary>
        /// Same column list as querySinAgrupar, but aggregated, so one row remains per entry, line
        /// and analytic plan code. The non-aggregated columns (empresa, numero, fecha, linea,
        /// codplan) must be in the GROUP BY added to it.
        /// </summary>
        private string queryAgruparPlan()
        {
            // In a grouped query ROW_NUMBER numbers the grouped rows, so each plan row gets one
            // number.
            string lcSQL = "SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY a.EMPRESA DESC)) AS 'GroupSageReports2', '' AS 'GroupSageReports3', " +
                           " a.empresa, a.numero as asiento, MAX(a.cuenta) AS cuenta, MAX(c.nombre) AS denominacion, a.fecha, a.fecha AS fecha2, " +
                           "MAX(a.definicion) AS definicion, MAX(a.debe) AS debe, MAX(a.haber) AS haber, a.linea, " +
                           " MAX(a.divisa) AS divisa, MAX(a.debediv) AS divisa_debe, MAX(a.haberdiv) AS divisa_haber ";

            if (usarFiltroNivel1)
            {
                lcSQL = lcSQL + ", MAX(COALESCE(LEFT(a.CUENTA,1),'')) AS nivel1";
            }
            if (usarFiltroNivel2)
            {
                lcSQL = lcSQL + ", MAX(COALESCE(LEFT(a.CUENTA,2),'')) AS nivel2";
            }
            if (usarFiltroNivel3)
            {
                lcSQL = lcSQL + ", MAX(COALESCE(LEFT(a.CUENTA,3),'')) AS nivel3";
            }
            if (usarFiltroNivel4)
            {
                lcSQL = lcSQL + ", MAX(COALESCE(LEFT(a.CUENTA,4),'')) AS nivel4";
            }

            if (incluirObservaciones) // Datos Observaciones
            {
                // The comment is cast to char(250) so MAX can be applied. This cuts it at 250
                // characters and pads shorter text with spaces.
                lcSQL = lcSQL + ", MAX(Cast(obserasi.observacio as char(250))) AS comentario";

            }

            if (incluirreferencia)
            {
                lcSQL = lcSQL + ", MAX(a.referencia) AS referencia";
            }

            if (incluirSecundarias || usarFiltroSecundarias) // Datos Analíticas
            {
                // Level-1 and level-2 analytic columns are returned as blanks and zeros at this
                // level. Only the plan-wide analytic amounts are summed over each group.
                lcSQL = lcSQL + ", MAX(a.ASI) AS ASI, COALESCE(DatosSecundaria.codplan,'') as codplan, MAX(COALESCE(DatosSecundaria.nomplan,'')) as nomplan, " +
                        " '' as codigona1, '' as nombrena1, " +
                        " 0.00 as debena1, 0.00 as haberna1, " +
                        " 0.00 as divisa_debena1, 0.00 as divisa_haberna1, " +
                        " '' as codigona2, '' as nombrena2, " +
                        " '' as codigoanalitico, '' as nombreanalitico, " +
                        " 0.00 as debena2, 0.00 as haberna2, " +
                        " 0.00 as divisa_debena2, 0.00 as divisa_haberna2, " +
                        " SUM(COALESCE(DatosSecundaria.debeanaliticas, 0)) as debeanaliticas, SUM(COALESCE(DatosSecundaria.haberanaliticas,0)) as haberanaliticas, " +
                        " SUM(COALESCE(DatosSecundaria.divisa_debeanaliticas, 0)) as divisa_debeanaliticas, SUM(COALESCE(DatosSecundaria.divisa_haberanaliticas,0)) as divisa_haberanaliticas ";

            }

            if (incluirDatosIva) // Datos IVA
            {
                lcSQL = lcSQL + ", MAX(DatosIva.NUMFRA) as factura, " +
                        " MAX(COALESCE(DatosIva.CUENTA ,COALESCE(a.contrapar, ''))) as cuentaiva, " +
                        " MAX(RTRIM(COALESCE(DatosIva.NOMBRE, COALESCE(CTACTRAPAR.nombre, '')))) as nombrecontrapartida, " +
                        " MAX(DatosIva.BIMPO) as baseimp, MAX(DatosIva.Iva) as importeiva, " +
                        " MAX(DatosIva.BIMPODIV) as divisa_baseimp, MAX(DatosIva.Ivadiv) as divisa_importeiva, " +
                        " MAX(DatosIva.porcen_iva) AS porcen_iva, MAX(DatosIva.porcen_rec) AS porcen_rec ";
            }

            return lcSQL;
        }
        /// <summary>
        /// Same aggregated column list as queryAgruparPlan, except that codigona1 is also left
        /// ungrouped. This keeps one row per entry, line, plan and level-1 code, so it must be in
        /// the GROUP BY as well.
        /// </summary>
        private string queryAgruparNivel1()
        {
            string lcSQL = "SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY a.EMPRESA DESC)) AS 'GroupSageReports2', '' AS 'GroupSageReports3', " +
                           " a.empresa, a.numero as asiento, MAX(a.cuenta) AS cuenta, MAX(c.nombre) AS denominacion, a.fecha, a.fecha AS fecha2, " +
                           "MAX(a.definicion) AS definicion, MAX(a.debe) AS debe, MAX(a.haber) AS haber, a.linea, " +
                           " MAX(a.divisa) AS divisa, MAX(a.debediv) AS divisa_debe, MAX(a.haberdiv) AS divisa_haber ";

            if (usarFiltroNivel1)
            {
                lcSQL = lcSQL + ", MAX(COALESCE(LEFT(a.CUENTA,1),'')) AS nivel1";
            }
            if (usarFiltroNivel2)
            {
                lcSQL = lcSQL + ", MAX(COALESCE(LEFT(a.CUENTA,2),'')) AS nivel2";
            }
            if (usarFiltroNivel3)
            {
                lcSQL = lcSQL + ", MAX(COALESCE(LEFT(a.CUENTA,3),'')) AS nivel3";
            }
            if (usarFiltroNivel4)
            {
                lcSQL = lcSQL + ", MAX(COALESCE(LEFT(a.CUENTA,4),'')) AS nivel4";
            }

            if (incluirObservaciones) // Datos Observaciones
            {
                lcSQL = lcSQL + ", MAX(Cast(obserasi.observacio as char(250))) AS comentario";

            }

            if (incluirreferencia)
            {
                lcSQL = lcSQL + ", MAX(a.referencia) AS referencia";
            }

            if (incluirSecundarias || usarFiltroSecundarias) // Datos Analíticas
            {
                // The level-1 name is taken with MAX per code, while level-1 and level-2 amounts
                // stay zero and only the plan-wide analytic amounts are summed.
                lcSQL = lcSQL + ", MAX(a.ASI) AS ASI, COALESCE(DatosSecundaria.codplan,'') as codplan, MAX(COALESCE(DatosSecundaria.nomplan,'')) as nomplan, " +
                        " COALESCE(DatosSecundaria.codigona1,'') as codigona1, MAX(COALESCE(DatosSecundaria.nombrena1,'')) as nombrena1, " +
                        " 0.00 as debena1, 0.00 as haberna1, " +
                        " 0.00 as divisa_debena1, 0.00 as divisa_haberna1, " +
                        " '' as codigona2, '' as nombrena2, " +
                        " '' as codigoanalitico, '' as nombreanalitico, " +
                        " 0.00 as debena2, 0.00 as haberna2, " +
                        " 0.00 as divisa_debena2, 0.00 as divisa_haberna2, " +
                        " SUM(COALESCE(DatosSecundaria.debeanaliticas, 0)) as debeanaliticas, SUM(COALESCE(DatosSecundaria.haberanaliticas,0)) as haberanaliticas, " +
                        " SUM(COALESCE(DatosSecundaria.divisa_debeanaliticas, 0)) as divisa_debeanaliticas, SUM(COALESCE(DatosSecundaria.divisa_haberanaliticas,0)) as divisa_haberanaliticas ";
            }

            if (incluirDatosIva) // Datos IVA
            {
                lcSQL = lcSQL + ", MAX(DatosIva.NUMFRA) as factura, " +
                        " MAX(COALESCE(DatosIva.CUENTA ,COALESCE(a.contrapar, ''))) as cuentaiva, " +
                        " MAX(RTRIM(COALESCE(DatosIva.NOMBRE, COALESCE(CTACTRAPAR.nombre, '')))) as nombrecontrapartida, " +
                        " MAX(DatosIva.BIMPO) as baseimp, MAX(DatosIva.Iva) as importeiva, " +
                        " MAX(DatosIva.BIMPODIV) as divisa_baseimp, MAX(DatosIva.Ivadiv) as divisa_importeiva, " +
                        " MAX(DatosIva.porcen_iva) AS porcen_iva, MAX(DatosIva.porcen_rec) AS porcen_rec ";
            }

            return lcSQL;
        }
    }
}
