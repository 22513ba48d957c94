/*
 * Builds stock-by-lot data from several lot tables. Each query method joins one lot table to
 * ARTICULO, keeping only articles whose stock column is 0. It applies the company filter from
 * _EmpStock, the caller's tcWhere text and a date condition, then returns the same columns:
 * almacen, articulo, talla, color, lote, caducidad, fecha, unidades, peso and fecha2. Some methods
 * negate quantities so that outgoing lots subtract when rows from different tables are added
 * together. The shared _oDataTable is first collapsed per lot by _Inventa_Lotes_Filtrar_Unidades
 * and then given article names by _Inventa_Lotes_Ordenar, which reads the columns the grouping
 * produces.
 */
#region  Imports

using System;
using System.Data;
using System.Linq;

using clDB = brinoria.db.DB;
using clS50_Global = brinoria.@global.EW_GLOBAL;
using brinoria.db;
using brinoria.listados.Clases;

#endregion Imports

namespace brinoria.lote.Clases
{
    public partial class Lote : ewbase.ewMante, interficies.IOperacionesExtendidas, interficies.IArticulosExtendidos
    {
        /// <summary>
        /// Replaces _oDataTable with one row per almacen, articulo, talla, color and lote, and
        /// keeps only lots whose net balance matches toTipo. Every branch builds the same
        /// projection, so the result has no fecha or fecha2 columns.
        /// </summary>
        private void _Inventa_Lotes_Filtrar_Unidades(InventaLotesTipo toTipo) {

            switch (toTipo)
            {
                case InventaLotesTipo._Positivo:
                    // A lot is kept when either total is positive, so a group that nets unidades
                    // 10 + (-4) = 6 with peso 0 stays. Caducidad becomes the latest date in the
                    // group; Max over DateTime? skips nulls and yields null only when every row
                    // has none.
                    _oDataTable = _oDataTable
                        .AsEnumerable()
                        .GroupBy(item => new { almacen = item.Field<string>("almacen"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), lote = item.Field<string>("lote") })
                        .Where(g => g.Sum(x => x.Field<decimal>("unidades")) > 0 || g.Sum(x => x.Field<decimal>("peso")) > 0)
                        .Select(g => new
                        {
                            almacen = g.Key.almacen,
                            articulo = g.Key.articulo,
                            talla = g.Key.talla,
                            color = g.Key.color,
                            lote = g.Key.lote,
                            unidades = g.Sum(x => x.Field<decimal>("unidades")),
                            peso = g.Sum(x => x.Field<decimal>("peso")),
                            caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad"))
                        }).__CopyToDataTable();
                    break;
                // Mirror of the positive case: kept when either total is below zero. A group with
                // unidades 3 and peso -1 therefore passes both the positive and the negative
                // filter.
                case InventaLotesTipo._Negativo:
                    _oDataTable = _oDataTable
                        .AsEnumerable()
                        .GroupBy(item => new { almacen = item.Field<string>("almacen"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), lote = item.Field<string>("lote") })
                        .Where(g => g.Sum(x => x.Field<decimal>("unidades")) < 0 || g.Sum(x => x.Field<decimal>("peso")) < 0)
                        .Select(g => new
                        {
                            almacen = g.Key.almacen,
                            articulo = g.Key.articulo,
                            talla = g.Key.talla,
                            color = g.Key.color,
                            lote = g.Key.lote,
                            unidades = g.Sum(x => x.Field<decimal>("unidades")),
                            peso = g.Sum(x => x.Field<decimal>("peso")),
                            caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad"))
                        }).__CopyToDataTable();
                    break;
                // Any other toTipo value keeps every lot, including those whose totals are both
                // exactly zero.
                default:
                    _oDataTable = _oDataTable
                        .AsEnumerable()
                        .GroupBy(item => new { almacen = item.Field<string>("almacen"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), lote = item.Field<string>("lote") })
                        .Select(g => new
                        {
                            almacen = g.Key.almacen,
                            articulo = g.Key.articulo,
                            talla = g.Key.talla,
                            color = g.Key.color,
                            lote = g.Key.lote,
                            unidades = g.Sum(x => x.Field<decimal>("unidades")),
                            peso = g.Sum(x => x.Field<decimal>("peso")),
                            caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad"))
                        }).__CopyToDataTable();
                    break;
            };
            // Sorting happens after grouping, so it orders the collapsed lots; talla and color are
            // not part of the sort key.
            _oDataTable.DefaultView.Sort = "almacen ASC, articulo ASC, lote ASC " + "";
            // ToTable copies the rows in view order, so the replacement table itself holds the
            // sorted order rather than only its DefaultView.
            _oDataTable = _oDataTable.DefaultView.ToTable();
        }

        /// <summary>
        /// Adds the article name to each row of _oDataTable by matching articulo against
        /// ARTICULO.codigo; it does not sort.
        /// </summary>
        private void _Inventa_Lotes_Ordenar()
        {
            // Loads every article code and name in one query, not only the ones present in
            // _oDataTable.
            DataTable _oDataTable_Articulos = new DataTable();
            DB.SQLExec(
                " SELECT codigo, nombre " +
                " FROM " + DB.SQLDatabase("GESTION", "ARTICULO"), ref _oDataTable_Articulos);

            // The join is inner, so rows whose articulo has no matching codigo are dropped, and a
            // codigo present twice would duplicate rows. Enumerable.Join keeps the order of the
            // outer sequence, so the sort applied by _Inventa_Lotes_Filtrar_Unidades survives.
            _oDataTable = _oDataTable
                .AsEnumerable()
                .Join(
                    _oDataTable_Articulos.AsEnumerable(),
                    a => new { articulo = a.Field<string>("articulo") },
                    b => new { articulo = b.Field<string>("codigo") },
                    (a, b) => new
                    {
                        almacen = a.Field<string>("almacen"),
                        articulo = a.Field<string>("articulo"),
                        nombre = b.Field<string>("nombre"),
                        talla = a.Field<string>("talla"),
                        color = a.Field<string>("color"),
                        lote = a.Field<string>("lote"),
                        caducidad = a.Field<DateTime?>("caducidad"),
                        unidades = a.Field<decimal>("unidades"),
                        peso = a.Field<decimal>("peso"),
                    }).__CopyToDataTable();

            _oDataTable_Articulos = null;
        }

        /// <summary>
        /// Returns the lots recorded in ltalbco with their quantities as stored, or reduced to zero
        /// under the configuration checked below. tcWhere is appended straight after the _EmpStock
        /// condition, followed by the date filters.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltalbco(string tcWhere)
        {
            string lcSQL = string.Empty;
            DataTable lotes = new DataTable();

            // REQUISITO: Consulta primero todos los lotes y comprueba si se han usado en otro documento, si es así tendremos que tenerlo en cuenta al devolver el resultado
            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha,  ";

            // With this configuration, a positive quantity is cancelled when its D_ALBCOM line has
            // doc 3, lt.asi is not empty and the linked ltdepco row is dated on or before
            // _dDataFin. For example, unidades 12 meeting all four conditions gives 12 - 12 = 0;
            // if any condition fails it stays 12. Peso follows the same rule.
            if (clDB.SQLconfiguracion._nModelo122 != 0)
                lcSQL += " lt.Unidades - (CASE WHEN lt.unidades>0 and d.doc=3 and lt.asi != '' AND lt2.fecha <= " + clDB.SQLString(_dDataFin) + " THEN lt.unidades ELSE 0000000000.000000 END) AS unidades, " +
                         " lt.peso - (CASE WHEN lt.peso>0 and d.doc=3 and lt.asi != '' AND lt2.fecha <= " + clDB.SQLString(_dDataFin) + " THEN lt.peso ELSE 0000000000.000000 END) AS peso, ";
            else lcSQL += " lt.Unidades as unidades, lt.peso as peso, ";
            lcSQL += " lt.fecha2 ";

            lcSQL +=
                " FROM " + clDB.SQLDatabase("LOTES", "ltalbco") + " lt INNER JOIN " + clDB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 ";

            // This join is inner, so in this mode lots without a matching D_ALBCOM line are left
            // out entirely.
            if (clDB.SQLconfiguracion._nModelo122 != 0)
                lcSQL += " INNER JOIN " + clDB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.proveedor=d.proveedor and lt.linia=d.linia ";

            // The LEFT JOIN leaves lt2.fecha null when no ltdepco row matches; the comparison with
            // _dDataFin is then not true, so the quantity is kept whole.
            if (clDB.SQLconfiguracion._nModelo122 != 0)
                lcSQL +=
                   " LEFT JOIN " + clDB.SQLDatabase("LOTES", "ltdepco") + " lt2 ON lt.ASI = lt2.ASI AND lt.EMPRESA = lt2.EMPRESA and d.DOC_NUM = lt2.NUMERO and d.DOC = 3 and d.DOC_LIN = lt2.LINIA ";

            // The SQL fragments are concatenated exactly as given, so tcWhere must fit directly
            // after the _EmpStock text.
            lcSQL +=
                " WHERE " + _EmpStock("lt.Empresa") + tcWhere;

            // REQUISITO: Añadimos filtro por fecha 
            lcSQL += _FiltroFechaInicial + _FiltroFechaFinal;

            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

        /// <summary>
        /// Reads ltalbco through SQLExecEjer for the exercise tcEjercicio, always with the stored
        /// quantities. When incluirOrigenDeposito is set, it also adds an origendeposito column.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltalbco_Multiejer(string tcWhere, string tcEjercicio, bool incluirOrigenDeposito = false)
        {
            string lcSQL = string.Empty;
            DataTable lotes = new DataTable();
            string lcSQLAdic = string.Empty;

            // A null, empty or blank exercise falls back to the global variable wc_any.
            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(clS50_Global._GetVariable("wc_any"));
            }

            // COALESCE turns a missing D_ALBCOM match (null doc) into 0, so origendeposito is 1
            // only when the joined line has doc 3 and 0 otherwise.
            if (incluirOrigenDeposito)
            {
                lcSQLAdic = ", (CASE WHEN COALESCE(d.doc,0) = 3 THEN Cast(1 as bit) " +
                    " ELSE Cast(0 as bit) END) AS origendeposito ";
            }
            // D_ALBCOM is LEFT JOINed here, unlike the inner join in _Inventa_Lotes_Ltalbco, so
            // lots without a matching line are still returned.
            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha,  lt.unidades  as unidades, lt.peso as peso, lt.fecha2 " + lcSQLAdic +
                " FROM " + clDB.SQLDatabase("LOTES", "ltalbco") + " lt " +
                " INNER JOIN " + clDB.SQLDatabase("", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 " +
                " LEFT JOIN " + clDB.SQLDatabase("", "D_ALBCOM") + " d ON lt.empresa=d.empresa AND lt.numero=d.numero AND lt.proveedor=d.proveedor AND lt.linia=d.linia " +
                " WHERE " + _EmpStock("lt.Empresa") + tcWhere;
            lcSQL += _FiltroFechaInicial + _FiltroFechaFinal;

            clDB.SQLExecEjer(lcSQL, ref lotes, tcEjercicio);

            return lotes;
        }

        /// <summary>
        /// Returns ltdepve lots that were not transferred, or that were transferred without a
        /// tfecha, and whose fecha falls in the year _cPeriodo. Only lots with a matching D_ALBDEP
        /// line are included.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltdepve(string tcWhere, bool tlNegativo = true)
        {
            string lcSQL = string.Empty;
            DataTable lotes = new DataTable();
            String lcSQLNegativo = string.Empty;

            // REQUISITO: presenta la cantidad inicial en negativo
            if (tlNegativo)
            {
                // Both CASE pairs reduce to negating the value: unidades 5 gives 0 - 5 = -5, and
                // unidades -3 gives 3 - 0 = 3. Peso is handled the same way.
                lcSQLNegativo = "(CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) " +
                    "- (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unidades, " +
                    "(CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) - (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS peso, ";
            }
            else
            {
                // Here the pairs reduce to the stored value: unidades 5 gives 0 - (-5) = 5, and -3
                // gives -3 - 0 = -3.
                lcSQLNegativo = "(CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades END) " +
                    "- (CASE WHEN lt.unidades>0 THEN lt.unidades*(-1) ELSE 0000000000.000000 END) AS unidades, " +
                    "(CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso END) - (CASE WHEN lt.peso>0 THEN lt.peso*(-1) ELSE 0000000000.000000 END) AS peso, ";
            }

            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, " + lcSQLNegativo + " lt.fecha2 " +
                " FROM " + clDB.SQLDatabase("LOTES", "ltdepve") + " lt INNER JOIN " + clDB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 " +
                " INNER JOIN " + clDB.SQLDatabase("GESTION", "D_ALBDEP") + " d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.letra=d.letra and lt.linia=d.linia " +
                " WHERE " + _EmpStock("lt.Empresa") + tcWhere +
                " AND (lt.traspas = 0 OR (lt.traspas > 0 and (lt.tfecha) is null))  and YEAR(lt.fecha) = " + clDB.SQLString(_cPeriodo);

            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

        /// <summary>
        /// Returns ltdepve lots dated in year _cPeriodo whose transfer has a tfecha in that year or
        /// later, with unidades and peso negated.
        /// </summary>
        private DataTable _Inventa_Lotes_Ltdepve_Trasp(string tcWhere)
        {
           string lcSQL = string.Empty;
            DataTable lotes = new DataTable();

            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, lt.fecha2 " +
                string.Format(
                    " FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 " +
                    " WHERE " + _EmpStock("lt.Empresa") + " {2} "
                    , clDB.SQLDatabase("LOTES", "ltdepve")
                    , clDB.SQLDatabase("GESTION", "ARTICULO")
                    , tcWhere) +
                " AND lt.traspas > 0 and (lt.tfecha) is not null and YEAR(lt.tfecha) >= " + clDB.SQLString(_cPeriodo)
                + " and YEAR(lt.fecha) = " + clDB.SQLString(_cPeriodo);
            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

        /// <summary>
        /// Returns ltdepve lots still on deposit at _dDataFin, with quantities as stored. That is
        /// either not transferred and dated on or before _dDataFin, or transferred with no tfecha
        /// or a tfecha after _dDataFin. No year filter applies, so earlier years are included.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltdepve_Traspados_Ejercicio(string tcWhere)
        {
            string lcSQL = string.Empty;
            DataTable lotes = new DataTable();

            DB.SQLExec(
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.Unidades AS unidades, lt.peso AS peso, lt.fecha2 " +
                string.Format(
                    " FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 " +
                    " WHERE " + _EmpStock("lt.Empresa") + " {2} "
                    , clDB.SQLDatabase("LOTES", "ltdepve")
                    , clDB.SQLDatabase("GESTION", "ARTICULO")
                    , tcWhere) +
                string.Format(
                    " AND ((lt.traspas = 0 AND lt.fecha <= {0}) ", clDB.SQLString(_dDataFin)) +
                string.Format(
                    " OR (lt.traspas > 0 AND (lt.tfecha is null OR lt.tfecha > {0})))", clDB.SQLString(_dDataFin))
                , ref lotes); 

            return lotes;
        }

        /// <summary>
        /// Returns ltdepco lots, using the same transfer and year conditions as
        /// _Inventa_Lotes_Ltdepve, for lines that match D_DEPCOM.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltdepco(string tcWhere)
        {
           string lcSQL = string.Empty;
           DataTable lotes = new DataTable();
           string lcSQLI = string.Empty;

            // The CASE pairs reduce to the stored sign: unidades -2 gives -2 - 0 = -2, and 4 gives
            // 0 - (-4) = 4; peso likewise.
            lcSQLI = "(CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades END) - (CASE WHEN lt.unidades>0 THEN lt.unidades*(-1) ELSE 0000000000.000000 END) " +
                "AS unidades, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso END) " +
                "- (CASE WHEN lt.peso>0 THEN lt.peso*(-1) ELSE 0000000000.000000 END) AS peso, ";

            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, " + lcSQLI + " lt.fecha2 " +
                " FROM " + clDB.SQLDatabase("LOTES", "ltdepco") + " lt INNER JOIN " + clDB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 " +
                " INNER JOIN " + clDB.SQLDatabase("GESTION", "D_DEPCOM") + " d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.linia=d.linia " +
                " WHERE " + _EmpStock("lt.Empresa") + tcWhere +
                " AND (lt.traspas = 0 OR (lt.traspas > 0 and (lt.tfecha) is null))  and YEAR(lt.fecha) = " + clDB.SQLString(_cPeriodo);
            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

        /// <summary>
        /// Returns transferred ltdepco lots dated in _cPeriodo with a tfecha in that year or later.
        /// Unlike _Inventa_Lotes_Ltdepve_Trasp, the quantities keep their stored sign.
        /// </summary>
        private DataTable _Inventa_Lotes_Ltdepco_Trasp(string tcWhere)
        {
           string lcSQL = string.Empty;
            DataTable lotes = new DataTable();

            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.Unidades AS unidades, lt.peso AS peso, lt.fecha2 " +
                string.Format(
                    " FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 " +
                    " WHERE " + _EmpStock("lt.Empresa") + " {2} "
                    , clDB.SQLDatabase("LOTES", "ltdepco")
                    , clDB.SQLDatabase("GESTION", "ARTICULO")
                    , tcWhere) + 
                " AND lt.traspas > 0 and (lt.tfecha) is not null and YEAR(lt.tfecha) >= " + clDB.SQLString(_cPeriodo)
                + " and YEAR(lt.fecha) = " + clDB.SQLString(_cPeriodo);
            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

        /// <summary>
        /// Returns ltdepco lots still on deposit at _dDataFin: not transferred and dated by then,
        /// or transferred with no tfecha or a later one. Quantities are as stored and there is no
        /// year limit.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltdepco_Traspados_Ejercicio(string tcWhere)
        {
            string lcSQL = string.Empty;
            DataTable lotes = new DataTable();

            DB.SQLExec(
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.Unidades AS unidades, lt.peso AS peso, lt.fecha2 " +
                string.Format(
                    " FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 " +
                    " WHERE " + _EmpStock("lt.Empresa") + " {2} "
                    , clDB.SQLDatabase("LOTES", "ltdepco")
                    , clDB.SQLDatabase("GESTION", "ARTICULO")
                    , tcWhere) +
                string.Format(
                    " AND ((lt.traspas = 0 AND lt.fecha <= {0}) ", clDB.SQLString(_dDataFin)) +
                string.Format(
                    " OR (lt.traspas > 0 AND (lt.tfecha is null OR lt.tfecha > {0})))", clDB.SQLString(_dDataFin))
                , ref lotes); 

            return lotes;
        }

        /// <summary>
        /// Returns lots from ltcprod with stored quantities, limited to rows with acabado = 1,
        /// followed by the date filters.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltcprod(string tcWhere)
        {
            string lcSQL = string.Empty;
           DataTable lotes = new DataTable();

            // The acabado test sits in the ON clause of the inner join, which filters the same way
            // a WHERE condition would.
            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha,  lt.unidades  as unidades, lt.peso as peso, lt.fecha2 " +
                string.Format(
                    " FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 " +
                    " AND lt.acabado = 1 " +
                    " WHERE " + _EmpStock("lt.Empresa") + " {2} "
                    , clDB.SQLDatabase("LOTES", "ltcprod")
                    , clDB.SQLDatabase("GESTION", "ARTICULO")
                    , tcWhere);
            lcSQL += _FiltroFechaInicial + _FiltroFechaFinal;

            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

        /// <summary>
        /// Returns ltdprod lots with quantities negated when tlNegativo is true, and as stored
        /// otherwise, followed by the date filters.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltdprod(string tcWhere, bool tlNegativo = true)
        {
            string lcSQL = string.Empty;
            DataTable lotes = new DataTable();
            string lcUnidades = string.Empty;

            // REQUISITO: configuración "Consumir ya en la ficha de consumos de producción" 
            if (tlNegativo) lcUnidades = "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, ";
            else lcUnidades = "lt.Unidades AS unidades, lt.peso AS peso, ";

            // When _oLotesConfig._Consumir converts to false, only rows with acabado = 1 are
            // counted; when true, rows are included whatever their acabado value. The condition is
            // added to the local copy of tcWhere only.
            if (!Convert.ToBoolean(_oLotesConfig._Consumir))
                tcWhere += " AND lt.acabado = 1 ";

            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, " + lcUnidades + " lt.fecha2 " +
                string.Format(
                    " FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 " +
                    " WHERE " + _EmpStock("lt.Empresa") + " {2} "
                    , clDB.SQLDatabase("LOTES", "ltdprod")
                    , clDB.SQLDatabase("GESTION", "ARTICULO")
                    , tcWhere);
            lcSQL += _FiltroFechaInicial + _FiltroFechaFinal;

            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

        /// <summary>
        /// Returns ltctran lots for the date filters, with quantities negated when tlNegativo is
        /// true and as stored otherwise.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltctran(string tcWhere, bool tlNegativo = true)
        {
            string lcSQL = string.Empty;
            DataTable lotes = new DataTable();
            string lcUnidades = string.Empty;

            if (tlNegativo) lcUnidades = "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, ";
            else lcUnidades = "lt.Unidades AS unidades, lt.peso AS peso, ";

            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, " + lcUnidades + " lt.fecha2 " +
                string.Format(
                    " FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 " +
                    " WHERE " + _EmpStock("lt.Empresa") + " {2} "
                    , clDB.SQLDatabase("LOTES", "ltctran")
                    , clDB.SQLDatabase("GESTION", "ARTICULO")
                    , tcWhere);
            lcSQL += _FiltroFechaInicial + _FiltroFechaFinal;

            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

        /// <summary>
        /// Returns ltdtran lots for the date filters, always with their stored quantities.
        /// </summary>
        public DataTable _Inventa_Lotes_Ltdtran(string tcWhere)
        {
            string lcSQL = string.Empty;
            DataTable lotes = new DataTable();

            lcSQL =
                " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.unidades  as unidades, lt.peso as peso, lt.fecha2 " +
                string.Format(
                    " FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 " +
                    " WHERE " + _EmpStock("lt.Empresa") + " {2} "
                    , clDB.SQLDatabase("LOTES", "ltdtran")
                    , clDB.SQLDatabase("GESTION", "ARTICULO")
                    , tcWhere);
            lcSQL += _FiltroFechaInicial + _FiltroFechaFinal;

            DB.SQLExec(lcSQL, ref lotes);

            return lotes;
        }

    }
}
