/*
 * Builds a SQL subquery text giving the next number for TRANSER rows that match the current
 * document line's company, document number, article and line.
 */
using brinoria.db;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.ewbase;
using System.Net.Mail;
using Microsoft.VisualBasic;
using brinoria;

namespace brinoria.serie
{
	public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        private string ObtenerQuery_Numero_Transer()
        {
            string Query = string.Empty;

            int LineaActual = 0;
            if (_oDocLin._LineaReal < 0)
                LineaActual = _oDocLin._LineaReal * -1;
            else
                LineaActual = _oDocLin._LineaReal;

            // COALESCE gives 1 when no row matches; STR right-pads to five characters, so 7
            // becomes "    7".
            Query = "(SELECT STR(COALESCE(MAX(TRANSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + DB.SQLDatabase("GESTION", "TRANSER") + " TRANSERNUM";
            Query += " WHERE TRANSERNUM.EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " AND TRANSERNUM.ALBARAN  = " + DB.SQLString(_oDocLin._Numero);
            Query += " AND TRANSERNUM.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " AND TRANSERNUM.LINEA   = " + DB.SQLString(LineaActual) + ") ";

            return Query;
        }

    }
}
