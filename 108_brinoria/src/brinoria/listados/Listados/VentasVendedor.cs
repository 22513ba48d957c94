/*
 * Builds the seller sales listing by regrouping the line-level sales rows that the base detail
 * listing returns, optionally merged with untransferred deposit rows from a Depositos listing.
 * _DataTable is the entry point: it stores the per-year option in a field, forces the
 * RestarEntregasACuentaClientes option, gets the base table, loads deposits when both the global
 * flag and the option allow it, and hands both tables to one grouping helper chosen by
 * lAgruparporvendedor, lDesglosarventas and lDesglosarclientes. The same three options also pick
 * the report file, the output column list with its entity definitions, the navigation buttons and
 * the captions, so all of these must change together. Each helper groups with LINQ, sorts, tags
 * rows "A" for sales or "D" for deposits in tipodoc, folds in deposits, totals through
 * ExtensionesListados and fills multiejercicio from a totalizer column.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Report class layered on VentasDetalle; it takes the base rows as they come and only reshapes
    /// them, so column names read here (EJERCICIO, vendedor, imp_com, divisa_importe and the rest)
    /// must exist in the base output.
    /// </summary>
    public class VentasVendedor : VentasDetalle
    {
        /// <summary>
        /// Set from the lAgrupadoporejercic option at the start of each _DataTable call and read by
        /// every grouping helper. It decides whether year sorts before seller and whether totals
        /// are split by year, so helpers give stale results if called before _DataTable has set it.
        /// </summary>
        private bool _lAgrupadoporejercicio;
        private string _cAnyActual = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Company code read once when the object is built; _Navigate sends it as the first screen
        /// parameter and opens no document screen when it is blank.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Read once at construction; when true, the sales grouping in every helper takes the
        /// seller from vendedor_linea and nombre_vendedor_linea instead of vendedor and
        /// nombre_vendedor. Deposit grouping always uses vendedor, so with this flag on, a deposit
        /// is matched against the line-level seller code. A null variable converts to false.
        /// </summary>
        bool llVenCap = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_vencap"));

        #region Propiedades de Instancia

        /// <summary>
        /// Análisis de resultados
        /// </summary>
        /// <remarks>
        /// Solo fileType = GRID
        /// KEY : select de datarows
        /// VALUE : Diccionario propiedad y valor
        /// </remarks>
        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            // The getter builds the same single rule on every read, so whatever the setter passes
            // to the base class does not change what this getter returns.
            get
            {
                // The key is a row filter in DataTable.Select syntax: rows whose tipodoc is 'D',
                // which only the deposit branches of the helpers write, get the green background
                // and black text, while sales rows tagged 'A' keep the grid defaults.
                return new Dictionary<string, Dictionary<string, object>>()
                {
                    {
                        "[tipodoc] = 'D'",
                        new Dictionary<string, object>()
                        {
                            { "backcolor", Color.FromArgb(68, 148, 74) },
                            { "forecolor", Color.Black }
                        }
                    }
                };
            }
            set { base.AnalisisResultados = value; }
        }

        /// <summary>
        /// Informe personalizado
        /// </summary>
        /// <remarks>
        /// Se corresponde con el valor de la propiedad IdInforme de la definición del informe personalizado: brinoria.listados.Clases.Listados
        /// </remarks>
        public override string _ReportFile
        {
            get
            {
                string vcRdlFile;
                // The order of the tests decides the file: both breakdowns give opc4, sales
                // breakdown alone gives opc3, grouping by seller alone gives opc2, anything else
                // gives opc1. For example, lDesglosarclientes on its own falls through to opc1,
                // while _DataTable sends that case to _DesglosarCliente.
                if (_Opcion_Logico("lDesglosarventas", false) && _Opcion_Logico("lDesglosarclientes", false))
                {
                    vcRdlFile = "list_ventas_vendedor.opc4.report";
                }
                else if (_Opcion_Logico("lDesglosarventas", false))
                {
                    vcRdlFile = "list_ventas_vendedor.opc3.report";
                }
                else if (_Opcion_Logico("lAgruparporvendedor", false))
                {
                    vcRdlFile = "list_ventas_vendedor.opc2.report";
                }
                else
                {
                    vcRdlFile = "list_ventas_vendedor.opc1.report";
                }
                return vcRdlFile;
            }
        }

        /// <summary>
        /// The getter has a side effect: each read rebuilds _dicDefEntidades, so the entity
        /// definitions always match the option set at the time of the last column request. The
        /// branch structure mirrors the dispatch in _DataTable, and each list must name columns
        /// that the chosen helper really produces.
        /// </summary>
        public override List<string> _ReportColumns
        {
            /*
             Para el resto de formatos de salida menos GRID y CSV -> XLS, HTML
             Por orden de aparición en informe siendo esta la salida de datos (ReportController.Columns)
             */
            get
            {
                // Replaced rather than cleared, so a new read never keeps definitions from an
                // earlier option combination.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                List<string> columns = new List<string>();

                // A second selected year puts multiejercicio first; every helper that returns rows
                // fills that column from its totalizer column, so it carries either the year label
                // or the per-year group title.
                if (_Ejercicios.Length > 1)
                {
                    //Por ejercicio
                    columns.Add(@"multiejercicio");
                }

                // Grouping by seller has priority here, as in _DataTable, so the sales and client
                // breakdown options are only looked at inside each branch.
                if (_Opcion_Logico("lAgruparporvendedor", false))
                {
                    if (_Opcion_Logico("lDesglosarventas", false))
                    {
                        // Each entry ties an output column to a table and field in the GESTION or
                        // COMUNES database; codtitulo points to VENDEDOR.CODIGO, and documento has
                        // serie as its _Relacion, so the document number is read together with its
                        // series. _Empresa is true only for the document and invoice tables.
                        _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                        _dicDefEntidades.Add("factura", new DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        columns.AddRange(new List<string>() { "titulo", "serie", "documento", "fecha", "factura", "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "unidades", "peso", "precio", "divisa", "importe", "divisa_importe", "comision" });
                    }
                    else
                    {
                        // In the seller summary the link column is vendedor itself, which
                        // _AgruparVendedor keeps as a plain code column.
                        _dicDefEntidades.Add("vendedor", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        // Matches the columns that _AgruparVendedor returns: one row per year,
                        // seller and currency with summed quantities and the average price.
                        columns.AddRange(new List<string>() { "vendedor", "nombre_vendedor", "cajas", "unidades", "peso", "precio", "divisa", "importe", "divisa_importe", "comision" });
                    }
                }
                else
                {
                    // Without grouping by seller, the sales breakdown registers the document,
                    // invoice, article, size and colour links, and the client option only adds the
                    // client link and changes the leading columns.
                    if (_Opcion_Logico("lDesglosarventas", false))
                    {
                        _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                        _dicDefEntidades.Add("factura", new DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        // With both breakdowns the list leads with cliente and nombre_cliente;
                        // _DesglosarClienteVentas copies the group title into nombre_cliente, so
                        // group header rows show their title in that column.
                        if (_Opcion_Logico("lDesglosarclientes", false))
                        {
                            _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            columns.AddRange(new List<string>() { "cliente", "nombre_cliente", "serie", "documento", "fecha", "factura", "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "unidades", "peso", "precio", "divisa", "importe", "divisa_importe", "comision" });
                        }
                        else
                        {
                            // Sales breakdown without clients shows the group title column titulo
                            // first, as produced by __Agrupar in _DesglosarVentas.
                            columns.AddRange(new List<string>() { "titulo", "serie", "documento", "fecha", "factura", "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "unidades", "peso", "precio", "divisa", "importe", "divisa_importe", "comision" });
                        }
                    }
                    else if (_Opcion_Logico("lDesglosarclientes", false))
                    {
                        // Client breakdown without documents: columns match _DesglosarCliente,
                        // which groups by client and article, size and colour.
                        _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        columns.AddRange(new List<string>() { "cliente", "nombre_cliente", "articulo", "nombre_articulo", "talla", "color", "cajas", "unidades", "peso", "precio", "divisa", "importe", "divisa_importe", "comision"});
                    }
                    else
                    {
                        // Default layout, article per seller, matching _DesglosarArticulo; the
                        // seller appears through codtitulo rather than its own column.
                        _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        columns.AddRange(new List<string>() { "articulo", "nombre_articulo", "talla", "color", "cajas", "unidades", "peso", "precio", "divisa", "importe", "divisa_importe", "comision"});
                    }
                }
                return columns;
            }
        }

        #endregion

        #region Métodos de Instancia

        /// <summary>
        /// Validar las opciones seleccionadas del filtraje
        /// </summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            // Rejects grouping by seller combined with either breakdown, because each of those
            // combinations would pick different helpers, files and columns. For example,
            // lAgruparporvendedor together with lDesglosarclientes returns false and sets the
            // first message.
            if (_Opcion_Logico("lAgruparporvendedor", false))
            {
                if (_Opcion_Logico("lDesglosarventas", false) || _Opcion_Logico("lDesglosarclientes", false))
                {
                    _Error_Message = "Las opciones de 'Desglosar ventas' y 'Desglosar clientes' no son compatibles con la opción de 'Agrupar por vendedor'.";
                    return (false);
                }
            }

            if (_Opcion_Logico("lAgruparporvendedor", false) && _Opcion_Logico("lDesglosarventas", false) && _Opcion_Logico("lDesglosarclientes", false) && _Opcion_Logico("lIncluirdepositosde", false))
            {
                _Error_Message = "Las opciones de 'Desglosar ventas' y 'Desglosar clientes' no son compatibles con las opciones de 'Agrupar por vendedor' e 'Incluir depósitos de ventas'.";
                return (false);
            }
            // Any other combination, including none of the options set, is accepted.
            return (true);
        }

        /// <summary>
        /// Retorna la infirmación que será mostrada en el informe
        /// </summary>
        public override DataTable _DataTable()
        {
            // Must run before any helper, since all of them read the field for sorting and for
            // year totals.
            _lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic", false);

            // Sets the option to true whether or not the key is already there. _Opciones is later
            // given to the deposit listing, so that listing sees the option as well.
            if (_Opciones.ContainsKey("RestarEntregasACuentaClientes"))
                _Opciones["RestarEntregasACuentaClientes"] = true;
            else
                _Opciones.Add("RestarEntregasACuentaClientes", true);

            // The base listing returns one row per sales line; every helper groups these rows and
            // reads them with Field<T>, which throws if a column is missing or holds a value of
            // another type.
            DataTable _dtvalores = base._DataTable();

            // The empty table stays in place when deposits are not loaded; the helpers then skip
            // their deposit branch because its row count is zero.
            Depositos _dep = new Depositos(false);
            DataTable _dtdepositos = new DataTable();

            // The deposit listing gets this listing's filters, options and currency settings, so
            // both tables are built with the same selection.
            _dep._Filtros = _Filtros;
            _dep._Opciones = _Opciones;
            _dep._DivisaConfig = _DivisaConfig;


            // Deposits are read only when the global wl_depositos variable and the
            // lIncluirdepositosde option are both true; the helpers test the option again before
            // merging.
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_depositos")) && _Opcion_Logico("lIncluirdepositosde", false))
            {
                _dtdepositos = _dep._DataTable();
                // When a single currency is selected, the currency code is set to "000" after both
                // tables are already built, so only what reads _DivisaConfig afterwards sees the
                // new code.
                if (!_DivisaConfig._DivisaTodas)
                {
                    _DivisaConfig._DivisaCodigo = "000";
                }
            }
            //Este apartado reemplaza internamente al DataTable de VentasOrigen por el calculado a partir de: _Totalizar, _Agrupar y Totalizar según corresponda
            //A partir del DataTable resultante (sin más retoques) se aplica el informe.

            if (_Opcion_Logico("lAgruparporvendedor", false))
            {
                _dtvalores = _AgruparVendedor(_dtvalores, _dtdepositos);
            }
            else
            {
                if (_Opcion_Logico("lDesglosarventas", false))
                {
                    if (_Opcion_Logico("lDesglosarclientes", false))
                    {
                        _dtvalores = _DesglosarClienteVentas(_dtvalores, _dtdepositos);
                    }
                    else
                    {
                        _dtvalores = _DesglosarVentas(_dtvalores, _dtdepositos);
                    }
                }
                else
                {
                    if (_Opcion_Logico("lDesglosarclientes", false))
                    {
                        _dtvalores = _DesglosarCliente(_dtvalores, _dtdepositos);
                    }
                    else
                    {
                        _dtvalores = _DesglosarArticulo(_dtvalores, _dtdepositos);
                    }
                }
            }
            // The returned table goes to the report as it is, so its columns must cover the names
            // in _ReportColumns.
            return (_dtvalores);
        }

        #region NavigateButtons

        /// <summary>
        /// Metodo para obtener los NavigateButtons
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The sales breakdown is tested first, so with both breakdowns the button opens
                // the document and not the client. The keys returned must match the case labels in
                // _Navigate.
                if (_Opcion_Logico("lDesglosarventas", false))
                {
                    return new Dictionary<string, string>() {
                        { "Albaven", "Ver documento" }
                    };
                }
                if (_Opcion_Logico("lDesglosarclientes", false))
                {
                    return new Dictionary<string, string>() {
                        { "Cliente", "Ver cliente" }
                    };
                }
                else if (!_Opcion_Logico("lAgruparporvendedor", false))
                {
                    return new Dictionary<string, string>() {
                        { "Articulo", "Ver artículo" }
                    };
                }
                else
                {
                    return new Dictionary<string, string>();
                }
            }
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Receives the button key and the selected grid row; with a null row nothing happens.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }
            switch (tcKeyNavigate)
            {
                case "Albaven":
                    // DataRow column lookup falls back to a case-insensitive match, so "ejercicio"
                    // finds the EJERCICIO column. Convert.ToString turns DBNull into an empty
                    // string, so total or header rows without a document fail the blank check
                    // below and open nothing.
                    string _documento = Convert.ToString(trRow["documento"]);
                    string _cAlbara = Convert.ToString(trRow["serie"]);
                    string _cTipodoc = Convert.ToString(trRow["tipodoc"]);
                    string _cEjercicio = Convert.ToString(trRow["ejercicio"]);

                    if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(_documento) && !string.IsNullOrWhiteSpace(_cEjercicio))
                    {
                        // Rows tagged "A" come from sales and open the delivery note screen; any
                        // other tag, as the "D" written on deposit rows, opens the deposit screen.
                        // Both receive company, document, series and year in that order.
                        if (_cTipodoc == "A")
                        {
                            _Navegar(Clases.Listados.Pantalla.AlbaVen, new List<string>() { _cEmpresa, _documento, _cAlbara, _cEjercicio });
                        }
                        else
                        {
                            _Navegar(Clases.Listados.Pantalla.Depositos, new List<string>() { _cEmpresa, _documento, _cAlbara, _cEjercicio });
                        }
                    }
                    break;
                case "Articulo":
                    // Article rows open the article screen with the article code alone; a blank
                    // code, as on total rows, does nothing.
                    string _cArticulo = Convert.ToString(trRow["articulo"]);

                    if (!string.IsNullOrWhiteSpace(_cArticulo))
                    {
                        _Navegar(Clases.Listados.Pantalla.Articulo, new List<string>() { _cArticulo });
                    }
                    break;
                case "Cliente":
                    // Client rows open the client screen with only the client code; a blank code
                    // does nothing.
                    string _cCliente = Convert.ToString(trRow["cliente"]);

                    if (!string.IsNullOrWhiteSpace(_cCliente))
                    {
                        _Navegar(Clases.Listados.Pantalla.Clientes, new List<string>() { _cCliente });
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Metodo para establecer los captions de los campos que van a ser mostrados en el informe
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The tldTranslate argument is not used; the captions are always built here and passed
            // to the base method.
            Dictionary<string, string> _dictionary = new Dictionary<string, string>();
            if (_Opcion_Logico("lAgruparporvendedor", false))
            {
                // In the seller summary precio is total amount divided by total units, hence the
                // average-price caption.
                _dictionary.Add("precio", "Precio Medio");
            }
            else
            {
                _dictionary.Add("precio", "Precio");
            }

            // With both breakdowns the title column holds seller headers and, after
            // _DesglosarClienteVentas copies the third-level title, client headers as well.
            if (_Opcion_Logico("lDesglosarventas", false) && _Opcion_Logico("lDesglosarclientes", false))
            {
                _dictionary.Add("titulo", "Vendedor / Cliente");
            }
            else
            {
                _dictionary.Add("titulo", "Vendedor");
            }
            // Caption for the column that every helper adds from its totalizer column.
            _dictionary.Add("multiejercicio", "Ejercicio");
            base._SetColumnCaptions(_dictionary);
        }

        public override void _SetColumnMasks()
        {
            // No results means no columns to mark, and the base method is not called either.
            if (this._Resultados == null)
            {
                return;
            }

            //Recorro las columnas y establezco las mascaras
            foreach (System.Data.DataColumn column in _Resultados.Columns)
            {
                // Only comision gets a mask here, reusing the amount mask. ExtendedProperties is a
                // Hashtable, so Add throws if the key already exists; this must run once for each
                // result table.
                if (column.ColumnName.ToString().Trim() == "comision")
                {
                    //Obtengo la mascara de comisiones
                    column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                }
            }
            // The base class sets the masks of the other columns after this one.
            base._SetColumnMasks();
        }

        /// <summary>
        /// Seller summary: one row per year, seller and currency, with deposits merged into the
        /// matching seller row or added as their own row.
        /// </summary>
        private DataTable _AgruparVendedor(DataTable tdtVentasVendedor, DataTable tdtDepositosVendedor)
        {
            // Groups sales lines by year, seller (chosen by llVenCap), seller name and currency,
            // and sums the quantities. Price is a weighted average: rows with 10 units for 100 and
            // 5 units for 80 give 180 / 15 = 12; zero total units give 0. Commission comes from
            // imp_com. Max over divisa just returns the key value.
            DataTable _dtventas = (from item in tdtVentasVendedor.AsEnumerable()
                                   group item by new { EJERCICIO = item.Field<string>("EJERCICIO"), vendedor = llVenCap ? item.Field<string>("vendedor_linea") : item.Field<string>("vendedor"), nombre_vendedor = llVenCap ? item.Field<string>("nombre_vendedor_linea") : item.Field<string>("nombre_vendedor"), divisa = item.Field<string>("divisa") } into g
                                   select new
                                   {
                                       EJERCICIO = g.Key.EJERCICIO,
                                       vendedor = g.Key.vendedor,
                                       nombre_vendedor = g.Key.nombre_vendedor,
                                       cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                       unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                       peso = g.Sum(x => x.Field<decimal>("peso")),
                                       precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       comision = g.Sum(z => z.Field<decimal>("imp_com")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                       divisa = g.Max(y => y.Field<string>("divisa"))
                                   }).__CopyToDataTable();
            // An empty table is returned before tipodoc and multiejercicio are added, so the
            // report gets a table without those columns.
            if (_dtventas.Rows.Count == 0)
            {
                return _dtventas;
            }

            // With per-year grouping the year is the main sort key, so each year's sellers stay
            // together; otherwise a seller's years stay together.
            if (_lAgrupadoporejercicio)
            {
                _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC ";
            }
            else
            {
                _dtventas.DefaultView.Sort = "vendedor ASC, EJERCICIO asc ";
            }
            // ToTable copies the rows in view order, which turns the sort into the physical row
            // order that the totalling relies on.
            _dtventas = _dtventas.DefaultView.ToTable();

            List<string> _llColumnas;
            string _cTotalizador;
            if (_dtventas.Rows.Count > 0)
            {
                // The new column has the default string type; every sales row is marked "A", which
                // _Navigate and AnalisisResultados read.
                _dtventas.Columns.Add("tipodoc");
                for (int i = 0; i < _dtventas.Rows.Count; i++)
                {
                    _dtventas.Rows[i]["tipodoc"] = "A";
                }
            }

            // The option is tested again here, so passing a filled deposit table with the option
            // off still adds no deposits.
            if (tdtDepositosVendedor.Rows.Count > 0 && _Opcion_Logico("lIncluirdepositosde", false))
            {     //Procesar los datos de depósitos en el Dataset de ventas
                // Only deposits with traspasado false are used, and they are grouped by the same
                // year, seller, name and currency as the sales. unidpendi is summed to adjust the
                // unit count when merging; precio here uses the gross unidades.
                DataTable _dtdepex = (from item in tdtDepositosVendedor.AsEnumerable()
                                      where item.Field<bool>("traspasado") == false
                                      group item by new { EJERCICIO = item.Field<string>("EJERCICIO"), vendedor = item.Field<string>("vendedor"), nombre_vendedor = item.Field<string>("nombre_vendedor"), divisa = item.Field<string>("divisa") } into g
                                      select new
                                      {
                                          EJERCICIO = g.Key.EJERCICIO,
                                          vendedor = g.Key.vendedor,
                                          nombre_vendedor = g.Key.nombre_vendedor,
                                          cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                          unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                          unidpendi = g.Sum(x => x.Field<decimal>("unidpendi")),
                                          peso = g.Sum(x => x.Field<decimal>("peso")),
                                          precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                          importe = g.Sum(y => y.Field<decimal>("importe")),
                                          divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                          divisa = g.Max(y => y.Field<string>("divisa"))
                                      }).__CopyToDataTable();
                if (_dtdepex.Rows.Count == 0)
                {
                    // No untransferred deposits: the sales rows are kept as they are.
                }
                else if (_lAgrupadoporejercicio)
                {
                    // The sort is only for order; the merge below searches the sales table and
                    // does not depend on it.
                    _dtdepex.DefaultView.Sort = "EJERCICIO asc, vendedor ASC ";
                }
                else
                {
                    _dtdepex.DefaultView.Sort = "vendedor ASC, EJERCICIO asc ";
                }
                // ToTable also works on an empty view, so the loop below simply has nothing to do
                // when there are no deposits.
                _dtdepex = _dtdepex.DefaultView.ToTable();

                //Juntar datos Depositos con ventas
                if (_dtventas.Rows.Count > 0)
                {
                    // Each deposit group is either added onto the sales rows with the same key or
                    // becomes a new row.
                    for (int i = 0; i < _dtdepex.Rows.Count; i++)
                    {
                        // The filter is built by concatenation; single quotes in values are
                        // doubled so a name with an apostrophe keeps the expression valid. The
                        // match uses seller code, year and currency but not the name, so every
                        // sales row with that key receives the same deposit.
                        DataRow[] _drExist = _dtventas.Select("vendedor = '" + _dtdepex.Rows[i]["vendedor"].ToString().Replace("'", "''")
                            + "' And EJERCICIO = '" + _dtdepex.Rows[i]["EJERCICIO"].ToString().Replace("'", "''")
                            + "' And divisa = '" + _dtdepex.Rows[i]["divisa"].ToString().Replace("'", "''") + "'");
                        if (_drExist.Count() > 0)
                        {
                            foreach (DataRow r in _drExist)
                            {
                                // Boxes and weight are added as they are, with no adjustment for
                                // pending units.
                                r["cajas"] = Convert.ToDecimal(r["cajas"]) + Convert.ToDecimal(_dtdepex.Rows[i]["cajas"]);

                                // Units rule: if the pending units equal the deposit units, all of
                                // them are added; otherwise only the difference is. For example 8
                                // units with 8 pending adds 8, while 8 units with 3 pending adds
                                // 5.
                                if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                                {
                                    r["unidades"] = Convert.ToDecimal(r["unidades"]) + Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]);
                                }
                                else
                                {
                                    r["unidades"] = Convert.ToDecimal(r["unidades"]) + (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]));
                                }
                                r["peso"] = Convert.ToDecimal(r["peso"]) + Convert.ToDecimal(_dtdepex.Rows[i]["peso"]);
                                // Must run after units are updated and before importe: sales 10
                                // units for 100 plus a deposit adding 5 units for 50 gives (100 +
                                // 50) / 15 = 10. Zero units give price 0.
                                r["precio"] = Convert.ToDecimal(r["unidades"]) == 0 ? 0 : (Convert.ToDecimal(r["importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["importe"])) / Convert.ToDecimal(r["unidades"]);
                                r["importe"] = Convert.ToDecimal(r["importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["importe"]);
                                // Commission keeps the sales value; deposits add no commission.
                                r["comision"] = Convert.ToDecimal(r["comision"]);
                                r["divisa_importe"] = Convert.ToDecimal(r["divisa_importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["divisa_importe"]);
                            }
                        }
                        else
                        {
                            // A deposit with no matching sales key gets its own row marked "D",
                            // with commission 0 and the price from the deposit grouping.
                            DataRow nuevafila = _dtventas.NewRow();
                            nuevafila["EJERCICIO"] = _dtdepex.Rows[i]["EJERCICIO"];
                            nuevafila["vendedor"] = _dtdepex.Rows[i]["vendedor"];
                            nuevafila["nombre_vendedor"] = _dtdepex.Rows[i]["nombre_vendedor"];
                            nuevafila["cajas"] = _dtdepex.Rows[i]["cajas"];

                            if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                            {
                                nuevafila["unidades"] = _dtdepex.Rows[i]["unidades"];
                            }
                            else
                            {
                                nuevafila["unidades"] = Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]);
                            }
                            nuevafila["peso"] = _dtdepex.Rows[i]["peso"];
                            nuevafila["precio"] = _dtdepex.Rows[i]["precio"];
                            nuevafila["importe"] = _dtdepex.Rows[i]["importe"];
                            nuevafila["divisa_importe"] = _dtdepex.Rows[i]["divisa_importe"];
                            nuevafila["divisa"] = _dtdepex.Rows[i]["divisa"];
                            nuevafila["comision"] = 0;
                            nuevafila["tipodoc"] = "D";
                            // When the position is larger than the row count, InsertAt adds the
                            // row at the end; either way the table is sorted again right after, so
                            // the sort sets the final order.
                            _dtventas.Rows.InsertAt(nuevafila, _dtdepex.Rows.Count + 1);
                        }
                    }

                    // Sorting again puts the new deposit rows next to the sales rows of the same
                    // seller and year.
                    if (_lAgrupadoporejercicio)
                    {
                        _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC ";
                    }
                    else
                    {
                        _dtventas.DefaultView.Sort = "vendedor ASC, EJERCICIO asc ";
                    }
                    _dtventas = _dtventas.DefaultView.ToTable();
                }
            }
            // With all currencies selected, divisa_importe values in different currencies would be
            // summed together, so only the common columns are totalled; with one currency
            // divisa_importe is totalled too.
            if (base._DivisaConfig._DivisaTodas)
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision" };
            }
            else
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision", "divisa_importe" };
            }

            _cTotalizador = string.Empty;
            // Year totals apply only with per-year grouping, more than one selected year and at
            // least one row; in every other case a single grand total is used.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && _dtventas.Rows.Count > 0)
            {
                //Totalización por ejercicio
                List<string> _llorden = new List<string>() { "EJERCICIO" };
                List<string> _llordencolumns = new List<string>() { "EJERCICIO" };
                // One grouping level on EJERCICIO with titles prefixed "titulo"; the code then
                // reads titulo1, so __Agrupar must create that column for the first level.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo", true);
                _cTotalizador = "titulo1";
            }
            else
            {
                // Adds totals for the listed columns; tnColTexto: 2 is passed as is, and the year
                // column acts as the per-row label copied below.
                _dtventas = ExtensionesListados.__Totalizar(_dtventas, _llColumnas, tnColTexto: 2);
                _cTotalizador = "EJERCICIO";
            }

            // Every row, header and total rows included, gets the label from the totalizer column,
            // so multiejercicio always has a value to show once the report lists it.
            _dtventas.Columns.Add("multiejercicio", typeof(string));

            foreach (DataRow r in _dtventas.Rows)
            {
                r["multiejercicio"] = r[_cTotalizador];
            }
            return _dtventas;
        }

        /// <summary>
        /// Seller and document view: sales lines grouped per seller, series, document, date and
        /// invoice, with year and currency; deposits are always added as new rows rather than
        /// merged.
        /// </summary>
        private DataTable _AgruparVendedorVentas(DataTable tdtVentasVendedor, DataTable tdtDepositosVendedor)
        {
            // The key adds serie, documento, fecha and factura to the seller key, so each document
            // yields one row per currency, with price = summed importe / summed units, or 0.
            DataTable _dtventas = (from item in tdtVentasVendedor.AsEnumerable()
                                   group item by new
                                   {
                                       EJERCICIO = item.Field<string>("EJERCICIO"),
                                       vendedor = llVenCap ? item.Field<string>("vendedor_linea") : item.Field<string>("vendedor"),
                                       nombre_vendedor = llVenCap ? item.Field<string>("nombre_vendedor_linea") : item.Field<string>("nombre_vendedor"),
                                       serie = item.Field<string>("serie"),
                                       documento = item.Field<string>("documento"),
                                       fecha = item.Field<DateTime>("fecha"),
                                       factura = item.Field<string>("factura"),
                                       divisa = item.Field<string>("divisa")
                                   } into g
                                   select new
                                   {
                                       EJERCICIO = g.Key.EJERCICIO,
                                       vendedor = g.Key.vendedor,
                                       nombre_vendedor = g.Key.nombre_vendedor,
                                       serie = g.Key.serie,
                                       documento = g.Key.documento,
                                       fecha = g.Key.fecha,
                                       factura = g.Key.factura,
                                       cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                       unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                       peso = g.Sum(x => x.Field<decimal>("peso")),
                                       precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       comision = g.Sum(z => z.Field<decimal>("imp_com")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                       divisa = g.Max(y => y.Field<string>("divisa"))
                                   }).__CopyToDataTable();
            // An empty sales table returns early, before tipodoc and multiejercicio are added.
            if (_dtventas.Rows.Count == 0)
            {
                return _dtventas;
            }

            //Establecemos la ordenación de las líneas
            if (_lAgrupadoporejercicio)
            {
                // Sort by year then seller, or seller then year, to match the later grouping
                // levels.
                _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC ";
            }
            else
            {
                _dtventas.DefaultView.Sort = "vendedor ASC, EJERCICIO asc ";
            }
            _dtventas = _dtventas.DefaultView.ToTable();

            List<string> _llColumnas;
            string _cTotalizador;

            if (_dtventas.Rows.Count > 0)
            {
                // Sales rows are marked "A", which chooses the delivery note screen when
                // navigating.
                _dtventas.Columns.Add("tipodoc");
                for (int i = 0; i < _dtventas.Rows.Count; i++)
                {
                    _dtventas.Rows[i]["tipodoc"] = "A";
                }
            }

            // Deposits are handled only when rows exist and the option is on.
            if (tdtDepositosVendedor.Rows.Count > 0 && _Opcion_Logico("lIncluirdepositosde", false))
            {     //Procesar los datos de depósitos en el Dataset de ventas
                // Untransferred deposits are grouped per document like the sales, and pending
                // units are summed for the unit rule below.
                DataTable _dtdepex = (from item in tdtDepositosVendedor.AsEnumerable()
                                      where item.Field<bool>("traspasado") == false
                                      group item by new
                                      {
                                          EJERCICIO = item.Field<string>("EJERCICIO"),
                                          vendedor = item.Field<string>("vendedor"),
                                          nombre_vendedor = item.Field<string>("nombre_vendedor"),
                                          serie = item.Field<string>("serie"),
                                          documento = item.Field<string>("documento"),
                                          fecha = item.Field<DateTime>("fecha"),
                                          factura = item.Field<string>("documento"),
                                          divisa = item.Field<string>("divisa")
                                      } into g
                                      select new
                                      {
                                          EJERCICIO = g.Key.EJERCICIO,
                                          vendedor = g.Key.vendedor,
                                          nombre_vendedor = g.Key.nombre_vendedor,
                                          serie = g.Key.serie,
                                          documento = g.Key.documento,
                                          fecha = g.Key.fecha,
                                          factura = g.Key.factura,
                                          cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                          unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                          unidpendi = g.Sum(x => x.Field<decimal>("unidpendi")),
                                          peso = g.Sum(x => x.Field<decimal>("peso")),
                                          precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                          importe = g.Sum(y => y.Field<decimal>("importe")),
                                          divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                          divisa = g.Max(y => y.Field<string>("divisa"))
                                      }).__CopyToDataTable();
                if (_dtdepex.Rows.Count == 0)
                {
                    return _dtdepex;
                }

                //Establecemos la ordenación de las líneas
                if (_lAgrupadoporejercicio)
                {
                    _dtdepex.DefaultView.Sort = "EJERCICIO asc, vendedor ASC ";
                }
                else
                {
                    _dtdepex.DefaultView.Sort = "vendedor ASC, EJERCICIO asc ";
                }
                // The sorted copy replaces the grouped deposit table.
                _dtdepex = _dtdepex.DefaultView.ToTable();

                //Juntar datos Depositos con ventas
                if (_dtventas.Rows.Count > 0)
                {
                    // There is no search for matching sales rows here: every deposit group becomes
                    // a new row.
                    for (int i = 0; i < _dtdepex.Rows.Count; i++)
                    {
                        DataRow nuevafila = _dtventas.NewRow();
                        nuevafila["EJERCICIO"] = _dtdepex.Rows[i]["EJERCICIO"];
                        nuevafila["vendedor"] = _dtdepex.Rows[i]["vendedor"];
                        nuevafila["nombre_vendedor"] = _dtdepex.Rows[i]["nombre_vendedor"];
                        nuevafila["serie"] = _dtdepex.Rows[i]["serie"];
                        nuevafila["documento"] = _dtdepex.Rows[i]["documento"];
                        nuevafila["fecha"] = _dtdepex.Rows[i]["fecha"];
                        // Deposits carry no invoice, so the invoice column is left empty.
                        nuevafila["factura"] = string.Empty;
                        nuevafila["cajas"] = _dtdepex.Rows[i]["cajas"];
                        // Same units rule as in the summary: all units when none are taken off by
                        // pending ones, otherwise units minus pending, for example 6 minus 2 gives
                        // 4.
                        if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                        {
                            nuevafila["unidades"] = _dtdepex.Rows[i]["unidades"];
                        }
                        else
                        {
                            nuevafila["unidades"] = Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]);
                        }
                        nuevafila["peso"] = _dtdepex.Rows[i]["peso"];
                        nuevafila["precio"] = _dtdepex.Rows[i]["precio"];
                        nuevafila["importe"] = _dtdepex.Rows[i]["importe"];
                        nuevafila["divisa_importe"] = _dtdepex.Rows[i]["divisa_importe"];
                        nuevafila["divisa"] = _dtdepex.Rows[i]["divisa"];
                        // Deposit rows carry no commission and are marked "D" for the green
                        // highlight and the deposit screen.
                        nuevafila["comision"] = 0;
                        nuevafila["tipodoc"] = "D";
                        // The position only matters until the sort below, which sets the final
                        // order.
                        _dtventas.Rows.InsertAt(nuevafila, _dtdepex.Rows.Count + 1);
                    }

                    if (_lAgrupadoporejercicio)
                    {
                        _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC ";
                    }
                    else
                    {
                        _dtventas.DefaultView.Sort = "vendedor ASC, EJERCICIO asc ";
                    }
                    _dtventas = _dtventas.DefaultView.ToTable();
                }
            }
            // divisa_importe is totalled only when one currency is selected.
            if (base._DivisaConfig._DivisaTodas)
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision" };
            }
            else
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision", "divisa_importe" };
            }

            _cTotalizador = string.Empty;
            // Year totals need per-year grouping, more than one year and rows to group.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && _dtventas.Rows.Count > 0)
            {
                //Totalización por ejercicio
                List<string> _llorden = new List<string>() { "EJERCICIO", "vendedor" };
                List<string> _llordencolumns = new List<string>() { "EJERCICIO", "nombre_vendedor" };
                // Two levels, year then seller, with the seller name as title of the second level.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo", true);
                _cTotalizador = "titulo1";
                // The second-level title columns are renamed to titulo and codtitulo, the names
                // that the report columns and entity definitions use.
                _dtventas.Columns["titulo2"].ColumnName = "titulo";
                _dtventas.Columns["codtitulo2"].ColumnName = "codtitulo";
            }
            else
            {
                // Single-level grouping on seller with the seller name as title; the three flags
                // are passed to __Agrupar as they are.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, "vendedor", "nombre_vendedor", _llColumnas, true, true, true);
                _cTotalizador = "EJERCICIO";
            }

            _dtventas.Columns.Add("multiejercicio", typeof(string));

            foreach (DataRow r in _dtventas.Rows)
            {
                // multiejercicio takes the year label, or the first-level title when totalled by
                // year.
                r["multiejercicio"] = r[_cTotalizador];
            }
            return _dtventas;
        }

        /// <summary>
        /// Seller, client and document view: sales lines grouped per seller, client, document,
        /// date, invoice and agrupation code, sorted with client under seller, deposits added as
        /// separate rows.
        /// </summary>
        private DataTable _AgruparVendedorClienteVentas(DataTable tdtVentasVendedor, DataTable tdtDepositosVendedor)
        {
            // Includes codagrup in the key, so lines of one document with different codagrup
            // values stay apart; price is summed amount over summed units, or 0.
            DataTable _dtventas = (from item in tdtVentasVendedor.AsEnumerable()
                                   group item by new
                                   {
                                       EJERCICIO = item.Field<string>("EJERCICIO"),
                                       vendedor = llVenCap ? item.Field<string>("vendedor_linea") : item.Field<string>("vendedor"),
                                       nombre_vendedor = llVenCap ? item.Field<string>("nombre_vendedor_linea") : item.Field<string>("nombre_vendedor"),
                                       cliente = item.Field<string>("cliente"),
                                       nombre_cliente = item.Field<string>("nombre_cliente"),
                                       serie = item.Field<string>("serie"),
                                       documento = item.Field<string>("documento"),
                                       fecha = item.Field<DateTime>("fecha"),
                                       factura = item.Field<string>("factura"),
                                       codagrup = item.Field<string>("codagrup"),
                                       divisa = item.Field<string>("divisa")
                                   } into g
                                   select new
                                   {
                                       EJERCICIO = g.Key.EJERCICIO,
                                       vendedor = g.Key.vendedor,
                                       nombre_vendedor = g.Key.nombre_vendedor,
                                       cliente = g.Key.cliente,
                                       nombre_cliente = g.Key.nombre_cliente,
                                       serie = g.Key.serie,
                                       documento = g.Key.documento,
                                       fecha = g.Key.fecha,
                                       factura = g.Key.factura,
                                       codagrup = g.Key.codagrup,
                                       cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                       unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                       peso = g.Sum(x => x.Field<decimal>("peso")),
                                       precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       comision = g.Sum(z => z.Field<decimal>("imp_com")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                       divisa = g.Max(y => y.Field<string>("divisa"))
                                   }).__CopyToDataTable();
            // Empty sales returns the bare grouped table.
            if (_dtventas.Rows.Count == 0)
            {
                return _dtventas;
            }

            //Establecemos la ordenación de las líneas
            if (_lAgrupadoporejercicio)
            {
                // The client is always the last sort key, after year and seller or after seller
                // with the year at the end.
                _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC ";
            }
            else
            {
                _dtventas.DefaultView.Sort = "vendedor ASC, cliente ASC, EJERCICIO asc ";
            }
            _dtventas = _dtventas.DefaultView.ToTable();

            List<string> _llColumnas;
            List<string> _llorden;
            List<string> _llordencolumns;
            string _cTotalizador;
            if (_dtventas.Rows.Count > 0)
            {
                // Sales rows are marked "A".
                _dtventas.Columns.Add("tipodoc");
                for (int i = 0; i < _dtventas.Rows.Count; i++)
                {
                    _dtventas.Rows[i]["tipodoc"] = "A";
                }
            }
            if (tdtDepositosVendedor.Rows.Count > 0 && _Opcion_Logico("lIncluirdepositosde", false))
            {     //Procesar los datos de depósitos en el Dataset de ventas
                // Deposits are grouped per seller, client and document; unlike the sales, there is
                // no invoice or codagrup in the key.
                DataTable _dtdepex = (from item in tdtDepositosVendedor.AsEnumerable()
                                      where item.Field<bool>("traspasado") == false
                                      group item by new
                                      {
                                          EJERCICIO = item.Field<string>("EJERCICIO"),
                                          vendedor = item.Field<string>("vendedor"),
                                          nombre_vendedor = item.Field<string>("nombre_vendedor"),
                                          cliente = item.Field<string>("cliente"),
                                          nombre_cliente = item.Field<string>("nombre_cliente"),
                                          serie = item.Field<string>("serie"),
                                          documento = item.Field<string>("documento"),
                                          fecha = item.Field<DateTime>("fecha"),
                                          divisa = item.Field<string>("divisa")
                                      } into g
                                      select new
                                      {
                                          EJERCICIO = g.Key.EJERCICIO,
                                          vendedor = g.Key.vendedor,
                                          nombre_vendedor = g.Key.nombre_vendedor,
                                          cliente = g.Key.cliente,
                                          nombre_cliente = g.Key.nombre_cliente,
                                          serie = g.Key.serie,
                                          documento = g.Key.documento,
                                          fecha = g.Key.fecha,
                                          cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                          unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                          unidpendi = g.Sum(x => x.Field<decimal>("unidpendi")),
                                          peso = g.Sum(x => x.Field<decimal>("peso")),
                                          precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                          importe = g.Sum(y => y.Field<decimal>("importe")),
                                          divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                          divisa = g.Max(y => y.Field<string>("divisa"))
                                      }).__CopyToDataTable();
                if (_dtdepex.Rows.Count == 0)
                {
                    return _dtdepex;
                }

                //Establecemos la ordenación de las líneas
                if (_lAgrupadoporejercicio)
                {
                    _dtdepex.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC ";
                }
                else
                {
                    _dtdepex.DefaultView.Sort = "vendedor ASC, cliente ASC, EJERCICIO asc ";
                }
                // The deposit table is replaced by its sorted copy.
                _dtdepex = _dtdepex.DefaultView.ToTable();

                //Juntar datos Depositos con ventas
                if (_dtventas.Rows.Count > 0)
                {
                    // Each deposit group is added as a new row marked "D"; no sales row is
                    // updated.
                    for (int i = 0; i < _dtdepex.Rows.Count; i++)
                    {
                        DataRow nuevafila = _dtventas.NewRow();
                        nuevafila["EJERCICIO"] = _dtdepex.Rows[i]["EJERCICIO"];
                        nuevafila["vendedor"] = _dtdepex.Rows[i]["vendedor"];
                        nuevafila["nombre_vendedor"] = _dtdepex.Rows[i]["nombre_vendedor"];
                        nuevafila["cliente"] = _dtdepex.Rows[i]["cliente"];
                        nuevafila["nombre_cliente"] = _dtdepex.Rows[i]["nombre_cliente"];
                        nuevafila["serie"] = _dtdepex.Rows[i]["serie"];
                        nuevafila["documento"] = _dtdepex.Rows[i]["documento"];
                        nuevafila["fecha"] = _dtdepex.Rows[i]["fecha"];
                        // Invoice left empty on deposit rows.
                        nuevafila["factura"] = string.Empty;
                        nuevafila["cajas"] = _dtdepex.Rows[i]["cajas"];
                        nuevafila["uniagrup"] = 0;
                        // Units rule: full units when pending equals units, otherwise units minus
                        // pending.
                        if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                        {
                            nuevafila["unidades"] = _dtdepex.Rows[i]["unidades"];
                        }
                        else
                        {
                            nuevafila["unidades"] = Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]);
                        }
                        nuevafila["peso"] = _dtdepex.Rows[i]["peso"];
                        nuevafila["precio"] = _dtdepex.Rows[i]["precio"];
                        nuevafila["importe"] = _dtdepex.Rows[i]["importe"];
                        nuevafila["divisa_importe"] = _dtdepex.Rows[i]["divisa_importe"];
                        nuevafila["divisa"] = _dtdepex.Rows[i]["divisa"];
                        nuevafila["comision"] = 0;
                        nuevafila["tipodoc"] = "D";
                        // The sort that follows decides where the row finally goes.
                        _dtventas.Rows.InsertAt(nuevafila, _dtdepex.Rows.Count + 1);
                    }

                    // Same sort keys as the sales table, so deposit rows fall into their seller
                    // and client groups.
                    if (_lAgrupadoporejercicio)
                    {
                        _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC ";
                    }
                    else
                    {
                        _dtventas.DefaultView.Sort = "vendedor ASC, cliente ASC, EJERCICIO asc ";
                    }
                    _dtventas = _dtventas.DefaultView.ToTable();
                }
            }
            // divisa_importe is totalled only with a single currency.
            if (base._DivisaConfig._DivisaTodas)
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision" };
            }
            else
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision", "divisa_importe" };
            }

            _cTotalizador = string.Empty;
            // Year totals only with per-year grouping, more than one year and some rows.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && _dtventas.Rows.Count > 0)
            {
                //Totalización por ejercicio
                _llorden = new List<string>() { "EJERCICIO", "vendedor", "cliente" };
                _llordencolumns = new List<string>() { "EJERCICIO", "nombre_vendedor", "nombre_cliente" };
                // Three levels: year, seller and client, each with its title column.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo", true);
                _cTotalizador = "titulo1";
                // The second level is exposed as titulo and codtitulo; the third level stays in
                // titulo3 and codtitulo3 and is copied over in the loop below.
                _dtventas.Columns["titulo2"].ColumnName = "titulo";
                _dtventas.Columns["codtitulo2"].ColumnName = "codtitulo";
            }
            else
            {
                // Without year totals, two levels: seller then client.
                _llorden = new List<string>() { "vendedor", "cliente" };
                _llordencolumns = new List<string>() { "nombre_vendedor", "nombre_cliente" };
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo");
                _cTotalizador = "EJERCICIO";
            }

            _dtventas.Columns.Add("multiejercicio", typeof(string));
            foreach (DataRow r in _dtventas.Rows)
            {
                r["multiejercicio"] = r[_cTotalizador];
                // In per-year mode a row with a non-blank client title takes it as its titulo and
                // codtitulo, so client header rows show the client instead of the seller.
                if (_cTotalizador == "titulo1" && !string.IsNullOrWhiteSpace(Convert.ToString(r["titulo3"])))
                {
                    r["titulo"] = r["titulo3"];
                    r["codtitulo"] = r["codtitulo3"];
                }
            }
            return _dtventas;
        }

        /// <summary>
        /// Seller, client and sales line view, selected when both breakdowns are on: rows are
        /// grouped almost to line level, deposits are added as their own rows, and group titles are
        /// copied into nombre_cliente.
        /// </summary>
        private DataTable _DesglosarClienteVentas(DataTable tdtVentasVendedor, DataTable tdtDepositosVendedor)
        {
            // The key also holds article, size, colour, comision, cajas and peso, so two lines
            // differing in any of these stay apart. The output comision still sums imp_com, not
            // the key's comision field. Example: two lines of one article with 3 and 2 units for
            // 30 and 24 and the same boxes and weight merge into 5 units at 54 / 5 = 10.8.
            DataTable _dtventas = (from item in tdtVentasVendedor.AsEnumerable()
                                   group item by new
                                   {
                                       EJERCICIO = item.Field<string>("EJERCICIO"),
                                       vendedor = llVenCap ? item.Field<string>("vendedor_linea") : item.Field<string>("vendedor"),
                                       nombre_vendedor = llVenCap ? item.Field<string>("nombre_vendedor_linea") : item.Field<string>("nombre_vendedor"),
                                       cliente = item.Field<string>("cliente"),
                                       nombre_cliente = item.Field<string>("nombre_cliente"),
                                       serie = item.Field<string>("serie"),
                                       documento = item.Field<string>("documento"),
                                       fecha = item.Field<DateTime>("fecha"),
                                       factura = item.Field<string>("factura"),
                                       codagrup = item.Field<string>("codagrup"),
                                       divisa = item.Field<string>("divisa"),
                                       articulo = item.Field<string>("articulo"),
                                       nombre_articulo = item.Field<string>("nombre_articulo"),
                                       comision = item.Field<decimal>("comision"),
                                       talla = item.Field<string>("talla"),
                                       color = item.Field<string>("color"),
                                       cajas = item.Field<decimal>("cajas"),
                                       peso = item.Field<decimal>("peso")
                                   } into g
                                   select new
                                   {
                                       EJERCICIO = g.Key.EJERCICIO,
                                       vendedor = g.Key.vendedor,
                                       nombre_vendedor = g.Key.nombre_vendedor,
                                       cliente = g.Key.cliente,
                                       nombre_cliente = g.Key.nombre_cliente,
                                       serie = g.Key.serie,
                                       documento = g.Key.documento,
                                       fecha = g.Key.fecha,
                                       factura = g.Key.factura,
                                       codagrup = g.Key.codagrup,
                                       articulo = g.Key.articulo,
                                       nombre_articulo = g.Key.nombre_articulo,
                                       talla = g.Max(y => y.Field<string>("talla")),
                                       color = g.Max(y => y.Field<string>("color")),
                                       cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                       unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                       peso = g.Sum(x => x.Field<decimal>("peso")),
                                       precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       comision = g.Sum(z => z.Field<decimal>("imp_com")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                       divisa = g.Max(y => y.Field<string>("divisa"))
                                   }).__CopyToDataTable();
            // Empty sales return before the extra columns are added.
            if (_dtventas.Rows.Count == 0)
            {
                return _dtventas;
            }

            //Establecemos la ordenación de las líneas
            if (_lAgrupadoporejercicio)
            {
                // Series and document follow seller and client in the sort, so a document's lines
                // stay together inside its client.
                _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC, serie ASC, documento ASC ";
            }
            else
            {
                _dtventas.DefaultView.Sort = "vendedor ASC, cliente ASC, serie ASC, documento ASC, EJERCICIO asc ";
            }
            _dtventas = _dtventas.DefaultView.ToTable();

            List<string> _llColumnas;
            List<string> _llorden;
            List<string> _llordencolumns;
            string _cTotalizador;

            if (_dtventas.Rows.Count > 0)
            {
                // Sales rows are marked "A".
                _dtventas.Columns.Add("tipodoc");
                for (int i = 0; i < _dtventas.Rows.Count; i++)
                {
                    _dtventas.Rows[i]["tipodoc"] = "A";
                }
            }

            // Deposits are added only when rows exist and the option is on.
            if (tdtDepositosVendedor.Rows.Count > 0 && _Opcion_Logico("lIncluirdepositosde", false))
            {     //Procesar los datos de depósitos en el Dataset de ventas
                // The deposit key mirrors the sales key without invoice, codagrup and comision;
                // pending units are summed for the units rule.
                DataTable _dtdepex = (from item in tdtDepositosVendedor.AsEnumerable()
                                      where item.Field<bool>("traspasado") == false
                                      group item by new
                                      {
                                          EJERCICIO = item.Field<string>("EJERCICIO"),
                                          vendedor = item.Field<string>("vendedor"),
                                          nombre_vendedor = item.Field<string>("nombre_vendedor"),
                                          cliente = item.Field<string>("cliente"),
                                          nombre_cliente = item.Field<string>("nombre_cliente"),
                                          serie = item.Field<string>("serie"),
                                          documento = item.Field<string>("documento"),
                                          fecha = item.Field<DateTime>("fecha"),
                                          divisa = item.Field<string>("divisa"),
                                          articulo = item.Field<string>("articulo"),
                                          nombre_articulo = item.Field<string>("nombre_articulo"),
                                          talla = item.Field<string>("talla"),
                                          color = item.Field<string>("color"),
                                          cajas = item.Field<decimal>("cajas"),
                                          peso = item.Field<decimal>("peso")
                                      } into g
                                      select new
                                      {
                                          EJERCICIO = g.Key.EJERCICIO,
                                          vendedor = g.Key.vendedor,
                                          nombre_vendedor = g.Key.nombre_vendedor,
                                          cliente = g.Key.cliente,
                                          nombre_cliente = g.Key.nombre_cliente,
                                          serie = g.Key.serie,
                                          documento = g.Key.documento,
                                          fecha = g.Key.fecha,
                                          articulo = g.Key.articulo,
                                          nombre_articulo = g.Key.nombre_articulo,
                                          talla = g.Max(y => y.Field<string>("talla")),
                                          color = g.Max(y => y.Field<string>("color")),
                                          cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                          unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                          unidpendi = g.Sum(x => x.Field<decimal>("unidpendi")),
                                          peso = g.Sum(x => x.Field<decimal>("peso")),
                                          precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                          importe = g.Sum(y => y.Field<decimal>("importe")),
                                          divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                          divisa = g.Max(y => y.Field<string>("divisa"))
                                      }).__CopyToDataTable();
                if (_dtdepex.Rows.Count == 0)
                {
                    // No untransferred deposits: the sales rows are kept as they are.
                }
                //Establecemos la ordenación de las líneas
                else if (_lAgrupadoporejercicio)
                {
                    _dtdepex.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC, serie ASC, documento ASC ";
                }
                else
                {
                    _dtdepex.DefaultView.Sort = "vendedor ASC, cliente ASC, serie ASC, documento ASC, EJERCICIO asc ";
                }
                // The sorted copy replaces the deposit table.
                _dtdepex = _dtdepex.DefaultView.ToTable();

                //Juntar datos Depositos con ventas
                if (_dtventas.Rows.Count > 0)
                {
                    // Every deposit group is added as a new "D" row; none is merged into a sales
                    // row.
                    for (int i = 0; i < _dtdepex.Rows.Count; i++)
                    {
                        DataRow nuevafila = _dtventas.NewRow();
                        nuevafila["EJERCICIO"] = _dtdepex.Rows[i]["EJERCICIO"];
                        nuevafila["vendedor"] = _dtdepex.Rows[i]["vendedor"];
                        nuevafila["nombre_vendedor"] = _dtdepex.Rows[i]["nombre_vendedor"];
                        nuevafila["cliente"] = _dtdepex.Rows[i]["cliente"];
                        nuevafila["nombre_cliente"] = _dtdepex.Rows[i]["nombre_cliente"];
                        nuevafila["serie"] = _dtdepex.Rows[i]["serie"];
                        nuevafila["documento"] = _dtdepex.Rows[i]["documento"];
                        nuevafila["fecha"] = _dtdepex.Rows[i]["fecha"];
                        // Deposits carry no invoice.
                        nuevafila["factura"] = string.Empty;
                        nuevafila["articulo"] = _dtdepex.Rows[i]["articulo"];
                        nuevafila["talla"] = _dtdepex.Rows[i]["talla"];
                        nuevafila["color"] = _dtdepex.Rows[i]["color"];
                        nuevafila["cajas"] = _dtdepex.Rows[i]["cajas"];
                        // Units rule: full units when pending equals units, otherwise the
                        // difference, for example 10 minus 4 gives 6.
                        if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                        {
                            nuevafila["unidades"] = _dtdepex.Rows[i]["unidades"];
                        }
                        else
                        {
                            nuevafila["unidades"] = Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]);
                        }
                        nuevafila["peso"] = _dtdepex.Rows[i]["peso"];
                        nuevafila["precio"] = _dtdepex.Rows[i]["precio"];
                        nuevafila["importe"] = _dtdepex.Rows[i]["importe"];
                        nuevafila["divisa_importe"] = _dtdepex.Rows[i]["divisa_importe"];
                        nuevafila["divisa"] = _dtdepex.Rows[i]["divisa"];
                        // No commission on deposit rows.
                        nuevafila["comision"] = 0;
                        nuevafila["tipodoc"] = "D";
                        _dtventas.Rows.InsertAt(nuevafila, _dtdepex.Rows.Count + 1);
                    }

                    // The same sort as the sales table puts deposit lines next to the sales lines
                    // of the same seller, client and document.
                    if (_lAgrupadoporejercicio)
                    {
                        _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC, serie ASC, documento ASC ";
                    }
                    else
                    {
                        _dtventas.DefaultView.Sort = "vendedor ASC, cliente ASC, serie ASC, documento ASC, EJERCICIO asc ";
                    }
                    _dtventas = _dtventas.DefaultView.ToTable();
                }
            }
            // divisa_importe is totalled only for a single currency.
            if (base._DivisaConfig._DivisaTodas)
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision" };
            }
            else
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision", "divisa_importe" };
            }

            _cTotalizador = string.Empty;
            // Year totals need per-year grouping, more than one year and rows.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && _dtventas.Rows.Count > 0)
            {
                //Totalización por ejercicio
                _llorden = new List<string>() { "EJERCICIO", "vendedor", "cliente" };
                _llordencolumns = new List<string>() { "EJERCICIO", "nombre_vendedor", "nombre_cliente" };
                // Year, seller and client levels with titles.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo", true);
                _cTotalizador = "titulo1";
                // Second level renamed to titulo and codtitulo for the report; the client title
                // stays in titulo3.
                _dtventas.Columns["titulo2"].ColumnName = "titulo";
                _dtventas.Columns["codtitulo2"].ColumnName = "codtitulo";
            }
            else
            {
                // Two levels, seller then client.
                _llorden = new List<string>() { "vendedor", "cliente" };
                _llordencolumns = new List<string>() { "nombre_vendedor", "nombre_cliente" };
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo");
                _cTotalizador = "EJERCICIO";
            }

            _dtventas.Columns.Add("multiejercicio", typeof(string));

            foreach (DataRow r in _dtventas.Rows)
            {
                // multiejercicio gets the year or the first-level title.
                r["multiejercicio"] = r[_cTotalizador];
                // In per-year mode a non-blank client title replaces the seller title on that row.
                if (_cTotalizador == "titulo1" && !string.IsNullOrWhiteSpace(Convert.ToString(r["titulo3"])))
                {
                    r["titulo"] = r["titulo3"];
                    r["codtitulo"] = r["codtitulo3"];
                }
                // Any row with a title shows it in nombre_cliente, the column this layout lists
                // second, so seller and client header rows carry their names there.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(r["titulo"])))
                {
                    r["nombre_cliente"] = r["titulo"];
                }
            }
            return _dtventas;
        }

        /// <summary>
        /// Seller and sales line view without client headers: lines are grouped near line level,
        /// deposits are added as their own rows, and the totals use seller groups only.
        /// </summary>
        private DataTable _DesglosarVentas(DataTable tdtVentasVendedor, DataTable tdtDepositosVendedor)
        {
            // cajas, peso, talla and color are also key fields, so Max over them just returns the
            // key value, while units, amount, commission and divisa_importe are summed. Example:
            // two lines with 4 and 6 units for 40 and 66 give 10 units at 106 / 10 = 10.6.
            DataTable _dtventas = (from item in tdtVentasVendedor.AsEnumerable()
                                   group item by new
                                   {
                                       EJERCICIO = item.Field<string>("EJERCICIO"),
                                       vendedor = llVenCap ? item.Field<string>("vendedor_linea") : item.Field<string>("vendedor"),
                                       nombre_vendedor = llVenCap ? item.Field<string>("nombre_vendedor_linea") : item.Field<string>("nombre_vendedor"),
                                       cliente = item.Field<string>("cliente"),
                                       nombre_cliente = item.Field<string>("nombre_cliente"),
                                       serie = item.Field<string>("serie"),
                                       documento = item.Field<string>("documento"),
                                       fecha = item.Field<DateTime>("fecha"),
                                       factura = item.Field<string>("factura"),
                                       articulo = item.Field<string>("articulo"),
                                       nombre_articulo = item.Field<string>("nombre_articulo"),
                                       codagrup = item.Field<string>("codagrup"),
                                       comision = item.Field<decimal>("comision"),
                                       divisa = item.Field<string>("divisa"),
                                       talla = item.Field<string>("talla"),
                                       color = item.Field<string>("color"),
                                       cajas = item.Field<decimal>("cajas"),
                                       peso = item.Field<decimal>("peso")
                                   } into g
                                   select new
                                   {
                                       EJERCICIO = g.Key.EJERCICIO,
                                       vendedor = g.Key.vendedor,
                                       nombre_vendedor = g.Key.nombre_vendedor,
                                       cliente = g.Key.cliente,
                                       nombre_cliente = g.Key.nombre_cliente,
                                       serie = g.Key.serie,
                                       documento = g.Key.documento,
                                       fecha = g.Key.fecha,
                                       factura = g.Key.factura,
                                       articulo = g.Key.articulo,
                                       nombre_articulo = g.Key.nombre_articulo,
                                       talla = g.Max(y => y.Field<string>("talla")),
                                       color = g.Max(y => y.Field<string>("color")),
                                       codagrup = g.Key.codagrup,
                                       cajas = g.Max(y => y.Field<decimal>("cajas")),
                                       unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                       peso = g.Max(y => y.Field<decimal>("peso")),
                                       precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       comision = g.Sum(z => z.Field<decimal>("imp_com")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                       divisa = g.Max(y => y.Field<string>("divisa"))
                                   }).__CopyToDataTable();
            // Empty sales return early without tipodoc or multiejercicio.
            if (_dtventas.Rows.Count == 0)
            {
                return _dtventas;
            }

            if (_lAgrupadoporejercicio)
            {
                // Client, series and document follow seller in the sort, even though the grouping
                // below uses the seller alone.
                _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC, serie ASC, documento ASC ";
            }
            else
            {
                _dtventas.DefaultView.Sort = "vendedor ASC, cliente ASC, serie ASC, documento ASC, EJERCICIO asc ";
            }
            _dtventas = _dtventas.DefaultView.ToTable();

            List<string> _llColumnas;
            string _cTotalizador;

            if (_dtventas.Rows.Count > 0)
            {
                // Sales rows are marked "A".
                _dtventas.Columns.Add("tipodoc");
                for (int i = 0; i < _dtventas.Rows.Count; i++)
                {
                    _dtventas.Rows[i]["tipodoc"] = "A";
                }
            }

            // Deposits only when present and the option is on.
            if (tdtDepositosVendedor.Rows.Count > 0 && _Opcion_Logico("lIncluirdepositosde", false))
            {     //Procesar los datos de depósitos en el Dataset de ventas
                // The key holds cajas and peso, and within a group unidades and unidpendi take the
                // largest value, while precio divides summed amount by summed units. Example: rows
                // of 4 and 6 units for 40 and 60 give unidades 6 and precio 100 / 10 = 10.
                DataTable _dtdepex = (from item in tdtDepositosVendedor.AsEnumerable()
                                      where item.Field<bool>("traspasado") == false
                                      group item by new
                                      {
                                          EJERCICIO = item.Field<string>("EJERCICIO"),
                                          vendedor = item.Field<string>("vendedor"),
                                          nombre_vendedor = item.Field<string>("nombre_vendedor"),
                                          cliente = item.Field<string>("cliente"),
                                          nombre_cliente = item.Field<string>("nombre_cliente"),
                                          serie = item.Field<string>("serie"),
                                          documento = item.Field<string>("documento"),
                                          fecha = item.Field<DateTime>("fecha"),
                                          articulo = item.Field<string>("articulo"),
                                          nombre_articulo = item.Field<string>("nombre_articulo"),
                                          divisa = item.Field<string>("divisa"),
                                          talla = item.Field<string>("talla"),
                                          color = item.Field<string>("color"),
                                          cajas = item.Field<decimal>("cajas"),
                                          peso = item.Field<decimal>("peso")
                                      } into g
                                      select new
                                      {
                                          EJERCICIO = g.Key.EJERCICIO,
                                          vendedor = g.Key.vendedor,
                                          nombre_vendedor = g.Key.nombre_vendedor,
                                          cliente = g.Key.cliente,
                                          nombre_cliente = g.Key.nombre_cliente,
                                          serie = g.Key.serie,
                                          documento = g.Key.documento,
                                          fecha = g.Key.fecha,
                                          articulo = g.Key.articulo,
                                          nombre_articulo = g.Key.nombre_articulo,
                                          talla = g.Max(y => y.Field<string>("talla")),
                                          color = g.Max(y => y.Field<string>("color")),
                                          cajas = g.Max(y => y.Field<decimal>("cajas")),
                                          unidades = g.Max(y => y.Field<decimal>("unidades")),
                                          unidpendi = g.Max(y => y.Field<decimal>("unidpendi")),
                                          peso = g.Max(y => y.Field<decimal>("peso")),
                                          precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                          importe = g.Sum(y => y.Field<decimal>("importe")),
                                          divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                          divisa = g.Max(y => y.Field<string>("divisa"))
                                      }).__CopyToDataTable();
                if (_dtdepex.Rows.Count == 0)
                {
                    // No untransferred deposits: the sales rows are kept as they are.
                }
                else if (_lAgrupadoporejercicio)
                {
                    _dtdepex.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC, serie ASC, documento ASC ";
                }
                else
                {
                    _dtdepex.DefaultView.Sort = "vendedor ASC, cliente ASC, serie ASC, documento ASC, EJERCICIO asc  ";
                }
                // The sorted copy replaces the deposit table.
                _dtdepex = _dtdepex.DefaultView.ToTable();

                //Juntar datos Depositos con ventas
                if (_dtventas.Rows.Count > 0)
                {
                    // Each deposit group becomes a new "D" row, including its article name.
                    for (int i = 0; i < _dtdepex.Rows.Count; i++)
                    {
                        DataRow nuevafila = _dtventas.NewRow();
                        nuevafila["EJERCICIO"] = _dtdepex.Rows[i]["EJERCICIO"];
                        nuevafila["vendedor"] = _dtdepex.Rows[i]["vendedor"];
                        nuevafila["nombre_vendedor"] = _dtdepex.Rows[i]["nombre_vendedor"];
                        nuevafila["cliente"] = _dtdepex.Rows[i]["cliente"];
                        nuevafila["nombre_cliente"] = _dtdepex.Rows[i]["nombre_cliente"];
                        nuevafila["serie"] = _dtdepex.Rows[i]["serie"];
                        nuevafila["documento"] = _dtdepex.Rows[i]["documento"];
                        nuevafila["fecha"] = _dtdepex.Rows[i]["fecha"];
                        // Deposits carry no invoice.
                        nuevafila["factura"] = string.Empty;
                        nuevafila["articulo"] = _dtdepex.Rows[i]["articulo"];
                        nuevafila["nombre_articulo"] = _dtdepex.Rows[i]["nombre_articulo"];
                        nuevafila["talla"] = _dtdepex.Rows[i]["talla"];
                        nuevafila["color"] = _dtdepex.Rows[i]["color"];
                        nuevafila["cajas"] = _dtdepex.Rows[i]["cajas"];
                        // Units rule: units equal to pending add all units, otherwise units minus
                        // pending.
                        if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                        {
                            nuevafila["unidades"] = _dtdepex.Rows[i]["unidades"];
                        }
                        else
                        {
                            nuevafila["unidades"] = Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]);
                        }
                        nuevafila["peso"] = _dtdepex.Rows[i]["peso"];
                        nuevafila["precio"] = _dtdepex.Rows[i]["precio"];
                        nuevafila["importe"] = _dtdepex.Rows[i]["importe"];
                        nuevafila["divisa_importe"] = _dtdepex.Rows[i]["divisa_importe"];
                        nuevafila["divisa"] = _dtdepex.Rows[i]["divisa"];
                        // Deposit rows get commission 0.
                        nuevafila["comision"] = 0;
                        nuevafila["tipodoc"] = "D";
                        _dtventas.Rows.InsertAt(nuevafila, _dtdepex.Rows.Count + 1);
                    }

                    // Sort again so deposit rows join their seller and document group.
                    if (_lAgrupadoporejercicio)
                    {
                        _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC, serie ASC, documento ASC ";
                    }
                    else
                    {
                        _dtventas.DefaultView.Sort = "vendedor ASC, cliente ASC, serie ASC, documento ASC, EJERCICIO asc ";
                    }
                    _dtventas = _dtventas.DefaultView.ToTable();
                }
            }
            // divisa_importe is totalled only with a single currency.
            if (base._DivisaConfig._DivisaTodas)
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision" };
            }
            else
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision", "divisa_importe" };
            }

            _cTotalizador = string.Empty;
            // Year totals need per-year grouping, more than one year and rows.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && _dtventas.Rows.Count > 0)
            {
                //Totalización por ejercicio
                List<string> _llorden = new List<string>() { "EJERCICIO", "vendedor" };
                List<string> _llordencolumns = new List<string>() { "EJERCICIO", "nombre_vendedor" };
                // Year and seller levels; the seller title is then renamed to titulo for the
                // report.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo", true);
                _cTotalizador = "titulo1";
                _dtventas.Columns["titulo2"].ColumnName = "titulo";
                _dtventas.Columns["codtitulo2"].ColumnName = "codtitulo";
            }
            else
            {
                // Without year totals, grouped by seller only, with the seller name as title,
                // using the __Agrupar defaults for the flags.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, "vendedor", "nombre_vendedor", _llColumnas);
                _cTotalizador = "EJERCICIO";
            }

            _dtventas.Columns.Add("multiejercicio", typeof(string));
            foreach (DataRow r in _dtventas.Rows)
            {
                // Only multiejercicio is filled here; no title is copied into client or article
                // columns in this layout.
                r["multiejercicio"] = r[_cTotalizador];
            }

            return _dtventas;
        }

        /// <summary>
        /// Client breakdown per seller: lines are summed per client, article, size, colour and
        /// currency; deposits with the same key are merged into the sales row, and the rest are
        /// added as new rows.
        /// </summary>
        private DataTable _DesglosarCliente(DataTable tdtVentasVendedor, DataTable tdtDepositosVendedor)
        {
            // Documents are not in the key, so all sales of one article size and colour to one
            // client by one seller in one year and currency become a single row; price = summed
            // amount / summed units, or 0.
            DataTable _dtventas = (from item in tdtVentasVendedor.AsEnumerable()
                                   group item by new
                                   {
                                       EJERCICIO = item.Field<string>("EJERCICIO"),
                                       vendedor = llVenCap ? item.Field<string>("vendedor_linea") : item.Field<string>("vendedor"),
                                       nombre_vendedor = llVenCap ? item.Field<string>("nombre_vendedor_linea") : item.Field<string>("nombre_vendedor"),
                                       cliente = item.Field<string>("cliente"),
                                       nombre_cliente = item.Field<string>("nombre_cliente"),
                                       articulo = item.Field<string>("articulo"),
                                       nombre_articulo = item.Field<string>("nombre_articulo"),
                                       talla = item.Field<string>("talla"),
                                       color = item.Field<string>("color"),
                                       divisa = item.Field<string>("divisa")
                                   } into g
                                   select new
                                   {
                                       EJERCICIO = g.Key.EJERCICIO,
                                       vendedor = g.Key.vendedor,
                                       nombre_vendedor = g.Key.nombre_vendedor,
                                       cliente = g.Key.cliente,
                                       nombre_cliente = g.Key.nombre_cliente,
                                       articulo = g.Key.articulo,
                                       nombre_articulo = g.Key.nombre_articulo,
                                       talla = g.Key.talla,
                                       color = g.Key.color,
                                       cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                       unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                       peso = g.Sum(x => x.Field<decimal>("peso")),
                                       precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       comision = g.Sum(z => z.Field<decimal>("imp_com")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                       divisa = g.Max(y => y.Field<string>("divisa"))
                                   }).__CopyToDataTable();
            // Empty sales return the bare grouped table.
            if (_dtventas.Rows.Count == 0)
            {
                return _dtventas;
            }
            if (_lAgrupadoporejercicio)
            {
                // Client follows seller in the sort so that client groups form under each seller.
                _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC ";
            }
            else
            {
                _dtventas.DefaultView.Sort = "vendedor ASC, cliente ASC , EJERCICIO asc ";
            }
            _dtventas = _dtventas.DefaultView.ToTable();

            List<string> _llColumnas;
            List<string> _llorden;
            List<string> _llordencolumns;
            string _cTotalizador;
            if (_dtventas.Rows.Count > 0)
            {
                // Sales rows are marked "A".
                _dtventas.Columns.Add("tipodoc");
                for (int i = 0; i < _dtventas.Rows.Count; i++)
                {
                    _dtventas.Rows[i]["tipodoc"] = "A";
                }
            }

            // Deposits only when present and the option is on.
            if (tdtDepositosVendedor.Rows.Count > 0 && _Opcion_Logico("lIncluirdepositosde", false))
            {     //Procesar los datos de depósitos en el Dataset de ventas
                // Untransferred deposits use the same key as the sales, which lets the Select
                // below find the matching sales row.
                DataTable _dtdepex = (from item in tdtDepositosVendedor.AsEnumerable()
                                      where item.Field<bool>("traspasado") == false
                                      group item by new // cajas, unidades, unidpendi, peso, importe, divisa_importe
                                      {
                                          EJERCICIO = item.Field<string>("EJERCICIO"),
                                          vendedor = item.Field<string>("vendedor"),
                                          nombre_vendedor = item.Field<string>("nombre_vendedor"),
                                          cliente = item.Field<string>("cliente"),
                                          nombre_cliente = item.Field<string>("nombre_cliente"),
                                          articulo = item.Field<string>("articulo"),
                                          nombre_articulo = item.Field<string>("nombre_articulo"),
                                          talla = item.Field<string>("talla"),
                                          color = item.Field<string>("color"),
                                          divisa = item.Field<string>("divisa")
                                      } into g
                                      select new
                                      {
                                          EJERCICIO = g.Key.EJERCICIO,
                                          vendedor = g.Key.vendedor,
                                          nombre_vendedor = g.Key.nombre_vendedor,
                                          cliente = g.Key.cliente,
                                          nombre_cliente = g.Key.nombre_cliente,
                                          articulo = g.Key.articulo,
                                          nombre_articulo = g.Key.nombre_articulo,
                                          talla = g.Key.talla,
                                          color = g.Key.color,
                                          cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                          unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                          unidpendi = g.Sum(x => x.Field<decimal>("unidpendi")),
                                          peso = g.Sum(x => x.Field<decimal>("peso")),
                                          precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                          importe = g.Sum(y => y.Field<decimal>("importe")),
                                          divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                          divisa = g.Max(y => y.Field<string>("divisa"))
                                      }).__CopyToDataTable();
                if (_dtdepex.Rows.Count == 0)
                {
                    // No untransferred deposits: the sales rows are kept as they are.
                }
                else if (_lAgrupadoporejercicio)
                {
                    // Sorting only sets the order; the merge below does not depend on it.
                    _dtdepex.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC ";
                }
                else
                {
                    _dtdepex.DefaultView.Sort = "vendedor ASC, cliente ASC , EJERCICIO asc ";
                }
                _dtdepex = _dtdepex.DefaultView.ToTable();

                //Juntar datos Depositos con ventas
                if (_dtventas.Rows.Count > 0)
                {
                    // Each deposit group is either added onto matching sales rows or added as a
                    // new row.
                    for (int i = 0; i < _dtdepex.Rows.Count; i++)
                    {
                        // The match uses seller, year, client, article, size, colour and currency,
                        // but not the names; quotes are doubled to keep the filter valid when a
                        // value contains an apostrophe.
                        DataRow[] _drExist = _dtventas.Select("vendedor ='" + _dtdepex.Rows[i]["vendedor"].ToString().Replace("'", "''")
                            + "' And EJERCICIO = '" + _dtdepex.Rows[i]["EJERCICIO"].ToString().Replace("'", "''")
                            + "' And cliente = '" + _dtdepex.Rows[i]["cliente"].ToString().Replace("'", "''")
                            + "' And articulo = '" + _dtdepex.Rows[i]["articulo"].ToString().Replace("'", "''")
                            + "' And talla = '" + _dtdepex.Rows[i]["talla"].ToString().Replace("'", "''")
                            + "' And color = '" + _dtdepex.Rows[i]["color"].ToString().Replace("'", "''")
                            + "' And divisa = '" + _dtdepex.Rows[i]["divisa"].ToString().Replace("'", "''") + "'");

                        if (_drExist.Count() > 0)
                        {
                            foreach (DataRow r in _drExist)
                            {
                                // Boxes are added without any pending adjustment.
                                r["cajas"] = Convert.ToDecimal(r["cajas"]) + Convert.ToDecimal(_dtdepex.Rows[i]["cajas"]);
                                // Units rule: when pending equals units all units are added,
                                // otherwise units minus pending. For example 12 units with 12
                                // pending add 12, and 12 with 5 pending add 7.
                                if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                                {
                                    r["unidades"] = Convert.ToDecimal(r["unidades"]) + Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]);
                                }
                                else
                                {
                                    r["unidades"] = Convert.ToDecimal(r["unidades"]) + (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]));
                                }
                                r["peso"] = Convert.ToDecimal(r["peso"]) + Convert.ToDecimal(_dtdepex.Rows[i]["peso"]);
                                // Uses the already updated units and the amount before it is
                                // increased: 20 units for 200 plus a deposit adding 5 units for 40
                                // gives 240 / 25 = 9.6.
                                r["precio"] = Convert.ToDecimal(r["unidades"]) == 0 ? 0 : (Convert.ToDecimal(r["importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["importe"])) / Convert.ToDecimal(r["unidades"]);
                                r["importe"] = Convert.ToDecimal(r["importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["importe"]);
                                // The sales commission is kept; deposits add none.
                                r["comision"] = Convert.ToDecimal(r["comision"]);
                                r["divisa_importe"] = Convert.ToDecimal(r["divisa_importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["divisa_importe"]);
                            }
                        }
                        else
                        {
                            // A deposit with no sales counterpart gets its own "D" row with
                            // commission 0.
                            DataRow nuevafila = _dtventas.NewRow();
                            nuevafila["EJERCICIO"] = _dtdepex.Rows[i]["EJERCICIO"];
                            nuevafila["vendedor"] = _dtdepex.Rows[i]["vendedor"];
                            nuevafila["nombre_vendedor"] = _dtdepex.Rows[i]["nombre_vendedor"];
                            nuevafila["cliente"] = _dtdepex.Rows[i]["cliente"];
                            nuevafila["nombre_cliente"] = _dtdepex.Rows[i]["nombre_cliente"];
                            nuevafila["articulo"] = _dtdepex.Rows[i]["articulo"];
                            nuevafila["nombre_articulo"] = _dtdepex.Rows[i]["nombre_articulo"];
                            nuevafila["talla"] = _dtdepex.Rows[i]["talla"];
                            nuevafila["color"] = _dtdepex.Rows[i]["color"];
                            nuevafila["cajas"] = _dtdepex.Rows[i]["cajas"];
                            if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                            {
                                nuevafila["unidades"] = _dtdepex.Rows[i]["unidades"];
                            }
                            else
                            {
                                nuevafila["unidades"] = Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]);
                            }
                            nuevafila["peso"] = _dtdepex.Rows[i]["peso"];
                            nuevafila["precio"] = _dtdepex.Rows[i]["precio"];
                            nuevafila["importe"] = _dtdepex.Rows[i]["importe"];
                            nuevafila["divisa_importe"] = _dtdepex.Rows[i]["divisa_importe"];
                            nuevafila["divisa"] = _dtdepex.Rows[i]["divisa"];
                            nuevafila["comision"] = 0;
                            nuevafila["tipodoc"] = "D";
                            // The sort below places the row, whatever the insert position was.
                            _dtventas.Rows.InsertAt(nuevafila, _dtdepex.Rows.Count + 1);
                        }
                    }
                    // Sorting again brings merged and new rows into seller and client order.
                    if (_lAgrupadoporejercicio)
                    {
                        _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, cliente ASC ";
                    }
                    else
                    {
                        _dtventas.DefaultView.Sort = "vendedor ASC, cliente ASC, EJERCICIO asc ";
                    }
                    _dtventas = _dtventas.DefaultView.ToTable();
                }
            }
            // divisa_importe is totalled only with a single currency.
            if (base._DivisaConfig._DivisaTodas)
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision" };
            }
            else
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision", "divisa_importe" };
            }

            _cTotalizador = string.Empty;
            // Year totals need per-year grouping, more than one year and rows.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && _dtventas.Rows.Count > 0)
            {
                //Totalización por ejercicio
                _llorden = new List<string>() { "EJERCICIO", "vendedor", "cliente" };
                _llordencolumns = new List<string>() { "EJERCICIO", "nombre_vendedor", "nombre_cliente" };
                // Year, seller and client levels with titles.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo", true);
                _cTotalizador = "titulo1";
                // Second level renamed to titulo and codtitulo; the client level stays in titulo3
                // and is copied in the loop.
                _dtventas.Columns["titulo2"].ColumnName = "titulo";
                _dtventas.Columns["codtitulo2"].ColumnName = "codtitulo";
            }
            else
            {
                // Without year totals, seller then client levels.
                _llorden = new List<string>() { "vendedor", "cliente" };
                _llordencolumns = new List<string>() { "nombre_vendedor", "nombre_cliente" };
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo");
                _cTotalizador = "EJERCICIO";
            }
            
            _dtventas.Columns.Add("multiejercicio", typeof(string));
            foreach (DataRow r in _dtventas.Rows)
            {
                // multiejercicio receives the year label or the first-level title.
                r["multiejercicio"] = r[_cTotalizador];
                // In per-year mode a non-blank client title replaces the seller title.
                if (_cTotalizador == "titulo1" && !string.IsNullOrWhiteSpace(Convert.ToString(r["titulo3"])))
                {
                    r["titulo"] = r["titulo3"];
                    r["codtitulo"] = r["codtitulo3"];
                }
                // Any row with a title shows it in nombre_cliente, the second column of this
                // layout, so header rows read as seller or client names.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(r["titulo"])))
                {
                    r["nombre_cliente"] = r["titulo"];
                }
            }
            return _dtventas;
        }

        /// <summary>
        /// Default view, article per seller: lines are summed per article, size, colour and
        /// currency, and deposits with the same key are merged into the sales row or added as new
        /// rows.
        /// </summary>
        private DataTable _DesglosarArticulo(DataTable tdtVentasVendedor, DataTable tdtDepositosVendedor)
        {
            // Neither client nor document is in the key, so every sale of one article size and
            // colour by one seller in one year and currency is one row; price = summed amount /
            // summed units, or 0.
            DataTable _dtventas = (from item in tdtVentasVendedor.AsEnumerable()
                                   group item by new
                                   {
                                       EJERCICIO = item.Field<string>("EJERCICIO"),
                                       vendedor = llVenCap ? item.Field<string>("vendedor_linea") : item.Field<string>("vendedor"),
                                       nombre_vendedor = llVenCap ? item.Field<string>("nombre_vendedor_linea") : item.Field<string>("nombre_vendedor"),
                                       articulo = item.Field<string>("articulo"),
                                       nombre_articulo = item.Field<string>("nombre_articulo"),
                                       talla = item.Field<string>("talla"),
                                       color = item.Field<string>("color"),
                                       divisa = item.Field<string>("divisa")
                                   } into g
                                   select new
                                   {
                                       EJERCICIO = g.Key.EJERCICIO,
                                       vendedor = g.Key.vendedor,
                                       nombre_vendedor = g.Key.nombre_vendedor,
                                       articulo = g.Key.articulo,
                                       nombre_articulo = g.Key.nombre_articulo,
                                       talla = g.Key.talla,
                                       color = g.Key.color,
                                       cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                       unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                       peso = g.Sum(x => x.Field<decimal>("peso")),
                                       precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       comision = g.Sum(z => z.Field<decimal>("imp_com")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                       divisa = g.Max(y => y.Field<string>("divisa"))
                                   }).__CopyToDataTable();
            // Empty sales return before tipodoc and multiejercicio are added.
            if (_dtventas.Rows.Count == 0)
            {
                return _dtventas;
            }


            //Establecemos la ordenación de las líneas
            if (_lAgrupadoporejercicio)
            {
                // Article follows seller in the sort so articles list under each seller.
                _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, articulo ASC ";
            }
            else
            {
                _dtventas.DefaultView.Sort = "vendedor ASC, articulo ASC, EJERCICIO asc ";
            }
            _dtventas = _dtventas.DefaultView.ToTable();

            List<string> _llColumnas;
            string _cTotalizador;
            if (_dtventas.Rows.Count > 0)
            {
                // Sales rows are marked "A".
                _dtventas.Columns.Add("tipodoc");
                for (int i = 0; i < _dtventas.Rows.Count; i++)
                {
                    _dtventas.Rows[i]["tipodoc"] = "A";
                }
            }

            // Deposits only when present and the option is on.
            if (tdtDepositosVendedor.Rows.Count > 0 && _Opcion_Logico("lIncluirdepositosde", false))
            {     //Procesar los datos de depósitos en el Dataset de ventas
                // The deposit key matches the sales key, so the search below can find the same
                // article row.
                DataTable _dtdepex = (from item in tdtDepositosVendedor.AsEnumerable()
                                      where item.Field<bool>("traspasado") == false
                                      group item by new
                                      {
                                          EJERCICIO = item.Field<string>("EJERCICIO"),
                                          vendedor = item.Field<string>("vendedor"),
                                          nombre_vendedor = item.Field<string>("nombre_vendedor"),
                                          articulo = item.Field<string>("articulo"),
                                          nombre_articulo = item.Field<string>("nombre_articulo"),
                                          talla = item.Field<string>("talla"),
                                          color = item.Field<string>("color"),
                                          divisa = item.Field<string>("divisa")
                                      } into g
                                      select new
                                      {
                                          EJERCICIO = g.Key.EJERCICIO,
                                          vendedor = g.Key.vendedor,
                                          nombre_vendedor = g.Key.nombre_vendedor,
                                          articulo = g.Key.articulo,
                                          nombre_articulo = g.Key.nombre_articulo,
                                          talla = g.Key.talla,
                                          color = g.Key.color,
                                          cajas = g.Sum(x => x.Field<decimal>("cajas")),
                                          unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                          unidpendi = g.Sum(x => x.Field<decimal>("unidpendi")),
                                          peso = g.Sum(x => x.Field<decimal>("peso")),
                                          precio = g.Sum(z => z.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => x.Field<decimal>("importe")) / g.Sum(z => z.Field<decimal>("unidades")),
                                          importe = g.Sum(y => y.Field<decimal>("importe")),
                                          divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                          divisa = g.Max(y => y.Field<string>("divisa"))
                                      }).__CopyToDataTable();
                if (_dtdepex.Rows.Count == 0)
                {
                    // No untransferred deposits: the sales rows are kept as they are.
                }
                //Establecemos la ordenación de las líneas
                else if (_lAgrupadoporejercicio)
                {
                    _dtdepex.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, articulo ASC ";
                }
                else
                {
                    _dtdepex.DefaultView.Sort = "vendedor ASC, articulo ASC, EJERCICIO asc ";
                }
                // The sorted copy replaces the deposit table.
                _dtdepex = _dtdepex.DefaultView.ToTable();

                //Juntar datos Depositos con ventas
                if (_dtventas.Rows.Count > 0)
                {
                    // Each deposit group is either added onto sales rows with the same key or
                    // added as a new row.
                    for (int i = 0; i < _dtdepex.Rows.Count; i++)
                    {
                        // The match uses article, year, seller, size, colour and currency, with
                        // single quotes doubled in each value; names are not compared.
                        DataRow[] _drExist = _dtventas.Select("articulo ='" + _dtdepex.Rows[i]["articulo"].ToString().Replace("'", "''")
                            + "' And EJERCICIO = '" + _dtdepex.Rows[i]["EJERCICIO"].ToString().Replace("'", "''")
                            + "' And vendedor = '" + _dtdepex.Rows[i]["vendedor"].ToString().Replace("'", "''")
                            + "' And talla = '" + _dtdepex.Rows[i]["talla"].ToString().Replace("'", "''")
                            + "' And color = '" + _dtdepex.Rows[i]["color"].ToString().Replace("'", "''")
                            + "' And divisa = '" + _dtdepex.Rows[i]["divisa"].ToString().Replace("'", "''") + "'");
                        if (_drExist.Count() > 0)
                        {
                            foreach (DataRow r in _drExist)
                            {
                                // Boxes are added as they are.
                                r["cajas"] = Convert.ToDecimal(r["cajas"]) + Convert.ToDecimal(_dtdepex.Rows[i]["cajas"]);
                                // Units rule: pending equal to units adds all units, otherwise
                                // units minus pending, for example 9 minus 4 adds 5.
                                if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                                {
                                    r["unidades"] = Convert.ToDecimal(r["unidades"]) + Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]);
                                }
                                else
                                {
                                    r["unidades"] = Convert.ToDecimal(r["unidades"]) + (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]));
                                }
                                r["peso"] = Convert.ToDecimal(r["peso"]) + Convert.ToDecimal(_dtdepex.Rows[i]["peso"]);
                                // Runs after units are updated and before amount: 30 units for 300
                                // plus a deposit adding 10 units for 80 gives 380 / 40 = 9.5; zero
                                // units give 0.
                                r["precio"] = Convert.ToDecimal(r["unidades"]) == 0 ? 0 : (Convert.ToDecimal(r["importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["importe"])) / Convert.ToDecimal(r["unidades"]);
                                r["importe"] = Convert.ToDecimal(r["importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["importe"]);
                                // Sales commission is kept; deposits add none.
                                r["comision"] = Convert.ToDecimal(r["comision"]);
                                r["divisa_importe"] = Convert.ToDecimal(r["divisa_importe"]) + Convert.ToDecimal(_dtdepex.Rows[i]["divisa_importe"]);
                            }
                        }
                        else
                        {
                            // An unmatched deposit becomes its own "D" row with commission 0 and
                            // the deposit's grouped price.
                            DataRow nuevafila = _dtventas.NewRow();
                            nuevafila["EJERCICIO"] = _dtdepex.Rows[i]["EJERCICIO"];
                            nuevafila["vendedor"] = _dtdepex.Rows[i]["vendedor"];
                            nuevafila["nombre_vendedor"] = _dtdepex.Rows[i]["nombre_vendedor"];
                            nuevafila["articulo"] = _dtdepex.Rows[i]["articulo"];
                            nuevafila["nombre_articulo"] = _dtdepex.Rows[i]["nombre_articulo"];
                            nuevafila["talla"] = _dtdepex.Rows[i]["talla"];
                            nuevafila["color"] = _dtdepex.Rows[i]["color"];
                            nuevafila["cajas"] = _dtdepex.Rows[i]["cajas"];
                            if (Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) == Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]))
                            {
                                nuevafila["unidades"] = _dtdepex.Rows[i]["unidades"];
                            }
                            else
                            {
                                nuevafila["unidades"] = Convert.ToDecimal(_dtdepex.Rows[i]["unidades"]) - Convert.ToDecimal(_dtdepex.Rows[i]["unidpendi"]);
                            }
                            nuevafila["peso"] = _dtdepex.Rows[i]["peso"];
                            nuevafila["precio"] = _dtdepex.Rows[i]["precio"];
                            nuevafila["importe"] = _dtdepex.Rows[i]["importe"];
                            nuevafila["divisa_importe"] = _dtdepex.Rows[i]["divisa_importe"];
                            nuevafila["divisa"] = _dtdepex.Rows[i]["divisa"];
                            nuevafila["comision"] = 0;
                            nuevafila["tipodoc"] = "D";
                            // The sort below sets the final position of the row.
                            _dtventas.Rows.InsertAt(nuevafila, _dtdepex.Rows.Count + 1);
                        }
                    }

                    // Sorting again brings deposit rows into seller and article order.
                    if (_lAgrupadoporejercicio)
                    {
                        _dtventas.DefaultView.Sort = "EJERCICIO asc, vendedor ASC, articulo ASC ";
                    }
                    else
                    {
                        _dtventas.DefaultView.Sort = "vendedor ASC, articulo ASC, EJERCICIO asc ";
                    }
                    _dtventas = _dtventas.DefaultView.ToTable();
                }
            }

            // divisa_importe is totalled only with a single currency.
            if (base._DivisaConfig._DivisaTodas)
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision" };
            }
            else
            {
                _llColumnas = new List<string>() { "cajas", "unidades", "peso", "importe", "comision", "divisa_importe" };
            }

            _cTotalizador = string.Empty;
            // Year totals need per-year grouping, more than one year and rows.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && _dtventas.Rows.Count > 0)
            {
                //Totalización por ejercicio
                List<string> _llorden = new List<string>() { "EJERCICIO", "vendedor" };
                List<string> _llordencolumns = new List<string>() { "EJERCICIO", "nombre_vendedor" };
                // Year and seller levels, titles from year and seller name.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, _llorden, _llordencolumns, _llColumnas, true, "titulo", true);
                _cTotalizador = "titulo1";
                // The seller level is renamed to titulo and codtitulo so the report and the
                // codtitulo entity link find it.
                _dtventas.Columns["titulo2"].ColumnName = "titulo";
                _dtventas.Columns["codtitulo2"].ColumnName = "codtitulo";
            }
            else
            {
                // Without year totals, grouped by seller only, with the seller name as title.
                _dtventas = ExtensionesListados.__Agrupar(_dtventas, "vendedor", "nombre_vendedor", _llColumnas);
                _cTotalizador = "EJERCICIO";
            }

            _dtventas.Columns.Add("multiejercicio", typeof(string));
            foreach (DataRow r in _dtventas.Rows)
            {
                // multiejercicio gets the year label or the first-level title.
                r["multiejercicio"] = r[_cTotalizador];
                // A row with a title shows it in nombre_articulo, so seller header rows carry the
                // seller name in the article name column of this layout.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(r["titulo"])))
                {
                    r["nombre_articulo"] = r["titulo"];
                }
            }

            return _dtventas;
        }

        #endregion
    }
}
