using brinoria.db;

namespace brinoria.lote.Clases
{
	/// <summary>
	/// Lote de traspaso de propuestas de compra a pedidos
	/// </summary>
	public partial class LoteTraspasoPropuCompra : LoteTraspaso
	{
		/// <summary>
		/// Borra los lotes de un pedido de compra
		/// </summary>
		/// <param name="toDetCodigo">Lote a eliminar</param>
		protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string sSQL = string.Empty;

            // Deletes every LTPEDCO row matching all eight keys; batch and location come from the
            // detail, while company, number, series, line, size and colour come from the order
            // line. Rows differing in any key, such as another colour, are kept.
            sSQL = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") + "   WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) +
                                " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " AND LETRA = " + DB.SQLString(_oDocLin._Letra) +
                                " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) +
                                " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " AND TALLA = " + DB.SQLString(_oDocLin._Talla) +
                                " AND COLOR = " + DB.SQLString(_oDocLin._Color);

            // If no row matches, nothing is removed.
            DB.SQLExec(sSQL);
        }
	}
}
