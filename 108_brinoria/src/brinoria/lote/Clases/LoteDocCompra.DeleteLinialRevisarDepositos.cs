/*
 * Reverses the lot deposits tied to a purchase document line when that line is deleted, but only
 * for documents of type 3. The method reads the line's lot records, then for each one deletes its
 * untransferred deposit entries. It then resets the deposit entries that share the record's ASI
 * value, adding back the deleted units and weight.
 */
using brinoria.db;
using brinoria.interficies;
using System.Data;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
    {
        private void _Delete_Linial_Revisar_Depositos(dynamic toDocumentoLinea)
        {
            // table holds the line's lot records and taula holds the deposits found for the
            // current record.
            DataTable table = new DataTable();
            DataTable taula = new DataTable();
            string filtroTraspas = string.Empty;
            // Any other document type leaves the database untouched.
            if (toDocumentoLinea._Doc == 3)
            {
                // The line is matched by its real line number, while the deposits below are
                // matched by _Doc_Num and _Doc_Lin.
                string consultaLineas = "SELECT * FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " + " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + " " + " AND PROVEEDOR = " + DB.SQLString(toDocumentoLinea._Proveedor) + " " + " AND LINIA = " + DB.SQLString(toDocumentoLinea._LineaReal);
                DB.SQLExec(consultaLineas, ref table, 0);

                foreach (DataRow row in table.Rows)
                {
                    string consultaDepositos = "SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " + " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Doc_Num) + " " + " AND LINIA = " + DB.SQLString(toDocumentoLinea._Doc_Lin) + " " + " AND LOTE = " + DB.SQLString(row["lote"]) + " " + " AND UBICA = " + DB.SQLString(row["ubica"]) + " " + " AND TALLA = " + DB.SQLString(row["talla"]) + " " + " AND COLOR = " + DB.SQLString(row["color"]) + " " + " AND TRASPAS = " + DB.SQLString(0);
                    DB.SQLExec(consultaDepositos, ref taula, 0);
                    if (taula != null && taula.Rows.Count > 0)
                    {
                        // The totals restart for each lot record, so each UPDATE carries only that
                        // record's deposits.
                        decimal sumaUnidades = 0, sumaPeso = 0;
                        foreach (DataRow dr in taula.Rows)
                        {
                            // Starts with a comma because it is appended after "TFECHA = null" in
                            // the UPDATE below. The amounts are the totals over all rows of taula.
                            sumaUnidades += dr.Field<decimal>("unidades");
                            sumaPeso += dr.Field<decimal>("peso");
                            // filtroTraspas is rebuilt from the running totals on each pass, so it
                            // ends with the full sums. For example, deposits of 5 and 3 units give
                            // "UNIDADES = UNIDADES + 8".
                            filtroTraspas = ", UNIDADES = UNIDADES + " + DB.SQLString(sumaUnidades);
                            filtroTraspas += ", PESO = PESO + " + DB.SQLString(sumaPeso);
                            string borrado = " DELETE FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " + " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Doc_Num) + " " + " AND LINIA = " + DB.SQLString(toDocumentoLinea._Doc_Lin) + " " + " AND LOTE = " + DB.SQLString(dr["lote"]) + " " + " AND UBICA = " + DB.SQLString(dr["ubica"]) + " " + " AND TALLA = " + DB.SQLString(dr["talla"]) + " " + " AND COLOR = " + DB.SQLString(dr["color"]) + " " + " AND TRASPAS = " + DB.SQLString(0);
                            DB.SQLExec(borrado);
                        }
                    }
                    // Runs for every lot record, even when no deposits matched. The entries are
                    // chosen only by the record's ASI value, with no period or company filter.
                    // When deposits were found, filtroTraspas adds their units and weight back.
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDEPCO") + " SET ASI = '', TRASPAS = 0, TFECHA = null " + filtroTraspas + " WHERE ASI = " + DB.SQLString(row["asi"]) + " ");
                    // Clearing the text stops the next lot record from reusing these totals when
                    // it has no deposits.
                    filtroTraspas = string.Empty;
                }

            }
        }
    }
}
