/*
 * Loads stock rows for a new assignment by querying the LTDEPVE table in the LOTES database when
 * the restrictions are a four-entry string dictionary, and falls back to the base lookup
 * otherwise. Results land in _oDataTable.
 */
using System.Collections.Generic;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
    {
        #region Protected Metodos

        protected override void _Nueva_Asignacion_Buscar_Stock()
        {
            // Only a string dictionary with exactly four entries takes this path. Any other type
            // or count, including null, goes to the base implementation.
            if (_oRestricciones is IDictionary<string, string> && ((IDictionary<string, string>)_oRestricciones).Count == 4)
            {
                string query = string.Empty;

                // Every row gets extra columns set to zero, blanks or false, and rows are filtered
                // to the current period.
                query = "SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0);


                // Known keys add equality filters, and unrecognized keys are ignored. For example,
                // Empresa, Numero, Letra and Otro yield only three filters.
                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Empresa"))
                {
                    query = query + " AND EMPRESA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Empresa"], 0);
                }

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Numero"))
                {
                    query = query + " AND NUMERO = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Numero"], 0);
                }

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Letra"))
                {
                    query = query + " AND LETRA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Letra"], 0);
                }

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Linia"))
                {
                    query = query + " AND LINIA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Linia"], 0);
                }

                // Always limits rows to TRASPAS equal to zero.
                query = query + " AND TRASPAS   = " + DB.SQLString(0, 0);

                DB.SQLExec(query, ref _oDataTable);
            }
            else
            {
                base._Nueva_Asignacion_Buscar_Stock();
            }
        }

        #endregion
    }
}
