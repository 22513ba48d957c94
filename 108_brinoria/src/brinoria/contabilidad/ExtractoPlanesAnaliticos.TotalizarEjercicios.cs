/*
 * Builds the subtotal and total rows of the analytic-plan statement directly inside the result
 * DataTable. tratamientoTotalizarLineas2 walks the detail rows once, keeping running sums per
 * field. Whenever the year, control account, plan or entry differs from the previous row, it calls
 * SubTotalizarPlan, TotalizarPlan, TotalizarEjercicio and TotalFinalEjercicio to insert bold rows
 * before the row that caused the change, so rows of one group must be adjacent.
 * tratamientoTotalizarYears scans rows labelled the way TotalizarPlan labels them and adds year
 * headers and year totals. The remaining methods set a column's auto-size mode, build a date
 * condition from the day before the earliest filter date, and run an account-balance query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class ExtractoPlanesAnaliticos : Listados
    {
        /// <summary>
        /// Keeps the current year in lcCuentaEjercicio while walking the rows in order. Rows of
        /// that year, or with an empty year, only feed lhtSubtotales. The first row of another year
        /// closes the group through AlimentarTotalFinal and InsertRowTotalesYears and then opens
        /// the next group with a header row. Rows[0] throws on an empty table, so at least one row
        /// is required.
        /// </summary>
        private void tratamientoTotalizarYears(ref DataTable ldtResultados)
        {
            // lhtSubtotales holds the current year's running sums keyed by column name, plus an
            // "ejercicio" entry; lhtTotalFinal is filled by AlimentarTotalFinal and written once
            // at the end.
            Dictionary<string, object> lhtSubtotales = new Dictionary<string, object>();
            Dictionary<string, object> lhtTotalFinal = new Dictionary<string, object>();
            string lcCuentaEjercicio = Convert.ToString(ldtResultados.Rows[0]["ejercicio"]);

            // añadimos el encabezado al listado
            DataRow ldrFilaNueva = ldtResultados.NewRow();
            ldrFilaNueva["ejercicio"] = lcCuentaEjercicio;
            ldrFilaNueva["bold"] = true;
            ldrFilaNueva["GroupSageReports"] = "1";                    // añadimos un valor puesto que sino el informe para a separar por grupos ---> dejar esta linea
            ldtResultados.Rows.InsertAt(ldrFilaNueva, 0);
            ldtResultados.AcceptChanges();

            // Index 0 is the header just inserted, so the scan starts with the first data row.
            int i = 1;
            DataRow ldrFila;
            // Detached row that holds a copy of the previously handled row. As created by NewRow,
            // its plananalitico is DBNull, whose text is empty, so the first data row can never
            // count as a plan total.
            DataRow ldrRowActual = ldtResultados.NewRow(); ;
            while (i < ldtResultados.Rows.Count)
            {
                // obtenemos la fila
                ldrFila = ldtResultados.Rows[i];
        
                //si la fila sigue en el mismo grupo del ejercicio
                if (lcCuentaEjercicio == Convert.ToString(ldrFila["ejercicio"]) || string.IsNullOrEmpty(Convert.ToString(ldrFila["ejercicio"])))
                {
                    // Only rows whose plan text begins with "TOTAL PLAN" feed the year subtotal,
                    // and only when the previous row's first ten characters differ, so a run of
                    // consecutive plan totals counts its first row only. PadRight(10) keeps
                    // Substring from throwing on short text in both rows.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFila["plananalitico"])) && ldrFila["plananalitico"].ToString().PadRight(10).Substring(0,10) == "TOTAL PLAN" && ldrRowActual["plananalitico"].ToString() != "" && ldrRowActual["plananalitico"].ToString().PadRight(10).Substring(0, 10) != ldrFila["plananalitico"].ToString().Substring(0, 10))
                    {
                        // For rows "SUBTOTAL PLANA", "TOTAL PLANA" and "TOTAL PLANB", only "TOTAL
                        // PLANA" reaches this point: "SUBTOTAL P" fails the prefix test, and
                        // "TOTAL PLANB" follows a row with the same first ten characters. Plan
                        // grouping sums debe, haber and saldo; any other grouping sums the nine
                        // na1, na2 and CA columns.
                        if(_tipoAgrupacion == eTipoAgrupacion.Plan)
                        {
                            // The first counted total of a year creates the entries, including the
                            // year itself; later totals add to them.
                            if (lhtSubtotales.ContainsKey("debe"))
                            {
                                lhtSubtotales["debe"] = Convert.ToDecimal(lhtSubtotales["debe"]) + Convert.ToDecimal(ldrFila["debe"]);
                                lhtSubtotales["haber"] = Convert.ToDecimal(lhtSubtotales["haber"]) + Convert.ToDecimal(ldrFila["haber"]);
                                lhtSubtotales["saldo"] = Convert.ToDecimal(lhtSubtotales["saldo"]) + Convert.ToDecimal(ldrFila["saldo"]);
                            }
                            else
                            {
                                lhtSubtotales.Add("ejercicio", lcCuentaEjercicio);
                                lhtSubtotales.Add("debe", Convert.ToDecimal(ldrFila["debe"]));
                                lhtSubtotales.Add("haber", Convert.ToDecimal(ldrFila["haber"]));
                                lhtSubtotales.Add("saldo", Convert.ToDecimal(ldrFila["saldo"]));
                            }
                        }
                        else
                        {
                            if (lhtSubtotales.ContainsKey("debena1"))
                            {
                                lhtSubtotales["debena1"] = Convert.ToDecimal(lhtSubtotales["debena1"]) + Convert.ToDecimal(ldrFila["debena1"]);
                                lhtSubtotales["haberna1"] = Convert.ToDecimal(lhtSubtotales["haberna1"]) + Convert.ToDecimal(ldrFila["haberna1"]);
                                lhtSubtotales["saldona1"] = Convert.ToDecimal(lhtSubtotales["saldona1"]) + Convert.ToDecimal(ldrFila["saldona1"]);
                                lhtSubtotales["debena2"] = Convert.ToDecimal(lhtSubtotales["debena2"]) + Convert.ToDecimal(ldrFila["debena2"]);
                                lhtSubtotales["haberna2"] = Convert.ToDecimal(lhtSubtotales["haberna2"]) + Convert.ToDecimal(ldrFila["haberna2"]);
                                lhtSubtotales["saldona2"] = Convert.ToDecimal(lhtSubtotales["saldona2"]) + Convert.ToDecimal(ldrFila["saldona2"]);
                                lhtSubtotales["debeCA"] = Convert.ToDecimal(lhtSubtotales["debeCA"]) + Convert.ToDecimal(ldrFila["debeCA"]);
                                lhtSubtotales["haberCA"] = Convert.ToDecimal(lhtSubtotales["haberCA"]) + Convert.ToDecimal(ldrFila["haberCA"]);
                                lhtSubtotales["saldoCA"] = Convert.ToDecimal(lhtSubtotales["saldoCA"]) + Convert.ToDecimal(ldrFila["saldoCA"]);
                            }
                            else
                            {
                                lhtSubtotales.Add("ejercicio", lcCuentaEjercicio);
                                lhtSubtotales.Add("debena1", Convert.ToDecimal(ldrFila["debena1"]));
                                lhtSubtotales.Add("haberna1", Convert.ToDecimal(ldrFila["haberna1"]));
                                lhtSubtotales.Add("saldona1", Convert.ToDecimal(ldrFila["saldona1"]));
                                lhtSubtotales.Add("debena2", Convert.ToDecimal(ldrFila["debena2"]));
                                lhtSubtotales.Add("haberna2", Convert.ToDecimal(ldrFila["haberna2"]));
                                lhtSubtotales.Add("saldona2", Convert.ToDecimal(ldrFila["saldona2"]));
                                // The indexer creates a missing key just as Add does, so the CA
                                // entries start from this row's values like the others.
                                lhtSubtotales["debeCA"] = Convert.ToDecimal(ldrFila["debeCA"]);
                                lhtSubtotales["haberCA"] = Convert.ToDecimal(ldrFila["haberCA"]);
                                lhtSubtotales["saldoCA"] = Convert.ToDecimal(ldrFila["saldoCA"]);
                            }
                        }
                    }
                    // Rows of the current year only advance the index; nothing is inserted.
                    i++;
                }
                else
                {
                    // The year change is acted on only when the finished year produced at least
                    // one counted total; otherwise lcCuentaEjercicio keeps its value and the loop
                    // just moves on.
                    if (lhtSubtotales.Count > 0)
                    {
                        AlimentarTotalFinal(lhtSubtotales, lhtTotalFinal);
                        // The new year is read before InsertRowTotalesYears runs, because that
                        // call receives i by reference while inserting rows.
                        lcCuentaEjercicio = Convert.ToString(ldtResultados.Rows[i]["ejercicio"]);

                        InsertRowTotalesYears(ref ldtResultados, ref i, lhtSubtotales);
                        ldrFilaNueva = ldtResultados.NewRow();
                        ldrFilaNueva["ejercicio"] = lcCuentaEjercicio;
                        ldrFilaNueva["bold"] = true;
                        ldrFilaNueva["GroupSageReports"] = "3";                    // añadimos un valor puesto que sino el informe para a separar por grupos ---> dejar esta linea
                        // The new header goes at the index i holds after the totals, and the loop
                        // then steps past it. Because ldrFila now refers to the header, the saved
                        // previous row gets an empty plan text, which keeps the next row from
                        // counting.
                        ldtResultados.Rows.InsertAt(ldrFilaNueva, i);
                        ldtResultados.AcceptChanges();
                        ldrFila = ldrFilaNueva;
                    }
                    i++;
                }

                // Copies the values of the row just handled into the detached row, giving the next
                // iteration its previous-row comparison.
                ldrRowActual.ItemArray = ldrFila.ItemArray.Clone() as object[];
            }

            // The last year has no following row to close it, so its totals are written after the
            // loop.
            if (lhtSubtotales.Count > 0)
            {
                AlimentarTotalFinal(lhtSubtotales, lhtTotalFinal);
                InsertRowTotalesYears(ref ldtResultados, ref i, lhtSubtotales);
            }


            // The grand total is written only when at least one year produced a counted total.
            if (lhtTotalFinal.Count > 0)
            {
                InsertRowTotalFinal(ref ldtResultados, ref i, lhtTotalFinal);
            }


        }

        /// <summary>
        /// Stores the mode under the "AutoSizeMode" extended property of the named column and does
        /// nothing when the column is missing. ExtendedProperties.Add throws if the key already
        /// exists, so a column can take this call only once.
        /// </summary>
        private void setAutoSizeModeDataTableColumns( string tcNombreColumna
                                                    , System.Windows.Forms.DataGridViewAutoSizeColumnMode teModo
                                                    , ref DataTable tdtDatos)
        {
            if( tdtDatos.Columns.Contains( tcNombreColumna))
            {
                tdtDatos.Columns[tcNombreColumna].ExtendedProperties.Add("AutoSizeMode", teModo);
            }
        }

        /// <summary>
        /// Appends to tcFiltroFechaMinima a date condition, joined with And, whose FechaHasta is
        /// one day before the earliest date of the date filter that is set. The filters are checked
        /// in the order FechaDesde, FechaUnico, FechaLista, and DateTime.Parse reads the dates in
        /// the current culture.
        /// </summary>
        private void recuperarFiltroFechaMinima(ref string tcFiltroFechaMinima, string tcAliasTabla = "", string tcNombreCampo = "fecha")
        {
            Dictionary<string, object> filtroFecha = new Dictionary<string, object>();

            if (_Filtros.ContainsKey("FechaDesde"))
            {
                // A FechaDesde on the 15th gives a FechaHasta of the 14th. These two branches
                // store a DateTime, while the list and fallback branches store text formatted with
                // _CustomFormatDate.
                filtroFecha.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaDesde"])).AddDays(-1));
            }
            else if (_Filtros.ContainsKey("FechaUnico"))
            {
                filtroFecha.Add("FechaHasta", DateTime.Parse(Convert.ToString(_Filtros["FechaUnico"])).AddDays(-1));
            }
            else if (_Filtros.ContainsKey("FechaLista"))
            {
                // Starting from MaxValue lets any parsed date win the first comparison. An empty
                // list leaves MaxValue, and one day before it is still a valid date. The filter
                // entry must be a List<string>, or the cast throws.
                DateTime fechaLista = DateTime.MaxValue;
                foreach (string tfechaLista in (List<string>)_Filtros["FechaLista"])
                {
                    var fecha = DateTime.Parse(tfechaLista);
                    if (fecha < fechaLista)
                    {
                        fechaLista = fecha;
                    }
                }

                filtroFecha.Add("FechaHasta", fechaLista.AddDays(-1).ToString(EW_GLOBAL._CustomFormatDate));
            }
            else
            {
                // With no date filter the bound is DateTime.MinValue itself, with no day
                // subtracted, because AddDays(-1) on MinValue would throw.
                filtroFecha.Add("FechaHasta", DateTime.MinValue.ToString(EW_GLOBAL._CustomFormatDate));
            }

            tcFiltroFechaMinima = tcFiltroFechaMinima + _Filtro_Fecha(filtroFecha
                                                                      , _Tipo_Filtro_Fecha.Fecha
                                                                      , tcAliasTabla
                                                                      , tcNombreCampo
                                                                      , _Operador_Condicional.And);
        }

        /// <summary>
        /// Queries OTRASIEN joined to ASIENTOS for the years in _Ejercicios, returning per entry
        /// line the account, debit, credit, date, entry number and the balance split by sign, into
        /// a table local to this method.
        /// </summary>
        private void TotalesCuenta(string lcWhere)
        {

            DataTable ldtResultados = new System.Data.DataTable();
            // Every WHERE in lcWhere becomes AND, so the caller's conditions can follow the
            // consolidation condition. Replace is case-sensitive, so a lower-case where is left as
            // it is.
            lcWhere = lcWhere.Replace("WHERE", " AND ");
            // The two SQLIif columns split DEBE minus HABER by sign: DEBE 100 and HABER 30 give
            // saldodeudor 70 and saldoacreedor 0, while DEBE 30 and HABER 100 give 0 and 70.
            // DISTINCT merges lines whose selected values all match.
            DB.SQLExecEjer(" SELECT DISTINCT ASI.CUENTA, ASI.DEBE, ASI.HABER, OTRASIEN.FECHA, " +
                           DB.SQLIif("(ASI.DEBE-ASI.HABER) > 0", "(ASI.DEBE-ASI.HABER)", "0") + " as saldodeudor, " +
                           DB.SQLIif("(ASI.DEBE-ASI.HABER) < 0", "(ASI.HABER-ASI.DEBE)", "0") +
                           " as saldoacreedor , ASI.ASI " +
                           " FROM " + DB.SQLDatabase("", "OTRASIEN") +
                           " INNER JOIN " + DB.SQLDatabase("", "ASIENTOS") + " ASI ON OTRASIEN.ASI = ASI.ASI " +
                           " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false) + " " + lcWhere +
                           " ORDER BY ejercicio, ASI.CUENTA ", ref ldtResultados, _Ejercicios);
        }


        /// <summary>
        /// Makes a single pass with valorTotales as the row index, comparing each row with the
        /// previous one through ejercicio_, cuentasubcontrol_, primerCP and asientohide_. On a
        /// change, total rows are inserted at valorTotales, in front of the current row, and the
        /// helpers' index increments keep valorTotales on that row. An empty table returns before
        /// Rows[0] is read.
        /// </summary>
        private void tratamientoTotalizarLineas2(ref DataTable ldtResultados)
        {
            if (ldtResultados.Rows.Count == 0)
            {
                return;
            }

            // Fields summed at every level; a field missing from the table is skipped both when
            // summing and when writing. DataTable column lookups ignore case unless two names
            // differ only by case, so "debeca" would match a debeCA column.
            string[] campos = new string[] { "debena1", "haberna1", "saldona1", "debena2", "haberna2", "saldona2", "debeca", "haberca", "saldoca" };
            // planes keeps the line keys seen under the first plan of a block, so the year total
            // counts those lines once.
            List<string> planes = new List<string>();

            // subtotales covers the current plan run, totalesP1 and totalesP2 the first and second
            // plan of the current account block, totalesEjercicio the current year, and
            // totalFinalEjercicios all years.
            Dictionary<string, decimal> subtotales = new Dictionary<string, decimal>();
            Dictionary<string, decimal> totalFinalEjercicios = new Dictionary<string, decimal>();

            Dictionary<string, decimal> totalesEjercicio = new Dictionary<string, decimal>();
            Dictionary<string, decimal> totalesP1 = new Dictionary<string, decimal>();
            Dictionary<string, decimal> totalesP2 = new Dictionary<string, decimal>();
            // Plan codes of the current account block in order of appearance; only the first two
            // get a TOTAL PLAN row.
            List<string> PlanLte = new List<string>();

            foreach (String campo in campos)
            {
                subtotales.Add(campo, 0.0M);
                totalesP1.Add(campo, 0.0M);
                totalesP2.Add(campo, 0.0M);
                totalesEjercicio.Add(campo, 0.0M);
                totalFinalEjercicios.Add(campo, 0.0M);
            }

            DataColumn column = new DataColumn("bold");

            // The Boolean bold column is added only when missing, since every total row written
            // below sets it to true.
            if (!ldtResultados.Columns.Contains("bold"))
            {
                column.DataType = System.Type.GetType("System.Boolean");
                ldtResultados.Columns.Add(column);
            }

            // The tracking values start from row 0, so the first row never triggers a break, and
            // valorTotales is at least 1 at every insertion inside the loop.
            int ejercicio = Convert.ToInt32(ldtResultados.Rows[0]["ejercicio"]);
            int ejercicio_ = ejercicio;

            int valorloop = 0;
            int valorTotales = 0;
            string codplan = ldtResultados.Rows[0]["codplan"].ToString();
            string primerCP = string.Empty;
            string cuentasubcontrol = ldtResultados.Rows[0]["cuentahide"].ToString();
            string cuentasubcontrol_ = cuentasubcontrol;
            string linea = string.Empty;
            string asientohide = ldtResultados.Rows[0]["asientohide"].ToString();
            string asientohide_ = asientohide;
            bool firstLine = true;

            DataRow rowTotal = ldtResultados.NewRow(); ;


            // With year grouping over more than one year, a header for the first year goes at
            // index 0 and the scan starts after it.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
            {
                //Añadimos el titulo del ejercicio acumulado
                rowTotal["bold"] = true;
                rowTotal["ejercicio"] = Convert.ToInt32(ldtResultados.Rows[0]["ejercicio"]);
                rowTotal["GroupSageReports"] = "1";
                ldtResultados.Rows.InsertAt(rowTotal, 0);
                ldtResultados.AcceptChanges();
                valorTotales++;
            }



            while (valorTotales < ldtResultados.Rows.Count)
            {
                DataRow row = ldtResultados.Rows[valorTotales];

                // GroupSageReports is 1 for rows ordered by account and grouped by plan, and 2
                // otherwise; inserted header and total rows carry their own value.
                if (_tipoOrden == eTipoOrden.CuentaContable && _tipoAgrupacion == eTipoAgrupacion.Plan)
                {
                    row["GroupSageReports"] = "1";
                }
                else
                {

                    row["GroupSageReports"] = "2";
                }

                ejercicio = Convert.ToInt32(row["ejercicio"]);
                codplan = row["codplan"].ToString();
                cuentasubcontrol = row["cuentahide"].ToString();
                linea = row["linea"].ToString();
                asientohide = row["asientohide"].ToString();
                if (!PlanLte.Contains(codplan) || PlanLte.Count == 0)
                {
                    PlanLte.Add(codplan);
                }
                if (asientohide != asientohide_) { firstLine = true; }

                // On a year change, the previous year's open groups close in this order: plan
                // subtotal, up to two plan totals tagged with the previous account, then the year
                // total, each inserted before the current row. A previous year of 0 suppresses
                // this break.
                if (ejercicio_ != 0 && ejercicio != ejercicio_)
                {
                    SubTotalizarPlan(ref ldtResultados, primerCP, campos, ref subtotales, ref valorTotales);
                    subtotales.Keys.ToList().ForEach((item) => { subtotales[item] = 0.0M; });

                    //totalizar plan
                    TotalizarPlan(ref ldtResultados, PlanLte[0], campos, ref totalesP1, ref valorTotales, cuentasubcontrol_);
                    totalesP1.Keys.ToList().ForEach((item) => { totalesP1[item] = 0.0M; });

                    if (PlanLte.Count > 1)
                    {
                        TotalizarPlan(ref ldtResultados, PlanLte[1], campos, ref totalesP2, ref valorTotales, cuentasubcontrol_);
                        totalesP2.Keys.ToList().ForEach((item) => { totalesP2[item] = 0.0M; });
                    }


                    if (_lAgrupadoporejercicio)
                        TotalizarEjercicio(ref ldtResultados, ejercicio_.ToString(), campos, ref totalesEjercicio, ref valorTotales);

                    // The closed year's sums join the grand total whether or not year grouping is
                    // on.
                    foreach (KeyValuePair<string, decimal> musicRecord in totalesEjercicio)
                    {
                        totalFinalEjercicios[musicRecord.Key] = totalFinalEjercicios[musicRecord.Key] + totalesEjercicio[musicRecord.Key];
                    }


                    totalesEjercicio.Keys.ToList().ForEach((item) => { totalesEjercicio[item] = 0.0M; });
                    PlanLte.Clear();
                    planes.Clear();
                    firstLine = true;

                    // The new year's header goes before the current row, and that row's own
                    // ejercicio is cleared.
                    if (_lAgrupadoporejercicio)
                    {
                        rowTotal = ldtResultados.NewRow();
                        rowTotal["bold"] = true;
                        rowTotal["ejercicio"] = ejercicio;
                        rowTotal["GroupSageReports"] = "1";
                        ldtResultados.Rows.InsertAt(rowTotal, ldtResultados.Rows.IndexOf(ldtResultados.Rows[valorTotales]));
                        ldtResultados.AcceptChanges();
                        valorTotales++;
                        row["ejercicio"] = "";
                    }
                    subtotales.Keys.ToList().ForEach((item) => { subtotales[item] = 0.0M; });
                    planes.Clear();
                    firstLine = true;
                }
                else if (cuentasubcontrol != cuentasubcontrol_)
                {
                    // On a change of control account, the plan subtotal and up to two plan totals
                    // are written with the previous account, and the current row's plan then
                    // starts a fresh PlanLte.
                    SubTotalizarPlan(ref ldtResultados, primerCP, campos, ref subtotales, ref valorTotales);
                    subtotales.Keys.ToList().ForEach((item) => { subtotales[item] = 0.0M; });
                    //totalizar plan
                    TotalizarPlan(ref ldtResultados, PlanLte[0], campos, ref totalesP1, ref valorTotales, cuentasubcontrol_);
                    totalesP1.Keys.ToList().ForEach((item) => { totalesP1[item] = 0.0M; });

                    if (PlanLte.Count > 1)
                    {
                        TotalizarPlan(ref ldtResultados, PlanLte[1], campos, ref totalesP2, ref valorTotales, cuentasubcontrol_);
                        totalesP2.Keys.ToList().ForEach((item) => { totalesP2[item] = 0.0M; });
                    }

                    PlanLte.Clear();
                    planes.Clear();
                    firstLine = true;

                    //Nuevo plan
                    codplan = row["codplan"].ToString();
                    cuentasubcontrol = row["cuentahide"].ToString();
                    linea = row["linea"].ToString();
                    asientohide = row["asientohide"].ToString();
                    if (!PlanLte.Contains(codplan) || PlanLte.Count == 0)
                    {
                        PlanLte.Add(codplan);
                    }
                    if (asientohide != asientohide_) { firstLine = true; }

                }
                else if (((primerCP != "") && (codplan != primerCP)) || asientohide != asientohide_)
                {
                    // On a plan or entry change within an account, only the plan subtotal is
                    // closed. firstLine then tells whether the row belongs to the block's first
                    // plan: with PlanLte holding A then B, a row of plan B sends its amounts to
                    // totalesP2.
                    SubTotalizarPlan(ref ldtResultados, primerCP, campos, ref subtotales, ref valorTotales);
                    subtotales.Keys.ToList().ForEach((item) => { subtotales[item] = 0.0M; });
                    firstLine = codplan == PlanLte[0];// si cambia la cuenta de control adicional y es la primera linea no es un plan analitico
                }

                string cuenta = ejercicio + cuentasubcontrol + linea;

                // Keys are recorded only while the row is in the block's first plan.
                if (firstLine && !planes.Contains(cuenta))
                {
                    planes.Add(cuenta);
                }
                // Each non-null field feeds the running subtotal, then totalesP1 or totalesP2
                // according to firstLine. It feeds the year total only if the row is in the first
                // plan or its key was not recorded there. A line of 100 seen under plans A and B
                // adds 100 to each plan total but only 100 to the year.
                foreach (string campo in campos)
                {
                    if (ldtResultados.Columns.Contains(campo))
                        if (row[campo] != DBNull.Value) subtotales[campo] = subtotales[campo] + Convert.ToDecimal(row[campo]);

                    if (ldtResultados.Columns.Contains(campo) && row[campo] != DBNull.Value)
                    {
                        if (firstLine)
                            totalesP1[campo] = totalesP1[campo] + Convert.ToDecimal(row[campo]);
                        else
                            totalesP2[campo] = totalesP2[campo] + Convert.ToDecimal(row[campo]);
                    }

                    if (firstLine || !planes.Contains(cuenta))
                        if (ldtResultados.Columns.Contains(campo))
                            if (row[campo] != DBNull.Value)totalesEjercicio[campo] = totalesEjercicio[campo] + Convert.ToDecimal(row[campo]);

                }

                // Only at this point does the row become the previous row for the next comparison.
                valorTotales++;
                ejercicio_ = ejercicio;
                primerCP = codplan;
                cuentasubcontrol_ = cuentasubcontrol;
                asientohide_ = asientohide;
                valorloop++;
            }

            // With valorTotales at 0 the helpers append instead of inserting and leave it at 0, so
            // the closing rows land at the end in call order.
            valorTotales = 0;

            //totalizar plan
            if (ldtResultados.Rows.Count > 0)
            {
                SubTotalizarPlan(ref ldtResultados, primerCP, campos, ref subtotales, ref valorTotales);

                // PlanLte is empty only when the table's last row itself started a new year; the
                // last row's plan is used then.
                TotalizarPlan(ref ldtResultados, PlanLte.Count == 0 ? primerCP : PlanLte[0], campos, ref totalesP1, ref valorTotales, cuentasubcontrol_);


                if (PlanLte.Count > 1)
                    TotalizarPlan(ref ldtResultados, PlanLte[1], campos, ref totalesP2, ref valorTotales, cuentasubcontrol_);

                // The closing year total and the grand total are written only with year grouping
                // over more than one year.
                if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
                {
                    TotalizarEjercicio(ref ldtResultados, ejercicio_.ToString(), campos, ref totalesEjercicio, ref valorTotales);
                    foreach (KeyValuePair<string, decimal> musicRecord in totalesEjercicio)
                    {
                        totalFinalEjercicios[musicRecord.Key] = totalFinalEjercicios[musicRecord.Key] + totalesEjercicio[musicRecord.Key];
                    }
                    TotalFinalEjercicio(ref ldtResultados, ejercicio_.ToString(), campos, ref totalFinalEjercicios, ref valorTotales);
                }

                totalesEjercicio.Keys.ToList().ForEach((item) => { totalesEjercicio[item] = 0.0M; });
            }
        }

        /// <summary>
        /// Builds a bold "TOTAL FINAL" row from the summed fields, copying only fields the table
        /// has. With iRow 0 it appends; otherwise it inserts at iRow and advances iRow, so the
        /// caller's index stays on the row it was handling.
        /// </summary>
        private void TotalFinalEjercicio(ref DataTable ldtResultados, string v, string[] campos, ref Dictionary<string, decimal> totales, ref int iRow)
        {
            DataRow rowTotal;
            rowTotal = ldtResultados.NewRow();
            rowTotal["bold"] = true;
            rowTotal["ejercicio"] = "TOTAL FINAL";
            rowTotal["GroupSageReports"] = "2";
            foreach (string columna in campos)
            {
                if (ldtResultados.Columns.Contains(columna))
                {
                    rowTotal[columna] = totales[columna];
                }
            }

            if (iRow == 0)
            {
                ldtResultados.Rows.Add(rowTotal);
            }
            else
            {
                ldtResultados.Rows.InsertAt(rowTotal, iRow);
                iRow++;
            }

            ldtResultados.AcceptChanges();

        }

        /// <summary>
        /// Writes the bold plan total, labelled "TOTAL PLAN" followed directly by the plan code, so
        /// plan A gives "TOTAL PLANA". cuentaplan is the account plus the plan, and cuentahide is
        /// the account. tratamientoTotalizarYears recognises these rows by that ten-character
        /// prefix. Insertion follows the same iRow rule as TotalFinalEjercicio.
        /// </summary>
        private void TotalizarPlan(ref DataTable ldtResultados, string plan, string[] campos, ref Dictionary<string, decimal> totales, ref int iRow, string cuenta)
        {
            DataRow rowTotal;
            rowTotal = ldtResultados.NewRow();
            rowTotal["bold"] = true;
            rowTotal["plananalitico"] = "TOTAL PLAN" + plan;
            rowTotal["GroupSageReports"] = "2";
            rowTotal["cuentaplan"] = cuenta + plan;
            rowTotal["cuentahide"] = cuenta;
            foreach (string columna in campos)
            {
                if (ldtResultados.Columns.Contains(columna))
                {
                    rowTotal[columna] = totales[columna];
                }
            }

            if (iRow == 0)
            {
                ldtResultados.Rows.Add(rowTotal);
            }
            else
            {
                ldtResultados.Rows.InsertAt(rowTotal, iRow);
                iRow++;
            }

            ldtResultados.AcceptChanges();

        }
        /// <summary>
        /// Writes the bold subtotal labelled "SUBTOTAL PLAN" plus the plan code. Its first ten
        /// characters, "SUBTOTAL P", keep tratamientoTotalizarYears from counting it. Insertion
        /// follows the same iRow rule as TotalFinalEjercicio.
        /// </summary>
        private void SubTotalizarPlan(ref DataTable ldtResultados, string plan, string[] campos, ref Dictionary<string, decimal> subtotales, ref int iRow)
        {
            DataRow rowTotal;
            rowTotal = ldtResultados.NewRow();
            rowTotal["bold"] = true;
            rowTotal["plananalitico"] = "SUBTOTAL PLAN" + plan;
            rowTotal["GroupSageReports"] = "2";
            foreach (string columna in campos)
            {
                if (ldtResultados.Columns.Contains(columna))
                {
                    rowTotal[columna] = subtotales[columna];
                }
            }

            if (iRow == 0)
            {
                ldtResultados.Rows.Add(rowTotal);
            }
            else
            {
                ldtResultados.Rows.InsertAt(rowTotal, iRow);
                iRow++;
            }

            ldtResultados.AcceptChanges();
        }


        /// <summary>
        /// Writes the bold year total into the ejercicio column as "TOTAL " plus the year, for
        /// example "TOTAL 7", following the same iRow rule as TotalFinalEjercicio.
        /// </summary>
        private void TotalizarEjercicio(ref DataTable ldtResultados, string ejercicio, string[] campos, ref Dictionary<string, decimal> totales, ref int iRow)
        {
            DataRow rowTotal;
            rowTotal = ldtResultados.NewRow();
            rowTotal["bold"] = true;
            rowTotal["ejercicio"] = "TOTAL " + ejercicio;
            rowTotal["GroupSageReports"] = "2";
            foreach (string columna in campos)
            {
                if (ldtResultados.Columns.Contains(columna))
                {
                    rowTotal[columna] = totales[columna];
                }
            }

            if (iRow == 0)
            {
                ldtResultados.Rows.Add(rowTotal);
            }
            else
            {
                ldtResultados.Rows.InsertAt(rowTotal, iRow);
                iRow++;
            }

            ldtResultados.AcceptChanges();
        }
    }
}
