/*
 * Finds lines of transfer notes and regularization notes for articles that have a lot-flagged
 * ARTLOT row dated on or before the note, whose lot records for the current period are missing or
 * inconsistent. Each method builds one SQL query, runs it, and splits the result into three
 * tables: lines with no lot record, lot records naming a different article, and lines whose summed
 * lot units differ from the line units. These tables go to _DocsSinMov_Acumular. An empty result
 * is instead stored in or unioned into _dtDades. The two methods differ only in the source tables,
 * the warehouse column and the tipo label.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.db;
using brinoria.listados.Clases;
using brinoria.@global;

namespace gardenix.trazabilidad.Negocio.Listados
{
    public partial class LotesDocsSinMov
    {
        /// <summary>
        /// When tlEmpty is true, " AND 1 = 2" makes the query return no rows but keep its columns.
        /// The empty table then takes the branch that seeds or unions _dtDades, so the shared table
        /// gets this column layout without any data.
        /// </summary>
        private void _DocsSinMov_Ltalbtr(bool tlEmpty = false)
        {
            var lSql = string.Empty;
            var lDtDades = new DataTable();
            // A blank eight-character column, so the rows carry a cuenta field even though these
            // notes have no account.
            var lcCuenta = " SPACE(8) ";

            // The wc_any value is concatenated directly into the LEFT JOIN condition, so only lot
            // records of that period are matched.
            var lcPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // Because of the LEFT JOIN, a detail line with no lot record still appears once, with
            // unilot 0 and artlot ''. A line with several lot records appears once per record. The
            // parentheses make the inner joins apply before the left join.
            lSql = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia," +
                " d.articulo, a.nombre as nombre_articulo, c.almorig as almacen, c.fecha, " + lcCuenta + " as cuenta," +
                " d.talla, d.color, d.unidades, coalesce(lt.unidades,0) as unilot," +
                " coalesce(lt.articulo,'') as artlot, 'AT' as tipo, space(15) as documento , 'ALBARANES DE TRASPASO' as tipo_documento " +
                " FROM (" + DB.SQLDatabase("GESTION", "C_ALBATR") + " c" +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBATR") + " d" +
                " ON c.empresa = d.empresa AND c.numero = d.numero" +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a" +
                " ON d.articulo = a.codigo AND a.stock = 0" +
                " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la" +
                " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha)" +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBTR") + " lt" +
                " ON lt.periodo = " + lcPeriodo +
                " AND lt.empresa = d.empresa AND lt.numero = d.numero AND lt.linia = d.linia" +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa");

            if (tlEmpty)
            {
                lSql += " AND 1 = 2";
            }
            else
            {
                // _cFiltro is appended as is, after the WHERE condition, so any text it holds must
                // begin with its own connector such as AND. The next line adds the warehouse
                // filter on the transfer's origin column, almorig.
                lSql += _cFiltro;
                lSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almorig");
            }

            DB.SQLExec(lSql, ref lDtDades);

            // With no rows, _dtDades still ends up non-null and carries these columns. The empty
            // table either becomes _dtDades or is merged into it.
            if (lDtDades.Rows.Count == 0)
            {
                if (_dtDades == null)
                {
                    _dtDades = lDtDades;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref _dtDades, lDtDades);
                }
            }
            else
            {
                // Lines with no lot record for the period (blank artlot) and non-zero units. Lines
                // with zero units are not reported here.
                var sinMovRows = lDtDades.AsEnumerable()
                    .Where(cursinmov => cursinmov.Field<string>("artlot").Trim() == string.Empty
                                     && cursinmov.Field<decimal>("unidades") != 0);
                DataTable sinMovTable = new DataTable();
                // CopyToDataTable throws on an empty sequence, hence the count check. Without
                // matches, the table stays column-less and empty.
                if (sinMovRows.Count() > 0) { sinMovTable = sinMovRows.CopyToDataTable(); }

                // Lot records whose article, after trimming, is not the article on the note line.
                var movSolRows = lDtDades.AsEnumerable()
                    .Where(curmovsol => curmovsol.Field<string>("artlot").Trim() != string.Empty
                                     && curmovsol.Field<string>("artlot").Trim() != curmovsol.Field<string>("articulo").Trim());
                DataTable movSolTable = new DataTable();
                if (movSolRows.Count() > 0) { movSolTable = movSolRows.CopyToDataTable(); }

                // Rows are regrouped per note line (empresa, numero, linia). A group is kept when
                // its summed lot units are non-zero and differ from the line units. Example: line
                // units 10 with lot rows of 4 and 3 gives a sum of 7, so the group is kept with
                // unilot 7. Lot rows of 6 and 4 sum to 10, so that group is dropped. A line with
                // no lot record sums to 0 and is left to sinMovRows.
                DataTable lTable_nofilt = lDtDades.AsEnumerable()
                    .GroupBy(item => new {
                        empresa = item.Field<string>("empresa"),
                        numero = item.Field<string>("numero"),
                        linia = item.Field<int>("linia")
                    })
                    .Where(g =>
                        g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot")) &&
                        g.Sum(x => x.Field<decimal>("unilot")) != 0
                    )
                    .Select(g => new {
                        empresa        = g.Key.empresa,
                        numero         = g.Key.numero,
                        letra          = g.Max(x => x.Field<string>("letra")),
                        linia          = g.Key.linia,
                        articulo       = g.Max(x => x.Field<string>("articulo")),
                        nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                        almacen        = g.Max(x => x.Field<string>("almacen")),
                        fecha          = g.Max(x => x.Field<DateTime>("fecha")),
                        cuenta         = g.Max(x => x.Field<string>("cuenta")),
                        talla          = g.Max(x => x.Field<string>("talla")),
                        color          = g.Max(x => x.Field<string>("color")),
                        unidades       = g.Max(x => x.Field<decimal>("unidades")),
                        unilot         = g.Sum(z => z.Field<decimal>("unilot")),
                        artlot         = g.Max(x => x.Field<string>("artlot")),
                        tipo           = g.Max(x => x.Field<string>("tipo")),
                        documento      = g.Max(x => x.Field<string>("documento")),
                        tipo_documento = g.Max(x => x.Field<string>("tipo_documento"))
                    })
                    .__CopyToDataTable();

                // The three tables go to the shared accumulator; an empty sinMovTable or
                // movSolTable has no columns.
                _DocsSinMov_Acumular(sinMovTable, movSolTable, lTable_nofilt);
            }
        }

        /// <summary>
        /// Same steps as _DocsSinMov_Ltalbtr, but it reads regularization notes
        /// (C_ALBARE/D_ALBARE), their lot table LTALBRE and the header column almacen, and labels
        /// rows 'AR'.
        /// </summary>
        private void _DocsSinMov_Ltalbre(bool tlEmpty = false)
        {
            var lSql = string.Empty;
            var lDtDades = new DataTable();
            var lcCuenta = " SPACE(8) ";

            var lcPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // The LEFT JOIN on LTALBRE behaves as in the transfer query: a line with no lot record
            // yields one row with unilot 0 and artlot ''.
            lSql = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia," +
                " d.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " + lcCuenta + " as cuenta," +
                " d.talla, d.color, d.unidades, coalesce(lt.unidades,0) as unilot," +
                " coalesce(lt.articulo,'') as artlot, 'AR' as tipo, space(15) as documento , 'ALBARANES DE REGULARIZACIÓN' as tipo_documento " +
                " FROM (" + DB.SQLDatabase("GESTION", "C_ALBARE") + " c" +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBARE") + " d" +
                " ON c.empresa = d.empresa AND c.numero = d.numero" +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a" +
                " ON d.articulo = a.codigo AND a.stock = 0" +
                " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la" +
                " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha)" +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBRE") + " lt" +
                " ON lt.periodo = " + lcPeriodo +
                " AND lt.empresa = d.empresa AND lt.numero = d.numero AND lt.linia = d.linia" +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa");

            if (tlEmpty)
            {
                lSql += " AND 1 = 2";
            }
            else
            {
                lSql += _cFiltro;
                // The warehouse filter uses c.almacen here, since regularization headers have a
                // single warehouse column.
                lSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");
            }

            DB.SQLExec(lSql, ref lDtDades);

            // Empty results seed or extend _dtDades so the column layout is still present.
            if (lDtDades.Rows.Count == 0)
            {
                if (_dtDades == null)
                {
                    _dtDades = lDtDades;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref _dtDades, lDtDades);
                }
            }
            else
            {
                // Regularization lines with non-zero units that have no lot record for the period.
                var sinMovRows = lDtDades.AsEnumerable()
                    .Where(cursinmov => cursinmov.Field<string>("artlot").Trim() == string.Empty
                                     && cursinmov.Field<decimal>("unidades") != 0);
                DataTable sinMovTable = new DataTable();
                if (sinMovRows.Count() > 0) { sinMovTable = sinMovRows.CopyToDataTable(); }

                // Lot records assigned to an article other than the line's own.
                var movSolRows = lDtDades.AsEnumerable()
                    .Where(curmovsol => curmovsol.Field<string>("artlot").Trim() != string.Empty
                                     && curmovsol.Field<string>("artlot").Trim() != curmovsol.Field<string>("articulo").Trim());
                DataTable movSolTable = new DataTable();
                if (movSolRows.Count() > 0) { movSolTable = movSolRows.CopyToDataTable(); }

                // Same per-line comparison as above: lines whose summed lot units are non-zero and
                // differ from the line units are kept.
                DataTable lTable_nofilt = lDtDades.AsEnumerable()
                    .GroupBy(item => new {
                        empresa = item.Field<string>("empresa"),
                        numero = item.Field<string>("numero"),
                        linia = item.Field<int>("linia")
                    })
                    .Where(g =>
                        g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot")) &&
                        g.Sum(x => x.Field<decimal>("unilot")) != 0
                    )
                    .Select(g => new {
                        empresa        = g.Key.empresa,
                        numero         = g.Key.numero,
                        letra          = g.Max(x => x.Field<string>("letra")),
                        linia          = g.Key.linia,
                        articulo       = g.Max(x => x.Field<string>("articulo")),
                        nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                        almacen        = g.Max(x => x.Field<string>("almacen")),
                        fecha          = g.Max(x => x.Field<DateTime>("fecha")),
                        cuenta         = g.Max(x => x.Field<string>("cuenta")),
                        talla          = g.Max(x => x.Field<string>("talla")),
                        color          = g.Max(x => x.Field<string>("color")),
                        unidades       = g.Max(x => x.Field<decimal>("unidades")),
                        unilot         = g.Sum(z => z.Field<decimal>("unilot")),
                        artlot         = g.Max(x => x.Field<string>("artlot")),
                        tipo           = g.Max(x => x.Field<string>("tipo")),
                        documento      = g.Max(x => x.Field<string>("documento")),
                        tipo_documento = g.Max(x => x.Field<string>("tipo_documento"))
                    })
                    .__CopyToDataTable();

                // Adds the three regularization tables through the same accumulator as transfers.
                _DocsSinMov_Acumular(sinMovTable, movSolTable, lTable_nofilt);
            }
        }
    }
}
