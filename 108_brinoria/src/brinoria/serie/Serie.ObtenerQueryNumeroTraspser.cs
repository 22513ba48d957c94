/*
 * Builds the text of a parenthesized SQL subquery that gives the next TRASPSER sequence number for
 * the current document line.
 */
using System.Windows.Forms;
//para usar ficheros
using brinoria.interficies;
using System.Xml.Schema;
//para usar Lotes
using System.Data.OleDb;
using System.Data.Common;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.Hosting;
using System.Linq.Expressions;
using log4net.Repository.Hierarchy;
using log4net;


using static brinoria.db.DB;
using System.Web.Script.Serialization;

namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante, IArticulosExtendidos, IOperacionesExtendidas
    {
        #region Obtener datos precio
        /// <summary>
        /// The result includes its own parentheses and a trailing space so it can be concatenated
        /// into a larger SQL statement.
        /// </summary>
        private string ObtenerQuery_Numero_Traspser()
        {
            // When no rows match, MAX is NULL and COALESCE yields 1; a maximum of 7 gives 8, which
            // STR right-aligns to five characters as "    8".
            return "(SELECT STR(COALESCE(MAX(TRASPSERNUM.NUMERO) + 1,1),5) AS NUMERO " + "FROM " + brinoria.db.DB.SQLDatabase("GESTION", "TRASPSER") + " TRASPSERNUM " + "WHERE TRASPSERNUM.EMPRESA = "
                + brinoria.db.DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND TRASPSERNUM.ALBARAN  = " + brinoria.db.DB.SQLString(_oDocLin._Numero.ToString().Trim().PadLeft(10)) + " AND TRASPSERNUM.LINEA   = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + ") ";
        }
        #endregion
    }
}
