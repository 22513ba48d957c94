/*
 * Loads into _oDataTable the lot rows stored for the current document line, matched on the
 * company, number, letter and real line number held in _oDocLin.
 */
#pragma warning disable 1591

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPresuVenta : LoteTraspaso
    {
        protected override void _Consultar_Lotes_Documento()
        {
            // Each fetched lot starts with SEL true and AJENO and REGULA false. UNIASIG and
            // PESASIG copy its units and weight, UNI2, PES2 and COSTE start at zero, and PERIODO
            // and ORIGEN are blank fixed-width fields.
            brinoria.db.DB.SQLExec((string)("SELECT EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  space(4) as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,   UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " +
                brinoria.db.DB.SQLDatabase("LOTES", "LTPEDVE") + "  WHERE EMPRESA   = " +
                brinoria.db.DB.SQLString(_oDocLin._Empresa) + " AND NUMERO    = " +
                brinoria.db.DB.SQLString(_oDocLin._Numero) + " AND LETRA     = " +
                brinoria.db.DB.SQLString(_oDocLin._Letra) + " AND LINIA     = " +
                brinoria.db.DB.SQLString(_oDocLin._LineaReal)), ref _oDataTable, 0, false);
        }
    }
}

#pragma warning restore 1591
