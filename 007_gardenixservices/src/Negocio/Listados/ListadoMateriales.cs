/*
 * Produces the listing of materials used on services. It builds one SQL query over the material
 * lines, joined to their service header, client, alert technician and article. It then groups the
 * rows by article or by service, depending on the option nMaterialNdeservic (0 by article, 1 by
 * service). The same option picks the report file, the report column list with its entity
 * definitions, the selected SQL columns, the group title caption, and the sort and grouping in
 * _Preparar_Listado, so all of these must agree. _DataTable takes the base class table and
 * reshapes it with _Preparar_Listado, and the caption, width, visibility and mask methods then
 * tune the resulting columns before handing them to the base class.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.reports;

namespace gardenix.services.Negocio.Listados
{
    public class ListadoMateriales : ListadoBaseServicios
    {
        #region Propiedades

        /// <summary>
        /// Evaluated once, when the instance is created, from the global variable wl_serfact
        /// through Convert.ToBoolean, so later changes to that variable are not seen by this
        /// instance.
        /// </summary>
        private bool _trabajaConSeriesDeFacturas = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

        public override string _ReportFile
        {
            get
            {
                // Option 1 (by service) uses the opc1 report; every other value, including 0 (by
                // article), uses the opc2 report.
                return _Opcion_Entero("nMaterialNdeservic") != 1 ? "listadomateriales.opc2.report" : "listadomateriales.opc1.report";
            }
        }


        public override List<string> _ReportColumns
        {
            get
            {
                // Built lazily on the first read and cached in _oReportColumns. _dicDefEntidades
                // is recreated only during this first build, so both reflect the option value at
                // that moment and are not rebuilt if the option changes later.
                if (_oReportColumns == null)
                {
                    _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                    // By-article mode: each detail row is a service, so the columns carry the
                    // service number, its dates, the alert technician and the client under the
                    // group title.
                    if (_Opcion_Entero("nMaterialNdeservic") == 0)
                    {
                        _oReportColumns = new List<string>()
                        {
                          "titulo"
                          ,"servicio"
                          ,"fecent"
                          ,"fecfin"
                          ,"tecavi"
                          ,"nombretecavi"
                          ,"cliente"
                          ,"nombrecli"
                          ,"unidades"
                          ,"coste"
                          ,"precio"
                          ,"dto1"
                          ,"dto2"
                          ,"importe"
                          ,"fechamat"
                          ,"documento"
                        };

                        // The three service-key entries all point at C_SERVICIOS with _Empresa
                        // set. In _Relacion, numero names letra and ejercicio names numero,
                        // forming a letra → numero → ejercicio chain.
                        _dicDefEntidades.Add("letra", new DefEntidad()
                        {
                            _DB = "SERVICES"
                            ,
                            _Tabla = "C_SERVICIOS"
                            ,
                            _Campo = "LETRA"
                            ,
                            _Relacion = ""
                            ,
                            _Empresa = true
                        });

                        _dicDefEntidades.Add("numero", new DefEntidad()
                        {
                            _DB = "SERVICES"
                            ,
                            _Tabla = "C_SERVICIOS"
                            ,
                            _Campo = "NUMERO"
                            ,
                            _Relacion = "letra"
                            ,
                            _Empresa = true
                        });
                        _dicDefEntidades.Add("ejercicio", new DefEntidad()
                        {
                            _DB = "SERVICES"
                            ,
                            _Tabla = "C_SERVICIOS"
                            ,
                            _Campo = "EJERCICIO"
                            ,
                            _Relacion = "numero"
                            ,
                            _Empresa = true
                        });

                        // The technician entry resolves against TECNICOS in the SERVICES database
                        // and the client entry against CLIENTES in GESTION; neither has a
                        // relation, and both have _Empresa false.
                        _dicDefEntidades.Add("tecavi", new DefEntidad()
                        {
                            _DB = "SERVICES"
                            ,
                            _Tabla = "TECNICOS"
                            ,
                            _Campo = "CODIGO"
                            ,
                            _Relacion = ""
                            ,
                            _Empresa = false
                        });
                        _dicDefEntidades.Add("cliente", new DefEntidad()
                        {
                            _DB = "GESTION"
                            ,
                            _Tabla = "CLIENTES"
                            ,
                            _Campo = "CODIGO"
                            ,
                            _Relacion = ""
                            ,
                            _Empresa = false
                        });
                    }
                    else
                    {
                        // Any value other than 0 (normally 1, by service): each detail row is a
                        // material line, so the article code and name replace the service, date,
                        // technician and client columns, and articulo gets its own entity
                        // definition on ARTICULO in GESTION.
                        _oReportColumns = new List<string>() { "titulo", "articulo", "nombre", "unidades", "coste", "precio", "dto1", "dto2", "importe","fechamat", "documento" };
                        _dicDefEntidades.Add("letra", new DefEntidad() { _DB = "SERVICES", _Tabla = "C_SERVICIOS", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("numero", new DefEntidad() { _DB = "SERVICES", _Tabla = "C_SERVICIOS", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });
                        _dicDefEntidades.Add("ejercicio", new DefEntidad() { _DB = "SERVICES", _Tabla = "C_SERVICIOS", _Campo = "EJERCICIO", _Relacion = "numero", _Empresa = true });
                        _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    }
                }

                return _oReportColumns;
            }
        }

        #endregion Propiedades

        #region Constructores

        public ListadoMateriales()
        {
        }
        #endregion Constructores

        #region Métodos Public

        public override string _GetSQL()
        {
            // The entry date uses the Fecha filter key. The end-date and planned-date fragments
            // both read the key Fecha + "1", so the single range from that filter is applied to
            // both fech_end and fech_previ. Every date is cast to date, so the time of day plays
            // no part in the comparison.
            string lsFechaEntrada = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "", "CAST(Serv.fecha as date)");
            string lsFechaSalida = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha + "1", "", "CAST(Serv.fech_end as date)");
            string lsFechaPrevista = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha + "1", "", "CAST(Serv.fech_previ as date)");

            // The technician filter keys tec_in and tec_out1 map to the columns Serv.tec_in and
            // Serv.tec_out respectively.
            string lsTecnicoIn = _Filtro_String(_Filtros, "tec_in", "Serv", "tec_in");
            string lsTecnicoOut = _Filtro_String(_Filtros, "tec_out1", "Serv", "tec_out");

            string lsCliente = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "Serv", "cliente");

            string lsRuta = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Ruta, "Serv", "ruta");
            string lsTipoServicio = _Filtro_String(_Filtros, "tiposerv", "Serv", "tiposerv");
            string lsObra = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Obra, "Serv", "obra");

            string lsEstado = _Filtro_String(_Filtros, "estserv", "Serv", "estadoserv");


            // nSiNoTodoscombo set to 0 keeps only services with acabado = 1, set to 1 keeps only
            // those with acabado = 0, and any value above 1 adds no condition. Example: with 1,
            // the fragment is " AND Serv.acabado = 0 ".
            string lsAcabado = _Opcion_Entero("nSiNoTodoscombo") > 1 ? "" : " AND Serv.acabado = " + (_Opcion_Entero("nSiNoTodoscombo") == 0 ? "1" : "0") + " ";

             
            // The two text-entry options cEntradadetexto and cEntradadetexto1 filter on the
            // problema and solucion texts respectively.
            string lsTituloProblema = _FiltroText("cEntradadetexto", "problema");
            string lsTituloSolucion = _FiltroText("cEntradadetexto1", "solucion");

            // The article code filter applies to Serv.articulo, while the family, subfamily and
            // brand filters apply to the art alias, which is joined through Serv.articulo. The
            // four fragments are concatenated into one string.
            string lsArticulo = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "Serv", "articulo");
            lsArticulo += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia");
            lsArticulo += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia");
            lsArticulo += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca");
            string columns = "";
            // Every row starts with an empty nombretitulovacio column, which serves as the
            // empty-fill column when grouping by service. It also gets a codigo made by
            // concatenating rtrim(ejercicio), empresa, letra and numero. The four key parts are
            // selected separately as well, because _Preparar_Listado sorts on them and copies them
            // onto group rows.
            columns = "'' as nombretitulovacio, rtrim(Serv.ejercicio) + Serv.empresa + Serv.letra + Serv.numero as codigo, Serv.ejercicio, Serv.empresa, Serv.letra, Serv.numero,";
            // Material lines drive the query: every join is a LEFT JOIN starting from SERV_MAT.
            // The service header is matched by comparing the concatenated key strings rather than
            // each key part separately.
            string strSql =
                " FROM " + DB.SQLDatabase("SERVICES", "SERV_MAT") + " serv_mat left join " +
                    DB.SQLDatabase("SERVICES", "C_SERVICIOS") + " as Serv on Serv.Ejercicio + Serv.Empresa + Serv.Letra + Serv.Numero = serv_mat.Ejercicio + serv_mat.Empresa + serv_mat.Letra + serv_mat.Numero left join " +
                    DB.SQLDatabase("GESTION", "CLIENTES") + " as Cli on Cli.codigo = Serv.cliente left join " +
                    DB.SQLDatabase("SERVICES", "TECNICOS") + " as TecA on TecA.codigo = Serv.tec_in left join " +
                    DB.SQLDatabase("GESTION", "ARTICULO") + " as art on art.codigo = Serv.articulo ";

            // The filter fragments are joined in this order with no separator. They are placed
            // after the consolidation condition in the WHERE clause, so every non-empty fragment
            // has to begin with its own AND, as lsAcabado does.
            string lsWhere = lsFechaEntrada + lsFechaSalida + lsFechaPrevista + lsCliente + lsRuta + lsObra + lsTipoServicio + lsEstado + lsTecnicoIn + lsTecnicoOut + lsAcabado
                        + lsTituloProblema + lsTituloSolucion + lsArticulo;

            // By service: servicio comes first and only material-line data follows, matching the
            // shorter column list that _ReportColumns builds for this mode.
            if (_Opcion_Entero("nMaterialNdeservic") == 1)//Por servicio
            {
                columns += "Serv.letra + Serv.numero as servicio,serv_mat.articulo, serv_mat.nombre,serv_mat.unidades,serv_mat.coste,serv_mat.precio,serv_mat.dto1,serv_mat.dto2,serv_mat.importe,convert(date, serv_mat.fecha) as fechamat,serv_mat.alb_let + serv_mat.albaran as documento";
            }
            else
            {
                // By article: the article code and name lead, followed by the service number and
                // its dates, the alert technician with name, and the client with name.
                columns += "serv_mat.articulo, serv_mat.nombre,Serv.letra + Serv.numero as servicio,convert(date, Serv.fecha) as fecent,convert(date, Serv.fech_end) as fecfin,Serv.tec_in as tecavi,TecA.Nombre as nombretecavi,Serv.cliente,Cli.nombre as nombrecli,serv_mat.unidades,serv_mat.coste,serv_mat.precio,serv_mat.dto1,serv_mat.dto2,serv_mat.importe,convert(date, serv_mat.fecha) as fechamat,serv_mat.alb_let + serv_mat.albaran as documento";
            }


            // The placeholders are used out of order. {3}, the company consolidation condition on
            // Serv.empresa, goes right after WHERE, and {2}, the filter fragments, follows it. The
            // result has the shape SELECT columns FROM joins WHERE consolidation filters.
            return string.Format("SELECT {0} {1} WHERE {3} {2} ", columns, strSql, lsWhere, EW_GLOBAL._Consolida("Serv.empresa", false, false, ""));
        }

        public override DataTable _DataTable()
        {
            // Rows from the base class are sorted and grouped before they are returned, so callers
            // receive the grouped table rather than the raw query result.
            return _Preparar_Listado(base._DataTable());
        }

        protected override DataTable _BeforeInfoAdicional(DataTable toDt)
        {
            // Every column is flagged NoBuild = true. The ContainsKey check is needed because
            // ExtendedProperties.Add throws on a key that is already present, which would happen
            // with a column that arrives already flagged.
            foreach (DataColumn dc in toDt.Columns)
            {
                if (!dc.ExtendedProperties.ContainsKey("NoBuild"))
                    dc.ExtendedProperties.Add("NoBuild", true);
            }

            return toDt;
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            string titulo;
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // The caption of the grouping column titulo follows the mode: "Artículo" for 0 and "Nº
            // de servicio" for any other value. The same text is registered as the NombreAgrup
            // report filter. The caption map is built from scratch here, and the argument is not
            // merged into it.
            if (_Opcion_Entero("nMaterialNdeservic") == 0)//Por material
                titulo = "Artículo";
            else//Por servicio
                titulo = "Nº de servicio";

            dic.Add("titulo", titulo);
            _AddFilterReport("NombreAgrup", titulo, FilterReportBase.TypeFilter.String);

            dic.Add("servicio", "Nº de servicio");
            dic.Add("fecent", "Fecha");
            dic.Add("fecfin", "Fecha fin");
            dic.Add("fecprevi", "Fecha prevista");
            dic.Add("tecavi", "Técnico aviso");
            dic.Add("nombretecavi", "Nombre técnico aviso");
            dic.Add("cliente", "Cliente");
            dic.Add("nombrecli", "Nombre cliente");
            dic.Add("fechamat", "Fecha");
            dic.Add("unidades", "Unidades");
            dic.Add("coste", "Coste");
            dic.Add("precio", "Precio");
            dic.Add("dto1", "Dto 1");
            dic.Add("dto2", "Dto 2");
            dic.Add("importe", "Importe");
            dic.Add("documento", "Documento");
          
            base._SetColumnCaptions(dic);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Defaults are added only for missing keys, so widths supplied by the caller take
            // precedence; a null argument starts from an empty map.
            if (tldTranslate == null)
                tldTranslate = new Dictionary<string, int>();

            if (!tldTranslate.ContainsKey("codigo"))
                tldTranslate.Add("codigo", 60);

            if (!tldTranslate.ContainsKey("titulo"))
                tldTranslate.Add("titulo", 250);

            if (!tldTranslate.ContainsKey("NombreAgrup"))
                tldTranslate.Add("NombreAgrup", 200);

            if (!tldTranslate.ContainsKey("fecent"))
                tldTranslate.Add("fecent", 80);

            if (!tldTranslate.ContainsKey("fecfin"))
                tldTranslate.Add("fecfin", 80);

            if (!tldTranslate.ContainsKey("fecprevi"))
                tldTranslate.Add("fecprevi", 80);

            if (!tldTranslate.ContainsKey("tecavi"))
                tldTranslate.Add("tecavi", 80);

            if (!tldTranslate.ContainsKey("nombretecavi"))
                tldTranslate.Add("nombretecavi", 200);

            if (!tldTranslate.ContainsKey("cliente"))
                tldTranslate.Add("cliente", 80);
            
            if (!tldTranslate.ContainsKey("nombrecli"))
                tldTranslate.Add("nombrecli", 200);
            
            if (!tldTranslate.ContainsKey("unidades"))
                tldTranslate.Add("unidades", 80);
            
            if (!tldTranslate.ContainsKey("coste"))
                tldTranslate.Add("coste", 80);
            
            if (!tldTranslate.ContainsKey("precio"))
                tldTranslate.Add("precio", 80);
            
            if (!tldTranslate.ContainsKey("dto1"))
                tldTranslate.Add("dto1", 80);
            
            if (!tldTranslate.ContainsKey("dto2"))
                tldTranslate.Add("dto2", 80);
            
            if (!tldTranslate.ContainsKey("importe"))
                tldTranslate.Add("importe", 80);
            
            if (!tldTranslate.ContainsKey("documento"))
                tldTranslate.Add("documento", 60);

            if (!tldTranslate.ContainsKey("fechamat"))
                tldTranslate.Add("fechamat", 60);


            base._SetColumnWidth(tldTranslate);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {

            // The flag _ForzarCheckTodos is set only when the filter controls contain
            // txtFechaDesdeHasta1 and that entry is a txtFechaDesdeHasta control. This happens
            // before the base defaults are applied.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1"))
            {
                if (toControlsFiltros["txtFechaDesdeHasta1"] is brinoria.txtbox.UserControls.txtFechaDesdeHasta)
                {
                    ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta1"])._ForzarCheckTodos = true;
                }
            }

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            // The service key parts and the concatenated codigo are passed as the columns to hide;
            // this fixed list replaces any list the caller passes in.
            List<string> oListColumsNoVisibles = new List<string>
            {
                "EJERCICIO", "EMPRESA", "LETRA", "NUMERO", "CODIGO"
            };

            base._SetVisibilityColumns(oListColumsNoVisibles);
        }
        #endregion Métodos Public

        #region Métodos Private

        /// <summary>
        /// Prepara el listado: ordena los registros del datatable.
        /// </summary>
        /// <param name="ldtDatatable">Datatable.</param>
        /// <returns></returns>
        private DataTable _Preparar_Listado(DataTable ldtDatatable)
        {
            #region Control

            // Only importe is summed by the grouping; unidades, coste and precio get no totals.
            List<string> loListColumnasSum = new List<string>() { "importe" };
            List<string> loListColumnasGroup = new List<string>();
            List<string> loListColumnasAdd1AdEmpty = new List<string>();

            #endregion Control

            // An empty table is returned as it is, without sorting or grouping.
            if (ldtDatatable.Rows.Count > 0)
            {
                if (_Opcion_Entero("nMaterialNdeservic") == 0)//Por material
                {
                    // By article: rows are grouped on articulo, and nombre is named as the
                    // empty-fill column for __Agrupar.
                    loListColumnasGroup = new List<string>() { "articulo" };
                    loListColumnasAdd1AdEmpty = new List<string>() { "nombre" };

                    // Rows are put in article order, then service key order, newest material first,
                    // before grouping. The grouping works on the row order of the table it receives.
                    ldtDatatable.DefaultView.Sort = " articulo ASC, ejercicio ASC, empresa ASC, letra ASC, numero ASC, fechamat desc ";
                }
                else if (_Opcion_Entero("nMaterialNdeservic") == 1)//Por servicio
                {
                    // By service: rows are grouped on servicio, with the always-empty
                    // nombretitulovacio column as the empty-fill column.
                    loListColumnasGroup = new List<string>() { "servicio" };
                    loListColumnasAdd1AdEmpty = new List<string>() { "nombretitulovacio" };

                    // Sorted by the service key, then by article, with the newest material date
                    // first within each article.
                    ldtDatatable.DefaultView.Sort = " ejercicio ASC, empresa ASC, letra ASC, numero ASC, articulo ASC, fechamat desc ";
                }

                // Setting DefaultView.Sort does not reorder the table's rows. ToTable copies the
                // rows into a new table in view order, and that new table is what __Agrupar
                // receives.
                ldtDatatable = ldtDatatable.DefaultView.ToTable();

                // __Agrupar receives the group column, the empty-fill column, the summed column
                // and titulo as the title column. The next step reads a bold column from its
                // result.
                ldtDatatable = ldtDatatable.__Agrupar(loListColumnasGroup, loListColumnasAdd1AdEmpty, loListColumnasSum, true, "titulo", false, "");
                // By service only: this walks the grouped rows and collects consecutive rows whose
                // bold value is true. At the first row after them that is not bold, the last
                // collected row takes that row's empresa, ejercicio, letra and numero, and the
                // collection is cleared. Example: rows bold A, detail x1, detail x2, bold B,
                // detail y1 give A the key of x1 and B the key of y1. x2 changes nothing, because
                // the list is already empty by then.
                if (_Opcion_Entero("nMaterialNdeservic") == 1)//Por servicio
                {
                    List<DataRow> ltcDataRowListTemporal = new List<DataRow>();

                    foreach (DataRow ldr in ldtDatatable.Rows)
                    {
                        // A null in bold counts as not bold.
                        if (!ldr.IsNull("bold") && System.Convert.ToBoolean(ldr["bold"]))
                        {
                            ltcDataRowListTemporal.Add(ldr);
                        }
                        else
                        {
                            if (ltcDataRowListTemporal.Count > 0)
                            {
                                DataRow dr = ltcDataRowListTemporal.Last();
                                dr["empresa"] = ldr["empresa"];
                                dr["ejercicio"] = ldr["ejercicio"];
                                dr["letra"] = ldr["letra"];
                                dr["numero"] = ldr["numero"];
                                ltcDataRowListTemporal.Clear();
                            }
                        }
                    }
                }
            }
            return ldtDatatable;
        }

        public override void _SetColumnMasks()
        {
            // Nothing is done before results exist, and in that case the base method is not called
            // either.
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn dc in _Resultados.Columns)
            {
                // Column names are trimmed and then matched case-sensitively. Units, cost, price
                // and amount columns get the amount mask, both discount columns get the percentage
                // mask, and all other columns are left unmasked.
                switch (dc.ColumnName.ToString().Trim())
                {
                    case "unidades":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "coste":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "precio":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "dto1":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                    case "dto2":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                    case "importe":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    default:
                        break;
                }
            }
            // The base class runs after this class's masks have been added to the result columns.
            base._SetColumnMasks();
        }
        #endregion Métodos Private
    }
}
