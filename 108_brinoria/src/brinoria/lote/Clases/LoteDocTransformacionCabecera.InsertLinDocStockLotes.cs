/*
 * Inserts one lot row into the LOTES database's LTCTRAN table for a transformation document line,
 * joining the line's company, number, date, item, warehouse, size and colour with the passed lot
 * detail's code, units, expiry, location, weight and ASI.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
	public partial class LoteDocTransformacionCabecera : Lote, IFabricacionExtendidas
	{
		/// <summary>
		/// Each call adds exactly one row, taking per-lot values from toDetCodigo and shared values
		/// from _oDocLin.
		/// </summary>
		protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			// CREATED is added to both the column list and the values only when _dOldCreated is
			// not DateTime.MinValue, so the two lists stay aligned. ACABADO is always written as
			// false and FECHA2 as the current time.
			DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTCTRAN") + "  (EMPRESA,NUMERO,FECHA,ARTICULO,LOTE,UNIDADES,PREVISTAS,ACABADO,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" + ((_dOldCreated == DateTime.MinValue) ? "" : ",CREATED") + ") VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Numero) + ", " + DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(toDetCodigo._Codigo) + ", " + DB.SQLString(toDetCodigo._Unidades) + ", " + DB.SQLString(_Previstas) + ", " + DB.SQLString(false) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(_oDocLin._Almacen) + ", " + DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color) + ", " + DB.SQLString(toDetCodigo._Asi) + " " + ((_dOldCreated == DateTime.MinValue) ? "" : (", " + DB.SQLString(_dOldCreated))) + ") ");
		}
	}
}
