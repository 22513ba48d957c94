/*
 * Loads the lot rows stored for one sales order line into the shared data table, matching company,
 * number, letter and real line number of the current document line.
 */
using System.Data.SqlClient;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedVenta : LoteTraspaso
    {
        /// <summary>
        /// Consultar historico de lotes del albaran
        /// </summary> 
        protected override void _Consultar_Lotes_Documento()
        {
            string _ssql = "";
            // Besides stored columns, the query adds working columns with fixed starting values:
            // assigned units and weight copy UNIDADES and PESO, UNI2, PES2 and COSTE start at
            // zero, SEL is true, AJENO and REGULA false.
            _ssql = "SELECT EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  space(4)" +
                                    " as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,   " +
                                    "UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  " +
                                    "cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, " +
                                    "space(80) as ORIGEN, 0.00000000000 AS COSTE" +
                                    " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTPEDVE") +
                                    "  WHERE EMPRESA   = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) +
                                    " AND NUMERO    = " + brinoria.db.DB.SQLString(_oDocLin._Numero) +
                                    " AND LETRA     = " + brinoria.db.DB.SQLString(_oDocLin._Letra) +
                                    " AND LINIA     = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal);

            // The result set is written into _oDataTable through the ref argument.
            brinoria.db.DB.SQLExec(_ssql, ref _oDataTable);
        }
    }
}
