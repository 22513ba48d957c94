/*
 * Loads, for the current period and document line (company, number, letter, real line), the lot
 * rows from the LTDEPVE table whose TRASPAS is 0, into the shared _oDataTable that the rest of the
 * assignment logic reads.
 */
using brinoria.db;
using System.Windows.Forms;
using brinoria.lote.Forms;
using CallaBex.S50.ValidationsAttribute;
using ERP = CallaBex.ERP;

namespace brinoria.lote.Clases
{
    /// <summary>Operativa de lotes con traspaso dep¢sito venta</summary>
    public partial class LoteTraspasoDepVenta : LoteTraspaso
    {
        /// <summary>Nueva asignación</summary>
        protected override void _Nueva_Asignacion_Buscar_Stock()
        {
            string _cSQL = string.Empty;
            // Besides every stored column, each row gets working columns with fixed initial values
            // (zero quantities, weights and cost, blank text, false flags) for the assignment step
            // to fill later.
            _cSQL = "SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 "
                    + "AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, "
                    + "space(80) as ORIGEN, 0.00000000000 AS COSTE " + "FROM "
                    + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPVE") + "  WHERE PERIODO = "
                    + brinoria.db.DB.SQLString(_cPeriodo) + "  AND EMPRESA   = "
                    + brinoria.db.DB.SQLString(_oDocLin._Empresa) + " AND NUMERO    = "
                    + brinoria.db.DB.SQLString(_oDocLin._Numero) + " AND LETRA     = "
                    + brinoria.db.DB.SQLString(_oDocLin._Letra) + " AND LINIA     = "
                    + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + " AND TRASPAS   = 0 ";
            // The result is passed back through the ref parameter into the instance field
            // _oDataTable.
            brinoria.db.DB.SQLExec(_cSQL, ref _oDataTable);
        }
    }
}
