/*
 * Removes one lot-detail row from the LTPEDCO table in the LOTES database for the current document
 * line, as this class's version of the base LoteTraspaso hook.
 */
using brinoria.db;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedCompra : LoteTraspaso
    {
        // Portamos las lineas de lote de pedidos de venta a compra
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string sCadena = string.Empty;

            // The row is matched on company, number, letter, real line, size and colour of
            // _oDocLin, plus the given detail's lot code and location.
            sCadena = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                      "   WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
                      "     AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " +
                      "     AND LETRA = " + DB.SQLString(_oDocLin._Letra) + " " +
                      "     AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " " +
                      "     AND LOTE = " + DB.SQLString(toDetCodigo._Codigo, 0, ' ', false) + " " +
                      "     AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion, 0, ' ', false) + " " +
                      "     AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " " +
                      "     AND COLOR = " + DB.SQLString(_oDocLin._Color) + " ";

            // If no row matches, the DELETE simply removes nothing.
            DB.SQLExec(sCadena);
        }
    }
}
