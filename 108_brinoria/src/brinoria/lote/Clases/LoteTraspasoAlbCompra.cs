/*
 * Reads and hands on the lot records kept for lines of purchase delivery documents, by overriding
 * the hooks of LoteTraspaso. Candidate lots and the document's own lots come from the LTALBCO
 * table in the LOTES database, filtered by period, company, supplier, document number and real
 * line. Chosen lots are stored on ewDocCompraLinALBARAN lines, and a transfer is run only when the
 * destination is an obveVanLinTPV line. The available-stock query yields column layout only.
 */
namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoAlbCompra: LoteTraspaso
    {

        protected override void TraspasoLotes_Ejecutar(brinoria.interficies.IDocumentLinea toLineaOrigen,
                                                        brinoria.interficies.IDocumentLinea toLineaDestino,
                                              oLotesDepositoTraspaso toLoteTraspaso)
        {
            // Any other destination line type is passed over without doing anything.
            if (toLineaDestino is brinoria.docventatpv.obveVanLinTPV)
            {
                _TraspasoLotes_Ltalbve(toLineaDestino, toLoteTraspaso);
            }
        }
        
        /// <summary>
        /// Line types other than ewDocCompraLinALBARAN keep nothing, so their selection is dropped.
        /// </summary>
        protected override void TraspasoLotes_Guardar_Seleccionados(brinoria.interficies.IDocumentLinea toLinea, System.Collections.Generic.List<oLotesDepositoTraspaso> tlistaLotes)
        {

            if (toLinea is brinoria.docscompra.ewDocCompraLinALBARAN)
            {
                ((brinoria.docscompra.ewDocCompraLinALBARAN)toLinea)._Traspasar_Extensiones = tlistaLotes;
            }

        }


        /// <summary>
        /// Returns whatever SQLExec reports for the query, with its rows filled into tdtDatos.
        /// </summary>
        protected override bool TraspasoLotes_ObtenerCandidatos(brinoria.interficies.IDocumentLinea toLinea, ref System.Data.DataTable tdtDatos)
        {
            string cSql = string.Empty;

            // Every stored lot starts fully assigned and selected: UNIASIG and PESASIG copy
            // UNIDADES and PESO, SEL is true, UNI2, PES2 and COSTE are zero. LETRA and ORIGEN are
            // blank padded to 2 and 80 characters.
            cSql = "SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES," +
                   "  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO," +
                   "  TALLA,COLOR,ASI," +
                   "  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2, " +
                   " cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE"+
                   " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBCO") +
                   "  WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) +
                   "  AND EMPRESA   = " + brinoria.db.DB.SQLString(toLinea._Empresa) +
                   " AND PROVEEDOR = " + brinoria.db.DB.SQLString(((brinoria.interficies.IDocCompraLin) toLinea)._Proveedor) +
                   " AND NUMERO    = " + brinoria.db.DB.SQLString(toLinea._Numero) +
                   " AND LINIA     = " + brinoria.db.DB.SQLString(toLinea._LineaReal);

            return brinoria.db.DB.SQLExec(cSql, ref tdtDatos);
        }

        /// <summary>
        /// Runs the same query as the candidate lookup, but for _oDocLin, and fills _oDataTable.
        /// The SQLExec result is not checked.
        /// </summary>
        protected override void _Consultar_Lotes_Documento()
        {
            string cSql = string.Empty;
            
            cSql = "SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES," +
                   "  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO," +
                   "  TALLA,COLOR,ASI," +
                   "  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2, " +
                   "  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
                   " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBCO") +
                   "  WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) +
                   "  AND EMPRESA   = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) +
                   " AND PROVEEDOR = " + brinoria.db.DB.SQLString(((brinoria.interficies.IDocCompraLin)_oDocLin)._Proveedor) +
                   " AND NUMERO    = " + brinoria.db.DB.SQLString(_oDocLin._Numero) +
                   " AND LINIA     = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal);

            brinoria.db.DB.SQLExec(cSql, ref _oDataTable);
        }

        protected override void _Consultar_Stock_Disponible(ref System.Data.DataTable tdtStockLote)
        {
            string cSql = string.Empty;

            brinoria.global.EW_GLOBAL._Consolida("a.EMPRESA", true, false, "");

            cSql = "SELECT a.LOTE, a.CADUCIDAD, a.UNIDADES, a.PESO, a.UBICA, a.TALLA, a.COLOR, " +
                   " 0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, " +
                   " 0.00000000000 AS PES2, space(20) as ASI, " +
                   "  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
                   " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO") + " a " +
                   " WHERE 1 = 2 ";
            brinoria.db.DB.SQLExec(cSql, ref tdtStockLote);
        }
    }
}
