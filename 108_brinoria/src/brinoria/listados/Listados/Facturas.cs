/*
 * Builds the sales invoice listing as a DataTable for the reporting base class. _SetDefaultValues
 * binds the option controls and wires handlers that keep clashing options apart, _Valid copies the
 * chosen options into fields, and _DataTable then builds the rows. _DataTable calls _ObtenerDatos,
 * which runs one SQL statement over the selected fiscal years joining VAT register lines with
 * delivery-note profit figures and invoice totals, then adds supplements, non-subject invoices and
 * unregistered invoices and applies the salesperson filter. datatableFinalImprovement orders the
 * rows and inserts per-article rows, and _DataTable adds the VAT summary and totals. _Valid must
 * run first, because the fields it sets drive the SQL fragments, the column list and the report
 * template.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.listados.DataAccess;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using System.Web.Script.Serialization;

#endregion USING

namespace brinoria.listados.Listados
{
    /// <summary>Listado de Facturas.</summary>
    public class Facturas : Clases.Listados
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Default constructor: the user's special option decides _bNoVerBeneficio, which hides the
        /// profit controls in _SetDefaultValues and forces profit and commission off in _Valid; the
        /// concrete FacturasVentaDA is created for the salesperson filter.
        /// </summary>
        public Facturas()
        {
            _bNoVerBeneficio = brinoria.usuario.Usuario._This._Opcesp("0015");
            _facturasVentaDA = new FacturasVentaDA();
        }

        /// <summary>
        /// Constructor that receives the data access object used only by filtroVendedorFacturas; it
        /// leaves _bNoVerBeneficio at false, so every profit option stays available with this
        /// constructor.
        /// </summary>
        public Facturas(IFacturasVentaDA facturasVentaDA)
        {
            _facturasVentaDA = facturasVentaDA;
        }

        #endregion CONSTRUCTOR

        #region VARIABLES

        //Variables Campos
        private int _nBeneficio;
        /// <summary>
        /// Running sequence written into the "orden" column by datatableFinalImprovement; the final
        /// sort on that column places inserted article rows right after the invoice they belong to.
        /// </summary>
        private int _nOrden;

        //Opciones
        private bool _lPVerdeSel;

        /// <summary>
        /// Set by _Valid from the "lDesglosado" option; here it only adds the "articulo" column and
        /// its entity to _ReportColumns, while datatableFinalImprovement reads the option again to
        /// decide whether article rows are inserted.
        /// </summary>
        private bool _lDesglosarBeneficio;
        /// <summary>
        /// Assigned inside _ObtenerDatos and read afterwards by _DataTable for the sort order and
        /// for per-year grouping, so its value is only current once _ObtenerDatos has run for this
        /// execution.
        /// </summary>
        private bool _lAgrupadoporejercicio;

        //ewCheckbox
        private ewcheckbox _ochSepararFacturasRectificativas;

        /// <summary>
        /// Option checkboxes are stored here by _SetDefaultValues only when their key is present in
        /// the options dictionary, so each field stays null when the screen lacks that control or
        /// when the profit branch is skipped.
        /// </summary>
        private ewcheckbox _ochSepararFacturasTickets;
        private ewcheckbox _ochResumenIva;
        private ewcheckbox _ochFacturasPuntoVerdre;
        private ewcheckbox _ochCalculoBeneficio;
        private ewcombobox _ocmbCalculoBeneficio;
        private ewcheckbox _ochDesglosarBeneficio;
        private ewcheckbox _ochIncluirBeneficio;
        private ewcheckbox _ochIncluirImporteExentas;

        /// <summary>
        /// Used only by filtroVendedorFacturas to ask which invoices satisfy the salesperson filter
        /// in a given fiscal year.
        /// </summary>
        private IFacturasVentaDA _facturasVentaDA;

        //Opciones especiales del Usuario
        private bool _bNoVerBeneficio;
        /// <summary>
        /// Both start true and are overwritten in _Valid; together they choose the report template,
        /// the profit and commission columns, and whether _getFiltroBeneficio and
        /// _getFiltroComision emit any SQL at all.
        /// </summary>
        private bool _lBeneficio = true;
        private bool _lComision = true;
        /// <summary>
        /// Global configuration read once when the instance is created; a later change to those
        /// globals is not seen by an existing instance of this listing.
        /// </summary>
        private readonly bool _lTorbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));
        private readonly bool _lPVerde = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_pverde"));
        private readonly bool _lFactSer = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_factser"));
        private readonly bool _lSerFact = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serfact"));
        private readonly bool _lPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso"));
        /// <summary>
        /// _cEmpresa only guards navigation, while _cAny is converted to an integer in
        /// facturasNoContabilizadas to work out how many years back an invoice lies, and it fixes
        /// the previ_cl period when llEjercicioPartido is set.
        /// </summary>
        private readonly string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        private readonly string _cAny = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Decimal places used to round the early-payment discount in _ObtenerDesgloseBeneficio;
        /// the SQL profit fragments use a fixed value of 2 instead.
        /// </summary>
        private readonly int _nDecimales = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_decimales"));
        private readonly bool _lSuplidos = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_suplidos"));
        private readonly bool llEjercicioPartido = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Parti"));
        /// <summary>
        /// True for the AsesorContable flavour; it hides salesperson and profit controls in
        /// _SetDefaultValues and forces _nBeneficio to 0 in _Valid, which selects the
        /// margin-over-sales formula.
        /// </summary>
        private readonly bool asesorcontable = brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.AsesorContable;

        #endregion VARIABLES

        #region INTERFACE

        /// <summary>Nombre del fichero de report (.report).</summary>
        public override string _ReportFile
        {
            // Template chosen from fields set by _Valid: the pverde selection overrides
            // everything, otherwise profit and commission decide. Example: _lBeneficio true and
            // _lComision false gives opc2; both true gives opc3; both false gives opc1.
            get
            {
                if (_lPVerdeSel)
                    return "list_facturas.opc4.report";
                if (!_lBeneficio && !_lComision)
                    return "list_facturas.opc1.report";
                if (_lBeneficio && !_lComision)
                    return "list_facturas.opc2.report";
                return "list_facturas.opc3.report";
            }
        }

        /// <summary>Navegación contextual.</summary>
        /// <param name="tcKeyNavigate">Nombre de la pantalla a navegar.</param>
        /// <param name="trRow">Registro de donde se obtiene el campo clave de navegación.</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Navigation needs a row; the invoice number and fiscal year come from that row and
            // the company from global configuration, and any blank value makes the method return
            // without navigating.
            if (trRow == null)
                return;
            string lcFactura = Convert.ToString(trRow["factura"]);
            string lcEjercicio = Convert.ToString(trRow["ejercicio"]);
            if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcFactura) && !string.IsNullOrWhiteSpace(lcEjercicio))
                switch (tcKeyNavigate)
                {
                    case "Factuven":
                        {
                            string lcLetra = string.Empty,
                            lcFactuven = string.Empty;
                            // With both series flags on, the first two characters of the number
                            // are the series letter and the rest is right-aligned to 8; otherwise
                            // the whole number is right-aligned to 10. Example: "A 123" gives
                            // letter "A " and number "     123".
                            if (_lFactSer && _lSerFact)
                            {
                                lcLetra = lcFactura.Substring(0, 2);
                                lcFactuven = lcFactura.Substring(2).Trim().PadLeft(8);
                            }
                            else
                                lcFactuven = lcFactura.Trim().PadLeft(10);
                            // A number that was all blanks pads to spaces only and is rejected
                            // here, so no navigation happens for it.
                            if (!string.IsNullOrWhiteSpace(lcFactuven))
                                _Navegar(Pantalla.Factuven, new List<string> { _cEmpresa, lcFactuven, lcLetra, lcEjercicio });
                        }
                        break;

                    case "Cliente":
                        {
                            // "codigo" holds cli.clienteerp instead of cli.codigo when _lTorbetro
                            // is set (see _ObtenerDatos), so the value passed to the clients
                            // screen follows that same choice.
                            string lcCliente = Convert.ToString(trRow["codigo"]);
                            if (!string.IsNullOrWhiteSpace(lcCliente))
                                _Navegar(Pantalla.Clientes, new List<string> { lcCliente });
                        }
                        break;
                }
        }

        /// <summary>Diccionario de nombre de posibles botones de navegación y etiquetas.</summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            // The getter builds a new dictionary on every read, so it always returns these two
            // buttons; a value given to the setter is stored in the base but this getter does not
            // return it.
            get
            {
                return new Dictionary<string, string>
                {
                    { "Factuven", "Ver documento" },
                    { "Cliente", "Ver cliente" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Exportación a CSV
        /// </summary>
        public override bool _ExportarCSV(ref string tcNombreFichero)
        {
            // Delegates to the base generic CSV export; tcNombreFichero is passed on by value, so
            // the caller's ref variable is left unchanged by this override.
            return ExportacionCSVGenerica(tcNombreFichero);
        }

        /// <summary>Cargar los valores por defecto.</summary>
        /// <param name="toControlsFiltros">Diccionario de nombres de controles de filtros de pantalla y sus instancias.</param>
        /// <param name="toControlsOpciones">Diccionario de nombres de controles de opciones de pantalla y sus instancias.</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //folio VS18 14364 - Si el sabor es asesor contable, se quitan algunos cambos del informe.
            if (asesorcontable)
            {
                ((Control)toControlsFiltros["txtVendedorDesdeHasta"]).Visible = false;
                ((Control)toControlsOpciones["chCalculodelporcenta"]).Visible = false;
                ((Control)toControlsOpciones["cmbVentaCompracombo"]).Visible = false;
                ((Control)toControlsOpciones["chIncluircolumnasdeb"]).Visible = false;
            }

            //Filtros
            if (!_lSerFact && toControlsFiltros.ContainsKey("txtSerieDesdeHasta"))
                ((brinoria.txtbox.UserControls.txtSerieDesdeHasta)toControlsFiltros["txtSerieDesdeHasta"]).Visible = false;
            //Opciones
            if (toControlsOpciones.ContainsKey("chSepararfacturasrec"))
            {
                // Each option below is captured only when its key exists. The rectifying-invoice
                // split is visible unless _lTorbetro is set or both series flags are on, and it
                // starts checked whenever _lTorbetro is off, even while hidden.
                _ochSepararFacturasRectificativas = (ewcheckbox)toControlsOpciones["chSepararfacturasrec"];
                _ochSepararFacturasRectificativas.Visible = !_lTorbetro && (!_lFactSer || !_lSerFact);
                _ochSepararFacturasRectificativas.Checked = !_lTorbetro;
            }
            if (toControlsOpciones.ContainsKey("chSepararfacturasdet"))
            {
                // The ticket split is hidden when _lTorbetro is set, or for the advisor flavour
                // when wl_ConceptosFacturables is on; its checked state copies its visibility, so
                // a hidden box is always unchecked.
                _ochSepararFacturasTickets = (ewcheckbox)toControlsOpciones["chSepararfacturasdet"];
                _ochSepararFacturasTickets.Visible = !_lTorbetro && (!EW_GLOBAL._EsAsesorContable || !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")));
                _ochSepararFacturasTickets.Checked = _ochSepararFacturasTickets.Visible;
            }
            if (toControlsOpciones.ContainsKey("chResumenIVA"))
            {
                // The label uses the configured tax name; the handler attached here unchecks the
                // pverde option whenever the VAT summary is checked.
                _ochResumenIva = (ewcheckbox)toControlsOpciones["chResumenIVA"];
                _ochResumenIva.Text = "Resumen de " + _cDesIvaIgic.ToUpper();
                _ochResumenIva.CheckedChanged += _ochResumenIva_CheckedChanged;
            }
            if (toControlsOpciones.ContainsKey("chFacturasdePuntoVer"))
            {
                // Shown only when _lPVerde is configured; its label comes from the wc_desimpart
                // global and its handler clears the VAT summary and the profit options when it
                // gets checked.
                _ochFacturasPuntoVerdre = (ewcheckbox)toControlsOpciones["chFacturasdePuntoVer"];
                _ochFacturasPuntoVerdre.Text = "Facturas de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_desimpart")).Trim();
                _ochFacturasPuntoVerdre.Visible = _lPVerde;
                _ochFacturasPuntoVerdre.CheckedChanged += _ochFacturasPuntoVerdre_CheckedChanged;
            }
            // For users who may not see profit, the three profit controls are hidden and never
            // stored, so _ochCalculoBeneficio, _ochDesglosarBeneficio and _ochIncluirBeneficio
            // stay null; the pverde handler checks for that null.
            if (_bNoVerBeneficio == true)
            {
                if (toControlsOpciones.ContainsKey("chCalculodelporcenta"))
                    ((Control)toControlsOpciones["chCalculodelporcenta"]).Visible = false;
                if (toControlsOpciones.ContainsKey("cmbVentaCompracombo"))
                    ((Control)toControlsOpciones["cmbVentaCompracombo"]).Visible = false;
                if (toControlsOpciones.ContainsKey("chIncluircolumnasdeb"))
                    ((Control)toControlsOpciones["chIncluircolumnasdeb"]).Visible = false;
            }
            else
            {
                // Otherwise the profit controls are stored and get handlers; chDesglosado is
                // captured only on this branch, so it is never bound when _bNoVerBeneficio is
                // true.
                if (toControlsOpciones.ContainsKey("chCalculodelporcenta"))
                {
                    _ochCalculoBeneficio = (ewcheckbox)toControlsOpciones["chCalculodelporcenta"];
                    _ochCalculoBeneficio.CheckedChanged += _ochCalculodebeneficio_CheckedChanged;
                }
                if (toControlsOpciones.ContainsKey("cmbVentaCompracombo"))
                {
                    _ocmbCalculoBeneficio = (ewcombobox)toControlsOpciones["cmbVentaCompracombo"];
                }
                if (toControlsOpciones.ContainsKey("chDesglosado"))
                {
                    _ochDesglosarBeneficio = (ewcheckbox)toControlsOpciones["chDesglosado"];
                    _ochDesglosarBeneficio.CheckedChanged += _ochDesglosarBeneficio_CheckedChanged;
                }
                if (toControlsOpciones.ContainsKey("chIncluircolumnasdeb"))
                {
                    _ochIncluirBeneficio = (ewcheckbox)toControlsOpciones["chIncluircolumnasdeb"];
                    _ochIncluirBeneficio.CheckedChanged += _ochIncluirBeneficio_CheckedChanged;
                }
            }
            // The non-subject invoices option gets a fixed label and starts checked, so
            // _ObtenerDatos merges the iva_exen invoices unless the user clears it.
            if (toControlsOpciones.ContainsKey("chIncluirimportedela"))
            {
                _ochIncluirImporteExentas = (ewcheckbox)toControlsOpciones["chIncluirimportedela"];
                _ochIncluirImporteExentas.Text = "Incluir importe de las facturas no sujetas";
                _ochIncluirImporteExentas.Checked = true;
            }
        }

        /// <summary>
        /// Checking "include commission columns" unchecks the pverde option; these handlers act
        /// only on a check, so a cascaded uncheck does not trigger further changes.
        /// </summary>
        private void _ochIncluirBeneficio_CheckedChanged(object sender, EventArgs e)
        {
            if (_ochIncluirBeneficio.Checked)
            {
                _ochFacturasPuntoVerdre.Checked = false;
            }
        }

        /// <summary>
        /// Checking the VAT summary unchecks the pverde option, since the pverde layout has no VAT
        /// columns to summarise.
        /// </summary>
        private void _ochResumenIva_CheckedChanged(object sender, EventArgs e)
        {
            if (_ochResumenIva.Checked)
            {
                _ochFacturasPuntoVerdre.Checked = false;
            }
        }

        /// <summary>
        /// Checking pverde clears the VAT summary and all three profit options; each uncheck fires
        /// the other handler, which does nothing because it only reacts when its own box becomes
        /// checked.
        /// </summary>
        private void _ochFacturasPuntoVerdre_CheckedChanged(object sender, EventArgs e)
        {
            if (_ochFacturasPuntoVerdre.Checked)
            {
                _ochResumenIva.Checked = false;
                if (_ochCalculoBeneficio != null)
                {
                    _ochCalculoBeneficio.Checked = false;
                }
                if (_ochDesglosarBeneficio != null)
                {
                    _ochDesglosarBeneficio.Checked = false;
                }
                if (_ochIncluirBeneficio != null)
                {
                    _ochIncluirBeneficio.Checked = false;
                }
            }
        }

        /// <summary>
        /// Checking the per-article breakdown unchecks the pverde option, keeping the breakdown and
        /// the pverde layout from being selected together.
        /// </summary>
        private void _ochDesglosarBeneficio_CheckedChanged(object sender, EventArgs e)
        {
            if (_ochDesglosarBeneficio.Checked)
            {
                _ochFacturasPuntoVerdre.Checked = false;
            }
        }

        /// <summary>
        /// When profit calculation is turned on, an information box is shown unless
        /// _EjecucionInformeConfigurable is set, and pverde is cleared; when it is turned off,
        /// breakdown and commission are cleared too, matching _Valid, which rejects commission
        /// without profit.
        /// </summary>
        private void _ochCalculodebeneficio_CheckedChanged(object sender, EventArgs e)
        {
            if (_ochCalculoBeneficio.Checked)
            {
                if (!_EjecucionInformeConfigurable)
                {
                    FUNCTIONS._MessageBox("Se calculará el beneficio de todas aquellas facturas que han sido generadas por la entrada de los albaranes de venta." + Environment.NewLine + Environment.NewLine + "Recuerde que todas las facturas entradas desde el generador de ventas no se tendrán en cuenta para el cálculo del beneficio.", "Listado de facturas", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                _ochFacturasPuntoVerdre.Checked = false; //No se pueden incluir las facturas de puntoVerde
            }
            else
            {
                _ochDesglosarBeneficio.Checked = false;
                _ochIncluirBeneficio.Checked = false;
            }
        }

        /// <summary>Columnas de los resultados del listado.</summary>
        public override List<string> _ReportColumns
        {
            // Rebuilt on every read from fields set by _Valid. _dicDefEntidades maps "factura" to
            // C_ALBVEN.FACTURA, "factura2" to C_FACTUVEN.NUMERO and "codigo" to CLIENTES.CODIGO,
            // which is why _DataTable fills a separate factura2 column.
            get
            {
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();
                this._dicDefEntidades.Add("factura", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                this._dicDefEntidades.Add("factura2", new DefEntidad() { _DB = "GESTION", _Tabla = "C_FACTUVEN", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                this._dicDefEntidades.Add("codigo", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                List<string> llstCampos = new List<string>();
                // The "multiejercicio" column leads the list only when more than one fiscal year
                // is selected; _DataTable fills it from "titulo" or "EJERCICIO".
                if (_Ejercicios.Length > 1)
                    llstCampos.Add("multiejercicio");
                // The pverde layout shows only identifying columns and the pverde amount; the VAT,
                // profit and total columns are left out.
                if (_lPVerdeSel == true)
                {
                    llstCampos.Add("factura");
                    llstCampos.Add("siiframod");
                    llstCampos.Add("fecha");
                    llstCampos.Add("codigo");
                    llstCampos.Add("nombre");
                    llstCampos.Add("pverde");
                }
                else
                {
                    llstCampos.Add("factura");
                    llstCampos.Add("siiframod");
                    llstCampos.Add("fecha");
                    llstCampos.Add("codigo");
                    // The article column and its entity exist only when the breakdown is selected,
                    // so the rows inserted by datatableFinalImprovement have a place for their
                    // article code.
                    if (_lDesglosarBeneficio)
                    {
                        this._dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        llstCampos.Add("articulo");
                    }
                    llstCampos.Add("nombre");
                    llstCampos.Add("divisa");

                    llstCampos.Add("importebase");
                    llstCampos.Add("divisa_importebase");
                    llstCampos.Add("ivatpc");
                    llstCampos.Add("importeiva");
                    llstCampos.Add("divisa_importeiva");
                    llstCampos.Add("recargotpc");
                    llstCampos.Add("importerecargo");
                    llstCampos.Add("divisa_importerecargo");
                    llstCampos.Add("retenciontpc");
                    llstCampos.Add("importeretencion");
                    llstCampos.Add("divisa_importeretencion");
                    // Profit, commission and supplement pairs are each conditional, and their
                    // order here is the column order of the listing, just before the totals.
                    if (_lBeneficio == true)
                    {
                        llstCampos.Add("importebeneficio");
                        llstCampos.Add("beneficiotpc");
                    }
                    if (_lComision == true)
                    {
                        llstCampos.Add("importecomision");
                        llstCampos.Add("comisiontpc");
                    }
                    if (_lSuplidos == true)
                    {
                        llstCampos.Add("importesuplido");
                        llstCampos.Add("divisa_importesuplido");
                    }

                    llstCampos.Add("total");
                    llstCampos.Add("divisa_total");
                }
                // The SII days column is appended in both layouts when both SII globals are true;
                // _SetColumnCaptions uses the same condition for the lSii report filter.
                if ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisosventas"))))
                    llstCampos.Add("sii_dias");

                return llstCampos;
            }
        }

        /// <summary>Máscaras de las columnas de los resultados del listado.</summary>
        public override void _SetColumnMasks()
        {
            // Without results there are no columns to mask; the specific masks are attached first
            // and base._SetColumnMasks runs afterwards.
            if (_Resultados == null)
                return;
            //Máscaras específicas de columnas de euro y de porcentaje.
            foreach (DataColumn loColumn in _Resultados.Columns)
                switch (loColumn.ColumnName.ToString().Trim())
                {
                    // pverde and supplement amounts get the standard amount mask, while the
                    // foreign-currency amount columns get the currency configuration's mask.
                    case "pverde":
                    case "importesuplido":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                    case "divisa_importebase":
                    case "divisa_importeiva":
                    case "divisa_importerecargo":
                    case "divisa_importesuplido":
                    case "divisa_importeretencion":
                        loColumn.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;
                }
            base._SetColumnMasks();
        }

        /// <summary>Establece la anchura de las columnas del listado.</summary>
        /// <param name="tldTranslate">Nombres de las columnas y sus anchuras.</param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // The caller's tldTranslate is not used here; only a width of 20 for "siiframod" is
            // handed to the base implementation.
            Dictionary<string, int> ldColumnWidthTraslate = new Dictionary<string, int>();
            ldColumnWidthTraslate.Add("siiframod", 20);
            base._SetColumnWidth(ldColumnWidthTraslate);
        }

        /// <summary>Establece los títulos (Caption) de las columnas del listado.</summary>
        /// <param name="tldTranslate">Nombres de las columnas y sus títulos.</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Default captions; entries passed in by the caller replace these by key. Example:
            // passing {"codigo","Cuenta"} makes the client column's caption "Cuenta" instead of
            // "Cliente".
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>()
            {
                { "siiframod", "Nº fra exp." },
                { "multiejercicio", "Ejercicio" }, //Si el listado tiene varios ejercicios, este es el campo que se debe cambiar.
                { "codigo", "Cliente" },
                { "importebase", "Base imponible" },
                { "divisa_importebase", "Base imponible " +_DivisaConfig.ObtenerSimboloDivisa() },
                { "ivatpc","*% " + _cDesIvaIgic },
                { "importeiva", "*" + _cDesIvaIgic },
                { "divisa_importeiva", "*" + _cDesIvaIgic + " " + _DivisaConfig.ObtenerSimboloDivisa() },
                { "recargotpc", "% Recargo" },
                { "importerecargo", "Recargo" },
                { "divisa_importerecargo", "Recargo " +_DivisaConfig.ObtenerSimboloDivisa() },
                { "retenciontpc", "% Retención" },
                { "importeretencion", "Retención" },
                { "divisa_importeretencion", "Retención " +_DivisaConfig.ObtenerSimboloDivisa() },
                { "importebeneficio", "Beneficio" },
                { "beneficiotpc", "% Beneficio" },
                { "importecomision", "Beneficio (comis.)" },
                { "comisiontpc", "% Beneficio (comis.)" },
                { "pverde", Convert.ToString( EW_GLOBAL._GetVariable("wc_desimpart")) },
                { "importesuplido", "Importe suplidos" },
                { "divisa_importesuplido", "Importe suplidos " + _DivisaConfig.ObtenerSimboloDivisa() },
                {"sii_dias", "Días"}

            };
            if (tldTranslate != null)
                foreach (KeyValuePair<string, string> loItem in tldTranslate)
                    ldTranslate[loItem.Key] = loItem.Value;
            tldTranslate = ldTranslate;

            // The lSii flag is sent to the report as "True" or "False" (bool.ToString), using the
            // same two globals that decide whether _ReportColumns adds "sii_dias".
            this._AddFilterReport("lSii", (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisosventas"))).ToString(), FilterReportBase.TypeFilter.Especial);

            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Adds print helper columns only when missing: "cliart" merges client and article codes
        /// into one column, "agrup_factu" and "agrup_factu_cliart" are grouping keys for page
        /// breaks, and "es_articulo" marks article rows.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            //CLIART
            if (!tdtDataTableListado.Columns.Contains("cliart"))
                tdtDataTableListado.Columns.Add("cliart", typeof(string), string.Empty);

            if (!tdtDataTableListado.Columns.Contains("agrup_factu"))
                tdtDataTableListado.Columns.Add("agrup_factu", typeof(String), String.Empty);
            if (!tdtDataTableListado.Columns.Contains("agrup_factu_cliart"))
                tdtDataTableListado.Columns.Add("agrup_factu_cliart", typeof(String), String.Empty);
            if (!tdtDataTableListado.Columns.Contains("es_articulo"))
                tdtDataTableListado.Columns.Add("es_articulo", typeof(Boolean));

            // Column visibility comes from a "Visible" extended property and defaults to true;
            // "cliart" is visible if the client column is, or the article column is, or there is
            // no article column. Example: client hidden and no article column gives true.
            bool lbVisibleCliente = true;
            bool lbVisibleArticulo = true;
            if (tdtDataTableListado.Columns["codigo"].ExtendedProperties.ContainsKey("Visible"))
                lbVisibleCliente = Convert.ToBoolean(tdtDataTableListado.Columns["codigo"].ExtendedProperties["Visible"]);
            if (tdtDataTableListado.Columns.Contains("articulo") && tdtDataTableListado.Columns["articulo"].ExtendedProperties.ContainsKey("Visible"))
                lbVisibleArticulo = Convert.ToBoolean(tdtDataTableListado.Columns["articulo"].ExtendedProperties["Visible"]);

            if (!tdtDataTableListado.Columns["cliart"].ExtendedProperties.ContainsKey("Visible"))
                tdtDataTableListado.Columns["cliart"].ExtendedProperties.Add("Visible", (lbVisibleCliente || (tdtDataTableListado.Columns.Contains("articulo") ? lbVisibleArticulo : true )));
            else
                tdtDataTableListado.Columns["cliart"].ExtendedProperties["Visible"] = (lbVisibleCliente || (tdtDataTableListado.Columns.Contains("articulo") ? lbVisibleArticulo : true));

            // These carry over between rows, so any row whose "factura" is empty inherits the date
            // and invoice of the last row that had one, and stays in that invoice's page-break
            // group.
            string lcFecha = "";
            string lcFactura = "";
            string lcCliart = "";
            foreach (DataRow item in tdtDataTableListado.Rows)
            {
                // A row with an article code is an article row and shows that code when articles
                // are visible.
                if (tdtDataTableListado.Columns.Contains("articulo") && !string.IsNullOrWhiteSpace(Convert.ToString(item["articulo"])))
                {
                    item["es_articulo"] = true;
                    item["cliart"] = lbVisibleArticulo ? item["articulo"] : string.Empty;
                }
                else if (string.IsNullOrEmpty(Convert.ToString(item["codigo"])) && !string.IsNullOrEmpty(Convert.ToString(item["nombre"])))
                {
                    // A row with a name but no client code, such as the summary title row added by
                    // _DataTable, is also flagged as an article row.
                    item["cliart"] = lbVisibleArticulo ? item["codigo"] : string.Empty;
                    item["es_articulo"] = true;
                }
                else
                {
                    // Remaining rows are client rows showing the client code, or an empty string
                    // when the client column is hidden.
                    item["cliart"] = lbVisibleCliente ? item["codigo"] : string.Empty;
                    item["es_articulo"] = false;
                }

                // Para saltos de página por factura
                if (!string.IsNullOrEmpty(Convert.ToString(item["factura"])))
                {
                    lcFactura = Convert.ToString(item["factura"]);
                    lcFecha = Convert.ToString(item["fecha"]);
                }
                lcCliart = Convert.ToString(item["cliart"]);
                // Keys concatenate text with no separator. Example: fecha text "F", invoice "A1"
                // and cliart "C7" give agrup_factu "FA1" and agrup_factu_cliart "FA1C7".
                item["agrup_factu_cliart"] = string.Format("{0}{1}{2}", lcFecha, lcFactura, lcCliart);
                item["agrup_factu"] = string.Format("{0}{1}", lcFecha, lcFactura);
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }

        /// <summary>Validaciones al pulsar el botón de imprimir.</summary>
        public override bool _Valid()
        {
            // Runs before the data is read: it resets the message and fixes the profit,
            // commission, pverde and breakdown fields that the SQL builders, _ReportColumns and
            // _ReportFile depend on.
            _Error_Message = string.Empty;
            if (_bNoVerBeneficio == true)
            {
                _lBeneficio = false;
                _lComision = false;
            }
            else
            {
                // _nBeneficio 0 means profit percentage over sales, any other value means markup
                // over cost (see _getFiltroBeneficio); the advisor flavour always uses 0.
                _lBeneficio = _Opcion_Logico("lCalculodelporcenta", false);
                if (asesorcontable == true)
                    _nBeneficio = 0;
                else 
                    _nBeneficio = _Opcion_Entero("nVentaCompracombo", 0);
                _lComision = _Opcion_Logico("lIncluircolumnasdeb", false);
            }
            // pverde and breakdown are read whatever the profit setting; the option handlers are
            // what keep them from being combined with profit.
            _lPVerdeSel = _Opcion_Logico("lFacturasdePuntoVer", false);
            _lDesglosarBeneficio = _Opcion_Logico("lDesglosado", false);

            // Commission without profit is refused, since _getFiltroComision only emits SQL when
            // both flags are true and the commission columns would otherwise be missing.
            if (_lBeneficio == false && _lComision == true)
            {
                _Error_Message = "Para incluir las columnas de beneficio con la comisión es necesario marcar la opción de cálculo de beneficio..";
                return false;
            }
            return true;
        }

        /// <summary>Datos del conjunto de registros.</summary>
        public override DataTable _DataTable()
        {
            string lcOrderByAgrupar = string.Empty;
            //---> OBTENER DATOS
            DataTable ltbResultados = new DataTable();
            // _ObtenerDatos also sets _lAgrupadoporejercicio, which is read just below, so it must
            // run before the sort is chosen.
            ltbResultados = _ObtenerDatos();

            //--> Ordenamos y separamos en el caso de que estén marcados los checboxes
            if (_lAgrupadoporejercicio == true)
            {
                // With year grouping the year leads the sort; otherwise rows sort by type first,
                // so normal, rectifying and ticket invoices come out as the blocks 'N', 'R', 'T'
                // in that alphabetical order.
                ltbResultados.DefaultView.Sort = "EJERCICIO ASC, tipoRegIva ASC, factura ASC";
            }
            else
            {
                ltbResultados.DefaultView.Sort = "tipoRegIva ASC, factura ASC, EJERCICIO ASC";
            }

            // ToTable materialises the sorted view, since datatableFinalImprovement walks Rows by
            // index and relies on rows of one invoice being adjacent.
            ltbResultados = ltbResultados.DefaultView.ToTable();

            // Obtener días de aviso SII
            ltbResultados.__CalcularDiasAvisoSII("fecha", true, true);

            // Adds orden, articulo and vaciar_desglosado, zeroes repeated totals and retentions,
            // inserts article rows, deletes pverde rows with no amount and re-sorts; it replaces
            // the table, hence the ref.
            datatableFinalImprovement(ref ltbResultados);

            // Amount columns to total; the foreign-currency sums are added only when _DivisaTodas
            // is false, and the VAT summary below sets those sums to 0 when it is true.
            var loSumColumns = new List<string> { "importebase", "importeiva", "importerecargo", "importeretencion", "importebeneficio", "importecomision","pverde", "total" };
            if (!this._DivisaConfig._DivisaTodas)
            {
                loSumColumns.AddRange(new List<string> { "divisa_importebase", "divisa_importeiva", "divisa_importerecargo", "divisa_importeretencion", "divisa_total" });
            }
            //--> Resumen del IVA
            if (_Opcion_Logico("lResumenIVA") == true)
            {
                // The VAT summary groups by year and VAT type when year grouping is on with
                // several years, otherwise by VAT type alone; amounts are summed and rates take
                // the maximum. Example: two type "01" rows with bases 100 and 50 at 21 give one
                // row with base 150 and rate 21.
                DataTable ltbIva = new DataTable();
                if (_lAgrupadoporejercicio == true && _Ejercicios.Count() > 1 && ltbResultados.Rows.Count > 0)
                {
                    ltbIva = ltbResultados.AsEnumerable()
                                        .GroupBy(item => new { EJERCICIO = item.Field<string>("EJERCICIO"), tipo_iva = item.Field<string>("tipo_iva") })
                                        .Select(g => new { titulo = g.Key.EJERCICIO, codigo = g.Key.EJERCICIO, tipo_iva = g.Key.tipo_iva, nombre = g.Max(y => y.Field<string>("nombre_tipoiva")), importebase = g.Sum(y => y.Field<decimal>("importebase")), divisa_importebase = this._DivisaConfig._DivisaTodas ? 0 : g.Sum(y => y.Field<decimal>("divisa_importebase")), ivatpc = g.Max(y => y.Field<decimal>("ivatpc")), importeiva = g.Sum(y => y.Field<decimal>("importeiva")), divisa_importeiva = this._DivisaConfig._DivisaTodas ? 0 : g.Sum(y => y.Field<decimal>("divisa_importeiva")), recargotpc = g.Max(y => y.Field<decimal>("recargotpc")), importerecargo = g.Sum(y => y.Field<decimal>("importerecargo")), divisa_importerecargo = this._DivisaConfig._DivisaTodas ? 0 : g.Sum(y => y.Field<decimal>("divisa_importerecargo")), retenciontpc = g.Max(y => y.Field<decimal>("retenciontpc")), importeretencion = g.Sum(y => y.Field<decimal>("importeretencion")), divisa_importeretencion = this._DivisaConfig._DivisaTodas ? 0 : g.Sum(y => y.Field<decimal>("divisa_importeretencion")) })
                                        .OrderBy(c => c.titulo).ThenBy(d => d.codigo).__CopyToDataTable();
                }
                else
                {
                    ltbIva = ltbResultados.AsEnumerable()
                                        .GroupBy(item => new { tipo_iva = item.Field<string>("tipo_iva") })
                                        .Select(g => new { codigo = g.Key.tipo_iva, nombre = g.Max(y => y.Field<string>("nombre_tipoiva")), importebase = g.Sum(y => y.Field<decimal>("importebase")), divisa_importebase = this._DivisaConfig._DivisaTodas ? 0 : g.Sum(y => y.Field<decimal>("divisa_importebase")), ivatpc = g.Max(y => y.Field<decimal>("ivatpc")), importeiva = g.Sum(y => y.Field<decimal>("importeiva")), divisa_importeiva = this._DivisaConfig._DivisaTodas ? 0 : g.Sum(y => y.Field<decimal>("divisa_importeiva")), recargotpc = g.Max(y => y.Field<decimal>("recargotpc")), importerecargo = g.Sum(y => y.Field<decimal>("importerecargo")), divisa_importerecargo = this._DivisaConfig._DivisaTodas ? 0 : g.Sum(y => y.Field<decimal>("divisa_importerecargo")), retenciontpc = g.Max(y => y.Field<decimal>("retenciontpc")), importeretencion = g.Sum(y => y.Field<decimal>("importeretencion")), divisa_importeretencion = this._DivisaConfig._DivisaTodas ? 0 : g.Sum(y => y.Field<decimal>("divisa_importeretencion")) })
                                        .OrderBy(c => c.codigo).__CopyToDataTable();
                }

                // Only the first summary row is checked; ordering by code puts the empty type
                // first (rows from _IncluirFacturasExentas carry tipo_iva '' and no
                // nombre_tipoiva), so that row gets the exempt label.
                if (ltbIva != null && ltbIva.Rows.Count > 0 && (ltbIva.Rows[0]["nombre"] == System.DBNull.Value))
                    ltbIva.Rows[0]["nombre"] = "IMPORTE EXENTO DE " + _cDesIvaIgic.ToUpper();
                // With year grouping, __Agrupar builds per-year groups and the column "titulo"
                // holds the year label; otherwise __Totalizar appends "TOTAL FINAL" and EJERCICIO
                // is used. Both get the filter "empresa <> ''", which leaves out inserted article
                // rows since they never set empresa.
                if (_lAgrupadoporejercicio == true && _Ejercicios.Count() > 1 && ltbResultados.Rows.Count > 0)
                {
                    ltbResultados = ltbResultados.__Agrupar(new List<string> { "EJERCICIO" }, new List<string> { "EJERCICIO" }, loSumColumns, true, "titulo", false, "empresa <> ''");
                    lcOrderByAgrupar = "titulo";
                }
                else
                {
                    ltbResultados.__Totalizar(loSumColumns, 10, "TOTAL FINAL", _Operacion_Calculo.Suma, "empresa <> ''");
                    lcOrderByAgrupar = "EJERCICIO";
                }

                // One blank row and then a bold title row separate the listing from the summary,
                // which Merge appends at the end because the tables have no primary key.
                var drH = ltbResultados.NewRow();
                ltbResultados.Rows.Add(drH);
                var drTitle = ltbResultados.NewRow();
                drTitle["nombre"] = "RESUMEN DE " + _cDesIvaIgic.ToUpper();
                drTitle["BOLD"] = true;
                ltbResultados.Rows.Add(drTitle);

                ltbResultados.Merge(ltbIva);
            }
            else
            {
                // Same totals as in the summary branch, without the blank row, the title row and
                // the merged VAT summary.
                if (_lAgrupadoporejercicio == true && _Ejercicios.Count() > 1 && ltbResultados.Rows.Count > 0)
                {
                    ltbResultados = ltbResultados.__Agrupar(new List<string> { "EJERCICIO" }, new List<string> { "EJERCICIO" }, loSumColumns, true, "titulo", false, "empresa <> ''");
                    lcOrderByAgrupar = "titulo";
                }
                else
                {
                    ltbResultados.__Totalizar(loSumColumns, 10, "TOTAL FINAL", _Operacion_Calculo.Suma, "empresa <> ''");
                    lcOrderByAgrupar = "EJERCICIO";
                }
            }
            ltbResultados = ltbResultados.__TransformarSimboloDivisa("divisa");

            // "multiejercicio" copies the grouping column chosen above into every row, and
            // "factura2" duplicates "factura" so the C_FACTUVEN entity defined in _ReportColumns
            // has its own column.
            ltbResultados.Columns.Add("multiejercicio");
            ltbResultados.Columns.Add("factura2");
            foreach (DataRow item in ltbResultados.Rows)
            {
                item["multiejercicio"] = item[lcOrderByAgrupar];
                item["factura2"] = item["factura"];
            }

            // Vaciar datos de serie y factura
            if (ltbResultados.Columns.Contains("vaciar_desglosado")) {
                // Rows flagged vaciar_desglosado lose their year and invoice texts; the helper
                // column is dropped afterwards so it never reaches the report.
                for (int i = ltbResultados.Rows.Count - 1; i > -1; i--) 
                {
                    if (ltbResultados.Rows[i]["vaciar_desglosado"] != System.DBNull.Value && Convert.ToBoolean(ltbResultados.Rows[i]["vaciar_desglosado"])) {
                        ltbResultados.Rows[i]["multiejercicio"] = string.Empty;
                        ltbResultados.Rows[i]["factura"] = string.Empty;
                        ltbResultados.Rows[i]["factura2"] = string.Empty;
                    }
                }
                ltbResultados.Columns.Remove("vaciar_desglosado"); // Quitar la columna
            }

            // Helper columns from the SQL are removed unconditionally, so the query must keep
            // producing tipoRegIva, empresa1, tipo_iva1, tipo_iva, nombre_tipoiva and factura1 or
            // these calls fail; "coste" exists only when the profit SQL ran.
            ltbResultados.Columns.Remove("tipoRegIva");
            ltbResultados.Columns.Remove("empresa1");
            ltbResultados.Columns.Remove("tipo_iva");
            ltbResultados.Columns.Remove("tipo_iva1");
            ltbResultados.Columns.Remove("nombre_tipoiva");
            ltbResultados.Columns.Remove("factura1");

            if (ltbResultados.Columns.Contains("coste"))
                ltbResultados.Columns.Remove("coste");

            return ltbResultados;
        }

        #endregion INTERFACE

        /// <summary>
        /// Builds one SQL statement for the selected years: subquery a is a UNION of VAT register
        /// lines reached through previ_cl and through c_albven, left-joined to b (delivery-note
        /// profit per VAT type), c (invoice totals) and optionally sup (supplements), followed by
        /// several adjustment passes.
        /// </summary>
        public DataTable _ObtenerDatos()
        {
            string lcCommandText = string.Empty;
            // Filters are taken as snapshots. Example with date D, invoice F, account A, sync S,
            // client delegation C, payment P: lcFiltroBene is D F A S, lcFiltroClientes is D F A S
            // C plus P on fpag, lcFiltro is D F A S C plus P on f_pago, and lcFiltroPagoClientes
            // is P alone.
            string lcFiltro = string.Empty,
                    lcFiltroFacturas = string.Empty,
                    lcFiltroClientes = string.Empty,
                    lcFiltroPagoClientes = string.Empty,
                    lcFiltroBene = string.Empty;
            DataTable ldtDatos = new DataTable();

            // Filtros fechas
            lcFiltro += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "iva", "fecha", Clases.Listados._Operador_Condicional.And);

            // The invoice filter is also kept apart so the b subquery can reuse it against
            // b.factura by text replacement.
            lcFiltroFacturas = _getFiltroFacturas();
            lcFiltro += lcFiltroFacturas;

            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.CuentaCliente, "iva", "cuenta", Clases.Listados._Operador_Condicional.And);

            // Incremental runs keep only VAT lines modified since the last synchronisation date.
            if (_Fecha_Ultima_Sincro != null)
                lcFiltro += " AND iva.modified >= " + DB.SQLString(_Fecha_Ultima_Sincro) + " ";

            lcFiltroBene = lcFiltro;
            //Filtros de cliente
            lcFiltro += _Filtro_Cliente_Delegacion("cli");

            lcFiltroClientes = lcFiltro;
            //Filtros de forma de pago
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "f_pago", Clases.Listados._Operador_Condicional.And);
            // The second UNION branch applies p to c_albven, whose payment column is fpag, while
            // the first applies it to previ_cl, whose column is f_pago, so each branch gets its
            // own payment filter text.
            lcFiltroClientes += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "fpag", Clases.Listados._Operador_Condicional.And);
            lcFiltroPagoClientes += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "f_pago", Clases.Listados._Operador_Condicional.And);

            // Read here instead of in _Valid; _DataTable consumes it after this method returns.
            _lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic");

            string lcCampoCli = _lTorbetro ? "cli.clienteerp" : "cli.codigo";
            // The pverde sum exists only when it was selected, matching _ReportColumns, which only
            // then lists the "pverde" column.
            string lcPverde = _lPVerdeSel ? ",SUM(a.pverde) as pverde" : "";

            // Each row's total is the invoice's VAT-inclusive total from c minus its retention,
            // repeated on every VAT-type row of that invoice until datatableFinalImprovement keeps
            // it on the last one.
            lcCommandText = "SELECT a.*, b.*, c.totaliva - c.totalretencio as total, c.divisa_totaliva - c.divisa_totalretencio as divisa_total ";
            lcCommandText += _lSuplidos ? ", sup.importesuplido, sup.divisa_importesuplido " : "";

            //BASES Y TIPOS DE IVA
            lcCommandText += "  from ( ";
            // _getSelectSeparar supplies the tipoRegIva expression with a trailing comma, so it
            // must come directly before the regular columns.
            lcCommandText += "@SEL " + _getSelectSeparar() ;
            // One row per company, account, invoice, VAT type, community flag and currency; the
            // name falls back to the client's when the VAT line's name is empty. Retention uses
            // MAX because it repeats on each joined line: two lines with retention 15 would sum to
            // 30, MAX keeps 15.
            lcCommandText += "        iva.empresa, iva.numfra as factura, max(" + lcCampoCli + ") as codigo, max(cli.cif) AS cif, iva.tipo_iva, iva.comunitari, "
                                + " max(iva.fecha) as fecha, max(iva.fechaoper) as fechaoper, max(tip.nombre) as nombre_tipoiva, iva.divisa, "
                                + " (CASE WHEN [master].dbo.empty(max(iva.nombre))=1 THEN max(cli.nombre) ELSE max(iva.nombre) END) AS nombre, "
                                + " sum(iva.BIMPO) as importebase, sum(iva.bimpodiv) as divisa_importebase, "
                                + " max(iva.porcen_iva) as ivatpc, sum(iva.IVA) as importeiva, sum(iva.ivadiv) as divisa_importeiva, "
                                + " max(iva.porcen_rec) as recargotpc, sum(iva.RECARGO) as importerecargo, sum(iva.recdiv) as divisa_importerecargo, "
                                + " max(coalesce(ret.tipo_ret,0)) as retenciontpc, max(coalesce(ret.retencio,0)) as importeretencion, max(coalesce(ret.retdiv,0)) as divisa_importeretencion, "
                                + " max(iva.siiestado) as siiestado, "
                                + " max(iva.siiframod) as siiframod ";
            lcCommandText += _Incluir_GUIDS ? ", max(iva.guid_id) as guid_id, max(iva.created) as created, max(iva.modified) as modified " : "";
            // First branch: unpaid previ_cl forecasts for the year are attached through OUTER
            // APPLY, which keeps VAT lines with no forecast; only the payment filter inside
            // lcFiltro restricts on them.
            lcCommandText += " FROM " + DB.SQLDatabase("", "ivareper") + " AS iva "
                            + " INNER JOIN " + DB.SQLDatabase("", "tipo_iva") + " AS tip ON iva.TIPO_IVA=tip.CODIGO "
                            + " INNER JOIN " + DB.SQLDatabase("", "clientes") + " AS cli ON iva.cuenta = cli.codigo "
                            + " OUTER APPLY (@SEL p.empresa, p.factura, MAX(p.f_pago) AS f_pago, MAX(p.vendedor) as vendedor "
                            + " FROM " + DB.SQLDatabase("COMUNES", "previ_cl") + " AS p "
                            + " WHERE iva.empresa = p.empresa AND iva.numfra = p.factura "
                            + " and p.impagado = 0 and p.periodo=" + (!llEjercicioPartido ? "'@EJERCICIO' " : DB.SQLString(_cAny))
                            + " GROUP BY p.empresa, p.factura) AS p "
                            + " LEFT JOIN " + DB.SQLDatabase("", "RetSopor") + " ret ON ret.Empresa=iva.Empresa AND ret.CUENTA=iva.CUENTA AND ret.NumFra=iva.NumFra "
                            + " WHERE " + global.EW_GLOBAL._Consolida("iva.Empresa") + " and iva.asiejepost=" + DB.SQLFalse() + " " + lcFiltro;

            lcCommandText += _DivisaConfig.ObtenerFiltroDivisa("divisa", "iva");

            lcCommandText += " GROUP BY iva.EMPRESA, iva.cuenta, iva.NUMFRA, iva.TIPO_IVA, iva.comunitari, iva.divisa ";
            // UNION (not UNION ALL) removes duplicate rows, so an invoice found by both branches
            // with identical values appears once.
            lcCommandText += " UNION "; //Añadimos los datos de las facturas que se han realizado a partir de albaranes
            lcCommandText += "@SEL " + _getSelectSeparar() ;
            lcCommandText += "        iva.empresa, iva.numfra as factura, max(" + lcCampoCli + ") as codigo, max(cli.cif) AS cif, iva.tipo_iva, iva.comunitari, "
                                + " max(iva.fecha) as fecha, max(iva.fechaoper) as fechaoper, max(tip.nombre) as nombre_tipoiva, iva.divisa, "
                                + " (CASE WHEN [master].dbo.empty(max(iva.nombre))=1 THEN max(cli.nombre) ELSE max(iva.nombre) END) AS nombre, "
                                + " sum(iva.BIMPO) as importebase, sum(iva.bimpodiv) as divisa_importebase, "
                                + " max(iva.porcen_iva) as ivatpc, sum(iva.IVA) as importeiva, sum(iva.ivadiv) as divisa_importeiva, "
                                + " max(iva.porcen_rec) as recargotpc, sum(iva.RECARGO) as importerecargo, sum(iva.recdiv) as divisa_importerecargo, "
                                + " max(coalesce(ret.tipo_ret,0)) as retenciontpc, max(coalesce(ret.retencio,0)) as importeretencion, max(coalesce(ret.retdiv,0)) as divisa_importeretencion, "
                                + " max(iva.siiestado) as siiestado, "
                                + " max(iva.siiframod) as siiframod ";
            lcCommandText += _Incluir_GUIDS ? ", max(iva.guid_id) as guid_id, max(iva.created) as created, max(iva.modified) as modified " : "";
            // Second branch: same columns, with p taken from c_albven grouped by company and
            // invoice, and filtered by lcFiltroClientes.
            lcCommandText += " FROM " + DB.SQLDatabase("", "ivareper") + " AS iva "
                            + " INNER JOIN " + DB.SQLDatabase("", "tipo_iva") + " AS tip ON iva.TIPO_IVA=tip.CODIGO "
                            + " INNER JOIN " + DB.SQLDatabase("", "clientes") + " AS cli ON iva.cuenta = cli.codigo "
                            + " LEFT JOIN " + DB.SQLDatabase("", "RetSopor") + " ret ON ret.Empresa=iva.Empresa AND ret.CUENTA=iva.CUENTA AND ret.NumFra=iva.NumFra "
                            + " OUTER APPLY (@SEL p.empresa, p.factura, MAX(p.fpag) as fpag, MAX(p.vendedor) as vendedor "
                            + " FROM " + DB.SQLDatabase("", "c_albven") + " AS p "
                            + " WHERE iva.empresa = p.empresa AND iva.numfra = p.factura "
                            + " GROUP BY p.empresa, p.factura) AS p "
                            + " WHERE " + global.EW_GLOBAL._Consolida("iva.Empresa") + " and iva.asiejepost=" + DB.SQLFalse() + " " + lcFiltroClientes;
            lcCommandText += _DivisaConfig.ObtenerFiltroDivisa("divisa", "iva");
            lcCommandText += " GROUP BY iva.EMPRESA, iva.cuenta, iva.NUMFRA, iva.TIPO_IVA, iva.comunitari, iva.divisa ";
            // b holds profit, commission and pverde per company, invoice, VAT type and currency
            // from delivery-note lines with a VAT type; the invoice filter is rewritten by plain
            // text replacement, so _getFiltroFacturas must keep writing the column as iva.numfra.
            lcCommandText += ") as a left join ("
                             + " @SEL a.empresa as empresa1, a.tipo_iva as tipo_iva1, b.factura as factura1 "
                             + lcPverde
                             + _getFiltroBeneficio() + " " + _getFiltroComision()
                            + ", b.divisa as divisa1 "
                            + " FROM " + DB.SQLDatabase("", "d_albven") + " a "
                            + " INNER JOIN " + DB.SQLDatabase("", "c_albven") + " b ON a.EMPRESA=b.EMPRESA AND a.NUMERO=b.NUMERO AND a.LETRA=b.LETRA "
                            + " WHERE " + global.EW_GLOBAL._Consolida("b.Empresa") + " "
                            + " AND a.TIPO_IVA <> '' "
                            + lcFiltroFacturas.Replace("iva.numfra", "b.factura");

            lcCommandText += _DivisaConfig.ObtenerFiltroDivisa("divisa", "b");
            lcCommandText += " GROUP BY a.empresa, b.factura, a.tipo_iva, b.divisa ";
            // Joining on all four keys puts each VAT type's profit on its matching VAT row; rows
            // without delivery notes get nulls in b's columns.
            lcCommandText += ") as b on a.empresa=b.empresa1 and a.factura=b.factura1 and a.tipo_iva=b.tipo_iva1 and a.divisa=b.divisa1 ";

            //IMPORTE TOTAL
            lcCommandText += " left join ("
                            + " @SEL max(iva.asi) as asi, iva.empresa, iva.numfra as factura, iva.cuenta as codigo, iva.divisa, "
                            + " sum(iva.bimpo+iva.iva+iva.recargo) as totaliva,"
                            + " max(coalesce(ret.retencio,0)) as totalretencio,"
                            + " sum(iva.bimpodiv+iva.ivadiv+iva.recdiv) as divisa_totaliva,"
                            + " max(coalesce(ret.retdiv,0)) as divisa_totalretencio"
                            + " FROM " + DB.SQLDatabase("", "ivareper") + " AS iva "
                            + " INNER JOIN " + DB.SQLDatabase("", "clientes") + " AS cli ON iva.cuenta = cli.codigo "
                            + " LEFT JOIN " + DB.SQLDatabase("", "RetSopor") + " ret ON ret.Empresa=iva.Empresa AND ret.CUENTA=iva.CUENTA AND ret.NumFra=iva.NumFra "
                            + " OUTER APPLY (@SEL p.empresa, p.factura "
                            + " FROM " + DB.SQLDatabase("COMUNES", "previ_cl") + " AS p "
                            + " WHERE iva.empresa=p.empresa AND iva.numfra=p.factura "
                            + lcFiltroPagoClientes
                            + " and p.periodo=" + (!llEjercicioPartido ? "'@EJERCICIO' " : DB.SQLString(_cAny))
                            + " GROUP BY p.empresa, p.factura ) AS p "
                            + " WHERE " + global.EW_GLOBAL._Consolida("iva.Empresa") + " and iva.asiejepost=" + DB.SQLFalse() + " " + lcFiltroBene;
            lcCommandText += _DivisaConfig.ObtenerFiltroDivisa("divisa", "iva");
            lcCommandText += " GROUP BY iva.empresa, iva.cuenta, iva.NUMFRA, iva.divisa ";
            // c sums base, VAT and surcharge over every VAT type of an invoice. Example: base 100
            // with VAT 21 plus base 50 with VAT 5 gives totaliva 176; with retention 15 the row
            // total is 161. It uses lcFiltroBene, so the client delegation filter does not apply
            // here.
            lcCommandText += ") as c on a.empresa=c.empresa and a.factura=c.factura and a.divisa=c.divisa ";
            // Supplements are the credit sums of entries flagged suplido per company and invoice;
            // they are added to the totals after the query runs.
            if (_lSuplidos)
            {
                lcCommandText += " LEFT JOIN (" +
                    " @SEL asi.empresa as empresasup, asi.factura as facturasup, sum(haber) as importesuplido, sum(haberdiv) as divisa_importesuplido " +
                    " FROM " + DB.SQLDatabase("", "ASIENTOS") + " asi " +
                    " WHERE suplido = 1 " +
                    " and (asi.debe!=0 or asi.haber!=0) " +
                    " GROUP BY empresa, factura"
                    + ") as sup on a.empresa = sup.empresasup and a.factura = sup.facturasup ";
            }
            lcCommandText += " order by a.tipoRegIva, a.factura";
            // DB.SQLExecEjer runs the statement for the years in _Ejercicios into ldtDatos; later
            // code reads an EJERCICIO column that the statement itself never selects.
            DB.SQLExecEjer(lcCommandText, ref ldtDatos, _Ejercicios);

            if (_lFactSer)
            {
                // With series letters, an 'R' row whose first two characters name an existing
                // series that is not rectifying for that company becomes 'N', since the SQL marks
                // any number starting with R.
                if (_lSerFact)
                {

                    foreach (DataRow ldr in ldtDatos.Rows)
                    {
                        if (ldr["tipoRegIVA"].ToString().Trim() == "R")
                        {
                            string lcFacturaRectificada = ldr["factura"].ToString().Trim();
                            // The length check keeps Substring(0, 2) from running on a
                            // one-character number.
                            if (lcFacturaRectificada.Length > 1)
                            {
                                Letras lletras = new Letras(lcFacturaRectificada.Substring(0, 2));
                                if (lletras._Existe_Registro() && !lletras._EsRectificativa(ldr["empresa"].ToString()))
                                    ldr["tipoRegIva"] = "N";
                            }
                        }
                    }
                }
                else
                {

                    // With _lFactSer but not _lSerFact, every 'R' row whose number starts with R
                    // or r after trimming is set back to 'N'.
                    foreach (DataRow ldr in ldtDatos.Rows)
                    {
                        if (ldr["tipoRegIVA"].ToString().Trim() == "R")
                        {
                            string lcFacturaRectificada = ldr["factura"].ToString().TrimStart();
                            if (lcFacturaRectificada.StartsWith("R") || lcFacturaRectificada.StartsWith("r"))
                                ldr["tipoRegIva"] = "N";
                        }
                    }
                }
            }

            if (_lSuplidos)
            {
                foreach (DataRow item in ldtDatos.Rows)
                {
                    // Supplements raise the totals. Example: total 161 with importesuplido 20
                    // becomes 181; a null from the left join leaves the total unchanged.
                    if(item["importesuplido"] != null && item["importesuplido"] != System.DBNull.Value)
                        item["total"] = Convert.ToDecimal(item["total"]) + Convert.ToDecimal(item["importesuplido"]);
                    if(item["divisa_importesuplido"] != null && item["divisa_importesuplido"] != System.DBNull.Value)
                        item["divisa_total"] = Convert.ToDecimal(item["divisa_total"]) + Convert.ToDecimal(item["divisa_importesuplido"]);
                }
            }

            // Non-subject invoices from iva_exen are merged when the option is checked, which is
            // the default set in _SetDefaultValues.
            if (_Opcion_Logico("lIncluirimportedela"))
            {
                _IncluirFacturasExentas(ref ldtDatos);
            }

            // The salesperson filter runs last, so it also covers the exempt rows and unregistered
            // invoices added by the two previous steps.
            facturasNoContabilizadas(ref ldtDatos);

            // Filtro por vendedor
            filtroVendedorFacturas(ref ldtDatos);

            return ldtDatos;
        }

        /// <summary>
        /// Splits the rows by fiscal year, builds "empresa + factura" keys, asks the data access
        /// which of them match the salesperson filter and drops the rest. Example: keys "01F1" and
        /// "01F2" with only "01F1" returned leave the "01F2" rows out.
        /// </summary>
        private void filtroVendedorFacturas(ref DataTable tdtResultado)
        {
            //--> VENDEDOR
            if (_Filtros.Any(k => k.Key.Contains("Vendedor")) && tdtResultado.Rows.Count > 0)
            {
                DataTable ldtPrevisio;
                Dictionary<string, DataTable> ldtDatosEjer = new Dictionary<string, DataTable>();
                foreach (string ejer in _Ejercicios)
                {
                    // Years with no rows get an empty clone so later lookups by year always find a
                    // table; rows whose EJERCICIO is not in _Ejercicios are not carried into the
                    // result.
                    ldtDatosEjer.Add(ejer, tdtResultado.AsEnumerable().Where(x => x.Field<string>("EJERCICIO") == ejer).Any() ? tdtResultado.AsEnumerable().Where(x => x.Field<string>("EJERCICIO") == ejer).CopyToDataTable() : tdtResultado.Clone());

                    List<string> llFacturasVendedor = ldtDatosEjer[ejer].AsEnumerable().Where(x => x.Field<string>("EJERCICIO") == ejer)
                                                                  .ToList().Select(r => r.Field<string>("empresa") + r.Field<string>("factura"))
                                                                  .ToList();

                    if (llFacturasVendedor.Count > 0)
                    {
                        // The salesperson condition is built with alias "c" and handed to the data
                        // access together with the key list and the year.
                        DataTable ldtFacturasVendedor = this._facturasVentaDA.GetFacturasVendedor(llFacturasVendedor, this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And), ejer);
                        // Obtenemos las facturas que no han cumplido el filtro
                        List<string> lInvoicesToRemove = llFacturasVendedor.Except(ldtFacturasVendedor.AsEnumerable().Select(r => r.Field<string>("emp_factura"))).ToList();

                        // Filtramos los datos quitando las facturas que no cumplen el vendedor
                        if (lInvoicesToRemove.Count > 0)
                        {
                            var lFilteredData = ldtDatosEjer[ejer].AsEnumerable().Where(x => x.Field<string>("EJERCICIO") == ejer && !lInvoicesToRemove.Contains(x.Field<string>("empresa") + x.Field<string>("factura")));
                            DataTable lDataTableToUpdate = lFilteredData.Any() ? lFilteredData.CopyToDataTable() : tdtResultado.Clone();
                            ldtDatosEjer[ejer] = lDataTableToUpdate;
                        }
                    }
                }

                // The years are concatenated in _Ejercicios order; an empty clone keeps the schema
                // because CopyToDataTable throws on an empty sequence.
                tdtResultado = ldtDatosEjer.Values.SelectMany(x => x.AsEnumerable()).Any() ? ldtDatosEjer.Values.SelectMany(x =>  x.AsEnumerable()).CopyToDataTable() : tdtResultado.Clone();

            }
        }

        /// <summary>
        /// Returns an SQL fragment that always names the column iva.numfra; callers reuse it for
        /// other aliases through String.Replace.
        /// </summary>
        private string _getFiltroFacturas()
        {
            string lcFiltroFacturas = string.Empty;
            if (_lSerFact)
            {
                // With series letters, the number filter is skipped when FacturaUnico is present
                // but blank, or is ten characters with nothing after the two-letter series.
                // Example: "AB" followed by eight blanks skips the number filter but still filters
                // by letter below.
                if (!_Filtros.ContainsKey("FacturaUnico") || !string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaUnico"]).Trim()))
                    if (!_Filtros.ContainsKey("FacturaUnico") || Convert.ToString(_Filtros["FacturaUnico"]).Length != 10 || !string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaUnico"]).Substring(2).Trim()))
                        lcFiltroFacturas += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Factura, "iva", "numfra", Clases.Listados._Operador_Condicional.And);

                // Series letters are compared against the first two characters of the number, one
                // condition for each of the unique, from, to and list filters present.
                if (_Filtros.ContainsKey("LetraUnico"))
                    lcFiltroFacturas += " AND SUBSTRING(iva.numfra, 1, 2) = " + DB.SQLString(Convert.ToString(_Filtros["LetraUnico"]));
                if (_Filtros.ContainsKey("LetraDesde"))
                    lcFiltroFacturas += " And SUBSTRING(iva.numfra, 1, 2) >= " + DB.SQLString(Convert.ToString(_Filtros["LetraDesde"]));
                if (_Filtros.ContainsKey("LetraHasta"))
                    lcFiltroFacturas += " And SUBSTRING(iva.numfra, 1, 2) <= " + DB.SQLString(Convert.ToString(_Filtros["LetraHasta"]));
                // A non-empty LetraLista becomes one bracketed OR group. Example: two letters X
                // and Y give "And ( SUBSTRING(...) = X OR SUBSTRING(...) = Y)", each value passed
                // through DB.SQLString.
                if (_Filtros.ContainsKey("LetraLista") && ((List<string>) _Filtros["LetraLista"]).Count > 0)
                {
                    var intContador = 0;
                    foreach (var item in ((List<string>)_Filtros["LetraLista"]))
                    {
                        if (intContador == 0)
                            lcFiltroFacturas += " And (";
                        else
                            lcFiltroFacturas += " OR ";

                        lcFiltroFacturas += " SUBSTRING(iva.numfra, 1, 2) = " + DB.SQLString(item);
                        intContador++;
                    }
                    lcFiltroFacturas += ")";
                }
            }
            else
                lcFiltroFacturas += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Factura, "iva", "numfra", Clases.Listados._Operador_Condicional.And);

            return lcFiltroFacturas;
        }

        /// <summary>
        /// Adds invoices that exist on delivery notes but are missing from the results, rebuilding
        /// their VAT rows from the JSON breakdown stored in C_FACTUVEN.iva; nothing happens when
        /// running in the widget.
        /// </summary>
        private void facturasNoContabilizadas(ref DataTable tdtResultado)
        {
            // No estamos en el widget
            if (EnWidget)
            {
                return;
            }

            bool lbIncluirImporteExentas = _Opcion_Logico("lIncluirimportedela");
            // nTodasSiNocombo: 1 adds nothing, 0 appends the missing invoices to the existing
            // rows, 2 clears the results and keeps only the missing invoices.
            int lnTodas = _Opcion_Entero("nTodasSiNocombo");
            // With option 2, non-subject invoices are merged first when _ObtenerDatos did not
            // already do so, so they count as present in the comparison below and are not rebuilt
            // as missing.
            if (lnTodas == 2 && !lbIncluirImporteExentas)
            {
                _IncluirFacturasExentas(ref tdtResultado);
            }

            DataTable ldtFacturas = new DataTable();
            string lcCommandText = string.Empty,
                        lcFiltroFacturas = string.Empty,
                        lcFiltroClientes = string.Empty;

            if (lnTodas != 1)
            {
                // Delivery notes with an invoice number other than "ALBARAN" are taken when they
                // have no entry and do not start with T or V, or when they start with T or V and
                // are ten characters long; the client used is clifinal when set, otherwise
                // cliente.
                lcCommandText = " SELECT a.empresa, a.factura " + Environment.NewLine
                                        + " FROM " + DB.SQLDatabase("", "C_ALBVEN") + " a " + Environment.NewLine
                                        + " INNER JOIN " + DB.SQLDatabase("", "CLIENTES") + " b ON (case when a.clifinal = '' THEN a.cliente ELSE a.clifinal end) = b.codigo " + Environment.NewLine
                                        + " WHERE " + global.EW_GLOBAL._Consolida("a.Empresa") + Environment.NewLine
                                        + " AND (a.factura != '' " +
                                            //si no es de libro de txfac
                                            " AND ((a.asi = '' AND (LEFT(a.factura,1) != 'T' AND LEFT(a.factura,1) != 'V') " +
                                            //o si es de libro de txfac
                                            "OR ((LEFT(a.factura,1) = 'T' OR LEFT(a.factura,1) = 'V') AND LEN(a.factura) = 10))) " +
                                        "AND RTRIM(LTRIM(a.factura)) != 'ALBARAN') " + Environment.NewLine;
                lcCommandText += _DivisaConfig.ObtenerFiltroDivisa("divisa", "a") + Environment.NewLine;
                lcCommandText += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "a", "fecha_fac", Clases.Listados._Operador_Condicional.And) + Environment.NewLine;

                lcFiltroClientes = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.CuentaCliente, "a", "cliente", Clases.Listados._Operador_Condicional.And);

                // The client filter is rewritten to use that same effective-client expression, so
                // it matches the join condition.
                string lcFiltroFacturasPago = lcFiltroClientes.Replace("a.cliente", "(case when a.clifinal = '' THEN a.cliente ELSE a.clifinal end)");

                lcCommandText += lcFiltroFacturasPago;
                //Filtrar el vendedor en la query de feturas no contabilizadas
                lcCommandText += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "a", "vendedor", Clases.Listados._Operador_Condicional.And);
                lcCommandText += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "a", "fpag", Clases.Listados._Operador_Condicional.And);
                // The client delegation filter uses alias "b", the CLIENTES join of this query.
                lcCommandText += _Filtro_Cliente_Delegacion("b");

                lcFiltroFacturas += _getFiltroFacturas() + Environment.NewLine;

                // The shared invoice filter is moved from iva.numfra to a.factura by text
                // replacement.
                lcCommandText += lcFiltroFacturas.Replace("iva.numfra", "a.factura");
                lcCommandText += " GROUP BY a.empresa, a.factura ";

                DB.SQLExecEjer(lcCommandText, ref ldtFacturas, _Ejercicios);
                switch (lnTodas)
                {
                    case 1: //Solo aquellas facturas no calculadas
                        break;

                    case 0: //Todas las facturas
                    case 2: //Incluir en la fila de facturas exentas de impuestos aquellas facturas no calculadas y las que estén bien
                        //Explicación: buscamos todas aquellas que estén en la hoja facturas.xls y no estén en el datatable, de esta forma, estarán aquellas facturas que no están reflejadas en la hoja itemc.xls. indispensable que sean facturas, es decir, cuyo c_albven.factura esté relleno.
                        List<Tuple<string, string, string>> llfacturasFaltaCalcular = new List<Tuple<string, string, string>>();
                        foreach (DataRow row in ldtFacturas.Rows)
                        {
                            // An invoice counts as missing when no row has the same company,
                            // invoice and year; each candidate scans the whole result table.
                            if (tdtResultado.AsEnumerable().Where(dr => dr.Field<string>("empresa") == Convert.ToString(row["empresa"]) && dr.Field<string>("factura") == Convert.ToString(row["factura"]) && dr.Field<string>("EJERCICIO") == Convert.ToString(row["EJERCICIO"])).Count() == 0)
                            {
                                llfacturasFaltaCalcular.Add(new Tuple<string, string, string>(Convert.ToString(row["empresa"]), Convert.ToString(row["factura"]), Convert.ToString(row["EJERCICIO"])));
                            }
                        }
                        // Option 2 empties the result only after the missing list is built, so the
                        // comparison still saw the original rows.
                        if (lnTodas == 2)
                            tdtResultado.Rows.Clear();
                        foreach (Tuple<string, string, string> itemduo in llfacturasFaltaCalcular)
                        {
                            
                            // Earlier years are read from a numbered database. Example: current
                            // year N and invoice year N-2 give "GESTION-2"; the current year uses
                            // "GESTION".
                            int lnEjerAtras = (Convert.ToInt32(_cAny) - Convert.ToInt32(itemduo.Item3));
                            string lcBaseEmp = "GESTION";
                            if (lnEjerAtras > 0)
                                lcBaseEmp += "-" + Convert.ToString(lnEjerAtras);
                            // C_FACTUVEN provides the VAT JSON, retention, totals, supplements and
                            // siiframod; C_ALBVEN provides the client, invoice date and currency.
                            var datasrc = DB.SQLREGValor("C_FACTUVEN", new string[2] { "empresa", "numero" }, new[] { itemduo.Item1, itemduo.Item2 }, lcBaseEmp);
                            var datasrcAlb = DB.SQLREGValor("C_ALBVEN", new string[2] { "empresa", "factura" }, new[] { itemduo.Item1, itemduo.Item2 }, lcBaseEmp);
                            // Invoices with a blank VAT JSON are skipped and add no row.
                            if (!string.IsNullOrWhiteSpace(datasrc["iva"].ToString()))
                            {
                                List<DesgloseIVAnoContabilizado> lldatopleIVA = new List<DesgloseIVAnoContabilizado>();
                                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();

                                // An empty list adds one row with zero VAT amounts but the
                                // document's retention and total; otherwise one row per VAT entry
                                // is added.
                                lldatopleIVA = javaScriptSerializer.Deserialize<List<DesgloseIVAnoContabilizado>>(datasrc["iva"].ToString());

                                //si es o esta exento o no hay datos en el json...
                                if (lldatopleIVA.Count == 0)
                                {
                                    DataRow drdest = tdtResultado.NewRow();
                                    drdest["EJERCICIO"] = itemduo.Item3;
                                    drdest["tipoRegIva"] = 'N';
                                    drdest["empresa"] = itemduo.Item1;
                                    drdest["factura"] = itemduo.Item2;
                                    drdest["codigo"] = datasrcAlb["cliente"].ToString();
                                    drdest["fecha"] = Convert.ToDateTime(datasrcAlb["fecha_fac"]);
                                    drdest["divisa"] = datasrcAlb["divisa"].ToString();
                                    drdest["nombre"] = Convert.ToString(DB.SQLValor("CLIENTES", "CODIGO", datasrcAlb["cliente"].ToString(), "NOMBRE"));

                                    drdest["importebase"] = 0;
                                    drdest["divisa_importebase"] = 0;
                                    drdest["ivatpc"] = 0;
                                    drdest["importeiva"] = 0;
                                    drdest["divisa_importeiva"] = 0;
                                    drdest["recargotpc"] = 0;
                                    drdest["importerecargo"] = 0;
                                    drdest["divisa_importerecargo"] = 0;
                                    drdest["retenciontpc"] = Convert.ToDecimal(datasrc["retporcen"]);
                                    drdest["importeretencion"] = Convert.ToDecimal(datasrc["retimp"]);
                                    drdest["divisa_importeretencion"] = Convert.ToDecimal(datasrc["retimpdiv"]);
                                    drdest["siiestado"] = 0;
                                    drdest["siiframod"] = Convert.ToString(datasrc["siiframod"]);

                                    // The full document total is stored on the row; when an
                                    // invoice gets several rows, datatableFinalImprovement later
                                    // keeps it only on the last of them.
                                    drdest["total"] = Convert.ToDecimal(datasrc["totaldoc"]);
                                    drdest["divisa_total"] = Convert.ToDecimal(datasrc["totaldiv"]);
                                    if (_lSuplidos)
                                    {
                                        drdest["importesuplido"] = Convert.ToDecimal(datasrc["supimp"]);
                                        drdest["divisa_importesuplido"] = Convert.ToDecimal(datasrc["supimpdiv"]);
                                    }
                                    
                                    if (_lBeneficio)
                                    {
                                        DataTable ltBeneficioCom = new DataTable();
                                        // Profit for this one invoice reuses the SQL fragment;
                                        // comparing the @EJERCICIO token with the invoice's year
                                        // lets only that year's run return rows, and values are
                                        // copied only when exactly one row comes back.
                                        DB.SQLExecEjer(" SELECT b.empresa, b.factura "
                                                    + _getFiltroBeneficio()
                                                    + " FROM " + DB.SQLDatabase("", "d_albven") + " a "
                                                    + " INNER JOIN " + DB.SQLDatabase("", "c_albven") + " b ON a.EMPRESA=b.EMPRESA AND a.NUMERO=b.NUMERO AND a.LETRA=b.LETRA "
                                                    + " WHERE b.empresa = " + DB.SQLString(itemduo.Item1)
                                                    + " AND b.factura = " + DB.SQLString(itemduo.Item2)
                                                    + " AND @EJERCICIO = " + DB.SQLString(itemduo.Item3)
                                                    + " GROUP BY b.empresa, b.factura ",
                                                      ref ltBeneficioCom, _Ejercicios);
                                        if (ltBeneficioCom.Rows.Count == 1)
                                        {
                                            drdest["importebeneficio"] = Convert.ToDecimal(ltBeneficioCom.Rows[0]["importebeneficio"]);
                                            drdest["beneficiotpc"] = Convert.ToDecimal(ltBeneficioCom.Rows[0]["beneficiotpc"]);
                                        }
                                    }
                                    // Commission uses the same one-invoice query with
                                    // _getFiltroComision, which returns columns only when profit
                                    // is also on.
                                    if (_lComision)
                                    {
                                        DataTable ltBeneficioComTPC = new DataTable();
                                        DB.SQLExecEjer(
                                          "SELECT b.empresa, b.factura "
                                          + _getFiltroComision()
                                          + " FROM " + DB.SQLDatabase("", "d_albven") + " a "
                                          + " INNER JOIN " + DB.SQLDatabase("", "c_albven") + " b ON a.empresa = b.empresa AND a.numero = b.numero AND a.letra = b.letra "
                                          + " WHERE b.Empresa = " + DB.SQLString(itemduo.Item1)
                                          + " AND b.factura = " + DB.SQLString(itemduo.Item2)
                                          + " AND @EJERCICIO = " + DB.SQLString(itemduo.Item3)
                                            + " GROUP BY b.empresa, b.factura ",
                                          ref ltBeneficioComTPC, _Ejercicios);
                                        if (ltBeneficioComTPC.Rows.Count == 1)
                                        {
                                            drdest["importecomision"] = Convert.ToDecimal(ltBeneficioComTPC.Rows[0]["importecomision"]);
                                            drdest["comisiontpc"] = Convert.ToDecimal(ltBeneficioComTPC.Rows[0]["comisiontpc"]);
                                        }
                                    }
                                    tdtResultado.Rows.Add(drdest);
                                }
                                else
                                {
                                    // Each VAT entry becomes a row; entries whose TIPO_IVA is
                                    // marked exempt are skipped unless non-subject amounts are
                                    // included.
                                    for (int xg = 0; xg < lldatopleIVA.Count; xg++)
                                    {
                                        //si no hay exentos y el tipo que estamos metiendo es exento, no lo metemos
                                        if (lbIncluirImporteExentas || (!lbIncluirImporteExentas && !Convert.ToBoolean(DB.SQLValor("TIPO_IVA", "CODIGO", lldatopleIVA[xg]._Codigo, "EXENTO"))))
                                        {
                                            DataRow drdest = tdtResultado.NewRow();
                                            //locamos la cabecera y los detalles, a fuego de fichero.

                                            drdest["EJERCICIO"] = itemduo.Item3;
                                            drdest["tipoRegIva"] = 'N';
                                            drdest["empresa"] = itemduo.Item1;
                                            drdest["factura"] = itemduo.Item2;
                                            drdest["codigo"] = datasrcAlb["cliente"].ToString();
                                            drdest["tipo_iva"] = lldatopleIVA[xg]._Codigo;
                                            // The community flag is set only when
                                            // TIPO_IVA.COMUNITARI equals 2; the type name is
                                            // looked up separately for nombre_tipoiva.
                                            drdest["comunitari"] = Convert.ToInt32(DB.SQLValor("TIPO_IVA", "CODIGO", lldatopleIVA[xg]._Codigo, "COMUNITARI")) == 2 ? true : false;
                                            drdest["fecha"] = Convert.ToDateTime(datasrcAlb["fecha_fac"]);
                                            drdest["nombre_tipoiva"] = Convert.ToString(DB.SQLValor("TIPO_IVA", "CODIGO", lldatopleIVA[xg]._Codigo, "NOMBRE"));
                                            drdest["divisa"] = datasrcAlb["divisa"].ToString();
                                            drdest["nombre"] = Convert.ToString(DB.SQLValor("CLIENTES", "CODIGO", datasrcAlb["cliente"].ToString(), "NOMBRE"));

                                            drdest["importebase"] = lldatopleIVA[xg]._Base;
                                            drdest["divisa_importebase"] = lldatopleIVA[xg]._BaseDivisa;
                                            drdest["ivatpc"] = lldatopleIVA[xg]._PrcIva;
                                            drdest["importeiva"] = lldatopleIVA[xg]._ImpIva;
                                            drdest["divisa_importeiva"] = lldatopleIVA[xg]._ImpIvaDivisa;
                                            drdest["recargotpc"] = lldatopleIVA[xg]._PrcRec;
                                            drdest["importerecargo"] = lldatopleIVA[xg]._ImpRec;
                                            drdest["divisa_importerecargo"] = lldatopleIVA[xg]._ImpRecDivisa;
                                            // Retention and total are document-level and repeated
                                            // on every VAT row; datatableFinalImprovement keeps
                                            // retention on the first row and total on the last.
                                            drdest["retenciontpc"] = Convert.ToDecimal(datasrc["retporcen"]);
                                            drdest["importeretencion"] = Convert.ToDecimal(datasrc["retimp"]);
                                            drdest["divisa_importeretencion"] = Convert.ToDecimal(datasrc["retimpdiv"]);
                                            drdest["siiestado"] = 0;
                                            drdest["siiframod"] = Convert.ToString(datasrc["siiframod"]);

                                            drdest["total"] = Convert.ToDecimal(datasrc["totaldoc"]);
                                            drdest["divisa_total"] = Convert.ToDecimal(datasrc["totaldiv"]);


                                            if (_lSuplidos)
                                            {
                                                drdest["importesuplido"] = Convert.ToDecimal(datasrc["supimp"]);
                                                drdest["divisa_importesuplido"] = Convert.ToDecimal(datasrc["supimpdiv"]);
                                            }

                                            if (_lBeneficio)
                                            {
                                                DataTable ltBeneficioCom = new DataTable();
                                                // Same single-invoice profit query as in the
                                                // empty-list case; only the grouping column for the
                                                // company differs.
                                                DB.SQLExecEjer(" SELECT a.empresa, b.factura "
                                                            + _getFiltroBeneficio()
                                                            + " FROM " + DB.SQLDatabase("", "d_albven") + " a "
                                                            + " INNER JOIN " + DB.SQLDatabase("", "c_albven") + " b ON a.EMPRESA=b.EMPRESA AND a.NUMERO=b.NUMERO AND a.LETRA=b.LETRA "
                                                            + " WHERE b.empresa = " + DB.SQLString(itemduo.Item1)
                                                            + " AND b.factura = " + DB.SQLString(itemduo.Item2)
                                                            + " AND @EJERCICIO = " + DB.SQLString(itemduo.Item3)
                                                            + " GROUP BY a.empresa, b.factura ",
                                                              ref ltBeneficioCom, _Ejercicios);
                                                if (ltBeneficioCom.Rows.Count == 1)
                                                {
                                                    drdest["importebeneficio"] = Convert.ToDecimal(ltBeneficioCom.Rows[0]["importebeneficio"]);
                                                    drdest["beneficiotpc"] = Convert.ToDecimal(ltBeneficioCom.Rows[0]["beneficiotpc"]);
                                                }
                                            }
                                            if (_lComision)
                                            {
                                                DataTable ltBeneficioComTPC = new DataTable();
                                                DB.SQLExecEjer(
                                                  "SELECT b.empresa, b.factura "
                                                  + _getFiltroComision()
                                                  + " FROM " + DB.SQLDatabase("", "d_albven") + " a "
                                                  + " INNER JOIN " + DB.SQLDatabase("", "c_albven") + " b ON a.empresa = b.empresa AND a.numero = b.numero AND a.letra = b.letra "
                                                  + " WHERE b.Empresa = " + DB.SQLString(itemduo.Item1)
                                                  + " AND b.factura = " + DB.SQLString(itemduo.Item2)
                                                  + " AND @EJERCICIO = " + DB.SQLString(itemduo.Item3)
                                                    + " GROUP BY b.empresa, b.factura ",
                                                  ref ltBeneficioComTPC, _Ejercicios);
                                                if (ltBeneficioComTPC.Rows.Count == 1)
                                                {
                                                    drdest["importecomision"] = Convert.ToDecimal(ltBeneficioComTPC.Rows[0]["importecomision"]);
                                                    drdest["comisiontpc"] = Convert.ToDecimal(ltBeneficioComTPC.Rows[0]["comisiontpc"]);
                                                }
                                            }

                                            tdtResultado.Rows.Add(drdest);
                                        }
                                    }
                                }
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Walks the sorted rows once, numbering them in "orden". When a new invoice starts, the
        /// previous invoice's article rows are appended and numbered next, so the final sort places
        /// them under it. Example: invoice A rows get 1 and 2, its article rows 3 and 4, invoice
        /// B's first row 5.
        /// </summary>
        private void datatableFinalImprovement(ref DataTable tdtResultado)
        {
            DataTable ltBeneficio = new DataTable();
            string lcFactura = string.Empty;
            // lDestino is fixed before the loop, so article rows appended during the walk are
            // never revisited as invoice rows.
            int lnFacturasRegistro = 0, lDestino = 0;
            // Both options are read directly, independently of the fields set in _Valid.
            bool lbIncluirImporteExentas = _Opcion_Logico("lIncluirimportedela");
            bool lbDesglosado = _Opcion_Logico("lDesglosado");
            // The header values of the current invoice are copied into each article row appended
            // for it.
            string lcFacturaActual = string.Empty, lcEjercicio = string.Empty, lcCliente = string.Empty, lcSiiFrmaod = string.Empty;
            DateTime lcFecha = DateTime.Today;

            //Columnas añadidas al final del cálculo del listado.
            //Aunque no estén en el listado, se debe añadir a mano
            tdtResultado.Columns.Add("orden", typeof(int));
            tdtResultado.Columns.Add("articulo", typeof(string));
            tdtResultado.Columns.Add("borrar", typeof(bool));
            // Added by hand because later steps write to these columns even when the listing does
            // not show them.
            tdtResultado.Columns.Add("vaciar_desglosado", typeof(bool));

            //--> Leemos aquellos detalles de artículos de las facturas seleccionadas
            //        para incluirlos en caso de que esté marcada la opción
            if (lbDesglosado)
                ltBeneficio = _ObtenerDesgloseBeneficio();

            //--> Proceso
            lDestino = tdtResultado.Rows.Count;
            // Numbering restarts at 1 on each call; the field is shared only with the article rows
            // appended by this method.
            _nOrden = 1;
            if (lDestino > 0)
            {

                //IRDAMOS CALCULANDO LAS FACTURS REALMENTE
                for (int i = 0; i < lDestino; i++)
                {
                    // Las partes de el "SII" tienen espacios presentes
                    tdtResultado.Rows[i]["siiframod"] = Convert.ToString(tdtResultado.Rows[i]["siiframod"]).Trim();

                    // The invoice key is year plus company plus invoice number; a change of key
                    // marks the first row of a new invoice.
                    if (tdtResultado.Rows[i].Field<string>("EJERCICIO") + tdtResultado.Rows[i].Field<string>("empresa") + tdtResultado.Rows[i].Field<string>("factura") != lcFacturaActual)
                    {
                        //--> Incluimos los datos de los artículos dentro de la factura (cabecera)
                        if (lbDesglosado && ltBeneficio != null && ltBeneficio.Rows.Count > 0 && !string.IsNullOrWhiteSpace(lcFactura))
                        {
                            // Article rows are selected by invoice and year only, and they set no
                            // empresa, so the totals filter "empresa <> ''" leaves them out.
                            foreach (DataRow item in ltBeneficio.Select("factura = " + DB.SQLString(lcFactura) + " And ejercicio = " + DB.SQLString(lcEjercicio)))
                            {
                                DataRow newRowArticulo = tdtResultado.NewRow();
                                newRowArticulo["EJERCICIO"] = lcEjercicio;
                                newRowArticulo["factura"] = lcFactura;
                                newRowArticulo["siiframod"] = lcSiiFrmaod;
                                newRowArticulo["codigo"] = lcCliente;
                                newRowArticulo["fecha"] = lcFecha;
                                newRowArticulo["articulo"] = item["articulo"];
                                newRowArticulo["nombre"] = item["definicion"];
                                if (_lBeneficio)
                                {
                                    newRowArticulo["importebeneficio"] = item["total_benv"];
                                }
                                if (_lComision)
                                {
                                    newRowArticulo["importecomision"] = item["total_benc"];
                                }

                                // Article rows carry zero VAT amounts, so adding them does not
                                // change the invoice's tax totals.
                                newRowArticulo["importebase"] = 0.00m;
                                newRowArticulo["divisa_importebase"] = 0.00m;
                                newRowArticulo["ivatpc"] = 0.00m;
                                newRowArticulo["importeiva"] = 0.00m;
                                newRowArticulo["divisa_importeiva"] = 0.00m;
                                newRowArticulo["recargotpc"] = 0.00m;
                                newRowArticulo["importerecargo"] = 0.00m;
                                newRowArticulo["divisa_importerecargo"] = 0.00m;
                                newRowArticulo["retenciontpc"] = 0.00m;
                                newRowArticulo["importeretencion"] = 0.00m;
                                newRowArticulo["divisa_importeretencion"] = 0.00m;
                                newRowArticulo["orden"] = _nOrden;
                                _nOrden++;
                                tdtResultado.Rows.Add(newRowArticulo);
                            }
                        }

                        // The new invoice's header values are kept for its own article rows, which
                        // are added when the next invoice starts or after the loop.
                        lcFactura = Convert.ToString(tdtResultado.Rows[i]["factura"]);
                        lcEjercicio = Convert.ToString(tdtResultado.Rows[i]["EJERCICIO"]);
                        lcCliente = Convert.ToString(tdtResultado.Rows[i]["codigo"]);
                        lcFecha = Convert.ToDateTime(tdtResultado.Rows[i]["fecha"]);
                        lcSiiFrmaod = Convert.ToString(tdtResultado.Rows[i]["siiframod"]);
                        lcFacturaActual = tdtResultado.Rows[i].Field<string>("EJERCICIO") + tdtResultado.Rows[i].Field<string>("empresa") + tdtResultado.Rows[i].Field<string>("factura");
                        // lnFacturasRegistro counts the rows seen so far for this invoice; the
                        // first one is 1.
                        lnFacturasRegistro = 1;
                    }
                    else
                    {
                        lnFacturasRegistro++;
                    }
                    //--> No mostramos las retenciones del IVA en aquellas facturas con más de un tipo de IVA
                    if (i + 1 < lDestino && lcFacturaActual == tdtResultado.Rows[i + 1].Field<string>("EJERCICIO") + tdtResultado.Rows[i + 1].Field<string>("empresa") + tdtResultado.Rows[i + 1].Field<string>("factura"))
                    {
                        // When the next row belongs to the same invoice, this row's total is
                        // zeroed. Example: an invoice with a 21% row and a 10% row, both carrying
                        // 161, ends with 0 and 161, so column sums count it once.
                        tdtResultado.Rows[i]["total"] = 0;
                        tdtResultado.Rows[i]["divisa_total"] = 0;
                    }
                    // Retention is kept only on the invoice's first row, so it is not repeated
                    // when several VAT types exist.
                    if (lnFacturasRegistro > 1)
                    {
                        tdtResultado.Rows[i]["retenciontpc"] = 0.00m;
                        tdtResultado.Rows[i]["importeretencion"] = 0.00m;
                        tdtResultado.Rows[i]["divisa_importeretencion"] = 0.00m;
                    }

                    // With pverde selected, rows with no or zero pverde are flagged for deletion
                    // and skipped before numbering, so they get no orden value.
                    if (_lPVerdeSel)
                    {
                        object lnaux = tdtResultado.Rows[i]["pverde"];

                        if (lnaux == DBNull.Value || lnaux != DBNull.Value && Convert.ToDecimal(tdtResultado.Rows[i]["pverde"]) == 0)
                        {
                            tdtResultado.Rows[i]["borrar"] = true;
                            continue;
                        }
                    }
                    // Regular rows are numbered in walk order; article rows continue from the same
                    // counter.
                    tdtResultado.Rows[i]["orden"] = _nOrden;
                    _nOrden++;

                } // For principal

                //--> Incluimos los datos del último artículo dentro de la factura
                //    (ya que el bucle for no añade los datos del último, por cómo está planteado)
                if (lbDesglosado && ltBeneficio != null && ltBeneficio.Rows.Count > 0 && !string.IsNullOrWhiteSpace(lcFactura))
                {
                    // The loop appends article rows only when the next invoice starts, so the last
                    // invoice's rows are added here; these also set tipo_iva to "".
                    foreach (DataRow item in ltBeneficio.Select("factura = " + DB.SQLString(lcFactura) + " And ejercicio = " + DB.SQLString(lcEjercicio)))
                    {
                        DataRow newRowArticulo = tdtResultado.NewRow();

                        newRowArticulo["EJERCICIO"] = lcEjercicio;
                        newRowArticulo["factura"] = lcFactura;
                        newRowArticulo["siiframod"] = lcSiiFrmaod;
                        newRowArticulo["codigo"] = lcCliente;
                        newRowArticulo["fecha"] = lcFecha;
                        newRowArticulo["articulo"] = item["articulo"];
                        newRowArticulo["nombre"] = item["definicion"];
                        if (_lBeneficio)
                        {
                            newRowArticulo["importebeneficio"] = item["total_benv"];
                        }
                        if (_lComision)
                        {
                            newRowArticulo["importecomision"] = item["total_benc"];
                        }

                        newRowArticulo["tipo_iva"] = "";
                        newRowArticulo["importebase"] = 0.00m;
                        newRowArticulo["divisa_importebase"] = 0.00m;
                        newRowArticulo["ivatpc"] = 0.00m;
                        newRowArticulo["importeiva"] = 0.00m;
                        newRowArticulo["divisa_importeiva"] = 0.00m;
                        newRowArticulo["recargotpc"] = 0.00m;
                        newRowArticulo["importerecargo"] = 0.00m;
                        newRowArticulo["divisa_importerecargo"] = 0.00m;
                        newRowArticulo["retenciontpc"] = 0.00m;
                        newRowArticulo["importeretencion"] = 0.00m;
                        newRowArticulo["divisa_importeretencion"] = 0.00m;
                        newRowArticulo["orden"] = _nOrden;
                        _nOrden++;

                        tdtResultado.Rows.Add(newRowArticulo);
                    }
                }
            } // If

            //--> Eliminar aquellas facturas que contengan PVerde nulo o cero
            tdtResultado.AcceptChanges();
            // After AcceptChanges every row is Unchanged, so Delete only marks rows as Deleted;
            // the default view used by ToTable omits deleted rows.
            for (int i = tdtResultado.Rows.Count - 1; i > -1; i--)
            {
                if (tdtResultado.Rows[i]["borrar"] != DBNull.Value && Convert.ToBoolean(tdtResultado.Rows[i]["borrar"]))
                    tdtResultado.Rows[i].Delete();
            }

            tdtResultado.Columns.Remove("borrar");
            // Sorting by orden restores the intended order, and the sorted copy replaces the
            // caller's table through the ref parameter.
            tdtResultado.DefaultView.Sort = "orden";
            tdtResultado = tdtResultado.DefaultView.ToTable();
        }

        /// <summary>
        /// Reads delivery-note lines with an invoice and a VAT type, filtered by date and by client
        /// (cliente when clifinal is empty, otherwise clifinal), and returns one row per year,
        /// invoice, article and description, or null when none exist.
        /// </summary>
        private DataTable _ObtenerDesgloseBeneficio()
        {
            DataTable ltBeneficio = new DataTable();
            // Units are weight when weight is non-zero, otherwise the unit count; the pronto
            // header field is needed for the discount deduction.
            DB.SQLExecEjer(
                "SELECT a.empresa, a.factura, a.pronto, b.articulo, b.definicion, "
                + " (CASE b.peso WHEN 0 THEN b.unidades ELSE b.peso END) as unidades, b.coste, b.importe, b.imp_com "
                + " FROM " + DB.SQLDatabase("", "c_albven") + " a "
                + " INNER JOIN " + DB.SQLDatabase("", "d_albven") + " b ON a.empresa = b.empresa AND a.numero = b.numero AND a.letra = b.letra "
                + " WHERE " + global.EW_GLOBAL._Consolida("a.Empresa") + " "
                + _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "a", "fecha_fac", Clases.Listados._Operador_Condicional.And)
                + "  AND ( (a.clifinal = '' "
                + _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "a", "cliente", Clases.Listados._Operador_Condicional.And)
                + ") OR  (a.clifinal != '' "
                + _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "a", "clifinal", Clases.Listados._Operador_Condicional.And)
                + ") ) "
                + " AND b.tipo_iva != ''"
                + "  And a.factura != ''",
                ref ltBeneficio, _Ejercicios);
            if (ltBeneficio != null && ltBeneficio.Rows.Count > 0)
            {
                // total_benv = amount − units × cost − round(amount × pronto / 100, _nDecimales);
                // total_benc also subtracts imp_com. Example: amount 200, units 4, cost 30, pronto
                // 5, imp_com 10 give a discount of 10, total_benv 70 and total_benc 60.
                ltBeneficio = ltBeneficio.AsEnumerable()
                                              .GroupBy(item => new { EJERCICIO = item.Field<string>("EJERCICIO"), factura = item.Field<string>("factura"), articulo = item.Field<string>("articulo"), definicion = item.Field<string>("definicion") })
                                              .Select(g => new { EJERCICIO = g.Key.EJERCICIO, articulo = g.Key.articulo, definicion = g.Key.definicion, empresa = g.Max(y => y.Field<string>("empresa")), factura = g.Key.factura, total_nvd = g.Sum(y => y.Field<decimal>("unidades") * y.Field<decimal>("coste")), total_benv = g.Sum(y => y.Field<decimal>("importe") - (y.Field<decimal>("unidades") * y.Field<decimal>("coste")) - Math.Round(y.Field<decimal>("importe") * y.Field<decimal>("pronto") / 100, _nDecimales)), total_benc = g.Sum(y => y.Field<decimal>("importe") - (y.Field<decimal>("unidades") * y.Field<decimal>("coste")) - y.Field<decimal>("imp_com") - Math.Round(y.Field<decimal>("importe") * y.Field<decimal>("pronto") / 100, _nDecimales)) })
                                              .OrderBy(c => c.EJERCICIO)
                                              .ThenBy(d => d.factura)
                                              .ThenBy(f => f.articulo).__CopyToDataTable();
            }
            else
            {
                ltBeneficio = null;
            }

            return ltBeneficio;
        }

        /// <summary>
        /// Reads non-subject invoices from iva_exen, one row per company and entry with zero VAT
        /// amounts, adds each one's total to matching result rows, copies profit figures when
        /// enabled and merges the rows into the result.
        /// </summary>
        private void _IncluirFacturasExentas(ref DataTable tdtResultado)
        {
            // Las facturas no sujetas (al contrario que otras tipo b, c...etc) solamente están en la tabla IVA_EXEN
            DataTable ltdatFacturasNoSujetas = new DataTable();
            string lcTipo = "2"; // Valor de iva_exen.tipo para las facturas no sujetas. Solamente hay este tipo en esta tabla
            string lcFiltroFacturas = string.Empty;
            int total = 0;
            // The shared invoice filter is kept so it can be rewritten to i.factura for this query
            // and to b.factura for the profit query.
            string lcFiltroNumFra = _getFiltroFacturas();

            // The date filter targets the iva_exen date column through alias i.
            string lcFiltroFecha = _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "i", "fecha", Clases.Listados._Operador_Condicional.And);

            // Series-letter conditions are rebuilt for alias i with the same shape as in
            // _getFiltroFacturas.
            if (_lSerFact)
            {
                if (_Filtros.ContainsKey("LetraUnico"))
                    lcFiltroFacturas += " AND SUBSTRING(i.factura, 1, 2) = " + DB.SQLString(Convert.ToString(_Filtros["LetraUnico"]));
                if (_Filtros.ContainsKey("LetraDesde"))
                    lcFiltroFacturas += " And SUBSTRING(i.factura, 1, 2) >= " + DB.SQLString(Convert.ToString(_Filtros["LetraDesde"]));
                if (_Filtros.ContainsKey("LetraHasta"))
                    lcFiltroFacturas += " And SUBSTRING(i.factura, 1, 2) <= " + DB.SQLString(Convert.ToString(_Filtros["LetraHasta"]));
                if (_Filtros.ContainsKey("LetraLista") && ((List<string>)_Filtros["LetraLista"]).Count > 0)
                {
                    var intContador = 0;
                    foreach (var item in ((List<string>)_Filtros["LetraLista"]))
                    {
                        if (intContador == 0)
                            lcFiltroFacturas += " And (";
                        else
                            lcFiltroFacturas += " OR ";

                        lcFiltroFacturas += " SUBSTRING(i.factura, 1, 2) = " + DB.SQLString(item);
                        intContador++;
                    }
                    lcFiltroFacturas += ")";
                }
            }
            string lcCommandText =
                 "SELECT i.empresa, i.asi, "
                 //Giraba uno con cada 1º registro, para solucionarlo se hace de este modo
                 + "LEFT(MAX(i.factura),10) as factura, ";

            lcCommandText += "MAX(i.fecha) as fecha, MAX(i.cuenta) as codigo, MAX(cue.nombre) as nombre, ";

            // Base is MAX(i.importe) per entry and total is base minus retention; VAT and
            // surcharge are constant zeros, so these rows add only base and total to the summary.
            lcCommandText +=
                "MAX(i.importe) as importebase, "
                + "MAX(i.importediv) as divisa_importebase, "
                + "MAX(a.divisa) as divisa, 'N' AS tipoRegIva, "
                + "MAX(COALESCE(ret.tipo_ret,0.00)) as retenciontpc, "
                + "MAX(" + DB.SQLNvl("ret.retencio", 0) + ") as importeretencion, "
                + "MAX(" + DB.SQLNvl("ret.retdiv", 0) + ") as divisa_importeretencion, "
                + "MAX(i.importe)-MAX(" + DB.SQLNvl("ret.retencio", 0) + ")as total, "
                + "MAX(i.importe)-MAX(" + DB.SQLNvl("ret.retdiv", 0) + ") as divisa_total,"
                + "'' as tipo_iva, " + DB.SQLFalse() + " as comunitari, " + DB.SQLString(0.00m) + " as ivatpc, " + DB.SQLString(0.00m) + " as importeiva, " + DB.SQLString(0.00m) + " as divisa_importeiva, "
                + DB.SQLString(0.00m) + " as recargotpc, " + DB.SQLString(0.00m) + " as importerecargo, " + DB.SQLString(0.00m) + " as divisa_importerecargo, "
                + "max(i.siiestado) as siiestado, "
                + "max(i.siiframod) as siiframod, "
                + DB.SQLString(0.00m) + " as beneficiotpc, " + DB.SQLString(0.00m) + " as coste,"
                + DB.SQLString(0.00m) + " as importebeneficio ";
                // Supplement and GUID columns are appended only when their options are set,
                // matching the columns _ObtenerDatos produces.
                lcCommandText += _lSuplidos ? ", MAX(sup.importesuplido) as importesuplido, MAX(sup.divisa_importesuplido) as divisa_importesuplido " : "";
                lcCommandText += _Incluir_GUIDS ? ", MAX(i.guid_id) as guid_id, MAX(i.created) as created, MAX(i.modified) as modified " : "";
                // Joins: asientos gives the currency, c_albven allows the salesperson filter on
                // alias c, previ_cl the payment filter, retsopor the retention, and cuentas the
                // account name.
                lcCommandText +=
                " FROM " + DB.SQLDatabase("", "iva_exen") + " i "
                + " INNER JOIN " + DB.SQLDatabase("", "asientos") + " a ON i.empresa = a.empresa AND i.asi = a.asi "
                + " LEFT JOIN " + DB.SQLDatabase("", "c_albven") + " c ON c.empresa = i.empresa AND c.factura = i.factura "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "previ_cl") + " p ON i.empresa = p.empresa AND i.factura = p.factura "
                + " and p.periodo=" + (!llEjercicioPartido ? "'@EJERCICIO' " : DB.SQLString(_cAny))
                + " LEFT JOIN " + DB.SQLDatabase("", "retsopor") + " ret ON ret.empresa = i.empresa and ret.cuenta = i.cuenta and ret.numfra = i.factura "
                + " LEFT JOIN " + DB.SQLDatabase("", "clientes") + " cli ON cli.codigo = i.cuenta "
                + " INNER JOIN " + DB.SQLDatabase("", "cuentas") + " cue ON cue.codigo = i.cuenta ";
            if (_lSuplidos)
            {
                lcCommandText += " LEFT JOIN ( " +
                    " SELECT asi.empresa as empresasup, asi.factura as facturasup, sum(haber) as importesuplido, sum(haberdiv) as divisa_importesuplido " +
                    " FROM " + DB.SQLDatabase("", "ASIENTOS") + " asi " +
                    " WHERE suplido = 1 " +
                    " and (asi.debe!=0 or asi.haber!=0) " +
                    " GROUP BY empresa, factura"
                    + ") as sup on a.empresa = sup.empresasup and a.factura = sup.facturasup ";
            }
            // Filters by client account, salesperson, payment, invoice and series letters, sync
            // date and currency; only type "2" rows whose asiejepost is false are kept.
            lcCommandText +=
                " WHERE " + global.EW_GLOBAL._Consolida("i.Empresa") + " " + lcFiltroFecha
                + _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "i", "cuenta", Clases.Listados._Operador_Condicional.And)
                + _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And)
                + _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "f_pago", Clases.Listados._Operador_Condicional.And)
                + lcFiltroNumFra.Replace("iva.numfra", "i.factura")
                + (_Fecha_Ultima_Sincro != null ? " AND i.modified >= " + DB.SQLString(_Fecha_Ultima_Sincro) + " " : " ")
                + lcFiltroFacturas
                + _DivisaConfig.ObtenerFiltroDivisa("divisa", "a")
                + "  AND i.tipo = " + DB.SQLString(lcTipo)
                + "  AND i.asiejepost = " + DB.SQLFalse();

            lcCommandText += " GROUP BY i.empresa, i.asi";

            // Runs once per selected year like the main query; each row's EJERCICIO is then used
            // to match it with existing rows.
            DB.SQLExecEjer(lcCommandText, ref ltdatFacturasNoSujetas, _Ejercicios);
            if (ltdatFacturasNoSujetas.Rows.Count > 0)
            {
                DataTable ltBeneficioCom = new DataTable();
                // Profit figures for the same invoices are read only when profit is on and there
                // is at least one non-subject invoice.
                if (_lBeneficio)
                {
                    lcCommandText =
                    "SELECT b.empresa, b.factura "
                    + _getFiltroBeneficio()
                    + " FROM " + DB.SQLDatabase("", "d_albven") + " a "
                    + " INNER JOIN " + DB.SQLDatabase("", "c_albven") + " b ON a.EMPRESA=b.EMPRESA AND a.NUMERO=b.NUMERO AND a.LETRA=b.LETRA "
                    + " WHERE " + global.EW_GLOBAL._Consolida("b.Empresa") + " "
                    + " AND a.TIPO_IVA <> '' "
                    + lcFiltroNumFra.Replace("iva.numfra", "b.factura");
                    lcCommandText += _DivisaConfig.ObtenerFiltroDivisa("divisa", "b");
                    lcCommandText += " GROUP BY b.empresa, b.factura ";

                    DB.SQLExecEjer(lcCommandText, ref ltBeneficioCom, _Ejercicios);
                }
                foreach (DataRow item in ltdatFacturasNoSujetas.Rows)
                {
                    // Supplements are added to the non-subject totals exactly as _ObtenerDatos
                    // does for the main rows.
                    if(_lSuplidos){
                        if(item["importesuplido"] != null && item["importesuplido"] != System.DBNull.Value)
                            item["total"] = Convert.ToDecimal(item["total"]) + Convert.ToDecimal(item["importesuplido"]);
                        if(item["divisa_importesuplido"] != null && item["divisa_importesuplido"] != System.DBNull.Value)
                            item["divisa_total"] = Convert.ToDecimal(item["divisa_total"]) + Convert.ToDecimal(item["divisa_importesuplido"]);
                    }

                    // Existing rows of the same year and invoice are found with a filter built by
                    // quoting the values.
                    DataRow[] lconFactura = tdtResultado.Select("EJERCICIO = '" + item["EJERCICIO"] + "' AND factura = '" + item["factura"] + "'");

                    //Sumarle el total de la no sujeta a la primera IVA que tenga

                    total = 0;
                    // The first match adds the non-subject total to its own, later matches receive
                    // the running value, and the non-subject row takes that value too. Example:
                    // one match with total 161 and a non-subject total 50 both end at 211.
                    foreach (DataRow dr in lconFactura)
                    {
                        if (total == 0)
                        {
                            dr["total"] = Convert.ToDecimal(dr["total"]) + Convert.ToDecimal(item["total"]);
                            dr["divisa_total"] = Convert.ToDecimal(dr["divisa_total"]) + Convert.ToDecimal(item["divisa_total"]);
                        }
                        else
                        {
                            dr["total"] = Convert.ToDecimal(item["total"]);
                            dr["divisa_total"] = Convert.ToDecimal(item["divisa_total"]);
                        }
                        item["total"] = dr["total"];
                        item["divisa_total"] = dr["divisa_total"];

                        total += 1;
                    }

                    if (_lBeneficio)
                    {
                        // Profit columns from the matching invoice are copied onto the non-subject
                        // row; if several rows match, the last one wins.
                        foreach (DataRow drV in ltBeneficioCom.Select("EJERCICIO = '" + item["EJERCICIO"] + "' AND factura = '" + item["factura"] + "'"))
                        {
                            item["beneficiotpc"] = drV["beneficiotpc"];
                            item["coste"] = drV["coste"];
                            item["importebeneficio"] = drV["importebeneficio"];
                        }
                    }
                }

                // Merge appends the rows because the tables have no primary key, and adds columns
                // the result lacks, such as asi.
                tdtResultado.Merge(ltdatFacturasNoSujetas);
            }
        }

        /// <summary>
        /// Returns the tipoRegIva select expression with a trailing comma: 'R' when the trimmed
        /// number starts with R, 'T' when it ends with T, else 'N'. Example: "R00012T" gives 'R'
        /// with both options on and 'T' with only the ticket option on.
        /// </summary>
        protected string _getSelectSeparar()
        {
            string lcSentencia = string.Empty;
            bool lbSepararFacturasDet = _Opcion_Logico("lSepararfacturasdet");
            bool lbSepararFacturasRec = _Opcion_Logico("lSepararfacturasrec");

            // When both separations are on, the R test comes first, so a number that starts with R
            // and ends with T is classed as rectifying.
            if (lbSepararFacturasDet && lbSepararFacturasRec)
            {
                lcSentencia = "(CASE WHEN LEFT(LTRIM(RTRIM(iva.numfra)),1) = 'R' THEN 'R' ELSE CASE WHEN RIGHT(LTRIM(RTRIM(iva.numfra)),1) = 'T' THEN 'T' ELSE 'N' END END) AS tipoRegIva,";
            }
            else if (lbSepararFacturasDet && !lbSepararFacturasRec)
            {
                lcSentencia = "(CASE WHEN RIGHT(LTRIM(RTRIM(iva.numfra)),1) = 'T' THEN 'T' ELSE 'N' END) AS tipoRegIva,";
            }
            else if (!lbSepararFacturasDet && lbSepararFacturasRec)
            {
                lcSentencia = "(CASE WHEN LEFT(LTRIM(RTRIM(iva.numfra)),1) = 'R' THEN 'R' ELSE 'N' END) AS tipoRegIva,";
            }
            else
            {
                // With neither option, every row is 'N', so the sort in _DataTable does not split
                // rectifying or ticket invoices.
                lcSentencia = "'N' AS tipoRegIva,";
            }

            return lcSentencia;
        }

        /// <summary>
        /// Returns a leading-comma fragment of aggregate profit columns over d_albven "a" and
        /// c_albven "b", or an empty string when profit is off; it is used in _ObtenerDatos,
        /// facturasNoContabilizadas and _IncluirFacturasExentas.
        /// </summary>
        protected string _getFiltroBeneficio()
        {
            string Tabla = "a";
            string Tabla2 = "b";
            string unidades = "a.Unidades";
            // With weights enabled, a non-zero weight replaces the unit count in every cost
            // product.
            if (_lPeso == true)
                unidades = "(COALESCE(NULLIF(a.Peso,0),a.Unidades))";
            string lcCommandText = string.Empty;
            if (_lBeneficio)
            {
                int nDecimales = 2;
                // _nBeneficio 0: margin over sales = Σ(amount − units × cost − discount) / |Σ
                // amount| × 100. Example: amount 200, units 4, cost 30, pronto 5 give (200 − 120 −
                // 10) / 200 × 100 = 35; a zero sum gives 0.
                if (_nBeneficio == 0)
                {
                    lcCommandText += ", CASE WHEN sum(" + Tabla + ".IMPORTE)<>0 "
                        + "THEN (SUM(" + Tabla + ".IMPORTE - (" + unidades + " * " + Tabla + ".COSTE)-ROUND(" + Tabla + ".IMPORTE*" + Tabla2 + ".PRONTO/100," + nDecimales.ToString() + "))/ABS(SUM(" + Tabla + ".IMPORTE)))*100 ELSE 0 END AS beneficiotpc";
                    
                }
                else
                {
                    // Otherwise markup over cost = Σ(amount − discount) × 100 / |Σ units × cost| −
                    // 100. Example: 190 × 100 / 120 − 100 = 58.33; a zero cost gives 0.
                    lcCommandText += ", CASE WHEN sum(" + unidades + "*" + Tabla + ".COSTE)<>0 "
                     + "THEN (SUM(" + Tabla + ".IMPORTE-ROUND(" + Tabla + ".IMPORTE*" + Tabla2 + ".PRONTO/100," + nDecimales.ToString() + "))*100/ABS(SUM(" + unidades + "*" + Tabla + ".COSTE)))-100 ELSE 0 END AS beneficiotpc";
                }
                // coste is the absolute cost total and importebeneficio the absolute profit
                // amount. Example: coste 120 and importebeneficio 70.
                lcCommandText += ", ABS(SUM(" + unidades + " * " + Tabla + ".COSTE)) AS coste"
                    + ", SUM(" + Tabla + ".IMPORTE - (" + unidades + " * " + Tabla + ".COSTE) - ROUND(" + Tabla + ".IMPORTE * " + Tabla2 + ".PRONTO / 100, 2)) AS importebeneficio ";
            }
            return lcCommandText;
        }

        /// <summary>
        /// Same structure as _getFiltroBeneficio with imp_com also deducted, emitted only when both
        /// commission and profit are on; its guards require a sum greater than zero instead of
        /// non-zero.
        /// </summary>
        protected string _getFiltroComision()
        {
            string Tabla = "a";
            string Tabla2 = "b";
            string unidades = "a.Unidades";
            if(_lPeso == true)
                unidades = "(COALESCE(NULLIF(a.Peso,0),a.Unidades))";
            int nDecimales = 2;
            string lcCommantText = string.Empty;
            if (_lComision && _lBeneficio)
            {
                // Margin over sales with commission. Example: amount 200, units 4, cost 30, pronto
                // 5, imp_com 10 give (200 − 120 − 10 − 10) / 200 × 100 = 30.
                if (_nBeneficio == 0)
                {
                    lcCommantText += ", CASE WHEN sum(" + Tabla + ".IMPORTE)>0 "
                         + "THEN (SUM(" + Tabla + ".IMPORTE-(" + unidades + "*" + Tabla + ".COSTE)-" + Tabla + ".IMP_COM-ROUND(" + Tabla + ".IMPORTE*" + Tabla2 + ".PRONTO/100," + nDecimales.ToString() + "))/ABS(SUM(" + Tabla + ".IMPORTE)))*100 ELSE 0 END "
                         + " AS comisiontpc";
                }
                else
                {
                    // Markup over cost with commission. Example: the same figures give (200 − 10 −
                    // 10) × 100 / 120 − 100 = 50.
                    lcCommantText += ", CASE WHEN sum(" + unidades + "*" + Tabla + ".COSTE)>0 "
                         + "THEN (SUM(" + Tabla + ".IMPORTE-" + Tabla + ".IMP_COM-ROUND(" + Tabla + ".IMPORTE*" + Tabla2 + ".PRONTO/100," + nDecimales.ToString() + "))*100/ABS(SUM(" + unidades + "*" + Tabla + ".COSTE)))-100 ELSE 0 END "
                         + " AS comisiontpc";
                }
                // importecomision is profit after cost, commission and rounded discount. Example:
                // 200 − 120 − 10 − 10 = 60.
                lcCommantText += ", SUM(" + Tabla + ".IMPORTE - (" + unidades + "*" + Tabla + ".COSTE)-" + Tabla + ".IMP_COM-ROUND(" + Tabla + ".IMPORTE*" + Tabla2 + ".PRONTO/100," + nDecimales.ToString() + ")) AS importecomision";
            }
            return lcCommantText;
        }
    }
}
