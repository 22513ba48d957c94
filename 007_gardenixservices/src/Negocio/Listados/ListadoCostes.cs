/*
 * Builds a cost listing of service lines. _GetSQL assembles one SELECT over the service detail
 * lines, joined to their service header, clients, technicians, cost types and articles, and
 * appends every user filter to the WHERE clause. The nTecnicoNdeservici option drives the whole
 * listing: value 0 groups by line technician and value 1 groups by service number. The same option
 * picks the report file, the column order, the title caption and the printed columns. _DataTable
 * runs the base query and passes the rows to _Preparar_Listado, which sorts and groups them and
 * totals the cost column. When grouping by service, it also fills each group header row with
 * client and service data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.reports;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;
namespace gardenix.services.Negocio.Listados
{

    public class ListadoCostes : ListadoBaseServicios
    {
        public override string _ReportFile
        {
            get
            {
                // Option value 1 (group by service) selects the opc1 report; 0 and any other value
                // select opc2.
                return (_Opcion_Entero("nTecnicoNdeservici") == 1) ? "listadocostes.opc1.report" : "listadocostes.opc2.report";
            }
        }

        /// <summary>
        /// Read from the global wl_serfact setting when the listing object is constructed.
        /// </summary>
        private bool _trabajaConSeriesDeFacturas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

        public override string _GetSQL()
        {

            String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Both date filters compare on the date part only, through CAST, so the time stored in
            // fecha and fech_end is dropped before comparing. The second filter is keyed by the
            // date filter type name with "1" appended and applies to the service end date.
            string filtraFecha = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "", "CAST(Serv.fecha as date)");
            string filtraFecha1 = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha + "1", "", "CAST(Serv.fech_end as date)");
            // tec_in filters the technician on the service header, while tec_out1 filters the
            // technician recorded on each cost line, so a service can match one of them and not
            // the other.
            string filtrotec_in = _Filtro_String(_Filtros, "tec_in", "Serv", "tec_in");
            string filtrotecnico = _Filtro_String(_Filtros, "tec_out1", "LinServ", "tecnico");
            string filtroclientes = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "Serv", "cliente");
            string filtrorutas = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Ruta, "Serv", "ruta");
            string filtrotiposerv = _Filtro_String(_Filtros, "tiposerv", "Serv", "tiposerv");
            string filtroobras = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Obra, "Serv", "obra");
            // Cost group and cost type filters go through the TipG join, so they test the cost
            // type of each line rather than anything on the service.
            string filtrogrupogastos = _Filtro_String(_Filtros, "grupogastos", "TipG", "grupo");
            string filtrotipogasto = _Filtro_String(_Filtros, "tipogasto", "TipG", "codigo");
            string filtroestserv = _Filtro_String(_Filtros, "estserv", "Serv", "estadoserv");
            // nSiNoTodoscombo gives three cases: 0 keeps finished services (acabado = 1), 1 keeps
            // unfinished ones (acabado = 0), and 2 or more adds no condition.
            string FiltroAcabado = (_Opcion_Entero("nSiNoTodoscombo") > 1) ? "" : string.Format(" AND Serv.acabado = {0} ", (_Opcion_Entero("nSiNoTodoscombo") == 0) ? "1" : "0");
            // Same three-way mapping for the billable flag, but tested on each line: 0 gives
            // LinServ.facturable = 1, 1 gives 0, and higher values leave the condition out.
            string FiltroFacturable = (_Opcion_Entero("nSiNoTodoscombo1") > 1) ? "" : string.Format(" AND LinServ.facturable = {0} ", (_Opcion_Entero("nSiNoTodoscombo1") == 0) ? "1" : "0");
            // Free-text filters on the problem and solution fields, read from the two text entry
            // options.
            string FiltroProblema = _FiltroText("cEntradadetexto", "problema");
            string FiltroSolucion = _FiltroText("cEntradadetexto1", "solucion");
            // The article filter uses the header article code; the family, subfamily and brand
            // filters go through the art join on that same code, so all four fragments are chained
            // into one string.
            string filtroarticulo = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "Serv", "articulo");
            filtroarticulo += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia");
            filtroarticulo += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia");
            filtroarticulo += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca");

            // nombretitulovacio is a constant empty column; _Preparar_Listado uses it as the group
            // name when grouping by service, so those group titles carry no name. codigo joins the
            // four key parts into one service key, trimming ejercicio first.
            string campos = "''" + " as nombretitulovacio, " +
                            "rtrim(LinServ.ejercicio) + LinServ.empresa + LinServ.letra + LinServ.numero as codigo, " +
                            "LinServ.ejercicio, LinServ.empresa, LinServ.letra, LinServ.numero,";



            // Detail lines (LinServ) drive the query, so there is one result row per cost line.
            // Every other table is left-joined, so a line whose header, client, technician, cost
            // type or article is missing still appears, with nulls in those columns. The header is
            // matched on the concatenation of the four key fields.
            string tablas =
            " FROM " + DB.SQLDatabase("SERVICES", "D_SERVICIOS") + " LinServ " +
            "left join " + DB.SQLDatabase("SERVICES", "C_SERVICIOS") + " as Serv on Serv.Ejercicio + Serv.Empresa + Serv.Letra + Serv.Numero = " +
                                                                                    "LinServ.Ejercicio + LinServ.Empresa + LinServ.Letra + LinServ.Numero " +

            "left join " + DB.SQLDatabase("GESTION", "CLIENTES") + " as Cli on Cli.codigo = Serv.cliente " +

            "left join " + DB.SQLDatabase("GESTION", "TELF_CLI") + " as TelCli on Cli.codigo = TelCli.cliente and TelCli.ORDEN = 1 " +

            "left join " + DB.SQLDatabase("SERVICES", "TECNICOS") + " as TecA on TecA.codigo = Serv.tec_in " +

            "left join " + DB.SQLDatabase("SERVICES", "TECNICOS") + " as TecE on TecE.codigo = LinServ.tecnico " +

            "left join " + DB.SQLDatabase("SERVICES", "TIPOGASTOS") + " as TipG on TipG.codigo = LinServ.tipogasto " +

            "left join " + DB.SQLDatabase("GESTION", "ARTICULO") + " as art on art.codigo = Serv.articulo " +
            "";

            string AND = filtraFecha + filtraFecha1 + filtroclientes + filtrorutas + filtroobras + filtrotiposerv + filtroestserv + filtrotec_in + filtrotecnico + FiltroAcabado +
                         FiltroFacturable + filtrogrupogastos + filtrotipogasto + FiltroProblema + FiltroSolucion + filtroarticulo;

            // Both branches select the same columns; only the position of the line technician
            // columns differs, and they come first when grouping by service. The cost total is
            // computed per line, for example 3 units at a cost of 12.50 give costot 37.50.
            if (_Opcion_Entero("nTecnicoNdeservici") == 1)
                campos = campos + "LinServ.letra + LinServ.numero as servicio," +
                          "LinServ.tecnico as tecent,TecE.nombre as nombretecent," +
                          "convert(date, Serv.fecha) as fecent,convert(date, Serv.fech_end) as fecfin," +
                          "Serv.tec_in as tecavi,TecA.Nombre as nombretecavi,Serv.cliente as cli,Cli.nombre as nombrecli," +
                          "case when LinServ.facturable = 1 then 'Si' else 'No' end as fac, " +
                          "LinServ.tipogasto as tipgas,TipG.nombre as nombretipgas,convert(date, LinServ.fecha) as fecimp,LinServ.hora_ini as horini,LinServ.hora_fin as horfin," +
                          "LinServ.unidades as uni,LinServ.coste as cos,LinServ.unidades * LinServ.coste as costot ";
            else
                campos = campos + "LinServ.letra + LinServ.numero as servicio," +
                          "convert(date, Serv.fecha) as fecent,convert(date, Serv.fech_end) as fecfin," +
                          "Serv.tec_in as tecavi,TecA.Nombre as nombretecavi,Serv.cliente as cli,Cli.nombre as nombrecli," +
                          "LinServ.tecnico as tecent,TecE.nombre as nombretecent,case when LinServ.facturable = 1 then 'Si' else 'No' end as fac, " +
                          "LinServ.tipogasto as tipgas,TipG.nombre as nombretipgas,convert(date, LinServ.fecha) as fecimp,LinServ.hora_ini as horini,LinServ.hora_fin as horfin," +
                          "LinServ.unidades as uni,LinServ.coste as cos,LinServ.unidades * LinServ.coste as costot ";

            // Placeholder 3, the company consolidation condition, is written right after WHERE and
            // the filter string (placeholder 2) follows it. The filter fragments open with AND, as
            // FiltroAcabado does, so they attach to a complete condition; with no filters the
            // WHERE holds only the company condition.
            return string.Format("SELECT {0} {1} WHERE {3} {2} ", campos, tablas, AND, EW_GLOBAL._Consolida("LinServ.empresa"));
        }

        public override DataTable _DataTable()
        {
            // Grouping and totals are added after the query runs, so they exist only in the
            // returned table, not in the SQL.
            return _Preparar_Listado(base._DataTable());
        }

        #region "recursos privados"
        /// <summary>
        /// Marks every column NoBuild, adding the key only when it is absent, so a second pass over
        /// the same table does not hit a duplicate key.
        /// </summary>
        protected override DataTable _BeforeInfoAdicional(DataTable toDt)
        {
            foreach (DataColumn loColumn in toDt.Columns)
            {
                if (!loColumn.ExtendedProperties.ContainsKey("NoBuild")) loColumn.ExtendedProperties.Add("NoBuild", true);
            }
            return toDt;
        }
        /// <summary>
        /// Builds its own caption dictionary and passes that to the base, so captions handed in by
        /// a caller are not used. The title column caption and the NombreAgrup report filter both
        /// follow the grouping option: 0 gives Técnico, and any other value gives Nº de servicio.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            string loTituloColum;
            Dictionary<string, string> loDt = new Dictionary<string, string>();
            loTituloColum = (_Opcion_Entero("nTecnicoNdeservici") == 0) ? "Técnico" : "Nº de servicio";
            loDt.Add("titulo", loTituloColum);
            _AddFilterReport("NombreAgrup", loTituloColum, FilterReportBase.TypeFilter.Especial);
            loDt.Add("servicio", "Nº de servicio");
            loDt.Add("fecent", "Fecha");
            loDt.Add("fecfin", "Fecha de fin");
            loDt.Add("tecavi", "Técnico aviso");
            loDt.Add("nombretecavi", "Nombre técnico aviso");
            loDt.Add("cli", "Cliente");
            loDt.Add("nombrecli", "Nombre cliente");
            loDt.Add("tecent", "Técnico");
            loDt.Add("nombretecent", "Nombre técnico");
            loDt.Add("fac", "Facturable");
            loDt.Add("tipgas", "Tipo de coste");
            loDt.Add("nombretipgas", "Nombre tipo coste");
            loDt.Add("fecimp", "Fecha imputación");
            loDt.Add("horini", "Hora ini.");
            loDt.Add("horfin", "Hora fin.");
            loDt.Add("uni", "Unidades");
            loDt.Add("cos", "Coste");
            loDt.Add("costot", "Coste total");

            base._SetColumnCaptions(loDt);
        }
        /// <summary>
        /// Each width is added only if the caller has not supplied one for that key, so caller
        /// values take precedence; a null argument starts from an empty dictionary.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            //si es nulo iniciamos la variable
            if (tldTranslate == null) tldTranslate = new Dictionary<string, int>();
            if (!tldTranslate.ContainsKey("codigo")) tldTranslate.Add("codigo", 60);
            if (!tldTranslate.ContainsKey("titulo")) tldTranslate.Add("titulo", 250);
            if (!tldTranslate.ContainsKey("NombreAgrup")) tldTranslate.Add("NombreAgrup", 200);
            if (!tldTranslate.ContainsKey("fecent")) tldTranslate.Add("fecent", 80);
            if (!tldTranslate.ContainsKey("fecfin")) tldTranslate.Add("fecfin", 80);
            if (!tldTranslate.ContainsKey("tecavi")) tldTranslate.Add("tecavi", 80);
            if (!tldTranslate.ContainsKey("nombretecavi")) tldTranslate.Add("nombretecavi", 200);
            if (!tldTranslate.ContainsKey("cli")) tldTranslate.Add("cli", 80);
            if (!tldTranslate.ContainsKey("nombrecli")) tldTranslate.Add("nombrecli", 200);
            if (!tldTranslate.ContainsKey("tecent")) tldTranslate.Add("tecent", 80);
            if (!tldTranslate.ContainsKey("nombretecent")) tldTranslate.Add("nombretecent", 200);
            if (!tldTranslate.ContainsKey("tipgas")) tldTranslate.Add("tipgas", 80);
            if (!tldTranslate.ContainsKey("nombretipgas")) tldTranslate.Add("nombretipgas", 200);
            if (!tldTranslate.ContainsKey("fecimp")) tldTranslate.Add("fecimp", 80);
            if (!tldTranslate.ContainsKey("horini")) tldTranslate.Add("horini", 60);
            if (!tldTranslate.ContainsKey("horfin")) tldTranslate.Add("horfin", 60);
            base._SetColumnWidth(tldTranslate);
        }

        /// <summary>
        /// toControlsFiltros is read before any null check, so callers must pass the filter control
        /// dictionary. The check-all flag on the end date range is set before the base defaults are
        /// applied.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //si el objeto esta para forzar checkTodos, ignoramos la variable configuración wl_reporte_todostipos_fecdesdehasta
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1") && toControlsFiltros["txtFechaDesdeHasta1"] is txtFechaDesdeHasta)
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta1"])._ForzarCheckTodos = true;
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        /// <summary>
        /// Hides the four service key parts and the combined codigo, using its own list in place of
        /// any list passed in.
        /// </summary>
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            List<string> loListCol = new List<string>() { "EJERCICIO", "EMPRESA", "LETRA", "NUMERO", "CODIGO" };
            base._SetVisibilityColumns(loListCol);
        }
        #endregion

        /// <summary>
        /// Returns the input table unchanged when it has no rows. Otherwise it sorts and groups the
        /// rows, totalling only costot.
        /// </summary>
        private DataTable _Preparar_Listado(DataTable ldtDatatable)
        {

            DataTable ldtTable = ldtDatatable;



            List<string> lcTotales = new List<string>() { "costot" };
            List<string> lcListCampos = new List<string> { };
            List<string> lcListCamposConTitulo = new List<string> { };

            if (ldtDatatable.Rows.Count > 0)
            {
                // Value 0 groups by line technician, titled with the technician name; inside each
                // technician, lines follow the service key and then the newest imputation date.
                // For any value other than 0 or 1, both lists stay empty and no sort is set here.
                if (_Opcion_Entero("nTecnicoNdeservici") == 0)
                {
                    lcListCampos = new List<string>() { "tecent" };
                    lcListCamposConTitulo = new List<string>() { "nombretecent" };
                    ldtTable.DefaultView.Sort = " tecent ASC, ejercicio ASC, empresa ASC, letra ASC, numero ASC, fecimp desc ";

                }
                else if (_Opcion_Entero("nTecnicoNdeservici") == 1)
                {
                    // Value 1 groups by service, titled with the empty nombretitulovacio column;
                    // inside a service, lines are ordered by technician and then by newest
                    // imputation date.
                    lcListCampos = new List<string>() { "servicio" };
                    lcListCamposConTitulo = new List<string>() { "nombretitulovacio" };
                    ldtTable.DefaultView.Sort = " ejercicio ASC, empresa ASC, letra ASC, numero ASC, " +
                                                " tecent ASC, fecimp desc ";
                };

                // ToTable copies the rows in the view's sort order, so the grouping receives rows
                // already in group order, and from here on the method works on that copy.
                ldtTable = ldtTable.DefaultView.ToTable();
                // Groups on the code list, uses the name list for group titles written to the
                // titulo column, and totals costot for each group.
                ldtTable = ldtTable
                    .__Agrupar(
                    tcCodigoAgrupa: lcListCampos,
                    tcNombreAgrupa: lcListCamposConTitulo,
                    tcCampoTotaliza: lcTotales,
                    tbTotalizar: true,
                    tcColumnaTitulo: "titulo");

                // When grouping by service, each run of rows whose bold column is true is filled
                // from the first non-bold row that follows it.
                if (_Opcion_Entero("nTecnicoNdeservici") == 1)
                {
                    List<DataRow> loNegritas = new List<DataRow>();

                    foreach (DataRow item in ldtTable.Rows)
                    {
                        // A null bold value counts as a detail row.
                        if (!item.IsNull("bold") && Convert.ToBoolean(item["bold"]))
                        {
                            loNegritas.Add(item);
                        }
                        else
                        {
                            if (loNegritas.Count > 0)
                            {
                                //vamos a trabajar directamente sobre el datatable interno sin repetir filas
                                DataRow ldrItemNegrita = loNegritas.Last();
                                //lo que vamos a hacer es meter uno por uno los valores de las líneas que le siguen(hasta la siguiente negrita)
                                ldrItemNegrita["tecent"] = item["cli"];
                                // The client code and name go into the technician columns, which
                                // are part of the report columns for this option.
                                ldrItemNegrita["nombretecent"] = item["nombrecli"];
                                ldrItemNegrita["tecent"] = item["cli"];
                                ldrItemNegrita["empresa"] = item["empresa"];
                                ldrItemNegrita["ejercicio"] = item["ejercicio"];
                                ldrItemNegrita["letra"] = item["letra"];
                                ldrItemNegrita["numero"] = item["numero"];
                                DateTime ldtAux;
                                // The service entry date is stored as a short date string; if
                                // fecent does not parse as a date, fecimp is set to an empty
                                // string.
                                ldrItemNegrita["fecimp"] = DateTime.TryParse(Convert.ToString(item["fecent"]), out ldtAux) ? ldtAux.ToShortDateString() : "";
                                loNegritas.Clear();
                            }
                        }
                    }
                }
            }

            return ldtTable;
        }

        /// <summary>
        /// Built on first read and cached in _oReportColumns, with _dicDefEntidades recreated
        /// alongside it; later reads return the same list even if the option has changed. Option 0
        /// leaves out the technician columns, because the technician is the group title. Other
        /// values leave out the service, dates, notice technician and client columns, whose data
        /// goes into the group header row instead.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                if (_oReportColumns == null)
                {
                    _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                    if (_Opcion_Entero("nTecnicoNdeservici") == 0)
                    {
                        _oReportColumns = new List<string>()
                        {
                            "titulo"
                            ,"servicio"
                            ,"fecent"
                            ,"fecfin"
                            ,"tecavi", "nombretecavi"
                            ,"cli","nombrecli"
                            ,"fac"
                            ,"tipgas","nombretipgas"
                            ,"fecimp"
                            ,"horini"
                            , "horfin"
                            , "uni"
                            ,"cos"
                            ,"costot"
                        };

                        // Links the cli column to the CODIGO field of CLIENTES in the GESTION
                        // database, with _Empresa false; tecavi is linked the same way to
                        // TECNICOS.
                        _dicDefEntidades.Add("cli", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "CLIENTES",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        _dicDefEntidades.Add("tecavi", new DefEntidad
                        {
                            _DB = "SERVICES",
                            _Tabla = "TECNICOS",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });


                    }
                    else
                    {
                        _oReportColumns = new List<string>()
                        {
                            "titulo"
                            ,"tecent","nombretecent"
                            ,"fac"
                            ,"tipgas","nombretipgas"
                            ,"fecimp"
                            ,"horini"
                            , "horfin"
                            , "uni"
                            ,"cos"
                            ,"costot"
                        };

                        _dicDefEntidades.Add("tecavi", new DefEntidad
                        {
                            _DB = "SERVICES",
                            _Tabla = "TIPOGASTOS",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                    }
                }

                return _oReportColumns;
            }
        }

        /// <summary>
        /// Returns without changes when there are no results yet. Units, cost and total cost get
        /// the amount mask before the base method runs.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;
            foreach (DataColumn loColumn in _Resultados.Columns)
            {

                switch (loColumn.ColumnName.ToString().Trim())
                {
                    case "uni":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "cos":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "costot":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    default:
                        break;
                }
            }
            base._SetColumnMasks();
        }
    }
}
