/*
 * Builds one table of every distinct article, talla, color and lot combination found in two
 * movement tables, tdtcurtranE and tdtcurtranS. Each input is grouped twice, once by its own lote
 * and once by its component lot comlot, and each grouping is sorted by empresa and numero. For
 * each input, the lot and component groupings are cut down to the four identifying columns plus a
 * constant T and merged without duplicates. The tdtcurtranE result is then combined with the
 * tdtcurtranS result through DBfunctions.SQLUnionDatatable.
 */
using System;
using System.Linq;
using System.Data;

using brinoria.listados.Clases;
using brinoria.db;

namespace gardenix.trazabilidad.Negocio.Listados
{
    public partial class LotesHistoricoMovimientos : brinoria.listados.Clases.Listados



    {
        /// <summary>
        /// In rows that pass the filters, fecha, unidades, peso, comuni, compeso, comuni2 and
        /// compeso2 must be non-null, because Field&lt;DateTime&gt; and Field&lt;decimal&gt; throw
        /// on DBNull. lote and comlot must be non-null in every row, because Trim is called on
        /// them.
        /// </summary>
        private DataTable _Transformacio_Agrupar(DataTable tdtcurtranE, DataTable tdtcurtranS)
        {

            DataTable y = new DataTable();

            // Rows whose lote is empty or only spaces are dropped. The rest form one group per
            // empresa, numero, articulo and lote, so repeated rows for the same lot collapse into
            // one.
            y = (from item in tdtcurtranE.AsEnumerable()
                 where item.Field<string>("lote").Trim() != ""
                 group item by new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), articulo = item.Field<string>("articulo"), lote = item.Field<string>("lote") } into g
                 select new
                 {
                     g.Key.empresa,
                     g.Key.numero,
                     g.Key.articulo,
                     nombre = g.Max(x => x.Field<string>("nombre")),
                     g.Key.lote,
                     movimiento= 1,
                     fecha = g.Max(x => x.Field<DateTime>("fecha")),
                     letra = g.Max(x => x.Field<string>("letra")),
                     tipo = g.Max(x => x.Field<string>("tipo")),
                     cuenta = g.Max(x => x.Field<string>("cuenta")),
                     nomcuen = g.Max(x => x.Field<string>("nomcuen")),
                     periodo = g.Max(x => x.Field<string>("periodo")),
                     caducidad= g.Max(x => x.Field<DateTime?>("caducidad")),
                     unidades = g.Max(x => x.Field<decimal>("unidades")),
                     comcad = g.Max(x => x.Field<DateTime?>("comcad")),
                     almacen = g.Max(x => x.Field<string>("almacen")),
                     peso = g.Max(x => x.Field<decimal>("peso")),
                     talla = g.Max(x => x.Field<string>("talla")),
                     color = g.Max(x => x.Field<string>("color")),
                     componente2 = g.Max(x =>x.Field<string>("componente2")),
                     comnombre2 = g.Max(x => x.Field<string>("comnombre2")),
                     comlot2 = g.Max(x => x.Field<string>("comlot2")),
                     comuni2 = g.Max(x => x.Field<decimal>("comuni2")),
                     compeso2 = g.Max(x => x.Field<decimal>("compeso2")),
                     comtalla2 = g.Max(x => x.Field<string>("comtalla2")),
                     comcolor2 = g.Max(x => x.Field<string>("comcolor2"))





                 }).__CopyToDataTable();




            // Setting the view sort leaves y unordered; ToTable copies the rows in view order, so
            // _qcursert is the sorted table used later.
            y.DefaultView.Sort = "empresa ASC, numero ASC ";
            DataTable _qcursert = y.DefaultView.ToTable();

            DataTable x2 = new DataTable();

            // The same input, now kept when comlot is not blank and grouped by empresa, numero,
            // componente and comlot, so one row can feed both this table and the one above. Here
            // articulo and lote are maxima instead of keys.
            x2 = (from item in tdtcurtranE.AsEnumerable()
                  where item.Field<string>("comlot").Trim() != ""
                  group item by new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), componente = item.Field<string>("componente"), comlot = item.Field<string>("comlot") } into g
                  select new
                  {
                      g.Key.empresa,
                      g.Key.numero,
                      articulo = g.Max(x => x.Field<string>("articulo")),
                      nombre = g.Max(x => x.Field<string>("nombre")),
                      lote = g.Max(x => x.Field<string>("lote")),
                      movimiento = 2,
                      fecha = g.Max(x => x.Field<DateTime>("fecha")),
                      letra = g.Max(x => x.Field<string>("letra")),
                      tipo = g.Max(x => x.Field<string>("tipo")),
                      cuenta = g.Max(x => x.Field<string>("cuenta")),
                      nomcuen = g.Max(x => x.Field<string>("nomcuen")),
                      periodo = g.Max(x => x.Field<string>("periodo")),
                      caducidad = g.Max(x => x.Field<DateTime?>("caducidad")),
                      unidades = g.Max(x => x.Field<decimal>("unidades")),
                      comcad = g.Max(x => x.Field<DateTime?>("comcad")),
                      almacen = g.Max(x => x.Field<string>("almacen")),
                      peso = g.Max(x => x.Field<decimal>("peso")),
                      talla = g.Max(x => x.Field<string>("talla")),
                      color = g.Max(x => x.Field<string>("color")),
                      componente = g.Key.componente,
                      comnombre = g.Max(x => x.Field<string>("comnombre")),
                      comlot = g.Key.comlot,
                      comuni = g.Max(x => x.Field<decimal>("comuni")),
                      compeso = g.Max(x => x.Field<decimal>("compeso")),
                      comtalla = g.Max(x => x.Field<string>("comtalla")),
                      comcolor = g.Max(x => x.Field<string>("comcolor"))





                  }).__CopyToDataTable();


            // The sorted copy replaces x2; this order reaches the output, since Union keeps rows
            // in first-seen order.
            x2.DefaultView.Sort = "empresa ASC, numero ASC ";
            x2 = x2.DefaultView.ToTable();

            DataTable i = new DataTable();

            // Same lot grouping as for tdtcurtranE, applied to tdtcurtranS.
            i = (from item in tdtcurtranS.AsEnumerable()
                 where item.Field<string>("lote").Trim() != ""
                 group item by new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), articulo = item.Field<string>("articulo"), lote = item.Field<string>("lote") } into g
                 select new
                 {
                     g.Key.empresa,
                     g.Key.numero,
                     g.Key.articulo,
                     nombre = g.Max(x => x.Field<string>("nombre")),
                     g.Key.lote,
                     movimiento = 1,
                     fecha = g.Max(x => x.Field<DateTime>("fecha")),
                     letra = g.Max(x => x.Field<string>("letra")),
                     tipo = g.Max(x => x.Field<string>("tipo")),
                     cuenta = g.Max(x => x.Field<string>("cuenta")),
                     nomcuen = g.Max(x => x.Field<string>("nomcuen")),
                     periodo = g.Max(x => x.Field<string>("periodo")),
                     caducidad = g.Max(x => x.Field<DateTime?>("caducidad")),
                     unidades = g.Max(x => x.Field<decimal>("unidades")),
                     comcad = g.Max(x => x.Field<DateTime?>("comcad")),
                     almacen = g.Max(x => x.Field<string>("almacen")),
                     peso = g.Max(x => x.Field<decimal>("peso")),
                     talla = g.Max(x => x.Field<string>("talla")),
                     color = g.Max(x => x.Field<string>("color")),
                     componente2 = g.Max(x => x.Field<string>("componente2")),
                     comnombre2 = g.Max(x => x.Field<string>("comnombre2")),
                     comlot2 = g.Max(x => x.Field<string>("comlot2")),
                     comuni2 = g.Max(x => x.Field<decimal>("comuni2")),
                     compeso2 = g.Max(x => x.Field<decimal>("compeso2")),
                     comtalla2 = g.Max(x => x.Field<string>("comtalla2")),
                     comcolor2 = g.Max(x => x.Field<string>("comcolor2"))





                 }).__CopyToDataTable();




            i.DefaultView.Sort = "empresa ASC, numero ASC ";
            i = i.DefaultView.ToTable();

            DataTable iz = new DataTable();

            // Same component grouping as x2, applied to tdtcurtranS.
            iz = (from item in tdtcurtranS.AsEnumerable()
                  where item.Field<string>("comlot").Trim() != ""
                  group item by new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), componente = item.Field<string>("componente"), comlot = item.Field<string>("comlot") } into g
                  select new
                  {
                      g.Key.empresa,
                      g.Key.numero,
                      articulo = g.Max(x => x.Field<string>("articulo")),
                      nombre = g.Max(x => x.Field<string>("nombre")),
                      lote = g.Max(x => x.Field<string>("lote")),
                      movimiento = 2,
                      fecha = g.Max(x => x.Field<DateTime>("fecha")),
                      letra = g.Max(x => x.Field<string>("letra")),
                      tipo = g.Max(x => x.Field<string>("tipo")),
                      cuenta = g.Max(x => x.Field<string>("cuenta")),
                      nomcuen = g.Max(x => x.Field<string>("nomcuen")),
                      periodo = g.Max(x => x.Field<string>("periodo")),
                      caducidad = g.Max(x => x.Field<DateTime?>("caducidad")),
                      unidades = g.Max(x => x.Field<decimal>("unidades")),
                      comcad = g.Max(x => x.Field<DateTime?>("comcad")),
                      almacen = g.Max(x => x.Field<string>("almacen")),
                      peso = g.Max(x => x.Field<decimal>("peso")),
                      talla = g.Max(x => x.Field<string>("talla")),
                      color = g.Max(x => x.Field<string>("color")),
                      componente = g.Key.componente,
                      comnombre = g.Max(x => x.Field<string>("comnombre")),
                      comlot = g.Key.comlot,
                      comuni = g.Max(x => x.Field<decimal>("comuni")),
                      compeso = g.Max(x => x.Field<decimal>("compeso")),
                      comtalla = g.Max(x => x.Field<string>("comtalla")),
                      comcolor = g.Max(x => x.Field<string>("comcolor"))





                  }).__CopyToDataTable();


            iz.DefaultView.Sort = "empresa ASC, numero ASC ";
            iz = iz.DefaultView.ToTable();





            // Component rows put componente, comtalla, comcolor and comlot where lot rows put
            // articulo, talla, color and lote, so a lot row with articulo A and lote L1 and a
            // component row with componente A and comlot L1, with equal talla and color, yield one
            // row. Union compares the anonymous objects field by field with ordinal string
            // equality, so values differing in case or trailing spaces stay separate.
            var _ei = (from a in _qcursert.AsEnumerable()
                       select new { articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color"), lote = a.Field<string>("lote"), T = "V" }).Union
                      (from b in x2.AsEnumerable()
                       where b.Field<string>("comlot").Trim() != ""
                       select new { articulo = b.Field<string>("componente"), talla = b.Field<string>("comtalla"), color = b.Field<string>("comcolor"), lote = b.Field<string>("comlot"), T = "V" })
                      .__CopyToDataTable();
            // The same merge for the tdtcurtranS tables; its result is added only after the checks
            // below.
            var _es = (from a in i.AsEnumerable()
                       select new { articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color"), lote = a.Field<string>("lote"), T = "V" }).Union
                      (from b in iz.AsEnumerable()
                       where b.Field<string>("comlot").Trim() != ""
                       select new { articulo = b.Field<string>("componente"), talla = b.Field<string>("comtalla"), color = b.Field<string>("comcolor"), lote = b.Field<string>("comlot"), T = "V" })
                       .__CopyToDataTable();

            // bq starts as the tdtcurtranE result and is passed by ref, so SQLUnionDatatable may
            // replace it with another table.
            DataTable bq = _ei;



            if (_es != null)
            {
                // When _es has no rows the call is skipped and only the tdtcurtranE result is
                // returned.
                if (_es.Rows.Count > 0)
                {
                    // Both tables here carry only articulo, talla, color, lote and T; aggregated
                    // columns such as fecha or unidades never leave the grouping queries.
                    DBfunctions.SQLUnionDatatable(ref bq, _es);
                }

            }

            return bq;



        }

    }
}
