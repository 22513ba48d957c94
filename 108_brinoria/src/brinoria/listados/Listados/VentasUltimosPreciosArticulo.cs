/*
 * Fetches client sales detail for the previous and current exercise, drops the article columns,
 * and returns the rows newest first.
 */
using brinoria.db;
using brinoria.global;
using System;
using System.Data;

namespace brinoria.listados.Listados
{
    public class VentasUltimosPreciosArticulo : VentasClientesDetalle
    {
        public override DataTable _DataTable()
        {
            string previousYear = string.Empty;

            previousYear = DB.SQLValor("ejercici", "[any]", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), "anterior", "COMUNES").ToString().Trim();

            // If no previous year is found, _Ejercicios is left as it was.
            if (previousYear != string.Empty)
            {
                _Ejercicios = new string[]
                {
                    previousYear,
                    DB.Ejercicio_EW
                };
            }

            DataTable detailTable = base._DataTable();

            detailTable.Columns.Remove("articulo");
            detailTable.Columns.Remove("definicion");

            DataView view = detailTable.DefaultView;
            // Ties on date fall back to letra, then documento, all descending; ToTable returns a
            // new table in this order.
            view.Sort = "fecha desc, letra desc, documento desc";
            return view.ToTable();
        }
    }
}
