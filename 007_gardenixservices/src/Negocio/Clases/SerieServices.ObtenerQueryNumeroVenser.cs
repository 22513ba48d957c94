/*
 * Builds the text of a SQL subquery for the next serial number of the current document line,
 * filtered by company, document number, optional letter and line.
 */
using System;
using System.Data.SqlClient;

using brinoria.serie;
using brinoria.db;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
        /// <summary>
        /// Metodo para obtener la query que saca el Numero de serie venser
        /// </summary>
        protected override string ObtenerQuery_Numero_Venser()
        {
            // The letter filter is added only when the line object has a _Letra property whose
            // value is not null.
            bool lbLetra = ((dynamic)_oDocLin).GetType().GetProperty("_Letra") != null && ((dynamic)_oDocLin)._Letra != null;

            // COALESCE yields 1 when no rows match. STR right-aligns the number to five
            // characters, so a maximum of 41 gives "   42".
            return
                " (SELECT STR(COALESCE(MAX(SERSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + DB.SQLDatabase("SERVICES", "SERSER")
                + " SERSERNUM WHERE SERSERNUM.EMPRESA = " + DB.SQLString(((dynamic)_oDocLin)._Empresa) + " AND SERSERNUM.ALBARAN  = " + DB.SQLString(((dynamic)_oDocLin)._Numero)
                + (lbLetra ? " AND SERSERNUM.LETRA   = " + DB.SQLString(((dynamic)_oDocLin)._Letra) : "")
                + " AND SERSERNUM.LINEA   = " + DB.SQLString(Math.Abs(((dynamic)_oDocLin)._LineaReal)) + ") ";
        }
    }
}
