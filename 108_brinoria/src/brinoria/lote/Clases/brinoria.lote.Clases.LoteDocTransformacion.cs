/*
 * Lot handling for transformation-document lines: it marks lots as entry-side, reports itself as a
 * manufacturing document, takes the line's read-only state and loads that line's lots into
 * _oDataTable.
 */
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases;

public partial class LoteDocTransformacion : Lote, IFabricacionExtendidas
{
	public LoteDocTransformacion()
	{
		_lDocEntrada = true;
	}

	public LoteDocTransformacion(string tcLote, IDocLineaFabricacion? toLinea = null)
	{
		_lDocEntrada = true;
	}

	protected override void _ComprobarBloqueos()
	{
		// Once the base class or the line sets read-only, it stays set, because the line flag can
		// only add to it.
		_ReadOnly = _ReadOnly || _oDocLin._Solo_Lectura;
	}

	protected override bool _Es_Documento_Fabricacion()
	{
		return true;
	}

	protected override void _Consultar_Lotes_Documento()
	{
		int num = ((_oDocLin._LineaReal < 0) ? (_oDocLin._LineaReal * -1) : _oDocLin._LineaReal);
		// Each row starts selected, with assigned units and weight copied from UNIDADES and PESO,
		// and with second units, second weight and cost set to zero.
		DB.SQLExec("SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "LTDTRAN") + "  WHERE PERIODO = " + DB.SQLString(this._cPeriodo, 0, ' ') + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO  = " + DB.SQLString(_oDocLin._Numero) + " AND LINIA   = " + DB.SQLString(num, 0, ' '), ref _oDataTable);
	}
}
