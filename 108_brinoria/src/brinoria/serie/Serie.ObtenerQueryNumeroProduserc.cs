/*
 * Builds SQL subquery text that yields the next NUMERO for a PRODUSERC row, scoped to the current
 * document line's company, albaran, article and line.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.serie
{
    #region class Serie
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Atributos
        private string ObtenerQuery_Numero_Produserc()
        {
            string sQuery = string.Empty;

            // With no matching rows MAX gives NULL, so COALESCE yields 1; otherwise a maximum of 7
            // gives 8, which STR renders as a five-character, space-padded string.
            return "(SELECT STR(COALESCE(MAX(PRODUSERCNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + DB.SQLDatabase("GESTION", "PRODUSERC") + " PRODUSERCNUM " +
                    "WHERE PRODUSERCNUM.EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + 
                    " AND PRODUSERCNUM.ALBARAN  = " + DB.SQLString(_oDocLin._Numero) +
                    " AND PRODUSERCNUM.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) +
                    " AND PRODUSERCNUM.LINEA   = " + DB.SQLString(_oDocLin._LineaReal) + ") ";
        }
        #endregion Atributos
    }
    #endregion class Serie
}
