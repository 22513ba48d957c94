/*
 * Fetches the stored lot rows for one line of a sales document and leaves them in the shared
 * _oDataTable field for the rest of the class to use.
 */
using brinoria.db;
using System.Windows.Forms;

namespace brinoria.lote.Clases {
    public partial class LoteTraspasoDepVenta : LoteTraspaso {
        protected override void _Consultar_Lotes_Documento() {
            var strSql = string.Empty;
            // Each row starts fully assigned and selected: UNIASIG copies UNIDADES, PESASIG copies
            // PESO, and SEL is true. The matching UNI2, PES2 and COSTE start at zero, and PERIODO
            // and ORIGEN start blank.
            strSql += "SELECT EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  space(4) as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,   UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE")
                + "  WHERE EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) + " AND LETRA     = " + DB.SQLString(_oDocLin._Letra) + " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal);
            
            // The rows go into _oDataTable through ref.
            DB.SQLExec(strSql, ref _oDataTable);
        }
        
    }
}
