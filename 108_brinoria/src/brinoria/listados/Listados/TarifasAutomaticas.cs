/*
 * Builds a price listing for one chosen tariff. For each article, or for each size and color when
 * the global wl_color setting is on, it shows the price, the margin and the tcp configuration,
 * plus where the margin and configuration came from. _DataTable reads the filters and runs one of
 * two article queries. ObtenerTcps then fills any zero margin or blank configuration from the TCPS
 * table, trying subfamily, then family, then brand, then the current company. _Tarifa and _lColor
 * are set in _DataTable and read by the caption, mask and column members, so those reflect the
 * latest load. _SetDefaultValues presets the tariff filter, and _Valid refuses to load without a
 * tariff.
 */
namespace brinoria.listados.Listados
{
    using brinoria.db;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.listados.Clases;
    using brinoria.reports;
    using brinoria.txtbox.UserControls;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class TarifasAutomaticas : Listados
    {
        /// <summary>
        /// Set at the start of every _DataTable call from the global wl_color value. True selects
        /// ObtenerArticulosColor and adds the talla and color columns and entities in
        /// _ReportColumns.
        /// </summary>
        bool _lColor = false;
        /// <summary>
        /// Set in _DataTable from the option lIncluirarticulosde. While it is false, both article
        /// queries add a condition on a.baja.
        /// </summary>
        bool _lBaja = false;


        /// <summary>
        /// Read once when the listing is created and used as the character count passed to SQL
        /// space() for the blank color column. In the color path a value of "0" is turned into "4"
        /// before the query runs.
        /// </summary>
        private string _nColor = Convert.ToString(EW_GLOBAL._GetVariable("wn_Color"));
        /// <summary>
        /// Same as _nColor, but for the blank talla column.
        /// </summary>
        private string _nTalla = Convert.ToString(EW_GLOBAL._GetVariable("wn_Talla"));
        /// <summary>
        /// Tariff code taken from the TarifaUnico filter in _DataTable. It is also the pvp caption
        /// and the key for the currency lookup, and stays empty until _DataTable has run.
        /// </summary>
        private string _Tarifa = String.Empty;

        public TarifasAutomaticas()
        {
            _Pantalla = "TCPLIS";
        }

        public override string _ReportFile { get { return "list_tarifas_automaticas.report"; } }

        /// <summary>
        /// Se definen los botones carperta que se visualizarán dentro del grid.
        /// Cada uno de ellos tendrá asociado un código así como el texto de ayuda
        /// que se visualizará
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary is built on every read, so the key "Articulo" here must match
                // the one tested in _Navigate.
                return new Dictionary<string, string>()
                {
                    //=================================================================
                    { "Articulo", "Ver artículo" },
                };
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// Navegación que se ejecuta cuando se pulsa uno de los botones carpeta del grid.
        /// </summary>
        /// <param name="tcKeyNavigate">Clave del botón que se ha pulsado</param>
        /// <param name="trRow">Registro seleccionado cuando se ha pulsado el botón</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            //=================================================================
            //Si el registro está vacío no hay registro seleccionado y no continuamos
            if (trRow == null) return;

            if (tcKeyNavigate == "Articulo")
            {
                // Navegar directamente a la pantalla de artículo con el código del artículo
                string lcArticulo = Convert.ToString(trRow["articulo"]);
                // A row whose article code is empty or only spaces opens nothing.
                if (!String.IsNullOrWhiteSpace(lcArticulo))
                {
                    _Navegar(Pantalla.Articulo, new List<string>() { lcArticulo });
                }
            }
        }

        /// <summary>
        /// Método que permite modificar el nombre cabecera que mostrará
        /// el grid del listado
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The incoming tldTranslate is not used; this fixed map is passed to the base instead.
            // The pvp column is captioned with the tariff code itself, so with _Tarifa "T1" the
            // price column reads "T1".
            Dictionary<string, string> _tldTranslate = new Dictionary<string, string>()
                {
                    { "nombre", "Nombre artículo" },
                    { "tcp", "Configuración tarifa automática" },
                    { "tipotcp", "Origen configuración" },
                    { "margen", "Margen" },
                    { "tipomargen", "Origen margen" },
                    { "pvp",  _Tarifa},

                };
            // The tariff code is also registered as the special report filter TituloTarifa_t01, so
            // the report gets the same value as the pvp caption.
            _AddFilterReport("TituloTarifa_t01", _Tarifa, FilterReportBase.TypeFilter.Especial);
            base._SetColumnCaptions(_tldTranslate);
        }

        /// <summary>
        /// Método que permite definir si alguna de las columnas
        /// del grupo de datos tendrá una máscara especial
        /// </summary>
        public override void _SetColumnMasks()
        {
            //=================================================================
            if (_Resultados == null) return;

            // Each column is checked once; only margen and pvp get a mask here, and every other
            // column is left for the base call at the end.
            foreach (DataColumn _Column in _Resultados.Columns)
            {
                // Names are lowered and trimmed before matching, so " PVP " and "pvp" both match
                // the pvp case.
                switch (_Column.ColumnName.ToLower().ToString().Trim())
                {
                    case "margen":
                        // continue skips to the next column when a mask already exists or the
                        // column is marked personalizada; without it, Add would throw on a key
                        // that is already present.
                        if (_Column.ExtendedProperties.ContainsKey("Mascara") || _Column.ExtendedProperties.ContainsKey("personalizada")) continue;
                        _Column.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                    case "pvp":
                        if (_Column.ExtendedProperties.ContainsKey("Mascara") || _Column.ExtendedProperties.ContainsKey("personalizada")) continue;
                        // The MONEDA of the TARIFAS row for _Tarifa is stored in _DivisaConfig
                        // before the price mask is read, so the mask follows the tariff's
                        // currency. This assignment must stay ahead of the read.
                        _DivisaConfig._DivisaCodigo = DB.SQLValor("TARIFAS", "CODIGO", _Tarifa, "MONEDA", "GESTION").ToString();
                        _Column.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraPrecio);
                        break;
                }

            }

            //=================================================================
            base._SetColumnMasks();
        }

        /// <summary>
        /// Método que establece los campos que formarán
        /// parte del grupo de datos que se cargarán en el grid
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> _tlcColumns = new List<string>();

                {
                    // The entity map is rebuilt on every read, so it only holds entities for the
                    // columns returned this time. articulo maps to CODIGO in the GESTION ARTICULO
                    // table.
                    _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                    _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    _tlcColumns.Add("articulo");
                    _tlcColumns.Add("nombre");
                    // _lColor holds whatever the last _DataTable call set, and it is false before
                    // any load. So talla and color are requested only after a load with the color
                    // setting on.
                    if (_lColor)
                    {
                        _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _tlcColumns.Add("talla");
                        _tlcColumns.Add("color");
                    }
                    // Columns are requested in this order: articulo, nombre, the optional talla
                    // and color, then pvp, tcp, tipotcp, margen and tipomargen.
                    _tlcColumns.Add("pvp");
                    _tlcColumns.Add("tcp");
                    _tlcColumns.Add("tipotcp");
                    _tlcColumns.Add("margen");
                    _tlcColumns.Add("tipomargen");
                }
                return _tlcColumns;
            }
        }

        /// <summary>
        /// Método que permite definir el ancho máximo que tendrá
        /// una columna del grid del listado.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Any dictionary passed in is replaced by these fixed widths. Columns not listed, such
            // as pvp and margen, get no width from this method.
            tldTranslate = new Dictionary<string, int>()
            {
                { "articulo", 200 },
                { "nombre", 400 },
                { "talla", 50 },
                { "color", 50 },
            };

            base._SetColumnWidth(tldTranslate);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults run first, so the two assignments that follow override what the base
            // set on the tariff control. The control's upper value becomes the single tipocalc = 2
            // tariff, or empty when there are none or several. Its lookup browser is limited to
            // tipocalc = 2.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            ((txtTarifaDesdeHasta)toControlsFiltros["txtTarifaDesdeHasta"])._Hasta = ObtenerTarifasAutomaticas();
            ((txtTarifaDesdeHasta)toControlsFiltros["txtTarifaDesdeHasta"])._oFiltroHasta._Browser_Condicion = " tipocalc = 2 ";
        }

        /// <summary>
        /// Método que crea la consulta necesaria para cargar la información
        /// que será necesaria dentro del listado
        /// </summary>
        /// <returns>Datatable con la información que se ha cargado desde la base de datos,
        /// incluyendo registros y columnas</returns>
        public override DataTable _DataTable()
        {
            DataTable lcResultado = new DataTable();

            // _Tarifa and _lColor are refreshed on every load, and the captions, masks and column
            // list read them afterwards.
            _Tarifa = _Filtro_String("TarifaUnico", "");
            _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            _lBaja = _Opcion_Logico("lIncluirarticulosde", false);

            //Si el margen del artículo es 0:
            //Utilizar el margen de la configuracion de la tarifa de la subfamilia del artículo.
            //Si no existe utilizar el margen de la configuracion de la tarifa de la familia del artículo.
            //Si no existe utilizar el margen de la configuracion de la tarifa de la marca del artículo.
            //Si no existe utilizar el margen de la configuracion de la tarifa de la empresa.

            if (!_lColor)
            {
                lcResultado = ObtenerArticulos();
            }
            else
            {
                // Only the color path swaps a width of "0" for "4". For example, wn_Color "0"
                // gives space(4) as color. The field keeps the new value for later loads.
                _nColor = _nColor == "0" ? "4" : _nColor;
                _nTalla = _nTalla == "0" ? "4" : _nTalla;
                lcResultado = ObtenerArticulosColor();
            }
            if (lcResultado != null)
            {
                // ObtenerTcps returns tables built from projections that only carry the listed
                // columns. The bold column is therefore added afterwards; it has no values set
                // here.
                lcResultado = ObtenerTcps(lcResultado);
                if (!lcResultado.Columns.Contains("bold")) lcResultado.Columns.Add(new DataColumn("bold", typeof(System.Boolean)));

            }

            return lcResultado;
        }

        /// <summary>
        /// Realiza la consulta para cargar de artículos sin USACOLOR
        /// </summary>
        /// <returns>Datatable con artículos</returns>
        private DataTable ObtenerArticulos()
        {
            DataTable lcResultado = new DataTable();
            string lcSql = string.Empty;
            // The query below gives one row per PVP row joined to its article. talla and color
            // come back as blank strings sized by _nTalla and _nColor, and tipomargen and tipotcp
            // as 20 blanks that ObtenerTcps recomputes. familia, subfamilia and marca are fetched
            // only for the TCPS lookups.
            string lcWhere = string.Empty;

            // The tariff condition is built with _Operador_Condicional.None so it follows WHERE
            // directly. The pieces after it are built with And, so they must stay behind it.
            lcWhere = " WHERE " + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Tarifa, "p", "TARIFA", Listados._Operador_Condicional.None, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "FAMILIA", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "MARCA", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "p", "ARTICULO", Listados._Operador_Condicional.And, false);
            // While _lBaja is false, only articles whose a.baja equals the DB.SQLString form of
            // false are kept.
            if (!_lBaja) lcWhere += " AND  a.baja = " + DB.SQLString(false, 0, ' ', false) + " ";
            //================================

            DB.SQLExec(lcSql = "SELECT p.articulo, space(" + _nTalla + ") as talla, space(" + _nColor + ") as color, a.nombre, p.pvp, p.margen, space(20) as tipomargen, p.tcp, space(20) as tipotcp, a.subfamilia, a.familia, a.marca FROM " + brinoria.db.DB.SQLDatabase("pvp") + " p inner join " + brinoria.db.DB.SQLDatabase("articulo") + " a on a.codigo = p.articulo " + lcWhere + " ORDER BY p.articulo ", ref lcResultado);
            return lcResultado;
        }

        /// <summary>
        /// Realiza la consulta para cargar de artículos con USACOLORES
        /// </summary>
        /// <returns>DataTable con artículos</returns>
        private DataTable ObtenerArticulosColor()
        {

            DataTable lcResultado = new DataTable();
            string lcSql = string.Empty;
            string lcSqlColor = string.Empty;
            string lcWhere = string.Empty;
            string lcWhereTarifas1 = string.Empty;
            string lcWhereTarifas2 = string.Empty;
            string lcWhereColor = string.Empty;


            // The tariff filter is built twice: once against p to follow WHERE, and once against
            // p2 with And. This way the size and color prices come from the same tariffs as the
            // article prices.
            lcWhereTarifas1 = " WHERE " + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Tarifa, "p", "TARIFA", Listados._Operador_Condicional.None, false);
            lcWhereTarifas2 = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Tarifa, "p2", "TARIFA", Listados._Operador_Condicional.And, false);


            // lcWhere starts empty and every piece is built with And, so it is appended after the
            // WHERE that each SELECT already has.
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "FAMILIA", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "MARCA", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "p", "ARTICULO", Listados._Operador_Condicional.And, false);
            //========= Filtro de talla y color =========
            lcWhereColor += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Talla, "p2", "talla", Listados._Operador_Condicional.And, false);
            lcWhereColor += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Color, "p2", "color", Listados._Operador_Condicional.And, false);

            // Same baja condition as in ObtenerArticulos, applied to both SELECTs through lcWhere.
            if (!_lBaja) lcWhere += " AND  a.baja = " + DB.SQLString(false) + " ";
            // SELECCIÓN DE REGISTROS QUE TENDRÁ LOS DATOS BASE
            //1 select: artículo, talla y color vacíos
            //2.select: artículo con talla y color llenos
            //Aquí hacemos el 1.select que estará vacio en los campos talla y color
            if (string.IsNullOrWhiteSpace(lcWhereColor))
            {
                lcSql = "SELECT p.articulo, space(" + _nTalla + ") as talla, space(" + _nColor + ") as color, " +
                "a.nombre, p.pvp, p.margen, space(20) as tipomargen, p.tcp, space(20) as tipotcp, a.subfamilia, a.familia, a.marca " +
                "FROM " + brinoria.db.DB.SQLDatabase("pvp") +
                " p INNER join " + brinoria.db.DB.SQLDatabase("articulo") + " a on a.codigo = p.articulo " +
                lcWhereTarifas1 + " AND (a.lcolor = " + DB.SQLFalse() + " or (a.lcolor = " + DB.SQLTrue() + " AND a.actua_colo = 1)) ";
                // lcWhere is added after this SELECT's own WHERE, because its pieces begin with
                // And.
                lcSql += lcWhere;
                // UNION rather than UNION ALL, so rows that are identical in every column appear
                // once.
                lcSql += " UNION ";
            }
            else
            {
                lcSql = "";
            }
            // pvp here comes from p2, the per size and color price, while margen and tcp still
            // come from the article's PVP row.
            lcSql += "SELECT p.articulo, p2.talla,p2.color, " +
                 "a.nombre, p2.pvp, p.margen, space(20) as tipomargen, p.tcp, space(20) as tipotcp, a.subfamilia, a.familia, a.marca " +
                 "FROM " + brinoria.db.DB.SQLDatabase("pvp") +
                 " p INNER JOIN " + brinoria.db.DB.SQLDatabase("articulo") + " a on a.codigo = p.articulo " +
                 "LEFT JOIN " + brinoria.db.DB.SQLDatabase("pvpcol") + " p2 on a.codigo = p2.articulo " +
                 lcWhereTarifas1 + lcWhereTarifas2 + " AND a.lcolor = " + DB.SQLTrue() + " AND a.actua_colo = 2 ";
            lcSql += lcWhere;
            lcSql += lcWhereColor;

            // The ORDER BY sorts the combined result of both SELECTs.
            lcSql += " ORDER BY p.articulo ";
            DB.SQLExec(lcSql, ref lcResultado);
            return lcResultado;
        }

        /// <summary>
        /// Proceso para selccionar el TCP correspondiente utilizando los artículos del resulset del listado
        /// </summary>
        /// <param name="tdtResultado"></param>
        /// <returns></returns>
        private DataTable ObtenerTcps(DataTable tdtResultado)
        {
            var tcSql = string.Empty;
            // Base query over TCPS, restricted to the chosen tariff; each pass appends its own
            // conditions.
            tcSql = "SELECT familia, subfam, marca, empresa, tarifa, tcp, margen FROM " +
                DB.SQLDatabase("GESTION", "TCPS") + " t ";
            tcSql += " WHERE " + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Tarifa, "t", "TARIFA", Listados._Operador_Condicional.None, false);

            // Order matters: each pass keeps any margin or configuration that is already set. So
            // article beats subfamily, subfamily beats family, family beats brand, and brand beats
            // company. For example, an article with margen 0 whose subfamily row has margen 0 and
            // whose family row has 12 gets 12 and Familia from the family pass, and the brand pass
            // keeps both.
            tdtResultado = ObtenerTcpsSubFam(tcSql, tdtResultado);
            tdtResultado = ObtenerTcpsFam(tcSql, tdtResultado);
            tdtResultado = ObtenerTcpsMarca(tcSql, tdtResultado);
            return tdtResultado;
        }

        /// <summary>
        /// First pass: group-joins each article row to the TCPS rows of its subfamily. A non-zero
        /// article margin or non-blank article tcp is kept and labelled Artículo. Otherwise a value
        /// from the subfamily row is used and labelled Subfamilia, or the result is 0 or empty.
        /// Each matching TCPS row yields one output row, and an article with no match yields one
        /// row with tcps null.
        /// </summary>
        private DataTable ObtenerTcpsSubFam(string tcSqlBase, DataTable tdtResultado)
        {
            DataTable ldtArticulosTcps = new DataTable();

            var tcSql = string.Empty;
            var tcTipoArt = "Artículo";
            var tcTipoSub = "Subfamilia";

            // Only TCPS rows with a subfamily are read, narrowed further by the subfamily filter
            // applied to t.SUBFAM.
            tcSql = " AND t.subfam!='' " + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "t", "SUBFAM", Listados._Operador_Condicional.And, false);
            tcSql = tcSqlBase + tcSql;
            DB.SQLExec(tcSql, ref ldtArticulosTcps);
            // If the query returns no table, the rows pass through unchanged.
            if (ldtArticulosTcps == null) return tdtResultado;
            else
                return (from articulos in tdtResultado.AsEnumerable()
                        join tcps in ldtArticulosTcps.AsEnumerable()
                        on new
                        {
                            P1 = articulos.Field<string>("subfamilia")
                        }
                        equals new
                        {
                            P1 = tcps.Field<string>("subfam")
                        }
                        into leftJoin
                        from tcps in leftJoin.DefaultIfEmpty()
                        select
                        new
                        {
                            // The incoming tipomargen and tipotcp hold blanks from the SQL, so
                            // this pass writes both origin columns from scratch instead of copying
                            // them.
                            articulo = articulos.Field<string>("articulo"),
                            nombre = articulos.Field<string>("nombre"),
                            talla = articulos.Field<string>("talla"),
                            color = articulos.Field<string>("color"),
                            pvp = articulos.Field<decimal>("pvp"),
                            margen = articulos.Field<decimal>("margen") != 0 ? articulos.Field<decimal>("margen") : tcps != null && tcps.Field<decimal>("margen") != 0 ? tcps.Field<decimal>("margen") : 0,
                            tipomargen = articulos.Field<decimal>("margen") != 0 ? tcTipoArt : tcps != null && tcps.Field<decimal>("margen") != 0 ? tcTipoSub : "",
                            tcp = !string.IsNullOrWhiteSpace(articulos.Field<string>("tcp")) ? articulos.Field<string>("tcp") : tcps != null && !string.IsNullOrWhiteSpace(tcps.Field<string>("tcp")) ? tcps.Field<string>("tcp") : "",
                            tipotcp = !string.IsNullOrWhiteSpace(articulos.Field<string>("tcp")) ? tcTipoArt : tcps != null && !string.IsNullOrWhiteSpace(tcps.Field<string>("tcp")) ? tcTipoSub : "",
                            familia = articulos.Field<string>("familia"),
                            subfamilia = articulos.Field<string>("subfamilia"),
                            marca = articulos.Field<string>("marca"),
                        }).__CopyToDataTable();
        }

        /// <summary>
        /// Second pass: like the subfamily pass but matching on familia. Where a margin or
        /// configuration is already set, it keeps the origin written earlier, such as Artículo or
        /// Subfamilia. Otherwise it labels a family value Familia.
        /// </summary>
        private DataTable ObtenerTcpsFam(string tcSqlBase, DataTable tdtResultado)
        {
            DataTable ldtArticulosTcps = new DataTable();

            var tcSql = string.Empty;
            var tcTipo = "Familia";
            // Only TCPS rows with a family are read, narrowed further by the family filter.
            tcSql = " AND t.familia!='' " + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "t", "FAMILIA", Listados._Operador_Condicional.And, false);
            tcSql = tcSqlBase + tcSql;
            DB.SQLExec(tcSql, ref ldtArticulosTcps);
            // If the query returns no table, the rows pass through unchanged.
            if (ldtArticulosTcps == null) return tdtResultado;
            else
                return (from articulos in tdtResultado.AsEnumerable()
                        join tcps in ldtArticulosTcps.AsEnumerable()
                        on new
                        {
                            P1 = articulos.Field<string>("familia")
                        }
                        equals new
                        {
                            P1 = tcps.Field<string>("familia")
                        }
                        into leftJoin
                        from tcps in leftJoin.DefaultIfEmpty()
                        select
                        new
                        {
                            articulo = articulos.Field<string>("articulo"),
                            nombre = articulos.Field<string>("nombre"),
                            talla = articulos.Field<string>("talla"),
                            color = articulos.Field<string>("color"),
                            pvp = articulos.Field<decimal>("pvp"),
                            margen = articulos.Field<decimal>("margen") != 0 ? articulos.Field<decimal>("margen") : tcps != null && tcps.Field<decimal>("margen") != 0 ? tcps.Field<decimal>("margen") : 0,
                            tipomargen = articulos.Field<decimal>("margen") != 0 ? articulos.Field<string>("tipomargen") : tcps != null && tcps.Field<decimal>("margen") != 0 ? tcTipo : "",
                            tcp = !string.IsNullOrWhiteSpace(articulos.Field<string>("tcp")) ? articulos.Field<string>("tcp") : tcps != null && !string.IsNullOrWhiteSpace(tcps.Field<string>("tcp")) ? tcps.Field<string>("tcp") : "",
                            tipotcp = !string.IsNullOrWhiteSpace(articulos.Field<string>("tcp")) ? articulos.Field<string>("tipotcp") : tcps != null && !string.IsNullOrWhiteSpace(tcps.Field<string>("tcp")) ? tcTipo : "",
                            familia = articulos.Field<string>("familia"),
                            subfamilia = articulos.Field<string>("subfamilia"),
                            marca = articulos.Field<string>("marca"),
                        }).__CopyToDataTable();
        }

        /// <summary>
        /// Last pass: matches on marca, and for rows still without a margin or configuration it
        /// falls back to the company values, labelled Empresa. For example, an article with margen
        /// 0 and no margin in its subfamily, family or brand rows, where the company row has margen
        /// 15, ends with 15 and Empresa.
        /// </summary>
        private DataTable ObtenerTcpsMarca(string tcSqlBase, DataTable tdtResultado)
        {
            DataTable ldtArticulosTcps = new DataTable();

            var tcSql = string.Empty;
            var tcTipo = "Marca";
            var tcTipoEmp = "Empresa";
            decimal lnMargen = 0.0m;
            string lcTcp = string.Empty;

            // The company values are read first so they are ready as the fallback inside the join.
            ObtenerTcpsEmpresa(tcSqlBase, ref lnMargen, ref lcTcp);

            tcSql = " AND t.marca!='' " + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "t", "MARCA", Listados._Operador_Condicional.And, false);
            tcSql = tcSqlBase + tcSql;
            DB.SQLExec(tcSql, ref ldtArticulosTcps);
            // If the brand query returns no table, the rows are returned as they stand and the
            // company values are not applied.
            if (ldtArticulosTcps == null) return tdtResultado;
            else
                return (from articulos in tdtResultado.AsEnumerable()
                        join tcps in ldtArticulosTcps.AsEnumerable()
                        on new
                        {
                            P1 = articulos.Field<string>("marca")
                        }
                        equals new
                        {
                            P1 = tcps.Field<string>("marca")
                        }
                        into leftJoin
                        from tcps in leftJoin.DefaultIfEmpty()
                        select

                        new
                        {
                            articulo = articulos.Field<string>("articulo"),
                            nombre = articulos.Field<string>("nombre"),
                            talla = articulos.Field<string>("talla"),
                            color = articulos.Field<string>("color"),
                            pvp = articulos.Field<decimal>("pvp"),
                            margen = articulos.Field<decimal>("margen") != 0 ? articulos.Field<decimal>("margen") : tcps != null && tcps.Field<decimal>("margen") != 0 ? tcps.Field<decimal>("margen") : lnMargen,
                            tipomargen = articulos.Field<decimal>("margen") != 0 ? articulos.Field<string>("tipomargen") : tcps != null && tcps.Field<decimal>("margen") != 0 ? tcTipo : lnMargen != 0 ? tcTipoEmp : "",
                            tcp = !string.IsNullOrWhiteSpace(articulos.Field<string>("tcp")) ? articulos.Field<string>("tcp") : tcps != null && !string.IsNullOrWhiteSpace(tcps.Field<string>("tcp")) ? tcps.Field<string>("tcp") : lcTcp,
                            tipotcp = !string.IsNullOrWhiteSpace(articulos.Field<string>("tcp")) ? articulos.Field<string>("tipotcp") : tcps != null && !string.IsNullOrWhiteSpace(tcps.Field<string>("tcp")) ? tcTipo : !string.IsNullOrWhiteSpace(lcTcp) ? tcTipoEmp : "",
                            familia = articulos.Field<string>("familia"),
                            subfamilia = articulos.Field<string>("subfamilia"),
                            marca = articulos.Field<string>("marca"),
                        }).__CopyToDataTable();
        }

        /// <summary>
        /// Reads the TCPS row for the current company (wc_empresa) within the chosen tariff. Its
        /// margin and tcp are returned through the ref parameters.
        /// </summary>
        private void ObtenerTcpsEmpresa(string tcSqlBase, ref decimal tnMargen, ref string tcTcp)
        {
            DataTable ldtArticulosTcps = new DataTable();

            var tcSql = string.Empty;
            // Both outputs are reset first, so with no matching row the caller gets 0 and an empty
            // string, and the Empresa label stays empty.
            tnMargen = 0m;
            tcTcp = "";
            var tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            tcSql = " AND t.empresa=" + DB.SQLString(tcEmpresa, 0, ' ', false);
            tcSql = tcSqlBase + tcSql;
            DB.SQLExec(tcSql, ref ldtArticulosTcps);
            // When several rows match, only the first is used.
            if (ldtArticulosTcps != null && ldtArticulosTcps.Rows.Count > 0)
            {
                tnMargen = ldtArticulosTcps.Rows[0]["margen"] == null ? 0m : Convert.ToDecimal(ldtArticulosTcps.Rows[0]["margen"]);
                tcTcp = ldtArticulosTcps.Rows[0]["tcp"] == null ? "" : Convert.ToString(ldtArticulosTcps.Rows[0]["tcp"]);
            }
        }
        /// <summary>
        /// Returns the code of the tariff with tipocalc = 2 only when exactly one such tariff
        /// exists. With none, or with two or more, it returns an empty string and the filter is
        /// left for the user.
        /// </summary>
        private string ObtenerTarifasAutomaticas()
        {
            DataTable ldtResultado = new DataTable();

            string lcSql = string.Empty;
            lcSql = "SELECT codigo FROM " + brinoria.db.DB.SQLDatabase("GESTION", "TARIFAS") + " WHERE tipocalc = 2 ";
            DB.SQLExec(lcSql, ref ldtResultado);
            if (ldtResultado != null && ldtResultado.Rows.Count == 1) {
                return Convert.ToString(ldtResultado.Rows[0]["codigo"]);

            }
            return "";

        }
        /// <summary>
        /// Métodos que valida si los filtros están correctamente informados y permite
        /// la carga de los datos en el grid
        /// </summary>
        /// <returns></returns>
        public override Boolean _Valid()
        {
            //=========================================================================
            if (string.IsNullOrWhiteSpace(_Filtro_String("TarifaUnico", "")))
            {
                // Without a tariff, _Tarifa would be empty, leaving the pvp caption and the
                // currency lookup blank, so loading stops here.
                _Error_Message = "Es obligatorio seleccionar una tarifa.";
                return false;
            }

            //=========================================================================
            return true;
        }
    }
}
