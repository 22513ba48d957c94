/*
 * Deletes the lot-allocation row of one sales document line for a given lot and location, first
 * saving that row's creation timestamp in _dOldCreated.
 */
using System;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
	public partial class LoteDocVenta : Lote, IVentasExtendidas, ILinVenDetOperable, IAddons
	{
		protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			// Every clause in this shared filter starts with AND, so it can follow the "1=1"
			// prefix used by both the lookup and the delete.
			string a = "" + " AND PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " + " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " + " AND LETRA = " + DB.SQLString(_oDocLin._Letra) + " " + " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " " + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " + " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " " + " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " ";
			// This runs before the delete because the row and its CREATED value are gone
			// afterwards.
			_dOldCreated = Convert.ToDateTime(DB.SQLValor("LTALBVE", "1=1 " + a + " AND '' ", "", "CREATED", "LOTES"));
			a = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + " WHERE 1=1 " + a;
			DB.SQLExec(a);
		}
	}
}
