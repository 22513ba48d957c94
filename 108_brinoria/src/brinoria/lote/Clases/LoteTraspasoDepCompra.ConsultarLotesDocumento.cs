/*
 * Reads the lot rows stored for a single document line and places them in the shared _oDataTable,
 * overriding the lot-transfer base step that performs this query.
 */
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepCompra : LoteTraspaso
    {
        protected override void _Consultar_Lotes_Documento()
        {
            string sSQL = string.Empty;
            // Stored columns are read as they are, and the rest come out as blanks, zeros or bit
            // constants. UNIASIG and PESASIG start equal to UNIDADES and PESO, and SEL is 1, so
            // every row begins selected.
            sSQL =
                " SELECT EMPRESA" +
                ",space(2) as LETRA" +
                ",NUMERO" +
                ",FECHA" +
                ",ARTICULO" +
                ",LINIA" +
                ",LOTE" +
                ",UNIDADES" +
                ",  space(4) as PERIODO" +
                ",ALMACEN" +
                ",CADUCIDAD" +
                ",UBICA" +
                ",FECHA2" +
                ",PESO" +
                ",  TALLA" +
                ",COLOR" +
                ",ASI" +
                ",   UNIDADES AS UNIASIG" +
                ", 0.00000000000 AS UNI2" +
                ", PESO AS PESASIG" +
                ", 0.00000000000 AS PES2" +
                ",  cast(1 as bit) as SEL" +
                ", cast(0 as bit) as AJENO" +
                ", cast(0 as bit) as REGULA" +
                ", space(80) as ORIGEN" +
                ", 0.00000000000 AS COSTE" +
                " FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                "  WHERE EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal);

            // The filter uses the company, number and real line of _oDocLin, so each lot recorded
            // on that one line is returned into _oDataTable.
            DB.SQLExec(sSQL, ref _oDataTable, 0, false);
        }
    }
}
