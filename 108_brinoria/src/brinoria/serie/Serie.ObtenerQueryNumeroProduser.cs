/*
 * Builds the text of a SQL subquery that gives the next sequence number for PRODUSER rows tied to
 * the current document line in _oDocLin, which must be set before the call.
 */
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.serie
{
    public partial class Serie : ewbase.ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Métodos Privados
        #region ObtenerQuery_Numero_Produser
        /// <summary>
        /// The result is wrapped in parentheses with a trailing space, so it can be embedded as a
        /// scalar expression.
        /// </summary>
        private string ObtenerQuery_Numero_Produser()
        {
            string strQuery_Numero_Produser = string.Empty;

            // With no matching rows, COALESCE yields 1; otherwise MAX+1, right-aligned to width 5
            // (max 7 gives "    8"). The albaran number is left-padded to 10 characters, and a
            // negative line such as -3 is matched as 3.
            strQuery_Numero_Produser = "(SELECT " +
                                        "STR(COALESCE(MAX(PRODUSERNUM.NUMERO) + 1,1),5) AS NUMERO " +
                                        "FROM " + DB.SQLDatabase("GESTION", "PRODUSER") + " PRODUSERNUM " +
                                        "WHERE " +
                                        "PRODUSERNUM.EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
                                        "AND PRODUSERNUM.ALBARAN  = " + DB.SQLString(_oDocLin._Numero.ToString().PadLeft(10)) + " " +
                                        "AND PRODUSERNUM.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " " +
                                        "AND PRODUSERNUM.LINEA   = " + DB.SQLString((int)(_oDocLin._LineaReal < 0 ? _oDocLin._LineaReal * -1 : _oDocLin._LineaReal)) +
                                        ") ";

            return strQuery_Numero_Produser;
        }
        #endregion
        #endregion
    }
}
