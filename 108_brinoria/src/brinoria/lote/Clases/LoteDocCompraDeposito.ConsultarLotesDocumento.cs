/*
 * Fills _oDataTable with the lot rows that the LOTES database's LTDEPCO table holds for one
 * document line, matched by period, company, number, supplier and real line.
 */
using brinoria.db;
namespace brinoria.lote.Clases
{
	public partial class LoteDocCompraDeposito : Lote, brinoria.interficies.IComprasExtendidas, brinoria.lote.ILinVenDetOperable
	{
		/// <summary>_Consultar_Lotes_Documento</summary>
		protected override void _Consultar_Lotes_Documento()
		{
			string _cSql = string.Empty;
			// Besides the stored columns, each row gets working columns: UNIASIG and PESASIG start
			// as copies of UNIDADES and PESO, UNI2, PES2 and COSTE start at zero, SEL starts true,
			// AJENO and REGULA start false, and ORIGEN starts blank.
			_cSql = "SELECT " + 
			"EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI, " + 
			"  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2, " + 
			" cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" + 
			" FROM " + 
			 DB.SQLDatabase("LOTES", "LTDEPCO" ) + 
			"  WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA   = ";
			{
				_cSql += DB.SQLString(_oDocLin._Empresa);
				_cSql += " AND NUMERO    = ";
				_cSql += DB.SQLString(_oDocLin._Numero);
				_cSql += " AND PROVEEDOR = ";
				_cSql += DB.SQLString(_oDocLin._Proveedor);
				_cSql += " AND LINIA     = ";
				_cSql += DB.SQLString(_oDocLin._LineaReal);
				// With 10 units and 4 served, 6 remain, so only rows with TRASPAS 0 are kept; with
				// 10 and 10, every matching row is returned.
				if (_oDocLin._Unidades - _oDocLin._Servidas != 0)
				{
					_cSql += " AND TRASPAS   = " + DB.SQLString(0);
				}
				// Lanzo la consulta sql
				DB.SQLExec(_cSql, ref _oDataTable);
			}
		}
	}
}
