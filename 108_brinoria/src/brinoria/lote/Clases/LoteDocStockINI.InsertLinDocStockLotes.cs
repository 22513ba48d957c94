/*
 * Inserts one row into the LOTES database's LTSTINI table, taking company, date, article, real
 * line number, warehouse, size and colour from the current document line and the lot-specific
 * values from the given detail.
 */
using System;
using System.Data.SqlClient;
using brinoria.db;
using brinoria.lote.Clases;
using brinoria.interficies;
using brinoria.lote;
using System.Data.SqlTypes;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockINI : Lote, IStockExt, ILinVenDetOperable
    {
		protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			// The CREATED column and its value are added together only when _dOldCreated is not
			// DateTime.MinValue, so the column and value lists stay aligned. FECHA2 always gets
			// the current time.
			DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTSTINI") + "  (EMPRESA,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" + ((this._dOldCreated == DateTime.MinValue) ? "" : ",CREATED") + ") VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", "
								+ DB.SQLString(toDetCodigo._Codigo) + ", " + DB.SQLString(toDetCodigo._Unidades) + ", " + DB.SQLString(_oDocLin._Almacen) + ", " + DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color)
								+ ", " + DB.SQLString(toDetCodigo._Asi) + " " + ((this._dOldCreated == DateTime.MinValue) ? "" : ", " + DB.SQLString(this._dOldCreated)) + ") ");
		}
	}
}
