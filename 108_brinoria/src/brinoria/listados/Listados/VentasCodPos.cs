/*
 * Builds a sales listing grouped by customer postal code on top of the VentasDetalle data, and
 * turns the same sales into coloured map points. _DataTable takes the base detail table and keeps
 * a reference to it. It loads the postal code catalogue into _ldtCodPos and picks one postal code
 * per line, from the header first and the customer second. It then groups or lists the rows
 * according to the integer option nAgrupadoDesglosad, which also selects _ReportFile,
 * _ReportColumns and the navigation buttons. _Formatear_Resultado fills in town names and caches
 * them in _ldtCodPosPobla. _GoogleMaps reads _RefDtVentasDetalle, _ldtCodPos and _ldtCodPosPobla,
 * so _DataTable must run first.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Linq;
using Point = brinoria.listados.Clases.GoogleMaps.Point;
using ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listado de ventas por codigos postales de clientes
    /// </summary>
    public class VentasCodPos : VentasDetalle
    {
        /// <summary>
        /// Global flag read once when the instance is created. When true, _DataTable fills blank
        /// town names in _ldtCodPos from the municipalities table before they are used.
        /// </summary>
        bool _lTorbetro = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Current company code, read once at construction. _Navigate sends it as the first key
        /// when it opens a delivery note, and _GoogleMaps uses it to read the company's own postal
        /// code.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Postal code catalogue (codigo, poblacion, provincia, longi, lati, poblacerp, provinerp),
        /// loaded by _DataTable with the postal code filters applied. _Formatear_Resultado and
        /// _GoogleMaps search it by codigo to build town descriptions.
        /// </summary>
        DataTable _ldtCodPos = new DataTable();
        /// <summary>
        /// Cache of postal code to joined town names, with columns codpos and poblaciones.
        /// _DataTable recreates it and _Formatear_Resultado clears and refills it, so it is filled
        /// only for options 0, 1 and 2. It stays empty for option 3, and then _GoogleMaps falls
        /// back to _ldtCodPos.
        /// </summary>
        DataTable _ldtCodPosPobla = new DataTable();
        /// <summary>
        /// The ungrouped detail table from base._DataTable, kept before grouping because
        /// _GoogleMaps needs the line-level cabcodpos, importe and unidades values. It stays null
        /// until _DataTable has run.
        /// </summary>
        private System.Data.DataTable _RefDtVentasDetalle;


        /// <summary>
        /// Metodo para establecer los valores por defecto a las etiquetas de filtro y de opciones.
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario 'nombre etiqueta'-etiqueta donde esta el valor de defecto. Los filtros.</param>
        /// <param name="toControlsOpciones">Diccionario 'nombre etiqueta'-etiqueta donde esta el valor de defecto. Las opciones.</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base class sets its own defaults first. Afterwards the grouping combo, when
            // present among the option controls, is forced to its first entry.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad")) 
                ((brinoria.objetos.ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"]).SelectedIndex = 0;
        }

        /// <summary>
        /// Nombre del report que se ejecuta.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // Option values outside 0 to 3 leave this empty, so no report file is named.
                string lcDevuelve = "";

                // Each value of nAgrupadoDesglosad maps to its own report layout. The column list
                // in _ReportColumns and the table shape in _DataTable follow the same value, so
                // all three must be changed together.
                switch (_Opcion_Entero("nAgrupadoDesglosad", 0))
                {
                    case 0:
                        lcDevuelve = "list_ventas_codpos.opc1.report";
                        break;
                    case 1:
                        lcDevuelve = "list_ventas_codpos.opc2.report";
                        break;
                    case 2:
                        lcDevuelve = "list_ventas_codpos.opc3.report";
                        break;
                    case 3:
                        lcDevuelve = "list_ventas_codpos.opc4.report";
                        break;
                }

                return lcDevuelve;
            }
        }


        /// <summary>
        /// Lista de columnas que hay que seleccionar del _DataTable para llenar el report. 
        /// A definir por cada listado. 
        /// Si espera un campo calculado, se debe informar, ja que no existe en el _DataTable.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // Only returned for option values outside 0 to 3. Every handled case returns its
                // own fresh list.
                List<string> laDevuelve = new List<string>();

                // Rebuilt on every read, so the entity definitions always match the current
                // option. Each entry links a report column to the table and field it points to;
                // for example, under option 0 the column codpost refers to CODPOS.CODIGO in
                // GESTION.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                switch (_Opcion_Entero("nAgrupadoDesglosad", 0))
                {
                    case 0:
                        _dicDefEntidades.Add("codpost", new DefEntidad { _DB = "GESTION", _Tabla = "CODPOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                        // Option 0 is one row per postal code and currency. The column names here
                        // must match the anonymous type built in case 0 of _DataTable.
                        return new List<string>() { "codpost", "poblacion", "cajas", "peso", "unidades", "divisa", "importe", "divisa_importe" };
                    case 1:
                        _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "CODPOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                        // Option 1 breaks each postal code down by customer. It uses titulo rather
                        // than codpost because that is the column _Formatear_Resultado reads on
                        // the table returned by __Agrupar.
                        return new List<string>() { "titulo", "poblacion", "cliente", "nombre_cliente", "cajas", "peso", "unidades", "divisa", "importe", "divisa_importe" };
                    case 2:
                        _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "CODPOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                        // Option 2 breaks each postal code down by article, size, colour and
                        // grouping code. It also uses titulo, like option 1.
                        return new List<string>() { "titulo", "poblacion", "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "peso", "unidades", "divisa", "importe", "divisa_importe" };
                    case 3:
                        _dicDefEntidades.Add("codpost", new DefEntidad { _DB = "GESTION", _Tabla = "CODPOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                        // Option 3 lists one row per sales line with prices, discounts and
                        // document references. Serie and documento are what _Navigate needs to
                        // open the delivery note.
                        return new List<string>() { "codpost", "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "peso", "unidades", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe", "cliente", "nombre_cliente", "fecha", "serie", "documento", "factura" };
                    default:
                        return laDevuelve;
                }
            }
        }


        /// <summary>
        /// Metodo que informa de los captions de cada columna del _DataTable que sale en el listado.
        /// Es el equivalente a las etiquetas en los informes pdf.
        /// </summary>
        /// <param name="tldTranslate">Diccionario de columnas a traducir.</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The tldTranslate argument is not used; this dictionary is what goes to the base
            // class. titulo and codpost both get the caption C.Postal because options 1 and 2 show
            // the postal code in titulo, while options 0 and 3 use codpost. The two currency
            // captions add the configured currency symbol.
            Dictionary<string, string> ldicCaption = new Dictionary<string, string>()
            {
                { "titulo", "C.Postal" },
                { "codpost", "C.Postal" },
                { "poblacion", "Población" },
                { "divisa", "Divisa" },
                { "divisa_precio", "@Precio (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "divisa_importe", "@Importe (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
            };
            base._SetColumnCaptions(ldicCaption);
        }


        /// <summary>
        /// Metodo para obtencion del datatable para generar el informe pdf o las columnas del datagridview.
        /// </summary>
        /// <returns>DataTable con las columnas del listado.</returns>
        public override DataTable _DataTable()
        {
            // The base class supplies the line-level sales detail. The same object is stored in
            // _RefDtVentasDetalle before any grouping, so the codpos column added below also
            // appears in that stored table.
            DataTable ldtDataTable = base._DataTable();
            _RefDtVentasDetalle = ldtDataTable;

            // Definition of the cache table _ldtCodPosPobla. It is rebuilt on every call so that
            // town names from an earlier run never carry over.
            object[,] ldtColumns = { { "codpos", "string", 10, "y" }, { "poblaciones", "string", 100, "Y" } };
            _ldtCodPosPobla = DBfunctions._Crear_DtTable(ldtColumns);

            String txt = "";
            int ni_Opcion = 0;

            // Builds the SQL condition from the user's postal code filters against alias c, column
            // codigo. When there is no filter the result is blank and the query below reads the
            // whole catalogue.
            txt = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.CodigoPostal, "c", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            // The where 1=1 prefix lets the filter fragment, built with the And operator, be
            // appended as it is. The result fills _ldtCodPos, which every later town lookup uses.
            DB.SQLExec("select codigo, poblacion, provincia, longi, lati, poblacerp, provinerp from " +
                DB.SQLDatabase("gestion", "codpos") + " c " +
                (String.IsNullOrWhiteSpace(txt) ? " " : "where 1=1 " + txt), ref _ldtCodPos, 0, false);

            if (_lTorbetro)
            {
                String lcMunicipio = "";
                String lcPoblacion = "";
                // Picks catalogue rows that have a code and a blank poblacion but a non-blank
                // poblacerp. Only these rows get their town name from the municipalities table.
                var loRows = _ldtCodPos.Select("codigo<>' ' and poblacion=' ' and poblacerp<>' '");
                if (loRows.Count() > 0)
                {
                    foreach (var loRow in loRows)
                    {
                        lcMunicipio = Convert.ToString(loRow["poblacerp"]);
                        // Reads the NOMBRE of the municipality whose codigo equals poblacerp, in
                        // the comunes database. If the name comes back blank, the row is left as
                        // it was.
                        lcPoblacion = Convert.ToString(DB.SQLValor("municipios", "codigo", lcMunicipio, "NOMBRE", "comunes"));

                        if (!String.IsNullOrWhiteSpace(lcPoblacion))
                        {
                            loRow["poblacion"] = lcPoblacion;
                        }
                    }
                }
            }

            // Adds a single postal code column to each sales line, so that every grouping below
            // uses one field.
            ldtDataTable.Columns.Add(new DataColumn("codpos", typeof(string)));
            foreach (DataRow ldrRow in ldtDataTable.Rows)
            {
                // The header postal code wins when it is not blank; otherwise the customer's
                // postal code is used. For example, a blank cabcodpos with clicodpos 08001 groups
                // the line under 08001.
                ldrRow["codpos"] = !string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["cabcodpos"])) ? ldrRow["cabcodpos"] : ldrRow["clicodpos"];
            }

            // Read again here because the same value drives the grouping shape below.
            ni_Opcion = _Opcion_Entero("nAgrupadoDesglosad", 0);

            // Numeric columns that the total and subtotal rows add up.
            List<string> laColumns = new List<string>();
            laColumns.Add("cajas");
            laColumns.Add("unidades");
            laColumns.Add("peso");
            laColumns.Add("importe");
            // divisa_importe is totalled only when a single currency is selected and it differs
            // from the company's own currency. In every other case that column gets no total.
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != brinoria.@global.EW_GLOBAL._Moneda._Codigo) laColumns.Add("divisa_importe");

            switch (ni_Opcion)
            {
                case 0:
                    // Option 0 sums cajas, unidades, peso, importe and divisa_importe for each
                    // postal code and currency pair. poblacion starts as 100 spaces, which makes
                    // it a string column that _Formatear_Resultado then fills with town names.
                    ldtDataTable = ldtDataTable
                        .AsEnumerable()
                        .GroupBy(item => new
                        {
                            codpost = item.Field<string>("codpos"),
                            divisa = item.Field<string>("divisa")
                        })
                        .Select(g => new
                        {
                            codpost = g.Key.codpost, poblacion = new string(' ', 100),
                            cajas = g.Sum(y => y.Field<decimal>("cajas")),
                            unidades = g.Sum(y => y.Field<decimal>("unidades")),
                            peso = g.Sum(y => y.Field<decimal>("peso")),
                            divisa = g.Key.divisa,
                            importe = g.Sum(y => y.Field<decimal>("importe")),
                            divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                        })
                        .OrderBy(a => a.codpost)
                        .__CopyToDataTable();
                    // Fills poblacion for each row, writes SIN CÓDIGO POSTAL for blank codes, and
                    // fills _ldtCodPosPobla for the map.
                    _Formatear_Resultado(ldtDataTable);
                    // Adds a TOTAL FINAL row that sums the laColumns list.
                    brinoria.listados.Clases.ExtensionesListados.__Totalizar(ldtDataTable, laColumns, 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");


                    break;
                case 1:
                    // Option 1 sums per postal code, customer and currency. Rows are sorted by
                    // postal code and then by customer before they are handed to __Agrupar.
                    ldtDataTable = ldtDataTable
                        .AsEnumerable()
                        .GroupBy(item => new
                        {
                            codpost = item.Field<string>("codpos"),
                            cliente = item.Field<string>("cliente"),
                            nombre_cliente = item.Field<string>("nombre_cliente"),
                            divisa = item.Field<string>("divisa")
                        })
                       .Select(g => new
                       {
                           codpost = g.Key.codpost, poblacion = new string(' ', 100), g.Key.cliente, g.Key.nombre_cliente,
                           cajas = g.Sum(y => y.Field<decimal>("cajas")),
                           unidades = g.Sum(y => y.Field<decimal>("unidades")),
                           peso = g.Sum(y => y.Field<decimal>("peso")),
                           divisa = g.Key.divisa,
                           importe = g.Sum(y => y.Field<decimal>("importe")),
                           divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                       })
                        .OrderBy(a => a.codpost).ThenBy(b => b.cliente)
                        .__CopyToDataTable();
                    // Groups the sorted rows by codpost and adds subtotals over laColumns. The
                    // table that comes back has the titulo and bold columns that
                    // _Formatear_Resultado reads.
                    ldtDataTable = brinoria.listados.Clases.ExtensionesListados.__Agrupar(ldtDataTable, "codpost", "poblacion", laColumns, true, true, true, "");
                    // Must run after __Agrupar, because it relies on the bold header and footer
                    // rows that __Agrupar adds, and on the last row.
                    _Formatear_Resultado(ldtDataTable);
                    break;
                case 2:
                    // Option 2 sums per postal code, article, size, colour, grouping code and
                    // currency. Rows are then sorted by postal code and article.
                    ldtDataTable = ldtDataTable
                       .AsEnumerable()
                       .GroupBy(item => new
                       {
                           codpost = item.Field<string>("codpos"),
                           articulo = item.Field<string>("articulo"),
                           nombre_articulo = item.Field<string>("nombre_articulo"),
                           talla = item.Field<string>("talla"),
                           color = item.Field<string>("color"),
                           codagrup = item.Field<string>("codagrup"),
                           divisa = item.Field<string>("divisa")
                       })
                        .Select(g => new
                        {
                            codpost = g.Key.codpost,
                            poblacion = new string(' ', 100),
                            g.Key.articulo,
                            g.Key.nombre_articulo,
                            g.Key.talla,
                            g.Key.color,
                            g.Key.codagrup,
                            cajas = g.Sum(y => y.Field<decimal>("cajas")),
                            uniagrup = g.Max(y => y.Field<decimal>("uniagrup")),
                            unidades = g.Sum(y => y.Field<decimal>("unidades")),
                            peso = g.Sum(y => y.Field<decimal>("peso")),
                            divisa = g.Key.divisa,
                            importe = g.Sum(y => y.Field<decimal>("importe")),
                            divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                        })
                        .OrderBy(a => a.codpost).ThenBy(b => b.articulo)
                        .__CopyToDataTable();
                    // Same subtotal step as option 1, grouped on codpost.
                    ldtDataTable = brinoria.listados.Clases.ExtensionesListados.__Agrupar(ldtDataTable, "codpost", "poblacion", laColumns, true, true, true, "");
                    // For option 2 this also labels lines with a blank article code but a
                    // description as Conceptos varios.
                    _Formatear_Resultado(ldtDataTable);
                    break;
                case 3:
                    // Option 3 keeps one row per sales line, with no grouping. Rows are ordered by
                    // postal code, customer, date, series and document. _Formatear_Resultado is
                    // not called here, so _ldtCodPosPobla stays empty for this option.
                    ldtDataTable = ldtDataTable
                       .AsEnumerable()
                        .Select(item => new
                         {
                             codpost = item.Field<string>("codpos"), 
                             articulo = item.Field<string>("articulo"), 
                             nombre_articulo = item.Field<string>("nombre_articulo"), 
                             talla = item.Field<string>("talla"),
                             color = item.Field<string>("color"), 
                             codagrup = item.Field<string>("codagrup"), 
                             cajas = item.Field<decimal>("cajas"),
                             uniagrup = item.Field<decimal>("uniagrup"),
                             peso = item.Field<decimal>("peso"),
                             unidades = item.Field<decimal>("unidades"),
                             divisa = item.Field<string>("divisa"),
                             precio = item.Field<decimal>("precio"),
                             divisa_precio = item.Field<decimal>("divisa_precio"),
                             dto1 = item.Field<decimal>("dto1"),
                             dto2 = item.Field<decimal>("dto2"),
                             importe = item.Field<decimal>("importe"),
                             divisa_importe = item.Field<decimal>("divisa_importe"),
                             cliente = item.Field<string>("cliente"),
                             nombre_cliente = item.Field<string>("nombre_cliente"),
                             fecha = item.Field<DateTime>("fecha"),
                             serie = item.Field<string>("serie"),
                             documento = item.Field<string>("documento"),
                             factura = item.Field<string>("factura")
                         })
                       .OrderBy(a => a.codpost).ThenBy(b => b.cliente).ThenBy(b => b.fecha).ThenBy(c => c.serie).ThenBy(d => d.documento)
                       .__CopyToDataTable();
                    // Adds the TOTAL FINAL row for the detailed layout, again over the laColumns
                    // list.
                    brinoria.listados.Clases.ExtensionesListados.__Totalizar(ldtDataTable, laColumns, 2, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");
                    break;
            }

            // Modificar las mascaras de las columnas...
            brinoria.ewbase.ewMascara lMascara;
            // Gets the widest numeric mask available and applies it to every numeric column of the
            // result.
            lMascara = new brinoria.ewbase.ewMascara();
            brinoria.ewbase.Divisa._obtenerMascarasMaximas(out lMascara, out lMascara, "");
            FormatearColumnas(ref ldtDataTable, lMascara._Mascara_Net);
            return ldtDataTable;
        }


        /// <summary>
        /// Botones de navegacion para el record actual.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            // Only option 3 rows carry serie and documento, so only that option offers the button
            // that opens the delivery note.
            get
            {
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 3)
                {
                    return new Dictionary<string, string>
                    {
                        { "Albaven" , "Ver documento" },
                    };
                }
                else
                {
                    return new Dictionary<string, string>();
                }
            }
            set
            {
                // Values that are set go to the base class, but the getter above never reads them
                // back.
                base._NavigateButtons = value;
            }
        }


        /// <summary>
        /// Navegacion a un mantenimiento determinado.
        /// </summary>
        /// <param name="tcKeyNavigate">Clave del mantenimiento al que se tiene que navegar.</param>
        /// <param name="trRow">DataRow del record actual para poder seleccionar el codigo en la pantalla a la que se esta navegando.</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Nothing happens when there is no current row.
            if (null == trRow) return;

            if (tcKeyNavigate == "Albaven")
            {
                // These two values come from the documento and serie columns, which only option 3
                // produces.
                string txt_titulo = Convert.ToString(trRow["documento"]);
                string txt_status = Convert.ToString(trRow["serie"]);

                // Navigation needs both a company and a document number. A blank series is still
                // passed on.
                if (!string.IsNullOrWhiteSpace(_lcEmpresa) && !string.IsNullOrWhiteSpace(txt_titulo))
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, new List<string>() { _lcEmpresa, txt_titulo, txt_status }, null);
            }
        }


        /// <summary>
        /// Metodo que genera los puntos para pintarlos en el mapa. Devolvera el <b>tcLeyendaHtml</b> con los colores a pintar en el mapa.
        /// </summary>
        /// <param name="tcClave">Clave con la que casara con un clave del investigador para poder discenir los puntos a pintar.</param>
        /// <param name="tcLeyendaHtml">Leyenda a pintar en el mapa.</param>
        /// <returns>Lista de puntos a pintar.</returns>
        public override List<Point> _GoogleMaps(string tcClave, out string tcLeyendaHtml)
        {
            // Builds the legend HTML and a list of map points, one per postal code with sales and
            // coordinates. Each point is coloured by its share of the total.
            List<Point> laDevuelve = new List<Point>();
            tcLeyendaHtml = "<html>";
            tcLeyendaHtml += "\t</body>";
            tcLeyendaHtml += "\t\t<style>";
            tcLeyendaHtml += "\t\t\t.FloatPadding { float:left; padding-left: 10px; padding-right: 10px; }";
            tcLeyendaHtml += "\t\t\t.Recuadro { float:left; width: 15px; height: 15px; }";
            tcLeyendaHtml += "\t\t</style>";
            tcLeyendaHtml += "\t\t<div style='font-family: Arial; font-size: 14px; text-align: center;'>";

            // The legend heading depends on the key: ventas measures amounts and any other key is
            // labelled as units. The four colour bands below match the thresholds used at the end
            // of the method.
            if (tcClave == "ventas")
                tcLeyendaHtml += "\t\t\t<div class='FloatPadding'>% Importe de ventas:&nbsp;&nbsp;&nbsp;</div>";
            else
                tcLeyendaHtml += "\t\t\t<div class='FloatPadding'>% Unidades vendidas:&nbsp;&nbsp;&nbsp;</div>";

            tcLeyendaHtml += "\t\t\t<div style='float: left;'>";
            tcLeyendaHtml += "\t\t\t\t<div class='Recuadro' style='background-color: red;'></div>";
            tcLeyendaHtml += "\t\t\t\t<div class='FloatPadding'>de 0 a 25%&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "\t\t\t</div>    ";
            tcLeyendaHtml += "\t\t\t<div style='float: left;'>";
            tcLeyendaHtml += "\t\t\t\t<div class='Recuadro' style='background-color: orange;'></div>";
            tcLeyendaHtml += "\t\t\t\t<div class='FloatPadding'>del 25 al 50%&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "\t\t\t</div>";
            tcLeyendaHtml += "\t\t\t<div style='float: left;'>";
            tcLeyendaHtml += "\t\t\t\t<div class='Recuadro' style='background-color: yellow;'></div>";
            tcLeyendaHtml += "\t\t\t\t<div class='FloatPadding'>del 50 al 75%&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "\t\t\t</div>";
            tcLeyendaHtml += "\t\t\t<div style='float: left;'>";
            tcLeyendaHtml += "\t\t\t\t<div class='Recuadro' style='background-color: Green;'></div>";
            tcLeyendaHtml += "\t\t\t\t<div class='FloatPadding'>m&aacute;s del 75%&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "\t\t\t</div>";
            tcLeyendaHtml += "\t\t</div>";
            tcLeyendaHtml += "\t</body>";
            tcLeyendaHtml += "</html>";

            // Reads the company record to get its postal code, which is used as a fallback for
            // sales lines without a header postal code.
            Dictionary<string, object> laDatosEmpresa = DB.SQLREGValor("empresa", "codigo", _lcEmpresa, "gestion");
            String lcCPEmpresa = Convert.ToString(laDatosEmpresa["codpos"]);
            String lcPobEmpresa = Convert.ToString(laDatosEmpresa["poblacion"]);

            // Works on the line-level table kept by _DataTable, not on the grouped result, so the
            // map ignores the grouping option.
            DataTable ldtDatosVentas = _RefDtVentasDetalle;

            // Warns the user once when any sales line has an empty header postal code, because
            // those lines are counted under the company's postal code below.
            if (ldtDatosVentas.Select("cabcodpos = '' ").Count() > 0)
            {
                using (var loFrm = new brinoria.formul.FormBase())
                {
                    loFrm._MessageBox("Recuerde que a las ventas a clientes sin código postal declarado al cobrar, se les asignará el código postal de la empresa actual.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }

            switch (tcClave)
            {
                case "ventas":
                    // First step for amounts: each line becomes a postal code and its importe. A
                    // blank cabcodpos is replaced by the company postal code.
                    ldtDatosVentas = ldtDatosVentas
                        .AsEnumerable().AsParallel()
                        .Select(c => new
                        {
                            codpos = c.Field<string>("cabcodpos").Trim() != "" ? c.Field<string>("cabcodpos") : lcCPEmpresa,
                            importe = c.Field<decimal>("importe")
                        })
                        .__CopyToDataTable();

                    // Second step: drops rows whose code is still blank (for example when the
                    // company has no postal code), sums importe per code and removes codes whose
                    // total is zero.
                    ldtDatosVentas = ldtDatosVentas
                        .AsEnumerable().AsParallel()
                        .Where(c => c.Field<string>("codpos").Trim() != "")
                        .GroupBy(c => new
                        {
                            codpos = c.Field<string>("codpos")
                        })
                        .Select(g => new
                        {
                            codpos = g.Key.codpos,
                            total = g.Sum(y => y.Field<decimal>("importe"))
                        })
                        .OrderBy(a => a.codpos)
                        .Where(b => b.total != 0)
                        .__CopyToDataTable();
                    break;
                case "unidades":
                    // The same two steps as for ventas, but summing unidades instead of importe.
                    ldtDatosVentas = ldtDatosVentas
                        .AsEnumerable().AsParallel()
                        .Select(c => new
                        {
                            codpos = c.Field<string>("cabcodpos").Trim() != "" ? c.Field<string>("cabcodpos") : lcCPEmpresa,
                            unidades = c.Field<decimal>("unidades")
                        })
                        .__CopyToDataTable();

                    ldtDatosVentas = ldtDatosVentas
                        .AsEnumerable().AsParallel()
                        .Where(c => c.Field<string>("codpos").Trim() != "")
                        .GroupBy(c => new
                        {
                            codpos = c.Field<string>("codpos")
                        })
                        .Select(g => new
                        {
                            codpos = g.Key.codpos,
                            total = g.Sum(y => y.Field<decimal>("unidades"))
                        })
                        .OrderBy(a => a.codpos)
                        .Where(b => b.total != 0)
                        .__CopyToDataTable();
                    break;
            }

            decimal ldTotal = 0.0M;
            // Grand total of the kept postal codes, used as the denominator for each point's
            // percentage.
            ldTotal = ldtDatosVentas.AsEnumerable().Sum(p => Convert.ToDecimal(p["total"]));

            // A zero total would make the percentage a division by zero. The user is told why and
            // gets an empty point list.
            if (ldTotal == 0.0M)
            {
                using (var loFrm = new brinoria.formul.FormBase())
                {
                    string lcMensaje = string.Empty;
                    if (tcClave == "ventas")
                        lcMensaje = "No se puede calcular la distribución de ventas con importes a 0.";
                    else
                        lcMensaje = "No se puede calcular la distribución de ventas con unidades a 0.";

                    loFrm._MessageBox(lcMensaje, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return new List<Point>();
                }
            }

            DataRow[] ldrCodpos;

            // Repeats until every postal code with sales has coordinates or the user chooses to go
            // on or cancel. The catalogue is queried again on each pass, so coordinates entered in
            // the maintenance screen can be picked up on the next pass.
            while (true)
            {
                laDevuelve.Clear();

                DataTable ldtCodpos = new DataTable();
                String lcFiltro = "";

                lcFiltro = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.CodigoPostal, "c", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

                // Only catalogue codes with both latitude and longitude are returned, one row per
                // code, taking the maximum of each field. The same postal code filters as the
                // listing are applied.
                DB.SQLExec("select c.codigo, max(c.poblacion) as poblacion, max(c.lati) as lati, max(c.longi) as longi from " +
                    DB.SQLDatabase("gestion", "codpos") + " c where c.lati != '' and c.longi != '' " + lcFiltro +
                    " group by c.codigo", ref ldtCodpos, 0, false);

                // Left join of sales totals to coordinates. A code without a catalogue row keeps
                // blank lati and longi, which sends it to the list of codes without coordinates.
                DataTable ldtResult = ldtDatosVentas
                    .AsEnumerable().AsParallel()
                    .GroupJoin(
                        ldtCodpos.AsEnumerable().AsParallel(),
                        v => new { codpos = v.Field<string>("codpos") },
                        cp => new { codpos = cp.Field<string>("codigo") },
                        (v, cpostales) => new { v, cpostales })
                    .SelectMany(c => c.cpostales.DefaultIfEmpty(),
                        (a, itemcpostal) => new
                        {
                            codpos = a.v.Field<string>("codpos"),
                            total = a.v.Field<decimal>("total"),
                            lati = itemcpostal != null ? itemcpostal.Field<string>("lati") : "",
                            longi = itemcpostal != null ? itemcpostal.Field<string>("longi") : ""
                        })
                    .OrderBy(c => c.codpos).__CopyToDataTable();

                String lcCPSinCoordenadas = "";
                foreach (DataRow itemResult in ldtResult.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(itemResult["codpos"])))
                    {
                        if (Convert.ToString(itemResult["longi"]).Trim() != "" && Convert.ToString(itemResult["lati"]).Trim() != "")
                        {
                            // A point holds the postal code, its total and its longitude and
                            // latitude. Dots in the stored coordinate text are replaced by commas
                            // before the text is converted to decimal.
                            Point loPoint = new Point(Convert.ToString(itemResult["codpos"]), "", Convert.ToDecimal(itemResult["total"]), Convert.ToDecimal(itemResult["longi"].ToString().Trim().Replace(".", ",")), Convert.ToDecimal(itemResult["lati"].ToString().Trim().Replace(".", ",")));
                            laDevuelve.Add(loPoint);
                        }
                        else
                        {
                            // Collects the codes that cannot be placed on the map, one per line,
                            // for the message below.
                            lcCPSinCoordenadas += Convert.ToString(itemResult["codpos"]).Trim() + "\n";
                        }
                    }
                }

                // When every code has coordinates the loop ends with the points already built.
                if (String.IsNullOrWhiteSpace(lcCPSinCoordenadas)) break;

                lcCPSinCoordenadas = "Los siguientes códigos postales no tienen coordenadas:\n\n" + lcCPSinCoordenadas +
                        "\n\nPara poder verlos en el mapa, es necesario que tengan coordenadas.\n\n¿ Desea abrir el mantenimiento de códigos postales para cumplimentarlas ?";

                using (var loFrm = new brinoria.formul.FormBase())
                {
                    bool lContinuar = false;
                    // Yes opens the postal code maintenance and goes round the loop again. No
                    // keeps the points found so far and leaves the loop. Cancel returns an empty
                    // list.
                    switch (loFrm._MessageBox(lcCPSinCoordenadas, System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                        System.Windows.Forms.MessageBoxIcon.Error))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            brinoria.cliente.CPostal loManCPos = new brinoria.cliente.CPostal();
                            loManCPos._New("");
                            loManCPos._Show();
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            lContinuar = true;
                            break;
                        case System.Windows.Forms.DialogResult.Cancel:
                            laDevuelve.Clear();
                            return laDevuelve;
                    }
                    if (lContinuar) break;
                }
            }

            String lcDescripCPos = "";
            String lcDescripPobla = "";
            // Completes each point with a town description, its percentage, a text label and a
            // colour band.
            foreach (Point itemPoint in laDevuelve)
            {
                lcDescripCPos = itemPoint._CodPostal;
                lcDescripPobla = "";

                // Uses the town text cached by _Formatear_Resultado when the cache has an entry
                // for this code.
                if (_ldtCodPosPobla.Rows.Count > 0)
                {
                    ldrCodpos = _ldtCodPosPobla.Select("codpos='" + lcDescripCPos + "'");
                    if (ldrCodpos.Count() > 0)
                    {
                        lcDescripPobla = Convert.ToString(ldrCodpos[0]["poblaciones"]);
                    }
                }

                // When the cache is empty (option 3) or has no entry, the description is built
                // from _ldtCodPos in the same way as _Formatear_Resultado does.
                if (_ldtCodPosPobla.Rows.Count == 0 || String.IsNullOrWhiteSpace(lcDescripPobla))
                {
                    // ... Buscar la población del codigo postal pasado.
                    ldrCodpos = _ldtCodPos.Select("codigo='" + lcDescripCPos + "'");
                    lcDescripPobla = "";
                    foreach (DataRow itemcpostal in ldrCodpos)
                    {
                        // Joins town names with a dash separator and stops once the text passes
                        // 100 characters. For example, towns A and B give A- B- , which the trim
                        // below turns into A- B.
                        lcDescripPobla = lcDescripPobla + Convert.ToString(itemcpostal["poblacion"]).Trim() + "- ";
                        if (lcDescripPobla.Length > 100) break;
                    }
                    if (!string.IsNullOrWhiteSpace(lcDescripPobla))
                    {
                        // Removes the final dash and space, then cuts the text to at most 100
                        // characters.
                        lcDescripPobla = lcDescripPobla.Substring(0, lcDescripPobla.Length - 2);
                        if (lcDescripPobla.Length > 100) lcDescripPobla = lcDescripPobla.Substring(0, 100);
                    }
                }

                itemPoint._Poblacion = lcDescripPobla;
                // Share of the grand total rounded to two decimals. For example, 250 out of 1000
                // gives 25.
                itemPoint._Porcentaje = brinoria.functions.FUNCTIONS._Round((itemPoint._Valor / ldTotal) * 100, 2);

                if (tcClave == "ventas")
                    itemPoint._Etiqueta = string.Format("Importe {0:0.##} ({1:0.##}%)", itemPoint._Valor, itemPoint._Porcentaje);
                else
                    itemPoint._Etiqueta = string.Format("Unidades {0:0.##} ({1:0.##}%)", itemPoint._Valor, itemPoint._Porcentaje);

                // Colour bands: up to 25 is red, over 25 up to 50 is orange, over 50 up to 75 is
                // yellow, and over 75 is green. For example, 25 is red and 25.01 is orange.
                if (itemPoint._Porcentaje <= 25)
                    itemPoint._ColorMarcador = ColorMarcador.Red;
                else if (itemPoint._Porcentaje > 25 && itemPoint._Porcentaje <= 50)
                    itemPoint._ColorMarcador = ColorMarcador.Orange;
                else if (itemPoint._Porcentaje > 50 && itemPoint._Porcentaje <= 75)
                    itemPoint._ColorMarcador = ColorMarcador.Yellow;
                else if (itemPoint._Porcentaje > 75)
                    itemPoint._ColorMarcador = ColorMarcador.Green;
            }
            return laDevuelve;
        }


        /// <summary>
        /// Botones que salen en el investigador adicinal de GoohleMaps, para informar adicionalmente de cualquier clave y asegurarse
        /// que se pueda invocar a <see cref="_GoogleMaps(string, out string)"/> para obtener los puntos y la leyenda a pintar en el mapa.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsGoogleMaps
        {
            get
            {
                // When the global flag is set, it offers two map keys, unidades and ventas, which
                // are the values _GoogleMaps expects as tcClave. Otherwise the base class decides.
                if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_googlemaps")))
                {
                    return new Dictionary<string, string>
                    {
                        { "unidades" , "Distribución de ventas por unidades" },
                        { "ventas" , "Distribución de ventas por importe" },
                    };
                }
                else
                {
                    return base._NavigateButtonsGoogleMaps;
                }
            }
        }

        /// <summary>
        /// Efectua los ultimos cambios en el resultado antes de pasarlo al report.
        /// Agrega las poblaciones de los codigo postales a pantalla cuando encuentra sólo códigos postales.
        /// </summary>
        /// <param name="ldtDataTable"> Tabla de datoss die ventas </param>
        private void _Formatear_Resultado(DataTable ldtDataTable)
        {
            // Behaviour depends on the grouping option. Option 0 rows carry codpost directly,
            // while options 1 and 2 hold the postal code in titulo on bold header rows.
            int ni_Opcion = _Opcion_Entero("nAgrupadoDesglosad", 0);
            string lcCodPos = "", lcPoblacion = "";

            // Emptied first so the cache only holds codes from the current result.
            _ldtCodPosPobla.Clear();

            if (ni_Opcion == 0)
            {
                // Option 0: every row is one postal code. Its poblacion is filled from _ldtCodPos,
                // or set to SIN CÓDIGO POSTAL when the code is blank.
                foreach (DataRow ldrColumn in ldtDataTable.Rows)
                {
                    lcCodPos = Convert.ToString(ldrColumn["codpost"]);
                    if (string.IsNullOrWhiteSpace(lcCodPos))
                    {
                        ldrColumn["poblacion"] = "SIN CÓDIGO POSTAL";
                    }
                    else
                    {
                        DataRow[] ldrCodpos = _ldtCodPos.Select("codigo='" + lcCodPos + "'");
                        lcPoblacion = "";
                        foreach (DataRow ldrCodpo in ldrCodpos)
                        {
                            // Same joining rule as in _GoogleMaps: names separated by a dash,
                            // stopping once the text passes 100 characters.
                            lcPoblacion = lcPoblacion + Convert.ToString(ldrCodpo["poblacion"]).Trim() + "- ";
                            if (lcPoblacion.Length > 100) break;
                        }
                        if (!string.IsNullOrWhiteSpace(lcPoblacion))
                        {
                            lcPoblacion = lcPoblacion.Substring(0, lcPoblacion.Length - 2);
                            if (lcPoblacion.Length > 100) lcPoblacion = lcPoblacion.Substring(0, 100);
                            // Only codes with a non-blank town text are cached, which is why
                            // _GoogleMaps still falls back to _ldtCodPos for the rest.
                            DataRow ldrCodPosPobla = _ldtCodPosPobla.NewRow();
                            ldrCodPosPobla["codpos"] = lcCodPos;
                            ldrCodPosPobla["poblaciones"] = lcPoblacion;
                            _ldtCodPosPobla.Rows.Add(ldrCodPosPobla);
                        }
                        ldrColumn["poblacion"] = lcPoblacion;
                    }
                }
            }
            else if (ni_Opcion == 1 || ni_Opcion == 2)
            {
                bool lbBold = false;
                string lcDescBold = "";
                // Options 1 and 2: the table from __Agrupar has bold rows in pairs, a group header
                // followed later by its footer, and ends with the grand total row.
                for (int i = 0; i < ldtDataTable.Rows.Count; i++)
                {
                    DataRow ldr = ldtDataTable.Rows[i];

                    // The last row is taken as the grand total. Its label moves from titulo to
                    // poblacion and the loop ends, so this row never goes through the bold
                    // handling.
                    if (i == ldtDataTable.Rows.Count - 1)
                    {
                        ldr["poblacion"] = ldr["titulo"];
                        ldr["titulo"] = "";
                        break;
                    }

                    // lbBold switches on each bold row: the first bold row of a pair is a header
                    // and the next one is its footer.
                    if (Convert.ToBoolean(ldr["bold"]))
                    {
                        if (!lbBold)
                        {
                            lbBold = true;
                            // Every dash and the surrounding spaces are removed from the header
                            // title, so what is left is the bare postal code used for the lookup.
                            lcCodPos = Convert.ToString(ldr["titulo"]).Replace("-", "").Trim();
                            ldr["titulo"] = lcCodPos;
                            if (!string.IsNullOrWhiteSpace(lcCodPos))
                            {
                                lcCodPos = lcCodPos.Replace("-", "").Trim();
                                if (string.IsNullOrWhiteSpace(lcCodPos))
                                {
                                    ldr["poblacion"] = "SIN CÓDIGO POSTAL";
                                }
                                else
                                {
                                    DataRow[] ldrCodpos = _ldtCodPos.Select("codigo='" + lcCodPos + "'");
                                    lcPoblacion = "";
                                    foreach (DataRow ldrCodpo in ldrCodpos)
                                    {
                                        lcPoblacion = lcPoblacion + Convert.ToString(ldrCodpo["poblacion"]).Trim() + "- ";
                                        if (lcPoblacion.Length > 100) break;
                                    }
                                    if (!string.IsNullOrWhiteSpace(lcPoblacion))
                                    {
                                        lcPoblacion = lcPoblacion.Substring(0, lcPoblacion.Length - 2);
                                        if (lcPoblacion.Length > 100) lcPoblacion = lcPoblacion.Substring(0, 100);
                                        DataRow ldrCodPosPobla = _ldtCodPosPobla.NewRow();
                                        ldrCodPosPobla["codpos"] = lcCodPos;
                                        ldrCodPosPobla["poblaciones"] = lcPoblacion;
                                        _ldtCodPosPobla.Rows.Add(ldrCodPosPobla);
                                    }
                                    ldr["poblacion"] = lcPoblacion;
                                }
                            }
                            else
                            {
                                ldr["poblacion"] = "SIN CÓDIGO POSTAL";
                            }
                            // Kept for the matching footer row, for example 08001 followed by its
                            // town names.
                            lcDescBold = lcCodPos + " " + Convert.ToString(ldr["poblacion"]);
                        }
                        else
                        {
                            // Footer row: it is labelled TOTAL with the header's code and town,
                            // its titulo is cleared, and the header or footer switch is reset for
                            // the next group.
                            ldr["poblacion"] = "TOTAL " + lcDescBold;
                            ldr["titulo"] = "";
                            lbBold = false;
                        }
                    }
                    else if (ni_Opcion == 2)
                    {
                        // Option 2 only: a non-bold line with no article code but a description
                        // gets the fixed label Conceptos varios.
                        if (string.IsNullOrWhiteSpace(Convert.ToString(ldr["articulo"])) && !string.IsNullOrWhiteSpace(Convert.ToString(ldr["nombre_articulo"])))
                            ldr["nombre_articulo"] = "Conceptos varios";
                    }
                }
            }
        }


        /// <summary>
        /// Metodo para modificar las mascaras de las columnas de la impresion y de la pantalla.
        /// </summary>
        /// <param name="tdtDades">DataTable</param>
        /// <param name="mascaraDeMaximaPrecision">string</param>
        private void FormatearColumnas(ref DataTable tdtDades, string mascaraDeMaximaPrecision)
        {
            // Los datos que estan en la columna 0 siempre son strings
            for (int i = 1; i < tdtDades.Columns.Count; i++)
            {
                // Only Int32, Double and Decimal columns get the Mascara extended property,
                // holding the mask passed in. Column 0 is skipped.
                string columna_tipos = tdtDades.Columns[i].DataType.Name.ToString();
                if (columna_tipos == "Int32" || columna_tipos == "Double" || columna_tipos == "Decimal")
                    tdtDades.Columns[i].ExtendedProperties.Add("Mascara", mascaraDeMaximaPrecision);
            }
        }
    }
}
