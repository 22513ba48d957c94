/*
 * Fetches the LTDEPCO rows from the LOTES database for the current period and document line whose
 * TRASPAS is 0. Every returned row also gets extra columns that start at zero, blank or false.
 */
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepCompra : LoteTraspaso
    {
        protected override void _Nueva_Asignacion_Buscar_Stock()
        {
            // Each filter value is passed through DB.SQLString before it is joined into the text.
            // The added columns carry only their starting values, the same for every row.
            string wWhere = "SELECT *,  " +
                                 " 0.00000000000 AS UNIASIG," +
                                 " 0.00000000000 AS UNI2," +
                                 " 0.00000000000 AS PESASIG," +
                                 " 0.00000000000 AS PES2," +
                                 " space(20) as ASI, " +
                                 " cast(0 as bit) as SEL," +
                                 " cast(0 as bit) as AJENO," +
                                 " cast(0 as bit) as REGULA," +
                                 " space(80) as ORIGEN," +
                                 " 0.00000000000 AS COSTE" +
                             " FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                            "  WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                             "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                             " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                             " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal) +
                             " AND TRASPAS   = 0 ";

            // The field _oDataTable is passed by reference, so this method's only output is
            // whatever SQLExec leaves in it.
            DB.SQLExec(wWhere, ref _oDataTable, 0);
        }
    }
}
