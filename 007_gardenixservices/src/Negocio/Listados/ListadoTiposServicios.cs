/*
 * Lists services one row per service header, showing entry and end dates, client, state, stored
 * cost total, income and delivery note number. _GetSQL reads C_SERVICIOS with left joins to
 * clients, service states and service types. It applies the company condition plus date, client,
 * type, state, site, finished and text filters. The other overrides set captions, widths, masks
 * and default filter controls, most of them adding a value only where the caller or base has not
 * already set one. An extra navigation button is keyed to the albaran column.
 */
using System.Collections.Generic;
using brinoria.@global;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.txtbox.UserControls;
namespace gardenix.services.Negocio.Listados
{
    public class ListadoTiposServicios : ListadoBaseServicios
    {
        #region "Campos y propiedades"
        public override string _ReportFile
        {
            get { return "list_tiposervicios.report"; }
        }
        #endregion

        /// <summary>
        /// Each read takes the base dictionary and adds an albaran entry captioned Ver albarán; the
        /// key matches the albaran column in _ReportColumns.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons { get { Dictionary<string, string> result = base._NavigateButtons; result.Add("albaran", "Ver albarán"); return result; } set { base._NavigateButtons = value; } }

        #region "recursos privados"
        /// <summary>
        /// Base defaults run first, and this method then adjusts the controls: the site range
        /// filter is hidden when _TrabajaConObras is false, and the end date range is forced to
        /// check-all. toControlsFiltros is read without a null check, so callers must supply it.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //si no estamos configurados para trabajar con obras ocultamos el txtFiltroBase de obras
            if (!_TrabajaConObras && toControlsFiltros.ContainsKey("txtObraDesdeHasta") && toControlsFiltros["txtObraDesdeHasta"] is txtFiltroBase)
                ((txtFiltroBase)toControlsFiltros["txtObraDesdeHasta"]).Visible = false;

            //si el objeto esta para forzar checkTodos, ignoramos la variable configuración wl_reporte_todostipos_fecdesdehasta
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1") && toControlsFiltros["txtFechaDesdeHasta1"] is txtFechaDesdeHasta)
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta1"])._ForzarCheckTodos = true;
        }

        /// <summary>
        /// Cached on first read. codigo, the key parts and the alb_ejer and alb_let fields are
        /// selected by the SQL but not listed here.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                if (_oReportColumns == null)
                {
                    _oReportColumns = new List<string>()
                    {
                        "servicio",
                        "fecha_entrada",
                        "fecha_fin",
                        "cliente", "nombre",
                        "estadoserv","nombreest",
                        "sumacostot","totingreso","albaran"
                    };

                }
                return _oReportColumns;
            }
        }

        /// <summary>
        /// Each caption is added only if the caller has not supplied one for that column, and a
        /// null argument starts from an empty dictionary.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            if (tldTranslate == null) tldTranslate = new Dictionary<string, string>();

            if (!tldTranslate.ContainsKey("servicio")) tldTranslate.Add("servicio", "Nº de servicio");
            if (!tldTranslate.ContainsKey("fecha_entrada")) tldTranslate.Add("fecha_entrada", "Fecha entrada");
            if (!tldTranslate.ContainsKey("fecha_fin")) tldTranslate.Add("fecha_fin", "Fecha fin");
            if (!tldTranslate.ContainsKey("cliente")) tldTranslate.Add("cliente", "Código cliente");
            if (!tldTranslate.ContainsKey("nombre")) tldTranslate.Add("nombre", "Nombre cliente");
            if (!tldTranslate.ContainsKey("estadoserv")) tldTranslate.Add("estadoserv", "Código estado");
            if (!tldTranslate.ContainsKey("nombreest")) tldTranslate.Add("nombreest", "Nombre estado");
            if (!tldTranslate.ContainsKey("sumacostot")) tldTranslate.Add("sumacostot", "Coste total");

            if (!tldTranslate.ContainsKey("totingreso")) tldTranslate.Add("totingreso", "Ingreso");
            if (!tldTranslate.ContainsKey("albaran")) tldTranslate.Add("albaran", "Nº de albarán");

            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Base masks are applied first, so the price mask goes on sumacostot and totingreso only
        /// if the base left them unmasked. The Contains checks skip columns missing from the
        /// result. The client and state code and name columns are marked NoBuild under the same
        /// rule.
        /// </summary>
        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();
            if (_Resultados.Columns.Contains("sumacostot") && !_Resultados.Columns["sumacostot"].ExtendedProperties.ContainsKey("Mascara"))
                _Resultados.Columns["sumacostot"].ExtendedProperties.Add("Mascara", _Mascara_Precios);
            if (_Resultados.Columns.Contains("totingreso") && !_Resultados.Columns["totingreso"].ExtendedProperties.ContainsKey("Mascara"))
                _Resultados.Columns["totingreso"].ExtendedProperties.Add("Mascara", _Mascara_Precios);
            if (_Resultados.Columns.Contains("cliente") && !_Resultados.Columns["cliente"].ExtendedProperties.ContainsKey("NoBuild"))
                _Resultados.Columns["cliente"].ExtendedProperties.Add("NoBuild", true);
            if (_Resultados.Columns.Contains("nombre") && !_Resultados.Columns["nombre"].ExtendedProperties.ContainsKey("NoBuild"))
                _Resultados.Columns["nombre"].ExtendedProperties.Add("NoBuild", true);
            if (_Resultados.Columns.Contains("estadoserv") && !_Resultados.Columns["estadoserv"].ExtendedProperties.ContainsKey("NoBuild"))
                _Resultados.Columns["estadoserv"].ExtendedProperties.Add("NoBuild", true);
            if (_Resultados.Columns.Contains("nombreest") && !_Resultados.Columns["nombreest"].ExtendedProperties.ContainsKey("NoBuild"))
                _Resultados.Columns["nombreest"].ExtendedProperties.Add("NoBuild", true);
        }

        /// <summary>
        /// Builds a header-only query, so there is one row per service, and the cost and income
        /// totals come from the values stored on the header.
        /// </summary>
        public override string _GetSQL()
        {
            //COLUMNAS DE LA SELECT
            string columnas = "rtrim(serv.ejercicio) + serv.empresa + serv.letra + serv.numero as codigo, " +
                              "serv.ejercicio, serv.empresa, serv.letra, serv.numero, " +
                              "serv.letra + serv.numero as servicio, serv.estadoserv, est.nombre as nombreest, " +
                              "convert(date, serv.fecha) as fecha_entrada, convert(date, serv.fech_end) as fecha_fin, " +
                              "serv.cliente, cli.nombre, serv.alb_ejer, serv.alb_let, serv.albaran, serv.sumacostot, serv.totingreso ";

            //CLÁUSULA FROM
            string from = string.Format("FROM {0} serv ", DB.SQLDatabase("SERVICES", "C_SERVICIOS"));
            // Left joins keep services whose client, state or type code has no match, with nulls
            // in the joined columns.
            from += string.Format("LEFT JOIN {0} cli ON cli.codigo = serv.cliente ", DB.SQLDatabase("GESTION", "CLIENTES"));
            from += string.Format("LEFT JOIN {0} est ON est.codigo = serv.estadoserv ", DB.SQLDatabase("SERVICES", "ESTSERV"));
            from += string.Format("LEFT JOIN {0} tip ON tip.codigo = serv.tiposerv ", DB.SQLDatabase("SERVICES", "TIPOSERV"));

            //FILTROS 'WHERE'
            string filtros = string.Format("WHERE {0} ", EW_GLOBAL._Consolida("serv.EMPRESA"));
            // The WHERE clause starts with the company consolidation condition, so each filter
            // fragment appended here extends that condition.
            filtros += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "serv", "fecha");
            // The second date range, keyed Fecha1, filters the service end date.
            filtros += _Filtro_Fecha(_Filtros, "Fecha1", "serv", "fech_end");
            filtros += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "serv", "cliente");

            filtros += _Filtro_String(_Filtros, "tiposerv", "serv", "tiposerv");
            filtros += _Filtro_String(_Filtros, "estserv", "serv", "estadoserv");

            filtros += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Obra, "serv", "obra");

            // Same three-way mapping as in the costs listing: 0 keeps acabado = 1, 1 keeps acabado
            // = 0, and 2 or more adds nothing.
            filtros += (_Opcion_Entero("nSiNoTodoscombo") > 1) ? "" : string.Format(" AND acabado = {0} ", (_Opcion_Entero("nSiNoTodoscombo") == 0) ? "1" : "0");
            filtros += _FiltroText("cEntradadetexto", "problema");
            filtros += _FiltroText("cEntradadetexto1", "solucion");

            //UNIMOS LOS CAMPOS
            return string.Format("SELECT {0} {1} {2} ", columnas, from, filtros);
        }

        /// <summary>
        /// Widths are added only for columns the caller left unset; a null argument starts from an
        /// empty dictionary.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            //si es nulo iniciamos la variable
            if (tldTranslate == null) tldTranslate = new Dictionary<string, int>();

            if (!tldTranslate.ContainsKey("servicio")) tldTranslate.Add("servicio", 200);
            if (!tldTranslate.ContainsKey("fecha_entrada")) tldTranslate.Add("fecha_entrada", 80);
            if (!tldTranslate.ContainsKey("fecha_fin")) tldTranslate.Add("fecha_fin", 80);
            if (!tldTranslate.ContainsKey("cliente")) tldTranslate.Add("cliente", 80);
            if (!tldTranslate.ContainsKey("nombre")) tldTranslate.Add("nombre", 200);
            if (!tldTranslate.ContainsKey("estadoserv")) tldTranslate.Add("estadoserv", 60);
            if (!tldTranslate.ContainsKey("nombreest")) tldTranslate.Add("nombreest", 200);
            if (!tldTranslate.ContainsKey("albaran")) tldTranslate.Add("albaran", 60);
            base._SetColumnWidth(tldTranslate);
        }


        #endregion
    }
}
