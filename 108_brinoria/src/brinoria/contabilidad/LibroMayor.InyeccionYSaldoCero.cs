/*
 * Replaces one group of ledger rows with bold analytic-plan total rows built from a second table,
 * then puts a copy of one of the removed rows back after them. The insertion path depends on the
 * `_tipoAgrupacion` and `incluirAcumulados` fields: with plan grouping and accumulated totals on,
 * carried-over amounts from the remaining ledger rows are added to each total. Two further helpers
 * post-process the "saldo" column, one for plan ordering and one for account ordering, by blanking
 * it or forcing it to zero on selected rows.
 */
#pragma warning disable 1591
namespace brinoria.contabilidad
{
    using Microsoft.VisualBasic;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Linq;
    using System.Collections.Generic;
    using brinoria.listados.Clases;
    using brinoria.db;
    public partial class LibroMayor : brinoria.listados.Clases.Listados
    {

        /// <summary>
        /// Both tables are passed by ref and the ledger table is changed in place: rows are
        /// removed, accepted and inserted, so row indexes shift during the method.
        /// </summary>
        private void TratamientoInyectarSecundaria(ref DataTable ldtLibroMayor, ref DataTable ldtAnalitica)
        {
            // If either table is empty, the ledger is left untouched.
            if (ldtAnalitica.Rows.Count > 0 && ldtLibroMayor.Rows.Count > 0)
            {
                // The last row's GroupSageReports2 value serves as both a row index and a group
                // key, so it must be a valid index into the table.
                int num = Convert.ToInt32(ldtLibroMayor.Rows[ldtLibroMayor.Rows.Count - 1]["GroupSageReports2"]);
                DataRow item = ldtLibroMayor.Rows[num];
                decimal num1 = new decimal(0);
                decimal num2 = new decimal(0);
                decimal num3 = new decimal(0);
                decimal num4 = new decimal(0);
                DataRow dataRow = ldtLibroMayor.NewRow();
                // The cloned values are kept in a detached row because the original row is removed
                // from the table next.
                dataRow.ItemArray = (object[])item.ItemArray.Clone();
                // Every row sharing that row's group value is removed, and that includes the row
                // itself.
                DataRow[] dataRowArray = ldtLibroMayor.Select(string.Concat("GroupSageReports2 = ", DB.SQLString(item["GroupSageReports2"], brinoria.db.DB.SQLStringType.IfNullIsEmpty, ' ', false)));
                for (int i = 0; i < dataRowArray.Length; i++)
                {
                    ldtLibroMayor.Rows.Remove(dataRowArray[i]);
                }
                // AcceptChanges commits the removals, so the deleted rows are gone for good before
                // the table is filtered and inserted into.
                ldtLibroMayor.AcceptChanges();
                // Only rows with a non-blank codplan feed the carried-over totals computed below.
                List<DataRow> list = ldtLibroMayor.AsEnumerable().Cast<DataRow>().Where<DataRow>((r) => !string.IsNullOrWhiteSpace(r.Field<string>("codplan"))).ToList<DataRow>();
                DataTable dataTable = new DataTable();
                foreach (DataRow row in ldtAnalitica.Rows)
                {
                    DataRow dataRow1 = ldtLibroMayor.NewRow();
                    dataRow1["GroupSageReports2"] = num;
                    // Carried-over amounts are looked up only when grouping by plan with
                    // accumulated totals on, and the analytic row has a plan code.
                    if (this._tipoAgrupacion == LibroMayor.TipoAgrupacion.Plan && this.incluirAcumulados && !string.IsNullOrEmpty(row["codplan"].ToString()))
                    {
                        // Groups the remaining rows by plan and accumulable flag, takes the
                        // maximum of each amount, then keeps only the group for this plan that is
                        // flagged accumulable.
                        dataTable = (from gcs in list.AsEnumerable().GroupBy((c) => new
                        {
                            codplan = c.Field<string>("codplan"),
                            acumulable_analitica = c.Field<bool>("acumulable_analitica")
                        })
                                     select new
                                     {
                                         codplan = gcs.Key.codplan,
                                         acumulable_analitica = gcs.Key.acumulable_analitica,
                                         debena1 = gcs.Max((DataRow x) => x.Field<decimal>("debena1")),
                                         haberna1 = gcs.Max((DataRow x) => x.Field<decimal>("haberna1")),
                                         divisa_debena1 = gcs.Max((DataRow x) => x.Field<decimal>("divisa_debena1")),
                                         divisa_haberna1 = gcs.Max((DataRow x) => x.Field<decimal>("divisa_haberna1"))
                                     }).Where(r => r.codplan == row["codplan"].ToString() && r.acumulable_analitica).__CopyToDataTable();
                        // When no group matches, num1 to num4 stay at zero, so no carried-over
                        // amounts are added for this plan.
                        num1 = num2 = num3 = num4 = new decimal(0);
                        if (dataTable.Rows.Count > 0)
                        {
                            num1 = Convert.ToDecimal(dataTable.Rows[0]["debena1"]);
                            num2 = Convert.ToDecimal(dataTable.Rows[0]["haberna1"]);
                            num3 = Convert.ToDecimal(dataTable.Rows[0]["divisa_debena1"]);
                            num4 = Convert.ToDecimal(dataTable.Rows[0]["divisa_haberna1"]);
                        }
                    }
                    if (!string.IsNullOrEmpty(row["codplan"].ToString()))
                    {
                        dataRow1["plananalitico"] = string.Concat("TOTAL ", row["codplan"].ToString().PadRight(5, ' '), " ", row["nomplan"].ToString());
                    }
                    if (!string.IsNullOrEmpty(row["codigona1"].ToString()))
                    {
                        dataRow1["nivelanalitico1"] = string.Concat(row["codigona1"].ToString().PadRight(7, ' '), " ", row["nombrena1"].ToString());
                        dataRow1["codigoanalitico"] = row["codigona1"].ToString().PadRight(7, ' ');
                        dataRow1["nombreanalitico"] = row["nombrena1"].ToString();
                    }
                    if (!string.IsNullOrEmpty(row["codigona2"].ToString()))
                    {
                        dataRow1["nivelanalitico2"] = string.Concat(row["codigona2"].ToString().PadRight(7, ' '), " ", row["nombrena2"].ToString());
                    }
                    // Outside plan grouping with accumulated totals, level-1 amounts are copied as
                    // they are; otherwise the carried-over maxima are added.
                    if (this._tipoAgrupacion != LibroMayor.TipoAgrupacion.Plan || !this.incluirAcumulados)
                    {
                        dataRow1["debena1"] = row["debena1"];
                        dataRow1["haberna1"] = row["haberna1"];
                        dataRow1["divisa_debena1"] = row["divisa_debena1"];
                        dataRow1["divisa_haberna1"] = row["divisa_haberna1"];
                    }
                    else
                    {
                        // For example, debena1 of 100 with a carried-over maximum of 40 gives 140.
                        dataRow1["debena1"] = Convert.ToDecimal(row["debena1"]) + num1;
                        dataRow1["haberna1"] = Convert.ToDecimal(row["haberna1"]) + num2;
                        dataRow1["divisa_debena1"] = Convert.ToDecimal(row["divisa_debena1"]) + num3;
                        dataRow1["divisa_haberna1"] = Convert.ToDecimal(row["divisa_haberna1"]) + num4;
                    }
                    dataRow1["debena2"] = row["debena2"];
                    dataRow1["haberna2"] = row["haberna2"];
                    dataRow1["divisa_debena2"] = row["divisa_debena2"];
                    dataRow1["divisa_haberna2"] = row["divisa_haberna2"];
                    dataRow1["bold"] = true;
                    // Each total goes in at position num, and num then moves up so the totals keep
                    // the order of the analytic table.
                    ldtLibroMayor.Rows.InsertAt(dataRow1, num);
                    num++;
                }
                // The saved copy of the removed row goes in after the last total, and its group
                // value is set to its new index.
                DataRow dataRow2 = ldtLibroMayor.NewRow();
                dataRow2 = dataRow;
                dataRow2["GroupSageReports2"] = num;
                ldtLibroMayor.Rows.InsertAt(dataRow2, num);
            }
        }

        /// <summary>
        /// Blanks saldo on rows that have a positive numero or are flagged bold, such as the totals
        /// inserted above; DBNull values in either column do not match.
        /// </summary>
        private void VaciarSaldoSiCeroOrdenadoPlan(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row["numero"] != DBNull.Value && Convert.ToInt32(row["numero"]) > 0 || row["bold"] != DBNull.Value && Convert.ToBoolean(row["bold"]))
                {
                    row["saldo"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// The two checks run in order, so a row that matches both ends with a saldo of zero rather
        /// than DBNull.
        /// </summary>
        private void VaciarSaldoSiCeroOrdenadoCuenta(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                // Rows with a GroupSageReports3 value but an empty cuenta get no saldo; a DBNull
                // cuenta also counts as empty, since Convert.ToString returns an empty string for
                // it.
                if (row["GroupSageReports3"] != DBNull.Value && Convert.ToString(row["GroupSageReports3"]) != "" && Convert.ToString(row["cuenta"]) == "")
                {
                    row["saldo"] = DBNull.Value;
                }
                // When debe equals haber, saldo is set to zero; rows with DBNull in either column
                // keep whatever value they already had.
                if (row["debe"] != DBNull.Value && row["haber"] != DBNull.Value && Convert.ToDecimal(row["debe"]) == Convert.ToDecimal(row["haber"]))
                {
                    row["saldo"] = 0d;
                }
            }
        }
    }
}
#pragma warning restore 1591
