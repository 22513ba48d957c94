/*
 * Handles lots for a document line that is always treated as an entry, inventory and stock
 * document. It becomes read-only when the line is read-only or flagged as initial stock. It loads
 * the line's lots from the LTSTINI table into _oDataTable.
 */
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockINI: Lote, IStockExt, ILinVenDetOperable
    {
        public LoteDocStockINI()
        {
            _lDocEntrada = true;
        }

        public LoteDocStockINI(string tcLote, IDocumentLinea toLinea = null)
        {
            // Sets the same entry flag as the parameterless constructor.
            _lDocEntrada = true;
        }

        protected override void _ComprobarBloqueos()
        {
            // Read-only only accumulates here: an earlier true value is kept, and the line's flags
            // can only add to it.
            _ReadOnly = _ReadOnly || _oDocLin._Solo_Lectura || _oDocLin._StockINI;
        }

        protected override bool _Es_Documento_Inventario()
        {
            return true;
        }

        protected override bool _Es_Documento_Stock()
        {
            return true;
        }

        protected override void _Consultar_Lotes_Documento()
        {

            string lcSQL = string.Empty;

            // Document letter and number are blank and second quantities and cost are zero.
            // Assigned units and weight copy UNIDADES and PESO, and every row is selected, matched
            // by company, warehouse, date and real line.
            lcSQL = "SELECT EMPRESA,space(2) as LETRA,space(10) as NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES " +
                    ",  YEAR(FECHA) AS PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO " +
                    ",  TALLA,COLOR,ASI " +
                    ",  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2 " +
                    ",  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE " +
                    "FROM " + DB.SQLDatabase("LOTES", "LTSTINI") + " " +
                    " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) +
                    " AND ALMACEN  = " + DB.SQLString(_oDocLin._Almacen) +
                    " AND FECHA = " + DB.SQLString(_oDocLin._Fecha) + 
                    " AND LINIA   = " + DB.SQLString(_oDocLin._LineaReal);

            // The query result replaces the contents of _oDataTable through the ref parameter.
            DB.SQLExec(lcSQL, ref _oDataTable);
        }
    }
}
