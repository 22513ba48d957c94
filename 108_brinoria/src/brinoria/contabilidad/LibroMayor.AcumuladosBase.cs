/*
 * Post-processes the result table of a ledger listing: turns RTF comments into plain text, drops
 * accounts whose balance is zero, and reshapes accumulated-balance rows for display.
 * TratamientoAcumuladosBase is the entry for that reshaping. Under analytic-plan order it inserts
 * bold year header rows and fills a multiejercicio column; otherwise
 * TratamientoAcumuladosBaseSinOrdenar groups and totals through __Agrupar, fixes titles, balances
 * and keys row by row, renames columns and may add per-plan subtotals. The methods share instance
 * settings such as incluirSecundarias, saltoPagina and _Ejercicios, and they hand the table back
 * by ref or as a return value, sometimes as a new DataTable instance. Many steps find neighbours
 * through Rows.IndexOf, so row order carries meaning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class LibroMayor : Listados
    {
        #region Tratamientos (con lógica)

        /// <summary>
        /// Converts RTF text in column tcColumnaRTF to its plain text, and only when
        /// incluirObservaciones is set. DBNull values and values without \rtf are left as they are;
        /// the table instance is never replaced.
        /// </summary>
        private void TratamientoComentariosRTF(string tcColumnaRTF, ref DataTable tdtResultados)
        {

            // #3870
            if (this.incluirObservaciones)
            {
                // ToList takes the matching rows up front, so writing back into them does not
                // disturb a live enumeration.
                foreach (var vdrRow in tdtResultados.AsEnumerable().Where(t => t[tcColumnaRTF] != DBNull.Value).ToList())
                {
                    if (Convert.ToString(vdrRow[tcColumnaRTF]).Contains(@"\rtf"))
                    {
                        // The RichTextBox parses the Rtf and exposes the plain Text; the using
                        // block disposes the control after each row.
                        using (var rtb = new RichTextBox())
                        {
                            rtb.Rtf = Convert.ToString(vdrRow[tcColumnaRTF]);
                            vdrRow[tcColumnaRTF] = rtb.Text;
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Eliminar aquellas cuentas cuyo saldo es 0.
        /// </summary>
        private void TratamientoExcluirSaldoCero(ref DataTable tdtResultados)
        {
            // Uses the last row of each account in table order and keeps the account if that row's
            // stored saldo is 0, so the closing running balance decides, not a sum. Field<decimal>
            // throws if that saldo is DBNull. The query is lazy and bound to the table passed in,
            // so reassigning tdtResultados below does not change which rows are enumerated.
            var cuentasSaldoCero =
            tdtResultados.AsEnumerable()
               .GroupBy(t => t.Field<string>("cuenta"))
               .Select(grp => grp.LastOrDefault())
               .Where(r => r.Field<decimal>("saldo") == 0.0M);


            // Exclusions are joined into one RowFilter expression of the form cuenta <> 'A' and
            // cuenta <> 'B'.
            string filterString = "";
            string andStatement = "";
            int countFilters = 0;
            foreach (var value in cuentasSaldoCero)
            {
                filterString = $"{filterString}{andStatement}cuenta <> '{ Convert.ToString(value["cuenta"])}'";
                andStatement = " and ";
                countFilters++;
                // After 21 conditions the filter is applied, the table is replaced by the filtered
                // copy and a new expression starts. With 25 zero-balance accounts, 21 are removed
                // here and the last 4 by the block after the loop.
                if (countFilters > 20)//evitar problemas con la recursiviad de usar demasiados filtros
                {
                    tdtResultados.DefaultView.RowFilter = filterString;
                    // ToTable returns a new DataTable, which reaches the caller through ref; later
                    // batches filter that copy.
                    tdtResultados = tdtResultados.DefaultView.ToTable();
                    filterString = "";
                    andStatement = "";
                    countFilters = 0;
                }
            }
            // With no zero-balance account the expression stays empty and the caller keeps the
            // same table instance.
            if (!string.IsNullOrWhiteSpace(filterString))
            {
                tdtResultados.DefaultView.RowFilter = filterString;
                tdtResultados = tdtResultados.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Unlike TratamientoExcluirSaldoCero, recomputes each account's balance as the sum of debe
        /// minus the sum of haber over all its rows. For example, rows 100/0 and 0/100 give 0, so
        /// the account is removed; the batching below works the same way.
        /// </summary>
        private void TratamientoExcluirSaldoCeroSecundarias(ref DataTable tdtResultados)
        {
            var grouped = tdtResultados.AsEnumerable().GroupBy(c => new
            {
                cuenta = c.Field<string>("cuenta"),
            }).Select(gcs => new
            {
                gcs.Key.cuenta,
                debe = gcs.Sum(x => x.Field<decimal>("debe")),
                haber = gcs.Sum(x => x.Field<decimal>("haber")),
                saldo = gcs.Sum(x => x.Field<decimal>("debe")) - gcs.Sum(x => x.Field<decimal>("haber"))
            }).Where(r => r.saldo == 0.0M);

            // __CopyToDataTable turns the zero-balance groups into a table whose cuenta column is
            // read below.
            var result = grouped.__CopyToDataTable();

            string filterString = "";
            string andStatement = "";
            int countFilters = 0;
            foreach (DataRow value in result.Rows)
            {
                filterString = $"{filterString}{andStatement}cuenta <> '{ Convert.ToString(value["cuenta"])}'";
                andStatement = " and ";
                countFilters++;
                if (countFilters > 20) //evitar problemas con la recursiviad de usar demasiados filtros
                {
                    tdtResultados.DefaultView.RowFilter = filterString;
                    tdtResultados = tdtResultados.DefaultView.ToTable();
                    filterString = "";
                    andStatement = "";
                    countFilters = 0;
                }
            }
            if (!string.IsNullOrWhiteSpace(filterString))
            {
                tdtResultados.DefaultView.RowFilter = filterString;
                tdtResultados = tdtResultados.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Dispatches by order type. Plan order with year grouping adds year headers and marks them
        /// in multiejercicio. Plan order without year grouping copies every row's year. Any other
        /// order replaces the table with the result of TratamientoAcumuladosBaseSinOrdenar.
        /// </summary>
        private void TratamientoAcumuladosBase(ref DataTable ldtResultados)
        {
            if (_tipoOrden == TipoOrden.Plan_analitico)
            {
                if (_lAgrupadoporejercicio)
                {
                    TratamientoAcumuladosBaseOrdenadoPlan(ref ldtResultados);
                    // The multiejercicio column is added only when rows remain and more than one
                    // year is selected, and it is placed first.
                    if (ldtResultados.Rows.Count > 0 && _Ejercicios.Count() > 1)
                    {
                        ldtResultados.Columns.Add("multiejercicio", typeof(string));
                        ldtResultados.Columns["multiejercicio"].SetOrdinal(0);
                        foreach (DataRow dr in ldtResultados.Rows)
                        {
                            if (!_lAgrupadoporejercicio)
                            {
                                dr["multiejercicio"] = dr["ejercicio"];
                            }
                            else
                            {
                                // Bold rows, such as the year headers inserted by
                                // TratamientoAcumuladosBaseOrdenadoPlan, take their year.
                                if (dr["bold"] != DBNull.Value && Convert.ToBoolean(dr["bold"]))
                                {
                                    dr["bold"] = true;
                                    dr["multiejercicio"] = dr["ejercicio"];
                                }
                            }

                            // A DBNull GroupSageReports3 gives an empty string here. The year is
                            // cleared on every row not marked MULTIEJERCICIO, so only bold
                            // MULTIEJERCICIO rows keep a year.
                            if (!string.IsNullOrEmpty(dr["GroupSageReports3"].ToString()))
                            {
                                if (dr["GroupSageReports3"].ToString() != "MULTIEJERCICIO")
                                {
                                    dr["multiejercicio"] = "";
                                }
                            }
                            else
                            {
                                dr["multiejercicio"] = "";
                            }
                        }
                    }
                }
                else
                {
                    // Without year grouping every row shows its own year, in a column appended at
                    // the end.
                    if (ldtResultados.Rows.Count > 0 && _Ejercicios.Count() > 1)
                    {
                        ldtResultados.Columns.Add("multiejercicio", typeof(string));
                        foreach (DataRow dr in ldtResultados.Rows)
                        {
                            dr["multiejercicio"] = dr["ejercicio"];
                        }
                    }
                }
            }
            else
            {
                // The returned table replaces the caller's reference.
                ldtResultados = TratamientoAcumuladosBaseSinOrdenar(ldtResultados);
            }
        }

        /// <summary>
        /// Inserts a bold row marked MULTIEJERCICIO in GroupSageReports3 before each year's block,
        /// using rows whose plananalitico starts with TOTAL as the end of each block. Nothing is
        /// inserted if there is no such row.
        /// </summary>
        private void TratamientoAcumuladosBaseOrdenadoPlan(ref DataTable ldtResultados)
        {
            string[] columns_to_null = { "debe", "haber", "divisa_debe", "divisa_haber", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1",
                "debena2", "divisa_debena2", "haberna2", "divisa_haberna2" };

            DataView filtered_row_dv = ldtResultados.DefaultView;
            // The filter stays on the table's DefaultView after return. The inserted header rows
            // get no plananalitico from this method, so they do not appear in the view being
            // walked.
            filtered_row_dv.RowFilter = "plananalitico like 'TOTAL%'";
            if (filtered_row_dv.Count == 0)
            {
                return;
            }

            Dictionary<string, decimal> columns_to_null_values_last = new Dictionary<string, decimal>();
            Dictionary<string, decimal> columns_to_null_values_first = new Dictionary<string, decimal>();

            foreach (string coltn in columns_to_null)
            {
                columns_to_null_values_last.Add(coltn, 0.0M);
                columns_to_null_values_first.Add(coltn, 0.0M);
            }

            DataRow drTitulo = ldtResultados.NewRow();
            drTitulo["bold"] = true;
            // At least one row whose plananalitico starts with "TOTAL" exists here. The first
            // header takes the year of the first TOTAL row and goes at index 0.
            drTitulo["ejercicio"] = Convert.ToInt32(filtered_row_dv[0].Row["ejercicio"]);
            drTitulo["GroupSageReports3"] = "MULTIEJERCICIO";
            ldtResultados.Rows.InsertAt(drTitulo, 0);
            ldtResultados.AcceptChanges();

            // loEJercicio holds the year of the previous TOTAL row and is 0 before the first.
            // loselect counts the TOTAL rows already visited, so filtered_row_dv[loselect - 1] is
            // the previous one.
            int loSiguiente = 0;
            int loEJercicio = 0;
            int loselect = 0;
            foreach (DataRowView dv in filtered_row_dv)
            {
                loSiguiente = Convert.ToInt32(dv.Row["ejercicio"]);

                // A change of year inserts a header just after the previous year's last TOTAL row.
                // Example: TOTAL rows with years A, A, B give the top header for A and one header
                // after the second TOTAL row.
                if (loEJercicio != 0 && loSiguiente != loEJercicio)
                {
                    drTitulo = ldtResultados.NewRow();
                    drTitulo["bold"] = true;
                    drTitulo["ejercicio"] = loSiguiente;
                    drTitulo["GroupSageReports3"] = "MULTIEJERCICIO";
                    ldtResultados.Rows.InsertAt(drTitulo, ldtResultados.Rows.IndexOf(filtered_row_dv[loselect - 1].Row) + 1);
                    ldtResultados.AcceptChanges();
                }

                loEJercicio = loSiguiente;
                loselect++;
            }
        }

        /// <summary>
        /// Groups and totals the rows with __Agrupar, then rewrites titles, balances, accounts and
        /// keys row by row. Returns the resulting table, which the caller uses in place of the one
        /// passed in.
        /// </summary>
        private DataTable TratamientoAcumuladosBaseSinOrdenar(DataTable tdtResultados)
        {
            Stack<int> totales = new Stack<int>();


            // Columns summed by the grouping. The divisa_ pair is added only when _DivisaTodas is
            // false. With secondary accounts the na1/na2 amounts are added too: in divisa_ form
            // when _DivisaTodas is false, in plain form otherwise.
            List<string> totalizar = new List<string>();
            //Cuando se incluyen cuentas secundarias, se ha de dar igual que el asiento pertenezca a la cuenta primaria o a una subcuenta, igual tenga importe en euros u otra divisa.
            if (!incluirSecundarias)
            {
                if (!_DivisaConfig._DivisaTodas)
                {
                    totalizar = new List<string>() { "debe", "haber", "divisa_debe", "divisa_haber" };
                }
                else
                {
                    totalizar = new List<string>() { "debe", "haber" };
                }
            }
            else
            {
                if (!_DivisaConfig._DivisaTodas)
                {
                    totalizar = new List<string>() { "debe", "haber", "divisa_debe", "divisa_haber", "divisa_debena1", "divisa_haberna1", "divisa_debena2", "divisa_haberna2" };
                }
                else
                {
                    totalizar = new List<string>() { "debe", "haber", "debena1", "haberna1", "debena2", "haberna2" };
                }
            }


            // Names of the columns read later for the year and for the title; they depend on which
            // grouping ran. With zero rows no grouping runs and both stay empty, but the row loops
            // below then never read them.
            string tituloEjercicio = string.Empty;
            string tituloACalcular = string.Empty;

            // With several years and year grouping, the year becomes the first grouping level and
            // titles come back split. titulo1 is later copied into multiejercicio, and titulo2 is
            // the title rewritten below.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && tdtResultados.Rows.Count > 0)
            {
                AgruparConfigDTO agrupar = new AgruparConfigDTO()
                {
                    CodigosAgrupaciones = new List<string>() { "EJERCICIO", nombreColumnaFicticiaAgrupacion },
                    NombresAgrupaciones = new List<string>() { "EJERCICIO", nombreColumnaFicticiaAgrupacion },
                    CamposTotalizar = totalizar,
                    Totalizar = true,
                    ColumnaTitulo = "titulo",
                    SepararColumnasTitulo = true,
                    Condicion = "acumulable_analitica = false",
                    TitulosSimples = true,
                };
                tdtResultados = tdtResultados.__Agrupar(agrupar);
                tituloEjercicio = "titulo1";
                tituloACalcular = "titulo2";
            }
            else if (tdtResultados.Rows.Count > 0)
            {
                AgruparConfigDTO agrupar = new AgruparConfigDTO()
                {
                    CodigosAgrupaciones = new List<string>() { nombreColumnaFicticiaAgrupacion },
                    NombresAgrupaciones = new List<string>() { nombreColumnaFicticiaAgrupacion },
                    CamposTotalizar = totalizar,
                    Totalizar = true,
                    Condicion = "acumulable_analitica = false",
                    TitulosSimples = true
                };
                tdtResultados = tdtResultados.__Agrupar(agrupar);
                tituloEjercicio = "EJERCICIO";
                tituloACalcular = "titulo";
            }

            // The bold column is created if missing, because rows below are flagged through it.
            if (!tdtResultados.Columns.Contains("bold"))
            {
                DataColumn dcBold = new DataColumn("bold", typeof(Boolean));
                tdtResultados.Columns.Add(dcBold);
            }

            foreach (DataRow dr in tdtResultados.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(dr[tituloACalcular])))
                {
                    // Trimmed, upper-cased copy of the title. It is also the text written back
                    // when a TOTAL title is reformatted, so those titles end up in upper case.
                    string loTotal = dr[tituloACalcular].ToString().TrimEnd().ToUpper();
                    if (loTotal.StartsWith("TOTAL"))
                    {
                        // Puts spaces around the first hyphen only: TOTAL-A-B becomes TOTAL - A-B.
                        // A title without a hyphen is left unchanged.
                        string[] lArray = loTotal.Split('-');
                        string separador = "";
                        if (lArray.Count() > 1)
                        {
                            dr[tituloACalcular] = lArray[0] + " - ";
                            for (int cont = 1; cont < lArray.Count(); cont++)
                            {
                                dr[tituloACalcular] = dr[tituloACalcular] + separador + lArray[cont];
                                separador = "-";
                            }
                        }

                        int tnIndiceMaximo = tdtResultados.Rows.IndexOf(dr);
                        totales.Push(tnIndiceMaximo);

                        // A TOTAL row at position 0, or one starting with TOTAL FINAL, keeps its
                        // own balance. Every other TOTAL row copies saldo and divisa_saldo from
                        // the closest row above that has an account.
                        if (tnIndiceMaximo > 0)
                        {
                            if (!loTotal.StartsWith("TOTAL FINAL"))
                            {
                                object[] saldos = new object[2];
                                BuscarSaldo(tnIndiceMaximo, tdtResultados, ref saldos);

                                dr["saldo"] = saldos[0];
                                dr["divisa_saldo"] = saldos[1];
                            }
                        }
                    }
                    // With page breaks, a non-TOTAL title row takes the account of the row below
                    // and a TOTAL row the account of the row above, so headers and totals carry
                    // the account of the block they frame. The cuenta column later becomes
                    // GroupSageReports.
                    if (saltoPagina) // ordenar todos los registro por la cuenta primaria
                    {
                        int indiceActual = tdtResultados.Rows.IndexOf(dr);
                        if (!loTotal.StartsWith("TOTAL"))
                        {
                            if (indiceActual + 1 < tdtResultados.Rows.Count)
                            {
                                dr["cuenta"] = tdtResultados.Rows[indiceActual + 1]["cuenta"];
                            }
                        }
                        else
                        {
                            if (indiceActual - 1 >= 0)
                            {
                                dr["cuenta"] = tdtResultados.Rows[indiceActual - 1]["cuenta"];
                            }
                        }
                    }
                }

                #region Acumulado Anterior con la cuenta informada

                // Rows with numero 0 whose grouping text starts with _cLiteralAcumuladoAnterior
                // are shown bold, without number or date.
                if ((dr["numero"] != DBNull.Value) && (Convert.ToUInt32(dr["numero"]) == 0) && (dr[nombreColumnaAgupacion] != DBNull.Value) &&
                    (Convert.ToString(dr[nombreColumnaAgupacion]).TrimEnd().StartsWith(_cLiteralAcumuladoAnterior)))
                {
                    dr["bold"] = true;
                    dr["numero"] = DBNull.Value;
                    dr["fecha"] = DBNull.Value;
                }
                #endregion

                // A row with an account but no title takes the account as its title. Otherwise a
                // row with a title but no grouping text moves the title, upper-cased, into the
                // grouping column and clears the title.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["cuenta"])) && string.IsNullOrWhiteSpace(Convert.ToString(dr[tituloACalcular])))
                {
                    dr[tituloACalcular] = Convert.ToString(dr["cuenta"]);
                }
                else if (string.IsNullOrWhiteSpace(Convert.ToString(dr[nombreColumnaAgupacion])) && !string.IsNullOrWhiteSpace(Convert.ToString(dr[tituloACalcular])))
                {
                    dr[nombreColumnaAgupacion] = Convert.ToString(dr[tituloACalcular]).ToUpper();
                    dr[tituloACalcular] = "";
                }
                // A row with neither key gets its 1-based position in GroupSageReports2; that
                // value is renumbered at the end.
                if (string.IsNullOrWhiteSpace(Convert.ToString(dr["GroupSageReports2"])) && string.IsNullOrWhiteSpace(Convert.ToString(dr["GroupSageReports3"])))
                {
                    dr["GroupSageReports2"] = tdtResultados.Rows.IndexOf(dr) + 1;
                }

            }
            if (saltoPagina) // ordenar todos los registro por la cuenta primaria
            {
                if (incluirSecundarias)// si son secundarias se cambiar los registro donde la lenght de las cuentas no coinciden por la la cuenta primaria
                {
                    if (tdtResultados.Rows.Count > 0)
                    {
                        // Rows whose account length differs from _lnLenCuenta are collected by
                        // index first, then each takes the nearest primary account above it.
                        // Replacements run top-down, so a run of such rows all get the same
                        // primary account.
                        var q_result = tdtResultados.Select("LEN(cuenta) <> " + _lnLenCuenta);
                        List<int> list_index = new List<int>();
                        foreach (DataRow dr in q_result)
                        {
                            list_index.Add(tdtResultados.Rows.IndexOf(dr));
                        }

                        foreach (int index in list_index)
                        {
                            tdtResultados.Rows[index]["cuenta"] = BuscarCuentaPrimaria(index, tdtResultados);
                        }
                    }
                }
                // The account column becomes the page-break key GroupSageReports; without page
                // breaks it is dropped.
                tdtResultados.Columns["cuenta"].ColumnName = "GroupSageReports";
            }
            else
            {
                tdtResultados.Columns.Remove("cuenta");
            }
            // The title column moves to the first position under the name cuenta.
            if (tdtResultados.Columns.Contains(tituloACalcular))
            {
                tdtResultados.Columns[tituloACalcular].SetOrdinal(0);
                tdtResultados.Columns[tituloACalcular].ColumnName = "cuenta";
            }
            tdtResultados.Columns.Remove(nombreColumnaFicticiaAgrupacion);
            tdtResultados.Columns.Add("multiejercicio", typeof(string));

            foreach (DataRow dr in tdtResultados.Rows)
            {
                // multiejercicio copies titulo1 under year grouping, otherwise the EJERCICIO
                // column.
                dr["multiejercicio"] = dr[tituloEjercicio];

                // In multi-year grouped reports, a TOTAL definition keeps only the text before its
                // first hyphen: TOTAL X-Y becomes TOTAL X.
                if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && Convert.ToString(dr["definicion"]).StartsWith("TOTAL"))
                {

                    string[] lArray = Convert.ToString(dr["definicion"]).Split('-').ToList().ToArray();
                    if (lArray.Count() > 0)
                    {
                        dr["definicion"] = lArray[0];
                    }
                }
            }
            // With secondary accounts and a grouping other than Plan, per-plan subtotals are added
            // and renumbering happens there. Otherwise GroupSageReports2 becomes the 0-based row
            // position; for example, a row at position 4 holding 5 becomes 4.
            if (incluirSecundarias && this._tipoAgrupacion != TipoAgrupacion.Plan)
            {
                TratamientoAcumuladosPorPlan(ref tdtResultados);
            }
            else
            {
                foreach (DataRow dr in tdtResultados.AsEnumerable().Where(dr => !string.IsNullOrWhiteSpace(dr.Field<string>("GroupSageReports2"))))
                {
                    dr["GroupSageReports2"] = tdtResultados.Rows.IndexOf(dr);
                }
            }
            return tdtResultados;
        }

        /// <summary>
        /// Walks up from the row above indiceTotal, stopping before position 0, and copies saldo
        /// and divisa_saldo of the first row with a non-empty cuenta into saldos[0] and saldos[1].
        /// Example: total at 7, rows 6 and 5 without account, row 4 with one, so row 4's values are
        /// used. If no row is found, saldos stays as passed in.
        /// </summary>
        private void BuscarSaldo(int indiceTotal, DataTable tdtResultados, ref object[] saldos)
        {
            bool encontrado = false;
            int cont = 1;
            while (encontrado == false && indiceTotal - cont >= 1)
            {
                if (!string.IsNullOrEmpty(tdtResultados.Rows[indiceTotal - cont]["cuenta"].ToString()))
                {
                    saldos[0] = tdtResultados.Rows[indiceTotal - cont]["saldo"];
                    saldos[1] = tdtResultados.Rows[indiceTotal - cont]["divisa_saldo"];

                    encontrado = true;
                }
                cont++;
            }
        }

        /// <summary>
        /// For each distinct non-empty GroupSageReports3 value, builds a bold subtotal row through
        /// TotalizarPlan from a copy of that value's rows and inserts it after the value's last
        /// row. It then renumbers GroupSageReports2 and replaces GroupSageReports3 with ASI.
        /// </summary>
        private void TratamientoAcumuladosPorPlan(ref DataTable tdtResultados)
        {
            // Calcular los totales por separado de cada plan analítico y añadir esos totales al final de ese plan analítico.
            List<string> totalizar = new List<string>() { "debena1", "debena2", "haberna1", "haberna2", "divisa_debena1", "divisa_debena2", "divisa_haberna1", "divisa_haberna2" };

            // The plan list is materialised before any insertion, so the subtotal rows added later
            // do not change the set of plans processed.
            foreach (string plan in tdtResultados.AsEnumerable().Select(dr => dr.Field<string>("GroupSageReports3")).Distinct().Where(s => !string.IsNullOrEmpty(s)).ToList())
            {
                Trace.WriteLine(plan);
                // Last row carrying this plan in table order. It is evaluated lazily at First(),
                // before the subtotal row is added.
                var grouped = tdtResultados.AsEnumerable().GroupBy(t => t.Field<string>("GroupSageReports3")).Select(grp => grp.LastOrDefault()).Where(r => r.Field<string>("GroupSageReports3") == plan);
                // The filter and ToTable give a separate copy of the plan's rows for totalling;
                // the filter is cleared again at the end of each pass.
                tdtResultados.DefaultView.RowFilter = "GroupSageReports3 = '" + plan + "'";
                DataRow drTotal = tdtResultados.NewRow();
                DataTable dtFiltrado = tdtResultados.DefaultView.ToTable();

                TotalizarPlan(totalizar, dtFiltrado, ref drTotal);
                // Label, page-break key and ASI of the subtotal come from the plan's first row.
                // The subtotal keeps the plan value, so it stays in the plan's group.
                drTotal["plananalitico"] = "Subtotal " + dtFiltrado.AsEnumerable().Select(dr => dr.Field<string>("plananalitico")).First();

                if (tdtResultados.Columns.Contains("GroupSageReports"))
                {
                    drTotal["GroupSageReports"] = dtFiltrado.AsEnumerable().Select(dr => dr.Field<string>("GroupSageReports")).First();
                }
                drTotal["GroupSageReports3"] = plan;
                drTotal["ASI"] = dtFiltrado.AsEnumerable().Select(dr => dr.Field<string>("ASI")).First();

                drTotal["bold"] = true;
                // Position just after the plan's last row; when that is the end of the table, the
                // row is appended.
                int posicionInicio = tdtResultados.Rows.IndexOf(grouped.First()) + 1;

                if (posicionInicio == tdtResultados.Rows.Count)
                {
                    tdtResultados.Rows.Add(drTotal);
                }
                else
                {
                    tdtResultados.Rows.InsertAt(drTotal, posicionInicio);
                }
                tdtResultados.DefaultView.RowFilter = "";
            }
            // Renumbers to 0-based positions, which now count the inserted subtotal rows.
            foreach (DataRow dr in tdtResultados.AsEnumerable().Where(dr => !string.IsNullOrWhiteSpace(dr.Field<string>("GroupSageReports2"))))
            {
                dr["GroupSageReports2"] = tdtResultados.Rows.IndexOf(dr);
            }
            // Every row with a plan value, subtotals included, takes its ASI value instead; each
            // subtotal received the ASI of its plan's first row.
            foreach (DataRow dr in tdtResultados.AsEnumerable().Where(dr => !string.IsNullOrWhiteSpace(dr.Field<string>("GroupSageReports3"))))
            {
                dr["GroupSageReports3"] = dr["ASI"];
            }
        }

        /// <summary>
        /// Walks up from tnIndiceMaximo itself and returns the first trimmed account whose length
        /// equals _lnLenCuenta. Example with length 10: an 11-character account at row 4 yields the
        /// 10-character account at row 3. If no row matches, the row's own untrimmed account is
        /// returned.
        /// </summary>
        private string BuscarCuentaPrimaria(int tnIndiceMaximo, DataTable tdtResultados)
        {
            string mCuenta = Convert.ToString(tdtResultados.Rows[tnIndiceMaximo]["cuenta"]);
            for (int i = tnIndiceMaximo; i >= 0; i--)
            {
                string cuentaTest = Convert.ToString(tdtResultados.Rows[i]["cuenta"]).TrimEnd();
                if (cuentaTest.Length == _lnLenCuenta)
                {
                    // si la cuenta de la analítica coincide con el largo de la cuenta normal es que es una cuenta primaria
                    return cuentaTest;
                }
            }
            return mCuenta;
        }

        #endregion Tratamientos (con lógica)

    }
}
