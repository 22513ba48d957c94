using brinoria.interficies;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Batches for a manufacturing document line, read from the LTDPROD table of the LOTES
    /// database.
    /// </summary>
    public partial class LoteDocProduccion : Lote, IFabricacionExtendidas
    {
        //Constructor vacio para cuando se crea por el Dispose, para poder llamarlo.
        public LoteDocProduccion() { }
        public LoteDocProduccion(string tcLote, IDocLineaFabricacion toLinea = default(IDocLineaFabricacion)) : base(tcLote, toLinea)
        {
        }

        #region Metodos Privados

        protected override void _ComprobarBloqueos()
        {
            // Read-only only accumulates here: a lock already set stays set, and a read-only
            // document line adds one.
            _ReadOnly = _ReadOnly || _oDocLin._Solo_Lectura;
        }
        protected override bool _Es_Documento_Fabricacion()
        {
            return true;
        }

        /// <summary>
        /// Obtiene los lotes de la linea del documento
        /// </summary>
        protected override void _Consultar_Lotes_Documento()
        {
            // The stored line number is always zero or negative: a value already below zero, as
            // from a return, is kept as is, and a positive one is flipped, so line 5 is looked up
            // as -5.
            int lLinea = (_oDocLin._LineaReal < 0 ? _oDocLin._LineaReal : _oDocLin._LineaReal * (-1)); //Si ya esta en negativo por un devolución no se le hace nada pero si no si que se le hace negativo
            
            // Assignment columns start from the stored units and weight, with every batch selected
            // and none foreign or regularising, so recorded batches load as already assigned.
            brinoria.db.DB.SQLExec("SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES," +
                          " PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO," +
                          " TALLA,COLOR,ASI," +
                          " UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2, " +
                          " cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
                          " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDPROD") + 
                          " WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) + 
                          " AND EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) + 
                          " AND NUMERO  = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + 
                          " AND LINIA   = " + brinoria.db.DB.SQLString(lLinea), ref _oDataTable);
        }
        #endregion
    }
}
