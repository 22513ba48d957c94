/*
 * Specializes lot transfer for purchase orders: whether lots are autocreated follows the
 * purchase-creation flag of the lots configuration, and the lot lookup loads the purchase-order
 * lots for the current document line, matched by company, number and real line.
 */
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedCompra : LoteTraspaso
    {
        /// <summary>
        /// Sobreescribimos para realizar la comrobación de configuración para Pedidos de compra.
        /// </summary>
        protected override bool _Autocreacion()
        {
            return _oLotesConfig._Crear_Compra;
        }

        /// <summary>
        /// Carga los lotes de un documento Pedidos de Compra.
        /// </summary>
        protected override void _Consultar_Lotes_Documento()
        {
            string _sSQL = string.Empty;
            // Every row comes back selected, with assigned units and weight starting at the stored
            // values, the second quantities and cost at zero, and letter, period and origin blank.
            _sSQL = "SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  space(4) as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,   UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM "
                + DB.SQLDatabase("LOTES", "LTPEDCO")
                + "  WHERE EMPRESA   = " + DB.SQLString(_oDocLin._Empresa)
                + " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero)
                + " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal);

            // The rows are loaded into the shared _oDataTable, passed by reference.
            DB.SQLExec(_sSQL, ref _oDataTable, 0, false);
        }
    }
}
