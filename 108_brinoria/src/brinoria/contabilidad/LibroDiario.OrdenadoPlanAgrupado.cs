/*
 * Turns a flat set of rows carrying debe and haber amounts into a report table with group labels
 * and inserted subtotal rows, grouped by analytic plan and, in TratarOrdenadoPlanAgrupado, also by
 * an analytic level chosen by the agrupacionAnalitica field. Both grouping methods run in the same
 * order: IfCeroRemove drops rows whose amount columns are all zero, AgruparOrdenacionPlanCta
 * regroups the rest, the asientohide and bold columns are added, and then a single walk over the
 * rows blanks repeated labels and inserts "Acumulado anterior" and total rows through the
 * insertion helpers. The loop index and an insert position are passed to those helpers by
 * reference. Running totals live in local variables that are reset at each group break.
 * AgruparOrdenacionPlanDatos is a separate helper that folds rows sharing cuenta, codplan and
 * asiento into the first of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using brinoria.contabilidad;
using brinoria.db;
namespace brinoria.contabilidad
{
    public partial class LibroDiario : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Builds the plan-only grouping. Each time codplan changes, the finished plan gets an
        /// optional "Acumulado anterior" row and a "TOTAL" row. After the loop, one grand total row
        /// is added unless _lAgrupadoporejercicio is set. lbAcum turns the prior-balance rows on,
        /// and agrupadoAnalitica supplies them, filtered by plan code.
        /// </summary>
        private void TratarOrdenadoPlanAgrupadoPlan(ref DataTable ldtResultados,ref DataTable agrupadoAnalitica, bool lbAcum)
        {
            // These rows come from NewRow and are not added to the table here; they serve as
            // scratch buffers. ldr_n is reassigned to the live row at each step, ldr_o holds an
            // untouched copy of its values, and ldr_c keeps the last such copy for the closing
            // totals.
            DataRow ldr_n = ldtResultados.NewRow();
            DataRow ldr_o = ldtResultados.NewRow();
            DataRow ldr_c = ldtResultados.NewRow();

            // tot sums the current plan's eight amount columns from each row. totacum is handed to
            // AcumuladosAgrupadoAnaliticaPlan and written as the prior-balance row; this method
            // itself only resets it.
            Totalizar tot = new Totalizar();
            tot.Add("debena1");
            tot.Add("haberna1");
            tot.Add("divisa_debena1");
            tot.Add("divisa_haberna1");
            tot.Add("debe");
            tot.Add("haber");
            tot.Add("divisa_debe");
            tot.Add("divisa_haber");
            Totalizar totacum = new Totalizar();
            totacum.Add("debena1");
            totacum.Add("haberna1");
            totacum.Add("divisa_debena1");
            totacum.Add("divisa_haberna1");
            totacum.Add("debe");
            totacum.Add("haber");
            totacum.Add("divisa_debe");
            totacum.Add("divisa_haber");

            // acumeJERC gathers every plan's debe, haber and divisa totals across the whole run.
            // It is fed at each plan break and once after the loop, is also passed to
            // AcumuladosAgrupadoAnaliticaPlan, and ends up as the InsertRowTot row.
            Dictionary<string, decimal> acumeJERC = new Dictionary<string, decimal>();
            acumeJERC.Add("debe", decimal.Zero);
            acumeJERC.Add("haber", decimal.Zero);
            acumeJERC.Add("divisa_debe", decimal.Zero);
            acumeJERC.Add("divisa_haber", decimal.Zero);

            // Rows whose four level-1 amounts are all non-null zeros are dropped before grouping,
            // so they never open a group or add to a total.
            List<string> campos = new List<string> { "debena1", "haberna1", "divisa_debena1", "divisa_haberna1" };
            IfCeroRemove(ldtResultados, campos);

            // Regrouping comes before the walk because the loop finds plan breaks only by
            // comparing each row's codplan with the one before it. Rows of one plan that are not
            // adjacent therefore form separate groups.
            AgruparOrdenacionPlanCta(ref ldtResultados);

            // asientohide is added as Int32 only when it is missing, so a second pass over the
            // same table does not fail on a duplicate column.
            if (!ldtResultados.Columns.Contains("asientohide"))
            {
                DataColumn asientohideCol = new DataColumn("asientohide") { DataType = Type.GetType("System.Int32") };
                ldtResultados.Columns.Add(asientohideCol);
            }

            // Like asientohide, bold is created only if absent; nothing in this method writes to
            // it.
            if (!ldtResultados.Columns.Contains("bold"))
            {
                DataColumn asientohideCol = new DataColumn("bold", typeof(bool));
                ldtResultados.Columns.Add(asientohideCol);
            }

            // i lives outside the for loop and is passed by reference to InsertRowEx. Any change
            // the helper makes to it while inserting rows carries into the loop and into the
            // closing inserts after it.
            int i = 0;
            int posicionInicial = 0;
            String codplan = "", codpanteplan = "", cuenta = "", ejercicio = "";
            // lbprimeravuelta marks the first row of a plan group. It starts true and is set back
            // to true at every plan break.
            bool lbprimeravuelta = true;
            for (; i < ldtResultados.Rows.Count; i++)
            {
                ldr_n = ldtResultados.Rows[i];
                // The snapshot is taken before ldr_n is edited, so codplan, cuenta and the summed
                // amounts come from the row's original values even after plananalitico is blanked
                // below.
                ldr_o.ItemArray = (ldr_n.ItemArray.Clone() as object[]);
                ldr_n["asientohide"] = Convert.ToInt32(ldr_n["asiento"]);

                codplan = ldr_o["codplan"].ToString();
                cuenta = ldr_o["cuenta"].ToString();

                // This is a plan break: the previous plan was set and differs from this row's
                // plan. The empty check keeps the very first row from closing a group that does
                // not exist. Totals written here belong to codpanteplan, the plan just finished,
                // while cuenta already holds the current row's account.
                if (!string.IsNullOrEmpty(codpanteplan) && codplan != codpanteplan)
                {
                    //actualizamos acumulados JERC para divisas
                    acumeJERC["debe"] += tot.valores["debe"];
                    acumeJERC["haber"] += Convert.ToDecimal(tot.valores["haber"]); ;
                    acumeJERC["divisa_debe"] += Convert.ToDecimal(tot.valores["divisa_debe"]); ;
                    acumeJERC["divisa_haber"] += Convert.ToDecimal(tot.valores["divisa_haber"]); ;

                    // With lbAcum, the finished plan's prior-balance rows are picked from
                    // agrupadoAnalitica by codplan. Nothing is inserted when no row matches or
                    // when accum comes back null or empty.
                    if (lbAcum)
                    {
                        DataRow[] acModels = agrupadoAnalitica.Select("codplan = " + DB.SQLString(codpanteplan));
                        if (acModels.Length > 0)
                        {
                            DataTable accum = new DataTable();
                            AcumuladosAgrupadoAnaliticaPlan(ref accum, acModels,totacum,acumeJERC,tot);
                            if (accum != null && accum.Rows.Count > 0)
                            {
                                // The prior-balance row is inserted first and the TOTAL row
                                // second, both labelled in the plananalitico column.
                                InsertRowEx(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, cuenta, ejercicio, totacum, "plananalitico", "Acumulado anterior");
                            }
                        }
                    }
                    InsertRowEx(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, cuenta, ejercicio, tot, "plananalitico", "TOTAL");

                    //Limpiamos el total para el grupo
                    tot.valores["debe"] = decimal.Zero;
                    tot.valores["haber"] = decimal.Zero;
                    tot.valores["divisa_debe"] = decimal.Zero;
                    tot.valores["divisa_haber"] = decimal.Zero;
                    tot.Reset(Totalizar.TipoReset.valores);
                    totacum.Reset(Totalizar.TipoReset.valores);
                    lbprimeravuelta = true;
                }

                // Only the first row of a plan shows the plan label; later rows of the same plan
                // get an empty plananalitico. On the first row after a break, codpanteplan still
                // holds the old plan, so the label is kept.
                if (codplan == codpanteplan)
                { ldr_n["plananalitico"] = ""; }
                // The previous-plan key and ejercicio are updated only after the break check. That
                // way the break above still sees the old plan and the ejercicio of the last row.
                codpanteplan = codplan;
                ejercicio = Convert.ToString(ldr_n["ejercicio"]);

                // tot.Sumar reads the snapshot, so the sums use the unedited values of the row.
                tot.Sumar(ldr_o);

                if (lbprimeravuelta)
                {
                    // The label is codplan padded to five characters plus nomplan. For example,
                    // codplan "A1" and nomplan "Ventas" give "A1   Ventas". PadRight only adds
                    // spaces, so longer codes are not cut.
                    ldr_n["plananalitico"] = Convert.ToString(ldr_n["codplan"]).PadRight(5, ' ') + Convert.ToString(ldr_n["nomplan"]);
                    lbprimeravuelta = false;
                }

                // ldr_c keeps the latest snapshot so the closing TOTAL after the loop can read the
                // last row's plan and account.
                ldr_c.ItemArray = (ldr_o.ItemArray.Clone() as object[]);//para el total
            }
            // The last plan group is still open after the loop, so the same close-out runs once
            // more. If the loop saw no rows, ldr_c is still the blank row from NewRow.
            codplan = Convert.ToString(ldr_c["codplan"]);
            cuenta = Convert.ToString(ldr_c["cuenta"]);

            // The last plan's sums join acumeJERC here because no later break will add them.
            acumeJERC["debe"] += tot.valores["debe"];
            acumeJERC["haber"] += Convert.ToDecimal(tot.valores["haber"]); ;
            acumeJERC["divisa_debe"] += Convert.ToDecimal(tot.valores["divisa_debe"]); ;
            acumeJERC["divisa_haber"] += Convert.ToDecimal(tot.valores["divisa_haber"]); ;



            // The prior-balance lookup uses codpanteplan while the TOTAL row below uses codplan
            // from ldr_c. After a non-empty loop, both hold the last row's plan.
            if (lbAcum)
            {
                DataRow[] acModels = agrupadoAnalitica.Select("codplan = " + DB.SQLString(codpanteplan));
                if (acModels.Length > 0)
                {
                    DataTable accum = new DataTable();
                    AcumuladosAgrupadoAnaliticaPlan(ref accum, acModels, totacum, acumeJERC, tot);
                    if (accum != null && accum.Rows.Count > 0)
                    {
                        InsertRowEx(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, cuenta, ejercicio, totacum, "plananalitico", "Acumulado anterior");
                    }
                }
            }
            InsertRowEx(ref ldtResultados, ref posicionInicial, ref i, codplan, cuenta, ejercicio, tot, "plananalitico", "TOTAL");

            // The grand total from acumeJERC goes through InsertRowTot into the definicion column,
            // and only when _lAgrupadoporejercicio is false.
            if (!_lAgrupadoporejercicio)
                InsertRowTot(ref ldtResultados, ref posicionInicial, ref i, "definicion", acumeJERC);
        }
        /// <summary>
        /// Builds analytic groups nested inside plan groups, with the analytic level taken from
        /// agrupacionAnalitica. Each change of analytic code gives the finished code an optional
        /// "Acumulado anterior" row and a "Total" row. Each change of plan gives the finished plan
        /// its own optional prior balance and a "TOTAL" row. After the loop, both open groups are
        /// closed, and unless _lAgrupadoporejercicio is set, a "TOTAL FINAL" row is added.
        /// </summary>
        private void TratarOrdenadoPlanAgrupado(ref DataTable ldtResultados, ref DataTable agrupadoAnalitica, bool lbAcum)
        {
            DataRow ldr_n = ldtResultados.NewRow();
            DataRow ldr_o = ldtResultados.NewRow();
            DataRow ldr_c = ldtResultados.NewRow();

            // These names select, per analytic level, the four amount columns, the code column
            // compared between rows and the name column blanked with it. They stay empty for any
            // agrupacionAnalitica value the switch below does not list.
            string _nivelanalitico = "";
            string _debena = "";
            string _haberna = "";
            string _divisadebena = "";
            string _divisahaberna = "";
            string _cnivelanalitico = "";


            // TOTAL_* hold the current analytic group's sums, and TOTAL_*acum hold the current
            // plan's sums built from finished analytic groups. ACUM_* is a scratch sum of
            // prior-balance rows, and TOTALFINAL_* add up the general debe and haber columns over
            // all rows.
            decimal TOTAL_debena1 = 0;
            decimal TOTAL_haberna1 = 0;
            decimal TOTAL_divisa_debena1 = 0;
            decimal TOTAL_divisa_haberna1 = 0;
            decimal TOTAL_debenaacum = 0;
            decimal TOTAL_haberacum = 0;
            decimal TOTAL_divisa_debenaacum= 0;
            decimal TOTAL_divisa_haberacum = 0;
            decimal ACUM_debanalitico = 0;
            decimal ACUM_haberanalitico= 0;
            decimal ACUM_divisa_debanalitico = 0;
            decimal ACUM_divisa_haberanalitico = 0;
            decimal TOTALFINAL_debe = 0;
            decimal TOTALFINAL_haber= 0;
            decimal TOTALFINAL_divisa_debe = 0;
            decimal TOTALFINAL_divisa_haber = 0;
            // Nivel_1 and Codigo_analitico read the same level-1 amount columns and differ only in
            // which code and name columns drive the grouping. Nivel_2 uses the level-2 set.
            switch (agrupacionAnalitica)
            {
                case TipoAgrupacion.Nivel_1:
                    _debena = "debena1";
                    _haberna = "haberna1";
                    _divisadebena = "divisa_debena1";
                    _divisahaberna = "divisa_haberna1";
                    _nivelanalitico = "codigona1";
                    _cnivelanalitico = "nombreNA1";
                    break;
                case TipoAgrupacion.Nivel_2:
                    _debena = "debena2";
                    _haberna = "haberna2";
                    _divisadebena = "divisa_debena2";
                    _divisahaberna = "divisa_haberna2";
                    _nivelanalitico = "codigona2";
                    _cnivelanalitico = "nombreNA2";
                    break;
                case TipoAgrupacion.Codigo_analitico:
                    _debena = "debena1";
                    _haberna = "haberna1";
                    _divisadebena = "divisa_debena1";
                    _divisahaberna = "divisa_haberna1";
                    _nivelanalitico = "codigoanalitico";
                    _cnivelanalitico = "nombreanalitico";
                    break;
            }

            // The zero filter checks the chosen level's amounts, so a row is dropped only when all
            // four of them are non-null zeros. The same list is used again at the end of the
            // method.
            List<string> campos = new List<string> { _debena, _haberna, _divisadebena, _divisahaberna};
            IfCeroRemove(ldtResultados, campos);

            // As in the plan-only variant, regrouping comes first because breaks are found by
            // comparing each row with the one before it.
            AgruparOrdenacionPlanCta(ref ldtResultados);

            if (!ldtResultados.Columns.Contains("asientohide"))
            {
                DataColumn asientohideCol = new DataColumn("asientohide") { DataType = Type.GetType("System.Int32") };
                ldtResultados.Columns.Add(asientohideCol);
            }

            if (!ldtResultados.Columns.Contains("bold"))
            {
                DataColumn asientohideCol = new DataColumn("bold", typeof(bool));
                ldtResultados.Columns.Add(asientohideCol);
            }

            int i = 0;

            int posicionInicial = 0;
            String codplan = "", codpanteplan = "", nanalitico = "", nanaliticoant = "", cuenta = "",ejercicio ="";

            bool lbprimeravuelta = true;
            for (; i < ldtResultados.Rows.Count; i++)
            {
                ldr_n = ldtResultados.Rows[i];
                ldr_o.ItemArray = (ldr_n.ItemArray.Clone() as object[]);
                // asientohide is filled only when asiento has a value; rows without one keep
                // DBNull there.
                if (ldr_n["asiento"] != DBNull.Value)
                    ldr_n["asientohide"] = Convert.ToInt32(ldr_n["asiento"]);


                codplan = ldr_o["codplan"].ToString();
                // nanalitico comes from the snapshot, so it still holds the real code after the
                // live row's code column is blanked below.
                nanalitico = ldr_o[_nivelanalitico].ToString();
                cuenta = ldr_o["cuenta"].ToString();

                // A repeated analytic code blanks the code and name on the live row, so each code
                // shows only on the first row of its run. The check compares adjacent rows and
                // ignores plan, so a code that continues across a plan change is blanked too.
                if (nanalitico == nanaliticoant)
                {
                    ldr_n[_nivelanalitico] = "";
                    ldr_n[_cnivelanalitico] = "";
                }
                if (codplan == codpanteplan)
                { ldr_n["plananalitico"] = ""; }


                // The level's display column is blanked as well: nivelanalitico1, nivelanalitico2
                // or codigoanalitico. For Codigo_analitico, codigoanalitico is also the code
                // column already cleared above.
                if (nanalitico == nanaliticoant)
                {
                    switch (agrupacionAnalitica)
                    {
                        case TipoAgrupacion.Nivel_1:
                           
                                ldr_n[ "nivelanalitico1"] = "";

                            break;
                        case TipoAgrupacion.Nivel_2:
                                ldr_n["nivelanalitico2"] = "";
                            break;
                        case TipoAgrupacion.Codigo_analitico:
                            ldr_n["codigoanalitico"] = "";
                            break;
                    }
                }

                // Picks the column for the labels of analytic subtotal rows: nombreanalitico for
                // Codigo_analitico, nivelanalitico1 for Nivel_1, and nivelanalitico2 for any other
                // value.
                string columanaliticacodigoa= agrupacionAnalitica == TipoAgrupacion.Codigo_analitico ? "nombreanalitico" : agrupacionAnalitica == TipoAgrupacion.Nivel_1 ? "nivelanalitico1" : "nivelanalitico2";

                // This is an analytic break: the previous code was set and differs from this one.
                // It is checked before the plan break so the last code of a finished plan is
                // closed before that plan's TOTAL. The break depends on the code alone, so if a
                // new plan starts with the code the old one ended with, no analytic subtotal is
                // written here.
                if (!string.IsNullOrEmpty(nanaliticoant) && nanalitico != nanaliticoant)
                {
                    if (lbAcum)
                    {
                        DataTable accum = new DataTable();
                        switch (agrupacionAnalitica)
                        {
                            case TipoAgrupacion.Nivel_1:
                            case TipoAgrupacion.Codigo_analitico:
                                
                                // Nivel_1 and Codigo_analitico fetch the prior balance through
                                // AcumuladosAgrupadoAnaliticaNA1 for the previous plan and code.
                                // Only the first returned row is used.
                                AcumuladosAgrupadoAnaliticaNA1(ref accum, ref agrupadoAnalitica, codpanteplan, nanaliticoant);
                                if (accum != null)
                                {
                                    if (accum.Rows.Count > 0)
                                    {
                                        InsertRowExt(ref ldtResultados, ref posicionInicial, ref i,nanaliticoant, columanaliticacodigoa, "Acumulado anterior", ejercicio, _debena, Convert.ToDecimal(accum.Rows[0]["debeanaliticas"]), _haberna, Convert.ToDecimal(accum.Rows[0]["haberanaliticas"]), _divisadebena, Convert.ToDecimal(accum.Rows[0]["divisa_debeanaliticas"]), _divisahaberna, Convert.ToDecimal(accum.Rows[0]["divisa_haberanaliticas"]));
                                        // The prior balance is added to the running sums, so the
                                        // analytic Total below includes it. For example, detail
                                        // rows with level debit amounts 100 and 50, plus a prior
                                        // debit of 30, give a Total of 180.
                                        TOTAL_debena1 += Convert.ToDecimal(accum.Rows[0]["debeanaliticas"]);
                                        TOTAL_haberna1 += Convert.ToDecimal(accum.Rows[0]["haberanaliticas"]);
                                        TOTAL_divisa_debena1 += Convert.ToDecimal(accum.Rows[0]["divisa_debeanaliticas"]);
                                        TOTAL_divisa_haberna1 += Convert.ToDecimal(accum.Rows[0]["divisa_haberanaliticas"]);
                                    }
                                }

                                break;
                            case TipoAgrupacion.Nivel_2:

                               // For Nivel_2, the matching rows come back as an array.
                               // CopyToDataTable throws on an empty sequence, so Length is checked
                               // first.
                               DataRow[] acModel = AcumuladosAgrupadoAnaliticaNA2(agrupadoAnalitica, codpanteplan, nanaliticoant);
                                if (acModel.Length>0)
                                {
                                    DataTable dtaccum = acModel.CopyToDataTable();
                                    if (dtaccum.Rows.Count > 0)
                                    {
                                        InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, nanaliticoant, columanaliticacodigoa, "Acumulado anterior", ejercicio, _debena, Convert.ToDecimal(dtaccum.Rows[0]["debeanaliticas"]), _haberna, Convert.ToDecimal(dtaccum.Rows[0]["haberanaliticas"]), _divisadebena, Convert.ToDecimal(dtaccum.Rows[0]["divisa_debeanaliticas"]), _divisahaberna, Convert.ToDecimal(dtaccum.Rows[0]["divisa_haberanaliticas"]));
                                        TOTAL_debena1 += Convert.ToDecimal(dtaccum.Rows[0]["debeanaliticas"]);
                                        TOTAL_haberna1 += Convert.ToDecimal(dtaccum.Rows[0]["haberanaliticas"]);
                                        TOTAL_divisa_debena1 += Convert.ToDecimal(dtaccum.Rows[0]["divisa_debeanaliticas"]);
                                        TOTAL_divisa_haberna1 += Convert.ToDecimal(dtaccum.Rows[0]["divisa_haberanaliticas"]);
                                    }
                                }

                                break;
                        }
                    }

                    // The analytic Total carries its sums in the level's amount columns and its
                    // label in the column chosen above.
                    InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, nanaliticoant, columanaliticacodigoa, "Total", ejercicio, _debena, TOTAL_debena1, _haberna, TOTAL_haberna1, _divisadebena, TOTAL_divisa_debena1, _divisahaberna, TOTAL_divisa_haberna1);
                    // The finished code's sums roll into the plan's sums before being cleared. The
                    // chained assignments set both the debe and the haber sums to zero.
                    TOTAL_debenaacum += TOTAL_debena1;
                    TOTAL_haberacum += TOTAL_haberna1;
                    TOTAL_divisa_debenaacum += TOTAL_divisa_debena1;
                    TOTAL_divisa_haberacum += TOTAL_divisa_haberna1;
                    TOTAL_haberna1 = 0;
                    TOTAL_debena1 = TOTAL_haberna1;
                    TOTAL_divisa_haberna1 = 0;
                    TOTAL_divisa_debena1 = TOTAL_divisa_haberna1;
                }


                // This is a plan break, handled after the analytic break so the plan TOTAL already
                // includes the last analytic group rolled up just above.
                if (!string.IsNullOrEmpty(codpanteplan) && codplan != codpanteplan)
                {
                    if (lbAcum)
                    {
                        DataTable accum = new DataTable();
                        switch (agrupacionAnalitica)
                        {
                            // TipoAgrupacion.Plan adds no prior-balance row here.
                            case TipoAgrupacion.Plan:
                                break;
                            case TipoAgrupacion.Nivel_1:
                            case TipoAgrupacion.Nivel_2:
                            case TipoAgrupacion.Codigo_analitico:
                                AcumuladosAgrupadoAnaliticaPlan(ref accum, ref agrupadoAnalitica, codpanteplan);
                                if (accum != null)
                                {
                                    if (accum.Rows.Count > 0)
                                    {
                                        // For Nivel_1, only the first row returned by
                                        // AcumuladosAgrupadoAnaliticaPlan is written. For the
                                        // other levels, every returned row is summed into ACUM_*
                                        // and one combined row is written.
                                        if (agrupacionAnalitica == TipoAgrupacion.Nivel_1)
                                        {
                                            InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, "plananalitico", "Acumulado anterior", ejercicio, _debena, Convert.ToDecimal(accum.Rows[0]["debeanaliticas"]), _haberna, Convert.ToDecimal(accum.Rows[0]["haberanaliticas"]), _divisadebena, Convert.ToDecimal(accum.Rows[0]["divisa_debeanaliticas"]), _divisahaberna, Convert.ToDecimal(accum.Rows[0]["divisa_haberanaliticas"]));
                                        }
                                        else
                                        {
                                            // For example, two returned rows with debeanaliticas
                                            // 40 and 60 give one prior-balance row with 100 in the
                                            // level's debit column.
                                            foreach (DataRow item in accum.Rows)
                                            {
                                                ACUM_debanalitico += Convert.ToDecimal(item["debeanaliticas"]);
                                                ACUM_haberanalitico += Convert.ToDecimal(item["haberanaliticas"]);
                                                ACUM_divisa_debanalitico += Convert.ToDecimal(item["divisa_debeanaliticas"]);
                                                ACUM_divisa_haberanalitico += Convert.ToDecimal(item["divisa_haberanaliticas"]);
                                            }
                                           InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, "plananalitico", "Acumulado anterior", ejercicio, _debena, Convert.ToDecimal(ACUM_debanalitico), _haberna, Convert.ToDecimal(ACUM_haberanalitico), _divisadebena, Convert.ToDecimal(ACUM_divisa_debanalitico), _divisahaberna, Convert.ToDecimal(ACUM_divisa_haberanalitico));
                                            // ACUM_* are cleared right after use so they do not
                                            // carry into the next plan's prior balance.
                                            ACUM_debanalitico = 0;ACUM_haberanalitico = 0; ACUM_divisa_debanalitico = 0;ACUM_divisa_haberanalitico = 0;
                                        }
                                    }
                                }

                                break;
                        }
                        }


                    // The plan TOTAL is the sum of the plan's analytic Totals, which already
                    // include their own prior balances. The plan-level prior balance written above
                    // is not added to it.
                    InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, "plananalitico", "TOTAL", ejercicio, _debena, TOTAL_debenaacum, _haberna, TOTAL_haberacum, _divisadebena, TOTAL_divisa_debenaacum, _divisahaberna, TOTAL_divisa_haberacum);
                    // Both the plan sums and the analytic sums are cleared, and lbprimeravuelta
                    // makes the next row print the new plan's label.
                    TOTAL_haberacum = 0;
                    TOTAL_debenaacum = TOTAL_haberacum;
                    TOTAL_haberna1 = 0;
                    TOTAL_debena1 = TOTAL_haberna1;
                    TOTAL_divisa_haberacum = 0;
                    TOTAL_divisa_debenaacum = TOTAL_divisa_haberacum;
                    TOTAL_divisa_haberna1 = 0;
                    TOTAL_divisa_debena1 = TOTAL_divisa_haberna1;
                    lbprimeravuelta = true;
                }
                // The previous keys are updated only after both break checks, so those checks
                // still see the finished group's code and plan.
                nanaliticoant = nanalitico;
                codpanteplan = codplan;

                ejercicio = Convert.ToString(ldr_n["ejercicio"]);
                // Amounts are read from ldr_n, where only label columns were blanked, so these are
                // the row's own values. They join the current analytic group after any break above
                // has closed the old one.
                TOTAL_debena1 += Convert.ToDecimal(ldr_n[_debena]);
                TOTAL_haberna1 += Convert.ToDecimal(ldr_n[_haberna]);
                TOTAL_divisa_debena1 += Convert.ToDecimal(ldr_n[_divisadebena]);
                TOTAL_divisa_haberna1 += Convert.ToDecimal(ldr_n[_divisahaberna]);

                // TOTALFINAL_* sum the general debe, haber and divisa columns, skipping DBNull
                // values. They feed only the TOTAL FINAL row.
                if (ldr_n["debe"] != DBNull.Value)
                    TOTALFINAL_debe += Convert.ToDecimal(ldr_n["debe"]);
                if (ldr_n["haber"] != DBNull.Value)
                    TOTALFINAL_haber += Convert.ToDecimal(ldr_n["haber"]);
                if (ldr_n["divisa_debe"] != DBNull.Value)
                    TOTALFINAL_divisa_debe += Convert.ToDecimal(ldr_n["divisa_debe"]);
                if (ldr_n["divisa_haber"] != DBNull.Value)
                    TOTALFINAL_divisa_haber += Convert.ToDecimal(ldr_n["divisa_haber"]);

                // The first row of each plan gets the padded plan code followed by nomplan, as in
                // the plan-only variant.
                if (lbprimeravuelta)
                {
                    ldr_n["plananalitico"] = Convert.ToString(ldr_n["codplan"]).PadRight(5, ' ') + Convert.ToString(ldr_n["nomplan"]);

                    lbprimeravuelta = false;
                }

                ldr_c.ItemArray = (ldr_o.ItemArray.Clone() as object[]);//para el total
            }
            // The last analytic group and the last plan are still open after the loop. Nothing is
            // closed for TipoAgrupacion.Plan, or when the zero filter left no rows.
            if (agrupacionAnalitica != TipoAgrupacion.Plan)
            {
                if (ldtResultados.Rows.Count > 0)
                {
                    // The label column starts as the code column but is replaced, for each listed
                    // level, by the same column chosen inside the loop.
                    string columaanaliticagroup = _nivelanalitico;
                    switch (agrupacionAnalitica)
                    {
                        case TipoAgrupacion.Nivel_1:
                            columaanaliticagroup = "nivelanalitico1";
                            break;
                        case TipoAgrupacion.Nivel_2:
                            columaanaliticagroup = "nivelanalitico2";
                            break;
                        case TipoAgrupacion.Codigo_analitico:
                            columaanaliticagroup = "nombreanalitico";
                            break;
                    }
                    if (lbAcum)
                    {
                        DataTable accum = new DataTable();
                        switch (agrupacionAnalitica)
                        {
                            case TipoAgrupacion.Plan:
                                break;
                            case TipoAgrupacion.Nivel_1:
                            case TipoAgrupacion.Codigo_analitico:
                                // This is the same prior-balance step as at an analytic break,
                                // using the last plan and code seen.
                                AcumuladosAgrupadoAnaliticaNA1(ref accum, ref agrupadoAnalitica, codpanteplan, nanaliticoant);
                                if (accum != null)
                                {
                                    if (accum.Rows.Count > 0)
                                    {
                                        InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, nanaliticoant, columaanaliticagroup, "Acumulado anterior", ejercicio, _debena, Convert.ToDecimal(accum.Rows[0]["debeanaliticas"]), _haberna, Convert.ToDecimal(accum.Rows[0]["haberanaliticas"]), _divisadebena, Convert.ToDecimal(accum.Rows[0]["divisa_debeanaliticas"]), _divisahaberna, Convert.ToDecimal(accum.Rows[0]["divisa_haberanaliticas"]));
                                        TOTAL_debena1 += Convert.ToDecimal(accum.Rows[0]["debeanaliticas"]);
                                        TOTAL_haberna1 += Convert.ToDecimal(accum.Rows[0]["haberanaliticas"]);
                                        TOTAL_divisa_debena1 += Convert.ToDecimal(accum.Rows[0]["divisa_debeanaliticas"]);
                                        TOTAL_divisa_haberna1 += Convert.ToDecimal(accum.Rows[0]["divisa_haberanaliticas"]);
                                    }
                                }

                                break;
                            case TipoAgrupacion.Nivel_2:

                                DataRow[] acModel = AcumuladosAgrupadoAnaliticaNA2(agrupadoAnalitica, codpanteplan, nanaliticoant);
                                if (acModel.Length>0)
                                {
                                    DataTable dtaccum = acModel.CopyToDataTable();
                                    if (dtaccum.Rows.Count > 0)
                                    {
                                        InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, nanaliticoant, columaanaliticagroup, "Acumulado anterior", ejercicio, _debena, Convert.ToDecimal(dtaccum.Rows[0]["debeanaliticas"]), _haberna, Convert.ToDecimal(dtaccum.Rows[0]["haberanaliticas"]), _divisadebena, Convert.ToDecimal(dtaccum.Rows[0]["divisa_debeanaliticas"]), _divisahaberna, Convert.ToDecimal(dtaccum.Rows[0]["divisa_haberanaliticas"]));
                                        TOTAL_debena1 += Convert.ToDecimal(dtaccum.Rows[0]["debeanaliticas"]);
                                        TOTAL_haberna1 += Convert.ToDecimal(dtaccum.Rows[0]["haberanaliticas"]);
                                        TOTAL_divisa_debena1 += Convert.ToDecimal(dtaccum.Rows[0]["divisa_debeanaliticas"]);
                                        TOTAL_divisa_haberna1 += Convert.ToDecimal(dtaccum.Rows[0]["divisa_haberanaliticas"]);
                                    }
                                }

                                break;
                        }
                    }
                    // Closes the last analytic group and rolls it into the plan sums. The analytic
                    // sums are not cleared here, since nothing after this reads them.
                    InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, nanaliticoant, columaanaliticagroup, "Total", ejercicio, _debena, TOTAL_debena1, _haberna, TOTAL_haberna1, _divisadebena, TOTAL_divisa_debena1, _divisahaberna, TOTAL_divisa_haberna1);

                    TOTAL_debenaacum += TOTAL_debena1;
                    TOTAL_haberacum += TOTAL_haberna1;
                    TOTAL_divisa_debenaacum += TOTAL_divisa_debena1;
                    TOTAL_divisa_haberacum += TOTAL_divisa_haberna1;
                    if (lbAcum)
                    {
                        DataTable accum = new DataTable();
                        switch (agrupacionAnalitica)
                        {
                            case TipoAgrupacion.Plan:
                                break;
                            case TipoAgrupacion.Nivel_1:
                            case TipoAgrupacion.Nivel_2:
                            case TipoAgrupacion.Codigo_analitico:
                                // Adds the prior balance for the last plan, with the same Nivel_1
                                // versus summed split used at a plan break.
                                AcumuladosAgrupadoAnaliticaPlan(ref accum, ref agrupadoAnalitica, codpanteplan);
                                if (accum != null)
                                {
                                    if (accum.Rows.Count > 0)
                                    {
                                        if (agrupacionAnalitica == TipoAgrupacion.Nivel_1)
                                        {
                                            InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, "plananalitico", "Acumulado anterior", ejercicio, _debena, Convert.ToDecimal(accum.Rows[0]["debeanaliticas"]), _haberna, Convert.ToDecimal(accum.Rows[0]["haberanaliticas"]), _divisadebena, Convert.ToDecimal(accum.Rows[0]["divisa_debeanaliticas"]), _divisahaberna, Convert.ToDecimal(accum.Rows[0]["divisa_haberanaliticas"]));
                                        }
                                        else
                                        {
                                            foreach (DataRow item in accum.Rows)
                                            {
                                                ACUM_debanalitico += Convert.ToDecimal(item["debeanaliticas"]);
                                                ACUM_haberanalitico += Convert.ToDecimal(item["haberanaliticas"]);
                                                ACUM_divisa_debanalitico += Convert.ToDecimal(item["divisa_debeanaliticas"]);
                                                ACUM_divisa_haberanalitico += Convert.ToDecimal(item["divisa_haberanaliticas"]);
                                            }
                                            InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, "plananalitico", "Acumulado anterior", ejercicio, _debena, Convert.ToDecimal(ACUM_debanalitico), _haberna, Convert.ToDecimal(ACUM_haberanalitico), _divisadebena, Convert.ToDecimal(ACUM_divisa_debanalitico), _divisahaberna, Convert.ToDecimal(ACUM_divisa_haberanalitico));
                                            ACUM_debanalitico = 0; ACUM_haberanalitico = 0; ACUM_divisa_debanalitico = 0; ACUM_divisa_haberanalitico = 0;
                                        }

                                    }
                                }

                                break;
                        }
                    }
                    // Writes the last plan's TOTAL from its rolled-up analytic totals.
                    InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, codpanteplan, "plananalitico", "TOTAL", ejercicio, _debena, TOTAL_debenaacum, _haberna, TOTAL_haberacum, _divisadebena, TOTAL_divisa_debenaacum, _divisahaberna, TOTAL_divisa_haberacum);
                    // TOTAL FINAL goes into the denominacion column and fills the general debe,
                    // haber and divisa columns rather than the level columns.
                    if (!_lAgrupadoporejercicio)
                        InsertRowExt(ref ldtResultados, ref posicionInicial, ref i, "", "denominacion", "TOTAL FINAL", ejercicio, "debe", Convert.ToDecimal(TOTALFINAL_debe), "haber", Convert.ToDecimal(TOTALFINAL_haber), "divisa_debe", Convert.ToDecimal(TOTALFINAL_divisa_debe), "divisa_haber", Convert.ToDecimal(TOTALFINAL_divisa_haber));
                }
            }
            // Runs the zero filter again over the table that now holds the inserted rows. Any row,
            // inserted ones included, whose four level amounts are all non-null zeros is removed.
            IfCeroRemove(ldtResultados, campos);
        }
        /// <summary>
        /// Removes, in place, each row whose listed columns are all non-null and equal to zero. A
        /// single DBNull or nonzero value keeps the row: (0, 0, 0, 0) is removed, while (0, 5, 0,
        /// 0) and (0, 0, DBNull, 0) stay. With an empty list, no column can keep a row, so every
        /// row is removed.
        /// </summary>
        private void IfCeroRemove(DataTable ldr, List<string> campos)
        {
            // The index grows only when a row is kept, because Remove shifts the following rows
            // down and the next row then sits at the same index.
            for (int i = 0; i < ldr.Rows.Count; )
            {
                DataRow row = ldr.Rows[i];
                bool removeRow = true;

                foreach (string campo in campos)
                {
                    // The row is kept as soon as one column is DBNull or converts to a nonzero
                    // decimal; the remaining columns are not checked.
                    if (row[campo] == DBNull.Value || (row[campo] != DBNull.Value && Convert.ToDecimal(row[campo]) != 0))
                    {
                        removeRow = false;
                        break;
                    }
                }

                if (removeRow)
                {
                    ldr.Rows.Remove(row);
                }
                else
                {
                    i++;
                }
            }

            // AcceptChanges commits every pending change in the table, not only the removals, so
            // all remaining rows end up in the Unchanged state.
            ldr.AcceptChanges();
        }
        /// <summary>
        /// Folds rows that share cuenta, codplan and asiento. The first row of each group receives
        /// the group's summed level-1 amounts, and the other rows with the same asi have all eight
        /// amount columns set to zero. Rows with a blank codplan are left as they are. The rows are
        /// edited in place and the table is not reordered.
        /// </summary>
        protected void AgruparOrdenacionPlanDatos(ref DataTable ldtResultados)
        {
            // The filter and sort decide which row comes first in each group. OrderBy and ThenBy
            // are stable, so rows with equal cuenta, codplan and asiento keep their table order.
            List<DataRow> drFiltered = ldtResultados.AsEnumerable().Cast<DataRow>().Where(delegate (DataRow r)
            {
                string codplan = r.Field<string>("codplan");
                return !string.IsNullOrWhiteSpace(codplan);
            })
            .OrderBy(x => x.Field<string>("cuenta"))
            .ThenBy(x => x.Field<string>("codplan"))
            .ThenBy(x => x.Field<int>("asiento")).ToList();
            // If no row carries a plan code, there is nothing to fold.
            if (!drFiltered.Any()) { return; }
            
            
            
            // Each group's sums are computed when the foreach below reaches it. Since each row
            // belongs to one group only, zeroing rows of one group cannot change another group's
            // sums.
            var groups = from c in drFiltered
                         group c by new { cuenta = c.Field<string>("cuenta"),
                             codplan = c.Field<string>("codplan"), 
                             asiento = c.Field<int>("asiento")

                         }
                into gcs
                         select new
                         {
                             gcs.Key.cuenta,
                             gcs.Key.codplan,
                             gcs.Key.asiento,
                             debe = gcs.Sum(x => x.Field<decimal>("debena1")),
                             debe2 = gcs.Sum(x => x.Field<decimal>("divisa_debena1")),
                             haber = gcs.Sum(x => x.Field<decimal>("haberna1")),
                             haber2 = gcs.Sum(x => x.Field<decimal>("divisa_haberna1")),
                             listadodrs = gcs.ToList()

                         };
            foreach (var item in groups)
            {
                // The earliest row of the group in sorted order carries the totals. For example,
                // three rows with cuenta 430, codplan P1 and asiento 7, and debena1 of 10, 20 and
                // 30, leave 60 on the first row.
                DataRow drpadre = item.listadodrs.First();

                drpadre["debena1"] = Convert.ToDecimal(item.debe);
                drpadre["divisa_debena1"] = Convert.ToDecimal(item.debe2);
                drpadre["haberna1"] = Convert.ToDecimal(item.haber);
                drpadre["divisa_haberna1"] = Convert.ToDecimal(item.haber2);
                // asi decides which other rows are zeroed: only those whose asi text equals the
                // first row's. Rows of the group with a different asi keep their amounts.
                string asi = Convert.ToString(drpadre["asi"]);
                var hijos = item.listadodrs;
                List<DataRow> drListar2 = new List<DataRow>();
                drListar2.Add(drpadre);
                // Except drops the first row by reference equality, leaving the rest of the group.
                var drTemporal3 = hijos.Except(drListar2).ToList();
                foreach (var item2 in drTemporal3)
                {
                    if (asi == item2["asi"].ToString())
                    {
                        // new decimal(0, 0, 0, false, 1) is zero with a scale of one, so it
                        // compares equal to 0, and these rows meet IfCeroRemove's removal test for
                        // the level-1 columns. The general debe, haber and divisa columns are
                        // zeroed as well.
                        item2["debe"] = new decimal(0, 0, 0, false, 1);
                        item2["divisa_debe"] = new decimal(0, 0, 0, false, 1);
                        item2["haber"] = new decimal(0, 0, 0, false, 1);
                        item2["divisa_haber"] = new decimal(0, 0, 0, false, 1);
                        item2["debena1"] = new decimal(0, 0, 0, false, 1);
                        item2["divisa_debena1"] = new decimal(0, 0, 0, false, 1);
                        item2["haberna1"] = new decimal(0, 0, 0, false, 1);
                        item2["divisa_haberna1"] = new decimal(0, 0, 0, false, 1);
                    }
                }
            }
        }
    }
}
