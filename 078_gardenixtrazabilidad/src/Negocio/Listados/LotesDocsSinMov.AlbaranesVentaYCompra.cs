/*
 * Lists delivery-note lines for lot-tracked articles whose lot data is missing or inconsistent,
 * once for sales notes and once for purchase notes. Each method builds one SQL query joining note
 * headers, lines, articles, ARTLOT and the current year's lot rows, then runs it. It then splits
 * the result in memory into three tables: lines with units but no lot row, lot rows naming another
 * article, and lines whose lot units don't add up to the line units. Those three tables go to
 * _DocsSinMov_Acumular. When the query returns nothing, the empty result is instead stored in, or
 * unioned into, the shared _dtDades. Both queries yield the same column names in the same order.
 */
using System;
using System.Data;
using System.Linq;

namespace gardenix.trazabilidad.Negocio.Listados
{
    public partial class LotesDocsSinMov : brinoria.listados.Clases.Listados
    {
        #region DOCUMENTOS SIN MOVIMIENTO

        /// <summary>
        /// Sales-note variant. When tlEmpty is true the query is forced to return no rows, so the
        /// call only seeds or extends _dtDades with the result's columns.
        /// </summary>
        private void _DocsSinMov_Ltalbve(bool tlEmpty = false)
        {
            string informe_ventas = string.Empty;
            System.Data.DataTable tmp_dtDades = new System.Data.DataTable();
            // The account column depends on _lTorbetro, so cuenta holds either clienteerp or codigo.
            string cliente        = this._lTorbetro ? "cli.clienteerp" : "cli.codigo";
            // The year comes from the global wc_any variable. It is quoted through SQLString in
            // the TPV join but inserted as it stands in the lt.periodo condition.
            string ejercicio      = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));

            // Column aliases and order match the purchase query so the two results line up.
            // documento is a 15-space placeholder and tipo AV marks sales rows.
            informe_ventas = " SELECT d.empresa, d.numero, d.letra, d.linia, " +
                    " d.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " + cliente + " as cuenta, " +
                    " d.talla, d.color, d.unidades, coalesce(lt.unidades,0) as unilot, " +
                    " coalesce(lt.articulo,'') as artlot, 'AV' as tipo, space(15) as documento, 'ALBARANES DE VENTA' as tipo_documento " +
                    " FROM (" + brinoria.db.DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "D_ALBVEN") + " d " +
                    " ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra ";
            // Because this is an inner join, enabling TPV keeps only notes that have a TPV header
            // for the current year whose tipo_doc is not 1.
            if (this._lTieneTpv)
            {
                informe_ventas += " INNER JOIN " + brinoria.db.DB.SQLDatabase("TPV", "C_ALBVEN") + " t " +
                    " ON c.empresa = t.empresa AND c.numero = t.numero AND c.letra = t.letra AND " +
                    " t.ejercicio = " + brinoria.db.DB.SQLString(ejercicio) +
                    " AND t.tipo_doc != 1 ";
            }
            // Only articles with stock = 0 and an ARTLOT row with lote = 1 dated on or before the
            // note are listed. The LEFT JOIN to LTALBVE gives one row per lot line, or a single
            // row with unilot 0 and empty artlot when the line has none.
            informe_ventas += " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                    " ON d.articulo = a.codigo AND a.stock = 0 " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "ARTLOT") + " la " +
                    " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
                    " ON c.cliente = cli.codigo " +
                    " ) " +
                    " LEFT JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBVE") + " lt " +
                    " ON lt.periodo = " + ejercicio +
                    " AND lt.empresa = d.empresa AND lt.numero = d.numero AND lt.letra = d.letra AND " +
                    " lt.linia = d.linia " +
                    " WHERE " + brinoria.global.EW_GLOBAL._Consolida("c.Empresa");
            // Appending 1 = 2 to the WHERE clause keeps the SQL valid while matching no rows, so
            // the call still returns the column schema.
            if (tlEmpty)
            {
                informe_ventas += " AND 1 = 2";
            }
            else
            {
                // Documentos POR OTRO Filtros!!!
                informe_ventas += this._cFiltro;
                // Almacenes
                informe_ventas += this._Filtro_String(this._Filtros,
                    brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen,
                    "c", "almacen");
            }

            brinoria.db.DB.SQLExec(informe_ventas, ref tmp_dtDades);

            // An empty result ends the method here without calling _DocsSinMov_Acumular. The first
            // call stores the table in _dtDades; later calls union it into what is already there.
            if (tmp_dtDades.Rows.Count == 0)
            {
                // Primer laps
                if (this._dtDades == null)
                {
                    this._dtDades = tmp_dtDades;
                }
                else
                {
                    brinoria.db.DBfunctions.SQLUnionDatatable(ref this._dtDades, tmp_dtDades);
                }
                return;
            }

            // Con movimientos sin lote declarado!!!
            var cursinmov = from curdocs in tmp_dtDades.AsEnumerable()
                            where curdocs.Field<string>("artlot").Trim() == string.Empty &&
                            curdocs.Field<decimal>("unidades") != 0
                            select curdocs;

            // An empty new DataTable is used when nothing matches, because CopyToDataTable throws
            // on an empty sequence. For example, a 5-unit line with no LTALBVE row arrives with
            // artlot '' and lands here; a 0-unit line does not.
            var tsinmov = new System.Data.DataTable();
            if (cursinmov.Count() > 0)
            {
                tsinmov = cursinmov.CopyToDataTable();
            }

            // Con movimientos con lotes incompletos!!!!
            var curmovsol = from curinc in tmp_dtDades.AsEnumerable()
                            where curinc.Field<string>("artlot").Trim() != string.Empty &&
                            curinc.Field<string>("artlot").Trim() != curinc.Field<string>("articulo").Trim()
                            select curinc;

            // A row lands in tmovsol when its lot row names a different article from the note
            // line, compared after trimming both.
            var tmovsol = new System.Data.DataTable();
            if (curmovsol.Count() > 0)
            {
                tmovsol = curmovsol.CopyToDataTable();
            }

            // Sumar todo para obtener el sin movimiento!!!
            var tinc = from curinc in tmp_dtDades.AsEnumerable()
                       group curinc by new
                       {
                           // Grouping by the line key gathers the lot rows of one note line. The
                           // left join repeats d.unidades on each of them, so Max gives the line
                           // units while Sum adds the lot units. For 10 units with lots of 4 and
                           // 3, 10 != 7 and the line is kept. With lots of 6 and 4 it is dropped.
                           // A line with no lots sums to 0 and is left to tsinmov.
                           empresa = curinc.Field<string>("empresa"),
                           numero = curinc.Field<string>("numero"),
                           letra = curinc.Field<string>("letra"),
                           linia = curinc.Field<int>("linia"),
                       } into gfil
                       where gfil.Max(unitot => unitot.Field<decimal>("unidades")) !=
                             gfil.Sum(unilot => unilot.Field<decimal>("unilot")) &&
                             gfil.Sum(unilot => unilot.Field<decimal>("unilot")) != 0
                       select new
                       {
                           // Columns outside the key come through Max; for values repeated on
                           // every row of the group this returns that value, while artlot yields
                           // the greatest lot article code.
                           gfil.Key.empresa,
                           gfil.Key.numero,
                           gfil.Key.letra,
                           gfil.Key.linia,
                           articulo = gfil.Max(art => art.Field<string>("articulo")),
                           nombre_articulo = gfil.Max(art => art.Field<string>("nombre_articulo")),
                           almacen = gfil.Max(alm => alm.Field<string>("almacen")),
                           fecha = gfil.Max(fec => fec.Field<DateTime>("fecha")),
                           cuenta = gfil.Max(cta => cta.Field<string>("cuenta")),
                           talla = gfil.Max(tal => tal.Field<string>("talla")),
                           color = gfil.Max(col => col.Field<string>("color")),
                           unidades = gfil.Max(unitot => unitot.Field<decimal>("unidades")),
                           unilot = gfil.Sum(art => art.Field<decimal>("unilot")),
                           artlot = gfil.Max(art => art.Field<string>("artlot")),
                           tipo = gfil.Max(tip => tip.Field<string>("tipo")),
                           documento = gfil.Max(doc => doc.Field<string>("documento")),
                           tipo_documento = gfil.Max(dtip => dtip.Field<string>("tipo_documento")),
                       };

            var tdocincomp = new System.Data.DataTable();
            if (tinc.Count() > 0)
            {
                // The anonymous rows go through the __CopyToDataTable helper because the
                // framework's CopyToDataTable only accepts DataRow sequences.
                tdocincomp = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(tinc);
            }
            // Any of the three tables may be a column-less empty table. tmovsol and tdocincomp can
            // contain the same line, while tsinmov never shares a row with tmovsol, since artlot
            // is empty in one and non-empty in the other.
            this._DocsSinMov_Acumular(tsinmov, tmovsol, tdocincomp);
        }

        /// <summary>
        /// Purchase-note variant with the same flow. Purchase notes are keyed by empresa, numero
        /// and proveedor, so letra is filled with two spaces to keep the column set equal to the
        /// sales query.
        /// </summary>
        private void _DocsSinMov_Ltalbco(bool tlEmpty = false)
        {
            string informe_compras = string.Empty;
            System.Data.DataTable tmp_dtDades = new System.Data.DataTable();
            string ejercicio = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));

            // cuenta comes straight from c.proveedor, so no client join is needed. There is no TPV
            // join here, and tipo AC marks purchase rows.
            informe_compras = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia, " +
                    " d.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, c.proveedor as cuenta, " +
                    " d.talla, d.color, d.unidades, coalesce(lt.unidades,0) as unilot, " +
                    " coalesce(lt.articulo,'') as artlot, 'AC' as tipo, space(15) as documento, 'ALBARANES DE COMPRA' as tipo_documento " +
                    " FROM (" + brinoria.db.DB.SQLDatabase("GESTION", "C_ALBCOM") + " c " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "D_ALBCOM") + " d " +
                    " ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                    " ON d.articulo = a.codigo AND a.stock = 0 " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "ARTLOT") + " la " +
                    " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha " +
                    " ) " +
                    " LEFT JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBCO") + " lt " +
                    " ON lt.periodo = " + ejercicio +
                    " AND lt.empresa = d.empresa AND lt.numero = d.numero AND lt.proveedor = d.proveedor AND " +
                    " lt.linia = d.linia " +
                    " WHERE " + brinoria.global.EW_GLOBAL._Consolida("c.Empresa");
            // As in the sales method, 1 = 2 returns only the column schema for seeding or
            // extending _dtDades.
            if (tlEmpty)
            {
                informe_compras += " AND 1 = 2";
            }
            else
            {
                // Documentos POR OTRO Filtros!!!
                informe_compras += this._cFiltro;
                // Almacenes
                informe_compras += this._Filtro_String(this._Filtros,
                    brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen,
                    "c", "almacen");
            }

            brinoria.db.DB.SQLExec(informe_compras, ref tmp_dtDades);

            // An empty result goes into _dtDades as in the sales method, and no accumulation
            // happens.
            if (tmp_dtDades.Rows.Count == 0)
            {
                // Primer laps
                if (this._dtDades == null)
                {
                    this._dtDades = tmp_dtDades;
                }
                else
                {
                    brinoria.db.DBfunctions.SQLUnionDatatable(ref this._dtDades, tmp_dtDades);
                }
                return;
            }

            // Con movimientos sin lote declarado!!!
            var cursinmov = from curdocs in tmp_dtDades.AsEnumerable()
                            where curdocs.Field<string>("artlot").Trim() == string.Empty &&
                            curdocs.Field<decimal>("unidades") != 0
                            select curdocs;

            // Same guard against CopyToDataTable on an empty sequence; these are lines with
            // non-zero units and no LTALBCO row.
            var tsinmov = new System.Data.DataTable();
            if (cursinmov.Count() > 0)
            {
                tsinmov = cursinmov.CopyToDataTable();
            }

            // Con movimientos con lotes incompletos!!!!
            var curmovsol = from curinc in tmp_dtDades.AsEnumerable()
                            where curinc.Field<string>("artlot").Trim() != string.Empty &&
                            curinc.Field<string>("artlot").Trim() != curinc.Field<string>("articulo").Trim()
                            select curinc;

            // Only rows whose trimmed lot article differs from the line article are copied here.
            var tmovsol = new System.Data.DataTable();
            if (curmovsol.Count() > 0)
            {
                tmovsol = curmovsol.CopyToDataTable();
            }

            // Sumar todo para obtener el sin movimiento!!!
            var tinc = from curinc in tmp_dtDades.AsEnumerable()
                       group curinc by new
                       {
                           // cuenta is part of the key because a purchase line is identified by
                           // its supplier as well as empresa, numero and linia, matching the
                           // LTALBCO join. letra is constant here, so it adds nothing to the
                           // grouping.
                           empresa = curinc.Field<string>("empresa"),
                           numero = curinc.Field<string>("numero"),
                           cuenta = curinc.Field<string>("cuenta"),
                           letra = curinc.Field<string>("letra"),
                           linia = curinc.Field<int>("linia"),
                       } into gfil
                       where gfil.Max(unitot => unitot.Field<decimal>("unidades")) !=
                             gfil.Sum(unilot => unilot.Field<decimal>("unilot")) &&
                             gfil.Sum(unilot => unilot.Field<decimal>("unilot")) != 0
                       select new
                       {
                           // cuenta is later read from the key, whereas the sales grouping takes
                           // it with Max.
                           gfil.Key.empresa,
                           gfil.Key.numero,
                           gfil.Key.letra,
                           gfil.Key.linia,
                           articulo = gfil.Max(art => art.Field<string>("articulo")),
                           nombre_articulo = gfil.Max(art => art.Field<string>("nombre_articulo")),
                           almacen = gfil.Max(alm => alm.Field<string>("almacen")),
                           fecha = gfil.Max(fec => fec.Field<DateTime>("fecha")),
                           cuenta = gfil.Key.cuenta,
                           talla = gfil.Max(tal => tal.Field<string>("talla")),
                           color = gfil.Max(col => col.Field<string>("color")),
                           unidades = gfil.Max(unitot => unitot.Field<decimal>("unidades")),
                           unilot = gfil.Sum(art => art.Field<decimal>("unilot")),
                           artlot = gfil.Max(art => art.Field<string>("artlot")),
                           tipo = gfil.Max(tip => tip.Field<string>("tipo")),
                           documento = gfil.Max(doc => doc.Field<string>("documento")),
                           tipo_documento = gfil.Max(dtip => dtip.Field<string>("tipo_documento")),
                       };

            var tdocincomp = new System.Data.DataTable();
            if (tinc.Count() > 0)
            {
                tdocincomp = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(tinc);
            }
            // The purchase subsets reach _DocsSinMov_Acumular in the same order as the sales ones:
            // missing lots, other-article lots, incomplete quantities.
            this._DocsSinMov_Acumular(tsinmov, tmovsol, tdocincomp);
        }

        #endregion
    }
}
