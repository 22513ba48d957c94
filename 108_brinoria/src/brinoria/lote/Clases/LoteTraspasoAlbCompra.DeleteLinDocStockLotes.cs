/*
 * Deletes the stored lot row in LTALBCO of LOTES for one lot and location of the current document
 * line, as this class's version of the base deletion step.
 */
using brinoria.db;
using Microsoft.VisualBasic;
using System.Windows.Forms.DataVisualization.Charting;
using CallaBex.Controls;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase para el objeto Traspaso en extremadura
    /// </summary>
    public partial class LoteTraspasoAlbCompra : LoteTraspaso
	{
        /// <summary>
        /// Finds the row by the company, number, letter, real line number, size and colour of
        /// _oDocLin, plus the lot code and location of toDetCodigo. If no row matches, the DELETE
        /// removes nothing.
        /// </summary>
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string strSQLString = string.Empty;
            // Each value goes through DB.SQLString before it is joined in, and the spaces around
            // each piece keep the AND clauses apart.
            strSQLString = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + "   WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
                                                                                                         " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " +
                                                                                                         " AND LETRA = " + DB.SQLString(_oDocLin._Letra) + " " +
                                                                                                         " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " " +
                                                                                                         " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " +
                                                                                                         " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " +
                                                                                                         " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " " +
                                                                                                         " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " ";
            // Runs the statement at once; this method never checks how many rows were removed.
            DB.SQLExec(strSQLString);
        }

    }
}
