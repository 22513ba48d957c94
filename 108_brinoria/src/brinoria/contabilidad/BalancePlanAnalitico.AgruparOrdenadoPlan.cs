/*
 * Turns a balance result table into a grouped report by walking it row by row and inserting bold
 * total rows wherever the plan code, a level code or the ejercicio changes. Each
 * tratamientoAgruparTipo method handles one layout: Tipo0 nests plan, level 1 and level 2; Tipo1
 * groups by plan only; Tipo2 nests plan and level 1. Each keeps two detached snapshots, the
 * previous row and the current one, plus a dictionary of running sums. The Totaliza helpers print
 * those sums, roll them up one level and reseed them from the current row. Every inserted total
 * shifts the rows below it, so the helpers advance the shared loop index by reference.
 */
using log4net;
using CallaBex.Controls;
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
  public partial class BalancePlanAnalitico : brinoria.listados.Clases.Listados
  {
    /// <summary>
    /// Builds the combined label columns of one row by padding the code and appending the name; for
    /// example, codplan "12" and nomplan "Ventas" give "12   Ventas". Plan codes pad to 5 and level
    /// codes to 7, and longer codes are kept whole, not cut. Each pair is written only when its
    /// code column exists, and the matching label column must then exist as well. The row is
    /// changed in place.
    /// </summary>
    private void agruparCampos(ref DataRow ldr, ref DataTable dt)
    {
      if (dt.Columns.Contains("codplan"))
      {
        ldr["codplannomplan"] = Convert.ToString(ldr["codplan"]).PadRight(5, ' ') + Convert.ToString(ldr["nomplan"]);
      }
      if (dt.Columns.Contains("codigona1"))
      {
        ldr["codigona1nombrena1"] = Convert.ToString(ldr["codigona1"]).PadRight(7, ' ') + Convert.ToString(ldr["nombrena1"]);
      }
      if (dt.Columns.Contains("codigona2"))
      {
        ldr["codigona2nombrena2"] = Convert.ToString(ldr["codigona2"]).PadRight(7, ' ') + Convert.ToString(ldr["nombrena2"]);
      }
    }
    /// <summary>
    /// Builds the three-level layout: level-2 totals inside level-1 totals inside plan totals.
    /// Groups are found only by comparing each row with the one before it. Each plan, level-1 and
    /// level-2 code must therefore form one unbroken run, or it gets several totals. Amount columns
    /// must hold numbers, because Convert.ToDecimal throws on DBNull.
    /// </summary>
    public void tratamientoAgruparTipo0(ref DataTable ldtResult)
    {
      DataRow ldr = ldtResult.NewRow();
      List<string> camposBuscar = listaCamposTipo0;
      // Passed unchanged to cleanDuplicates together with camposBuscar; Tipo1 and Tipo2 pass 2
      // here.
      int colPadreHijo = 3;

      // On an empty table nothing happens, and unlike Tipo1 and Tipo2 no bold column is added.
      if (ldtResult.Rows.Count > 0)
      {
        // DataColumnCollection.Add throws when the table already has a "bold" column, so a table
        // can go through this only once. Only inserted total rows set it; source rows stay DBNull.
        DataColumn dc = new DataColumn("bold", typeof(bool));
        ldtResult.Columns.Add(dc);

        int iRow = 0;
        // Keys are a level prefix plus a measure. The Acu keys change only when lAcumulado is
        // true.
        Dictionary<string, decimal> totales = new Dictionary<string, decimal>();
        totales.Add("CtaDebe", 0);
        totales.Add("CtaHaber", 0);
        totales.Add("CtaSaldoDeudor", 0);
        totales.Add("CtaSaldoAcreedor", 0);
        totales.Add("CtaDebeAcu", 0);
        totales.Add("CtaHaberAcu", 0);
        totales.Add("CtaSaldoDeudorAcu", 0);
        totales.Add("CtaSaldoAcreedorAcu", 0);
        totales.Add("PlanDebe", 0);
        totales.Add("PlanHaber", 0);
        totales.Add("PlanSaldoDeudor", 0);
        totales.Add("PlanSaldoAcreedor", 0);
        totales.Add("PlanDebeAcu", 0);
        totales.Add("PlanHaberAcu", 0);
        totales.Add("PlanSaldoDeudorAcu", 0);
        totales.Add("PlanSaldoAcreedorAcu", 0);
        totales.Add("N1Debe", 0);
        totales.Add("N1Haber", 0);
        totales.Add("N1SaldoDeudor", 0);
        totales.Add("N1SaldoAcreedor", 0);
        totales.Add("N1DebeAcu", 0);
        totales.Add("N1HaberAcu", 0);
        totales.Add("N1SaldoDeudorAcu", 0);
        totales.Add("N1SaldoAcreedorAcu", 0);
        totales.Add("N2Debe", 0);
        totales.Add("N2Haber", 0);
        totales.Add("N2SaldoDeudor", 0);
        totales.Add("N2SaldoAcreedor", 0);
        totales.Add("N2DebeAcu", 0);
        totales.Add("N2HaberAcu", 0);
        totales.Add("N2SaldoDeudorAcu", 0);
        totales.Add("N2SaldoAcreedorAcu", 0);


        // Detached rows created after the bold column exists, so whole ItemArray copies fit them;
        // they are never added to the table.
        DataRow lastRow = ldtResult.NewRow();
        DataRow curRow = ldtResult.NewRow();

        // Rows.Count is read again on every pass, so the loop also covers rows pushed down by
        // inserted totals.
        for (; iRow < ldtResult.Rows.Count; iRow++)
        {
          ldr = ldtResult.Rows[iRow];
          agruparCampos(ref ldr, ref ldtResult);
          // Snapshot taken before this pass blanks ejercicio or sets GroupSageReports on the table
          // row, so the next comparison sees the original values.
          curRow.ItemArray = ldr.ItemArray.Clone() as object[];

          if (iRow == 0)
          {
            ldr["GroupSageReports"] = "1";
          }

          // A new plan closes all three levels, innermost first, so each helper folds its sums
          // into the next level before the outer total is printed.
          if (iRow > 0 && lastRow["codplan"].ToString().Trim() != curRow["codplan"].ToString().Trim())
          {
            // ejercicio is shown only on the first row of a run with the same year; the snapshot
            // keeps the real value.
            if (lastRow["ejercicio"].ToString().Trim() == curRow["ejercicio"].ToString().Trim())
            {
              ldr["ejercicio"] = "";
            }

            // Example: rows P/X/a 10, P/X/a 5, P/X/b 2, Q/Y/blank 4. Level 2 reaches 15, then
            // "Total a" 15 is inserted and level 2 restarts at 2. At Q the code inserts "Total b"
            // 2, "Total X" 17 and "TOTAL P" 17. The pass after the loop adds "Total Y" 4 and
            // "TOTAL Q" 4.
            TotalizaNA2T0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
            TotalizaNA1T0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
            TotalizaPlanT0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

            ldr["GroupSageReports"] = "1";
          }
          else
          {
            // Level 1 changes within the same plan. The plan total is inserted as well only when
            // the ejercicio also changes, so a new year starts a new plan group.
            if (iRow > 0 && (lastRow["codigona1"].ToString() != curRow["codigona1"].ToString()))
            {
              if (lastRow["ejercicio"].ToString().Trim() == curRow["ejercicio"].ToString().Trim())
              {
                ldr["ejercicio"] = "";
              }

              TotalizaNA2T0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
              TotalizaNA1T0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

              if (lastRow["ejercicio"].ToString().Trim() != curRow["ejercicio"].ToString().Trim())
              {
                TotalizaPlanT0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
              }
            }
            else
            if (iRow > 0 && (lastRow["codigona2"].ToString() != curRow["codigona2"].ToString()))
            {
              if (lastRow["ejercicio"].ToString().Trim() == curRow["ejercicio"].ToString().Trim())
              {
                ldr["ejercicio"] = "";
              }

              // Only level 2 changed, so only its total is closed; its sums fold into level 1.
              TotalizaNA2T0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
            }
            else
            {
              // Rows that continue a run, and the first row, are summed here. The change branches
              // instead reseed the sums from the current row inside the helpers. A row with a
              // blank level-2 code adds straight into level 1.
              if (curRow["codigona2"] != null && !String.IsNullOrWhiteSpace(curRow["codigona2"].ToString()))
              {
                totales["N2Debe"] += Convert.ToDecimal(curRow["debe"]);
                totales["N2Haber"] += Convert.ToDecimal(curRow["haber"]);
                totales["N2SaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
                totales["N2SaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);
              }
              else
              {
                totales["N1Debe"] += Convert.ToDecimal(curRow["debe"]);
                totales["N1Haber"] += Convert.ToDecimal(curRow["haber"]);
                totales["N1SaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
                totales["N1SaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);
              }

              if (lAcumulado == true)
              {
                if (curRow["codigona2"] != null && !String.IsNullOrWhiteSpace(curRow["codigona2"].ToString()))
                {
                  totales["N2DebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
                  totales["N2HaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);
                  totales["N2SaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
                  totales["N2SaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
                }
                else
                {
                  totales["N1DebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
                  totales["N1HaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);
                  totales["N1SaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
                  totales["N1SaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
                }
              }
            }

            // Every row after the first gets this, including rows that open a new level 1 or level
            // 2. Rows that start a new plan do not.
            if (iRow > 0)
            {
              cleanDuplicates(ref ldr, ref lastRow, ref curRow, camposBuscar, colPadreHijo);
            }
          }

          // Copies from curRow, not from ldr, so the blanked ejercicio does not become the next
          // comparison value.
          lastRow.ItemArray = curRow.ItemArray.Clone() as object[];
        }

        // After the loop iRow equals Rows.Count, so the last totals are appended at the end.
        // curRow still holds the last row, and the sums reseeded from it are not read again.
        TotalizaNA2T0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
        TotalizaNA1T0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
        TotalizaPlanT0(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
      }
    }
    /// <summary>
    /// Prints the level-2 total only when the previous row had a level-2 code, and the label goes
    /// in the level-2 label column. Inserting at iRow puts it just above the current row, and the
    /// increment keeps the caller on that row. It then always folds level 2 into level 1 and
    /// reseeds level 2 from the current row. For example, N2Debe 15 and a current debe of 2 insert
    /// a row showing 15, add 15 to N1Debe and leave N2Debe at 2.
    /// </summary>
    private void TotalizaNA2T0(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
    {
      if (lastRow["codigona2"] != null && !String.IsNullOrWhiteSpace(lastRow["codigona2"].ToString()))
      {
        decimal saldo = 0;
        decimal saldo1 = 0;

        DataRow insertRow = ldtResult.NewRow();
        insertRow["bold"] = true;
        insertRow["codigona2nombrena2"] = "Total " + lastRow["codigona2"].ToString();
        insertRow["debe"] = totales["N2Debe"];
        insertRow["haber"] = totales["N2Haber"];
        saldo = totales["N2SaldoDeudor"];
        saldo1 = totales["N2SaldoAcreedor"];
        insertRow["saldodeudor"] = saldo;
        insertRow["saldoacreedor"] = saldo1;

        if (lAcumulado == true)
        {
          insertRow["debeacu"] = totales["N2DebeAcu"];
          insertRow["haberacu"] = totales["N2HaberAcu"];
          saldo = totales["N2SaldoDeudorAcu"];
          saldo1 = totales["N2SaldoAcreedorAcu"];
          insertRow["saldodeudoracu"] = saldo;
          insertRow["saldoacreedoracu"] = saldo1;
        }

        ldtResult.Rows.InsertAt(insertRow, iRow);
        iRow = iRow + 1;
      }

      totales["N1Debe"] += totales["N2Debe"];
      totales["N1Haber"] += totales["N2Haber"];
      totales["N1SaldoDeudor"] += totales["N2SaldoDeudor"];
      totales["N1SaldoAcreedor"] += totales["N2SaldoAcreedor"];
      if (lAcumulado == true)
      {
        totales["N1DebeAcu"] += totales["N2DebeAcu"];
        totales["N1HaberAcu"] += totales["N2HaberAcu"];
        totales["N1SaldoDeudorAcu"] += totales["N2SaldoDeudorAcu"];
        totales["N1SaldoAcreedorAcu"] += totales["N2SaldoAcreedorAcu"];
      }

      // The current row's amounts go into level 2 even when its level-2 code is blank. The next
      // call folds them into level 1, so they are still counted once.
      totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
      totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
      totales["N2SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
      totales["N2SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

      if (lAcumulado == true)
      {
        totales["N2DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
        totales["N2HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
        totales["N2SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
        totales["N2SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
      }
    }
    /// <summary>
    /// Always inserts a level-1 total, even when the previous row has no level-1 code. It folds
    /// level 1 into the plan sums, then zeroes level 1. Level 2 is assigned the current row again,
    /// not added to, so running after TotalizaNA2T0 does not count that row twice.
    /// </summary>
    private void TotalizaNA1T0(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
    {
      decimal saldo = 0;
      decimal saldo1 = 0;

      DataRow insertRow = ldtResult.NewRow();
      insertRow["bold"] = true;
      insertRow["codigona1nombrena1"] = "Total " + lastRow["codigona1"].ToString();
      insertRow["debe"] = totales["N1Debe"];
      insertRow["haber"] = totales["N1Haber"];
      saldo = totales["N1SaldoDeudor"];
      saldo1 = totales["N1SaldoAcreedor"];
      insertRow["saldodeudor"] = saldo;
      insertRow["saldoacreedor"] = saldo1;

      if (lAcumulado == true)
      {
        insertRow["debeacu"] = totales["N1DebeAcu"];
        insertRow["haberacu"] = totales["N1HaberAcu"];
        saldo = totales["N1SaldoDeudorAcu"];
        saldo1 = totales["N1SaldoAcreedorAcu"];
        insertRow["saldodeudoracu"] = saldo;
        insertRow["saldoacreedoracu"] = saldo1;
      }
      ldtResult.Rows.InsertAt(insertRow, iRow);
      iRow = iRow + 1;

      totales["PlanDebe"] += totales["N1Debe"];
      totales["PlanHaber"] += totales["N1Haber"];
      totales["PlanSaldoDeudor"] += totales["N1SaldoDeudor"];
      totales["PlanSaldoAcreedor"] += totales["N1SaldoAcreedor"];
      if (lAcumulado == true)
      {
        totales["PlanDebeAcu"] += totales["N1DebeAcu"];
        totales["PlanHaberAcu"] += totales["N1HaberAcu"];
        totales["PlanSaldoDeudorAcu"] += totales["N1SaldoDeudorAcu"];
        totales["PlanSaldoAcreedorAcu"] += totales["N1SaldoAcreedorAcu"];
      }

      // Zeroing is correct here because, in Tipo0, every call comes right after TotalizaNA2T0,
      // which has already folded the pending level-2 sums in.
      totales["N1Debe"] = 0;
      totales["N1Haber"] = 0;
      totales["N1SaldoDeudor"] = 0;
      totales["N1SaldoAcreedor"] = 0;

      if (lAcumulado == true)
      {
        totales["N1DebeAcu"] = 0;
        totales["N1HaberAcu"] = 0;
        totales["N1SaldoDeudorAcu"] = 0;
        totales["N1SaldoAcreedorAcu"] = 0;
      }

      totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
      totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
      totales["N2SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
      totales["N2SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
      if (lAcumulado)
      {
        totales["N2DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
        totales["N2HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
        totales["N2SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
        totales["N2SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
      }


    }
    /// <summary>
    /// Prints the plan total from the sums the level-1 helper rolled up. It then clears plan and
    /// level-1 sums and reseeds level 2 from the current row. The current row's amounts therefore
    /// reach the next plan through level 1.
    /// </summary>
    private void TotalizaPlanT0(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
    {
      decimal saldo = 0;
      decimal saldo1 = 0;

      DataRow insertRow = ldtResult.NewRow();
      insertRow["bold"] = true;
      insertRow["codplannomplan"] = "TOTAL " + lastRow["codplan"].ToString();
      insertRow["debe"] = totales["PlanDebe"];
      insertRow["haber"] = totales["PlanHaber"];
      saldo = totales["PlanSaldoDeudor"];
      saldo1 = totales["PlanSaldoAcreedor"];
      insertRow["saldodeudor"] = saldo;
      insertRow["saldoacreedor"] = saldo1;

      if (lAcumulado == true)
      {
        insertRow["debeacu"] = totales["PlanDebeAcu"];
        insertRow["haberacu"] = totales["PlanHaberAcu"];
        saldo = totales["PlanSaldoDeudorAcu"];
        saldo1 = totales["PlanSaldoAcreedorAcu"];
        insertRow["saldodeudoracu"] = saldo;
        insertRow["saldoacreedoracu"] = saldo1;
      }
      ldtResult.Rows.InsertAt(insertRow, iRow);
      iRow = iRow + 1;

      totales["PlanDebe"] += totales["N1Debe"];
      totales["PlanHaber"] += totales["N1Haber"];
      totales["PlanSaldoDeudor"] += totales["N1SaldoDeudor"];
      totales["PlanSaldoAcreedor"] += totales["N1SaldoAcreedor"];

      if (lAcumulado == true)
      {
        totales["PlanDebeAcu"] += totales["N1DebeAcu"];
        totales["PlanHaberAcu"] += totales["N1HaberAcu"];
        totales["PlanSaldoDeudorAcu"] += totales["N1SaldoDeudorAcu"];
        totales["PlanSaldoAcreedorAcu"] += totales["N1SaldoAcreedorAcu"];
      }

      // Start the next plan from zero; its first row is already held in level 2.
      totales["PlanDebe"] = 0;
      totales["PlanHaber"] = 0;
      totales["PlanSaldoDeudor"] = 0;
      totales["PlanSaldoAcreedor"] = 0;

      if (lAcumulado == true)
      {
        totales["PlanDebeAcu"] = 0;
        totales["PlanHaberAcu"] = 0;
        totales["PlanSaldoDeudorAcu"] = 0;
        totales["PlanSaldoAcreedorAcu"] = 0;
      }

      totales["N1Debe"] = 0;
      totales["N1Haber"] = 0;
      totales["N1SaldoDeudor"] = 0;
      totales["N1SaldoAcreedor"] = 0;

      if (lAcumulado == true)
      {
        totales["N1DebeAcu"] = 0;
        totales["N1HaberAcu"] = 0;
        totales["N1SaldoDeudorAcu"] = 0;
        totales["N1SaldoAcreedorAcu"] = 0;
      }

      totales["N2Debe"] = Convert.ToDecimal(curRow["debe"]);
      totales["N2Haber"] = Convert.ToDecimal(curRow["haber"]);
      totales["N2SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
      totales["N2SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

      if (lAcumulado == true)
      {
        totales["N2DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
        totales["N2HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
        totales["N2SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
        totales["N2SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
      }




    }
    /// <summary>
    /// Single-level layout with one total per plan or year run. The bold column is added even when
    /// the table is empty, so calling twice on one table throws.
    /// </summary>
    public void tratamientoAgruparTipo1(ref DataTable ldtResult)
    {
      DataRow ldr = ldtResult.NewRow();
      DataRow lastRow = ldtResult.NewRow();
      DataRow curRow = ldtResult.NewRow();
      List<string> camposBuscar = listaCamposTipo1;
      int colPadreHijo = 2;

      DataColumn dc = new DataColumn("bold", typeof(bool));
      ldtResult.Columns.Add(dc);

      int iRow = 0;
      Dictionary<string, decimal> totales = new Dictionary<string, decimal>();
      totales.Add("PlanDebe", 0);
      totales.Add("PlanHaber", 0);
      totales.Add("PlanSaldoDeudor", 0);
      totales.Add("PlanSaldoAcreedor", 0);
      totales.Add("PlanDebeAcu", 0);
      totales.Add("PlanHaberAcu", 0);
      totales.Add("PlanSaldoDeudorAcu", 0);
      totales.Add("PlanSaldoAcreedorAcu", 0);

      if (ldtResult.Rows.Count > 0)
      {
        for (; iRow < ldtResult.Rows.Count; iRow++)
        {
          ldr = ldtResult.Rows[iRow];
          if (iRow == 0)
          {
            ldr["GroupSageReports"] = "1";
          }

          agruparCampos(ref ldr, ref ldtResult);

          curRow.ItemArray = ldr.ItemArray.Clone() as object[];

          // At row 0 the first test is false. The second test depends on the fresh lastRow, whose
          // DBNull ejercicio reads as empty when the column has no default, so no total is printed
          // before the first row.
          if ((iRow > 0 && lastRow["codplan"].ToString().Trim() != curRow["codplan"].ToString().Trim()) || (!String.IsNullOrEmpty(lastRow["ejercicio"].ToString()) && lastRow["ejercicio"].ToString().Trim() != curRow["ejercicio"].ToString().Trim()))
          {
            // The helper reseeds the plan sums from this row, so the row is not added again here.
            // Example: A 10, A 5, B 7 inserts "TOTAL A" 15 at index 2, moves iRow to 3 and starts
            // B at 7. The final total then appends "TOTAL B" 7.
            TotalizaPlanT1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
            ldr["GroupSageReports"] = "1";
          }
          else
          {
            totales["PlanDebe"] += Convert.ToDecimal(curRow["debe"]);
            totales["PlanHaber"] += Convert.ToDecimal(curRow["haber"]);
            totales["PlanSaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
            totales["PlanSaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);

            if (lAcumulado == true)
            {
              totales["PlanDebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
              totales["PlanHaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);
              totales["PlanSaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
              totales["PlanSaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
            }

            if (iRow > 0)
            {
              // Rows that start a new group skip cleanDuplicates.
              cleanDuplicates(ref ldr, ref lastRow, ref curRow, camposBuscar, colPadreHijo);
            }
          }

          lastRow.ItemArray = curRow.ItemArray.Clone() as object[];
        }

        // Closes the last run; iRow equals Rows.Count here, so the total is appended.
        TotalizaPlanT1(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
      }
    }
    /// <summary>
    /// Prints the plan total above the current row, advances the index past it, then assigns the
    /// current row's amounts as the new sums rather than adding them.
    /// </summary>
    private void TotalizaPlanT1(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
    {
      decimal saldo = 0;
      decimal saldo1 = 0;

      DataRow insertRow = ldtResult.NewRow();
      insertRow["bold"] = true;
      insertRow["codplannomplan"] = "TOTAL " + lastRow["codplan"].ToString();
      insertRow["debe"] = totales["PlanDebe"];
      insertRow["haber"] = totales["PlanHaber"];
      saldo = totales["PlanSaldoDeudor"];
      saldo1 = totales["PlanSaldoAcreedor"];
      insertRow["saldodeudor"] = saldo;
      insertRow["saldoacreedor"] = saldo1;

      if (lAcumulado == true)
      {
        insertRow["debeacu"] = totales["PlanDebeAcu"];
        insertRow["haberacu"] = totales["PlanHaberAcu"];
        saldo = totales["PlanSaldoDeudorAcu"];
        saldo1 = totales["PlanSaldoAcreedorAcu"];
        insertRow["saldodeudoracu"] = saldo;
        insertRow["saldoacreedoracu"] = saldo1;
      }
      ldtResult.Rows.InsertAt(insertRow, iRow);
      iRow = iRow + 1;

      totales["PlanDebe"] = Convert.ToDecimal(curRow["debe"]);
      totales["PlanHaber"] = Convert.ToDecimal(curRow["haber"]);
      totales["PlanSaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
      totales["PlanSaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);

      if (lAcumulado == true)
      {
        totales["PlanDebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
        totales["PlanHaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
        totales["PlanSaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
        totales["PlanSaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
      }
    }
    /// <summary>
    /// Two-level layout: level-1 totals inside plan totals, with the same ordering and
    /// numeric-column rules as Tipo0. It adds the bold column even on an empty table.
    /// </summary>
    public void tratamientoAgruparTipo2(ref DataTable ldtResult)
    {
      DataRow ldr = ldtResult.NewRow();
      DataRow lastRow = ldtResult.NewRow();
      DataRow curRow = ldtResult.NewRow();
      List<string> camposBuscar = listaCamposTipo2;
      int colPadreHijo = 2;

      DataColumn dc = new DataColumn("bold", typeof(bool));
      ldtResult.Columns.Add(dc);

      int iRow = 0;
      Dictionary<string, decimal> totales = new Dictionary<string, decimal>();
      totales.Add("PlanDebe", 0);
      totales.Add("PlanHaber", 0);
      totales.Add("PlanSaldoDeudor", 0);
      totales.Add("PlanSaldoAcreedor", 0);
      totales.Add("PlanDebeAcu", 0);
      totales.Add("PlanHaberAcu", 0);
      totales.Add("PlanSaldoDeudorAcu", 0);
      totales.Add("PlanSaldoAcreedorAcu", 0);
      totales.Add("N1Debe", 0);
      totales.Add("N1Haber", 0);
      totales.Add("N1SaldoDeudor", 0);
      totales.Add("N1SaldoAcreedor", 0);
      totales.Add("N1DebeAcu", 0);
      totales.Add("N1HaberAcu", 0);
      totales.Add("N1SaldoDeudorAcu", 0);
      totales.Add("N1SaldoAcreedorAcu", 0);


      if (ldtResult.Rows.Count > 0)
      {
        for (; iRow < ldtResult.Rows.Count; iRow++)
        {
          ldr = ldtResult.Rows[iRow];
          if (iRow == 0)
          {
            ldr["GroupSageReports"] = "1";
          }

          agruparCampos(ref ldr, ref ldtResult);

          curRow.ItemArray = ldr.ItemArray.Clone() as object[];

          // A new plan closes level 1 first, so its sums are folded into the plan sums before the
          // plan total is handled.
          if (iRow > 0 && lastRow["codplan"].ToString().Trim() != curRow["codplan"].ToString().Trim())
          {
            if (lastRow["ejercicio"].ToString().Trim() == curRow["ejercicio"].ToString().Trim())
            {
              ldr["ejercicio"] = "";
            }

            // TotalizaPlanT2 takes the level prefix "N1" as its last argument.
            TotalizaNA1T2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
            TotalizaPlanT2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales, "N1");

            ldr["GroupSageReports"] = "1";
          }
          else
          {
            // Level 1 changes within the same plan. The plan total is closed as well when the
            // ejercicio also changes.
            if (iRow > 0 && (lastRow["codigona1"].ToString() != curRow["codigona1"].ToString()))
            {
              if (lastRow["ejercicio"].ToString().Trim() == curRow["ejercicio"].ToString().Trim())
              {
                ldr["ejercicio"] = "";
              }

              TotalizaNA1T2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);

              if (lastRow["ejercicio"].ToString().Trim() != curRow["ejercicio"].ToString().Trim())
              {
                TotalizaPlanT2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales, "N1");
              }
            }
            else
            {
              // Rows that continue a level-1 run and the first row are summed here; change rows
              // are seeded inside TotalizaNA1T2.
              totales["N1Debe"] += Convert.ToDecimal(curRow["debe"]);
              totales["N1Haber"] += Convert.ToDecimal(curRow["haber"]);
              totales["N1SaldoDeudor"] += Convert.ToDecimal(curRow["saldodeudor"]);
              totales["N1SaldoAcreedor"] += Convert.ToDecimal(curRow["saldoacreedor"]);
              if (lAcumulado == true)
              {
                totales["N1DebeAcu"] += Convert.ToDecimal(curRow["debeacu"]);
                totales["N1HaberAcu"] += Convert.ToDecimal(curRow["haberacu"]);
                totales["N1SaldoDeudorAcu"] += Convert.ToDecimal(curRow["saldodeudoracu"]);
                totales["N1SaldoAcreedorAcu"] += Convert.ToDecimal(curRow["saldoacreedoracu"]);
              }
            }

            // Runs for every row after the first except those that start a new plan.
            if (iRow > 0)
            {
              cleanDuplicates(ref ldr, ref lastRow, ref curRow, camposBuscar, colPadreHijo);
            }
          }

          lastRow.ItemArray = curRow.ItemArray.Clone() as object[];
        }

        // Closes the last level-1 run and then the plan, appending both at the end of the table.
        TotalizaNA1T2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales);
        TotalizaPlanT2(ref ldtResult, ref lastRow, ref curRow, ref iRow, ref totales, "N1");
      }
    }
    /// <summary>
    /// Prints the level-1 total above the current row and advances the index. It then folds level 1
    /// into the plan sums and reseeds level 1 from the current row; with no level 2 in this layout,
    /// level 1 is not zeroed. Example: N1Debe 14 and a current debe of 6 insert a row showing 14,
    /// add 14 to PlanDebe and leave N1Debe at 6.
    /// </summary>
    private void TotalizaNA1T2(ref DataTable ldtResult, ref DataRow lastRow, ref DataRow curRow, ref int iRow, ref Dictionary<string, decimal> totales)
    {
      decimal saldo = 0;
      decimal saldo1 = 0;

      DataRow insertRow = ldtResult.NewRow();
      insertRow["bold"] = true;
      insertRow["codigona1nombrena1"] = "Total " + lastRow["codigona1"].ToString();
      insertRow["debe"] = totales["N1Debe"];
      insertRow["haber"] = totales["N1Haber"];
      saldo = totales["N1SaldoDeudor"];
      saldo1 = totales["N1SaldoAcreedor"];
      insertRow["saldodeudor"] = saldo;
      insertRow["saldoacreedor"] = saldo1;

      if (lAcumulado == true)
      {
        insertRow["debeacu"] = totales["N1DebeAcu"];
        insertRow["haberacu"] = totales["N1HaberAcu"];
        saldo = totales["N1SaldoDeudorAcu"];
        saldo1 = totales["N1SaldoAcreedorAcu"];
        insertRow["saldodeudoracu"] = saldo;
        insertRow["saldoacreedoracu"] = saldo1;
      }
      ldtResult.Rows.InsertAt(insertRow, iRow);
      iRow = iRow + 1;

      totales["PlanDebe"] += totales["N1Debe"];
      totales["PlanHaber"] += totales["N1Haber"];
      totales["PlanSaldoDeudor"] += totales["N1SaldoDeudor"];
      totales["PlanSaldoAcreedor"] += totales["N1SaldoAcreedor"];

      if (lAcumulado == true)
      {
        totales["PlanDebeAcu"] += totales["N1DebeAcu"];
        totales["PlanHaberAcu"] += totales["N1HaberAcu"];
        totales["PlanSaldoDeudorAcu"] += totales["N1SaldoDeudorAcu"];
        totales["PlanSaldoAcreedorAcu"] += totales["N1SaldoAcreedorAcu"];
      }

      totales["N1Debe"] = Convert.ToDecimal(curRow["debe"]);
      totales["N1Haber"] = Convert.ToDecimal(curRow["haber"]);
      totales["N1SaldoDeudor"] = Convert.ToDecimal(curRow["saldodeudor"]);
      totales["N1SaldoAcreedor"] = Convert.ToDecimal(curRow["saldoacreedor"]);
      if (lAcumulado == true)
      {
        totales["N1DebeAcu"] = Convert.ToDecimal(curRow["debeacu"]);
        totales["N1HaberAcu"] = Convert.ToDecimal(curRow["haberacu"]);
        totales["N1SaldoDeudorAcu"] = Convert.ToDecimal(curRow["saldodeudoracu"]);
        totales["N1SaldoAcreedorAcu"] = Convert.ToDecimal(curRow["saldoacreedoracu"]);
      }
    }
  }
}
