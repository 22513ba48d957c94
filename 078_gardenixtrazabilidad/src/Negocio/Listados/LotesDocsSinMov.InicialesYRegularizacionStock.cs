/*
 * Finds initial-stock and regularization-inventory lines of lot-tracked articles whose lot records
 * are missing or do not match, and passes them to _DocsSinMov_Acumular. Each method builds one SQL
 * query that joins the stock lines with the article and ARTLOT tables and left-joins the matching
 * lot table, then runs it into a DataTable. It splits the result into three sets: lines with units
 * but no lot row, lot rows for another article, and lines whose lot units do not add up to the
 * line units. An empty result is merged into the shared _dtDades instead. The regularization
 * method repeats the same steps and also keys on the document number.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.listados;
using brinoria.listados.Clases;

namespace gardenix.trazabilidad.Negocio.Listados
{
    public partial class LotesDocsSinMov : brinoria.listados.Clases.Listados
    {
        #region INICIALES
        /// <summary>
        /// With tlEmpty true the query gets a condition that is never met, so it returns a table
        /// with this query's columns and no rows.
        /// </summary>
        private void _DocsSinMov_Ltstini(Boolean tlEmpty = false)
        {
            String cursor = String.Empty;
            DataTable _dtLotstini = new DataTable();
            // Initial stock has no customer account, so the cuenta column is filled with eight
            // blanks, as numero and letra are filled with blanks too.
            String codiclient = " SPACE(8) ";
            var criterio = " c.fecha ";

            // Only articles with a.stock = 0 that have an ARTLOT row with lote = 1, dated on or
            // before the stock date, are kept. The LEFT JOIN keeps stock lines that have no lot
            // row, and coalesce gives them unilot 0 and artlot '', which the checks below look
            // for. A line with several lot rows comes back once per lot row, and each copy repeats
            // the same c.unidades.
            cursor = " SELECT " +
            "c.empresa, SPACE(10) as numero, SPACE(2) as letra, c.linia, " +
            " c.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " +
            codiclient + " as cuenta, " +
            " c.talla, c.color, c.unidades, coalesce(lt.unidades,0) as unilot, " +
            " coalesce(lt.articulo,'') as artlot, 'SI' as tipo, space(15) as documento, " +
            " 'STOCK INICIAL' as tipo_documento " +
             " FROM (" + DB.SQLDatabase("GESTION", "STOCKINI") + " c " +
             " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
             " ON c.articulo = a.codigo AND a.stock = 0 " +
             " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la " +
             " ON c.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha) " +
            " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTSTINI") + " lt " +
            " ON lt.fecha = " + criterio +
            " AND lt.empresa = c.empresa AND lt.almacen = c.almacen AND " +
            " lt.linia = c.linia " +
            " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "");

            if (tlEmpty)
            {
                // 1 = 2 is never true, so no rows come back but the column layout stays the same.
                cursor += " AND 1 = 2";
            }
            else
            {
                // The caller's filter text and the warehouse filter come after the company
                // condition, with c as the alias for the stock table.
                cursor += this._cFiltro;
                cursor += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");
            }

            // Filter text that names d.articulo would not match any table in this query, so it is
            // rewritten to the stock alias c before execution.
            cursor = cursor.Replace("d.articulo", "c.articulo");
            DB.SQLExec(cursor, ref _dtLotstini, 0, false);

            // With no rows there is nothing to check. The empty table still becomes or joins
            // _dtDades, so that table exists with these columns.
            if (_dtLotstini.Rows.Count == 0)
            {
                if (_dtDades == null)
                {
                    _dtDades = _dtLotstini;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref _dtDades, _dtLotstini);
                }
                return;
            }

            // First set: stock lines with no lot row and nonzero units. For example, a line of 5
            // units with artlot '' is kept, while a line of 0 units is skipped.
            var DtLotstiniSinLotes = from cursinmov in _dtLotstini.AsEnumerable()
                                     where cursinmov.Field<String>("artlot").Trim() == String.Empty
                                     && cursinmov.Field<decimal>("unidades") != 0
                                     select cursinmov;

            DataTable dtSinLOtes = new DataTable();
            // CopyToDataTable throws on an empty sequence, hence the count check. When nothing
            // matches, the set stays an empty DataTable with no columns.
            if (DtLotstiniSinLotes.Count() > 0)
                dtSinLOtes = DtLotstiniSinLotes.CopyToDataTable();

            // Second set: lot rows whose article code differs from the article on the stock line
            // they were joined to.
            var dtDatosLotes = from curmovsol in _dtLotstini.AsEnumerable()
                               where curmovsol.Field<String>("artlot").Trim() != String.Empty &&
                               curmovsol.Field<String>("artlot").Trim() != curmovsol.Field<String>("articulo").Trim()
                               select curmovsol;

            DataTable dtSinLotesNoCoincidenTaras = new DataTable();
            if (dtDatosLotes.Count() > 0)
                dtSinLotesNoCoincidenTaras = dtDatosLotes.CopyToDataTable();

            // Third set: one row per stock line (company, line, date, warehouse). Unidades uses
            // Max because every copy carries the same line units, while unilot is summed over the
            // lot rows. For example, 10 units with lots of 4 and 5 gives 10 != 9, so the line is
            // kept. Lots of 6 and 4 sum to 10 and the line is dropped. A line with no lot row sums
            // to 0 and is dropped here, since the first set covers it.
            DataTable _dtTemplotes = _dtLotstini.AsEnumerable()
                .GroupBy(item => new
                {
                    empresa = item.Field<String>("empresa"),
                    linia = item.Field<int>("linia"),
                    fecha = item.Field<DateTime>("fecha"),
                    almacen = item.Field<string>("almacen")
                })
                .Where(g => g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot")) && g.Sum(x => x.Field<decimal>("unilot")) != 0)
                .Select(g => new
                {
                    empresa = g.Key.empresa,
                    numero = g.Max(x => x.Field<String>("numero")),
                    letra = g.Max(x => x.Field<String>("letra")),
                    linia = g.Key.linia,
                    articulo = g.Max(x => x.Field<String>("articulo")),
                    nombre_articulo = g.Max(x => x.Field<String>("nombre_articulo")),
                    almacen = g.Key.almacen,
                    fecha = g.Key.fecha,
                    cuenta = g.Max(x => x.Field<String>("cuenta")),
                    talla = g.Max(x => x.Field<String>("talla")),
                    color = g.Max(x => x.Field<String>("color")),
                    unidades = g.Max(x => x.Field<decimal>("unidades")),
                    unilot = g.Sum(x => x.Field<decimal>("unilot")),
                    artlot = g.Max(x => x.Field<String>("artlot")),
                    tipo = g.Max(x => x.Field<String>("tipo")),
                    documento = g.Max(x => x.Field<String>("documento")),
                    tipo_documento = g.Max(x => x.Field<String>("tipo_documento"))
                }).__CopyToDataTable();

            // The three sets go on in this order: no lot, other article, quantity mismatch.
            _DocsSinMov_Acumular(dtSinLOtes, dtSinLotesNoCoincidenTaras, _dtTemplotes);
        }
        #endregion INICIALES

        #region REGULARIZACION

        /// <summary>
        /// Same check for regularization inventories. The document number fills numero and
        /// documento, and the lot join also matches on documento, so lots from another document
        /// with the same date and line are not counted.
        /// </summary>
        private void _DocsSinMov_Ltregul(Boolean tlEmpty = false)
        {
            String cursor = String.Empty;
            DataTable _dtLotstini = new DataTable();
            String codiclient = " SPACE(8) ";
            var criterio = " c.fecha ";

            cursor = " SELECT " +
            "c.empresa, c.documento as numero, SPACE(2) as letra, c.linia, " +
            " c.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " +
            codiclient + " as cuenta, " +
            " c.talla, c.color, c.unidades, coalesce(lt.unidades,0) as unilot, " +
            " coalesce(lt.articulo,'') as artlot, 'R' as tipo, c.documento , " +
            " 'INVENTARIO DE REGULARIZACIÓN' as tipo_documento " +
             " FROM (" + DB.SQLDatabase("GESTION", "REGULARI") + " c " +
             " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
             " ON c.articulo = a.codigo AND a.stock = 0 " +
             " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la " +
             " ON c.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha) " +
            " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTREGUL") + " lt " +
            " ON lt.fecha = " + criterio +
            " AND lt.empresa = c.empresa AND lt.almacen = c.almacen AND " +
            " lt.linia = c.linia AND c.documento = lt.documento" +
            " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "");

            if (tlEmpty)
            {
                cursor += " AND 1 = 2";
            }
            else
            {
                cursor += this._cFiltro;
                cursor += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");
                // Here the alias rewrite only runs on the filtered branch. The empty-result branch
                // adds no d.articulo text.
                cursor = cursor.Replace("d.articulo", "c.articulo");
            }
            
            DB.SQLExec(cursor, ref _dtLotstini, 0, false);

            // An empty result is merged into _dtDades the same way as for initial stock.
            if (_dtLotstini.Rows.Count == 0)
            {
                if (_dtDades == null)
                {
                    _dtDades = _dtLotstini;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref _dtDades, _dtLotstini);
                }
                return;
            }

            // Regularization lines with units but no lot row.
            var DtLotstiniSinLotes = from cursinmov in _dtLotstini.AsEnumerable()
                                     where cursinmov.Field<String>("artlot").Trim() == String.Empty
                                     && cursinmov.Field<decimal>("unidades") != 0
                                     select cursinmov;

            DataTable dtSinLOtes = new DataTable();
            if (DtLotstiniSinLotes.Count() > 0)
                dtSinLOtes = DtLotstiniSinLotes.CopyToDataTable();

            // Lot rows recorded for a different article than the regularization line.
            var dtDatosLotes = from curmovsol in _dtLotstini.AsEnumerable()
                               where curmovsol.Field<String>("artlot").Trim() != String.Empty &&
                               curmovsol.Field<String>("artlot").Trim() != curmovsol.Field<String>("articulo").Trim()
                               select curmovsol;

            DataTable dtSinLotesNoCoincidenTaras = new DataTable();
            if (dtDatosLotes.Count() > 0)
                dtSinLotesNoCoincidenTaras = dtDatosLotes.CopyToDataTable();

            // Documento is part of the group key, so the same line number in two regularization
            // documents is summed separately. Kept groups have lot units that differ from the line
            // units and are not zero.
            DataTable _dtTemplotes = _dtLotstini.AsEnumerable()
                .GroupBy(item => new
                {
                    empresa = item.Field<String>("empresa"),
                    documento = item.Field<String>("documento"),
                    linia = item.Field<int>("linia"),
                    fecha = item.Field<DateTime>("fecha"),
                    almacen = item.Field<string>("almacen")
                })
                .Where(g => g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot")) && g.Sum(x => x.Field<decimal>("unilot")) != 0)
                .Select(g => new
                {
                    empresa = g.Key.empresa,
                    numero = g.Max(x => x.Field<String>("numero")),
                    letra = g.Max(x => x.Field<String>("letra")),
                    linia = g.Key.linia,
                    articulo = g.Max(x => x.Field<String>("articulo")),
                    nombre_articulo = g.Max(x => x.Field<String>("nombre_articulo")),
                    almacen = g.Key.almacen,
                    fecha = g.Key.fecha,
                    cuenta = g.Max(x => x.Field<String>("cuenta")),
                    talla = g.Max(x => x.Field<String>("talla")),
                    color = g.Max(x => x.Field<String>("color")),
                    unidades = g.Max(x => x.Field<decimal>("unidades")),
                    unilot = g.Sum(x => x.Field<decimal>("unilot")),
                    artlot = g.Max(x => x.Field<String>("artlot")),
                    tipo = g.Max(x => x.Field<String>("tipo")),
                    documento = g.Key.documento,
                    tipo_documento = g.Max(x => x.Field<String>("tipo_documento"))
                }).__CopyToDataTable();

            // The three regularization sets go on to the same accumulation step as the
            // initial-stock ones.
            _DocsSinMov_Acumular(dtSinLOtes, dtSinLotesNoCoincidenTaras, _dtTemplotes);
        }
        #endregion REGULARIZACION

    }
}
