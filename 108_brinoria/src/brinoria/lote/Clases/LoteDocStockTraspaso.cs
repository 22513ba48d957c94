/*
 * Loads and locks the lots of a stock transfer document line. It reports itself as a stock
 * document, adds the line's own read-only flag to the lock state, and reads the line's lots from
 * the transfer lot table into the shared _oDataTable.
 */
namespace brinoria.lote.Clases
{
    public partial class LoteDocStockTraspaso : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {
        public LoteDocStockTraspaso()
            : base()
        {
        }

        public LoteDocStockTraspaso(string tcLote, brinoria.interficies.IDocumentLinea toLinea = null)
        {
        }

        protected override bool _Es_Documento_Stock()
        {
            return true;
        }

        protected override void _ComprobarBloqueos()
        {
            // The OR keeps an existing lock: the line's read-only flag can set _ReadOnly but never
            // clear it.
            _ReadOnly = ((_ReadOnly) || _oDocLin._StockAlbTr._Solo_Lectura);
        }

        protected override void _Consultar_Lotes_Documento()
        {
            string lcWhere = string.Empty;
            // The field itself is overwritten, so "9999" becomes "1" for this query and for any
            // later use of _cPeriodo.
            if (_cPeriodo == "9999")
            {
                //Se busca siempre el primer periodo....
                _cPeriodo = "1";
            }

            // The origin warehouse and location are aliased to ALMACEN and UBICA. UNIASIG and
            // PESASIG start equal to UNIDADES and PESO. UNI2, PES2 and COSTE are zero, SEL is
            // true, AJENO and REGULA are false, and LETRA and ORIGEN are blank. The rows are
            // filtered by period, company, document number and real line.
            string lcComando = "SELECT EMPRESA," +      
                                   " space(2) as LETRA," +          
                                   " NUMERO," +        
                                   " FECHA," +         
                                   " ARTICULO," +      
                                   " LINIA," +         
                                   " LOTE," +          
                                   " UNIDADES," +      
                                   " PERIODO," +       
                                   " ALMORIG as ALMACEN," + 
                                   " CADUCIDAD," +     
                                   " UBIORIG as UBICA," +      
                                   " FECHA2," +        
                                   " PESO," +          
                                   " TALLA," +         
                                   " COLOR," +         
                                   " ASI," +           
                                   " UNIDADES AS UNIASIG," + 
                                   " 0.00000000000 AS UNI2," +
                                   " PESO AS PESASIG," +     
                                   " 0.00000000000 AS PES2," +
                                   " cast(1 as bit) as SEL," +  
                                   " cast(0 as bit) as AJENO," +  
                                  " cast(0 as bit) as REGULA," + 
                                  " space(80) as ORIGEN," +
                                  " 0.00000000000 AS COSTE FROM " +
                     brinoria.db.DB.SQLDatabase("LOTES", "LTALBTR") +
                    " WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) +
                    " AND EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) +
                    " AND NUMERO  = " + brinoria.db.DB.SQLString(_oDocLin._Numero) +
                    " AND LINIA   = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal);

            // The results go into _oDataTable through the ref argument.
            brinoria.db.DB.SQLExec(lcComando, ref _oDataTable);
        }
    }
}
