/*
 * Builds a sales listing of suplido lines in one of two modes, chosen by the nAlbaranFacturacom
 * option. In delivery-note mode, it fills the VEN_CA client/article listing with this listing's
 * date, article and client filters, then filters, projects and groups that listing's detail table.
 * In invoice mode, it takes invoice rows from the inherited _ObtenerDatos and then inserts each
 * invoice's suplido breakdown, read from delivery-note lines, right after that invoice's rows. The
 * option helpers at the end drive the report file, the columns, the sort order and whether print
 * grouping runs, so they must agree across _ReportFile, _ReportColumns, _DataTable and
 * _PrintPersonalize. The private _nOrden counter is shared by DatosFacturaTratar and AddSuplidos
 * to give inserted rows their final position.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.objetos;

namespace brinoria.listados.Listados
{
    public class Suplidos : Facturas
    {
        /// <summary>
        /// Running sequence number written to the orden column. DatosFacturaTratar resets it to 1,
        /// and both that loop and AddSuplidos increment it, so breakdown rows get numbers between
        /// the last row of their invoice and the first row of the next one.
        /// </summary>
        private int _nOrden;
        /// <summary>
        /// These four values are read from global variables once, when the object is constructed,
        /// and are not refreshed later. The two flags are used together in _Navigate to decide
        /// whether an invoice number carries a two-character series prefix.
        /// </summary>
        private bool _lFactSer = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_factser"));
        private bool _lSerFact = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// Empty company code disables every navigation in _Navigate, because each branch checks it
        /// before calling _Navegar.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Active fiscal year, compared with each row's ejercicio column so that navigation stays
        /// inside that year.
        /// </summary>
        private string _cAny = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));

        public Suplidos()
        {
        }

        //-------------------- Propiedades --------------------

        public override string _ReportFile
        {
            get
            {
                // Delivery-note mode uses the opc1 report and invoice mode uses opc2; the column
                // list in _ReportColumns is built on the same test, so both must change together.
                if (OpcionAlbaran())
                {
                    return "list_suplidos.opc1.report";
                }
                return "list_suplidos.opc2.report";
            }
        }


        //-------------------- Métodos --------------------

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults run first, so the browse condition set below overrides anything the
            // base put on the article range filter.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //Solo permitimos artículos con marca suplido
            if (toControlsFiltros.ContainsKey("txtArticuloDesdeHasta"))
            {
                txtbox.UserControls.txtArticuloDesdeHasta wtxtArticuloDesdeHasta = (txtbox.UserControls.txtArticuloDesdeHasta)toControlsFiltros["txtArticuloDesdeHasta"];
                // Both ends of the article range browse only articles whose suplidos flag is 1;
                // the "to" browser copies the "from" condition so the two cannot drift apart.
                wtxtArticuloDesdeHasta._oFiltroDesde._Browser_Condicion = " suplidos = 1 ";
                wtxtArticuloDesdeHasta._oFiltroHasta._Browser_Condicion = wtxtArticuloDesdeHasta._oFiltroDesde._Browser_Condicion;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A missing row means nothing is selected, so the method returns without warning.
            if (trRow == null)
            {
                return;
            }

            //No se permite la navegación a mantenimientos/documentos de otro ejercicio diferente a la contabilidad activa (wc_any)
            if (!string.IsNullOrWhiteSpace(Convert.ToString(trRow["ejercicio"])) && _cAny != Convert.ToString(trRow["ejercicio"]))
            {
                // A FormBase is created only to show the warning and is disposed right after,
                // which is why the return follows outside the using block.
                using (FormBase wForm = new FormBase())
                {
                    wForm._MessageBox("No se permite la navegación a mantenimientos/documentos de otro ejercicio diferente al ejercicio activo (" + _cAny + ").", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                return;
            }

            string wNumero;
            switch (tcKeyNavigate)
            {
                //TRIKGGER: Al pulsar el botón del navegador "Ver documento"
                case "Factuven":
                    string wFactura = Convert.ToString(trRow["factura"]);
                    string wSerie = string.Empty;
                    string wDocumento = string.Empty;

                    // wDocumento stays empty when the company or the invoice number is blank,
                    // which makes the code fall through to delivery-note navigation below.
                    if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(wFactura))
                    {
                        //Con serie en la factura, los dos primeros caracteres corresponden a la serie
                        if (_lFactSer && _lSerFact)
                        {
                            // With both series flags on, the first two characters are the series
                            // and the rest is the number padded left to 8. For example "AB  1234"
                            // gives series "AB" and document "    1234"; without series, "1234" is
                            // padded to ten characters as "      1234".
                            wSerie = wFactura.Substring(0, 2);
                            wDocumento = wFactura.Substring(2).Trim().PadLeft(8);
                        }
                        else
                        {
                            wDocumento = wFactura.Trim().PadLeft(10);
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(wDocumento))
                    {
                        // The key list order is company, document, series, matching what the
                        // invoice screen expects; series stays empty when the invoice has no
                        // series prefix.
                        _Navegar(Clases.Listados.Pantalla.Factuven, new List<string>() { _cEmpresa, wDocumento, wSerie }, null);

                        return;
                    }

                    //Proporcionar navegación en los listados de ventas del tipo opc2 (sin desglose de ivas) que trabajan a nivel de albarán
                    if (trRow.Table.Columns.Contains("documento") && trRow.Table.Columns.Contains("serie"))
                    {
                        wDocumento = Convert.ToString(trRow["documento"]);
                        wSerie = Convert.ToString(trRow["serie"]);

                        if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(wDocumento))
                        {
                            _Navegar(Clases.Listados.Pantalla.AlbaVen, new List<string>() { _cEmpresa, wDocumento, wSerie }, null);

                            return;
                        }
                    }
                    // Reaching here means no target could be built, so the button silently does
                    // nothing.
                    break;

                //TRIKGGER: Al pulsar el botón del navegador "Ver cliente"
                case "Cliente":
                    // Invoice-mode rows hold the client in codigo and delivery-note rows hold it
                    // in cliente, so codigo is tried first and cliente is the fallback.
                    wNumero = trRow.Table.Columns.Contains("codigo") ? Convert.ToString(trRow["codigo"]) : "";

                    if (string.IsNullOrEmpty(wNumero))
                    {
                        wNumero = trRow.Table.Columns.Contains("cliente") ? Convert.ToString(trRow["cliente"]) : "";
                    }

                    // The company is checked even though only the client code is passed, so an
                    // empty company code also blocks client navigation.
                    if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(wNumero))
                    {
                        _Navegar(Clases.Listados.Pantalla.Clientes, new List<string>() { wNumero }, null);
                        return;
                    }
                    break;
            }
        }

        //Agregamos dos botones más para posibles navegaciones desde el navegador del Listados.
        public override Dictionary<string, string> _NavigateButtons
        {
            // A new dictionary is returned on every read and the value stored by the setter is
            // never read back here, so these two buttons are always the ones offered.
            get { return new Dictionary<string, string>() { { "Factuven", "Ver documento" }, { "Cliente", "Ver cliente" } }; }
            set { base._NavigateButtons = value; }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // The entity map is rebuilt from scratch on each read, so the keys always match
                // the current mode and never collect duplicates from earlier reads.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                List<string> wColumns = new List<string>();

                // The year column is listed only when more than one fiscal year is being queried.
                if (_Ejercicios.Length > 1)
                {
                    wColumns.Add("multiejercicio");
                }

                if (OpcionAlbaran())
                {
                    // In delivery-note mode the client entity is keyed by cliente, while invoice
                    // mode keys it by codigo; the key has to match the column name that the rows
                    // of each mode actually carry.
                    _dicDefEntidades.Add("factura", new DefEntidad()
                    {
                        _DB = "COMUNES",
                        _Tabla = "PREVI_CL",
                        _Campo = "FACTURA",
                        _Relacion = "",
                        _Empresa = true
                    });

                    _dicDefEntidades.Add("cliente", new DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "CLIENTES",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });

                    _dicDefEntidades.Add("codigosuplido", new DefEntidad()
                    {
                        _DB = "COMUNES",
                        _Tabla = "SUPLIDOS",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });

                    _dicDefEntidades.Add("articulo", new DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "ARTICULO",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });

                    // These names and their order must exist in the table built by
                    // DatosAlbaranTratar and DatosAlbaranAgrupar.
                    wColumns.Add("serie");
                    wColumns.Add("documento");
                    wColumns.Add("factura");
                    wColumns.Add("fecha");
                    wColumns.Add("cliente");
                    wColumns.Add("nombre_cliente");
                    wColumns.Add("articulo");
                    wColumns.Add("suplido");
                    wColumns.Add("nombre_articulo");
                    wColumns.Add("conceptosuplido");
                    wColumns.Add("importesuplido");
                    wColumns.Add("importe");
                }
                else
                {
                    // Invoice mode links the same four entities, but the client is keyed by
                    // codigo, the column name used in the invoice rows.
                    _dicDefEntidades.Add("factura", new DefEntidad()
                    {
                        _DB = "COMUNES",
                        _Tabla = "PREVI_CL",
                        _Campo = "FACTURA",
                        _Relacion = "",
                        _Empresa = true
                    });

                    _dicDefEntidades.Add("codigo", new DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "CLIENTES",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });

                    _dicDefEntidades.Add("codigosuplido", new DefEntidad()
                    {
                        _DB = "COMUNES",
                        _Tabla = "SUPLIDOS",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });

                    _dicDefEntidades.Add("articulo", new DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "ARTICULO",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });

                    // These columns come from the inherited invoice query plus those added in
                    // DatosFacturaTratar, such as articulo, suplido and conceptosuplido.
                    wColumns.Add("factura");
                    wColumns.Add("fecha");
                    wColumns.Add("codigo");
                    wColumns.Add("articulo");
                    wColumns.Add("suplido");
                    wColumns.Add("nombre");
                    wColumns.Add("conceptosuplido");
                    wColumns.Add("divisa");
                    wColumns.Add("importebase");
                    wColumns.Add("divisa_importebase");
                    wColumns.Add("ivatpc");
                    wColumns.Add("importeiva");
                    wColumns.Add("divisa_importeiva");
                    wColumns.Add("recargotpc");
                    wColumns.Add("importerecargo");
                    wColumns.Add("divisa_importerecargo");
                    wColumns.Add("retenciontpc");
                    wColumns.Add("importeretencion");
                    wColumns.Add("importeretencion");
                    wColumns.Add("importesuplido");
                    wColumns.Add("total");
                    wColumns.Add("divisa_total");
                }

                return wColumns;
            }
        }

        public override void _SetColumnMasks()
        {
            // Masks are attached to result columns, so nothing is done before data has been
            // loaded.
            if (_Resultados == null) { return; }

            foreach (DataColumn wColumn in _Resultados.Columns)
            {
                switch (wColumn.ColumnName.ToString().Trim())
                {
                    case "pverde":
                        // ExtendedProperties is a hashtable, so Add fails if the same key is
                        // already on the column; this runs before the base call, which fills in
                        // the remaining columns.
                        wColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                    case "divisa_importebase":
                    case "divisa_importeiva":
                    case "divisa_importerecargo":
                    case "divisa_importeretencion":
                        // Columns with the divisa_ prefix hold amounts in the alternate currency
                        // and use that currency's amount mask instead of the standard one.
                        wColumn.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;
                }
            }

            base._SetColumnMasks();
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Captions for the IVA/IGIC columns are built from _cDesIvaIgic, and the divisa_
            // captions add the currency symbol. The pverde caption is read from a global variable.
            Dictionary<string, string> wtldTranslate = new Dictionary<string, string>(){{ "multiejercicio", "Ejercicio" }, {"codigo", "Cliente" },
                                                           {"importebase", "Base imponible" }, {"divisa_importebase", "Base imponible " + _DivisaConfig.ObtenerSimboloDivisa() },   {"ivatpc", "*% "+_cDesIvaIgic },
                                                           {"importeiva", "*" + _cDesIvaIgic }, {"divisa_importeiva", "*" + _cDesIvaIgic + " " + _DivisaConfig.ObtenerSimboloDivisa() },
                                                           {"recargotpc", "% Recargo" }, {"importerecargo", "Recargo" }, {"divisa_importerecargo", "Recargo " + _DivisaConfig.ObtenerSimboloDivisa() },
                                                           {"retenciontpc", "% Retención" }, {"importeretencion", "Retención" }, {"divisa_importeretencion", "Retención " + _DivisaConfig.ObtenerSimboloDivisa() },
                                                           { "importebeneficio", "Beneficio" },{ "beneficiotpc", "% Beneficio" },{ "importecomision", "Beneficio (comis.)" },{ "comisiontpc", "% Beneficio (comis.)" },
                                                           { "pverde", Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desimpart")) },
                                                           {"importe", "Total" }, {"importesuplido", "Importe Suplido" }, {"conceptosuplido", "Concepto Suplido" }                                                                                                                                                                                        };

            // Entries passed in by the caller replace the defaults with the same key, because they
            // are written by key after the defaults are built.
            if (tldTranslate != null)
            {
                foreach (KeyValuePair<string, string> wItem in tldTranslate)
                {
                    wtldTranslate[wItem.Key] = wItem.Value;
                }
            }

            tldTranslate = wtldTranslate;

            // Only the merged dictionary reaches the base class, so a caller that passes nothing
            // still gets all the captions above.
            base._SetColumnCaptions(tldTranslate);
        }

        public override Boolean _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // Delivery-note data is already grouped by DatosAlbaranAgrupar, so no print grouping
            // columns are added and the base customisation is skipped.
            if (OpcionAlbaran())
            {
                return false;
            }

            // Vamos a mostrar por cliente.
            if (!tdtDataTableListado.Columns.Contains("cliart"))
            {
                tdtDataTableListado.Columns.Add("cliart", typeof(String), string.Empty);
            }

            // Añadimos la agrupación por factura.
            if (!tdtDataTableListado.Columns.Contains("agrup_factu"))
            {
                tdtDataTableListado.Columns.Add("agrup_factu", typeof(String), string.Empty);
            }

            // Añadimos la agrupación por factura y cliente/artículo.
            if (!tdtDataTableListado.Columns.Contains("agrup_factu_cliart"))
            {
                tdtDataTableListado.Columns.Add("agrup_factu_cliart", typeof(String), string.Empty);
            }

            if (!tdtDataTableListado.Columns.Contains("es_articulo"))
            {
                // es_articulo has no default value, so every row gets it in the loop below.
                tdtDataTableListado.Columns.Add("es_articulo", typeof(Boolean));
            }

            // These hold the last non-empty invoice and date. Continuation and breakdown rows have
            // factura blanked, so they inherit the key of the invoice above them, which only works
            // on a table already sorted by orden.
            string wcFecha = "";
            string wcFactura = "";
            string wcCliArt = "";
            foreach (DataRow wLinea in tdtDataTableListado.Rows)
            {
                // When a row has an article, its grouping key is the article; otherwise it is the
                // client code. A row with no client but with a name is also flagged as an article
                // line.
                if (tdtDataTableListado.Columns.Contains("articulo") && !string.IsNullOrWhiteSpace(Convert.ToString(wLinea["articulo"])))
                {
                    wLinea["es_articulo"] = true;
                    wLinea["cliart"] = wLinea["articulo"];
                }
                else
                {
                    wLinea["cliart"] = wLinea["codigo"];
                    wLinea["es_articulo"] = (string.IsNullOrEmpty(Convert.ToString(wLinea["codigo"])) && !string.IsNullOrEmpty(Convert.ToString(wLinea["nombre"])));
                }

                if (!string.IsNullOrEmpty(Convert.ToString(wLinea["factura"])))
                {
                    wcFactura = Convert.ToString(wLinea["factura"]);
                    wcFecha = Convert.ToString(wLinea["fecha"]);
                }

                wcCliArt = Convert.ToString(wLinea["cliart"]);

                // With date "01/02" and invoice "F1", a client row "C9" gets agrup_factu_cliart
                // "01/02F1C9" and agrup_factu "01/02F1", and the breakdown rows below keep
                // "01/02F1".
                wLinea["agrup_factu_cliart"] = string.Format("{0}{1}{2}", wcFecha, wcFactura, wcCliArt);

                wLinea["agrup_factu"] = string.Format("{0}{1}", wcFecha, wcFactura);
            }

            return base._PrintPersonalize(tdtDataTableListado);
        }

        public override DataTable _DataTable()
        {
            DataTable wdtDatos = new DataTable();

            // The same option test picks the report file and the column list, so data, layout and
            // columns always belong to one mode.
            if (OpcionAlbaran())
            {
                wdtDatos = DatosAlbaran();
            }
            else
            {
                wdtDatos = DatosFactura();
            }

            return wdtDatos;
        }

        //-------------------- Métodos Privados --------------------

        private DataTable DatosFactura()
        {
            string wcEjercicio = string.Empty;

            // The entry is removed before it is added, so it ends up as 1 whether or not an
            // earlier call already set it; the inherited query reads it through _Opciones.
            _Opciones.Remove("lSuplidos");
            _Opciones.Add("lSuplidos", 1);

            DataTable wdtResultado = new DataTable();

            // Rows come from the inherited invoice query with the suplidos option set above.
            wdtResultado = _ObtenerDatos();

            // Rows must be sorted with all rows of an invoice next to each other, because
            // DatosFacturaTratar detects invoice changes by comparing each row with the previous
            // and next rows.
            if (OpcionOrden())
            {
                wdtResultado.DefaultView.Sort = ("fecha ASC, factura ASC, EJERCICIO ASC");
            }
            else
            {
                wdtResultado.DefaultView.Sort = ("factura ASC, EJERCICIO ASC");
            }

            // ToTable turns the sorted view into a new table in that order, so the row indexes
            // used later follow the sort.
            wdtResultado = wdtResultado.DefaultView.ToTable();

            // Inserts the breakdown rows and builds per-invoice totals before anything is summed,
            // so the grand total below includes the suplido amounts.
            DatosFacturaTratar(ref wdtResultado);

            // Totalizamos cada factura 
            List<string> wClasificacionTotales;
            // When every currency is shown, the divisa_ columns are left out of the grand total,
            // since amounts in mixed currencies cannot be summed.
            if (_DivisaConfig._DivisaTodas)
            {
                wClasificacionTotales = new List<string>() { "importebase", "importeiva", "importerecargo", "importeretencion", "total_benv", "total_benc", "pverde", "total", "importesuplido" };
            }
            else
            {
                wClasificacionTotales = new List<string>() { "importebase", "importeiva", "importerecargo", "importeretencion", "total_benv", "total_benc", "pverde", "total", "importesuplido", "divisa_importebase", "divisa_importeiva", "divisa_importerecargo", "divisa_importeretencion", "divisa_total" };
            }

            ExtensionesListados.__Totalizar(wdtResultado,
                                            wClasificacionTotales,
                                            10,
                                            "TOTAL FINAL", Clases.Listados._Operacion_Calculo.Suma,
                                            "bold = 1");

            // The year column name is fixed here; the loop below copies it into multiejercicio for
            // every row, including the total row.
            wcEjercicio = "EJERCICIO";

            //gestión del simbolo de la divisa
            wdtResultado = ExtensionesListados.__TransformarSimboloDivisa(wdtResultado, "divisa");


            // Cuando exista multiejercicio ponemos el campo indicado en la posición 1.
            wdtResultado.Columns.Add("multiejercicio", typeof(string));

            foreach (DataRow wLinea in wdtResultado.Rows)
            {
                wLinea["multiejercicio"] = wLinea[wcEjercicio];
            }

            // Breakdown rows added by AddSuplidos are marked vaciar_desglosado, so year and
            // invoice are shown only on the invoice's own rows. The marker column is dropped after
            // use.
            if (wdtResultado.Columns.Contains("vaciar_desglosado"))
            {
                for (int wi = wdtResultado.Rows.Count - 1; wi > -1; wi--)
                {
                    if (wdtResultado.Rows[wi]["vaciar_desglosado"] != DBNull.Value && Convert.ToBoolean(wdtResultado.Rows[wi]["vaciar_desglosado"]))
                    {
                        wdtResultado.Rows[wi]["multiejercicio"] = string.Empty;
                        wdtResultado.Rows[wi]["factura"] = string.Empty;
                    }
                }

                wdtResultado.Columns.Remove("vaciar_desglosado");
            }

            // These columns come from the inherited query and are only removed here, so they must
            // always exist in its result; coste is the one removed conditionally.
            wdtResultado.Columns.Remove("tipoRegIva");
            wdtResultado.Columns.Remove("empresa");
            wdtResultado.Columns.Remove("empresa1");
            wdtResultado.Columns.Remove("tipo_iva");
            wdtResultado.Columns.Remove("tipo_iva1");
            wdtResultado.Columns.Remove("nombre_tipoiva");
            wdtResultado.Columns.Remove("factura1");
            if (wdtResultado.Columns.Contains("coste"))
            {
                wdtResultado.Columns.Remove("coste");
            }

            return wdtResultado;
        }

        private DataTable DatosAlbaran()
        {
            DataTable wdtResultado = new DataTable();
            // A VEN_CA listing form is used as the data source, and this listing's filters are
            // copied into its filter controls one at a time.
            FormListado wFormVentasClienteArticulo = new FormListado("VEN_CA");

            ConfiguradorFiltroVisual wConfiguradorFiltroVisual = new ConfiguradorFiltroVisual();
            // Each _ConvertFilterToVisual call builds a fresh configurator, so the new
            // ConfiguradorFiltroVisual created before it is replaced straight away.
            wConfiguradorFiltroVisual = this._ConvertFilterToVisual("Fecha", this._Filtros);
            ((IEwFiltro)wFormVentasClienteArticulo._Filtros["txtFechaDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(wConfiguradorFiltroVisual);

            wConfiguradorFiltroVisual = new ConfiguradorFiltroVisual();
            wConfiguradorFiltroVisual = this._ConvertFilterToVisual("Articulo", this._Filtros);
            ((IEwFiltro)wFormVentasClienteArticulo._Filtros["txtArticuloDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(wConfiguradorFiltroVisual);

            wConfiguradorFiltroVisual = new ConfiguradorFiltroVisual();
            wConfiguradorFiltroVisual = this._ConvertFilterToVisual("Cliente", this._Filtros);
            ((IEwFiltro)wFormVentasClienteArticulo._Filtros["txtClienteDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(wConfiguradorFiltroVisual);

            ((ewcheckbox)wFormVentasClienteArticulo._Opciones["chMostrarnotasalbara"]).Checked = true;

            // The same remove-then-add keeps the lSuplidos entry at 1 on the borrowed listing.
            wFormVentasClienteArticulo._Listado._Opciones.Remove("lSuplidos");
            wFormVentasClienteArticulo._Listado._Opciones.Add("lSuplidos", 1);

            //Montamos un filtro de conceptos de suplido para la obtención de datos del listado,
            // manteniendo los registros de tipo DEFINICIÓN.
            string wSQLSubConcepSupli = _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.ConceptoSuplidos, "sup", "codigo", Clases.Listados._Operador_Condicional.And, false);

            // Lines that only carry a description (definicion set and tipo_iva empty) always pass
            // the concept filter, so notes stay next to the lines they describe.
            if (!string.IsNullOrWhiteSpace(wSQLSubConcepSupli))
            {
                ((brinoria.listados.Listados.VentasClienteArticulo)wFormVentasClienteArticulo._Listado)._cFiltroConceptoSuplido = " AND ((d.definicion != '' AND d.tipo_iva = '') OR ( 1 = 1  " + wSQLSubConcepSupli + "))";
            }

            // The returned table is not used; the detail rows are read from _RefDtVentasDetalle,
            // which the call fills as a side effect.
            wFormVentasClienteArticulo._Listado._DataTable();
            wdtResultado = ((brinoria.listados.Listados.VentasClienteArticulo)wFormVentasClienteArticulo._Listado)._RefDtVentasDetalle;
            wdtResultado = DatosAlbaranTratar(wdtResultado);

            return wdtResultado;
        }

        private DataTable DatosAlbaranTratar(DataTable tdtVentasDetalle)
        {
            // Null or empty detail is returned as it is, without the multiejercicio and
            // importesuplido columns, so callers must allow for a table that lacks them.
            if (tdtVentasDetalle == null || tdtVentasDetalle.Rows.Count == 0)
            {
                return tdtVentasDetalle;
            }

            // Drops detail lines that do not belong to a suplido (unless all articles are
            // requested) before the new columns are added.
            FiltrarSuplidos(ref tdtVentasDetalle);

            tdtVentasDetalle.Columns.Add("multiejercicio", typeof(string));
            tdtVentasDetalle.Columns.Add("importesuplido", typeof(decimal));

            foreach (DataRow wRow in tdtVentasDetalle.Rows)
            {
                wRow["multiejercicio"] = wRow["EJERCICIO"];
                // importesuplido is filled only on suplido lines; other lines keep DBNull there,
                // while importe keeps the line amount for all lines.
                if (Convert.ToBoolean(wRow["suplido"]))
                {
                    wRow["importesuplido"] = wRow["importe"];
                }
            }

            DataView wdvVentasDetalle = new DataView(tdtVentasDetalle);

            // The serie and documento keys keep all lines of one delivery note together under
            // either the date or the invoice order.
            if (OpcionOrden())
            {
                wdvVentasDetalle.Sort = ("fecha ASC, serie ASC, documento ASC, EJERCICIO ASC");
            }
            else
            {
                wdvVentasDetalle.Sort = ("factura ASC, serie ASC, documento ASC, EJERCICIO ASC");
            }

            // Projects only the listed columns in the view's sort order; every one of them must
            // exist in the detail table or ToTable fails.
            DataTable wdtResultadoTemp = wdvVentasDetalle.ToTable(false,
                                                    "multiejercicio",
                                                    "EJERCICIO",
                                                    "serie",
                                                    "documento",
                                                    "fecha",
                                                    "cliente",
                                                    "nombre_cliente",
                                                    "articulo",
                                                    "nombre_articulo",
                                                    "importe",
                                                    "divisa_importe",
                                                    "importesuplido",
                                                    "factura",
                                                    "documento_linia",
                                                    "serie_linia",
                                                    "linia",
                                                    "conceptosuplido",
                                                    "codigosuplido",
                                                    "suplido");


            DatosAlbaranAgrupar(ref wdtResultadoTemp);

            return wdtResultadoTemp;
        }

        /// <summary>
        /// Groups the rows and copies the group headers back into the visible columns. It returns
        /// the name of the year column, which is "titulo" after the multi-year regrouping, but
        /// DatosAlbaranTratar does not use that value.
        /// </summary>
        private string DatosAlbaranAgrupar(ref DataTable dtQueryTable, Boolean tlDesglose = false)
        {
            // Preparar la lista de columnas a sumar según las condiciones dadas
            List<string> wSum;
            // As in the invoice totals, amounts in the alternate currency are summed only when a
            // single currency is shown.
            if (_DivisaConfig._DivisaTodas)
            {
                wSum = new List<string>() { "importesuplido", "importe" };
            }
            else
            {
                wSum = new List<string>() { "importesuplido", "importe", "divisa_importe" };
            }

            string vlOped_EJERCICIO = string.Empty;

            // The seven grouping columns come back as titulo, titulo1 to titulo6 in the same
            // order, which is the order the loop below reads them in.
            dtQueryTable = ExtensionesListados.__Agrupar(dtQueryTable, new List<string>() { "EJERCICIO", "serie", "documento", "factura", "fecha", "cliente", "nombre_cliente" }, "", wSum, true, true, 5);

            dtQueryTable.Columns.Add("negrita", typeof(Boolean));

            string wc_Ed = string.Empty;

            foreach (DataRow wLinea in dtQueryTable.Rows)
            {
                // Rows with a blank year take the group title when there is one, and otherwise the
                // last title seen, so lines under a header repeat its year. TrimEnd with an empty
                // array trims trailing whitespace.
                if (string.IsNullOrWhiteSpace(Convert.ToString(wLinea["EJERCICIO"])))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(wLinea["titulo"])))
                    {
                        wLinea["EJERCICIO"] = wLinea["titulo"];
                        wc_Ed = Convert.ToString(wLinea["EJERCICIO"]).TrimEnd(new char[] { });
                    }
                    else
                    {
                        wLinea["EJERCICIO"] = wc_Ed;
                    }
                }
                // With tlDesglose, series and document are copied only onto bold rows; the call
                // here uses the default false, so every row gets them.
                if (tlDesglose)
                {
                    if (wLinea["bold"] != DBNull.Value && Convert.ToBoolean(wLinea["bold"]))
                    {
                        wLinea["serie"] = wLinea["titulo1"];
                        wLinea["documento"] = wLinea["titulo2"];
                    }
                }
                else
                {
                    wLinea["serie"] = wLinea["titulo1"];
                    wLinea["documento"] = wLinea["titulo2"];
                }
                wLinea["factura"] = wLinea["titulo3"];
                wLinea["fecha"] = wLinea["titulo4"];
                wLinea["cliente"] = wLinea["titulo5"];
                wLinea["nombre_cliente"] = wLinea["titulo6"];
                wLinea["negrita"] = wLinea["bold"];
            }

            // Eliminar las columnas después de usarlos
            dtQueryTable.Columns.Remove("titulo");
            dtQueryTable.Columns.Remove("codtitulo");
            dtQueryTable.Columns.Remove("titulo1");
            dtQueryTable.Columns.Remove("codtitulo1");
            dtQueryTable.Columns.Remove("titulo2");
            dtQueryTable.Columns.Remove("codtitulo2");
            dtQueryTable.Columns.Remove("titulo3");
            dtQueryTable.Columns.Remove("codtitulo3");
            dtQueryTable.Columns.Remove("titulo4");
            dtQueryTable.Columns.Remove("codtitulo4");
            dtQueryTable.Columns.Remove("titulo5");
            dtQueryTable.Columns.Remove("codtitulo5");

            vlOped_EJERCICIO = "EJERCICIO";

            // With several years, the last row is dropped before the table is grouped again by
            // EJERCICIO, and the year column becomes "titulo".
            if (_Ejercicios.Count() > 1)
            {
                dtQueryTable.Columns.Remove("bold");

                if (dtQueryTable.Rows.Count > 0)
                {
                    dtQueryTable.Rows.RemoveAt(dtQueryTable.Rows.Count - 1);
                }

                List<string> wGroupBy_000 = new List<string>() { "EJERCICIO" };
                List<string> wGroupBy = new List<string>() { "EJERCICIO" };
                dtQueryTable = ExtensionesListados.__Agrupar(dtQueryTable, wGroupBy_000, wGroupBy, wSum, true, "titulo", false, "negrita = true");
                vlOped_EJERCICIO = "titulo";
            }

            return vlOped_EJERCICIO;
        }

        private void DatosFacturaTratar(ref DataTable tdtResultado)
        {
            // Builds the invoice-mode layout: it marks rows, clears the repeated header fields on
            // continuation rows, totals each invoice on its last row, inserts the breakdown rows
            // and finally puts everything in orden order.
            DataTable wdtDesglose = new DataTable();

            string wc_Ant = string.Empty;
            int wn_TALD = 0;
            decimal wn_TOTDRE;
            wn_TOTDRE = 0.0M;
            decimal wn_TOTDRE_D = 0.0M;
            // With an article or suplido-concept filter active, invoices with no breakdown rows
            // are marked for deletion by ExisteAlbaran; with neither filter, every invoice row is
            // kept.
            bool wlExisteFiltroArticuloSuplido = ((!string.IsNullOrWhiteSpace(this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.ConceptoSuplidos, "sup", "codigo", Clases.Listados._Operador_Condicional.And, false))) ||
                                                 (!string.IsNullOrWhiteSpace(this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "b", "articulo", Clases.Listados._Operador_Condicional.And, false))));

            tdtResultado.Columns.Add("orden", typeof(int));
            tdtResultado.Columns.Add("articulo", typeof(string));
            tdtResultado.Columns.Add("bold", typeof(Boolean));
            tdtResultado.Columns.Add("borrar", typeof(Boolean)); //columna auxiliar
            tdtResultado.Columns.Add("vaciar_desglosado", typeof(Boolean));   //columna auxiliar
            tdtResultado.Columns.Add("codigosuplido", typeof(string));
            tdtResultado.Columns.Add("conceptosuplido", typeof(string));
            tdtResultado.Columns.Add("suplido", typeof(Boolean));

            wdtDesglose = _ObtenerDesgloseSuplidos();

            // The count is taken before AddSuplidos appends rows, so the loop never visits the
            // breakdown rows added during it.
            int wi = tdtResultado.Rows.Count;

            _nOrden = 1;

            string wOldfactura = string.Empty;
            string wOldEjercicio = string.Empty;

            // All rows read here (bold, borrar, orden and the invoice fields) belong to the
            // query's own rows; inserted rows get their values in AddSuplidos.
            if (wi > 0)
            {
                for (int wIndice = 0; wIndice < wi; wIndice++)
                {
                    tdtResultado.Rows[wIndice]["bold"] = true;
                    tdtResultado.Rows[wIndice]["borrar"] = ExisteAlbaran(wdtDesglose, wlExisteFiltroArticuloSuplido, tdtResultado.Rows[wIndice].Field<string>("factura"), tdtResultado.Rows[wIndice].Field<string>("EJERCICIO"));
                    // The group key is year + company + invoice. On a change, the previous
                    // invoice's breakdown is added first; the first row passes an empty invoice,
                    // so AddSuplidos adds nothing for it.
                    if (tdtResultado.Rows[wIndice].Field<string>("EJERCICIO") + tdtResultado.Rows[wIndice].Field<string>("empresa") + tdtResultado.Rows[wIndice].Field<string>("factura") != wc_Ant)
                    {
                        // AddSuplidos numbers its rows from the current _nOrden before this row
                        // takes its own number. With invoice A at orden 1 and 2, its breakdown
                        // gets 3 and 4 and invoice B starts at 5.
                        AddSuplidos(wdtDesglose, ref tdtResultado, wOldfactura, wOldEjercicio);
                        wOldfactura = tdtResultado.Rows[wIndice].Field<string>("factura");
                        wOldEjercicio = tdtResultado.Rows[wIndice].Field<string>("EJERCICIO");

                        wc_Ant = tdtResultado.Rows[wIndice].Field<string>("EJERCICIO") + tdtResultado.Rows[wIndice].Field<string>("empresa") + tdtResultado.Rows[wIndice].Field<string>("factura");
                        wn_TALD = 1;

                        wn_TOTDRE = 0.0M;
                        wn_TOTDRE_D = 0.0M;
                    }
                    else
                    {
                        wn_TALD++;
                    }

                    // Every row except the last of an invoice has total set to 0, so the invoice
                    // total appears only once.
                    if ((wIndice + 1 < wi) && (wc_Ant == tdtResultado.Rows[wIndice + 1].Field<string>("EJERCICIO") + tdtResultado.Rows[wIndice + 1].Field<string>("empresa") + tdtResultado.Rows[wIndice + 1].Field<string>("factura")))
                    {
                        tdtResultado.Rows[wIndice]["total"] = 0;
                        tdtResultado.Rows[wIndice]["divisa_total"] = 0;
                    }
                    else
                    {
                        // The accumulators are reset on each new invoice and added to only here,
                        // so the last row's total gains only its own retention. For example, total
                        // 100 with retention 15 becomes 115.
                        wn_TOTDRE = wn_TOTDRE + Convert.ToDecimal(tdtResultado.Rows[wIndice]["importeretencion"]);
                        wn_TOTDRE_D = wn_TOTDRE_D + Convert.ToDecimal(tdtResultado.Rows[wIndice]["divisa_importeretencion"]);

                        tdtResultado.Rows[wIndice]["total"] = Convert.ToDecimal(tdtResultado.Rows[wIndice]["total"]) + wn_TOTDRE;
                        tdtResultado.Rows[wIndice]["divisa_total"] = Convert.ToDecimal(tdtResultado.Rows[wIndice]["divisa_total"]) + wn_TOTDRE_D;
                    }

                    // Continuation rows keep their amounts but lose invoice, date, client and
                    // retention, so these fields appear only on the first row. Retention is
                    // cleared only after the total above has used it.
                    if (wn_TALD > 1)
                    {
                        tdtResultado.Rows[wIndice]["factura"] = string.Empty;
                        tdtResultado.Rows[wIndice]["fecha"] = DBNull.Value;
                        tdtResultado.Rows[wIndice]["codigo"] = string.Empty;
                        tdtResultado.Rows[wIndice]["nombre"] = string.Empty;
                        tdtResultado.Rows[wIndice]["retenciontpc"] = 0.0M;
                        tdtResultado.Rows[wIndice]["importeretencion"] = 0.0M;
                        tdtResultado.Rows[wIndice]["divisa_importeretencion"] = 0.0M;
                    }
                    tdtResultado.Rows[wIndice]["orden"] = _nOrden;
                    _nOrden++;
                }
                // The last invoice has no following row to trigger its breakdown, so it is added
                // after the loop.
                AddSuplidos(wdtDesglose, ref tdtResultado, wOldfactura, wOldEjercicio);
            }

            // Committing before EliminarFilas turns the Delete calls into marks that the following
            // AcceptChanges then removes.
            tdtResultado.AcceptChanges();

            EliminarFilas(ref tdtResultado);

            tdtResultado.AcceptChanges();

            // Sorting by orden puts the appended breakdown rows back under their invoice.
            tdtResultado.DefaultView.Sort = ("orden");
            tdtResultado = tdtResultado.DefaultView.ToTable();
        }

        private void AddSuplidos(DataTable dtDesglose, ref DataTable tdtResultado, string tcFactura, string tcEjercicio)
        {
            // A blank invoice or an empty breakdown adds nothing. Matching is by invoice and year,
            // with both values quoted through DB.SQLString.
            if (dtDesglose.Rows.Count > 0 && !string.IsNullOrWhiteSpace(tcFactura))
            {
                DataRow[] wSuplidos = dtDesglose.Select("factura = " + DB.SQLString(tcFactura) + " And ejercicio = " + DB.SQLString(tcEjercicio));

                foreach (DataRow wFilaSuplidos in wSuplidos)
                {
                    DataRow wFila = tdtResultado.NewRow();

                    wFila["EJERCICIO"] = tcEjercicio;
                    wFila["factura"] = tcFactura;
                    // This marker makes DatosFacturaTratar's caller blank year and invoice on the
                    // row, so it shows as a detail under its invoice.
                    wFila["vaciar_desglosado"] = true;

                    wFila["articulo"] = wFilaSuplidos["articulo"];
                    wFila["nombre"] = wFilaSuplidos["nombre"];
                    wFila["importesuplido"] = wFilaSuplidos["importesuplido"];

                    wFila["codigosuplido"] = wFilaSuplidos["codigosuplido"];
                    wFila["conceptosuplido"] = wFilaSuplidos["conceptosuplido"];
                    wFila["suplido"] = wFilaSuplidos["suplido"];

                    // Tax amounts are zero so the breakdown does not add to the invoice's tax
                    // totals. total takes the line's non-suplido importe, while the suplido amount
                    // goes in importesuplido.
                    wFila["importebase"] = 0.00M;
                    wFila["divisa_importebase"] = 0.00M;
                    wFila["ivatpc"] = 0.00M;
                    wFila["importeiva"] = 0.00M;
                    wFila["divisa_importeiva"] = 0.00M;
                    wFila["recargotpc"] = 0.00M;
                    wFila["importerecargo"] = 0.00M;
                    wFila["divisa_importerecargo"] = 0.00M;
                    wFila["retenciontpc"] = 0.00M;
                    wFila["importeretencion"] = 0.00M;
                    wFila["divisa_importeretencion"] = 0.00M;
                    wFila["total"] = wFilaSuplidos["importe"];

                    wFila["orden"] = _nOrden;
                    // borrar is set to false explicitly so EliminarFilas keeps these rows.
                    wFila["borrar"] = false;
                    _nOrden++;

                    tdtResultado.Rows.Add(wFila);
                }
            }
        }

        private bool ExisteAlbaran(DataTable dtDesglose, bool tlExisteFiltro, string tcFactura, string tcEjercicio)
        {
            // Returns true only when the row should be deleted: a filter is active and the invoice
            // has no matching breakdown row. Without a filter, or with no breakdown table, the row
            // is always kept.
            if (!tlExisteFiltro || dtDesglose == null) { return false; }

            if (dtDesglose.Rows.Count > 0 && !string.IsNullOrWhiteSpace(tcFactura))
            {
                DataRow[] wSuplidos = dtDesglose.Select("factura = " + DB.SQLString(tcFactura) + " And ejercicio = " + DB.SQLString(tcEjercicio));
                if (wSuplidos.Count() > 0) { return false; }
                return true;
            }

            // With a filter active, an empty breakdown or a blank invoice also leads to deletion.
            return true;
        }

        private DataTable _ObtenerDesgloseSuplidos()
        {
            string wsql = string.Empty;

            // The base condition limits rows by company, by invoice date (fecha_fac) and to
            // delivery notes that already have an invoice number.
            wsql = " WHERE " + brinoria.global.EW_GLOBAL._Consolida("a.Empresa", false, false) + " " +
                           _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "a", "fecha_fac", Clases.Listados._Operador_Condicional.And) +
                   "  And a.factura != '' ";

            string wSQLArticulo = _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "b", "articulo", Clases.Listados._Operador_Condicional.And, false);
            // As in DatosAlbaran, description-only lines are always let through the article and
            // concept filters.
            if (!string.IsNullOrWhiteSpace(wSQLArticulo)) { wsql = wsql + " AND ((b.definicion != '' AND b.tipo_iva = '') OR ( 1 = 1  " + wSQLArticulo + "))"; }

            string wSQLConceptoSuplido = _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.ConceptoSuplidos, "sup", "codigo", Clases.Listados._Operador_Condicional.And, false);
            if (!string.IsNullOrWhiteSpace(wSQLConceptoSuplido)) { wsql = wsql + " AND ((b.definicion != '' AND b.tipo_iva = '') OR ( 1 = 1  " + wSQLConceptoSuplido + "))"; }

            DataTable wdtResultado = new DataTable();

            // The amount goes to importe when the line is not a suplido and to importesuplido when
            // it is, so every line fills exactly one of them. Missing suplido code and concept
            // fall back to strings of 2 and 50 spaces.
            string wcSQL = "SELECT a.empresa, a.numero as documento, a.letra as serie, b.linia, a.factura, b.articulo, b.definicion as nombre, " +
                        " case when (b.suplido=0) then (b.importe) else (0) end  as importe, " +
                        " case when (b.suplido=1) then (b.importe) else (0) end  as importesuplido, " +
                        DB.SQLNvl("sup.codigo", DB.SQLString(new string(' ', 2))) + " as codigosuplido, " +
                        DB.SQLNvl("sup.nombre", DB.SQLString(new string(' ', 50))) + " as conceptosuplido, b.escandal, b.suplido ";



            String wcFROM = " FROM " + DB.SQLDatabase("", "c_albven") + " a " +
                                      " INNER JOIN " + DB.SQLDatabase("", "d_albven") + " b ON a.empresa = b.empresa AND a.numero = b.numero AND a.letra = b.letra " +
                                      " LEFT JOIN " + DB.SQLDatabase("", "articulo") + " art ON b.articulo = art.codigo " +
                                      " LEFT JOIN " + DB.SQLDatabase("COMUNES", "suplidos") + " sup ON art.csuplido = sup.codigo ";

            String wcSqlTotal = wcSQL + wcFROM + wsql;

            // Nos quedamos con las líneas de los albaranes que contienen algún suplido
            wcSqlTotal = " select sup_a.* from ( " + wcSqlTotal + ") as sup_a " +
                              " INNER JOIN ( " +
                              "select distinct a.empresa, a.numero, a.letra " +
                               " from " + DB.SQLDatabase("", "C_ALBVEN") + " a " +
                               " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " b " +
                               "   ON a.empresa = b.empresa AND a.numero = b.numero AND a.letra = b.letra" +
                               " LEFT JOIN " + DB.SQLDatabase("", "ARTICULO") + " art " +
                               "   ON b.articulo = art.codigo " +
                               " LEFT JOIN " + DB.SQLDatabase("COMUNES", "SUPLIDOS") + " sup " +
                               "   ON art.csuplido = sup.codigo "

                             + wsql + " and b.suplido = 1" +

                              ") as sup_b " +
                               " on sup_a.EMPRESA = sup_b.EMPRESA and sup_a.documento = sup_b.numero and sup_a.serie = sup_b.letra";
            // The query runs across every selected fiscal year.
            DB.SQLExecEjer(wcSqlTotal, ref wdtResultado, _Ejercicios);
            FiltrarSuplidos(ref wdtResultado);
            return wdtResultado;
        }

        private void FiltrarSuplidos(ref DataTable tdtResultado)
        {
            if (tdtResultado == null || tdtResultado.Rows.Count == 0)
            {
                return;
            }

            // Sorting by company, document, series and line puts each suplido line before the
            // lines that follow it in the same note, which the escandal comparison below relies
            // on.
            tdtResultado.DefaultView.Sort = ("empresa ASC, documento ASC, serie ASC, linia ASC");
            tdtResultado = tdtResultado.DefaultView.ToTable();

            // When the option asks for all articles, the rows are only sorted and nothing is
            // dropped.
            if (OpcionArticulos())
            {
                return;
            }

            tdtResultado.Columns.Add("borrar", typeof(Boolean));

            string wcLotesActual = "";

            foreach (DataRow wRow in tdtResultado.Rows)
            {
                if (Convert.ToBoolean(wRow["suplido"]))
                {
                    // The key is rebuilt by moving the first three characters to the end. For
                    // example, "ABC123" gives "123ABC". Every following non-suplido line must have
                    // exactly this trimmed escandal to stay.
                    wcLotesActual = Convert.ToString(wRow["escandal"]).Trim();
                    wcLotesActual = !string.IsNullOrEmpty(wcLotesActual) ? wcLotesActual.Substring(3).Trim() + wcLotesActual.Substring(0, 3).Trim() : "";
                }
                else
                {
                    // Non-suplido lines with a blank escandal, or with one that differs from the
                    // key of the last suplido line, are marked for deletion. Suplido lines
                    // themselves are never marked.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(wRow["escandal"])) || Convert.ToString(wRow["escandal"]).Trim() != wcLotesActual)
                    {
                        wRow["borrar"] = true;
                    }
                }
            }

            // Committing first makes Delete mark the rows as deleted instead of removing them at
            // once, and the backward loop in EliminarFilas keeps the indexes valid.
            tdtResultado.AcceptChanges();

            EliminarFilas(ref tdtResultado);
        }

        private void EliminarFilas(ref DataTable tdtResultado)
        {
            // The loop runs backwards so a row marked deleted is never read again. Rows with
            // DBNull in borrar are kept.
            for (int wi = tdtResultado.Rows.Count - 1; wi > -1; wi--)
            {
                if (tdtResultado.Rows[wi]["borrar"] != DBNull.Value && Convert.ToBoolean(tdtResultado.Rows[wi]["borrar"]))
                {
                    tdtResultado.Rows[wi].Delete();
                }
            }

            // The helper column is dropped and the deletions are committed, so callers get a clean
            // table without it.
            tdtResultado.Columns.Remove("borrar");
            tdtResultado.AcceptChanges();
        }

        private Boolean OpcionAlbaran()
        {
            // A value of 0, which is also the default when the option is missing, selects
            // delivery-note mode.
            if (_Opcion_Entero("nAlbaranFacturacom", 0) == 0) { return true; }
            return false;
        }

        private Boolean OpcionArticulos()
        {
            // A value of 0, also the default, makes FiltrarSuplidos keep every line.
            if (_Opcion_Entero("nTodoslosarticulos", 0) == 0) { return true; }
            return false;
        }

        private Boolean OpcionOrden()
        {
            // A value of 0, also the default, sorts by date before the invoice or document number.
            if (_Opcion_Entero("nFechaNumerodefact", 0) == 0) { return true; }
            return false;
        }

        public override void _NavigateMante(string tcKeyNavigate, DataRow trRowList, string tcNombreMante, string tcCodigo)
        {
            //Al navegar desde la factura al mantenimiento de previsiones de cobro.
            if (tcKeyNavigate.ToUpper() == "FACTURA" && tcNombreMante.ToUpper() == "PREV_COB")
            {
                List<brinoria.cliente.PrevisionCobro> wliPrevisiones;
                brinoria.cliente.PrevisionCobro wPrevCobro = new brinoria.cliente.PrevisionCobro();
                wPrevCobro._Factura = tcCodigo;
                wPrevCobro._Empresa = brinoria.global.EW_GLOBAL._Empresa._Codigo;
                wliPrevisiones = wPrevCobro._Lista_Previsiones(brinoria.cliente.PrevisionCobro.EstadoPrevisiones.Todas);

                if (wliPrevisiones.Count > 0)
                {
                    tcCodigo = wliPrevisiones[0]._Codigo;
                }

            }

            base._NavigateMante(tcKeyNavigate, trRowList, tcNombreMante, tcCodigo);
        }
    }
}
