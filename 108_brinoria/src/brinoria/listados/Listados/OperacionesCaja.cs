/*
 * Builds the cash-operations listing, which covers ticket payments, restocks (reposiciones),
 * withdrawals (retiros) and vouchers (vales), grouped by operator, cash register or payment
 * method. Each listing is either summarised or shown document by document. _DataTable works out
 * which ticket types to include and calls the summarised or detailed path. Each path runs one SQL
 * query per source table, merges the results, re-sorts them and groups them with __Agrupar, and
 * TransformacionesDivisa then relabels the total rows. The options nOperarioCajaForma and
 * nAgrupadoDesglosad are read again by _ReportFile, _ReportColumns, _SetColumnCaptions and
 * navigation, so the data, report and columns stay consistent only while all of them use the same
 * option values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using brinoria.txtbox.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.reports;
using brinoria.objetos;
using brinoria.interficies;
using System.Reflection;
using _Listados = brinoria.listados.Clases.Listados;
using _Pantalla = brinoria.listados.Clases.Listados.Pantalla;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listing definition that overrides the base Listados hooks for data, report file, columns,
    /// captions, widths, defaults and navigation. Shared state is limited to the public fields
    /// below and the inherited _Filtros, _DivisaConfig and _dicDefEntidades.
    /// </summary>
    public class OperacionesCaja : brinoria.listados.Clases.Listados
    {
        #region Propiedades

        public bool _lIvaIncluido;
        /// <summary>
        /// Only the value 0 changes a query. With 0, _FiltroArqueo restricts detailed rows to
        /// arqueo 0 and, when FechaUnico is set, to dates up to that day. The default -1 leaves the
        /// normal date-range filter in place.
        /// </summary>
        public int _nArqueo = -1;
        /// <summary>
        /// When this dictionary has any entry, it is passed as the filter source for the Arqueo
        /// string filter and takes precedence over _nArqueo. This applies only to the detailed
        /// (desglosado) queries.
        /// </summary>
        public Dictionary<string, object> _nArqueos = new Dictionary<string, object>();
        /// <summary>
        /// Read only when no type filter is present. It then decides whether key "9" joins the
        /// default type set, and that key also triggers the separate vales query.
        /// </summary>
        public bool _llIncluirVales = true;
        public int _nAcreditoAparcados = 2;
        /// <summary>
        /// Evaluated once when the object is created, from two global variables that must both be
        /// true. When it is true, every query omits the ejercicio condition, so rows from any
        /// fiscal year that pass the other filters are returned.
        /// </summary>
        private bool _llejercicioautomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejercicioautomatico"));
        #endregion

        /// <summary>
        /// Builds the type set, fetches summarised or detailed data, relabels currency totals and
        /// returns the table. The type set is a string-keyed dictionary because the keys are
        /// matched both against ticket.tipo and against the literal codes "7", "8" and "9" that
        /// trigger extra queries.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtFinal = new DataTable();
            string lcWhere = string.Empty;
            string lcOrderBy = string.Empty;
            Dictionary<string, bool> ldicTiposFCobro = new Dictionary<string, bool>();

            // The integer option becomes "0", "1" or "2". All helper methods compare it as a
            // string, so ToLower and Trim leave these digits unchanged.
            string lcOpcOrden = Convert.ToString(_Opcion_Entero("nOperarioCajaForma", 0)).ToLower().Trim(); //0-Operario, 1-Caja, 2-Forma de cobro

            // The filters are checked in this order of precedence: TipoLista, then
            // TipoDesde/TipoHasta, then TipoUnico, then the default set. Dictionary.Add throws
            // ArgumentException if a list repeats a code.
            if (_Filtros.ContainsKey("TipoLista"))
            {
                foreach (string lcTipo in (List<string>)_Filtros["TipoLista"])
                {
                    ldicTiposFCobro.Add(lcTipo, true);
                }
            }
            else if (_Filtros.ContainsKey("TipoDesde"))
            {
                int lnDesde = Convert.ToInt32(_Filtros["TipoDesde"]);
                int lnHasta = Convert.ToInt32(_Filtros["TipoHasta"]);

                // The range is inclusive. For example, TipoDesde 2 and TipoHasta 4 give the keys
                // "2", "3" and "4". A Desde greater than Hasta adds nothing.
                for (var i = lnDesde; i <= lnHasta; i++)
                {
                    ldicTiposFCobro.Add(i.ToString(), true);
                }
            }
            else if (_Filtros.ContainsKey("TipoUnico"))
            {
                // A blank TipoUnico leaves the dictionary empty. The ticket query then ends in
                // "AND (1=0)" and returns no tickets, and none of the 7, 8 or 9 queries run.
                if (!string.IsNullOrWhiteSpace(_Filtros["TipoUnico"].ToString()))
                {
                    int lnTipo = Convert.ToInt32(_Filtros["TipoUnico"]);
                    //MOSTRAR SOLO UN TIPO ESPECIFICO
                    ldicTiposFCobro.Add(lnTipo.ToString(), true);
                }
            }
            else
            {
                // The default covers every code from 1 to 10, with 9 depending on _llIncluirVales.
                // Insertion order does not matter, because the codes are only OR-ed in SQL or
                // looked up by key.
                ldicTiposFCobro.Add("1", true);
                if (_llIncluirVales) ldicTiposFCobro.Add("9", true);
                ldicTiposFCobro.Add("2", true);
                ldicTiposFCobro.Add("10", true);
                ldicTiposFCobro.Add("4", true);
                ldicTiposFCobro.Add("3", true);
                ldicTiposFCobro.Add("7", true);
                ldicTiposFCobro.Add("8", true);
                ldicTiposFCobro.Add("6", true);
                ldicTiposFCobro.Add("5", true);
            }

            // An option value of false means summarised (agrupado). The same test appears in
            // TransformacionesDivisa, _ReportFile, _ReportColumns and _SetColumnCaptions.
            if (!_Opcion_Logico("nAgrupadoDesglosad", false)) //Agrpado
            {
                ldtFinal = _OperacionesCajaAgrupado(_Filtros, lcOpcOrden, ldicTiposFCobro);
            }
            else //Desglosado
            {
                ldtFinal = _OperacionesCajaDesglosado(_Filtros, lcOpcOrden, ldicTiposFCobro);
            }

            // The table is passed by ref because the first step of the transformation replaces it
            // with a new table.
            TransformacionesDivisa(ref ldtFinal, lcOpcOrden);

            // When all currencies are listed, the last row of the finished table is deleted, so no
            // closing line adds together importes in different currencies. The code assumes the
            // table has at least one row.
            if (_DivisaConfig._DivisaTodas)
            {
                ldtFinal.Rows[ldtFinal.Rows.Count - 1].Delete();
            }

            return ldtFinal;
        }

        /// <summary>
        /// Converts divisa codes to symbols, registers the importe filter label, and then rewrites
        /// the total rows. In summarised mode it keeps only detail rows and TOTAL rows, labelling
        /// each total with the current group title and currency. In detailed mode it appends the
        /// currency to every non-final TOTAL label.
        /// </summary>
        private void TransformacionesDivisa(ref DataTable ldtResult, string lcOpcOrden)
        {
            // __TransformarSimboloDivisa returns a new table, so later steps must use this
            // reassigned reference and not the original.
            ldtResult = ldtResult.__TransformarSimboloDivisa("divisa");
            string lcDivisaDefault = string.Empty;
            string lcTitulo = string.Empty;

            // The importe filter caption shows "(divisa)" only when rows in several currencies can
            // appear together.
            switch (_DivisaConfig._DivisaTodas)
            {
                case true:
                    this._AddFilterReport("importe", "Importe(divisa)", FilterReportBase.TypeFilter.Especial);
                    break;
                default:
                    this._AddFilterReport("importe", "Importe", FilterReportBase.TypeFilter.Especial);
                    break;
            }

            if (!_Opcion_Logico("nAgrupadoDesglosad", false)) //Agrupado
            {
                // There is no increment in the for header; each branch advances i itself.
                // RemoveAt(i--) followed by i++ leaves i unchanged, so the row that slid into
                // position i is examined next. For example, with rows A, B and C, removing B at
                // i=1 leaves C at index 1, and C is checked next.
                for (int i = 0; i < ldtResult.Rows.Count; )
                {
                    DataRow ldrRow = ldtResult.Rows[i];
                    // lcDivisaDefault carries the last non-empty currency forward. A total row
                    // with an empty divisa therefore reports the currency of the detail rows above
                    // it.
                    string lcDivisa = ldrRow["divisa"].ToString().Trim();
                    if (!string.IsNullOrEmpty(lcDivisa))
                    {
                        lcDivisaDefault = lcDivisa;
                    }

                    if (lcOpcOrden == "0") //Agrupado por operario
                    {
                        string lcOperario = ldrRow["operario"].ToString().Trim();
                        string lcNombOperario = ldrRow["nomoperario"].ToString().Trim();
                        string lcTitulo2 = ldrRow["titulo"].ToString().Trim();
                        string lcTitulo1 = ldrRow["titulo1"].ToString().Trim();

                        // lcTitulo survives between iterations. A row with an empty operario, such
                        // as a total row, reuses the title of the last operator seen. For example,
                        // operario "03" and nomoperario "CAJA1" give "03 - CAJA1".
                        if (!string.IsNullOrEmpty(lcOperario))
                        {
                            lcTitulo = lcOperario + " - " + lcNombOperario;
                        }

                        if (!string.IsNullOrEmpty(lcOperario))
                        {
                            ldrRow["operario"] = lcTitulo;
                        }

                        // Rows with an empty titulo1 are left untouched. Among rows that carry a
                        // titulo1, those containing TOTAL are kept and relabelled, and every other
                        // one is removed from the table.
                        if (!string.IsNullOrEmpty(lcTitulo1))
                        {
                            if (lcTitulo1.Contains("TOTAL"))
                            {
                                if (lcTitulo1.Contains("FINAL"))
                                {
                                    ldrRow["forma_cob"] = lcTitulo1;
                                }
                                else
                                {
                                    // Produces text such as "TOTAL 03 - CAJA1 (€)": the operator
                                    // title from lcTitulo, then the carried currency in brackets.
                                    ldrRow["forma_cob"] = "TOTAL " + lcTitulo + " (" + lcDivisaDefault + ")";
                                }
                            }
                            else
                            {
                                ldtResult.Rows.RemoveAt(i--);
                            }
                        }
                        i++;
                    }
                    else if (lcOpcOrden == "1") //Agrupado por caja
                    {
                        // Mirrors the operator branch, using the caja and nomcaja columns built by
                        // the caja grouping.
                        string lcCaja = ldrRow["caja"].ToString().Trim();
                        string lcNombCaja = ldrRow["nomcaja"].ToString().Trim();
                        string lcTitulo2 = ldrRow["titulo"].ToString().Trim();
                        string lcTitulo1 = ldrRow["titulo1"].ToString().Trim();

                        if (!string.IsNullOrEmpty(lcCaja))
                        {
                            lcTitulo = lcCaja + " - " + lcNombCaja;
                        }

                        if (!string.IsNullOrEmpty(lcCaja))
                        {
                            ldrRow["caja"] = lcTitulo;
                        }

                        if (!string.IsNullOrEmpty(lcTitulo1))
                        {
                            if (lcTitulo1.Contains("TOTAL"))
                            {
                                if (lcTitulo1.Contains("FINAL")) //Total final
                                {
                                    ldrRow["forma_cob"] = lcTitulo1;
                                }
                                else
                                {
                                    ldrRow["forma_cob"] = "TOTAL " + lcTitulo + " (" + lcDivisaDefault + ")";
                                }
                            }
                            else
                            {
                                ldtResult.Rows.RemoveAt(i--);
                            }
                        }
                        i++;
                    }
                    else
                    {
                        // In this grouping lcTitulo is never assigned and stays empty. A non-final
                        // total therefore reads "TOTAL " plus the currency in brackets only when
                        // the selected currency differs from the wc_moneda variable, and just
                        // "TOTAL " otherwise.
                        string lcTitulo2 = ldrRow["titulo"].ToString().Trim();
                        string lcTitulo1 = ldrRow["titulo1"].ToString().Trim();

                        if (!string.IsNullOrEmpty(lcTitulo1))
                        {
                            if (lcTitulo1.Contains("TOTAL"))
                            {
                                if (lcTitulo1.Contains("FINAL")) //Total final
                                {
                                    ldrRow["nomfcobro"] = lcTitulo1;
                                }
                                else if (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()) //Total divisa
                                {
                                    ldrRow["nomfcobro"] = "TOTAL " + lcTitulo + " (" + lcDivisaDefault + ")";
                                }
                                else
                                {
                                    ldrRow["nomfcobro"] = "TOTAL " + lcTitulo;
                                }
                            }
                            else if (string.IsNullOrEmpty(ldrRow["nomfcobro"].ToString()))
                            {
                                ldtResult.Rows.RemoveAt(i--);
                            }
                        }
                        else if (string.IsNullOrEmpty(ldrRow["nomfcobro"].ToString()))
                        {
                            ldtResult.Rows.RemoveAt(i--);
                        }
                        i++;
                    }
                }
            }
            else //Desglosado
            {
                // A foreach loop is enough here because no rows are removed. The loop only edits
                // total labels in place.
                foreach (DataRow ldrRow in ldtResult.Rows)
                {
                    string lcDivisa = ldrRow["divisa"].ToString().Trim();
                    if (!string.IsNullOrEmpty(lcDivisa))
                    {
                        lcDivisaDefault = lcDivisa;
                    }
                    // Uses titulo1 when the grouped table has that column and falls back to titulo
                    // otherwise, so the same label text is edited in both cases.
                    string lcTitulo1 = ldtResult.Columns.Contains("titulo1") ? "titulo1" : "titulo";
                    if (ldrRow[lcTitulo1].ToString().Contains("TOTAL"))
                    {
                        if (!ldrRow[lcTitulo1].ToString().Contains("FINAL"))
                        {
                            // Appends the currency carried from the rows above. For example, a
                            // total label becomes the same text followed by " (€)". FINAL rows are
                            // left untouched.
                            ldrRow[lcTitulo1] = ldrRow[lcTitulo1].ToString() + " (" + lcDivisaDefault + ")";
                        }
                    }
                }
            }
        }

        #region OperacionesCaja Agrupado

        /// <summary>
        /// Runs the ticket query, then one query for each of codes 7, 8 and 9 present in the type
        /// set, and merges them all into one table. It then re-aggregates by the chosen grouping
        /// and groups the result. Merge appends rows and adds any missing columns, so vale rows,
        /// which have no divisa column in this query, carry a null divisa.
        /// </summary>
        private DataTable _OperacionesCajaAgrupado(Dictionary<string, object> toFiltros, string tcOpcOrden, Dictionary<string, bool> tdicTiposFCobro)
        {
            DataTable ldtFinal = new DataTable();
            DataTable ldtTemp = new DataTable();
            string lcWhere = string.Empty;
            string lcOrderBy = string.Empty;

            // The empty operation code selects the ticket variant of the query. This query always
            // runs, even when the type set is empty.
            DB.SQLExec(_OperacionesCajaConsultaAgrupado(tcOpcOrden, toFiltros, "", tdicTiposFCobro), ref ldtFinal);

            // Restocks, withdrawals and vouchers live in different tables with different column
            // sets, so each needs its own query before merging.
            if (tdicTiposFCobro.ContainsKey("7") && tdicTiposFCobro["7"])
            {
                DataTable ldtTemp2 = new DataTable();
                DB.SQLExec(_OperacionesCajaConsultaAgrupado(tcOpcOrden, toFiltros, "7", tdicTiposFCobro), ref ldtTemp2);
                ldtFinal.Merge(ldtTemp2);
            }

            if (tdicTiposFCobro.ContainsKey("8") && tdicTiposFCobro["8"])
            {
                DataTable ldtTemp8 = new DataTable();
                DB.SQLExec(_OperacionesCajaConsultaAgrupado(tcOpcOrden, toFiltros, "8", tdicTiposFCobro), ref ldtTemp8);
                ldtFinal.Merge(ldtTemp8);
            }

            if (tdicTiposFCobro.ContainsKey("9") && tdicTiposFCobro["9"])
            {
                DataTable ldtTempaux = new DataTable();
                DB.SQLExec(_OperacionesCajaConsultaAgrupado(tcOpcOrden, toFiltros, "9", tdicTiposFCobro), ref ldtTempaux);
                ldtFinal.Merge(ldtTempaux);
            }

            switch (tcOpcOrden)
            {
                case "0":
                    // After merging, the same key can occur several times. For example, operator
                    // 03 with method 01 may have 100 from tickets and 20 from a restock. GroupBy
                    // collapses these into a single row with importe 120.
                    ldtFinal = ldtFinal.AsEnumerable()
                   .GroupBy(row => new { operario = row.Field<string>("operario"), nomoperario = row.Field<string>("nomoperario"), forma_cob = row.Field<string>("forma_cob"), nomfcobro = row.Field<string>("nomfcobro"), divisa = row.Field<string>("divisa") })
                   .Select(grp => new { operario = grp.Key.operario, nomoperario = grp.Key.nomoperario, forma_cob = grp.Key.forma_cob, nomfcobro = grp.Key.nomfcobro, divisa = grp.Key.divisa, importe = grp.Sum(r => r.Field<decimal>("importe")) }).__CopyToDataTable();

                    // Sorts by the columns used as group keys in the next call, so each operator
                    // and currency block is contiguous in the table __Agrupar receives.
                    ldtFinal = new DataView(ldtFinal) { Sort = "operario, divisa, forma_cob ASC" }.ToTable();

                    // Groups by operario and divisa, uses nomoperario as the name column, and
                    // passes importe as the amount column.
                    ldtFinal = ldtFinal.__Agrupar(new List<string> { "operario", "divisa" }, "nomoperario", new List<string> { "importe" }, true, true, 1);
                    break;

                case "1":
                    ldtFinal = ldtFinal.AsEnumerable()
                   .GroupBy(row => new { caja = row.Field<string>("caja"), nomcaja = row.Field<string>("nomcaja"), forma_cob = row.Field<string>("forma_cob"), nomfcobro = row.Field<string>("nomfcobro"), divisa = row.Field<string>("divisa") })
                   .Select(grp => new { caja = grp.Key.caja, nomcaja = grp.Key.nomcaja, forma_cob = grp.Key.forma_cob, nomfcobro = grp.Key.nomfcobro, divisa = grp.Key.divisa, importe = grp.Sum(r => r.Field<decimal>("importe")) }).__CopyToDataTable();

                    ldtFinal = new DataView(ldtFinal) { Sort = "caja, divisa, forma_cob ASC" }.ToTable();

                    ldtFinal = ldtFinal.__Agrupar(new List<string> { "caja", "divisa" }, "nomcaja", new List<string> { "importe" }, true, true, 1);
                    break;

                case "2":
                    // Groups by payment method and currency only, so an operator or caja that
                    // appears in the merged rows is not carried into the result.
                    ldtFinal = ldtFinal.AsEnumerable()
                    .GroupBy(row => new { forma_cob = row.Field<string>("forma_cob"), nomfcobro = row.Field<string>("nomfcobro"), divisa = row.Field<string>("divisa") })
                    .Select(grp => new { forma_cob = grp.Key.forma_cob, nomfcobro = grp.Key.nomfcobro, divisa = grp.Key.divisa, importe = grp.Sum(r =>  r.IsNull("importe") ? 0 : r.Field<decimal>("importe")) }).__CopyToDataTable();

                    // Sorts by forma_cob only. Vale rows have an empty forma_cob, so they sort
                    // before every coded payment method.
                    ldtFinal = new DataView(ldtFinal) { Sort = "forma_cob ASC" }.ToTable();
                    // titulo1 is added as an empty text column before grouping.
                    // TransformacionesDivisa reads this column by name on every summarised row.
                    ldtFinal.Columns.Add("titulo1");
                    ldtFinal = ldtFinal.__Agrupar(new List<string> { "divisa" }, "forma_cob", new List<string> { "importe" }, true, true, 1);
                    break;
                // Any other option value returns the merged rows without aggregation or grouping.
                default:
                    break;
            }

            return ldtFinal;
        }

        /// <summary>
        /// Builds the summarised SQL for one source, chosen by the code: "" for TIKETS, "7" for
        /// REPOSI, "8" for COB_PAGO and "9" for VALES. The statement is assembled in order:
        /// selected columns, summed importe, FROM, joins, WHERE conditions, list filters, currency
        /// filter, and finally GROUP BY/ORDER BY. Every non-aggregated column selected must
        /// reappear in the matching GROUP BY branch.
        /// </summary>
        private string _OperacionesCajaConsultaAgrupado(string tcOpcOrden, Dictionary<string, object> toFiltros, string tcCodigoOperacion, Dictionary<string, bool> tdicTiposFCobro)
        {
            string lcSql = string.Empty;
            string lcAlias = string.Empty;
            string lcCampoImporte = string.Empty;

            switch (tcCodigoOperacion)
            {
                case "":
                    // The ticket amount is the net cash kept. For example, entrega 50 with cambio
                    // 12.30 gives 37.70.
                    lcCampoImporte = " (ticket.entrega - ticket.cambio) ";
                    lcAlias = "ticket";
                    break;

                case "7":
                    lcCampoImporte = " reposi.reposicion ";
                    lcAlias = "reposi";
                    break;

                case "8":
                    // Withdrawals and vouchers leave lcCampoImporte empty because their amount
                    // comes from the negated alias.importe further down.
                    lcCampoImporte = "";
                    lcAlias = "cpag";
                    break;

                case "9":
                    lcCampoImporte = "";
                    lcAlias = "val";
                    break;

                default:
                    break;
            }
            switch (tcOpcOrden)
            {
                case "0": //Operario
                    // Only the operator and caja groupings select the grouping column and its
                    // name. Grouping 2 starts directly with the payment-method columns.
                    lcSql = "SELECT " + lcAlias + ".operario, oper.nombre AS nomoperario, ";
                    break;

                case "1": //Caja
                    lcSql = "SELECT " + lcAlias + ".caja, caja.nombre AS nomcaja, ";
                    break;

                case "2": //Forma de cobro
                default:
                    lcSql = "SELECT ";
                    break;
            }
            if (tcCodigoOperacion == "")
            {
                lcSql = lcSql + " " + lcAlias + ".forma_cob AS forma_cob, fcob.nombre AS nomfcobro, " + lcAlias + ".moneda as divisa, ";
            }
            else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8")
            {
                // Restocks and withdrawals have no payment method of their own. Their forma_cob,
                // name and currency come from the F_COBROS rows joined below with efectivo = 1 in
                // the same currency.
                lcSql = lcSql + @" fcob.codigo AS forma_cob, fcob.nombre AS nomfcobro, fcob.moneda as divisa, ";
            }
            else if (tcCodigoOperacion == "9")
            {
                // Vouchers get a constant empty forma_cob and a fixed label, and select no
                // currency column.
                lcSql = lcSql + @" '' AS forma_cob, 'VALES EFECTUADOS' AS nomfcobro, ";
            }

            if (tcCodigoOperacion == "" || tcCodigoOperacion == "7")
            {
                // Ticket and restock amounts are summed as stored.
                lcSql = lcSql + " sum(" + lcCampoImporte + ") AS importe ";
            }
            else if (tcCodigoOperacion == "8" || tcCodigoOperacion == "9")
            {
                // Withdrawal and voucher amounts are summed and negated. For example, a withdrawal
                // of 200 appears as -200, so summing it with ticket amounts lowers the group
                // total.
                lcSql = lcSql + " sum(" + lcAlias + ".importe)*-1 AS importe ";
            }

            switch (tcCodigoOperacion)
            {
                case "":
                    // DB.SQLDatabase resolves the physical name of the table within the given
                    // database group.
                    lcSql = lcSql + @" FROM " + DB.SQLDatabase("TPV", "TIKETS") + @" as " + lcAlias + @" ";
                    break;

                case "7":
                    lcSql = lcSql + @" FROM " + DB.SQLDatabase("TPV", "REPOSI") + @" as " + lcAlias + @" ";
                    break;
                case "8":
                    lcSql = lcSql + @" FROM " + DB.SQLDatabase("TPV", "COB_PAGO") + @" as " + lcAlias + @" ";
                    break;

                case "9":
                    lcSql = lcSql + @" FROM " + DB.SQLDatabase("TPV", "VALES") + @" as " + lcAlias + @" ";
                    break;

                default:
                    break;
            }

            // The caja and operator joins are always added, even when the grouping does not select
            // their names. As LEFT JOINs, they keep rows that have no matching master record.
            lcSql = lcSql + @" LEFT JOIN " + DB.SQLDatabase("TPV", "CAJAS") + @" as caja ON " + lcAlias + @".caja = caja.codigo ";
            lcSql = lcSql + @" LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPERARIO") + @" as oper ON " + lcAlias + @".operario = oper.codigo ";

            if (tcCodigoOperacion == "")
            {
                // Ticket rows match a payment method by both code and currency, so the same code
                // in another currency gets that currency's name.
                lcSql = lcSql + @" LEFT JOIN " + DB.SQLDatabase("TPV", "F_COBROS") + @" as fcob ON " + lcAlias + @".forma_cob = fcob.codigo AND fcob.moneda = " + lcAlias + @".moneda";
            }
            else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8")
            {
                // Every cash-type payment method in the row's currency is joined. Each such method
                // yields its own row before the GROUP BY.
                lcSql = lcSql + @" LEFT JOIN " + DB.SQLDatabase("TPV", "F_COBROS") + @" as fcob ON fcob.efectivo = 1 AND fcob.moneda = " + lcAlias + @".moneda ";
            }

            // _Consolida supplies the company condition on the source's empresa column, and every
            // further condition is appended with AND.
            lcSql = lcSql + @" WHERE " + EW_GLOBAL._Consolida(lcAlias + ".empresa", false, false, "") + " ";

            if (tcCodigoOperacion == "")
            {
                // Excludes tickets whose entrega minus cambio_e is zero.
                lcSql = lcSql + @" AND (ticket.entrega - ticket.cambio_e) <> 0 ";
            }
            else if (tcCodigoOperacion == "7")
            {
                lcSql = lcSql + @" AND (reposi.reposicion) <> 0 ";
            }
            else if (tcCodigoOperacion == "8")
            {
                lcSql = lcSql + @" AND (cpag.importe) <> 0 AND cpag.operacion = 'R'";
            }
            else if (tcCodigoOperacion == "9")
            {
                // Excludes vouchers whose arqueo is -1.
                lcSql = lcSql + @" AND val.arqueo <> -1 ";
            }

            if (!_llejercicioautomatico)
            {
                // The fiscal-year variable is padded to 15 characters before being compared as a
                // literal. For example, a 4-character value is sent as 4 characters followed by 11
                // spaces.
                lcSql = lcSql + @" AND " + lcAlias + @".ejercicio ='" + EW_GLOBAL._GetVariable("wc_any").ToString().PadRight(15) + "'";
            }

            // The date, caja and operator filters come from the base class helpers built from
            // _Filtros. Each helper returns a fragment that starts with AND, or nothing when that
            // filter is unused.
            lcSql = lcSql + @"" + _Filtro_Fecha(toFiltros, _Listados._Tipo_Filtro_Fecha.Fecha, lcAlias, "fecha", _Listados._Operador_Condicional.And);
            lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.Caja, lcAlias, "caja", _Listados._Operador_Condicional.And, false);
            lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.Operario, lcAlias, "operario", _Listados._Operador_Condicional.And, false);

            if (tcCodigoOperacion == "")
            {
                // The payment-method filter targets the ticket column for tickets and fcob.codigo
                // for restocks and withdrawals. Vouchers ignore it.
                lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.FCobro, lcAlias, "forma_cob", _Listados._Operador_Condicional.And, false);
            }
            else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8")
            {
                lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.FCobro, "fcob", "codigo", _Listados._Operador_Condicional.And, false);
            }

            if (tcCodigoOperacion == "" || tcCodigoOperacion == "9")
            {
                // The serie (letra) filter applies only to sources that have a letra column, which
                // are tickets and vouchers.
                lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.Letra, lcAlias, "letra", _Listados._Operador_Condicional.And, false);
            }

            if (tcCodigoOperacion == "")
            {
                // The "(1=0" seed lets each type be appended with OR. For example, the keys "1",
                // "2" and "9" give "AND (1=0 OR ticket.tipo = 1 OR ticket.tipo = 2 OR ticket.tipo
                // = 9)". Keys that do not parse as integers are skipped.
                lcSql = lcSql + @" AND (1=0";

                foreach (var ldkTipo in tdicTiposFCobro)
                {
                    int lnTipo;
                    if (ldkTipo.Value && int.TryParse(ldkTipo.Key, out lnTipo))
                    {
                        lcSql = lcSql + @" OR ticket.tipo = " + lnTipo.ToString();
                    }
                }
                lcSql = lcSql + @")";
            }

            string lcFiltroDivisa = "";
            // Vouchers are never filtered by currency. Other sources are filtered by the selected
            // currency unless all currencies are requested, with single quotes doubled inside the
            // literal.
            if (tcCodigoOperacion != "9")
            {
                if (_DivisaConfig._DivisaTodas)
                {
                    lcFiltroDivisa = "";
                }
                else
                {
                    lcFiltroDivisa = string.Format(" AND {0}.moneda = '{1}' ", lcAlias, Convert.ToString(_DivisaConfig._DivisaCodigo).Replace("'", "''"));
                }
            }
            lcSql = lcSql + lcFiltroDivisa;

            // The GROUP BY lists match the columns selected for each source and grouping. Vouchers
            // in grouping 2 get no GROUP BY, so their query returns a single aggregated row over
            // all vouchers.
            switch (tcOpcOrden)
            {
                case "0":
                    if (tcCodigoOperacion == "") //TICKETS AGRUPADOS     OPERARIO
                    {
                        // Including moneda keeps each currency in its own ticket row, which the
                        // later divisa-based grouping relies on.
                        lcSql = lcSql + @" GROUP BY " + lcAlias + @".operario, oper.nombre, " + lcAlias + @".moneda, " + lcAlias + @".forma_cob, fcob.nombre " +
                                        @" ORDER BY " + lcAlias + @".operario, " + lcAlias + @".moneda, " + lcAlias + @".forma_cob ";
                    }
                    else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8") //REPOSICIONES AGRUPADAS     OPERARIO
                    {
                        lcSql = lcSql + @" GROUP BY " + lcAlias + @".operario, oper.nombre, fcob.codigo, fcob.nombre, fcob.moneda " +
                                        @" ORDER BY " + lcAlias + @".operario, fcob.codigo";
                    }
                    else if (tcCodigoOperacion == "9") //VALES     OPERARIO
                    {
                        lcSql = lcSql + @" GROUP BY " + lcAlias + @".operario, oper.nombre " +
                                        @" ORDER BY " + lcAlias + @".operario";
                    }

                    break;

                case "1":
                    if (tcCodigoOperacion == "") //TICKETS AGRUPADOS     CAJA
                    {
                        lcSql = lcSql + @" GROUP BY " + lcAlias + @".caja, caja.nombre, " + lcAlias + @".forma_cob, fcob.nombre, " + lcAlias + @".moneda " +
                                        @" ORDER BY " + lcAlias + @".caja, " + lcAlias + @".forma_cob";
                    }
                    else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8") //REPOSICIONES AGRUPADAS     CAJA
                    {
                        lcSql = lcSql + @" GROUP BY " + lcAlias + @".caja, caja.nombre, fcob.codigo, fcob.nombre, fcob.moneda " +
                                        @" ORDER BY " + lcAlias + @".caja, fcob.codigo";
                    }
                    else if (tcCodigoOperacion == "9") //VALES     CAJA
                    {
                        lcSql = lcSql + @" GROUP BY " + lcAlias + @".caja, caja.nombre " +
                                        @" ORDER BY " + lcAlias + @".caja";
                    }
                    break;

                case "2":
                default:
                    if (tcCodigoOperacion == "") //TICKETS AGRUPADOS     FORMA COBRO
                    {
                        lcSql = lcSql + @" GROUP BY " + lcAlias + @".forma_cob, fcob.nombre, " + lcAlias + @".moneda " +
                                        @" ORDER BY " + lcAlias + @".forma_cob ";
                    }
                    else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8") //REPOSICIONES AGRUPADAS     FORMA COBRO
                    {
                        lcSql = lcSql + @" GROUP BY fcob.codigo, fcob.nombre, fcob.moneda  " +
                                        @" ORDER BY fcob.codigo";
                    }
                    break;
            }
            return lcSql;
        }
        #endregion

        #region OperacionesCaja Desglosado

        /// <summary>
        /// Detailed version: one row per document or movement from each source, merged as in the
        /// summarised path. The rows are then sorted chronologically inside each group, grouped by
        /// __Agrupar, and given a readable type name.
        /// </summary>
        private DataTable _OperacionesCajaDesglosado(Dictionary<string, object> toFiltros, string tcOpcOrden, Dictionary<string, bool> tdicTiposFCobro)
        {
            DataTable ldtFinal = new DataTable();
            string lcWhere = string.Empty;
            string lcOrderBy = string.Empty;

            // The ticket query runs first. Rows from the 7, 8 and 9 queries are appended after it
            // regardless of date, so the sort below is needed to interleave them.
            DB.SQLExec(_OperacionesCajaConsultaDesglosado(tcOpcOrden, toFiltros, "", tdicTiposFCobro), ref ldtFinal);

            if (tdicTiposFCobro.ContainsKey("7") && tdicTiposFCobro["7"])
            {
                DataTable ldtTemp2 = new DataTable();
                DB.SQLExec(_OperacionesCajaConsultaDesglosado(tcOpcOrden, toFiltros, "7", tdicTiposFCobro), ref ldtTemp2);
                ldtFinal.Merge(ldtTemp2);
            }

            if (tdicTiposFCobro.ContainsKey("8") && tdicTiposFCobro["8"])
            {
                DataTable ldtTemp8 = new DataTable();
                DB.SQLExec(_OperacionesCajaConsultaDesglosado(tcOpcOrden, toFiltros, "8", tdicTiposFCobro), ref ldtTemp8);
                ldtFinal.Merge(ldtTemp8);
            }

            if (tdicTiposFCobro.ContainsKey("9") && tdicTiposFCobro["9"])
            {
                DataTable ldtTempaux = new DataTable();
                DB.SQLExec(_OperacionesCajaConsultaDesglosado(tcOpcOrden, toFiltros, "9", tdicTiposFCobro), ref ldtTempaux);
                ldtFinal.Merge(ldtTempaux);
            }

            switch (tcOpcOrden)
            {
                case "0":
                    // Sorting by date within each operator and currency puts restocks, withdrawals
                    // and vouchers among the tickets in date order.
                    ldtFinal = new DataView(ldtFinal) { Sort = "operario, divisa, fechacob ASC" }.ToTable();
                    // The group key includes the name column as well as the code, and the name
                    // column is also passed as the group label.
                    ldtFinal = ldtFinal.__Agrupar(new List<string> { "operario", "nomoperario", "divisa" }, "nomoperario", new List<string> { "importe" }, true, true, 1);
                    break;

                case "1":
                    ldtFinal = new DataView(ldtFinal) { Sort = "caja, divisa, fechacob ASC" }.ToTable();
                    // The caja grouping uses nombrecaja, the alias given in the detailed query,
                    // not the nomcaja used in the summarised path.
                    ldtFinal = ldtFinal.__Agrupar(new List<string> { "caja", "nombrecaja", "divisa" }, "nombrecaja", new List<string> { "importe" }, true, true, 1);
                    break;

                case "2":
                    // Here the date is sorted before the currency, so within a payment method rows
                    // of different currencies are interleaved by date.
                    ldtFinal = new DataView(ldtFinal) { Sort = "forma_cob, fechacob ASC, divisa" }.ToTable();
                    ldtFinal = ldtFinal.__Agrupar(new List<string> { "forma_cob", "nomfcobro", "divisa" }, "nomfcobro", new List<string> { "importe" }, true, true, 1);
                    break;

                default:
                    break;
            }

            // Type names are added after grouping, so every row left by __Agrupar gets the column;
            // rows with an unmapped tipo keep a null value.
            _OperacionesCajaAddNombreTipo(ref ldtFinal);

            return ldtFinal;
        }

        /// <summary>
        /// Builds the detailed SQL for one source. Every branch selects the same set of column
        /// names (operator, caja, date, time, tipo, letra, numero, asi, payment method, orden,
        /// divisa, arqueo, importe) so that Merge lines them up. Navigation and type naming depend
        /// on the tipo and key columns produced here.
        /// </summary>
        private string _OperacionesCajaConsultaDesglosado(string tcOpcOrden, Dictionary<string, object> toFiltros, string tcCodigoOperacion, Dictionary<string, bool> tdicTiposFCobro)
        {
            string lcSql = string.Empty;
            string lcAlias = string.Empty;
            string lcCampoImporte = string.Empty;

            switch (tcCodigoOperacion)
            {
                case "":
                    lcCampoImporte = " (ticket.entrega - ticket.cambio) ";
                    lcAlias = "ticket";
                    break;

                case "7":
                    lcCampoImporte = " reposi.reposicion ";
                    lcAlias = "reposi";
                    break;

                case "8":
                    lcCampoImporte = "";
                    lcAlias = "cpag";
                    break;

                case "9":
                    lcCampoImporte = "";
                    lcAlias = "val";
                    break;

                default:
                    break;
            }

            lcSql = "SELECT " + lcAlias + ".operario, oper.nombre AS nomoperario, " + lcAlias + ".caja, caja.nombre AS nombrecaja, ";

            if (tcCodigoOperacion == "")
            {
                // SQL Server CONVERT style 108 renders the time as hh:mi:ss text, for example
                // "14:05:09".
                string lcParse = "CONVERT(varchar(8)," + lcAlias + ".hora,108)";
                lcSql = lcSql + " " + lcAlias + @".fecha AS fechacob, " + lcParse + " as hora, " + lcAlias + @".tipo, " + lcAlias + @".letra, " + lcAlias + @".numero, " + lcAlias + @".asi, ";
                lcSql = lcSql + " " + lcAlias + ".forma_cob AS forma_cob, fcob.nombre AS nomfcobro, 0 as orden, ";
                lcSql = lcSql + " " + lcAlias + ".moneda AS divisa, ";
            }
            else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8")
            {
                // Restocks and withdrawals have no document or time, so constants fill those
                // columns. Their tipo is the operation code itself (7 or 8), which
                // _OperacionesCajaAddNombreTipo and _Navigate use to recognise them.
                lcSql = lcSql + " " + lcAlias + @".fecha AS fechacob, '00:00:00' as hora, " + tcCodigoOperacion + @" AS tipo, '' AS letra, '' AS numero, " + lcAlias + @".asi, ";
                lcSql = lcSql + @" fcob.codigo AS forma_cob, fcob.nombre AS nomfcobro, 0 as orden, ";
                lcSql = lcSql + " " + lcAlias + ".moneda AS divisa, ";
            }
            else if (tcCodigoOperacion == "9")
            {
                // For vouchers, the number comes from val.ticket, and val.orden is kept because
                // voucher navigation passes it on.
                lcSql = lcSql + " " + lcAlias + @".fecha AS fechacob, '00:00:00' as hora, " + tcCodigoOperacion + @" AS tipo, " + lcAlias + @".letra, " + lcAlias + @".ticket AS numero, '' as asi, ";
                lcSql = lcSql + @" '' AS forma_cob, 'VALES EFECTUADOS' AS nomfcobro, " + lcAlias + @".orden, ";
                // Vouchers receive the fixed currency code '000' so they carry a divisa value when
                // grouped and relabelled.
                lcSql = lcSql + @" '000' AS divisa, ";
            }

            // arqueo is selected for every source because _Navigate passes it to the restock and
            // withdrawal screens.
            lcSql = lcSql + " " + lcAlias + ".arqueo, ";

            if (tcCodigoOperacion == "" || tcCodigoOperacion == "7")
            {
                lcSql = lcSql + " " + lcCampoImporte + " AS importe ";
            }
            else if (tcCodigoOperacion == "8" || tcCodigoOperacion == "9")
            {
                // As in the summarised query, withdrawals and vouchers are negated, per row here
                // rather than as a sum.
                lcSql = lcSql + " " + lcAlias + ".importe*-1 AS importe ";
            }

            switch (tcCodigoOperacion)
            {
                case "":
                    lcSql = lcSql + @" FROM " + DB.SQLDatabase("TPV", "TIKETS") + @" as " + lcAlias + @" ";
                    break;

                case "7":
                    lcSql = lcSql + @" FROM " + DB.SQLDatabase("TPV", "REPOSI") + @" as " + lcAlias + @" ";
                    break;

                case "8":
                    lcSql = lcSql + @" FROM " + DB.SQLDatabase("TPV", "COB_PAGO") + @" as " + lcAlias + @" ";
                    break;

                case "9":
                    lcSql = lcSql + @" FROM " + DB.SQLDatabase("TPV", "VALES") + @" as " + lcAlias + @" ";
                    break;

                default:
                    break;
            }

            lcSql = lcSql + @" LEFT JOIN " + DB.SQLDatabase("TPV", "CAJAS") + @" as caja ON " + lcAlias + @".caja = caja.codigo ";
            lcSql = lcSql + @" LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPERARIO") + @" as oper ON " + lcAlias + @".operario = oper.codigo ";

            if (tcCodigoOperacion == "")
            {
                // Unlike the summarised query, the detailed ticket join matches the payment method
                // by code only, without the currency.
                lcSql = lcSql + @" LEFT JOIN " + DB.SQLDatabase("TPV", "F_COBROS") + @" as fcob ON " + lcAlias + @".forma_cob = fcob.codigo ";
            }
            else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8")
            {
                lcSql = lcSql + @" LEFT JOIN " + DB.SQLDatabase("TPV", "F_COBROS") + @" as fcob ON fcob.efectivo = 1 AND fcob.moneda = " + lcAlias + @".moneda ";
            }

            lcSql = lcSql + @" WHERE " + EW_GLOBAL._Consolida(lcAlias + ".empresa", false, false, "") + " ";

            if (tcCodigoOperacion == "")
            {
                lcSql = lcSql + @" AND (ticket.entrega - ticket.cambio_e) <> 0 ";
            }
            else if (tcCodigoOperacion == "7")
            {
                lcSql = lcSql + @" AND (reposi.reposicion) <> 0 ";
            }
            else if (tcCodigoOperacion == "8")
            {
                lcSql = lcSql + @" AND (cpag.importe) <> 0 AND cpag.operacion = 'R'";
            }
            else if (tcCodigoOperacion == "9")
            {
                lcSql = lcSql + @" AND val.arqueo <> -1 ";
            }

            if (!_llejercicioautomatico)
            {
                lcSql = lcSql + @" AND " + lcAlias + @".ejercicio ='" + EW_GLOBAL._GetVariable("wc_any").ToString().PadRight(15) + "'";
            }

            // The date-range filter is added only when _FiltroArqueo returns false. A cash-count
            // selection that returns true therefore replaces the date range completely.
            if (!_FiltroArqueo(ref lcSql, lcAlias))
            {
                lcSql = lcSql + @"" + _Filtro_Fecha(toFiltros, _Listados._Tipo_Filtro_Fecha.Fecha, lcAlias, "fecha", _Listados._Operador_Condicional.And);
            }

            lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.Caja, lcAlias, "caja", _Listados._Operador_Condicional.And, false);
            lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.Operario, lcAlias, "operario", _Listados._Operador_Condicional.And, false);

            if (tcCodigoOperacion == "")
            {
                lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.FCobro, lcAlias, "forma_cob", _Listados._Operador_Condicional.And, false);
            }
            else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8")
            {
                lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.FCobro, "fcob", "codigo", _Listados._Operador_Condicional.And, false);
            }

            if (tcCodigoOperacion == "" || tcCodigoOperacion == "9")
            {
                lcSql = lcSql + @"" + _Filtro_String(toFiltros, _Listados._Tipo_Filtro_String.Letra, lcAlias, "letra", _Listados._Operador_Condicional.And, false);
            }

            string lcFiltroDivisa2 = "";
            if (tcCodigoOperacion != "9")
            {
                if (_DivisaConfig._DivisaTodas)
                {
                    lcFiltroDivisa2 = "";
                }
                else
                {
                    lcFiltroDivisa2 = string.Format(" AND {0}.moneda = '{1}' ", lcAlias, Convert.ToString(_DivisaConfig._DivisaCodigo).Replace("'", "''"));
                }
            }
            lcSql = lcSql + lcFiltroDivisa2;


            // The ticket type condition is built exactly as in the summarised query. With an empty
            // type set, "(1=0)" excludes every ticket.
            if (tcCodigoOperacion == "")
            {
                lcSql = lcSql + @" AND (1=0";

                foreach (var ldkTipo in tdicTiposFCobro)
                {
                    int lnTipo;
                    if (ldkTipo.Value && int.TryParse(ldkTipo.Key, out lnTipo))
                    {
                        lcSql = lcSql + @" OR ticket.tipo = " + lnTipo.ToString();
                    }
                }
                lcSql = lcSql + @")";
            }

            // Time is part of the order only for tickets, since the other sources carry the
            // constant '00:00:00'.
            switch (tcOpcOrden)
            {
                case "0":
                    lcSql = lcSql + @" ORDER BY " + lcAlias + @".operario, " + lcAlias + @".fecha";
                    if (tcCodigoOperacion == "")
                    {
                        lcSql = lcSql + @", " + lcAlias + @".hora";
                    }
                    break;

                case "1":
                    lcSql = lcSql + @" ORDER BY " + lcAlias + @".caja, " + lcAlias + @".fecha";
                    if (tcCodigoOperacion == "")
                    {
                        lcSql = lcSql + @", " + lcAlias + @".hora";
                    }
                    break;

                case "2":
                default:
                    if (tcCodigoOperacion == "")
                    {
                        // In the payment-method grouping tickets are always ordered by method,
                        // date and time. Vouchers, which have no real method, are ordered by date
                        // only.
                        lcSql = lcSql + @" ORDER BY " + lcAlias + @".forma_cob, " + lcAlias + @".fecha, " + lcAlias + @".hora";
                    }
                    else if (tcCodigoOperacion == "7" || tcCodigoOperacion == "8")
                    {
                        lcSql = lcSql + @" ORDER BY fcob.codigo, " + lcAlias + @".fecha";
                    }
                    else if (tcCodigoOperacion == "9")
                    {
                        lcSql = lcSql + @" ORDER BY " + lcAlias + @".fecha";
                    }
                    break;
            }

            return lcSql;
        }

        /// <summary>
        /// Adds a text column nomtipo and fills it from the tipo code, for example tipo 7 becomes
        /// "Reposiciones". Codes outside the ten listed, and rows with an empty tipo, keep DBNull.
        /// </summary>
        private void _OperacionesCajaAddNombreTipo(ref DataTable ldtTemp)
        {
            ldtTemp.Columns.Add("nomtipo");

            foreach (DataRow ldrRow in ldtTemp.Rows)
            {
                switch (ldrRow["tipo"].ToString())
                {
                    case "1":
                        ldrRow["nomtipo"] = "Cobros de tickets";
                        break;

                    case "9":
                        ldrRow["nomtipo"] = "Vales efectuados";
                        break;

                    case "2":
                        ldrRow["nomtipo"] = "Entregas a cuenta";
                        break;

                    case "10":
                        ldrRow["nomtipo"] = "Entregas a cuenta Pedidos";
                        break;

                    case "3":
                        ldrRow["nomtipo"] = "Cobros varios";
                        break;

                    case "4":
                        ldrRow["nomtipo"] = "Cobros facturas";
                        break;

                    case "5":
                        ldrRow["nomtipo"] = "Pagos varios";
                        break;

                    case "6":
                        ldrRow["nomtipo"] = "Pagos de facturas";
                        break;

                    case "7":
                        ldrRow["nomtipo"] = "Reposiciones";
                        break;

                    case "8":
                        ldrRow["nomtipo"] = "Retiros";
                        break;

                    default:

                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Chooses one of six report layouts. Summarised mode uses opc1 to opc3 and detailed mode
        /// uses opc4 to opc6, each indexed by grouping 0 to 2. Any other grouping value gives an
        /// empty file name.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                int lnOperarioCajaForma = _Opcion_Entero("nOperarioCajaForma", 0);

                string lcReport = string.Empty;
                if (_Opcion_Logico("nAgrupadoDesglosad", false) == false) //Agrupado
                {
                    switch (lnOperarioCajaForma)
                    {
                        case 0:
                            lcReport = "list_operaciones_caja.opc1.report";
                            break;

                        case 1:
                            lcReport = "list_operaciones_caja.opc2.report";
                            break;

                        case 2:
                            lcReport = "list_operaciones_caja.opc3.report";
                            break;

                        default:
                            break;
                    }
                }
                else //Desglosado
                {
                    switch (lnOperarioCajaForma)
                    {
                        case 0:
                            lcReport = "list_operaciones_caja.opc4.report";
                            break;

                        case 1:
                            lcReport = "list_operaciones_caja.opc5.report";
                            break;

                        case 2:
                            lcReport = "list_operaciones_caja.opc6.report";
                            break;

                        default:
                            break;
                    }
                }

                return lcReport;
            }
        }

        /// <summary>
        /// Returns the column list for the current options and rebuilds _dicDefEntidades on every
        /// call. Each entry links a column to a database, table and field; the numero entry uses
        /// letra as its relation. The lists must name columns that _DataTable produces for the same
        /// options.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                int lnOperarioCajaForma = _Opcion_Entero("nOperarioCajaForma", 0);

                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                if (_Opcion_Logico("nAgrupadoDesglosad", false) == false) //Agrupado
                {
                    switch (lnOperarioCajaForma)
                    {
                        case 0:
                            return new List<string> { "operario", "forma_cob", "nomfcobro", "divisa", "importe" };

                        case 1:
                            return new List<string> { "caja", "forma_cob", "nomfcobro", "divisa", "importe" };

                        case 2:
                            // Only the payment-method summary defines an entity, on forma_cob. The
                            // operator and caja summaries define none.
                            _dicDefEntidades.Add("forma_cob", new DefEntidad { _DB = "TPV", _Tabla = "F_COBROS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            return new List<string> { "forma_cob", "nomfcobro", "divisa", "importe" };

                        default:
                            break;
                    }
                }
                else
                {
                    // In detailed mode letra and numero are always described against C_ALBVEN,
                    // with numero tied to letra. The grouping-specific entries follow.
                    _dicDefEntidades.Add("letra", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("numero", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });

                    switch (lnOperarioCajaForma)
                    {
                        case 0:
                            // In detailed lists titulo is described against the table of the
                            // grouping column, here OPERARIO. The caja and payment-method columns
                            // are described against their own tables.
                            _dicDefEntidades.Add("titulo", new DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("caja", new DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("forma_cob", new DefEntidad { _DB = "TPV", _Tabla = "F_COBROS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            return new List<string> { "titulo", "titulo1", "letra", "numero", "divisa", "importe", "fechacob", "hora", "caja", "nombrecaja", "forma_cob", "nomfcobro", "tipo", "nomtipo" };

                        case 1:
                            _dicDefEntidades.Add("titulo", new DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("operario", new DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("forma_cob", new DefEntidad { _DB = "TPV", _Tabla = "F_COBROS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            return new List<string> { "titulo", "titulo1", "letra", "numero", "divisa", "importe", "fechacob", "hora", "operario", "nomoperario", "forma_cob", "nomfcobro", "tipo", "nomtipo" };

                        case 2:
                            _dicDefEntidades.Add("titulo", new DefEntidad { _DB = "TPV", _Tabla = "F_COBROS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("caja", new DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("operario", new DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            return new List<string> { "titulo", "titulo1", "letra", "numero", "divisa", "importe", "fechacob", "hora", "caja", "nombrecaja", "operario", "nomoperario", "tipo", "nomtipo" };

                        default:
                            break;
                    }
                }

                // Reached only for grouping values outside 0 to 2, and returns no columns.
                return new List<string>();
            }
        }

        /// <summary>
        /// Builds the caption map from the current options. It replaces whatever dictionary was
        /// passed in, except for grouping values outside 0 to 2, where the argument is kept as is.
        /// The map then goes to the base implementation.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            string lcOpcOrden = string.Empty;
            _Listados._TipoAgrupacion lcTipoAgrupacion = _Listados._TipoAgrupacion.None;
            lcOpcOrden = Convert.ToString(_Opcion_Entero("nOperarioCajaForma", 0)).ToLower().Trim();

            if (_Opcion_Logico("nAgrupadoDesglosad", false) == false) //AGRUPADO
            {
                lcTipoAgrupacion = _Listados._TipoAgrupacion.Agrupado;
            }
            else //DESGLOSADO
            {
                lcTipoAgrupacion = _Listados._TipoAgrupacion.Desglosado;
            }

            // In summarised mode titulo is labelled after the grouping column. In detailed mode
            // titulo and titulo1 become the grouping code and its name.
            if (lcTipoAgrupacion == _Listados._TipoAgrupacion.Agrupado)
            {
                switch (lcOpcOrden)
                {
                    case "0":
                        tldTranslate = new Dictionary<string, string>
                    {
                        { "titulo", "Operario"}, 
                        { "forma_cob", "Forma cobro" }, 
                        { "nomfcobro", "Nombre forma cobro" },
                        { "nomoperario", "Nombre operario" }
                    };
                        break;

                    case "1":
                        tldTranslate = new Dictionary<string, string>
                        {
                            { "titulo", "Caja" }, 
                            { "forma_cob", "Forma cobro" }, 
                            { "nomfcobro", "Nombre forma cobro" } ,
                            { "nomoperario", "Nombre operario" }
                        };
                        break;

                    case "2":
                        tldTranslate = new Dictionary<string, string>
                        {
                            { "forma_cob", "Forma cobro" }, 
                            { "nomfcobro", "Nombre forma cobro" },
                            { "nomoperario", "Nombre operario" }
                        };
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (lcOpcOrden)
                {
                    case "0":
                        tldTranslate = new Dictionary<string, string>
                        { 
                            { "titulo", "Operario" }, 
                            { "titulo1", "Nombre operario" }, 
                            { "fechacob", "Fecha cobro" }, 
                            { "forma_cob", "Forma cobro" }, 
                            { "nomfcobro", "Nombre forma cobro" }, 
                            { "nomtipo", "Nombre tipo" }, 
                            { "letra", "Serie" }, 
                            { "numero", "Documento" },
                            { "nomoperario", "Nombre operario" }
                        };
                        break;

                    case "1":
                        tldTranslate = new Dictionary<string, string>
                        { 
                            { "titulo", "Caja" }, 
                            { "titulo1", "Nombre caja" }, 
                            { "fechacob", "Fecha cobro" }, 
                            { "forma_cob", "Forma cobro" }, 
                            { "nomfcobro", "Nombre forma cobro" }, 
                            { "nomtipo", "Nombre tipo" }, 
                            { "letra", "Serie" }, 
                            { "numero", "Documento" } ,
                            { "nomoperario", "Nombre operario" }
                        };
                        break;

                    case "2":
                        tldTranslate = new Dictionary<string, string>
                        { 
                            { "titulo", "Forma cobro" }, 
                            { "titulo1", "Nombre forma cobro" }, 
                            { "fechacob", "Fecha cobro" }, 
                            { "nomtipo", "Nombre tipo" }, 
                            { "letra", "Serie" }, 
                            { "numero", "Documento" } ,
                            { "nomoperario", "Nombre operario" }
                        };
                        break;
                    default:
                        break;
                }
            }

            // The importe caption becomes "importe(divisa)" only when all currencies are listed.
            // None of the maps built above contains importe, so Add does not meet a duplicate key.
            if (_DivisaConfig._DivisaTodas)
            {
                tldTranslate.Add("importe", "importe(divisa)");
            }
            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Sets the date range to today, formatted with the global custom date format, and selects
        /// the second entry in both option combos. Each control is touched only if its key is
        /// present.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                txtFechaDesdeHasta ltxTxt = ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"]);
                ltxTxt._Desde = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
                ltxTxt._Hasta = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            }
            if (toControlsOpciones.ContainsKey("cmbOperarioCajaForma"))
            {
                ((ewcombobox)toControlsOpciones["cmbOperarioCajaForma"]).SelectedIndex = 1;
            }

            if (toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad"))
            {
                ((ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"]).SelectedIndex = 1;
            }
        }

        #region Navegacion
        /// <summary>
        /// Reads nAgrupadoDesglosad as an integer. The value 0 keeps the base buttons; any other
        /// value offers a single Documentos button captioned "&amp;Ver", where the ampersand marks
        /// the WinForms access key.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                int lnOperarioCajaForma = _Opcion_Entero("nAgrupadoDesglosad", 0);
                if (lnOperarioCajaForma == 0) //AGRUPADO
                {
                    return base._NavigateButtons;
                }
                else //DESGLOSADO
                {
                    return new Dictionary<string, string>
                    {
                        { "Documentos", "&Ver" }
                    };
                }
            }
        }

        /// <summary>
        /// Opens the source document for a detailed row. Every column read here (numero, letra,
        /// arqueo, fechacob, caja, orden, asi, operario, tipo) is selected by all four detailed
        /// queries, whereas summarised rows lack them. The company always comes from the wc_empresa
        /// global variable, not from the row.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            if (tcKeyNavigate == "Documentos")
            {
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                string lcNumero = Convert.ToString(trRowList["numero"]);
                string lcLetra = Convert.ToString(trRowList["letra"]);
                string lcArqueo = Convert.ToString(trRowList["arqueo"]);
                string lcFechacob = Convert.ToString(trRowList["fechacob"]);
                string lcCaja = Convert.ToString(trRowList["caja"]);
                string lcOrden = Convert.ToString(trRowList["orden"]);
                string lcAsi = Convert.ToString(trRowList["asi"]); 
                string lcOperario = Convert.ToString(trRowList["operario"]);

                // Each type opens its own screen with a different key list. Tipo 6 and rows with
                // an empty tipo, such as group or total lines, reach the default message.
                switch (Convert.ToString(trRowList["tipo"]))
                {
                    case "1": //COBROS DE TICKETS
                        if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcNumero))
                        {
                            _Navegar(Pantalla.CobrosCaja, new List<string> { lcEmpresa, lcNumero, lcLetra });
                        }
                        break;

                    case "2": //ENTREGAS ALBARANES
                        if (!string.IsNullOrWhiteSpace(lcEmpresa))
                        {
                            _Navegar(Pantalla.EntregasAlbaranes, new List<string> {lcEmpresa, lcNumero, lcLetra,lcAsi });
                        }
                        break;

                    case "3": //COBROS VARIOS
                        if (!string.IsNullOrWhiteSpace(lcEmpresa))
                        {
                            _Navegar(Pantalla.CobrosVarios, new List<string> { lcEmpresa, lcAsi, lcOperario });
                        }
                        break;

                    case "4": //COBROS FACTURAS
                        if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcNumero))
                        {
                            // The invoice-collection screen receives only the document number.
                            _Navegar(Pantalla.CobrosPrevision, new List<string> { lcNumero });
                        }
                        break;

                    case "5": //PAGOS VARIOS
                        if (!string.IsNullOrWhiteSpace(lcEmpresa))
                        {
                            _Navegar(Pantalla.PagosVarios, new List<string> { lcEmpresa, lcAsi, lcOperario });
                        }
                        break;

                    case "7": //REPOSICION
                        if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcFechacob) && !string.IsNullOrWhiteSpace(lcCaja))
                        {
                            // Restocks and withdrawals have no document number, so they are
                            // identified by date, caja and arqueo, and both date and caja must be
                            // present.
                            _Navegar(Pantalla.Reposicion, new List<string> { lcEmpresa, lcFechacob, lcCaja, lcArqueo });
                        }
                        break;

                    case "8": //RETIRO
                        if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcFechacob) && !string.IsNullOrWhiteSpace(lcCaja))
                        {
                            _Navegar(Pantalla.Retiro, new List<string> { lcEmpresa, lcFechacob, lcCaja, lcArqueo });
                        }
                        break;

                    case "9": //VALES EMITIDOS
                        if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcNumero))
                        {
                            // Vouchers are identified by letra, number and orden, matching the
                            // columns the detailed voucher query selects.
                            _Navegar(Pantalla.Vale, new List<string> { lcEmpresa, lcLetra, lcNumero, lcOrden });
                        }
                        break;

                    case "10": //ENTREGAS PEDIDOS
                        if (!string.IsNullOrWhiteSpace(lcEmpresa))
                        {
                            _Navegar(Pantalla.EntregasPedidos, new List<string> { lcEmpresa, lcNumero, lcLetra, lcAsi });
                        }
                        break;

                    default:
                        functions.FUNCTIONS._MessageBox("No hay documento para mostrar de este tipo de documento.", "Ver documento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Appends a cash-count (arqueo) condition to the detailed SQL and reports whether it
        /// replaced the date filter. If _nArqueos is non-empty, that filter is used and the result
        /// is true. If _nArqueo is 0 and FechaUnico is set, "arqueo = 0" and "fecha &lt;= date" are
        /// added and the result is true. If _nArqueo is 0 without FechaUnico, "arqueo = 0" is added
        /// but false is returned, so the date range also applies. Any other case adds nothing.
        /// </summary>
        private bool _FiltroArqueo(ref string tcFiltros, string tcAlias)
        {
            object loFecha = null;
            if (_nArqueos.Count() > 0)
            {
                tcFiltros = tcFiltros + _Filtro_String(_nArqueos, _Listados._Tipo_Filtro_String.Arqueo, tcAlias, "arqueo", _Listados._Operador_Condicional.And, false);
                return true;
            }
            else if (_nArqueo == 0)
            {
                tcFiltros = tcFiltros + " AND " + tcAlias + ".arqueo = " + _nArqueo.ToString();
                _Filtros.TryGetValue("FechaUnico", out loFecha);
                if (loFecha != null && !string.IsNullOrWhiteSpace(loFecha.ToString()))
                {
                    // The FechaUnico value is converted to DateTime and formatted by DB.SQLString
                    // for use as an SQL literal.
                    tcFiltros = tcFiltros + " AND " + tcAlias + ".fecha <= " + DB.SQLString(Convert.ToDateTime(loFecha), 0) + " ";
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ignores the widths passed in and sends the base class a map that sets only importe to
        /// 100. All other columns keep the base class widths.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldicAux = new Dictionary<string, int>();
            ldicAux.Add("importe", 100);

            base._SetColumnWidth(ldicAux);
        } 
    }
}
