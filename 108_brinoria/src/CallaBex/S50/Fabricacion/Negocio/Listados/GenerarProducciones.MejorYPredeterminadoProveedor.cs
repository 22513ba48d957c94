/*
 * Builds ldtReferPro, which holds one row per articulo, talla and color taken from ldtRef1, with
 * supporting totals kept in ldtRef2. _LinqMejorReferPro totals coste per articulo, talla, color,
 * proveedor and moneda into ldtRef2, drops zero totals and fills costemon. It then sorts ldtRef1
 * so that _LinqGroupLast_ldtRef1 keeps the lowest-coste row of each key, and left-joins that
 * against ldtRef2. _LinqPredetReferPro collapses ldtRef1 in its current order and joins on
 * articulo, talla and color only. Both methods overwrite ldtRef1, and every output column comes
 * from the ldtRef1 row alone.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Leaves ldtReferPro with the lowest-coste row per articulo, talla and color, and lbPredet
        /// is always true. It also rebuilds ldtRef2 and ldtRef1 as side effects. ldtRef1 needs a
        /// costemon column, because _LinqGroupLast_ldtRef1 reads it even though the totals below do
        /// not. A null in any decimal or DateTime column read through Field&lt;T&gt; raises an
        /// exception.
        /// </summary>
        private void _LinqMejorReferPro()
        {
            // Totals coste per articulo, talla, color, proveedor and moneda, trimming every key
            // part except articulo. For example, two rows with the same key and coste 4 and 6
            // become one row with coste 10. marca, familia and subfamilia take the greatest string
            // in the group, and costemon starts at 0 to be filled below.
            ldtRef2 = ldtRef1.AsEnumerable().
                    GroupBy(a => new
                    {
                        articulo = a.Field<string>("articulo"),
                        talla = a.Field<string>("talla").Trim(),
                        color = a.Field<string>("color").Trim(),
                        proveedor = a.Field<string>("proveedor").Trim(),
                        moneda = a.Field<string>("moneda").Trim()
                    })
                    .Select(g => new
                    {
                        g.Key.articulo,
                        g.Key.talla,
                        g.Key.color,
                        g.Key.proveedor,
                        g.Key.moneda,
                        coste = g.Sum(x => x.Field<decimal>("coste")),
                        costemon = 0.0m,
                        marca = g.Max(x => x.Field<string>("marca")),
                        familia = g.Max(x => x.Field<string>("familia")),
                        subfamilia = g.Max(x => x.Field<string>("subfamilia")),

                    }).OrderBy(c => c.articulo + c.talla + c.color + c.proveedor + c.moneda).__CopyToDataTable();

            // Removes groups whose total coste is zero, so they never take part in the join below.
            // Select returns an array, so deleting rows inside the loop does not disturb the
            // iteration.
            foreach (DataRow r in ldtRef2.Select("coste = 0"))
            {
                r.Delete();
            }
            // Commits the deletions so the rows leave the table instead of staying in the Deleted
            // state.
            ldtRef2.AcceptChanges();

            // Poner en coste mon igual que el coste
            foreach (DataRow r in ldtRef2.Select("moneda = '" + _lcMonedaDefecto + "'"))
            {
                // Rows already in the default moneda copy their total unchanged into costemon.
                r["costemon"] = r["coste"];
            }
            ldtRef2.AcceptChanges();

            // Poner el = _convertir_moneda(coste)
            foreach (DataRow r in ldtRef2.Select("moneda <> '" + _lcMonedaDefecto + "'"))
            {
                // The remaining rows get costemon from the conversion helper, which is passed the
                // total coste, _lcMonedaDefecto and the global moneda code.
                r["costemon"] = brinoria.functions.FUNCTIONS._Convertir_Importe_Moneda(typeof(brinoria.ewbase.Divisa), Convert.ToDecimal(r["coste"]), _lcMonedaDefecto, brinoria.@global.EW_GLOBAL._Moneda._Codigo, 0);
            }
            ldtRef2.AcceptChanges();

            // Orders ldtRef2 by articulo, talla and color, then by highest costemon first. ToTable
            // copies the view, so the new table's row order follows this sort.
            ldtRef2.DefaultView.Sort = "articulo, talla, color, costemon desc";
            ldtRef2 = (ldtRef2.DefaultView).ToTable();


            // Orders each articulo, talla and color block of ldtRef1 by descending coste. The last
            // row of each block, which _LinqGroupLast_ldtRef1 keeps, is therefore the one with the
            // lowest coste: rows with coste 10 then 7 leave the row with 7. Without this sort, the
            // kept row would depend on the incoming order.
            ldtRef1.DefaultView.Sort = "articulo, talla, color, coste desc";
            ldtRef1 = (ldtRef1.DefaultView).ToTable();

            // From here on, ldtRef1 holds a single row per trimmed articulo, talla and color.
            _LinqGroupLast_ldtRef1();


            // Left join that matches each ldtRef1 row to ldtRef2 rows with equal articulo, talla,
            // color, proveedor, moneda and coste; on the right side coste is a group total. The
            // projection reads only the left row, so a match changes no values. DefaultIfEmpty
            // keeps unmatched rows, and each extra match repeats the left row. proveedor and
            // moneda are compared untrimmed.
            ldtReferPro = ldtRef1.AsEnumerable()
                            .GroupJoin(ldtRef2.AsEnumerable(),
                                                a => new
                                                {
                                                    articulo = a.Field<string>("articulo").Trim(),
                                                    talla = a.Field<string>("talla").Trim(),
                                                    color = a.Field<string>("color").Trim(),
                                                    proveedor = a.Field<string>("proveedor"),
                                                    moneda = a.Field<string>("moneda"),
                                                    coste = a.Field<decimal>("coste")
                                                },
                                                b => new
                                                {
                                                    articulo = b.Field<string>("articulo").Trim(),
                                                    talla = b.Field<string>("talla").Trim(),
                                                    color = b.Field<string>("color").Trim(),
                                                    proveedor =b.Field<string>("proveedor"),
                                                    moneda = b.Field<string>("moneda"),
                                                    coste = b.Field<decimal>("coste")
                                                    },
                                                (a, leftJoin) => new { a, leftJoin })
                            .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                            {
                                articulo = a.a.Field<string>("articulo"),
                                talla = a.a.Field<string>("talla"),
                                color = a.a.Field<string>("color"),
                                proveedor = a.a.Field<string>("proveedor"),
                                nombre = a.a.Field<string>("nombre"),
                                moneda = a.a.Field<string>("moneda"),
                                nommoneda = a.a.Field<string>("nommoneda"),
                                pcompra = a.a.Field<decimal>("pcompra"),
                                dto1 = a.a.Field<decimal>("dto1"),
                                dto2 = a.a.Field<decimal>("dto2"),
                                dto4 = a.a.Field<decimal>("dto4"),
                                dto5 = a.a.Field<decimal>("dto5"),
                                dto6 = a.a.Field<decimal>("dto6"),
                                dto7 = a.a.Field<decimal>("dto7"),
                                fecha_ult = a.a.Field<DateTime>("fecha_ult"),
                                coste = a.a.Field<decimal>("coste"),
                                costemon = a.a.Field<decimal>("costemon"),
                                marca = a.a.Field<string>("marca"),
                                familia = a.a.Field<string>("familia"),
                                subfamilia = a.a.Field<string>("subfamilia"),
                                lbPredet = true,

                            })
                            .OrderBy(c => c.articulo)
                            .__CopyToDataTable();
        }

        /// <summary>
        /// Collapses ldtRef1 without the coste sort used above, so the kept row per articulo, talla
        /// and color is simply the last one in the current order. lbPredet defaults to false and is
        /// copied to every output row. ldtRef2 is read as earlier code left it and must already be
        /// set.
        /// </summary>
        private void _LinqPredetReferPro(bool lbPredet = false)
        {
            _LinqGroupLast_ldtRef1();

            // Joins on articulo, talla and color only, so a left row is emitted once for each
            // ldtRef2 row with that key. For example, it appears three times when ldtRef2 holds
            // three proveedor rows for it, and once when there is none.
            ldtReferPro = ldtRef1.AsEnumerable()
                            .GroupJoin(ldtRef2.AsEnumerable(),
                                                a => new
                                                {
                                                    articulo = a.Field<string>("articulo").Trim(),
                                                    talla = a.Field<string>("talla").Trim(),
                                                    color = a.Field<string>("color").Trim(),
                                                },
                                                b => new
                                                {
                                                    articulo = b.Field<string>("articulo").Trim(),
                                                    talla = b.Field<string>("talla").Trim(),
                                                    color = b.Field<string>("color").Trim(),
                                                    },
                                                (a, leftJoin) => new { a, leftJoin })
                            .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                            {
                                articulo = a.a.Field<string>("articulo"),
                                talla = a.a.Field<string>("talla"),
                                color = a.a.Field<string>("color"),
                                proveedor = a.a.Field<string>("proveedor"),
                                nombre = a.a.Field<string>("nombre"),
                                moneda = a.a.Field<string>("moneda"),
                                nommoneda = a.a.Field<string>("nommoneda"),
                                pcompra = a.a.Field<decimal>("pcompra"),
                                dto1 = a.a.Field<decimal>("dto1"),
                                dto2 = a.a.Field<decimal>("dto2"),
                                dto4 = a.a.Field<decimal>("dto4"),
                                dto5 = a.a.Field<decimal>("dto5"),
                                dto6 = a.a.Field<decimal>("dto6"),
                                dto7 = a.a.Field<decimal>("dto7"),
                                fecha_ult = a.a.Field<DateTime>("fecha_ult"),
                                coste = a.a.Field<decimal>("coste"),
                                costemon = a.a.Field<decimal>("costemon"),
                                marca = a.a.Field<string>("marca"),
                                familia = a.a.Field<string>("familia"),
                                subfamilia = a.a.Field<string>("subfamilia"),
                                lbPredet = lbPredet,
                            })
                            .OrderBy(c => c.articulo)
                            .__CopyToDataTable();
        }

        /// <summary>
        /// Replaces ldtRef1 with one row per trimmed articulo, talla and color and sets lbPredet to
        /// true. Every other column is copied from the group's last row in table order. The key
        /// columns in the result hold the trimmed values, and a null articulo, talla or color makes
        /// Trim throw.
        /// </summary>
        private void _LinqGroupLast_ldtRef1()
        {
            // GroupBy keeps rows in source order inside each group, which is what makes Last
            // depend on the preceding sort. OrderBy is stable, so groups sharing an articulo stay
            // in order of first appearance.
            ldtRef1 = ldtRef1.AsEnumerable().
                    GroupBy(a => new
                    {
                        articulo = a.Field<string>("articulo").Trim(),
                        talla = a.Field<string>("talla").Trim(),
                        color = a.Field<string>("color").Trim()
                    })
                    .Select(g => new
                    {
                        g.Key.articulo,
                        g.Key.talla,
                        g.Key.color,
                        proveedor = g.Last().Field<string>("proveedor"),
                        nombre = g.Last().Field<string>("nombre"),
                        moneda = g.Last().Field<string>("moneda"),
                        nommoneda = g.Last().Field<string>("nommoneda"),
                        pcompra = g.Last().Field<decimal>("pcompra"),
                        dto1 = g.Last().Field<decimal>("dto1"),
                        dto2 = g.Last().Field<decimal>("dto2"),
                        dto4 = g.Last().Field<decimal>("dto4"),
                        dto5 = g.Last().Field<decimal>("dto5"),
                        dto6 = g.Last().Field<decimal>("dto6"),
                        dto7 = g.Last().Field<decimal>("dto7"),
                        fecha_ult = g.Last().Field<DateTime>("fecha_ult"),
                        coste = g.Last().Field<decimal>("coste"),
                        costemon = g.Last().Field<decimal>("costemon"),
                        marca = g.Last().Field<string>("marca"),
                        familia = g.Last().Field<string>("familia"),
                        subfamilia = g.Last().Field<string>("subfamilia"),
                        lbPredet = true,

                    }).OrderBy(c => c.articulo).__CopyToDataTable();
        }
    }
}
