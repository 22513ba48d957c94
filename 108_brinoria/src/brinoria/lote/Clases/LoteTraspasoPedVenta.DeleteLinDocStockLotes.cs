/*
 * Deletes the rows in LOTES' LTPEDVE table that tie the current document line to one lot and
 * location.
 */
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedVenta : LoteTraspaso
    {
        /// <summary>
        /// Line keys come from _oDocLin; only the lot code and location come from the argument.
        /// </summary>
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string LSql = string.Empty;
            // All eight conditions must match, so rows for other sizes or colours remain.
            LSql = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE")
                 + "   WHERE EMPRESA = "  + DB.SQLString(_oDocLin._Empresa) + " "
                 + " AND NUMERO = "   + DB.SQLString(_oDocLin._Numero) + " "
                 + " AND LETRA = "    + DB.SQLString(_oDocLin._Letra) + " "
                 + " AND LINIA = "    + DB.SQLString(_oDocLin._LineaReal) + " "
                 + " AND LOTE = "     + DB.SQLString(toDetCodigo._Codigo) + " "
                 + " AND UBICA = "    + DB.SQLString(toDetCodigo._Ubicacion) + " "
                 + " AND TALLA = "    + DB.SQLString(_oDocLin._Talla) + " "
                 + " AND COLOR = "    + DB.SQLString(_oDocLin._Color) + " ";

            // The affected row count is not read, so a call that matches nothing raises no error
            // here.
            DB.SQLExec(LSql);
        }
    }
}
