/*
 * Deletes the stored lot rows for one lot and location of the current document line from the LOTES
 * database's LTPEDVE table.
 */
using brinoria.db;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPresuVenta : LoteTraspaso
    {
    #region Overrides
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string sQuery = string.Empty;

            // A row matches only if company, number, letter, real line, size and colour equal the
            // current line's values, and lot and location equal the given detail's values.
            sQuery = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") +
            "   WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
                " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " +
                " AND LETRA = " + DB.SQLString(_oDocLin._Letra) + " " +
                " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " " +
                " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " +
                " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " +
                " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " " +
                " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " ";
            // Runs the delete immediately, with no return value checked.
            DB.SQLExec(sQuery);
        }
    #endregion

    }
}
