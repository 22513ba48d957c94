/*
 * Lists transformation delivery notes from C_TRANS, with article names taken from ARTICULO.
 * _DataTable first reads two options into fields, then establecerFiltros builds a shared SQL
 * fragment in _cFiltros. Both query builders append that fragment after the company consolidation
 * condition. With grouping option 1, _Desglosado returns each header followed by its D_TRANS
 * lines; any other value returns one row per header. The finished/pending option read by
 * _DataTable also decides whether _ReportColumns includes f_acabado, so the columns follow the
 * value from the latest _DataTable call, which is 0 before the first one.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public class AlbaranesTransformacion : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Finished/pending mode: 0 keeps finished notes filtered on f_acabado, 1 keeps pending
        /// notes filtered on fecha, and any other value keeps both. Set in _DataTable and read by
        /// establecerFiltros and _ReportColumns.
        /// </summary>
        private int _nAcabadosPendientes;
        /// <summary>
        /// Layout mode: 1 selects the header-plus-lines breakdown; every other value selects the
        /// one-row-per-header query.
        /// </summary>
        private int _nAtransformaragrup;

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary is built on every read, keyed by the Pantalla names that
                // _Navigate compares tcKeyNavigate against.
                var btnNavigation = new Dictionary<string, string>();
                btnNavigation.Add(Pantalla.Transformacion.ToString(), "Ver albarán de transformación");
                btnNavigation.Add(Pantalla.Articulo.ToString(), "Ver artículo");
                return btnNavigation;
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// Does nothing for a null row or an unknown key. The transformation screen opens only when
        /// both empresa and documento are non-blank, yet only the number is passed; the article
        /// screen needs a non-blank articulo.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            if (tcKeyNavigate == Pantalla.Transformacion.ToString())
            {
                var tcNumero = Convert.ToString(trRow["documento"]);

                if (!string.IsNullOrWhiteSpace(Convert.ToString(trRow["empresa"])) && !string.IsNullOrWhiteSpace(tcNumero))
                {
                    _Navegar(Pantalla.Transformacion, new List<string> { tcNumero }, null);
                }
            }
            if (tcKeyNavigate == Pantalla.Articulo.ToString())
            {
                var tcCodigo = Convert.ToString(trRow["articulo"]);
                if (!string.IsNullOrWhiteSpace(tcCodigo))
                    _Navegar(Pantalla.Articulo, new List<string> { tcCodigo }, null);
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The incoming argument is replaced, so only these two captions reach the base method.
            tldTranslate = new Dictionary<string, string>
            {
                { "f_acabado", "Fecha acabado" },
                { "titulo", "Artículo" }
            };
            base._SetColumnCaptions(tldTranslate);
        }
        public override string _ReportFile => "list_albaranestransformacion.report";
        public override List<string> _ReportColumns
        {
            get
            {
                // The entity map is rebuilt on each read and links result columns to their source
                // table and key field. Only documento is marked as company-scoped.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_TRANS", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("almacen", new DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                var list = new List<string> { "documento", "fecha" };
                // With mode 1 (pending only), the f_acabado column is left out of the report.
                if (_nAcabadosPendientes != 1)
                {
                    list.Add("f_acabado");
                }
                list.Add("articulo");
                list.Add("nombre_articulo");
                list.Add("almacen");
                list.Add("unidades");
                list.Add("peso");
                return list;
            }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Pre-selects index 1 of the finished/pending combo when the options include it.
            if (toControlsOpciones.ContainsKey("cmbAcabadosPendiente"))
            {
                ((brinoria.objetos.ewcombobox)toControlsOpciones["cmbAcabadosPendiente"]).SelectedIndex = 1;
            }

            if (toControlsFiltros.ContainsKey("txtReferenciaFabDesdeHasta"))
            {
                ((brinoria.txtbox.UserControls.txtReferenciaFabDesdeHasta)toControlsFiltros["txtReferenciaFabDesdeHasta"])._EsProduccion = false;
            }
        }

        public override DataTable _DataTable()
        {
            DataTable dtbReturn = new DataTable();
            string lcSQL = string.Empty;

            // Both options must be read before establecerFiltros and the switch below, which
            // depend on them. 0 is passed as the fallback.
            _nAcabadosPendientes = _Opcion_Entero("nAcabadosPendiente", 0);
            _nAtransformaragrup = _Opcion_Entero("nAtransformaragrup", 0);

            // Must run before either query builder, because both append _cFiltros as it stands at
            // that moment.
            establecerFiltros();

            switch (_nAtransformaragrup)
            {
                case 0: dtbReturn = _Agrupado(); break;  // Agrupado
                case 1: dtbReturn = _Desglosado(); break; // Desglosado
                default: dtbReturn = _Agrupado(); break;
            }
            return dtbReturn;
        }

        private void establecerFiltros()
        {

            string lcFiltroFecha1 = string.Empty;
            string lcFiltroFecha2 = string.Empty;
            string lcBetween = string.Empty;

            _cFiltros = string.Empty;

            switch (_nAcabadosPendientes)
            {
                case 0:
                    // Finished mode: the user's date range is applied to f_acabado, and only rows
                    // with acabado = 1 pass.
                    _cFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "f_acabado", _Operador_Condicional.And);
                    _cFiltros += " AND c.acabado = 1 ";
                    break;
                case 1:
                    // Pending mode: the date range is applied to the note date, and only rows with
                    // acabado = 0 pass.
                    _cFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
                    _cFiltros += " AND c.acabado = 0 ";
                    break;
                default:    //Todos
                    // Both-states mode: each state's group is added only when its date filter
                    // yields text, and lcBetween puts OR between them only when the first group
                    // exists. If both yield text, the result is " AND ( ( c.acabado = 1 …f_acabado
                    // range ) OR ( c.acabado = 0 …fecha range ) ) ". If neither does, no acabado
                    // condition is added at all.
                    lcFiltroFecha1 = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "f_acabado", _Operador_Condicional.And);
                    if (!(string.IsNullOrWhiteSpace(lcFiltroFecha1)))
                    {
                        _cFiltros += " ( c.acabado = 1 " + lcFiltroFecha1 + " ) ";
                        lcBetween = " OR ";
                    }
                    lcFiltroFecha2 = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
                    if (!(string.IsNullOrWhiteSpace(lcFiltroFecha2)))
                    {
                        _cFiltros += lcBetween + " ( c.acabado = 0 " + lcFiltroFecha2 + " ) ";
                    }
                    if (!(string.IsNullOrWhiteSpace(_cFiltros)))
                    {
                        _cFiltros = " AND ( " + _cFiltros + " ) ";
                    }
                    break;
            }
            // These filters apply in every mode. Alias c is the header and a is the article joined
            // to it.
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "c", "articulo", _Operador_Condicional.And, false);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "c", "obra", _Operador_Condicional.And, false);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "c", "talla", _Operador_Condicional.And, false);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "c", "color", _Operador_Condicional.And, false);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Referencia, "c", "referencia", _Operador_Condicional.And, true);

        }

        /// <summary>
        /// Runs two queries with the same filters. Header rows get tipo 'C', bold true and quantity
        /// from salida. Line rows get tipo 'L', bold false, quantity from entrada and f_acabado
        /// from their header.
        /// </summary>
        private DataTable _Desglosado()
        {
            var dtbReturn = new DataTable();
            var dtbDesglose = new DataTable();
            string lcSQLDesglose = string.Empty;

            #region Generar desglose
            lcSQLDesglose = $"SELECT 'C' as tipo, c.empresa, c.numero as documento, c.fecha, c.f_acabado, c.articulo,{DB.SQLNvl("a.nombre", "SPACE(50)")} as nombre_articulo, ";
            lcSQLDesglose += $"c.almacen, c.salida as unidades, c.peso,cast(1 as bit) as bold ";
            lcSQLDesglose += $" FROM {DB.SQLDatabase("GESTION", "C_TRANS")} c LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} a on c.articulo = a.codigo ";
            lcSQLDesglose += $" WHERE {EW_GLOBAL._Consolida("c.Empresa", false, false, "")}";
            lcSQLDesglose += _cFiltros;
            lcSQLDesglose += " ORDER BY c.fecha, c.numero";
            DB.SQLExec(lcSQLDesglose, ref dtbReturn);


            // In this query, alias a is joined on the line's article, so the marca, familia and
            // subfamilia parts of _cFiltros test the line article here.
            lcSQLDesglose = $"SELECT 'L' as tipo, d.empresa, d.numero  as documento, d.fecha, c.f_acabado, d.articulo,{DB.SQLNvl("a.nombre", "SPACE(50)")} as nombre_articulo, ";
            lcSQLDesglose += $" d.almacen, d.entrada as unidades, d.peso, cast(0 as bit) as bold ";
            lcSQLDesglose += $"FROM {DB.SQLDatabase("GESTION", "C_TRANS")} as c ";
            lcSQLDesglose += $" INNER JOIN {DB.SQLDatabase("GESTION", "D_TRANS")} as d ON c.numero = d.numero AND c.EMPRESA = d.EMPRESA ";
            lcSQLDesglose += $" LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} a on d.articulo = a.codigo ";
            lcSQLDesglose += $" WHERE {EW_GLOBAL._Consolida("d.Empresa", false, false, "")}";
            lcSQLDesglose += _cFiltros;
            lcSQLDesglose += " ORDER BY d.fecha, d.numero ";
            DB.SQLExec(lcSQLDesglose, ref dtbDesglose);

            // When no lines match, the header rows alone are returned.
            if (dtbDesglose.Rows.Count > 0 || (dtbReturn != null && dtbReturn.Rows.Count > 0))
            {

                // With no lines, the header table is used as the result; otherwise headers are
                // merged into the lines table when there are any.
                if (dtbDesglose.Rows.Count == 0)
                {
                    dtbDesglose = dtbReturn;
                }
                else if (dtbReturn != null && dtbReturn.Rows.Count > 0)
                {
                    DBfunctions.SQLUnionDatatable(ref dtbDesglose, dtbReturn);
                }

                // Sorting by documento and then tipo puts each header above its own lines, because
                // 'C' sorts before 'L'. For example, rows L/5, C/5 and L/5 come out as C/5, L/5,
                // L/5. ToTable materialises that order.
                dtbDesglose.DefaultView.Sort = " documento ASC, tipo ASC, fecha ASC ";
                dtbDesglose = dtbDesglose.DefaultView.ToTable();
            }
            #endregion

            // When both queries return nothing, the empty lines table is returned as SQLExec left
            // it.
            return dtbDesglose;
        }

        /// <summary>
        /// One row per header, ordered by number and then date. Quantity is taken from salida, as
        /// in the header rows of the breakdown.
        /// </summary>
        private DataTable _Agrupado()
        {
            var dtbReturn = new DataTable();
            string lcSQLagrup = string.Empty;

            lcSQLagrup = $"SELECT c.empresa, c.numero as documento, c.fecha, c.f_acabado, c.articulo,{DB.SQLNvl("a.nombre", "SPACE(50)")} as nombre_articulo, c.almacen, c.salida as unidades, c.peso ";
            lcSQLagrup += $" FROM {DB.SQLDatabase("GESTION", "C_TRANS")} c LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} a on c.articulo = a.codigo ";
            lcSQLagrup += $" WHERE {EW_GLOBAL._Consolida("c.Empresa", false, false, "")}";
            lcSQLagrup += _cFiltros;
            lcSQLagrup += " ORDER BY c.numero,c.fecha ";
            DB.SQLExec(lcSQLagrup, ref dtbReturn);

            return dtbReturn;
        }

        /// <summary>
        /// Shared between establecerFiltros and both query builders. It is reset at the start of
        /// each establecerFiltros call so that repeated runs do not pile up conditions.
        /// </summary>
        private string _cFiltros = string.Empty;

    }
}
