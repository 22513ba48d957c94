/*
 * Writes one lot-detail row into the LTCPROD table of the LOTES database. It joins header fields
 * of the document line held in _oDocLin (company, number, date, article, warehouse, size, colour)
 * with the per-lot values of the detail passed in. It also adds this object's _Previstas and
 * _cPeriodo. The method overrides a base-class hook, so the base class decides when it runs; it
 * builds and executes a single SQL INSERT.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.reports;
using System;

namespace brinoria.lote.Clases
{
	public partial class LoteDocProduccionCabecera : brinoria.lote.Clases.Lote, brinoria.interficies.IFabricacionExtendidas
	{
		/// <summary>
		/// ACABADO is always written as false, and FECHA2 takes the current time at insert.
		/// </summary>
		protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			// CREATED is added to both the column list and the value list only when _dOldCreated
			// differs from DateTime.MinValue, so the two lists stay the same length. Otherwise
			// CREATED is left out of the statement.
			brinoria.db.DB.SQLExec((string)(
				"INSERT INTO " + brinoria.db.DB.SQLDatabase("LOTES", "LTCPROD") + "  (EMPRESA,NUMERO,FECHA,ARTICULO,LOTE,UNIDADES,PREVISTAS,ACABADO,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" + ((_dOldCreated == DateTime.MinValue) ? "" : ",CREATED") + ") VALUES (" +
				brinoria.db.DB.SQLString(_oDocLin._Empresa, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(_oDocLin._Numero, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(_oDocLin._Fecha, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(_oDocLin._Articulo, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(toDetCodigo._Codigo, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(toDetCodigo._Unidades, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(_Previstas, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(false, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(_cPeriodo, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(_oDocLin._Almacen, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(toDetCodigo._Caducidad, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(toDetCodigo._Ubicacion, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(DateTime.Now, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(toDetCodigo._Peso, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(_oDocLin._Talla, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(_oDocLin._Color, 0, ' ', false) +
				", " +
				brinoria.db.DB.SQLString(toDetCodigo._Asi, 0, ' ', false) +
				" " + ((_dOldCreated == DateTime.MinValue) ? "" : ", " + brinoria.db.DB.SQLString(_dOldCreated, 0, ' ', false)) + ") "));
		}
	}
}
