/*
 * Checks whether a promissory note for an account appears in the common forecast tables but not in
 * the current company's management tables. The management table is queried first, and any hit
 * returns false at once. Otherwise the matching forecast table is queried, and the result is
 * whether it returned any row. The tlCobro flag picks the tables: client-keyed receivable tables
 * when true, bank-keyed payable tables when false.
 */
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using System.Data;
using Microsoft.VisualBasic;
namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {
        #region FUNCIONES_SERIE_PAGARES
        public static bool _PagareExistenteEnOtroEjercicio(string tcCuenta, string tcPagare, bool tlCobro)
        {
            DataTable ltPagares = new DataTable();

            // A blank or whitespace-only account or note number returns false without running any
            // query.
            if (string.IsNullOrWhiteSpace(tcCuenta) || string.IsNullOrWhiteSpace(tcPagare))
            {
                return false;
            }

            if (tlCobro)
            {
                DB.SQLExec("select cliente, pagare from " + DB.SQLDatabase("gestion", "pagare_c")
                    + " where empresa=" + DB.SQLString(EW_GLOBAL._Empresa._Codigo) 
                    + " and " + "cliente=" + DB.SQLString(tcCuenta, 0, ' ', false)
                    + "and " + "pagare=" + DB.SQLString(tcPagare, 0, ' ', false), ref ltPagares); 
            }
            else
            {
                DB.SQLExec("select banco, pagare from " + DB.SQLDatabase("gestion", "pagare_p")
                    + " where empresa=" + DB.SQLString(EW_GLOBAL._Empresa._Codigo) 
                    + " and " + "banco=" + DB.SQLString(tcCuenta, 0, ' ', false)
                    + "and " + "pagare=" + DB.SQLString(tcPagare, 0, ' ', false), ref ltPagares);
            }

            // A match here ends the check with false, so the forecast query never runs.
            if (ltPagares.Rows.Count > 0)
            {
                return false;
            }

            if (tlCobro)
            {
                // ltPagares is reused, so only this second query's rows decide the result.
                DB.SQLExec("select cliente, pagare from " + DB.SQLDatabase("comunes", "previ_cl")
                    + " where empresa=" + DB.SQLString(EW_GLOBAL._Empresa._Codigo) 
                    + " and " + "cliente=" + DB.SQLString(tcCuenta, 0, ' ', false)
                    + " and " + "pagare=" + DB.SQLString(tcPagare, 0, ' ', false), ref ltPagares); 
            }
            else
            {
                // Payable forecasts keep the note number in num_pag rather than pagare.
                DB.SQLExec("select banco, num_pag from " + DB.SQLDatabase("comunes", "previs")
                    + " where empresa=" + DB.SQLString(EW_GLOBAL._Empresa._Codigo) 
                    + " and " + "banco=" + DB.SQLString(tcCuenta, 0, ' ', false)
                    + " and " + "num_pag=" + DB.SQLString(tcPagare, 0, ' ', false), ref ltPagares); 
            }

            // The result is true only when the management query found nothing and the forecast
            // query found at least one row.
            return ltPagares.Rows.Count > 0;
        }
        #endregion FUNCIONES_SERIE_PAGARES
    }
}
