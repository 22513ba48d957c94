/*
 * Builds a text report inside the constructor. It registers a listing with a query template,
 * starts a report, and loads two result tables filtered by the same ranges. Rows of the first
 * table with a blank artlot but nonzero unidades are printed one section each. Rows of the second
 * table are grouped per document line, and a line is printed only when its summed unilot is
 * nonzero and differs from the line's largest unidades. Both print loops share one last-key state,
 * so what the first loop printed last can suppress the first line of the second loop.
 */
using System;
using System.Data;
using System.Linq;

namespace gardenix.trazabilidad.Negocio.Listados
{
    public partial class LotesDocsSinMov : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// All the work runs at construction, so creating an instance loads both tables and writes
        /// the report.
        /// </summary>
        public LotesDocsSinMov()
        {
            #region Lotes de Ventas (Albaranes) sin Movimientos de Producto

            // The template passes fifteen positional placeholders, {0} through {14}, to
            // LabVenDet2_View, and the same key string TRAZALOTESINMOV2 is passed to reportInit
            // just below.
            Inserta_Lotes_Ventas4611("Lotes de Ventas (Albaranes) sin Movimientos de Producto", "select * from LabVenDet2_View('{0}', '{1}', '{2}', '{3}', '{4}', '{5}','{6}', '{7}', '{8}', '{9}', '{10}', '{11}','{12}', '{13}', '{14}')", S.Usuario, "TRAZALOTESINMOV2", 158);

            #endregion


            #region Moviendo el C# LotesDocSinMov

            U.reportInit("R", "TRAZALOTESINMOV2");
            // Report setup runs before any addDetailReport or newSectionReport call further down.
            U.newReport(di.TRAZALOTESINMOV2);

            // Both queries get the same argument list: the folder bounds, each from/to range
            // wrapped by StrNull, an empty string and the current user. This means dt1 and dt2 are
            // filtered by the same ranges.
            DataTable dt1 = U.getDataTable_From_ResultQuery_Datos(Query_MDMD_1(FOLDREPORTINI, FOLDREPORTFIN,
                                                                                U.StrNull(DESDE), U.StrNull(HASTA), U.StrNull(NumCliProvDesde), U.StrNull(NumCliProvHasta), U.StrNull(ArticuloDesde), U.StrNull(ArticuloHasta),
                                                                                U.StrNull(AlmacenDesde), U.StrNull(AlmacenHasta), U.StrNull(SerieDesde), U.StrNull(SerieHasta), U.StrNull(LoteDesde), U.StrNull(LoteHasta), "", S.Usuario));

            // dt2 feeds only the lotted-line check below, while dt1 feeds only the rows with a
            // blank artlot.
            DataTable dt2 = U.getDataTable_From_ResultQuery_Datos(Query_MDMD_2(FOLDREPORTINI, FOLDREPORTFIN,
                                                                                U.StrNull(DESDE), U.StrNull(HASTA), U.StrNull(NumCliProvDesde), U.StrNull(NumCliProvHasta), U.StrNull(ArticuloDesde), U.StrNull(ArticuloHasta),
                                                                                U.StrNull(AlmacenDesde), U.StrNull(AlmacenHasta), U.StrNull(SerieDesde), U.StrNull(SerieHasta), U.StrNull(LoteDesde), U.StrNull(LoteHasta), "", S.Usuario));

            #region New

            // Keeps rows whose artlot is empty after trimming and whose unidades is not zero. The
            // query has to return non-null artlot and unidades, since Trim and Field<decimal> are
            // applied directly. Like any LINQ query, this filter runs only when the foreach below
            // enumerates it.
            var cursinmov = dt1.AsEnumerable()
                                .Where(item => (item.Field<string>("artlot").Trim() == String.Empty && item.Field<decimal>("unidades") != 0));

            // Keeps rows whose lot article differs from the line's own articulo and groups them
            // per line (empresa, numero, letra, linia). A line is kept when its unilot sum is
            // nonzero and differs from its largest unidades. Example: unidades 10 with lots of 4
            // and 3 gives a sum of 7, so it is kept; lots of 6 and 4 sum to 10 and drop out, as
            // does a sum of 0. The other columns take the greatest value in the group, which is
            // the common value whenever every row repeats it.
            var curmovsol2 = dt2.AsEnumerable()
                                .Where(curmovsol => (curmovsol.Field<string>("artlot").Trim() != String.Empty &&
                                                     curmovsol.Field<string>("artlot").Trim() != curmovsol.Field<string>("articulo").Trim()))
                                .GroupBy(item => new
                                {
                                    empresa = item.Field<string>("empresa"),
                                    numero = item.Field<string>("numero"),
                                    letra = item.Field<string>("letra"),
                                    linia = item.Field<int>("linia")
                                })
                                .Where(g => g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot")) &&
                                             g.Sum(x => x.Field<decimal>("unilot")) != 0)
                                .Select(g => new
                                {
                                    g.Key.empresa,
                                    g.Key.numero,
                                    g.Key.letra,
                                    g.Key.linia,
                                    articulo = g.Max(x => x.Field<string>("articulo")),
                                    nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                                    almacen = g.Max(x => x.Field<string>("almacen")),
                                    fecha = g.Max(x => x.Field<DateTime>("fecha")),
                                    cuenta = g.Max(x => x.Field<string>("cuenta")),
                                    talla = g.Max(x => x.Field<string>("talla")),
                                    color = g.Max(x => x.Field<string>("color")),
                                    unidades = g.Max(x => x.Field<decimal>("unidades")),
                                    unilot = g.Sum(x => x.Field<decimal>("unilot")),
                                    artlot = g.Max(x => x.Field<string>("artlot")),
                                    tipo = g.Max(x => x.Field<string>("tipo")),
                                    documento = g.Max(x => x.Field<string>("documento")),
                                    tipo_documento = g.Max(x => x.Field<string>("tipo_documento"))
                                });
            #endregion
            #endregion
            #region Informe

            // These hold the key of the last printed line. A row prints only when its key differs
            // from it, so adjacent rows of the same line produce one section.
            string lastEmpresa = null;
            string lastNumero = null;
            string lastLetra = null;
            // Because this is nullable, it starts as null and can never equal an int linia, so the
            // very first row always prints.
            int? lastLinia = null;
            #region Modern
            // Distinct on the anonymous type compares every property by value, so it removes only
            // exact duplicates. Rows of the same line that differ in any column pass Distinct and
            // are then suppressed by the key check when they are adjacent.
            foreach (var row in cursinmov.Select(
                row => new
                {

                    empresa     = row.Field<string>("empresa"),
                    numero      = row.Field<string>("numero"),
                    letra       = row.Field<string>("letra"),
                    linia       = row.Field<int>("linia"),
                    fecha       = row.Field<DateTime>("fecha"),
                    tipo        = row.Field<string>("tipo"),
                    cuenta      = row.Field<string>("cuenta"),
                    serie       = row.Field<string>("serie"),
                    articulo    = row.Field<string>("articulo"),
                    nombre_articulo = row.Field<string>("nombre_articulo"),
                    talla        = row.Field<string>("talla"),
                    color        = row.Field<string>("color"),
                    unidades     = row.Field<decimal>("unidades"),
                    unilot       = row.Field<decimal>("unilot"),
                    artlot       = row.Field<string>("artlot"),
                    todos        = row.Field<string>("todos"),
                    documento    = row.Field<string>("documento"),
                    tipo_documento = row.Field<string>("tipo_documento")

                })
                .Distinct()
            )
            {
                // The comparison is only with the previously printed row. If a line reappears
                // after a different line, it is printed again.
                if (lastEmpresa != row.empresa ||
                    lastNumero != row.numero ||
                    lastLetra != row.letra ||
                    lastLinia != row.linia)
                {
                    // Each printed line gets a blank spacer and repeats the heading, then opens a
                    // new section before its data.
                    U.addDetailReport("");
                    U.addDetailReport("###Registros que amentan Unidades linea Alb (Total - Lote > 0) (movorigsub.LETRAREF = 'A' AND movorigsub.SERME = 0) no especif si es de un Lote Cola/Color/Talla###");
                    
                    U.newSectionReport();

                    // Fields are joined with " / " in a fixed order, and fecha and the decimals
                    // use their default ToString formatting.
                    U.addDetailReport(row.empresa + " / " +
                                      row.numero + " / " +
                                      row.letra + " / " +
                                      row.linia + " / " +
                                      row.fecha + " / " +
                                      row.tipo + " / " +
                                      row.cuenta + " / " +
                                      row.serie + " / " +
                                      row.articulo + " / " +
                                      row.nombre_articulo + " / " +
                                      row.talla + " / " +
                                      row.color + " / " +
                                      row.unidades + " / " +
                                      row.unilot + " / " +
                                      row.artlot + " / " +
                                      row.todos + " / " +
                                      row.documento + " / " +
                                      row.tipo_documento);

                    // Update the lastRow to track the last processed row
                    lastEmpresa = row.empresa;
                    // Records this line's key so that the rows that follow for it are skipped.
                    lastNumero = row.numero;
                    lastLetra = row.letra;
                    lastLinia = row.linia;
                }
            }

            // Enumerating here runs the group query. Every group has its own line key, so Distinct
            // removes nothing, and after the first group each key differs from the one before it.
            foreach (var row in curmovsol2.Select(
                row => new
                {

                    empresa         = row.empresa,
                    numero          = row.numero,
                    letra           = row.letra,
                    linia           = row.linia,
                    articulo        = row.articulo,
                    nombre_articulo = row.nombre_articulo,
                    almacen         = row.almacen,
                    fecha           = row.fecha,
                    cuenta          = row.cuenta,
                    talla           = row.talla,
                    color           = row.color,
                    unidades        = row.unidades,
                    unilot          = row.unilot,
                    artlot          = row.artlot,
                    tipo            = row.tipo,
                    documento       = row.documento,
                    tipo_documento  = row.tipo_documento

                })
                .Distinct()
                )
            {
                // The key fields still hold the last line printed by the first loop. Only the
                // first group here can match that key and be skipped.
                if (lastEmpresa != row.empresa ||
                lastNumero != row.numero ||
                lastLetra != row.letra ||
                lastLinia != row.linia)
                {
                    U.addDetailReport("");
                    // This heading marks the start of the second kind of finding in the output.
                    U.addDetailReport("|| Zb, Lineas de Lotes de Ventas (Albaranes) con ART sin mov Lote (movorigsub.SERME = 0) ||");

                    U.newSectionReport();


                    U.addDetailReport(row.empresa + " / " +
                                      row.numero + " / " +
                                      row.letra + " / " +
                                      row.linia + " / " +
                                      row.articulo + " / " +
                                      row.nombre_articulo + " / " +
                                      row.almacen + " / " +
                                      row.fecha + " / " +
                                      row.cuenta + " / " +
                                      row.talla + " / " +
                                      row.color + " / " +
                                      row.unidades + " / " +
                                      row.unilot + " / " +
                                      row.artlot + " / " +
                                      row.tipo + " / " +
                                      row.documento + " / " +
                                      row.tipo_documento);

                    // Update the lastRow to track the last processed row
                    lastEmpresa = row.empresa;
                    // Keeps the same rule as the first loop, although every later group has a
                    // different key anyway.
                    lastNumero = row.numero;
                    lastLetra = row.letra;
                    lastLinia = row.linia;
                }
            }
            #endregion

            #endregion
        }
    }
}
