/*
 * Collapses two production movement tables, passed as E and S, into one list of distinct lot keys.
 * Each table is grouped twice. The first grouping is by empresa, numero, articulo and lote for the
 * main item, and the second is by empresa, numero, componente and comlot for the component. This
 * gives four intermediate tables sorted by empresa and numero. The item and component rows of each
 * table are then projected onto a common shape of code, talla, color and lot and merged without
 * duplicates. The E and S results are finally joined through DBfunctions.SQLUnionDatatable into
 * the table returned.
 */
using brinoria.listados.Clases;
using System;

using System.Linq;
using System.Windows.Forms;
using brinoria.db;

namespace gardenix.trazabilidad.Negocio.Listados
{
    using System.Data;

    public partial class LotesHistoricoMovimientos : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Returns a table with the columns pk1 (the articulo or componente value), fk1 (talla),
        /// fk2 (color), pk2 (lot) and field3, which is always "V". Rows come from tdtcurproducE
        /// first, then from tdtcurproducS when it yields any. Both inputs must carry every column
        /// read by name below, including the component columns with and without the 2 suffix.
        /// </summary>
        private DataTable _Produccio_Agrupar(DataTable tdtcurproducE, DataTable tdtcurproducS)
        {
            // Only a placeholder; it is replaced by listcurprodE before returning.
            DataTable tdtFinalDatatable = new DataTable();
            
            // Item pass over E: rows whose lote is blank after trimming are skipped, and each
            // remaining distinct empresa, numero, articulo and lote combination becomes one row
            // tagged orden 1.
            var grouped =
                (from item in tdtcurproducE.AsEnumerable()
                 where item.Field<string>("lote").Trim() != ""
                 group item by new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), articulo = item.Field<string>("articulo"), lote = item.Field<string>("lote") } into g
                 select new
                 {
                     // Every non-key column is the Max over the group, taken column by column, so
                     // one output row can mix values from different source rows. For example, two
                     // rows of the same lot with unidades 5 and 8 and peso 3 and 2 give unidades 8
                     // and peso 3. The nullable Max over caducidad and comcad ignores nulls and
                     // yields null only when no row in the group has a date.
                     empresa = g.Key.empresa,
                     numero = g.Key.numero,
                     articulo = g.Key.articulo,
                     nombre = g.Max(x => x.Field<string>("nombre")),
                     lote = g.Key.lote,
                     orden = 1,
                     fecha = g.Max(x => x.Field<DateTime>("fecha")),
                     letra = g.Max(x => x.Field<string>("letra")),
                     tipo = g.Max(x => x.Field<string>("tipo")),
                     cuenta = g.Max(x => x.Field<string>("cuenta")),
                     nomcuen = g.Max(x => x.Field<string>("nomcuen")),
                     periodo = g.Max(x => x.Field<string>("periodo")),
                     caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                     unidades = g.Max(x => x.Field<decimal>("unidades")),
                     comcad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("comcad")),
                     almacen = g.Max(x => x.Field<string>("almacen")),
                     peso= g.Max(x => x.Field<decimal>("peso")),
                     talla = g.Max(x => x.Field<string>("talla")),
                     color = g.Max(x => x.Field<string>("color")),
                     componente2 = g.Max(x => x.Field<string>("componente2")),
                     comnombre2 = g.Max(x => x.Field<string>("comnombre2")),
                     comlot2 = g.Max(x => x.Field<string>("comlot2")),
                     comuni2 = g.Max(x => x.Field<decimal>("comuni2")),
                     compeso2 = g.Max(x => x.Field<decimal>("compeso2")),
                     comtalla2 = g.Max(x => x.Field<string>("comtalla2")),
                     comcolor2 = g.Max(x => x.Field<string>("comcolor2")),

                 });

            // Materialises the grouped rows as a DataTable through the __CopyToDataTable extension
            // so that a view can sort them.
            DataTable tdtProducE = grouped.__CopyToDataTable();

            // Sorting through DefaultView and copying with ToTable fixes the row order by empresa
            // then numero, which is the order the item rows later enter the union.
            tdtProducE.DefaultView.Sort = "empresa ASC, numero ASC "; ;
            tdtProducE = tdtProducE.DefaultView.ToTable();

            // Component pass over E: rows are kept when comlot is not blank, and they are grouped
            // by empresa, numero, componente and comlot. A component lot that appears on several
            // lines of the same document therefore collapses to one row tagged orden 2.
            var grouped1 =
                (from item in tdtcurproducE.AsEnumerable()
                 where item.Field<string>("comlot").Trim() != ""
                 group item by new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), componente = item.Field<string>("componente"), comlot = item.Field<string>("comlot") } into g
                 select new
                 {
                     // The component columns without the 2 suffix are copied into the columns with
                     // it, so item and component rows share one schema. Here articulo and lote are
                     // group maxima, not keys.
                     empresa = g.Key.empresa,
                     numero = g.Key.numero,
                     articulo = g.Max(x => x.Field<string>("articulo")),
                     nombre = g.Max(x => x.Field<string>("nombre")),
                     lote = g.Max(x => x.Field<string>("lote")),
                     orden = 2,
                     fecha = g.Max(x => x.Field<DateTime>("fecha")),
                     letra = g.Max(x => x.Field<string>("letra")),
                     tipo = g.Max(x => x.Field<string>("tipo")),
                     cuenta = g.Max(x => x.Field<string>("cuenta")),
                     nomcuen = g.Max(x => x.Field<string>("nomcuen")),
                     periodo = g.Max(x => x.Field<string>("periodo")),
                     caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                     unidades = g.Max(x => x.Field<decimal>("unidades")),
                     comcad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("comcad")),
                     almacen = g.Max(x => x.Field<string>("almacen")),
                     peso = g.Max(x => x.Field<decimal>("peso")),
                     talla = g.Max(x => x.Field<string>("talla")),
                     color = g.Max(x => x.Field<string>("color")),
                     componente2 = g.Key.componente,
                     comnombre2 = g.Max(x => x.Field<string>("comnombre")),
                     comlot2 = g.Key.comlot,
                     comuni2 = g.Max(x => x.Field<decimal>("comuni")),
                     compeso2 = g.Max(x => x.Field<decimal>("compeso")),
                     comtalla2 = g.Max(x => x.Field<string>("comtalla")),
                     comcolor2 = g.Max(x => x.Field<string>("comcolor")),

                 });

            // Kept apart from tdtProducE because the union below reads this table's componente2,
            // comtalla2, comcolor2 and comlot2 columns rather than articulo, talla, color and
            // lote.
            DataTable tdtProducE1 = grouped1.__CopyToDataTable();

            tdtProducE1.DefaultView.Sort = "empresa ASC, numero ASC "; ;
            tdtProducE1 = tdtProducE1.DefaultView.ToTable();



            // Item grouping for S, identical in key, filter and aggregation to the item pass over
            // E.
            var grouped2 =
                (from item in tdtcurproducS.AsEnumerable()
                 where item.Field<string>("lote").Trim() != ""
                 group item by new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), articulo = item.Field<string>("articulo"), lote = item.Field<string>("lote") } into g
                 select new
                 {
                     empresa = g.Key.empresa,
                     numero = g.Key.numero,
                     articulo = g.Key.articulo,
                     nombre = g.Max(x => x.Field<string>("nombre")),
                     lote = g.Key.lote,
                     orden = 1,
                     fecha = g.Max(x => x.Field<DateTime>("fecha")),
                     letra = g.Max(x => x.Field<string>("letra")),
                     tipo = g.Max(x => x.Field<string>("tipo")),
                     cuenta = g.Max(x => x.Field<string>("cuenta")),
                     nomcuen = g.Max(x => x.Field<string>("nomcuen")),
                     periodo = g.Max(x => x.Field<string>("periodo")),
                     caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                     unidades = g.Max(x => x.Field<decimal>("unidades")),
                     comcad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("comcad")),
                     almacen = g.Max(x => x.Field<string>("almacen")),
                     peso= g.Max(x => x.Field<decimal>("peso")),
                     talla = g.Max(x => x.Field<string>("talla")),
                     color = g.Max(x => x.Field<string>("color")),
                     componente2 = g.Max(x => x.Field<string>("componente2")),
                     comnombre2 = g.Max(x => x.Field<string>("comnombre2")),
                     comlot2 = g.Max(x => x.Field<string>("comlot2")),
                     comuni2 = g.Max(x => x.Field<decimal>("comuni2")),
                     compeso2 = g.Max(x => x.Field<decimal>("compeso2")),
                     comtalla2 = g.Max(x => x.Field<string>("comtalla2")),
                     comcolor2 = g.Max(x => x.Field<string>("comcolor2")),

                 });

            // tdtProducS holds the S item rows and feeds the first half of the S union.
            DataTable tdtProducS = grouped2.__CopyToDataTable();

            tdtProducS.DefaultView.Sort = "empresa ASC, numero ASC "; ;
            tdtProducS = tdtProducS.DefaultView.ToTable();

            // Component grouping for S, mirroring the E component pass with the same key and the
            // same renaming into the 2-suffixed columns.
            var grouped3 =
                (from item in tdtcurproducS.AsEnumerable()
                 where item.Field<string>("comlot").Trim() != ""
                 group item by new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), componente = item.Field<string>("componente"), comlot = item.Field<string>("comlot") } into g
                 select new
                 {
                     empresa = g.Key.empresa,
                     numero = g.Key.numero,
                     articulo = g.Max(x => x.Field<string>("articulo")),
                     nombre = g.Max(x => x.Field<string>("nombre")),
                     lote = g.Max(x => x.Field<string>("lote")),
                     orden = 2,
                     fecha = g.Max(x => x.Field<DateTime>("fecha")),
                     letra = g.Max(x => x.Field<string>("letra")),
                     tipo = g.Max(x => x.Field<string>("tipo")),
                     cuenta = g.Max(x => x.Field<string>("cuenta")),
                     nomcuen = g.Max(x => x.Field<string>("nomcuen")),
                     periodo = g.Max(x => x.Field<string>("periodo")),
                     caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                     unidades = g.Max(x => x.Field<decimal>("unidades")),
                     comcad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("comcad")),
                     almacen = g.Max(x => x.Field<string>("almacen")),
                     peso = g.Max(x => x.Field<decimal>("peso")),
                     talla = g.Max(x => x.Field<string>("talla")),
                     color = g.Max(x => x.Field<string>("color")),
                     componente2 = g.Key.componente,
                     comnombre2 = g.Max(x => x.Field<string>("comnombre")),
                     comlot2 = g.Key.comlot,
                     comuni2 = g.Max(x => x.Field<decimal>("comuni")),
                     compeso2 = g.Max(x => x.Field<decimal>("compeso")),
                     comtalla2 = g.Max(x => x.Field<string>("comtalla")),
                     comcolor2 = g.Max(x => x.Field<string>("comcolor")),

                 });

            // tdtProducS1 is the S counterpart of tdtProducE1 and is read only by the second half
            // of the S union.
            DataTable tdtProducS1 = grouped3.__CopyToDataTable();

            tdtProducS1.DefaultView.Sort = "empresa ASC, numero ASC "; ;
            tdtProducS1 = tdtProducS1.DefaultView.ToTable();

            //AQUI TENDRIAMOS EL LIST CON LOS REGISTROS POR LOTE //

            //HAGO LA UNION DEL LIST DE MOVIMIENTOS CONSUMIDOS + PRODUCIDOS
            var combined = tdtProducE.AsEnumerable()
             .Select(a => new
             {
                 pk1 = a.Field<string>("articulo"),
                 fk1 = a.Field<string>("talla"),
                 fk2 = a.Field<string>("color"),
                 pk2 = a.Field<string>("lote"),
                 field3 = "V" // from table 'a', to differentiate in the generic Linq select
             })

                .Union(

                 tdtProducE1.AsEnumerable()
                 .Where(b => b.Field<string>("comlot2").Trim()!="")
                 .Where(b => b.Field<decimal>("comuni2")!=0)
                 .Select(b => new
                 {
                     pk1 = b.Field<string>("componente2"),
                     fk1 = b.Field<string>("comtalla2"),
                     fk2 = b.Field<string>("comcolor2"),
                     pk2 = b.Field<string>("comlot2"),
                     field3 = "V" // from table 'b'
                 })
                );


            // The S union mirrors the E union built just above, with one difference: S component
            // rows are kept whatever their comuni2, while on the E side a component row whose
            // comuni2 is 0 is dropped. Union compares the anonymous rows by value on all five
            // properties. A lot that appears both as item and as component with the same code,
            // talla and color is therefore listed once, and the item rows keep their sorted order
            // ahead of the added component rows.
            var combined1 = tdtProducS.AsEnumerable()
                .Select(a => new
                {
                    pk1 = a.Field<string>("articulo"),
                    fk1 = a.Field<string>("talla"),
                    fk2 = a.Field<string>("color"),
                    pk2 = a.Field<string>("lote"),
                    field3 = "V" // from table 'a', to differentiate in the generic Linq select
                })

                   .Union(

                    tdtProducS1.AsEnumerable()
                    .Where(b => b.Field<string>("comlot2").Trim() != "")
                    .Select(b => new
                    {
                        pk1 = b.Field<string>("componente2"),
                        fk1 = b.Field<string>("comtalla2"),
                        fk2 = b.Field<string>("comcolor2"),
                        pk2 = b.Field<string>("comlot2"),
                        field3 = "V" // from table 'b'
                    })
                   );

            // The merged E keys are always materialised, because they form the base table passed
            // by reference below.
            DataTable listcurprodE = combined.__CopyToDataTable();

            // Count enumerates the S union once only to check whether it has rows, and the copy on
            // the next line enumerates it again. An empty S side therefore leaves listcurprodE as
            // built from E alone.
            if (combined1 != null && combined1.Count() > 0)
            {
                DataTable listcurprodS = combined1.__CopyToDataTable();
                // SQLUnionDatatable receives listcurprodE by ref, so the table it leaves in that
                // variable is what gets returned.
                if (listcurprodS != null && listcurprodS.Rows.Count > 0)
                    DBfunctions.SQLUnionDatatable(ref listcurprodE, listcurprodS);
            }

            // At this point the result holds the E keys plus whatever the S keys contributed
            // through the union call.
            tdtFinalDatatable = listcurprodE;


            return tdtFinalDatatable;
        }
    }
}
