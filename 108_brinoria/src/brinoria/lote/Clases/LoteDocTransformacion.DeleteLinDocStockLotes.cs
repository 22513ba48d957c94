/*
 * Deletes the LTDTRAN lot rows in the LOTES database that match one transformation document line
 * and lot detail, first saving their CREATED value in _dOldCreated.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Runtime.CompilerServices;


namespace brinoria.lote.Clases
{
	public partial class LoteDocTransformacion : Lote, IFabricacionExtendidas
	{

		protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			// A negative line number is turned positive, so -4 becomes 4 and matches the stored
			// LINIA.
			int lineaReal = this._oDocLin._LineaReal < 0 ? this._oDocLin._LineaReal * -1 : this._oDocLin._LineaReal;
			string text = " AND PERIODO = " + DB.SQLString(this._cPeriodo, 0, ' ', false) + "  AND EMPRESA = " + DB.SQLString(this._oDocLin._Empresa) + " " + " AND NUMERO = " + DB.SQLString(this._oDocLin._Numero) + " " + " AND LINIA = " + DB.SQLString(lineaReal, 0, ' ', false) + " " + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo, 0, ' ', false) + " " + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion, 0, ' ', false) + " " + " AND TALLA = " + DB.SQLString(toDetCodigo._Talla, 0, ' ', false) + " " + " AND COLOR = " + DB.SQLString(toDetCodigo._Color, 0, ' ', false) + " ";
			// CREATED is read before the delete, while the row still exists.
			this._dOldCreated = new DateTime?(Convert.ToDateTime(RuntimeHelpers.GetObjectValue(DB.SQLValor("LTDTRAN", "1=1 " + text + " AND '' ", "", "CREATED", "LOTES"))));
			// WHERE 1=1 lets the shared filter, whose conditions each start with AND, be appended
			// as is.
			text = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTDTRAN") + " WHERE 1=1 " + text;
			DB.SQLExec(text);
		}
	}
}
