/*
 * Loads the lot rows stored for the current document line into the shared _oDataTable, filtered by
 * period, company, number, letter and real line number.
 */
using brinoria.db;
using brinoria;
namespace brinoria.lote.Clases
{
    public partial class LoteDocVenta : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable, brinoria.interficies.IAddons
    {

        protected override void _Consultar_Lotes_Documento()
        {
            string cSQL = string.Empty;
            // Each row also gets working columns: UNIASIG and PESASIG start equal to UNIDADES and
            // PESO, UNI2, PES2 and COSTE start at zero, SEL starts true, AJENO and REGULA start
            // false, and ORIGEN is 80 spaces.
            cSQL = "SELECT EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,LIBRE_1,"
            + "   UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE"
            + " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBVE")
            + "  WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo)
            + "  AND EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa)
            + " AND NUMERO  = "  + brinoria.db.DB.SQLString(_oDocLin._Numero)
            + " AND LETRA   = "  + brinoria.db.DB.SQLString(_oDocLin._Letra)
            + " AND LINIA   = "  + brinoria.db.DB.SQLString(_oDocLin._LineaReal);
            // The query result comes back into _oDataTable through the ref argument.
            brinoria.db.DB.SQLExec(cSQL, ref _oDataTable, 0, false);
        }
    }
}
