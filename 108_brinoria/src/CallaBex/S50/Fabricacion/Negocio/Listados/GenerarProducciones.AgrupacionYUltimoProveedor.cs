/*
 * Condenses the listing's working DataTables with LINQ. One method merges the rows of ldtResult
 * that share article code, size, colour and warehouse into one row. It keeps only the groups whose
 * summed filtro falls below a threshold picked from loCmbUnidPedir, and writes them back into
 * ldtResult. The other method first runs _LinqGroupLast_ldtRef1, then left-joins ldtRef1 to
 * ldtRef2 on article, size, colour and last date, and stores the rows sorted by article in
 * ldtReferPro. Both read and replace fields of the partial class, so those tables must be filled
 * before either method runs, and the methods hand back their results only through those fields.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.objetos;
using System.Windows;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    /// <summary>
    /// Clase que contiene los listados en base a los parámetros de generacionproduccciones
    /// </summary>
    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {
        #region Métodos especiales para el listado

        #region Métodos para LINQ

        /// <summary>Método privado que realiza un tratamiento linq 
        /// para agrupar todos resultados que son iguales.</summary>
        /// <remarks>No requiere navegador ni comando</remarks>
        /// <history> US17954 - 23/09/2021</history> 
        private void _LinqAgruparResultado()
        {
            // Rows are grouped on the four key columns as read, without trimming, so values that
            // differ only in spaces form separate groups. The threshold depends on the selected
            // index: 0 uses zero, 1 uses the summed minimo, 2 uses the summed maximo, and any
            // other index uses the summed maximo unless it is zero, in which case it uses the
            // summed minimo. The comparison is strict: with index 3, maximo summing to 0, minimo
            // to 10 and filtro to 4, the group is kept, but with filtro 10 it is dropped.
            var ldtAuxiliar = ldtResult.AsEnumerable()
                    .GroupBy(c => new { codigo = c.Field<string>("codigo"), talla = c.Field<string>("talla"), color = c.Field<string>("color"), almacen = c.Field<string>("almacen") })
                    .Where(g => g.Sum(y => y.Field<decimal>("filtro")) < (loCmbUnidPedir.SelectedIndex == 0 ? 0 :
                                    loCmbUnidPedir.SelectedIndex == 1 ? g.Sum(y => y.Field<decimal>("minimo")) :
                                    loCmbUnidPedir.SelectedIndex == 2 ? g.Sum(y => y.Field<decimal>("maximo")) :
                                    g.Sum(y => y.Field<decimal>("maximo")) == 0 ? g.Sum(y => y.Field<decimal>("minimo")) : g.Sum(y => y.Field<decimal>("maximo"))))
                    .Select(g => new
                    {
                        codigo = g.Key.codigo
                    ,
                        nomart = g.Max(y => y.Field<string>("nomart"))
                    ,
                        talla = g.Key.talla
                    ,
                        color = g.Key.color
                    ,
                        almacen = g.Key.almacen
                    ,
                        proveedor = g.Max(y => y.Field<string>("proveedor"))
                    ,
                        nomprov = g.Max(y => y.Field<string>("nomprov"))
                    ,
                        pcompra = g.Sum(y => y.Field<decimal>("pcompra"))
                    ,
                        dto1 = g.Sum(y => y.Field<decimal>("dto1"))
                    ,
                        dto2 = g.Sum(y => y.Field<decimal>("dto2"))
                    ,
                        dto4 = g.Sum(y => y.Field<decimal>("dto4"))
                    ,
                        dto5 = g.Sum(y => y.Field<decimal>("dto5"))
                    ,
                        dto6 = g.Sum(y => y.Field<decimal>("dto6"))
                    ,
                        dto7 = g.Sum(y => y.Field<decimal>("dto7"))
                    ,
                        moneda = g.Max(y => y.Field<string>("moneda"))
                    ,
                        nommoneda = g.Max(y => y.Field<string>("nommoneda"))
                    ,
                        fecha_ult = g.Max(y => y.Field<DateTime>("fecha_ult"))
                    ,
                        minimo = g.Sum(y => y.Field<decimal>("minimo"))
                    ,
                        maximo = g.Sum(y => y.Field<decimal>("maximo"))
                    ,
                        stock = g.Sum(y => y.Field<decimal>("stock"))
                    ,
                        penserv = g.Sum(y => y.Field<decimal>("penserv"))
                    ,
                        penreb = g.Sum(y => y.Field<decimal>("penreb"))
                    ,
                        prod = g.Sum(y => y.Field<decimal>("prod"))
                    ,
                        pteprod = g.Sum(y => y.Field<decimal>("pteprod"))
                    ,
                        prevision = g.Sum(y => y.Field<decimal>("prevision"))
                    ,
                        trans = g.Sum(y => y.Field<decimal>("trans"))
                    ,
                        ptetrans = g.Sum(y => y.Field<decimal>("ptetrans"))
                    ,
                        previsiont = g.Sum(y => y.Field<decimal>("previsiont"))
                    ,
                        pedido = g.Sum(y => y.Field<decimal>("pedido"))
                    ,
                        sv = g.Sum(y => y.Field<decimal>("sv"))
                    ,
                        filtro = g.Sum(y => y.Field<decimal>("filtro"))
                    ,
                        lcolor = g.Max(y => y.Field<bool>("lcolor"))
                    ,
                        existereferpro = g.Max(y => y.Field<bool>("existereferpro"))
                    ,
                        marca = g.Max(y => y.Field<string>("marca"))
                    ,
                        familia = g.Max(y => y.Field<string>("familia"))
                    ,
                        subfamilia = g.Max(y => y.Field<string>("subfamilia"))
                    ,
                        lnstockpend = g.Sum(y => y.Field<decimal>("lnstockpend"))
                    , 
                        unicaja = g.Sum(y => y.Field<decimal>("unicaja"))
                    , 
                        peso = g.Sum(y => y.Field<decimal>("peso"))
                    });
                    // The filtered groups replace ldtResult, so later code sees one row per key
                    // combination, and the ungrouped rows can no longer be reached through this
                    // field.
                    ldtResult = ldtAuxiliar.__CopyToDataTable();
        }

        /// <summary>Método privado que realiza un tratamiento linq 
        /// para devolver ultima refer pro en encontrarla 
        /// sin filtrar por grupo de cliente.</summary>
        /// <remarks>No requiere navegador ni comando</remarks>
        /// <history> US17954 - 23/09/2021</history> 
        private void _LinqUltimaReferPro()
        {

            // This call must come before the join, because the join reads ldtRef1 in the state
            // this call leaves it.
            _LinqGroupLast_ldtRef1();

            // This is a left outer join. Each ldtRef1 row appears once for every ldtRef2 row with
            // an equal key, or once when no such row exists.
            var ldtAuxiliar = from a in ldtRef1.AsEnumerable()
                              join b in ldtRef2.AsEnumerable()
                                on new
                                {
                                    // Text keys are trimmed on both sides so that padding does not
                                    // prevent a match. A null in articulo, talla or color would
                                    // throw on Trim. The date must match exactly, including its
                                    // time part.
                                    articulo = a.Field<string>("articulo").Trim(),
                                    talla = a.Field<string>("talla").Trim(),
                                    color = a.Field<string>("color").Trim(),
                                    fecha = a.Field<DateTime>("fecha_ult")
                                }
                                equals
                                new
                                {
                                    // The ldtRef2 key is built the same way, with the same member
                                    // names and order, because anonymous-type equality needs
                                    // matching members on both sides.
                                    articulo = b.Field<string>("articulo").Trim(),
                                    talla = b.Field<string>("talla").Trim(),
                                    color = b.Field<string>("color").Trim(),
                                    fecha = b.Field<DateTime>("fecha_ult")
                                } into leftJoin
                              from b in leftJoin.DefaultIfEmpty()
                              select new
                              {
                                  // Every output value is taken untrimmed from the ldtRef1 row,
                                  // and existereferpro is set to true on every row.
                                  articulo = a.Field<string>("articulo"),
                                  talla = a.Field<string>("talla"),
                                  color = a.Field<string>("color"),
                                  proveedor = a.Field<string>("proveedor"),
                                  nombre = a.Field<string>("nombre"),
                                  moneda = a.Field<string>("moneda"),
                                  nommoneda = a.Field<string>("nommoneda"),
                                  pcompra = a.Field<decimal>("pcompra"),
                                  dto1 = a.Field<decimal>("dto1"),
                                  dto2 = a.Field<decimal>("dto2"),
                                  dto4 = a.Field<decimal>("dto4"),
                                  dto5 = a.Field<decimal>("dto5"),
                                  dto6 = a.Field<decimal>("dto6"),
                                  dto7 = a.Field<decimal>("dto7"),
                                  fecha_ult = a.Field<DateTime>("fecha_ult"),
                                  coste = a.Field<decimal>("coste"),
                                  costemon = a.Field<decimal>("costemon"),
                                  marca = a.Field<string>("marca"),
                                  familia = a.Field<string>("familia"),
                                  subfamilia = a.Field<string>("subfamilia"),
                                  existereferpro = true
                              };
            // Sorting by article uses the untrimmed code, and the sorted rows become ldtReferPro,
            // replacing any earlier contents of that field.
            ldtReferPro = ldtAuxiliar.OrderBy(c => c.articulo).__CopyToDataTable();
        }

        #endregion

        #endregion

    }
}
