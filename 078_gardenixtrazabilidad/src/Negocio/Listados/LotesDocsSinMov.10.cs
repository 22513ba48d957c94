/*
 * Builds a traceability listing of document lines whose summed unilot differs from their unidades.
 * It runs one SQL batch over two database views and returns the resulting DataSet. The inherited
 * listing class supplies the hooks: inAcceso adds tables and fields and sets the cube path, and
 * inLimitaciones registers two limitations bound to c_slforlin. Generar fills the data and stores
 * it in the inherited ds and TablaDatos members.
 */
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;

namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// Overrides two setup hooks and data generation; everything else is inherited from Listados.
    /// </summary>
    public class LotesDocsSinMov : brinoria.listados.Clases.Listados
    {
        protected override void inAcceso()
        {
            // Called first so the inherited access setup is in place before the extra tables and
            // the grupo and familia fields of c_sarticul are added.
            base.inAcceso();

            AmpliarTabla("c_cliprov");
            AmpliarTabla("c_squattpv");
            AmpliarTabla("c_sarticul");
            AmpliarCampo("c_sarticul", "grupo");
            AmpliarCampo("c_sarticul", "familia");

            // Verbatim string, so the backslashes are literal path separators rather than escape
            // sequences.
            DireccionCubo = @"sage\addons\trazabilidad\consultas";

        }

        protected override void inLimitaciones()
        {
            // Called first so the inherited limitations exist before these two are added.
            base.inLimitaciones();

            base.AddLimitacion("artlot", new Limitacion
            {
                Tabla = "c_slforlin"
            });

            // Both limitations name c_slforlin as their table and are registered under separate
            // names, artlot and trazabilidad.
            base.AddLimitacion("trazabilidad", new Limitacion
            {
                Tabla = "c_slforlin"
            });
        }

        /// <summary>
        /// The batch builds temporary tables step by step. #TMPMOVSOL copies
        /// vw_trazabilidad_mov_sol, #CURSINMOV copies vw_trazabilidad_docs_sin_mov with noLot = 0
        /// added, and #CURMOVSOL keeps the mov_sol rows where artlot differs from articulo. #CURLIN
        /// sums unilot for lines with a blank artlot and non-zero unidades. It also groups by
        /// almacen, fecha and documento, so one line can produce several #CURLIN rows.
        /// </summary>
        public override DataSet Generar(string nombreListado = null, params object[] parametros)
        {
            // Per line key (empresa, numero, letra, linia), #CURLIN2 and #CURLINFINAL keep groups
            // whose MAX(unidades) differs from a non-zero SUM(unilot). With unidades 10, lot rows
            // of 4 and 3 sum to 7 and stay; 6 and 4 sum to 10 and drop; all-zero lots drop.
            // #CURLINFINAL2 applies the same test to blank-artlot lines. The joined query starts
            // from #CURLINFINAL and prefers its articulo, nombre_articulo, almacen and fecha. It
            // prefers #CURLIN for unidades, unilot and artlot. It takes cuenta, talla, color, tipo
            // and both documento fields only from #CURLIN, so they are NULL when no #CURLIN line
            // matches.
            ds = db.GetDataSet(@"SELECT * FROM [dbo].[vw_trazabilidad_docs_sin_mov] Order By CONVERT(INTEGER, numero) DESC, articulo; 
                                   
                                 SELECT * INTO #TMPMOVSOL FROM [dbo].[vw_trazabilidad_mov_sol] ; 
                                      
                                SELECT *, noLot = 0 INTO #CURSINMOV FROM [dbo].[vw_trazabilidad_docs_sin_mov] Order By CONVERT(INTEGER, numero) DESC, articulo; 
                                      
                                SELECT *, suma_unilot_adicional = 0 INTO #CURMOVSOL FROM #TMPMOVSOL Where artlot <> articulo ; 

                                SELECT empresa, MAX(numero) AS numero, MAX(letra) AS letra, linia, MAX(articulo) AS articulo, MAX(nombre_articulo) AS nombre_articulo, almacen, fecha, MAX(cuenta) AS cuenta, 
                                       MAX(talla) AS talla, MAX(color) AS color, MAX(unidades) AS unidades, SUM(unilot) AS unilot, MAX(artlot) as artlot, MAX(tipo) AS tipo, 
                                       documento, MAX(tipo_documento) AS tipo_documento 
                                 INTO #CURLIN
                                       From #CURSINMOV
                                 WHERE RTRIM(LTRIM(artlot)) = ''
                                   AND unidades <> 0
                                 GROUP BY empresa, numero, letra, almacen, linia, fecha, documento

                              SELECT empresa, numero, letra, linia, MAX(articulo) AS articulo, MAX(nombre_articulo) AS nombre_articulo, MAX(almacen) AS almacen, 
                                    MAX(fecha) AS fecha, MAX(cuenta) AS cuenta, MAX(talla) AS talla, MAX(color) AS color, MAX(unidades) AS unidades, SUM(unilot) AS unilot, 
                                    MAX(artlot) AS artlot, MAX(tipo) AS tipo, MAX(documento) AS documento, MAX(tipo_documento) AS tipo_documento INTO #CURLIN2
                                    From #CURMOVSOL
                              WHERE RTRIM(LTRIM(artlot)) <> ''
                                AND RTRIM(LTRIM(artlot)) <> RTRIM(LTRIM(articulo))
                         GROUP BY empresa, numero, letra, linia
                           HAVING MAX(unidades) <> SUM(unilot)
                              AND SUM(unilot) <> 0

                   Select empresa, numero, letra, linia, MAX(articulo) AS articulo, MAX(nombre_articulo) AS nombre_articulo, MAX(almacen) AS almacen, 
                          MAX(fecha) AS fecha, MAX(cuenta) AS cuenta, MAX(talla) AS talla, MAX(color) AS color, MAX(unidades) AS unidades, SUM(unilot) AS unilot, 
                          MAX(artlot) AS artlot, MAX(tipo) AS tipo, MAX(documento) AS documento, MAX(tipo_documento) AS tipo_documento INTO #CURLINFINAL
                     From #CURLIN2 
                 Group By empresa, numero, letra, linia
                   Having MAX(unidades) <> SUM(unilot)
                      AND SUM(unilot) <> 0

                SELECT empresa, numero, letra, linia, MAX(articulo) AS articulo, MAX(nombre_articulo) AS nombre_articulo, MAX(almacen) AS almacen, 
                       MAX(fecha) AS fecha, MAX(cuenta) AS cuenta, MAX(talla) AS talla, MAX(color) AS color, MAX(unidades) AS unidades, SUM(unilot) AS unilot, 
                       MAX(artlot) AS artlot, MAX(tipo) AS tipo, MAX(documento) AS documento, MAX(tipo_documento) AS tipo_documento INTO #CURLINFINAL2
                  From #CURSINMOV
                 WHERE RTRIM(LTRIM(artlot)) = ''
                   AND unidades <> 0
              Group By empresa, numero, letra, linia
                Having MAX(unidades) <> SUM(unilot)
                   AND SUM(unilot) <> 0

              SELECT a.empresa, a.numero, a.letra, a.linia, COALESCE(a.articulo, c.articulo) AS articulo, COALESCE(a.nombre_articulo,c.nombre_articulo) AS nombre_articulo,
                     COALESCE(a.almacen,c.almacen) AS almacen, COALESCE(a.fecha,c.fecha) AS fecha, c.cuenta, c.talla, c.color,
                     COALESCE(c.unidades,a.unidades) AS unidades, COALESCE(c.unilot,a.unilot) AS unilot, COALESCE(c.artlot,a.artlot) AS artlot, c.tipo, c.documento, c.tipo_documento
               FROM (SELECT *
                       FROM #CURLINFINAL
                      WHERE unidades <>  unilot) a
          LEFT JOIN (SELECT *
                       FROM #CURLINFINAL2
                      WHERE unidades <>  unilot) b ON a.empresa = b.empresa
                                                  AND a.numero = b.numero
                                                  AND a.letra = b.letra
                                                  AND a.linia = b.linia
          LEFT JOIN (SELECT *
                       FROM #CURLIN) c ON a.empresa = c.empresa
                                      AND a.numero = c.numero
                                      AND a.letra = c.letra
                                      AND a.linia = c.linia;

              SELECT * FROM #CURLINFINAL2");

            // The computed result set is renamed to the listing name passed in, so the report layout
            // can find its data under that name.
            ds.Tables[1].TableName = nombreListado;
            // Only the first view query, the joined query and the final #CURLINFINAL2 query return
            // rows, since SELECT ... INTO returns none. With result sets taken in order, index 1
            // is the joined query.
            TablaDatos = ds.Tables[1];
            // The caller receives all three result sets, not only the renamed one.
            return ds;
        }
    }
}
