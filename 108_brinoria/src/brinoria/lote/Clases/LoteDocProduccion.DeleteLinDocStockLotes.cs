/*
 * Deletes LTDPROD rows matching a document line and one lot detail, first saving their CREATED
 * value in _dOldCreated; one filter serves both the read and the delete.
 */
using System;
using brinoria.db;

namespace brinoria.lote.Clases
{
	public partial class LoteDocProduccion : Lote, brinoria.interficies.IFabricacionExtendidas
	{
		protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			// The line is matched by its absolute value, so a negative _LineaReal such as -3 is
			// matched as 3.
			int num = (int)((_oDocLin._LineaReal < 0) ? (_oDocLin._LineaReal * -1) : _oDocLin._LineaReal);
			string filter = " AND PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " ";
			filter = filter + " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " ";
			filter = filter + " AND LINIA = " + DB.SQLString(num) + " ";
			filter = filter + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " ";
			filter = filter + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " ";
			filter = filter + " AND TALLA = " + DB.SQLString(toDetCodigo._Talla) + " ";
			filter = filter + " AND COLOR = " + DB.SQLString(toDetCodigo._Color) + " ";
			// CREATED is read before the delete, since the row is gone afterwards.
			_dOldCreated = Convert.ToDateTime(DB.SQLValor("LTDPROD", "1=1 " + filter + " AND '' ", "", "CREATED", "LOTES"));
			// The delete uses the same conditions as the read.
			filter = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTDPROD") + " WHERE 1=1 " + filter;
			DB.SQLExec(filter);
		}
	}
}
