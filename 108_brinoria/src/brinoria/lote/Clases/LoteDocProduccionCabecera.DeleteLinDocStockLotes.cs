/*
 * Removes the LTCPROD rows that match a production document line and one lot detail (lot,
 * location, size, color), keyed by period, company and number. Before deleting, it stores the
 * planned quantity in _Previstas when yield display is enabled, and the row's CREATED value in
 * _dOldCreated.
 */
using System;

namespace brinoria.lote.Clases
{
	public partial class LoteDocProduccionCabecera : Lote, brinoria.interficies.IFabricacionExtendidas
	{
		protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			string text;
			if (_oLotesConfig._Mostrar_Rendimiento)
			{
				System.Data.DataTable dt = new System.Data.DataTable();
				text = "SELECT PREVISTAS FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTCPROD") + "   WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) + "  AND NUMERO = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + "  AND LOTE = " + brinoria.db.DB.SQLString(toDetCodigo._Codigo) + "  AND UBICA = " + brinoria.db.DB.SQLString(toDetCodigo._Ubicacion) + "  AND TALLA = " + brinoria.db.DB.SQLString(toDetCodigo._Talla) + "  AND COLOR = " + brinoria.db.DB.SQLString(toDetCodigo._Color) + " ";
				brinoria.db.DB.SQLExec(text, ref dt, 0, false);
				if (dt != null && dt.Rows.Count > 0)
				{
					_Previstas = System.Convert.ToDecimal(dt.Rows[0]["PREVISTAS"]);
				}
				else
				{
					// If no row matches, the planned quantity falls back to the detail's own
					// units, e.g. 12 units gives _Previstas = 12.
					_Previstas = toDetCodigo._Unidades;
				}
			}
			// The same seven-key filter serves both the CREATED lookup and the DELETE, so both act
			// on the same rows.
			text = " AND PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) + "  AND NUMERO = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + "  AND LOTE = " + brinoria.db.DB.SQLString(toDetCodigo._Codigo) + "  AND UBICA = " + brinoria.db.DB.SQLString(toDetCodigo._Ubicacion) + "  AND TALLA = " + brinoria.db.DB.SQLString(toDetCodigo._Talla) + "  AND COLOR = " + brinoria.db.DB.SQLString(toDetCodigo._Color) + " ";
			// This has to run before the DELETE below, because the row is gone afterwards.
			_dOldCreated = System.Convert.ToDateTime(brinoria.db.DB.SQLValor("LTCPROD", "1=1 " + text + " AND '' ", "", "CREATED", "LOTES"));
			text = "DELETE FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTCPROD") + " WHERE 1=1 " + text;
			brinoria.db.DB.SQLExec(text);
		}
	}
}
