using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.interficies;
using velnetor;

namespace brinoria.listados.Listados
{
    public class RegularizacionAutomaticaAlmacenes : brinoria.listados.Clases.Listados
    {
        #region VARIABLES

        private DataTable _dtDades;

        // Prioridad del criterio de valoración aplicado de forma global en el albarán de regularización automática.
        // 0: Stock, PMP (coste stock); 1: Último costo; 2: PMP adquisición.
        private int _nTipoCoste;         
        private DateTime _dPeriodoIni = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_PeriodoIni"));
        private DateTime _dPeriodoFin = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_PeriodoFin"));
        private String _cEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
        private String _cFiltro = String.Empty;
        private String _cAlmacen = String.Empty;
        private DateTime _dFechaRegularizacion = DateTime.Today;

        #endregion

        #region CONSTRUCTOR

        public RegularizacionAutomaticaAlmacenes()
        {
            _ListadoOperativo = true;
        }

        #endregion

        #region PROPIEDADES

        public override Dictionary<String, String> _EditableColumns
        {
            // Only counted stock can be edited, since its difference from "final" is what gets
            // posted. A new dictionary is returned on each read, so the setter does not change
            // what the getter gives back.
            get => new Dictionary<string, string>()
            {
                {"existencias", "existencias"}
            };
            set
            {
                base._EditableColumns = value;
            }
        }

        public override String _ReportFile
        {
            get { return "list_regularizacion_automatica.report"; }
        }

        public override List<String> _ReportColumns
        {
            get
            {
                // Linking the item, size and colour columns to their tables is rebuilt on every
                // read of the column list.
                _dicDefEntidades = new Dictionary<String, IDefEntidad>();
                _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                return new List<String>() { "articulo", "nombre_articulo", "talla", "color", "inicial", "entradas", "salidas", "final", "existencias", "coste", "total" };
            }
        }

        #endregion

        #region MÉTODOS PÚBLICOS

        /// <summary>
        /// Configurar los títulos de las columnas del resultado. Se ejecuta antes de mostrar el resultado final.
        /// </summary>
        /// <param name="tldTranslate">Diccionario de datos donde: clave = nombre de la columna, valor = nuevo nombre.</param>
        public override void _SetColumnCaptions(Dictionary<String, String> tldTranslate = null)
        {
            Dictionary<String, String> tldNames = new Dictionary<string, string>
            {
                {"inicial", "Stock inicial periodo"},
                {"entradas", "Entradas"},
                {"salidas", "Salidas"},
                {"final", "Stock final periodo"},
                {"existencias", "Stock regularizado"}
            };

            base._SetColumnCaptions(tldNames);
        }

        /// <summary>
        /// Configurar las columnas con números para que se muestren con el formato adecuado.
        /// </summary>
        public override void _SetColumnMasks()
        {
            // No hacer nada si el resultado está vacío.
            if (_Resultados == null) { return; }

            foreach (DataColumn column in _Resultados.Columns)
            {
                switch (column.ColumnName.ToString().Trim())
                {
                    case "inicial":
                    case "entradas":
                    case "salidas":
                    case "final":
                    case "existencias":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "coste":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                }
            }

            // Llamar al ancestro.
            base._SetColumnMasks();
        }

        /// <summary>
        /// Configurar los valores por defecto de los filtros y las opciones específicas.
        /// </summary>
        /// <param name="toControlsFiltros"> Diccionario con los controles de usuario de filtros: clave = nombre del control, valor = referencia del control.</param>
        /// <param name="toControlsOpciones"> Diccionario con los controles de usuario de opciones: clave = nombre del control, valor = referencia del control. </param>
        public override void _SetDefaultValues(Dictionary<String, Object> toControlsFiltros = null, Dictionary<String, Object> toControlsOpciones = null)
        {
            String nuevaFechaRegularizacion = DateTime.Today.ToString(global.EW_GLOBAL._CustomFormatDate);

            //Desde las opciones del listado se puede regularizar sólo un día
            txtbox.UserControls.txtFechaDesdeHasta tcFecha = (txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            // Only the upper date is set to today, and the list button is hidden so no preset
            // ranges can be picked. The lower date keeps its default.
            tcFecha._Hasta = nuevaFechaRegularizacion;
            tcFecha._MostrarBotonLista = false;

            //Almacén por defecto
            if (toControlsOpciones.ContainsKey("txtAlmacen"))
            {
                txtbox.UserControls.txtAlmacen ctxtAlmacen = (txtbox.UserControls.txtAlmacen)toControlsOpciones["txtAlmacen"];
                ctxtAlmacen._Codigo = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_almacen"));
                ctxtAlmacen._Mostrar_Browser = false;
                ctxtAlmacen._Mostrar_Mante = false;
            }

            //Criterio de valoración por defecto: último coste
            if (toControlsOpciones.ContainsKey("cmbPMStockUltimocost"))
                ((objetos.ewcombobox)toControlsOpciones["cmbPMStockUltimocost"]).SelectedIndex = 1;
        }

        /// <summary>
        /// Comprobar que sea posible lanzar el listado con los parámetros escogidos por el usuario.
        /// </summary>
        public override Boolean _Valid()
        {
            // The warehouse is stored here, and it is reused by the data query, the cost lookups,
            // navigation and the generated note.
            _cAlmacen = _Opcion_String("ctxtAlmacen", "");

            // ¿Hay algún almacén?
            if (String.IsNullOrWhiteSpace(_cAlmacen))
            {
                _Error_Message = "No ha seleccionado de qué almacén quiere mostrar el stock.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Navegación que se ejecuta con el cuadro de preguntas
        /// </summary>
        /// <param name="tcKeyNavigate"> Valor del parámetro Key del automático que lanza la opción. </param>
        /// <param name="trRowList"> Lista de las filas del listado seleccionadas. </param>
        public override void _NavigateChecks(String tcKeyNavigate, DataRow[] trRowList)
        {
            // ¿Es la opción que lanza el cuadro de preguntas?
            if (tcKeyNavigate == "Regularizar")
            {
                if (trRowList.Length > 0)
                {

                    String cPregunta = "¿Desea generar un albarán de regularización de las líneas seleccionadas con variación en el stock regularizado?";
                    // Button2 makes No the default answer, so pressing Enter by accident does not
                    // create a note.
                    if (DialogResult.No == functions.FUNCTIONS._MessageBox(
                            cPregunta, "Regularización automática de almacenes", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                        return;

                    decimal nUdsRegularizacion = 0;

                    StockAlbRegulari albaRegulari = new StockAlbRegulari
                    {
                        _Empresa = _cEmpresa,
                        _Fecha = _dFechaRegularizacion,
                        _Almacen = _cAlmacen
                    };
                    // The new number is left-padded to ten characters. This matches the
                    // fixed-width numbering used by the stored notes.
                    albaRegulari._Numero = albaRegulari._Obten_Nuevo_Numero().PadLeft(10);
                    albaRegulari._Observaciones = "Generado automáticamente desde el inventario de almacén";

                    if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_operari")))
                        albaRegulari._Operario = global.EW_GLOBAL._Empresa._CodigoOperarioDefecto;

                    foreach (DataRow trRow in trRowList)
                    {
                        // Units to post are closing minus counted stock, so a counted figure above
                        // the closing stock gives a negative quantity. Lines where the two match
                        // are skipped, and only the rows the user selected are considered.
                        nUdsRegularizacion = Convert.ToDecimal(trRow["final"]) - Convert.ToDecimal(trRow["existencias"]);
                        if (nUdsRegularizacion != 0)
                        {
                            StockAlbRegulari.ArticuloStockAlbRegulari artAlbaRegulari = new StockAlbRegulari.ArticuloStockAlbRegulari(albaRegulari);
                            artAlbaRegulari._Add(tcArticulo: Convert.ToString(trRow["articulo"])
                                , tnUnidades: 0
                                , tcTalla: Convert.ToString(trRow["talla"])
                                , tcColor: Convert.ToString(trRow["color"]));
                            artAlbaRegulari._NombreArticulo = Convert.ToString(trRow["nombre_articulo"]);

                            // The listing's cost option and the note line's valuation use
                            // different numbering. Option 1 (last cost) maps to line valuation 2;
                            // for options 0 and 2 the line keeps its default valuation.
                            if (_nTipoCoste.Equals(1)) // 0: Stock, PMP (coste stock); 1: Último costo; 2: PMP adquisición.
                                artAlbaRegulari._Valoracion = 2; // 0: Precio Medio Ponderado; 1: Último Coste; 2: Última Compra.

                            albaRegulari._AddLinea(artAlbaRegulari);
                            // Units are set after the line is added to the note. The line is built
                            // with zero price and zero VAT, so its valuation comes from the
                            // _Valoracion setting and not from the listing's coste column.
                            artAlbaRegulari._Unidades = nUdsRegularizacion;
                        }
                    }
                    // Guardar y generar el albarán
                    if (albaRegulari._Lineas.Count() > 0)
                    {
                        // The document is locked only around the save and unlocked straight after.
                        // _New then resets the object so it holds nothing of the saved note.
                        albaRegulari._Bloquear_Documento(true);
                        albaRegulari._Save();
                        albaRegulari._Bloquear_Documento(false);
                        albaRegulari._New();
                    }
                    else
                        albaRegulari._Delete();
                }
                // The results window closes whenever "Regularizar" runs, even with no rows
                // selected. It is not closed if the user answers No, because that returns earlier.
                _FormListadoResultados.Close();
            }
            // Llamar al ancestro.
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        /// <summary>
        /// Definir los botones de la pantalla de resultados que permiten ejecutar un "cuadro de preguntas".
        /// </summary>
        /// <returns> Diccionario con los botones de navegación en el "cuadro de preguntas". </returns>
        public override Dictionary<String, String> _NavigateButtonsCheck => new Dictionary<string, string>()
        {
            { "Regularizar", "Regularizar artículos" }
        };


        /// <summary>
        /// Definir los botones extras para que se puedan ejecutar en la pantalla de resultados.
        /// </summary>
        public override Dictionary<String, String> _NavigateButtons
        {
            get => new Dictionary<string, string>()
            {
                {"Articulo", "Ver artículo" },
                { "CuentaCorriente", "Ver cuenta corriente" }
            };
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Ejecuta la navegación con la fila de un registro concreto.
        /// </summary>
        /// <param name="tcKeyNavigate"> Valor del parámetro Key del automático que lanza la opción. </param>
        /// <param name="trRow"> Fila única que contiene en una tabla los datos del resultado vigente. </param>
        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) { return; }
            String cArticulo = Convert.ToString(trRow["articulo"]);
            switch (tcKeyNavigate)
            {
                case "Articulo":
                    if (!String.IsNullOrWhiteSpace(cArticulo))
                        _Navegar(Clases.Listados.Pantalla.Articulo, new List<string> { cArticulo });
                    break;
                case "CuentaCorriente":
                    if (!String.IsNullOrWhiteSpace(cArticulo))
                    {
                        botones.Clases.btListados btLst = new botones.Clases.btListados() { _NombreListado = "CTA_CORR", _NavegacionDirecta = true };
                        ConfiguradorFiltroVisual filtro = new ConfiguradorFiltroVisual();
                        filtro._Unico = cArticulo;
                        btLst._DefaultValues.Add("txtArticuloDesdeHasta", filtro);

                        filtro = new ConfiguradorFiltroVisual();
                        // The current account listing opens on the same dates and warehouse as
                        // this listing. With no date filter, both ends fall back to the period
                        // start date.
                        filtro._Desde = obtenerFechaFiltro("Desde").ToString(global.EW_GLOBAL._CustomFormatDate);
                        filtro._Hasta = obtenerFechaFiltro("Hasta").ToString(global.EW_GLOBAL._CustomFormatDate);
                        btLst._DefaultValues.Add("txtFechaDesdeHasta", filtro);

                        txtbox.UserControls.txtAlmacen ctxtAlmacen = new txtbox.UserControls.txtAlmacen();
                        ctxtAlmacen._Codigo = _cAlmacen;
                        btLst._DefaultValues.Add("txtAlmacen", ctxtAlmacen);

                        btLst.PerformClick();
                    }
                    break;
            }
        }

        #endregion

        #region MÉTODOS PRIVADOS

        public override DataTable _DataTable()
        {
            _dtDades = new DataTable();
            _cFiltro = String.Empty;

            //0: Stock, PMP (coste stock); 1: Último costo; 2: PMP adquisición.
            _nTipoCoste = _Opcion_Entero("nPMStockUltimocost", 0);
            // The adjustment date comes from the options, not from the date filter. It becomes the
            // date of the generated note.
            _dFechaRegularizacion = Convert.ToDateTime(_Opcion_String("dewdate", "")).Date;

            _cFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "sto", "fecha",_Operador_Condicional.And);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "sto", "articulo", _Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "art", "familia", _Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "art", "subfamilia", _Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "art", "marca", _Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "sto", "talla", _Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "sto", "color", _Operador_Condicional.And, false);
            // The warehouse code is quoted through SQLString. _Valid has already rejected an empty
            // warehouse before this runs.
            _cFiltro += " AND sto.almacen = " + db.DB.SQLString(_cAlmacen) + " ";
            
            obtenerDatos();
            return _dtDades;
        }

        /// <summary>
        /// Obtener los datos.
        /// </summary>
        private void obtenerDatos()
        {
            String lcSQL;
            lcSQL = " SELECT sto.articulo, art.nombre AS nombre_articulo, "
                + " sto.talla, sto.color, sto.fecha, "
                + " sto.entradas+sto.regulariza+sto.trasp_ent+sto.entrada_prod+sto.entrada_trans+sto.depcom AS entradas, "
                + " sto.salidas+sto.deposito+sto.albaregu+sto.trasp_sal+sto.salida_prod+sto.salida_trans+sto.montajes AS salidas, "
                + " sto.inicial as inicial, sto.final, "
                + " COALESCE(art_ultcos.COST_ULT, art.cost_ult1) AS coste, 0.00 as total "
                + Environment.NewLine;
            // Each stocks row holds one date's movements. Because of this, later steps group by
            // item, size and colour, and reduce to the latest date for the closing figures.
            lcSQL += " FROM " + db.DB.SQLDatabase("GESTION", "stocks") + " sto " + Environment.NewLine;
            lcSQL += " INNER JOIN " + db.DB.SQLDatabase("GESTION", "articulo") + " art ON sto.articulo=art.codigo "
                + Environment.NewLine;
            lcSQL += " LEFT JOIN " + db.DB.SQLDatabase("GESTION", "art_ultcos") + " art_ultcos "
                + "       ON sto.ARTICULO = art_ultcos.ARTICULO "
                + "       AND art_ultcos.ALMACEN = sto.ALMACEN "
                + "       AND art_ultcos.TALLA = sto.TALLA "
                + "       AND art_ultcos.COLOR = sto.COLOR "
                + "       AND art_ultcos.COST_ULT != 0 "
                + Environment.NewLine;
            // The warehouse and date filters built in _DataTable are appended after the company
            // condition, and each begins with AND.
            lcSQL += " WHERE " + global.EW_GLOBAL._Consolida("sto.Empresa", false) +
                     _cFiltro + " ORDER BY sto.articulo, sto.talla, sto.color, sto.fecha ";
            db.DB.SQLExec(lcSQL, ref _dtDades);

            // Agrupar para sumar entradas y salidas
            obtenerDatosAgrupados();

            // Ajustar el stock inicial si es necesario
            ajustarStockInicialPeriodo();

            // Obtener los costes necesarios
            calcularCostes(); 
        }

        /// <summary>
        /// Ajustar el stock inicial en caso de que haya filtro de fechas desde.
        /// El stock inicial por defecto será el de la fecha inicial del periodo.
        /// </summary>
        private void ajustarStockInicialPeriodo()
        {
            // The start date of the filter decides where the opening stock comes from. With no
            // filter, obtenerFechaFiltro returns the period start date.
            DateTime dHasta = obtenerFechaFiltro("Desde");
            String lcSQL = String.Empty, lcStock = String.Empty;
            String lcFiltro = String.Empty;
            DataTable dtStocks = new DataTable();

            // ¿La fecha hasta coincide con la del periodo inicial del programa?
            if (dHasta == _dPeriodoIni)
            {
                lcStock = " sto.inicial ";
                lcFiltro = " AND sto.fecha = " + db.DB.SQLString(dHasta); // Estamos en el primer día del periodo
            }
            else
            {
                lcStock = " sto.final ";
                lcFiltro = " AND sto.fecha < " + db.DB.SQLString(dHasta); // Restamos un día
            }

            lcSQL = "SELECT sto.articulo, sto.talla, sto.color, sto.fecha, "
                + lcStock + " as inicial "
                + " FROM " + db.DB.SQLDatabase("GESTION", "stocks") + " sto "
                + " WHERE " + global.EW_GLOBAL._Consolida("sto.Empresa", false) + " AND sto.almacen = " + db.DB.SQLString(_cAlmacen)
                + lcFiltro;
            db.DB.SQLExec(lcSQL, ref dtStocks);

            // Obtengo los últimos stocks de cada articulo+talla+color
            DataTable dtStocksUltimosAgrupados =
                (from item in dtStocks.AsEnumerable()
                 group item by new { articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color") } into g
                 select new
                 {
                     g.Key.articulo,
                     g.Key.talla,
                     g.Key.color,
                     fecha = g.Max(x => x.Field<DateTime>("fecha"))
                 }).__CopyToDataTable();

            // Relaciono los stocks últimos encontrados con el stock inicial
            DataTable dtStocksUltimos = (from a in dtStocks.AsEnumerable()
                                         join b in dtStocksUltimosAgrupados.AsEnumerable() on new { articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color") }
                                                                                           equals new { articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color") }
                                                                                             into leftJoin
                                         from c in leftJoin.DefaultIfEmpty()
                                         where (c != null ? a.Field<DateTime>("fecha") == c.Field<DateTime>("fecha") : true)
                                         select new
                                         {
                                             articulo = a.Field<string>("articulo"),
                                             talla = a.Field<string>("talla"),
                                             color = a.Field<string>("color"),
                                             inicial = a.Field<decimal>("inicial"),
                                             fecha = a.Field<DateTime>("fecha")
                                         }).__CopyToDataTable();

            // Leer el stock de la tabla de artículos a partir de los stocks leídos
            _dtDades = (from a in _dtDades.AsEnumerable()
                        join b in dtStocksUltimos.AsEnumerable() on new { articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color") }
                                                                 equals new { articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color") }
                                                             into leftJoin
                        from c in leftJoin.DefaultIfEmpty()
                        select new
                        {
                            articulo = a.Field<string>("articulo"),
                            nombre_articulo = a.Field<string>("nombre_articulo"),
                            talla = a.Field<string>("talla"),
                            color = a.Field<string>("color"),
                            inicial = (c != null ? c.Field<decimal>("inicial") : a.Field<decimal>("inicial")),
                            entradas = a.Field<decimal>("entradas"),
                            salidas = a.Field<decimal>("salidas"),
                            final = a.Field<decimal>("final"),
                            existencias = a.Field<decimal>("existencias"),
                            coste = a.Field<decimal>("coste"),
                            total = a.Field<decimal>("total"),
                        }).__CopyToDataTable();
        }

        /// <summary>
        /// Obtener los datos agrupados para poder realizar los cálculos 
        /// </summary>
        private void obtenerDatosAgrupados()
        {
            // Agrupar para pillar datos de articulo, entradas y salidas
            DataTable dtArticulosAgrupado =
                     (from item in _dtDades.AsEnumerable()
                      group item by new { articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color") } into g
                      select new
                      {
                          g.Key.articulo,
                          nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                          g.Key.talla,
                          g.Key.color,
                          inicial = g.Sum(x => x.Field<decimal>("inicial")),
                          entradas = g.Sum(x => x.Field<decimal>("entradas")),
                          salidas = g.Sum(x => x.Field<decimal>("salidas"))
                      }).__CopyToDataTable();

            // Obtengo los últimos stocks de cada articulo+talla+color
            DataTable dtStocksUltimosAgrupados =
            (from item in _dtDades.AsEnumerable()
             group item by new { articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color") } into g
             select new
             {
                 g.Key.articulo,
                 g.Key.talla,
                 g.Key.color,
                 fecha = g.Max(x => x.Field<DateTime>("fecha"))
             }).__CopyToDataTable();

            // Keeps, for each item, size and colour, only the stock rows dated on the latest date
            // found. From those come the closing stock and cost of the period. If two rows share
            // that date, both survive and the final join gives duplicate lines.
            DataTable dtStocksUltimos = (from a in _dtDades.AsEnumerable()
                                         join b in dtStocksUltimosAgrupados.AsEnumerable() on new { articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color") }
                                                                                           equals new { articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color") }
                                                                                             into leftJoin
                                         from c in leftJoin.DefaultIfEmpty()
                                         where (c != null ? a.Field<DateTime>("fecha") == c.Field<DateTime>("fecha") : true)
                                         select new
                                         {
                                             articulo = a.Field<string>("articulo"),
                                             talla = a.Field<string>("talla"),
                                             color = a.Field<string>("color"),
                                             final = a.Field<decimal>("final"),
                                             coste = a.Field<decimal>("coste"),
                                             fecha = a.Field<DateTime>("fecha")
                                         }).__CopyToDataTable();

            // Leer el stock de la tabla de artículos a partir de los stocks leídos
            _dtDades = (from a in dtArticulosAgrupado.AsEnumerable()
                        join b in dtStocksUltimos.AsEnumerable() on new { articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color") }
                                                                 equals new { articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color") }
                        select new
                        {
                            articulo = a.Field<string>("articulo"),
                            nombre_articulo = a.Field<string>("nombre_articulo"),
                            talla = a.Field<string>("talla"),
                            color = a.Field<string>("color"),
                            inicial = a.Field<decimal>("inicial"),
                            entradas = a.Field<decimal>("entradas"),
                            salidas = a.Field<decimal>("salidas"),
                            final = b.Field<decimal>("final"),
                            existencias = b.Field<decimal>("final"),
                            coste = b.Field<decimal>("coste"),
                            total = 0.00M,
                        }).__CopyToDataTable();

            // The rows are sorted by key so the grid shows item, size and colour in order. The
            // LINQ grouping does not guarantee any order.
            _dtDades.DefaultView.Sort = " articulo ASC, talla ASC, color ASC ";
            _dtDades = _dtDades.DefaultView.ToTable();
        }

        /// <summary>
        /// Cost is worked out once per row and then multiplied by the stock shown. Example: cost
        /// 2.50 and stock 40 give a total of 100.00.
        /// </summary>
        private void calcularCostes()
        {
            // Funciones 
            articulo.Articulo art = new articulo.Articulo();
            art._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
            // Bucle
            foreach (DataRow dRow in _dtDades.Rows)
            {
                switch (_nTipoCoste)
                {
                    case 0: // Stock, PMP (coste stock).
                        // Weighted average cost is read per item and warehouse only, so every size
                        // and colour of the same item gets the same cost.
                        art._Stock._Articulo = dRow.Field<string>("articulo");
                        art._Stock._Almacen = _cAlmacen;
                        art._Stock._GetStock();
                        dRow["coste"] = art._Stock._Total_PmStock;
                        break;
                    case 2: // PMP adquisición.
                        art._Stock._Articulo = dRow.Field<string>("articulo");
                        art._Stock._Almacen = _cAlmacen;
                        art._Stock._GetStock();
                        dRow["coste"] = art._Stock._Total_PmCompra;
                        break;
                    default: // Último Costo, etc...
                        break;
                }
                // The total uses "existencias", which at this point equals "final". Editing the
                // counted stock later in the grid does not recompute this total here.
                dRow["total"] = Convert.ToDecimal(dRow["coste"]) * Convert.ToDecimal(dRow["existencias"]);
            }
        }

        /// <summary>
        /// Obtenemos el valor del filtro seleccionado.
        /// </summary>
        /// <param name="tcValor">Sufijo del filtro de fecha: "Desde" o "Hasta".</param>
        /// <returns>Fecha del filtro o, si no hay, la fecha inicial del periodo.</returns>
        private DateTime obtenerFechaFiltro(String tcValor)
        {
            DateTime fecha = _dPeriodoIni;
            Object obj = null;
            // Preferencia a la fecha única
            _Filtros.TryGetValue("FechaUnico", out obj);
            if (obj != null)
            {
                fecha = Convert.ToDateTime(obj);
                obj = null;
            }
            else
            {
                _Filtros.TryGetValue("Fecha"+tcValor, out obj);
                if (obj != null)
                {
                    fecha = Convert.ToDateTime(obj);
                    obj = null;
                }
            }
            return fecha;
        }
        #endregion
    }
}
