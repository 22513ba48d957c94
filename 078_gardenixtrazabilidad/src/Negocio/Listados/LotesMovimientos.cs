/*
 * Builds a lot-traceability listing of stock movements for the articles or lots chosen in the
 * filters. _DataTable first turns the filter values into one shared SQL condition (_cFiltro) and
 * works out which document types to include. It then runs one query per movement source and merges
 * each result into _dtDades through _Acumular. When no document type is filtered, it first adds
 * one stock row per lot for stock held before the start date. After that it sorts the rows,
 * computes running unit and weight balances for date order, groups and subtotals the rows by lot,
 * and can insert margin rows after each total. The remaining overrides set captions, widths,
 * masks, default filter controls, validation and navigation from a selected row to its source
 * document or article.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using brinoria.@global;
using brinoria.enumerations;
using brinoria.listados.Clases;
using brinoria.lote.Clases;

namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// Listados de Movimientos por lote y documento de movimiento
    /// </summary>
    public class LotesMovimientos : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Read once when the listing is built. Its _Definicion supplies the word used for "lot" in
        /// filter captions and error messages, and _Sin_Caducidad turns off every expiry filter and
        /// hides the expiry control.
        /// </summary>
        readonly LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        /// <summary>
        /// Field length passed to SPACE() in queries whose documents have no account. Those queries
        /// still return a cuenta column as wide as a real account code, which keeps every query's
        /// column list alike for the merge.
        /// </summary>
        readonly int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Refreshed from the "lMostrarbeneficio" option on every _DataTable run. When true, a
        /// margin row is inserted after each subtotal row.
        /// </summary>
        bool _lMostrarbeneficio = false;
        /// <summary>
        /// Its net mask is what FUNCTIONS.redondeo receives when the margin percentage is rounded
        /// for the label.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraPorcent = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        /// <summary>
        /// Sort option from "nFechaDocumentoCue". Values 0 to 3 pick a sort, and any other value
        /// leaves the merged order unchanged. Only 0 also computes running balances.
        /// </summary>
        private int _nOrden = 0;
        /// <summary>
        /// Condition fragment rebuilt at the start of every _DataTable run and appended after the
        /// company clause of every movement query. It refers to aliases c and a, so each query must
        /// name its lot table c and ARTICULO a.
        /// </summary>
        private string _cFiltro = string.Empty;
        /// <summary>
        /// True only when no filter key starts with "TipoDocumento". It gates the prior-stock rows
        /// and lets every movement query run.
        /// </summary>
        bool _todoTipoDeDocumento = false;
        /// <summary>
        /// Cleared and refilled by EvaluarFiltroPorTipoDocumentos on each run. It is consulted only
        /// when _todoTipoDeDocumento is false.
        /// </summary>
        readonly List<brinoria.enumerations.eTipoDocumentoMovStock> _tiposDeDocumentosPermitidos = new List<brinoria.enumerations.eTipoDocumentoMovStock>();
        /// <summary>
        /// Accumulates the merged results of every query. It is null until the first _Acumular
        /// call, and after _Stock_Anterior's empty query it holds just the column layout, ready for
        /// NewRow.
        /// </summary>
        private DataTable _dtDades = null;

        /// <summary>
        /// Columnas sobre las que se está trabajando el informe
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // Every read of this property also replaces _dicDefEntidades. That dictionary maps
                // the column keys articulo, cuenta, talla and color to the database, table and
                // code field of their entity, so reading _ReportColumns is what sets it up.
                _dicDefEntidades = new System.Collections.Generic.Dictionary<string, brinoria.interficies.IDefEntidad>()
				    {
						// Article
						{ "articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                        { "cuenta", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
						// Talla
						{ "talla", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
						// Color
						{ "color", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
				    };
                // Column names and order shown in the report. Each name must exist in the table
                // _DataTable returns, and the movement queries supply them through their SELECT
                // aliases.
                return (new List<string>
                        {
                            "lote", "caducidad", "articulo", "nomart", "talla", "color", "fecha", "tipo", "cuenta", "nomcuen",
                            "documento", "entradas", "salidas", "ent_peso", "sal_peso", "precio", "ent_importe", "sal_importe"
                        }
                );
            }
        }

        /// <summary>
        /// Nombre fichero Crystal Report
        /// </summary>
        public override string _ReportFile
        {
            get { return "list_lmovlot2.report"; }
        }

        /// <summary>
        /// Establece la traducción de las columnas
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The tldTranslate argument is ignored. This fixed caption map is what goes to the
            // base class.
            Dictionary<string, string> tldTranslate2 = new Dictionary<string, string>
            {
                { "tipo_documento", "Tipo" },
                { "letra", "Serie" },
                { "documento", "Documento" },
                { "cliprov", "Cliente/Proveedor" },
                { "cuenta", "Cuenta" },
                { "nomcuen", "Nombre cuenta / Tipo regularización" },
                { "nomart", "Nombre artículo" },
                { "ent_peso", "Entradas peso" },
                { "sal_peso", "Salidas peso" },
                { "precio", "Precio/Coste" },
                { "ent_importe", "Importe entradas" },
                { "sal_importe", "Importe salidas" }
            };
            // Registers three special filters: one for customer or supplier, one for searching by
            // article and lot, and one for the lot itself. The last two take their wording from
            // the lot definition.
            _AddFilterReport("DefCliente", "Prov/Cli", brinoria.reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("DefTitulo", $@"Búsqueda por artículo y {_oLotesConfig._Definicion.ToLower()}", brinoria.reports.FilterReportBase.TypeFilter.Especial);
            // Capitalises only the first letter of the lot word and lowercases and trims the rest.
            // For example, "LOTE" becomes "Lote" and "partida " becomes "Partida".
            _AddFilterReport("DefLote", $@"{_oLotesConfig._Definicion.First().ToString().ToUpper()}{_oLotesConfig._Definicion.Substring(1).ToLower().Trim()}", brinoria.reports.FilterReportBase.TypeFilter.Especial);
            base._SetColumnCaptions(tldTranslate2);
        }

        /// <summary>
        /// Acciones de navegación disponibles en el listado
        /// </summary>
        /// <remarks>
        /// Cada pareja del diccionario representa un botón que actuará
        /// como enlace para ver los detalles de un registro seleccionado.
        /// La llave contiene la acción a ejecutar y el valor el texto que
        /// aparecerá al visualizar la lista.
        /// 
        /// Las acciones de navegación clase en el método "_Navigate"
        /// </remarks>
        public override Dictionary<string, string> _NavigateButtons
        {
            // Returns a new dictionary on every read. Its keys must equal the case labels
            // "Documento" and "Articulo" in _Navigate, or the button does nothing.
            get
            {
                return new Dictionary<string, string>
                     {
                        { "Documento", "Ver documento" },
                        { "Articulo", "Ver artículo" }
                     };
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// Acciones de navegación disponible del listado
        /// </summary>
        /// <param name="tcKeyNavigate">CLave que contiene el nombre de la acción que se desea lanzar</param>
        /// <param name="trRow">Fila del listado de la cual se tienen que obtener los datos para lanzar la acción</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Nothing can be opened without a selected row.
            if (trRow is null)
            {
                return;
            }

            string codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string codigoArticulo;
            switch (tcKeyNavigate)
            {
                case "Articulo":
                    // Convert.ToString turns DBNull into an empty string, so a row without an
                    // article code falls through the blank check and opens nothing.
                    codigoArticulo = Convert.ToString(trRow["articulo"]);
                    if (!string.IsNullOrWhiteSpace(codigoArticulo))
                    {
                        _Navegar(Pantalla.Articulo, new List<string> { codigoArticulo });
                    }
                    break;
                case "Documento":
                    // All six columns come from the SELECT of the movement queries. Rows added by
                    // _Stock_Anterior leave numero empty and have type "I ", so they fail the
                    // check below and never open a document.
                    string numDocumento = Convert.ToString(trRow["numero"]);
                    string letraDocumento = Convert.ToString(trRow["letra"]);
                    string tipoDocumento = Convert.ToString(trRow["tipo"]);
                    string almacen = Convert.ToString(trRow["almacen"]);
                    string fecha = Convert.ToString(trRow["fecha"]);
                    string cuenta = Convert.ToString(trRow["cuenta"]);

                    // Needs a company code, plus either a document number or a type that is
                    // exactly "RE", which is allowed through without a number.
                    if (!string.IsNullOrWhiteSpace(codigoEmpresa) && (!string.IsNullOrWhiteSpace(numDocumento) || tipoDocumento == "RE"))
                    {
                        // The type is trimmed before the switch. Each screen takes its keys in its
                        // own order: purchase notes take company, number and supplier; sales notes
                        // take company, number and series letter; inventory regularisation takes
                        // number, warehouse and date.
                        switch (tipoDocumento.Trim())
                        {
                            case "AC":
                                _Navegar(Pantalla.AlbaCom, new List<string> { codigoEmpresa, numDocumento, cuenta });
                                break;
                            case "AV":
                                _Navegar(Pantalla.AlbaVen, new List<string> { codigoEmpresa, numDocumento, letraDocumento });
                                break;
                            case "AT":
                                _Navegar(Pantalla.AlbaTras, new List<string> { numDocumento });
                                break;
                            case "AR":
                                _Navegar(Pantalla.AlbaRegu, new List<string> { numDocumento });
                                break;
                            case "RE":
                                _Navegar(Pantalla.Regulari, new List<string> { numDocumento, almacen, fecha });
                                break;
                            case "SI":
                                _Navegar(Pantalla.StockInicial, new List<string> { almacen, fecha });
                                break;
                            // Production entry (PC) and exit (PD) lines both open the same
                            // production document by its number, as TC and TD do for
                            // transformations below.
                            case "PC":
                            case "PD":
                                _Navegar(Pantalla.Produccion, new List<string> { numDocumento });
                                break;
                            case "TC":
                            case "TD":
                                _Navegar(Pantalla.Transformacion, new List<string> { numDocumento });
                                break;
                            case "DC":
                                _Navegar(Pantalla.DepoCom, new List<string> { codigoEmpresa, numDocumento });
                                break;
                            case "DV":
                                _Navegar(Pantalla.Depositos, new List<string> { codigoEmpresa, numDocumento, letraDocumento });
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Establece los valores por defecto de los filtros u opciones
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario de controles a establecer los valores por defecto de los filtros</param>
        /// <param name="toControlsOpciones">Diccionario de controles a establecer los valores por defecto de las opciones</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The expiry range control is forced to "all". It is hidden when lots carry no expiry,
            // which matches _DataTable and ObtenerDatosLotes, as neither adds an expiry condition
            // in that case.
            if (toControlsFiltros.ContainsKey("txtCaducidadDesdeHasta"))
            {
                global::brinoria.txtbox.UserControls.txtFechaDesdeHasta txtCaducidad = (global::brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtCaducidadDesdeHasta"];
                txtCaducidad._ForzarCheckTodos = true;
                if (_oLotesConfig._Sin_Caducidad)
                {
                    txtCaducidad.Visible = false;
                }
            }
        }

        /// <summary>
        /// Obtiene los datos necesarios para construir el informe
        /// </summary>
        /// <returns>Devuelve una tabla con los datos</returns>
        public override DataTable _DataTable()
        {
            // Cleared so a second run does not append to the previous results. _Acumular then
            // rebuilds the table from the first query of this run.
            _dtDades = null;

            _lMostrarbeneficio = _Opcion_Logico("lMostrarbeneficio");
            _nOrden = _Opcion_Entero("nFechaDocumentoCue");

            _cFiltro = string.Empty;

            // Each helper returns the condition for its filter against alias.column, for example
            // on c.fecha. Article, lot, size, colour and warehouse are applied to the lot movement
            // table (alias c), and family, brand and subfamily to ARTICULO (alias a).
            _cFiltro += _Filtro_Fecha( _Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha");

            _cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Articulo, "c", "articulo");

            _cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Familia, "a", "familia");
            _cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Marca, "a", "marca");
            _cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia");

            _cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Lote, "c", "lote");
            _cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Talla, "c", "talla");
            _cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Color, "c", "color");

            // No expiry condition is added when lots carry no expiry, because the expiry filter
            // control is hidden in that case.
            if (!_oLotesConfig._Sin_Caducidad)
            {
                _cFiltro += _Filtro_Fecha( _Filtros, _Tipo_Filtro_Fecha.Caducidad, "c", "caducidad");
            }

            _cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");

            // Must run before the dispatch below, because it sets _todoTipoDeDocumento and fills
            // the allowed-type list that every condition reads.
            EvaluarFiltroPorTipoDocumentos();

            // Prior stock is added only when no document type is filtered. It runs first because
            // its empty query gives _dtDades its column layout, and its "I " rows are then
            // appended with NewRow.
            if (_todoTipoDeDocumento)
            {
                _Stock_Anterior();
            }

            // Each block runs one query and merges its rows through _Acumular. Call order only
            // decides the merged row order, which the sort below replaces for options 0 to 3.
            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.AlbaranesDeCompra))
            {
                _Compra();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.DepositosDeCompra))
            {
                _Compra_Deposito();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.EntradasDeProduccion))
            {
                _Produccion_Entrada();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.SalidasDeProduccion))
            {
                _Produccion_Salida();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.SalidasDeTransformacion))
            {
                _Transformacion_Salida();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.EntradasDeTransformacion))
            {
                _Transformacion_Entrada();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.AlbaranesDeVenta))
            {
                _Venta();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.DepositosDeVenta))
            {
                _Venta_Deposito();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.InventariosDeRegularizacion))
            {
                _Regularizacion_Inventario();
            }

            if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(brinoria.enumerations.eTipoDocumentoMovStock.AlbaranesDeRegularizacion))
            {
                _Regularizacion_Albaran();
            }

            // Sort strings use upper-case names. They still match the lower-case SQL aliases
            // because DataTable column lookup ignores case when names are unique. TIPO is the last
            // key, so rows on the same date and lot are ordered by type code.
            switch (_nOrden)
            {
                case 0:
                    _dtDades.DefaultView.Sort = "LOTE ASC, FECHA ASC, TIPO ASC ";
                    break;
                case 1:
                    _dtDades.DefaultView.Sort = "LOTE ASC, NUMERO ASC, FECHA ASC, TIPO ASC ";
                    break;
                case 2:
                    _dtDades.DefaultView.Sort = "LOTE ASC, CUENTA ASC, FECHA ASC, TIPO ASC ";
                    break;
                case 3:
                    _dtDades.DefaultView.Sort = "LOTE ASC, ARTICULO ASC, FECHA ASC, TIPO ASC ";
                    break;
                default:
                    break;
            }
            // ToTable materialises the view order so the index-based loops below walk the rows in
            // sorted order.
            _dtDades = _dtDades.DefaultView.ToTable();

            // In date order, UNIDADES and PESO become a running balance. For example, an "I " row
            // with 10 units, then a purchase of 5, then a sale of 3, ends showing 10, 15 and 12.
            // Totals are reset only at "I " and "R" rows, not when the lot changes.
            if (_nOrden == 0)
            {
                decimal nTotalUnidades = 0;
                decimal nTotalPeso = 0;

                foreach (DataRow row in _dtDades.Rows)
                {
                    switch (row.Field<string>("TIPO"))
                    {
                        // The prior-stock row seeds the totals with the stock that _Stock_Anterior
                        // summed for dates before the start date.
                        case "I ":
                            nTotalUnidades = row.Field<decimal>("UNIDADES");
                            nTotalPeso = row.Field<decimal>("PESO");
                            break;
                        // For an inventory regularisation, UNI and PES keep the balance before it.
                        // The total is then replaced by the stock strictly before this row's date.
                        // Passing false makes ObtenerDatosLotes use that date rather than the
                        // filter date, and the sum covers every row it returns for the current
                        // filters.
                        case "R":
                            row["UNI"] = nTotalUnidades;
                            row["PES"] = nTotalPeso;
                            var dFecha = row.Field<DateTime>("FECHA");
                            var dtLotes = ObtenerDatosLotes(ref dFecha, false);
                            nTotalUnidades = dtLotes.AsEnumerable().Sum(x => x.Field<decimal>("unidades"));
                            nTotalPeso = dtLotes.AsEnumerable().Sum(x => x.Field<decimal>("peso"));
                            row["UNIDADES"] = 0;
                            row["PESO"] = 0;
                            break;
                        // Purchase notes, purchase deposits, production entries and transformation
                        // entries (TD) add to the balance.
                        case "AC":
                        case "DC":
                        case "PC":
                        case "TD":
                            nTotalUnidades += row.Field<decimal>("UNIDADES");
                            nTotalPeso += row.Field<decimal>("PESO");
                            break;
                        // Every other type, including sales, sales deposits, regularisation notes,
                        // production exits and transformation exits, subtracts from the balance.
                        default:
                            nTotalUnidades -= row.Field<decimal>("UNIDADES");
                            nTotalPeso -= row.Field<decimal>("PESO");
                            row["UNIDADES"] = row.Field<decimal>("UNIDADES") * -1;
                            row["PESO"] = row.Field<decimal>("PESO") * -1;
                            break;
                    }
                    // Every row ends up showing the balance after its own movement, which
                    // overwrites whatever the cases above wrote into UNIDADES and PESO.
                    row["UNIDADES"] = nTotalUnidades;
                    row["PESO"] = nTotalPeso;
                }
            }
            else
            {
                // Other sort orders get no balance. Only rows whose TIPO is exactly "R ", with the
                // trailing space, have units and weight cleared.
                foreach (DataRow item in _dtDades.Rows)
                {
                    if (item.Field<string>("TIPO") == "R ")
                    {
                        item["UNIDADES"] = 0;
                        item["PESO"] = 0;
                    }
                }
            }

            // Columns summed into each group total. Balances, prices and the uni/pes columns are
            // not summed.
            var sumColumnsList = new List<string> { "entradas", "salidas", "ent_peso", "sal_peso", "ent_importe", "sal_importe" };

            // Groups the rows by lot, with nomart as the label column. The result is expected to
            // carry a bool column named bold, which the loops below use to recognise summary rows.
            _dtDades = _dtDades.__Agrupar("lote", "nomart", sumColumnsList);

            // For bold rows whose label contains " - " after its first character, the text from
            // the last " - " onward is cut off. For example, "A - B - C" becomes "A - B".
            foreach (DataRow item in _dtDades.Rows)
            {
                if (item.Field<bool>("bold") && item.Field<string>("nomart").LastIndexOf(" - ") > 0)
                {
                    item["nomart"] = item.Field<string>("nomart").Substring(0, item.Field<string>("nomart").LastIndexOf(" - "));
                }
            }

            // Adds a margin row after each bold row whose label contains "TOTAL ", comparing
            // without regard to case.
            if (_lMostrarbeneficio)
            {
                int i = 0;
                string cText = string.Empty;
                decimal nUnidades = 0m;

                // Rows.Count is read again on every pass, so inserted rows extend the loop. The
                // ++i before InsertAt moves past the new row so it is never examined as a total.
                for (; i < _dtDades.Rows.Count; ++i)
                {
                    DataRow item = _dtDades.Rows[i];
                    if (item.Field<bool>("bold") && item.Field<string>("nomart").Trim().ToUpper().Contains("TOTAL "))
                    {
                        cText = string.Empty;
                        // Drops the first six characters, the length of "TOTAL ", to reuse the
                        // rest of the label. A label of exactly six characters leaves an empty
                        // name.
                        if (item.Field<string>("nomart").Length >= 6)
                        {
                            cText = item.Field<string>("nomart").Substring(6).TrimEnd();
                        }

                        nUnidades = 0;
                        // Margin as a percentage of sales value. For example, sal_importe 200 and
                        // ent_importe 150 give (200 - 150) / 200 * 100 = 25. With no sales value
                        // the margin stays 0 to avoid dividing by zero.
                        if (item.Field<decimal>("sal_importe") != 0)
                        {
                            nUnidades = ((item.Field<decimal>("sal_importe") - item.Field<decimal>("ent_importe")) / item.Field<decimal>("sal_importe")) * 100;
                        }

                        var row = _dtDades.NewRow();
                        row["bold"] = true;
                        // Example label: "Beneficio L1: 25 %", with the percentage rounded by the
                        // percentage mask.
                        row["nomart"] = "Beneficio " + cText + ": " + brinoria.functions.FUNCTIONS.redondeo(nUnidades, _oMascaraPorcent._Mascara_Net).ToString() + " %";
                        // The amount of the same example, 200 - 150 = 50, is placed in the
                        // sales-value column of the new row.
                        row["sal_importe"] = item.Field<decimal>("sal_importe") - item.Field<decimal>("ent_importe");
                        ++i;
                        _dtDades.Rows.InsertAt(row, i);
                    }
                }
            }
            return _dtDades;
        }

        /// <summary>
        /// Evalúa los filtros del tipo documento, para extraer una lista de tipos de movimiento, que podremos utilizar posteriormente
        /// </summary>
        private void EvaluarFiltroPorTipoDocumentos()
        {
            // Reset on every call so the types chosen in an earlier run do not carry over.
            _todoTipoDeDocumento = false;
            _tiposDeDocumentosPermitidos.Clear();

            // Collects filter entries whose keys start with "TipoDocumento". The key suffix
            // (Lista, Unico, Desde or Hasta) decides how the value is read below.
            List<KeyValuePair<string, object>> filtrosTipoDatos = _Filtros.Where(f => f.Key.StartsWith("TipoDocumento")).ToList();
            if (filtrosTipoDatos.Any()) // Si hay filtros especificos sobre tipo documento 
            {
                // A single entry is either a list or a single code. A single entry with any other
                // suffix adds nothing and leaves the list empty.
                if (filtrosTipoDatos.Count.Equals(1)) // solo Hay un filtro
                {
                    var firstFilter = filtrosTipoDatos.First();
                    if (firstFilter.Key.EndsWith("Lista")) // tipo selección lista
                    {
                        // The list value holds document codes. Each code is turned into its enum
                        // member, and an unknown code becomes the member whose value is 0.
                        var dataList = (List<string>)firstFilter.Value;
                        foreach (var item in dataList)
                        {
                            _tiposDeDocumentosPermitidos.Add(ObtenerTipoMovStock(item));
                        }
                    }
                    else if (firstFilter.Key.EndsWith("Unico")) // tipo selección unica
                    {
                        _tiposDeDocumentosPermitidos.Add(ObtenerTipoMovStock((string)firstFilter.Value));
                        return;
                    }
                }
                else
                {
                    // With two or more entries, the Desde and Hasta codes form a range. A missing
                    // end stays "", which ObtenerTipoMovStock maps to the member with value 0.
                    string cTipoDocumentoDesde = "";
                    string cTipoDocumentoHasta = "";

                    // Carga valores del filtro
                    foreach (var filtroDatos in filtrosTipoDatos)
                    {
                        if (filtroDatos.Key.EndsWith("Desde"))
                        {
                            cTipoDocumentoDesde = (string)filtroDatos.Value;
                        }
                        if (filtroDatos.Key.EndsWith("Hasta"))
                        {
                            cTipoDocumentoHasta = (string)filtroDatos.Value;
                        }
                    }

                    int iTipoDocumentoDesde = (int)ObtenerTipoMovStock(cTipoDocumentoDesde);
                    int iTipoDocumentoHasta = (int)ObtenerTipoMovStock(cTipoDocumentoHasta);

                    // The range is inclusive and is compared by the members' integer values. For
                    // example, if Desde maps to 2 and Hasta to 5, the members with values 2, 3, 4
                    // and 5 are allowed. A Desde above Hasta allows nothing.
                    foreach (brinoria.enumerations.eTipoDocumentoMovStock tipoDoc in Enum.GetValues(typeof(brinoria.enumerations.eTipoDocumentoMovStock)))
                    {
                        int iTipoDocumento = (int)tipoDoc;
                        if (iTipoDocumento.CompareTo(iTipoDocumentoDesde) >= 0 && iTipoDocumento.CompareTo(iTipoDocumentoHasta) <= 0)
                        {
                            _tiposDeDocumentosPermitidos.Add(tipoDoc);
                        }
                    }
                }
            }
            else
            {
                // With no type filter every member is allowed. The flag alone is what makes
                // _DataTable run every query and add the prior stock.
                _todoTipoDeDocumento = true;
                foreach (brinoria.enumerations.eTipoDocumentoMovStock tipoDoc in Enum.GetValues(typeof(brinoria.enumerations.eTipoDocumentoMovStock)))
                {
                    _tiposDeDocumentosPermitidos.Add(tipoDoc);
                }
            }
        }

        /// <summary>
        /// Linear search for the first enum member whose __ObtenerCodigo equals the code, compared
        /// with case-sensitive string equality. When nothing matches, it returns the member with
        /// numeric value 0.
        /// </summary>
        private brinoria.enumerations.eTipoDocumentoMovStock ObtenerTipoMovStock(string codigo)
        {
            brinoria.enumerations.eTipoDocumentoMovStock tipoMovStock = 0;

            foreach (brinoria.enumerations.eTipoDocumentoMovStock tipoDoc in Enum.GetValues(typeof(brinoria.enumerations.eTipoDocumentoMovStock)))
            {
                if (tipoDoc.__ObtenerCodigo().Equals(codigo))
                {
                    tipoMovStock = tipoDoc;
                    break;
                }
            }

            return tipoMovStock;
        }

        /// <summary>
        /// Acumula resultados obtenidos de las consultas al gestor
        /// </summary>
        /// <param name="tdtDataTable1">DataTable 1: Base de recogida de datos para acumular los valores devueltos.</param>
        /// <param name="tdtDataTable2">DataTable 2: registros a acumular al primer DataTable</param>
        /// <returns>Devuelve un DataTable con los datos resultantes de unir ambos parámetros</returns>
        private DataTable _Acumular(DataTable tdtDataTable1, DataTable tdtDataTable2)
        {
            // Only a result with rows is merged. If the accumulator is null or empty it is
            // replaced by the new table; otherwise the rows are unioned into it.
            if (tdtDataTable2 is not null && tdtDataTable2.Rows.Count > 0)
            {
                if (tdtDataTable1 is null || tdtDataTable1.Rows.Count == 0)
                {
                    tdtDataTable1 = tdtDataTable2;
                }
                else
                {
                    // SQLUnionDatatable updates tdtDataTable1 through ref, so its return value is
                    // discarded.
                    _ = brinoria.db.DBfunctions.SQLUnionDatatable(ref tdtDataTable1, tdtDataTable2);
                }
            }
            // Keeps an empty result when nothing has accumulated yet. This is how
            // _Stock_Anterior's row-less query still leaves _dtDades with a column layout.
            if (tdtDataTable1 is null)
            {
                tdtDataTable1 = tdtDataTable2;
            }

            return tdtDataTable1;
        }

        /// <summary>
        /// Obtiene los registros de artículos que entran por los documentos de tipo compra
        /// </summary>
        private void _Compra()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Purchase-note lot lines count as entries. The price is the line price after both
            // discounts, for example 100 with 10% and 5% giving 85.5. The value is the line amount
            // per unit times the lot units, for example 200 / 10 × 4 = 80, or 0 when the line has
            // no units. The join matches periodo to the note date's year as trimmed text. The
            // supplier filter is added here and lines with neither units nor weight are skipped.
            _ = brinoria.db.DB.SQLExecEjer(
                " SELECT c.fecha,space(2) as letra,'AC' as tipo,c.proveedor as cuenta,p.nombre as nomcuen, " +
                @" c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.numero as documento,
				  c.unidades as entradas, 000000000000.00000 as salidas,
				  c.peso as ent_peso, 000000000000.00000 as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.precio*(1-(d.dto1/100))*(1-(d.dto2/100)) as precio,
                  iif(d.unidades <> 0, (d.importe/d.unidades)*c.unidades, 0.00) as ent_importe, 0.00 as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBCO") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "D_ALBCOM") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor and
				  d.linia = c.linia and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "PROVEED") + " p ON c.proveedor=p.codigo" +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                _Filtro_String((Dictionary<string, object>)this._Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor") +
                " AND (c.unidades<>0 or c.peso<>0) ",
                ref dtTemp, _Ejercicios);
            // Replaces _dtDades with the merged table that _Acumular returns.
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos que salen por los documentos de tipo venta
        /// </summary>
        private void _Venta()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Sales-note lot lines count as exits. The account comes from the customer on the note
            // line, and the document text is the series letter followed by the number. The value
            // is prorated from the line amount by lot units, as in purchases, and the customer
            // filter is applied on alias d.
            _ = brinoria.db.DB.SQLExecEjer(
                @" SELECT c.fecha,c.letra,'AV' as tipo,d.cliente as cuenta,p.nombre as nomcuen,
				  c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.letra + c.numero as documento,
				  000000000000.00000 as entradas, c.unidades as salidas,
				  000000000000.00000 as ent_peso, c.peso as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.precio*(1-(d.dto1/100))*(1-(d.dto2/100)) as precio,
                  0.00 as ent_importe, iif(d.unidades <> 0, (d.importe/d.unidades)*c.unidades, 0.00) as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBVE") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "D_ALBVEN") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra and
				  d.linia = c.linia and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "CLIENTES") + " p ON d.cliente=p.codigo" +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                _Filtro_String((Dictionary<string, object>)this._Filtros, _Tipo_Filtro_String.Cliente, "d", "cliente") +
                " AND (c.unidades<>0 or c.peso<>0) ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos que salen por los albaranes de regularización
        /// </summary>		
        private void _Regularizacion_Albaran()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Regularisation-note lines count as exits and have no account. Their account-name
            // column holds the regularisation type and its name, or 'SIN TIPO' when the LEFT JOIN
            // finds none. They are valued at cost times weight, or times units when weight is 0;
            // for example 3 units at cost 2 give 6.
            _ = brinoria.db.DB.SQLExecEjer(
            " SELECT c.fecha,space(2) as letra,'AR' as tipo,SPACE(" + _nDigitos + @") as cuenta, COALESCE(r.tipo_reg, '') + ' - ' + COALESCE(tip.nombre, 'SIN TIPO') as nomcuen, " +
            @" c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.numero as documento, 
				  000000000000.00000 as entradas, c.unidades as salidas,
				  000000000000.00000 as ent_peso, c.peso as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.coste as precio,
                  0.00 as ent_importe, iif(d.peso <> 0, d.peso, d.unidades) * d.coste as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
            " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBRE") + " c " +
            " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "C_ALBARE") + " r" +
                            @" on r.empresa = c.empresa and r.numero = c.numero and c.periodo = ltrim(rtrim(str(year(r.fecha)))) " +
            " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "D_ALBARE") + " d" +
                            @" on d.empresa = c.empresa and d.numero = c.numero and d.linia = c.linia and c.periodo = ltrim(rtrim(str(year(r.fecha)))) " +
            " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
            " LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "TIPO_REG") + " tip on tip.codigo = r.tipo_reg" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                " AND (c.unidades<>0 or c.peso<>0) ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos de las regularizaciones de inventario
        /// </summary>		
        private void _Regularizacion_Inventario()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Inventory regularisations are type 'R' and count as entries. Their periodo is
            // derived from the row's own date, and the document code doubles as numero. The join
            // also requires warehouse and date to match. The value uses the average purchase cost
            // times weight, or times units when weight is 0.
            _ = brinoria.db.DB.SQLExecEjer(
                " SELECT c.fecha,space(2) as letra,'R' as tipo,SPACE(" + _nDigitos + @") as cuenta, '' as nomcuen, " +
                @" ltrim(rtrim(str(year(c.fecha)))) as periodo,c.empresa,c.documento as numero,c.articulo,c.lote,c.caducidad,
				  c.documento, 
				  c.unidades as entradas, 000000000000.00000 as salidas,
				  c.peso as ent_peso, 000000000000.00000 as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.pmcom as precio,
                  iif(d.peso <> 0, d.peso, d.unidades) * d.pmcom as ent_importe, 0.00 as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color, a.nombre as nomart, c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTREGUL") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "REGULARI") + " d " +
                                 @" on d.empresa = c.empresa and d.almacen = c.almacen and d.linia = c.linia and 
                                    d.documento = c.documento and c.fecha = d.fecha " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                " AND (c.unidades<>0 or c.peso<>0) ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos que entran por los documentos de tipo depósito compra
        /// </summary>
        private void _Compra_Deposito()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Purchase-deposit lot lines count as entries, priced and valued like purchase notes.
            // Only lines with traspas equal to 0 are included.
            _ = brinoria.db.DB.SQLExecEjer(
                @" SELECT c.fecha,space(2) as letra,'DC' as tipo,c.proveedor as cuenta,p.nombre as nomcuen,
				  c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.numero as documento,
				  c.unidades as entradas, 000000000000.00000 as salidas,
				  c.peso as ent_peso, 000000000000.00000 as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.precio*(1-(d.dto1/100))*(1-(d.dto2/100)) as precio,
                  iif(d.unidades <> 0, (d.importe/d.unidades)*c.unidades, 0.00) as ent_importe, 0.00 as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "D_DEPCOM") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor and
				  d.linia = c.linia and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "PROVEED") + " p ON c.proveedor=p.codigo" +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                _Filtro_String((Dictionary<string, object>)this._Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor") +
                " AND (c.unidades<>0 or c.peso<>0) AND c.traspas=0 ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos que salen por los documentos de tipo venta depósito
        /// </summary>
        private void _Venta_Deposito()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Sales-deposit lot lines count as exits, built like sales notes. Only lines with
            // traspas equal to 0 are included.
            _ = brinoria.db.DB.SQLExecEjer(
                @" SELECT c.fecha,c.letra,'DV' as tipo,d.cliente as cuenta,p.nombre as nomcuen,
				  c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.letra + c.numero as documento,
				  000000000000.00000 as entradas, c.unidades as salidas,
				  000000000000.00000 as ent_peso, c.peso as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.precio*(1-(d.dto1/100))*(1-(d.dto2/100)) as precio,
                  0.00 as ent_importe, iif(d.unidades <> 0, (d.importe/d.unidades)*c.unidades, 0.00) as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPVE") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "D_ALBDEP") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra and
				  d.linia = c.linia and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "CLIENTES") + " p ON d.cliente=p.codigo" +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                _Filtro_String((Dictionary<string, object>)this._Filtros, _Tipo_Filtro_String.Cliente, "d", "cliente") +
                " AND (c.unidades<>0 or c.peso<>0) AND c.traspas=0 ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos que entran por los documentos de tipo producción entrada
        /// </summary>
        private void _Produccion_Entrada()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Production entries are joined to the production header, not to a line. The value is
            // therefore the header weight, or its entry quantity when weight is 0, times its
            // average cost, rather than a share by lot units.
            _ = brinoria.db.DB.SQLExecEjer(
                @" SELECT c.fecha,space(2) as letra,'PC' as tipo,space(" + _nDigitos + @") as cuenta, space(50) as nomcuen,
				  c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.numero as documento,
				  c.unidades as entradas, 000000000000.00000 as salidas,
				  c.peso as ent_peso, 000000000000.00000 as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.pmcom as precio,
                  iif(d.peso <> 0, d.peso, d.entrada) * d.pmcom as ent_importe, 0.00 as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTCPROD") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "C_PROD") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                " AND (c.unidades<>0 or c.peso<>0) ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos que salen por los documentos de tipo producción salida
        /// </summary>
        private void _Produccion_Salida()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Production exits join production lines on linea = linia and are valued at line cost
            // times line weight, or times the exit quantity when weight is 0.
            _ = brinoria.db.DB.SQLExecEjer(
                @" SELECT c.fecha,space(2) as letra,'PD' as tipo,space(" + _nDigitos + @") as cuenta, space(50) as nomcuen,
				  c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.numero as documento,
				  000000000000.00000 as entradas, c.unidades as salidas,
				  000000000000.00000 as ent_peso, c.peso as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.coste as precio,
                  0.00 as ent_importe, iif(d.peso <> 0, d.peso, d.salida) * d.coste as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDPROD") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "D_PROD") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and d.linea = c.linia and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                " AND (c.unidades<>0 or c.peso<>0) ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos que entran por los documentos de tipo transformación entrada
        /// </summary>
        private void _Transformacion_Entrada()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Transformation entries, type TD, join transformation lines and are valued at the
            // line's cost times weight, or times the entry quantity when weight is 0.
            _ = brinoria.db.DB.SQLExecEjer(
                @" SELECT c.fecha,space(2) as letra,'TD' as tipo,space(" + _nDigitos + @") as cuenta, space(50) as nomcuen,
				  c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.numero as documento,
				  c.unidades as entradas, 000000000000.00000 as salidas,
				  c.peso as ent_peso, 000000000000.00000 as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.pc as precio,
                  iif(d.peso <> 0, d.peso, d.entrada) * d.pc as ent_importe, 0.00 as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDTRAN") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "D_TRANS") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and d.linea = c.linia and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                " AND (c.unidades<>0 OR c.peso<>0) ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene los registros de artículos que salen por los documentos de tipo transformación salida
        /// </summary>
        private void _Transformacion_Salida()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // Transformation exits, type TC, join the transformation header and are valued at its
            // unit cost times weight, or times the exit quantity when weight is 0.
            _ = brinoria.db.DB.SQLExecEjer(
                @" SELECT c.fecha,space(2) as letra,'TC' as tipo,space(" + _nDigitos + @") as cuenta, space(50) as nomcuen,
				  c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.numero as documento,
				  000000000000.00000 as entradas, c.unidades as salidas,
				  000000000000.00000 as ent_peso, c.peso as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.costeunit as precio,
                  0.00 as ent_importe, iif(d.peso <> 0, d.peso, d.salida) * d.costeunit as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTCTRAN") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "C_TRANS") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro +
                " and (c.unidades<>0 or c.peso<>0) ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
        }

        /// <summary>
        /// Obtiene el importe del inventario por artículos cuya fecha es anterior a la fecha de inicio del informe (o 
        /// del periodo en caso de que no se especifique este)
        /// </summary>
        private void _Stock_Anterior()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            // The WHERE 1 = 2 condition returns no rows, only the column layout of a purchase
            // query. _Acumular then gives that layout to _dtDades, so the prior-stock rows built
            // below have every column the movement queries will bring.
            _ = brinoria.db.DB.SQLExecEjer(
                @" SELECT c.fecha,space(2) as letra,'AC' as tipo,c.proveedor as cuenta,p.nombre as nomcuen,
				  c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad,
				  c.numero as documento,
				  d.unidades as entradas, d.unidades as salidas,
				  d.peso as ent_peso, d.peso as sal_peso, 
				  a.tipo_pvp, a.unicaja, d.precio,
                  d.importe as ent_importe, d.importe as sal_importe, 
				  c.unidades,c.peso,c.talla,c.color,a.nombre as nomart,c.almacen,000000000000.00000 as uni,000000000000.00000 as pes " +
                " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBCO") + " c " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "D_ALBCOM") + " d " +
                                 @" on d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor and
				  d.linia = c.linia and c.periodo = ltrim(rtrim(str(year(d.fecha)))) " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "PROVEED") + " p ON c.proveedor=p.codigo" +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo=a.codigo" +
                @" WHERE 1 = 2 ",
                ref dtTemp, _Ejercicios);
            _dtDades = _Acumular(_dtDades, dtTemp);
            // The initial value is always replaced. ObtenerDatosLotes, called with filtering on,
            // sets the date from the filters or the period start and returns stock strictly before
            // it.
            DateTime dFecha = DateTime.Today;
            System.Data.DataTable dtStockAnterior = ObtenerDatosLotes(ref dFecha);
            // Start marker for the key of the current lot. It differs from any real key, so the
            // first row with stock always opens a new "I " row.
            string cText = "|@#~";
            foreach (DataRow item in dtStockAnterior.Rows)
            {
                // Lots with neither units nor weight before the start date produce no row.
                if (item.Field<decimal>("unidades") != 0 || item.Field<decimal>("peso") != 0)
                {
                    // Consecutive stock rows with the same article, size, colour and lot are
                    // folded into one "I " row. This only works because ObtenerDatosLotes sorts by
                    // those four columns.
                    if (cText != item.Field<string>("articulo") + item.Field<string>("talla") + item.Field<string>("color") + item.Field<string>("lote"))
                    {
                        var row = _dtDades.NewRow();
                        row["ARTICULO"] = item.Field<string>("articulo");
                        row["TALLA"] = item.Field<string>("talla");
                        row["COLOR"] = item.Field<string>("color");
                        row["LOTE"] = item.Field<string>("lote");
                        if (item.Field<DateTime?>("caducidad") == null)
                        {
                            row["CADUCIDAD"] = DBNull.Value;
                        }
                        else
                        {
                            row["CADUCIDAD"] = item.Field<DateTime>("caducidad");
                        }

                        row["FECHA"] = dFecha;
                        row["TIPO"] = "I ";
                        row["NOMART"] = $"STOCK ACUMULADO ANTERIOR A {dFecha.ToShortDateString()}";
                        row["PRECIO"] = item.Field<decimal>("coste");
                        row["UNIDADES"] = 0;
                        row["PESO"] = 0;
                        row["UNI"] = 0;
                        row["PES"] = 0;
                        row["ENTRADAS"] = 0;
                        row["SALIDAS"] = 0;
                        row["ENT_PESO"] = 0;
                        row["SAL_PESO"] = 0;
                        row["ENT_IMPORTE"] = 0;
                        row["SAL_IMPORTE"] = 0;
                        _dtDades.Rows.Add(row);
                        cText = item.Field<string>("articulo") + item.Field<string>("talla") + item.Field<string>("color") + item.Field<string>("lote");
                    }
                    // Always adds to the last row of _dtDades, which is the "I " row just opened
                    // or matched. For example, 4 units at cost 2 and then 6 units at cost 3 for
                    // one lot give UNIDADES 10 and ENT_IMPORTE 26.
                    _dtDades.Rows[_dtDades.Rows.Count - 1]["UNIDADES"] = Convert.ToDecimal(_dtDades.Rows[_dtDades.Rows.Count - 1]["UNIDADES"]) + item.Field<decimal>("unidades");
                    _dtDades.Rows[_dtDades.Rows.Count - 1]["PESO"] = Convert.ToDecimal(_dtDades.Rows[_dtDades.Rows.Count - 1]["PESO"]) + item.Field<decimal>("peso");
                    _dtDades.Rows[_dtDades.Rows.Count - 1]["UNI"] = Convert.ToDecimal(_dtDades.Rows[_dtDades.Rows.Count - 1]["UNI"]) + item.Field<decimal>("unidades");
                    _dtDades.Rows[_dtDades.Rows.Count - 1]["PES"] = Convert.ToDecimal(_dtDades.Rows[_dtDades.Rows.Count - 1]["PES"]) + item.Field<decimal>("peso");
                    _dtDades.Rows[_dtDades.Rows.Count - 1]["ENTRADAS"] = Convert.ToDecimal(_dtDades.Rows[_dtDades.Rows.Count - 1]["ENTRADAS"]) + item.Field<decimal>("unidades");
                    _dtDades.Rows[_dtDades.Rows.Count - 1]["ENT_PESO"] = Convert.ToDecimal(_dtDades.Rows[_dtDades.Rows.Count - 1]["ENT_PESO"]) + item.Field<decimal>("peso");
                    // The value uses weight when it is non-zero and units otherwise, times the
                    // stock row's cost.
                    _dtDades.Rows[_dtDades.Rows.Count - 1]["ENT_IMPORTE"] = Convert.ToDecimal(_dtDades.Rows[_dtDades.Rows.Count - 1]["ENT_IMPORTE"]) + ((item.Field<decimal>("peso") != 0 ? item.Field<decimal>("peso") : item.Field<decimal>("unidades")) * item.Field<decimal>("coste"));
                }
            }
        }

        /// <summary>
        /// Obtiene los datos con la situación de los lotes en una fecha determinada.
        /// </summary>
        /// <param name="tdFechaIni">Fecha a partir de la cual se obtendrán los datos</param>
        private DataTable ObtenerDatosLotes(ref DateTime tdFechaIni, bool tlFiltro = true)
        {
            // With filtering on, the cut-off date is the single date filter, then the range start,
            // then the period start moved to the lowest exercise. With filtering off, the caller's
            // date is used unchanged.
            if (tlFiltro)
            {
                if ( _Filtros.ContainsKey("FechaUnico"))
                {
                    tdFechaIni = Convert.ToDateTime( _Filtros["FechaUnico"]);
                }
                else if ( _Filtros.ContainsKey("FechaDesde"))
                {
                    tdFechaIni = Convert.ToDateTime( _Filtros["FechaDesde"]);
                }
                else
                {
                    // No date filter was given, so the cut-off starts from the period start
                    // variable.
                    tdFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    if (_Ejercicios.Count() >= 1)
                    {
                        string cUltimoEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
                        foreach (string cEjercicio in _Ejercicios)
                        {
                            // Starts from the current exercise and keeps any non-empty exercise
                            // that sorts lower as a string. It ends at the lowest of the exercises
                            // and the current one.
                            if (!string.IsNullOrEmpty(cEjercicio) && string.Compare(cEjercicio, cUltimoEjercicio) < 0)
                            {
                                cUltimoEjercicio = cEjercicio;
                            }
                        }

                        // Rebuilds the period-start day and month with that exercise as the year.
                        // If the text does not parse as dd/MM/yyyy, for example when the exercise
                        // is not four digits, the cut-off falls back to DateTime.MinValue.
                        string cFecha = $"{tdFechaIni.Day.ToString().PadLeft(2, '0')}/{tdFechaIni.Month.ToString().PadLeft(2, '0')}/{cUltimoEjercicio}";
                        try
                        {
                            tdFechaIni = DateTime.ParseExact(cFecha, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException)
                        {
                            tdFechaIni = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        tdFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    }
                }
            }

            string cFiltro = string.Empty;
            // The condition is strictly before the cut-off, so movements on the cut-off date are
            // left out of the prior stock. The other conditions use alias lt for the lot table and
            // a for the article table.
            cFiltro += " AND lt.fecha < " + brinoria.db.DB.SQLString(tdFechaIni);
            cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Almacen, "lt", "almacen");
            cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Articulo, "lt", "articulo");
            cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
            cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
            cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
            cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Lote, "lt", "lote");
            if (!_oLotesConfig._Sin_Caducidad)
            {
                cFiltro += _Filtro_Fecha( _Filtros, _Tipo_Filtro_Fecha.Caducidad, "lt", "caducidad");
            }

            cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Talla, "lt", "talla");
            cFiltro += _Filtro_String( _Filtros, _Tipo_Filtro_String.Color, "lt", "color");
            DataTable dtStockLote = new Lote()._Stocklote(cFiltro);
            // The sort by article, size, colour and lot is required by _Stock_Anterior, which
            // folds consecutive rows sharing that key. It is skipped when the table is empty.
            if (dtStockLote.Rows.Count > 0)
            {
                dtStockLote.DefaultView.Sort = "ARTICULO ASC, TALLA ASC, COLOR ASC, LOTE ASC ";
                dtStockLote = dtStockLote.DefaultView.ToTable();
            }

            return dtStockLote;
        }

        /// <summary>
        /// Comprueba que los filtros seleccionados son correctos
        /// </summary>
        /// <returns>True si los filtros son correctos o False en caso contrario</returns>
        public override bool _Valid()
        {
            // The listing refuses to run when the module lookup for "LOTES" returns a blank value.
            if (string.IsNullOrWhiteSpace(brinoria.db.DB.SQLValor("MODULOS", "NOMBRE", "LOTES", "NOMBRE", "COMUNES").ToString()))
            {
                _Error_Message = "Para poder ejecutar este listado deberá tener instalado el módulo de trazabilidad.";
                return false;
            }

            // Only checks whether each filter produces any condition text. At least an article or
            // a lot filter is required; the alias passed here does not affect the check.
            if ((string.IsNullOrWhiteSpace(_Filtro_String((Dictionary<string, object>)this._Filtros, _Tipo_Filtro_String.Articulo, "c", "articulo"))) &&
               (String.IsNullOrWhiteSpace(_Filtro_String((Dictionary<string, object>)this._Filtros, _Tipo_Filtro_String.Lote, "c", "lote"))))
            {
                _Error_Message = $@"Debe especificar el código de artículo y/o {_oLotesConfig._Definicion.ToLower()}";
                return false;
            }

            return true;
        }

        /// <summary>
        /// The argument is ignored. Fixed widths for these eight columns are passed to the base
        /// class, and other columns are left to it.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> nColumnsWidth = new Dictionary<string, int>
            {
                { "numero", 70},
                { "cuenta", 70},
                { "nomcuen", 150},
                { "cliprov", 70},
                { "articulo", 80},
                { "nomart", 200},
                { "lote", 70},
                { "caducidad", 80}
            };
            base._SetColumnWidth(nColumnsWidth);
        }

        /// <summary>
        /// Establece las mascaras que se aplicarán a las columnas del informe
        /// </summary>
        public override void _SetColumnMasks()
        {
            // Nothing to mask before results exist.
            if (_Resultados is null)
            {
                return;
            }

            foreach (DataColumn column in _Resultados.Columns)
            {
                switch (column.ColumnName.ToString().Trim())
                {
                    case "entradas":
                    case "salidas":
                        // Unit and weight columns get their masks through the ExtendedProperties
                        // key "Mascara". Add on that collection throws if the key already exists,
                        // so each result table should pass through here once.
                        column.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;

                    case "ent_peso":
                    case "sal_peso":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Peso);
                        break;

                    default:
                        // Columns other than the four quantity columns get no mask here.
                        continue;
                }
            }

            // The base class runs after the masks are attached, so it sees these "Mascara"
            // entries.
            base._SetColumnMasks();
        }
    }
}
