/*
 * Deletes the rows in LOTES' LTPEDCO table that tie the current document line to one lot and
 * location, by building and running a single DELETE statement.
 */
using brinoria.db;

namespace brinoria.lote.Clases
{
	public partial class LoteTraspasoDepCompra : LoteTraspaso
	{
		protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			string sSql = string.Empty;
			// Lot and location come from the detail argument and every other key value comes from
			// _oDocLin, so that line must be set before this runs.
			sSql = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") + "   WHERE EMPRESA = " + DB.SQLString(this._oDocLin._Empresa) + " " + " AND NUMERO = " + DB.SQLString(this._oDocLin._Numero) + " " + " AND LETRA = " + DB.SQLString(this._oDocLin._Letra) + " " + " AND LINIA = " + DB.SQLString(this._oDocLin._LineaReal) + " " + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo, 0, ' ', false) + " " + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion, 0, ' ', false) + " " + " AND TALLA = " + DB.SQLString(this._oDocLin._Talla) + " " + " AND COLOR = " + DB.SQLString(this._oDocLin._Color) + " ";
			DB.SQLExec(sSql);
		}
	}
}
