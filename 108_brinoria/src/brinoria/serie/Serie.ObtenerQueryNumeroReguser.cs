/*
 * Builds a parenthesized SQL subquery that yields the next REGUSER number for the current document
 * line, for embedding in a larger statement.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Funciones de operaciones

        private string ObtenerQuery_Numero_Reguser()
        {
            string query = string.Empty;

            // Takes the highest NUMERO among rows matching the line's company, document number,
            // article and real line, adds one, or uses 1 when none match; STR pads to five
            // characters, so a maximum of 41 gives "   42".
            query = "(SELECT STR(COALESCE(MAX(REGUSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + DB.SQLDatabase("GESTION", "REGUSER") + " REGUSERNUM WHERE REGUSERNUM.EMPRESA = " + DB.SQLString(((dynamic)_oDocLin)._Empresa) + " AND REGUSERNUM.ALBARAN  = " + DB.SQLString(((dynamic)_oDocLin)._Numero) + " AND REGUSERNUM.ARTICULO  = " + DB.SQLString(((dynamic)_oDocLin)._Articulo) + " AND REGUSERNUM.LINEA   = " + DB.SQLString(((dynamic)_oDocLin)._LineaReal) + ") ";

            return query;
        }
        #endregion
    }
}
