/*
 * Builds an SQL subquery that returns the next free COMSER number for the current document line,
 * filtered by its company, number, supplier and line.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        private string ObtenerQuery_Numero_Comser()
        {
            // COALESCE gives 1 when no rows match; otherwise MAX+1 is formatted by STR to five
            // right-aligned characters, so a maximum of 7 yields "    8". The number is
            // left-padded to ten characters before comparison.
            return " (SELECT STR(COALESCE(MAX(COMSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + brinoria.db.DB.SQLDatabase("GESTION", "COMSER") + " COMSERNUM WHERE COMSERNUM.EMPRESA = " + brinoria.db.DB.SQLString(this._oDocLin._Empresa) + " AND COMSERNUM.ALBARAN  = " + brinoria.db.DB.SQLString(this._oDocLin._Numero.PadLeft(10)) + " AND COMSERNUM.PROVEEDOR   = " + brinoria.db.DB.SQLString(this._oDocLin._Proveedor) + " AND COMSERNUM.LINEA   = " + brinoria.db.DB.SQLString(this._oDocLin._LineaReal) + ") ";
        }
    }
}
