/*
 * Builds the grand-total row of the analytic-plans extract and supplies small totaling helpers.
 * AlimentarTotalFinal is called per group to seed or add into a running dictionary of debit,
 * credit and balance figures. InsertRowTotalFinal then reads that dictionary's entries by
 * position, writes a bold "TOTAL FINAL" row into the results table and empties the dictionary for
 * the next run. Both branch on _tipoAgrupacion: Plan uses one debe/haber/saldo triple, and every
 * other grouping uses the na1, na2 and CA triples. TrimFieldsDataTable strips trailing spaces from
 * string cells, and the separate Totalizar class keeps per-column running values, subtotals and
 * grand totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class ExtractoPlanesAnaliticos : Listados
    {
        /// <summary>
        /// Only the Plan value is tested by the methods below; every other value, SinAgrupar
        /// included, takes the nine-figure na1/na2/CA path.
        /// </summary>
        enum eTipoAgrupacion
        {
            SinAgrupar,
            Plan,
            NivelAnalitico1,
            NivelAnalitico2,
            CodigoAnalitico,
            // Written from the callers.
            TodosNiveles,
        }
        enum eTipoOrden
        {
            CuentaContable,
            PlanAnalitico,
        }
        enum tipoTotalizacion
        {
            valores,
            subtotales,
            totales,
        }

        /// <summary>
        /// Requires totalFinal to hold at least three entries for Plan grouping or nine otherwise,
        /// in the order AlimentarTotalFinal added them. ElementAt reads by position, not by key, so
        /// the column each value lands in depends on that order.
        /// </summary>
        void InsertRowTotalFinal(ref DataTable ldtResultados, ref int iRow, Dictionary<string, object> totalFinal)
        {
            // iInc keeps the caller's row index as the insertion point while iRow drops by one.
            // The two increments further down leave iRow one past its start: for example, iRow 5
            // inserts at 5 and comes back as 6, just after the new row.
            int iInc = iRow--;
            int i = 0;
            KeyValuePair<string, object> _datarow = totalFinal.ElementAt(i);
            string _Key = _datarow.Key;
            object value = _datarow.Value;
            DataRow rITOTAL_FINAL = ldtResultados.NewRow();
            // The label goes in the plananalitico column. The figures go in debe/haber/saldo for
            // Plan and in the na1, na2 and CA triples for other groupings.
            rITOTAL_FINAL["plananalitico"] = "TOTAL FINAL";
            _datarow = totalFinal.ElementAt(i); object objTot = _datarow.Value;
            if (_tipoAgrupacion == eTipoAgrupacion.Plan)
            {
                rITOTAL_FINAL["debe"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i); objTot = _datarow.Value;
                rITOTAL_FINAL["haber"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i); objTot = _datarow.Value;
                rITOTAL_FINAL["saldo"] = _datarow.Value;
            }
            else
            {
                rITOTAL_FINAL["debena1"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i); objTot = _datarow.Value;
                rITOTAL_FINAL["haberna1"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i); objTot = _datarow.Value;
                rITOTAL_FINAL["saldona1"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i); objTot = _datarow.Value;
                rITOTAL_FINAL["debena2"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i); objTot = _datarow.Value;
                rITOTAL_FINAL["haberna2"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i); objTot = _datarow.Value;
                rITOTAL_FINAL["saldona2"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i);
                rITOTAL_FINAL["debeCA"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i);
                rITOTAL_FINAL["haberCA"] = _datarow.Value; i++;
                _datarow = totalFinal.ElementAt(i);
                rITOTAL_FINAL["saldoCA"] = _datarow.Value;
            }
            rITOTAL_FINAL["bold"] = true;
            // InsertAt places the row at iInc and shifts later rows down; an index beyond the row
            // count appends it. AcceptChanges then commits every pending change in the table, not
            // only this row.
            ldtResultados.Rows.InsertAt(rITOTAL_FINAL, iInc);
            ldtResultados.AcceptChanges();
            iRow++;

            iRow++;
            // Emptying the dictionary makes the next AlimentarTotalFinal call seed fresh keys
            // instead of adding onto this total.
            totalFinal.Clear();
        }

        /// <summary>
        /// Adds one group's totals into the running final total. On the first call it creates the
        /// keys. Later calls add decimals onto them; for non-Plan grouping the na1, na2 and CA
        /// triples are accumulated.
        /// </summary>
        void AlimentarTotalFinal(Dictionary<string, object> totales, Dictionary<string, object> totalFinal)
        {
            // Plan grouping checks and fills only debe, haber and saldo. Convert.ToDecimal turns
            // each boxed value into a decimal; for example, seeding with debe 100 and then adding
            // a group with debe 50 leaves debe at 150.
            if (_tipoAgrupacion == eTipoAgrupacion.Plan)
            {
                if (totalFinal.ContainsKey("debe"))
                {
                    totalFinal["debe"] = Convert.ToDecimal(totalFinal["debe"]) + Convert.ToDecimal(totales["debe"]);
                    totalFinal["haber"] = Convert.ToDecimal(totalFinal["haber"]) + Convert.ToDecimal(totales["haber"]);
                    totalFinal["saldo"] = Convert.ToDecimal(totalFinal["saldo"]) + Convert.ToDecimal(totales["saldo"]);
                }
                else
                {
                    totalFinal.Add("debe", Convert.ToDecimal(totales["debe"]));
                    totalFinal.Add("haber", Convert.ToDecimal(totales["haber"]));
                    totalFinal.Add("saldo", Convert.ToDecimal(totales["saldo"]));
                }
            }
            else
            {
                // The presence of debena1 marks a dictionary that is already seeded for non-Plan
                // grouping, so all nine figures are summed onto it.
                if (totalFinal.ContainsKey("debena1"))
                {
                    totalFinal["debena1"] = Convert.ToDecimal(totalFinal["debena1"]) + Convert.ToDecimal(totales["debena1"]);
                    totalFinal["haberna1"] = Convert.ToDecimal(totalFinal["haberna1"]) + Convert.ToDecimal(totales["haberna1"]);
                    totalFinal["saldona1"] = Convert.ToDecimal(totalFinal["saldona1"]) + Convert.ToDecimal(totales["saldona1"]);
                    totalFinal["debena2"] = Convert.ToDecimal(totalFinal["debena2"]) + Convert.ToDecimal(totales["debena2"]);
                    totalFinal["haberna2"] = Convert.ToDecimal(totalFinal["haberna2"]) + Convert.ToDecimal(totales["haberna2"]);
                    totalFinal["saldona2"] = Convert.ToDecimal(totalFinal["saldona2"]) + Convert.ToDecimal(totales["saldona2"]);
                    totalFinal["debeCA"] = Convert.ToDecimal(totalFinal["debeCA"]) + Convert.ToDecimal(totales["debeCA"]);
                    totalFinal["haberCA"] = Convert.ToDecimal(totalFinal["haberCA"]) + Convert.ToDecimal(totales["haberCA"]);
                    totalFinal["saldoCA"] = Convert.ToDecimal(totalFinal["saldoCA"]) + Convert.ToDecimal(totales["saldoCA"]);
                }
                else
                {
                    if (totalFinal.ContainsKey("debena2"))
                    {
                        totalFinal.Add("debena1", Convert.ToDecimal(totales["debena1"]));
                        totalFinal.Add("haberna1", Convert.ToDecimal(totales["haberna1"]));
                        totalFinal.Add("saldona1", Convert.ToDecimal(totales["saldona1"]));
                        totalFinal.Add("debena2", Convert.ToDecimal(totales["debena2"]));
                        totalFinal.Add("haberna2", Convert.ToDecimal(totales["haberna2"]));
                        totalFinal.Add("saldona2", Convert.ToDecimal(totales["saldona2"]));
                    }
                    else
                    {
                        // For an empty dictionary all nine keys are added here, which lets the
                        // accumulation branch above find every key it reads on later calls.
                        totalFinal.Add("debena1", Convert.ToDecimal(totales["debena1"]));
                        totalFinal.Add("haberna1", Convert.ToDecimal(totales["haberna1"]));
                        totalFinal.Add("saldona1", Convert.ToDecimal(totales["saldona1"]));
                        totalFinal.Add("debena2", Convert.ToDecimal(totales["debena2"]));
                        totalFinal.Add("haberna2", Convert.ToDecimal(totales["haberna2"]));
                        totalFinal.Add("saldona2", Convert.ToDecimal(totales["saldona2"]));

                        // The CA triple is added when the dictionary is first seeded. Later
                        // calls accumulate it.
                        totalFinal.Add("debeCA", Convert.ToDecimal(totales["debeCA"]));
                        totalFinal.Add("haberCA", Convert.ToDecimal(totales["haberCA"]));
                        totalFinal.Add("saldoCA", Convert.ToDecimal(totales["saldoCA"]));
                    }
                }
            }
        }

        /// <summary>
        /// Using LINQ to see which columns are of type string then, for each value that is not DBNull, trims its end and sets the original value to the new trimmed value.
        /// </summary>
        /// <param name="table">datatable to trim each row</param>
        public void TrimFieldsDataTable(DataTable table)
        {
            // String columns are collected once up front, so each row only visits those columns
            // and no column type is checked again per row.
            var stringColumns = table.Columns.Cast<DataColumn>()
                .Where(c => c.DataType == typeof(string))
                .ToArray();
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn col in stringColumns)
                {
                    // DBNull cells are skipped because Field<string> returns null for them and
                    // calling TrimEnd on null would throw. SetField changes the row, so an
                    // Unchanged row becomes Modified.
                    if (row[col] != DBNull.Value)
                        row.SetField(col, row.Field<string>(col).TrimEnd());
                }
            }
        }
    }

    /// <summary>
    /// Totalizar class
    /// </summary>
    /// <example>
    /// #region Variables
    /// protected Totalizar oTot = new Totalizar();
    /// #endregion
    ///
    /// #region Metodos
    /// public void Configurar()
    /// {
    ///    oTot.Add("DEBE");
    ///    oTot.Add("HABER");
    ///    oTot.Add("SALDO");
    /// }
    ///
    /// public void Sumar(DataRow row)
    /// {
    ///    oTot.Sumar(row);
    /// }
    ///
    /// public void SubTotal()
    /// {
    ///    oTot.SubTotal();
    ///    oTot.Reset();
    /// }
    ///
    /// public void Total()
    /// {
    ///    oTot.Total();
    ///    oTot.Reset(Totalizar.TipoReset.totales);
    /// }
    /// #endregion
    /// </example>
    public class Totalizar
    {
        /// <summary>
        /// Almacena los valores de totalización
        /// </summary>
        public Dictionary<string, decimal> valores = new Dictionary<string, decimal>();
        /// <summary>
        /// Almacena los subtotales
        /// </summary>
        public Dictionary<string, decimal> subTotales = new Dictionary<string, decimal>();
        /// <summary>
        /// Almacena los totales generales
        /// </summary>
        public Dictionary<string, decimal> TotalesGenerales = new Dictionary<string, decimal>();

        /// <summary>
        /// Añadir una nueva columna a controlar
        /// </summary>
        /// <param name="item">Nombre de la columna</param>
        public void Add(string item)
        {
            // Each column name gets a zero entry in all three dictionaries. This keeps their key
            // sets identical, so SubTotal, Total and Reset can index one dictionary by the keys of
            // another. Adding the same name twice throws from Dictionary.Add.
            valores.Add(item, 0);
            subTotales.Add(item, 0);
            TotalesGenerales.Add(item, 0);
        }
        /// <summary>
        /// Sumar las columnas coincidentes del DataRow
        /// </summary>
        /// <param name="row">registro que contiene las columnas a sumar</param>
        public void Sumar(DataRow row)
        {
            // Only table columns whose names were registered with Add are summed; the others are
            // ignored. A DBNull cell in a registered column makes Convert.ToDecimal throw.
            foreach (DataColumn item in row.Table.Columns)
            {
                if (valores.ContainsKey(item.ColumnName))
                {
                    valores[item.ColumnName] = valores[item.ColumnName] + Convert.ToDecimal(row[item.ColumnName]);
                }
            }
        }

        /* https://stackoverflow.com/questions/10855601/c-sharp-iterator-modified-notice-how-i-modify-the-iterator-itself-why-is-t */

        public void SubTotal()
        {
            // Iterating a copy lets the loop assign into subTotales without changing the
            // collection it enumerates. valores is added, not moved: a subtotal of 100 plus values
            // of 30 gives 130, and values stay at 30 until Reset, so calling SubTotal twice
            // without Reset counts them twice.
            foreach (KeyValuePair<string, decimal> entry in subTotales.ToDictionary(entry => entry.Key, entry => entry.Value))
            {
                subTotales[entry.Key] = subTotales[entry.Key] + valores[entry.Key];
            }
        }

        /// <summary>
        /// Folds the current subtotals into the grand totals the same way, over a copy. The
        /// subtotals keep their values until a Reset with subtotales or totales.
        /// </summary>
        public void Total()
        {
            foreach (KeyValuePair<string, decimal> entry in TotalesGenerales.ToDictionary(entry => entry.Key, entry => entry.Value))
            {
                TotalesGenerales[entry.Key] = TotalesGenerales[entry.Key] + subTotales[entry.Key];
            }
        }
        /// <summary>
        /// Define las posibles variantes a la hora de realizar reset.
        /// </summary>
        public enum TipoReset { valores, subtotales, totales }
        /// <summary>
        /// Realiza reset sobre las columnas dependiendo del tipo a aplicar
        /// </summary>
        /// <param name="tipo">Tipo del reset a ejecutar, por defecto es valores.</param>
        public void Reset(TipoReset tipo = TipoReset.valores)
        {
            // valores is always zeroed. tipo > 0 (subtotales or totales) also zeroes the
            // subtotals, and only totales zeroes the grand totals, following the enum's declared
            // order 0, 1, 2.
            foreach (KeyValuePair<string, decimal> entry in valores.ToDictionary(entry => entry.Key, entry => entry.Value))
            {
                valores[entry.Key] = decimal.Zero;
                if (tipo > 0)
                    subTotales[entry.Key] = decimal.Zero;
                if (tipo > TipoReset.subtotales)
                    TotalesGenerales[entry.Key] = decimal.Zero;
            }
        }
    }

}
