/*
 * Builds the investment-goods book listing for one company and year. It queries the company's
 * inventory items together with their accounts, suppliers, tax codes and activity data, then walks
 * each row to fill a result table whose columns depend on the listing type: IVA, IRPF or both.
 * _DataTable drives a run: it sets the tax type and captions, builds the SQL filter text, runs the
 * base query and the amortization-table query, and creates the result columns. ObtenerDatos then
 * fills one new row per base row through a fixed chain of Obtener* steps that share the
 * _LineaNueva/_LineaBase cursor and the per-item fields. Several steps read values written by
 * earlier ones, so their order matters. The class also supplies the report file, captions, masks,
 * export file name and CSV layouts, and it shows non-blocking warnings before an export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using brinoria.enumerations;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.objetos;
using brinoria.empresa;
using brinoria.reports;
using brinoria.contabilidad;
using brinoria.@global;

namespace gardenix.amortiza.Negocio.Listados {
    /// <summary>
    /// Extends the IVA listing base. The overrides hook this book's grid, report, export and
    /// navigation behaviour into that base, and the value of _eTipoListado chooses the report file,
    /// the file-name suffix, the result columns and the CSV layout.
    /// </summary>
    public class LibroBienesInversion: IVA {

        #region Constantes y variables

        /// <summary>
        /// Shown as information both before printing and before exporting, through the two entries
        /// that _Informacion adds.
        /// </summary>
        private const string EXPLICACION_EXPORTACION = "Para una correcta exportación del listado en formato oficial, deberá exportar la información a CSV(Excel) o XLS(Excel), ya que dichos formatos son los aceptados por la agencia tributaria para la presentación electrónica de dicho libro.";
        /// <summary>
        /// Appended to the pre-export message by ControlEpigrafes when the company's activity table
        /// (model 390 or 417) returns more than one row.
        /// </summary>
        private const string MULTIPLES_EPIGRAFES = "Se han definido varias actividades en la configuración de modelos del mantenimiento de empresas, para informar de las columnas Código (Actividad), Tipo (Actividad) y Grupo o Epígrafe del IAE (Actividad) se usará el valor de 'Código de actividad' para Código y Tipo, así como el epígrafe de la actividad principal de la empresa para el Grupo o Epígrafe del IAE. ";
        /// <summary>
        /// Appended by ControlEpigrafes when the activity query fails or returns no row for the
        /// company.
        /// </summary>
        private const string FALTA_EPIGRAFE = "No se ha definido una actividad principal en la configuración de modelos del mantenimiento de empresas. No se puede informar de las columnas Tipo (Actividad) y Grupo o Epígrafe del IAE (Actividad) y no se podrá realizar la presentación del libro. ";
        /// <summary>
        /// Appended by ControlConceptoIRPF when any result row has an empty tipobien.
        /// ObtenerTipoBien leaves that column empty when neither the account nor its level-3 group
        /// carries an IRPF concept.
        /// </summary>
        private const string CONCEPTOIRPF_VACIO = "Existe alguna cuenta de partida de inventario que no tiene concepto IRPF ni tampoco su nivel 3 contable. No se puede informar el Tipo de Bien y no se podrá realizar la presentación del libro. ";

        /// <summary>
        /// Per-row cursor shared by every Obtener* step: ObtenerDatos points _LineaNueva at the
        /// result row being built and _LineaBase at the source row from _dtBase. Each step returns
        /// early when either one is null.
        /// </summary>
        private DataRow _LineaNueva = null;
        private DataRow _LineaBase = null;
        /// <summary>
        /// Captions for the tipoepigrafe and actiepigrafe columns, set by InicializarValores. They
        /// are used both by _SetColumnCaptions and as headers in the IRPF and combined CSV layouts.
        /// </summary>
        private string _TipoActividad = null;
        private string _ActiEpigrafe = null;
        /// <summary>
        /// CSV width of the tipoepigrafe column, set by InicializarValores: 1 for IGIC and 2 for
        /// any other tax type.
        /// </summary>
        private int _TipoActividadSize = 0;
        /// <summary>
        /// Company settings read once from EW_GLOBAL when the object is built, so later changes do
        /// not reach this instance. _lEOS and _lProrrata decide the listing type in
        /// SeleccionarTipoListado, _lIgic sets the default choice in the tax combo, and _lSerFact
        /// decides whether facturaven starts with a two-character series.
        /// </summary>
        private readonly bool _lIgic = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));
        private readonly bool _lProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        private readonly bool _lEOS = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_eos"));
        private readonly bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact"));
        /// <summary>
        /// Company code and year as trimmed text. The year is used in SQL, at the start of the
        /// export file name and, converted to a number, as the limit for amortization and
        /// regularization years. It must therefore be numeric.
        /// </summary>
        private readonly string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private readonly string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
        /// <summary>
        /// Trimmed account and reference of the item being processed. They are set at the start of
        /// each loop pass in ObtenerDatos and used to pick amortization rows and to filter the
        /// per-item queries.
        /// </summary>
        private string _cCuenta = "";
        private string _cReferencia = "";
        /// <summary>
        /// Year of the purchase invoice found in the supplier VAT-book rows. It is reset to empty
        /// for each item, then overwritten by the expedition-date, NIF and name steps, so it ends
        /// up holding the year of the last match. The prorrata and regularization steps read it
        /// afterwards.
        /// </summary>
        private string _cEjercicioAdquisicion = "";
        /// <summary>
        /// SQL condition text built by ObtenerFiltros. When it is not empty it starts with ' and ',
        /// and it refers to the aliases p, c and n. Any query that appends it must therefore join
        /// PARTINVE as p, CUENTAS as c and NIVEL3 as n.
        /// </summary>
        private string _cFiltros = "";
        /// <summary>
        /// Warning text collected by the pre-export checks. ValidacionesAntesExportar clears it at
        /// the start of each export.
        /// </summary>
        private string _cMensajeExportar = "";
        /// <summary>
        /// _dtBase holds one row per item from ConsultaBase, and _dtAmortiza holds the
        /// amortization-table rows of all filtered items. _dtIvaSopor holds the current item's
        /// supplier VAT-book rows, and _dtResult is the listing that _DataTable returns.
        /// </summary>
        private System.Data.DataTable _dtBase = new System.Data.DataTable();
        private System.Data.DataTable _dtAmortiza = new System.Data.DataTable();
        private System.Data.DataTable _dtIvaSopor = new System.Data.DataTable();
        private System.Data.DataTable _dtResult = new System.Data.DataTable();
        /// <summary>
        /// Listing type, IVA by default. It decides which columns exist, which steps fill values,
        /// the report file, the file suffix and the CSV layout.
        /// </summary>
        private TipoListadoBienes _eTipoListado = TipoListadoBienes.IVA;
        /// <summary>
        /// Tax regime of the listing. While it is NoDefinido, ObtenerOpciones may read it from the
        /// option dictionary.
        /// </summary>
        private TipoIVAIGIC _eTipoIVAIGIC = TipoIVAIGIC.NoDefinido;

        /// <summary>
        /// Listing variants. The Description text is appended to the report title in
        /// _SetColumnCaptions, so IVAIRPF yields 'IVA + IRPF'.
        /// </summary>
        private enum TipoListadoBienes {
            [Description("")]
            NoDefinido = 0,
            [Description("IVA")]
            IVA = 1,
            [Description("IRPF")]
            IRPF = 2,
            [Description("IVA + IRPF")]
            IVAIRPF = 3
        }

        /// <summary>
        /// Tax regimes. The numeric values are compared with TIPO_IVA.tipo in the SQL, and
        /// MostrarComboIVAIGIC uses them as combo indexes, so their order must keep following those
        /// values.
        /// </summary>
        private enum TipoIVAIGIC {
            [Description("IVA")]
            IVA = 0,
            [Description("IGIC")]
            IGIC = 1,
            [Description("IPSI")]
            IPSI = 2,
            [Description("")]
            NoDefinido = 3
        }

        #endregion

        public LibroBienesInversion() {
        }

        #region Overrides Listado

        /// <summary>
        /// Turns registroacuerdo into a combo filled from ValoresParaAcuerdoFacturacion for every
        /// listing type except IVA. The IVA result layout has no registroacuerdo column.
        /// </summary>
        protected override void _FormListadoResultados_Shown(object sender, EventArgs e) {
            if (this._eTipoListado != TipoListadoBienes.IVA) {
                this.AddComboColumn("registroacuerdo", this.ValoresParaAcuerdoFacturacion());
            }
        }

        /// <summary>
        /// Cancels an edit of referenciaexterna longer than 40 characters, which is the same width
        /// the CSV layouts give that column. The base validation runs in every case, including
        /// after a cancel.
        /// </summary>
        public override void _EditColumnsCellValidating(object sender, ref EditColumnEventArgs editColum) {
            if (editColum._CampoColumna == "referenciaexterna") {
                if (((string) editColum._FormattedValue).Length > 40) {
                    FUNCTIONS._MessageBox("Se ha entrado un valor superior al máximo permitido\n (40 caracteres).", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    editColum._Cancel = true;
                }
            }
            base._EditColumnsCellValidating(sender, ref editColum);
        }

        /// <summary>
        /// Export file name: the year text, then the CIF, a one-letter suffix and the company name,
        /// joined with no separator. CIF and name have special characters removed and are trimmed.
        /// The suffix is S for IVA, B for IRPF, W for both and nothing for NoDefinido. The second
        /// company name is used when it has text, otherwise the main name.
        /// </summary>
        public override string _NombreFicheroExportar {
            get {
                string cSufijo = "";
                string cCif = this.RemoveSpecialCharacters(EW_GLOBAL._Empresa._Cif).Trim();
                string cEmpresa = EW_GLOBAL._Empresa._Nombre2;
                if (string.IsNullOrWhiteSpace(cEmpresa)) {
                    cEmpresa = EW_GLOBAL._Empresa._Nombre;
                }
                cEmpresa = this.RemoveSpecialCharacters(cEmpresa).Trim();

                switch (this._eTipoListado) {
                    case TipoListadoBienes.IVA:
                        cSufijo = "S";
                        break;
                    case TipoListadoBienes.IRPF:
                        cSufijo = "B";
                        break;
                    case TipoListadoBienes.IVAIRPF:
                        cSufijo = "W";
                        break;
                }

                return this._cAny + cCif + cSufijo + cEmpresa;
            }
        }

        /// <summary>
        /// Fills the information list only on the first read; later reads return the same list.
        /// Both entries carry the same export explanation, one attached to printing and one to
        /// exporting.
        /// </summary>
        public override List<IInformacionListado> _Informacion {
            get {
                if (this._oInformaciones.Count == 0) {
                    this._oInformaciones.Add(new InformacionListado(EXPLICACION_EXPORTACION, TipoInformacionListado.Imprimir, MessageBoxIcon.Information));
                    this._oInformaciones.Add(new InformacionListado(EXPLICACION_EXPORTACION, TipoInformacionListado.Exportar, MessageBoxIcon.Information));
                }
                return this._oInformaciones;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each read, holding just the Partida navigation button.
        /// Assignments are passed on to the base property.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons {
            get {
                var ldButton = new Dictionary<string, string>();
                ldButton.Add("Partida", "Partida de inventario");
                return ldButton;
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// Opens the inventory-item form for the clicked row and loads it before showing it. The
        /// company code is taken from the global variable without trimming. Nothing opens when the
        /// row is null, the key is not Partida, or the account or reference is blank.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow) {
            if (trRow == null) {
                return;
            }

            string  cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate) {
                case "Partida":
                    string cCuenta = Convert.ToString(trRow["cuenta"]).TrimEnd();
                    string cReferencia = Convert.ToString(trRow["referencia"]).TrimEnd();
                    if (!string.IsNullOrWhiteSpace(cCuenta) && !string.IsNullOrWhiteSpace(cReferencia)) {
                        var formPartida = new gardenix.amortiza.Negocio.Mantes.Partidas() {_Empresa = cEmpresa, _Cuenta = cCuenta, _Referencia = cReferencia };
                        formPartida._Load();
                        formPartida._Show();
                    }
                    break;
            }
        }

        /// <summary>
        /// Report definition chosen by listing type. NoDefinido yields an empty name.
        /// </summary>
        public override string _ReportFile {
            get {
                string ReportFile = "";

                switch (this._eTipoListado) {
                    case TipoListadoBienes.IVA:
                        ReportFile = "librobienesiva.report";
                        break;
                    case TipoListadoBienes.IRPF:
                        ReportFile = "librobienesirpf.report";
                        break;
                    case TipoListadoBienes.IVAIRPF:
                        ReportFile = "librobienesivairpf.report";
                        break;
                }

                return ReportFile;
            }
        }

        /// <summary>
        /// Rebuilds _dicDefEntidades on every read. It links cuenta and referencia to PARTINVE
        /// (referencia related to cuenta, both scoped by company), proveedor to PROVEED and
        /// tipo_iva to TIPO_IVA. The returned list names every current result column except those
        /// four.
        /// </summary>
        public override List<string> _ReportColumns {
            get {
                List<string> lsColumns = new List<string>();

                this._dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "cuenta", new DefEntidad() { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "CUENTA", _Relacion = "", _Empresa = true } },
                    { "referencia", new DefEntidad() { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "REFERENCIA", _Relacion = "cuenta", _Empresa = true } },
                    { "proveedor", new DefEntidad() { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "tipo_iva", new DefEntidad() { _DB = "GESTION", _Tabla = "TIPO_IVA", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
                };

                //Añadimos columnas añadidas en EW+ listado que no estarán en el DT
                lsColumns = this._dtResult.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray().ToList();
                // Only the column names are dropped from the list; the four entity definitions
                // stay in _dicDefEntidades.
                lsColumns.Remove("cuenta");
                lsColumns.Remove("referencia");
                lsColumns.Remove("proveedor");
                lsColumns.Remove("tipo_iva");

                return lsColumns;
            }
        }

        /// <summary>
        /// Any dictionary passed in is replaced by this fixed caption map, so a caller cannot
        /// supply other captions. The two activity captions come from InicializarValores, which
        /// _DataTable calls. Before the first run they are null, so those captions are just '@'.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
            tldTranslate = new Dictionary<string, string> {
                { "ejercicio", "@Ejercicio (Autoliquidación)" },
                { "periodo", "@Periodo (Autoliquidación)" },
                { "tipobien", "@Tipo bien" },
                { "fechainiciouso", "@Fecha inicio utilización" },
                { "fechaexpedicion", "@Fecha expedición" },
                { "facturacompra", "@Serie-Número (Identificación Factura del Expedidor)" },
                { "facturacomprafin", "@Número-Final (Identificación Factura del Expedidor)" },
                { "tiponif", "@Tipo (NIF Expedidor)" },
                { "codigopais", "@Código País (NIF Expedidor)" },
                { "nifexpedidor", "@Identificación (NIF Expedidor)" },
                { "nomexpedidor", "@Nombre Expedidor" },
                { "fbajabien", "@Fecha (Baja del Bien)" },
                { "seriefraventa", "@Serie (Identificación de la Factura de Transmisión del Bien)" },
                { "numerofraventa", "@Número (Identificación de la Factura de Transmisión del Bien)" },
                { "tipoepigrafe", "@" + this._TipoActividad },
                { "actiepigrafe", "@" + this._ActiEpigrafe },
                { "codigoactividad", "@Código (Actividad)" },
                { "idbien", "@Identificador (Descripción del Bien)" },
                { "literalbien", "@Literal (Descripción del Bien)" },
                { "valoradquisicion", "@Valor Adquisición" },
                { "valoramortizable", "@Valor Amortizable" },
                { "metodoamortiza", "@Método de Amortización" },
                { "tpcamortiza", "@Porcentaje de Amortización" },
                { "amortacumuladaini", "@Acumulada al Inicio (Amortización)" },
                { "cuotaamortiza", "@Cuota Resultante(Amortización)" },
                { "amortacumuladafin", "@Acumulada al final (Amortización)" },
                { "pendienteamortizar", "@Pendiente (Amortización)" },
                { "baseimponible", "@Base Imponible (Año de Inicio Utilización)" },
                { "tipoiva", "@Tipo de IVA (Año de Inicio Utilización)" },
                { "prorratadefini", "@Prorrata Definitiva (Año de Inicio Utilización)" },
                { "cuotadeduini", "@Cuota Deducible (Año de Inicio Utilización) " },
                { "prorratadefregu", "@ Prorrata Definitiva (Regularización Anual)" },
                { "cuotadeduregu", "@Cuota Deducible (Regularización Anual)" },
                { "cuotaregu", "@Cuota a Regularizar (Regularización Anual)" },
                { "causabajabien", "@Causa (Baja del Bien)" },
                { "registroacuerdo", "@Registro Acuerdo Facturación" }
                ,{ "referenciaexterna", "@Referencia externa" }
                ,{ "facturaventafin", "@Número-Final (Identificación de la Factura de Transmisión del Bien)" }
                ,{ "numerorecepcion", "@Número Recepción" }
                ,{ "numerorecepcionfin", "@Número Recepción Final" }
            };

            base._SetColumnCaptions(tldTranslate);

            // After the base captions, adds a special 'Titulo' filter built from the third listing
            // property and the listing-type description. An IVAIRPF listing, for example, gets
            // '<name> de IVA + IRPF'.
            this._AddFilterReport("Titulo", string.Format("{0} de {1}", Convert.ToString(this._PropiedadesListado[2]).Trim(), this._eTipoListado.__GetDescription()), FilterReportBase.TypeFilter.Especial);
        }

        /// <summary>
        /// Sets widths of 160 for registroacuerdo and 320 for referenciaexterna, then calls the
        /// base with the parameter. Dictionary.Add throws if a passed dictionary already holds
        /// either key.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null) {
            var ldColumnsSize = new Dictionary<string, int>();

            if (tldTranslate != null) {
                ldColumnsSize = tldTranslate;
            }

            ldColumnsSize.Add("registroacuerdo", 160);
            ldColumnsSize.Add("referenciaexterna", 320);

            base._SetColumnWidth(tldTranslate);
        }

        /// <summary>
        /// Returns without calling the base when there are no results. Otherwise, before the base
        /// call, percentage columns get the shared percentage mask and amount columns get '#0.00';
        /// both are stored in each column's 'Mascara' extended property.
        /// </summary>
        public override void _SetColumnMasks() {
            if (base._Resultados == null) {
                return;
            }

            foreach (DataColumn tccColumns in base._Resultados.Columns) {
                switch (tccColumns.ColumnName.ToString().Trim()) {
                    case "tpcamortiza":
                    case "tipoiva":
                    case "prorratadefini":
                    case "prorratadefregu":
                        tccColumns.ExtendedProperties.Add("Mascara", this._Mascara_TPC_IVA);
                        break;
                    case "valoradquisicion":
                    case "valoramortizable":
                    case "amortacumuladaini":
                    case "amortacumuladafin":
                    case "cuotaamortiza":
                    case "baseimponible":
                    case "cuotadeduregu":
                    case "pendienteamortizar":
                    case "cuotadeduini":
                    case "cuotaregu":
                        tccColumns.ExtendedProperties.Add("Mascara", "#0.00");
                        break;
                    default:
                        break;
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Pre-run check. For IVA or IPSI it stops with a message when the main activity key equals
        /// 6. For IVAIRPF it warns when some items lack a regularization entry in the year, but
        /// still returns true so the listing goes on.
        /// </summary>
        public override bool _Valid() {
            // Loads the tax type from the options, but only while it is still NoDefinido.
            this.ObtenerOpciones();

            if (this._eTipoIVAIGIC == TipoIVAIGIC.IVA || this._eTipoIVAIGIC == TipoIVAIGIC.IPSI) {
                if (!this._ValidaClaveActividadPrincipal()) {
                    FUNCTIONS._MessageBox("Según la clave definida para la actividad principal de la empresa no debería presentar el libro. Revise la configuración de actividades de modelos de IVA en el mantenimiento de empresa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    return false;
                }
            }

            if (this._eTipoListado == TipoListadoBienes.IVAIRPF) {
                if (!this._ValidaRegularizacionBienes()) {
                    FUNCTIONS._MessageBox("Existen partidas de inventario sin la regularización de bienes de inversión en el ejercicio de presentación del libro.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
            }
            return true;
        }

        /// <summary>
        /// The order matters. InicializarValores sets the tax type and captions, and ObtenerFiltros
        /// builds the filter that both queries append. The base table gets its extra column and the
        /// amortization rows are loaded. ObtenerDatos then adds columns and rows to a fresh result
        /// table, and TratamientoDeDatos fills missing descriptions.
        /// </summary>
        public override DataTable _DataTable() {
            var toResult = new DataTable();

            this.InicializarValores();
            this.ObtenerFiltros();
            this.ObtenerOpciones();
            DB.SQLExec(this.ConsultaBase(), ref this._dtBase, 0, false);
            this.CrearColumnasAuxiliares(ref this._dtBase);
            DB.SQLExec(this.ConsultaTablaAmortiza(), ref this._dtAmortiza, 0, false);
            // Replaced on each run so a repeated run does not add the columns a second time.
            this._dtResult = new DataTable();
            this.ObtenerDatos();
            this.TratamientoDeDatos();

            return this._dtResult;
        }

        /// <summary>
        /// Adds an empty text column registroacuerdo to the base rows, which
        /// ObtenerValorRegistroAcuerdo later reads.
        /// </summary>
        private void CrearColumnasAuxiliares(ref DataTable dtBase) {
            dtBase.Columns.Add(new DataColumn("registroacuerdo", typeof(string)));
        }

        /// <summary>
        /// Shows any pre-export warnings, which never stop the export, then hands over to the base
        /// spreadsheet export.
        /// </summary>
        public override bool _ExportarXLSX(ref string tcNombreFichero) {
            this.ValidacionesAntesExportar();

            return base._ExportarXLSX(ref tcNombreFichero);
        }

        /// <summary>
        /// Shows any pre-export warnings, then writes the shown results with the field definitions
        /// for the current listing type and returns the exporter's result. A NoDefinido listing
        /// gets an empty definition list.
        /// </summary>
        public override bool _ExportarCSV(ref string tcNombreFichero) {
            this.ValidacionesAntesExportar();

            var lDefinicionesExportacion = this.CrearDefinicionesExportacion();
            var toExportador = new ExportadorCSV(this._Resultados, lDefinicionesExportacion, tcNombreFichero);
            
            return toExportador.Exportar();
        }

        /// <summary>
        /// Reads CLAVE for activity 1 of the company from MODA390 and returns false only when it
        /// equals 6; any other key gives true. The lookup result must convert to a 16-bit integer.
        /// </summary>
        private bool _ValidaClaveActividadPrincipal() {
            var lResultado = false;
            var cClave = Convert.ToInt16(DB.SQLValor("MODA390", "EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ACTIVIDAD", DB.SQLString(1), "CLAVE", "GESTION"));

            if (cClave == 6) {
                //"6)	Otras operaciones de esta naturaleza"
                lResultado = false;
            } else {
                lResultado = true;
            }
            return lResultado;
        }

        /// <summary>
        /// Returns true when every filtered item of the current tax type has a closing entry
        /// (ASICIERRE) for the report year. The LEFT JOIN combined with 'ac.EMPRESA is null' keeps
        /// only items without such an entry. CUENTAS and NIVEL3 are joined as c and n so the filter
        /// text can refer to them.
        /// </summary>
        private bool _ValidaRegularizacionBienes() {
            var dtResult = new DataTable();

            // Rebuilds _cFiltros from the current filters before it is appended to this query.
            this.ObtenerFiltros();

            DB.SQLExec("SELECT ac.EMPRESA "+ Environment.NewLine +
                "FROM "+ DB.SQLDatabase("AMORTIZA", "PARTINVE") +" p "+ Environment.NewLine +
                "LEFT JOIN "+ DB.SQLDatabase("AMORTIZA", "ASICIERRE") +" ac "+ Environment.NewLine +
                "ON p.empresa = ac.empresa and p.cuenta = ac.cuenta and p.referencia = ac.referencia and ac.ejercicio = "+ DB.SQLString(this._cAny) +" "+ Environment.NewLine +
                "LEFT JOIN "+ DB.SQLDatabase("GESTION", "CUENTAS") +" c ON p.cuenta = c.codigo "+ Environment.NewLine +
                "LEFT JOIN "+ DB.SQLDatabase("GESTION", "NIVEL3") +" n ON SUBSTRING(p.cuenta,1,3) = n.codigo "+ Environment.NewLine +
                "LEFT JOIN "+ DB.SQLDatabase("GESTION", "TIPO_IVA") +" ti ON p.tipo_iva = ti.codigo "+ Environment.NewLine +
                "WHERE ac.EMPRESA is null AND p.empresa = "+ DB.SQLString(this._cEmpresa) +" AND ti.tipo = "+ DB.SQLString((int) this._eTipoIVAIGIC) +" "+ Environment.NewLine +
                this._cFiltros +"", ref dtResult);

            return dtResult.Rows.Count == 0;
        }

        /// <summary>
        /// Adds descriptions for registroacuerdo and referenciaexterna only when they are missing,
        /// leaving existing ones untouched.
        /// </summary>
        private void TratamientoDeDatos() {
            if (!this._ListDescripcionColumnas.ContainsKey("registroacuerdo")) {
                this._ListDescripcionColumnas.Add("registroacuerdo", "Registro Acuerdo Facturación");
            }
            if (!this._ListDescripcionColumnas.ContainsKey("referenciaexterna")) {
                this._ListDescripcionColumnas.Add("referenciaexterna", "Referencia externa");
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Reads the tax type from the option integer: 0 IVA, 1 IGIC, 2 IPSI and 3 NoDefinido, with
        /// 0 when the option is missing. Both branches set the same two captions; only the CSV
        /// width of tipoepigrafe differs.
        /// </summary>
        private void InicializarValores() {
            this._eTipoIVAIGIC = (TipoIVAIGIC)this._Opcion_Entero("nIVAIGICIPSIcombo", 0);
            this.VerImportes0 = true;
            this._TipoActividad = string.Empty;
            this._ActiEpigrafe = string.Empty;

            if (this._eTipoIVAIGIC == TipoIVAIGIC.IGIC) {
                this._TipoActividad = "Tipo (Actividad)";
                this._ActiEpigrafe = "Grupo o Epígrafe del IAE (Actividad)";
                this._TipoActividadSize = 1;
            } else {
                this._TipoActividad = "Tipo (Actividad)";
                this._ActiEpigrafe = "Grupo o Epígrafe del IAE (Actividad)";
                this._TipoActividadSize = 2;
            }
        }

        /// <summary>
        /// Picks the CSV layout for the listing type. NoDefinido returns an empty list.
        /// </summary>
        private List<DefinicionCampoExportable> CrearDefinicionesExportacion() {
            var lDefiniciones = new List<DefinicionCampoExportable>();

            switch (this._eTipoListado) {
                case TipoListadoBienes.IVA:
                    this.CrearDefinicionesExportacionIVA(ref lDefiniciones);
                    break;
                case TipoListadoBienes.IRPF:
                    this.CrearDefinicionesExportacionIRPF(ref lDefiniciones);
                    break;
                case TipoListadoBienes.IVAIRPF:
                    this.CrearDefinicionesExportacionIVAIRPF(ref lDefiniciones);
                    break;
            }

            return lDefiniciones;
        }

        /// <summary>
        /// IVA book layout. Each entry maps a result column to its header and a fixed format:
        /// CustomDecimalCSV(12, 2, ",") for amounts, (4, 2) for rates, (5, 2) for prorrata, and
        /// text widths as given. Every column named here exists in ObtenerEstructuraIVA, so the two
        /// must change together.
        /// </summary>
        private void CrearDefinicionesExportacionIVA(ref List<DefinicionCampoExportable> lisDefiniciones) {
            var oFecha = "dd-mm-yyyy";

            lisDefiniciones.Add(new DefinicionCampoExportable("ejercicio", "Ejercicio (Autoliquidación)", new CustomDecimalCSV(4, 0, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("periodo", "Periodo (Autoliquidación)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("tipobien", "Tipo de Bien", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("fechainiciouso", "Fecha Inicio Utilización", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("fechaexpedicion", "Fecha Expedición", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturacompra", "Serie-Número (Identificación Factura del Expedidor)", new CustomTextCSV(40)));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturacomprafin", "Número-Final (Identificación Factura del Expedidor)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("tiponif", "Tipo (NIF Expedidor)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("codigopais", "Código País (NIF Expedidor)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("nifexpedidor", "Identificación (NIF Expedidor)", new CustomCifCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("nomexpedidor", "Nombre Expedidor", new CustomTextCSV(40)));
            lisDefiniciones.Add(new DefinicionCampoExportable("baseimponible", "Base Imponible (Año de Inicio Utilización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("tipoiva", "Tipo de IVA (Año de Inicio Utilización)", new CustomDecimalCSV(4, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("prorratadefini", "Prorrata Definitiva (Año de Inicio Utilización)", new CustomDecimalCSV(5, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("cuotadeduini", "Cuota Deducible (Año de Inicio Utilización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("prorratadefregu", "Prorrata Definitiva (Regularización Anual)", new CustomDecimalCSV(5, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("cuotadeduregu", "Cuota Deducible (Regularización Anual)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("cuotaregu", "Cuota a Regularizar (Regularización Anual)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("fbajabien", " Fecha(Baja del Bien)", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("seriefraventa", "Serie (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("numerofraventa", "Número (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturaventafin", "Número-Final (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
        }

        /// <summary>
        /// IRPF book layout. codigoactividad is included only under IVA, matching
        /// ObtenerEstructuraIRPF, which adds that column under the same condition. The headers and
        /// width of the two activity columns come from InicializarValores.
        /// </summary>
        private void CrearDefinicionesExportacionIRPF(ref List<DefinicionCampoExportable> lisDefiniciones) {
            var oFecha = "dd-mm-yyyy";

            lisDefiniciones.Add(new DefinicionCampoExportable("ejercicio", "Ejercicio (Autoliquidación)", new CustomDecimalCSV(4, 0, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("periodo", "Periodo (Autoliquidación)", new CustomTextCSV(2)));
            if (this._eTipoIVAIGIC == TipoIVAIGIC.IVA) {
                lisDefiniciones.Add(new DefinicionCampoExportable("codigoactividad", "Código", new CustomTextCSV(1)));
            }
            lisDefiniciones.Add(new DefinicionCampoExportable("tipoepigrafe", this._TipoActividad, new CustomTextCSV(this._TipoActividadSize)));
            lisDefiniciones.Add(new DefinicionCampoExportable("actiepigrafe", this._ActiEpigrafe, new CustomTextCSV(4)));
            lisDefiniciones.Add(new DefinicionCampoExportable("tipobien", "Tipo de Bien", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("idbien", "Identificador(Descripción del Bien)", new CustomTextCSV(40)));
            lisDefiniciones.Add(new DefinicionCampoExportable("literalbien", "Literal (Descripción del Bien)", new CustomTextCSV(160)));
            lisDefiniciones.Add(new DefinicionCampoExportable("fechainiciouso", "Fecha Inicio Utilización", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("valoradquisicion", "Valor Adquisición", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("valoramortizable", "Valor Amortizable", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("metodoamortiza", "Método de Amortización", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("tpcamortiza", "Porcentaje de Amortización", new CustomDecimalCSV(4, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("amortacumuladaini", "Acumulada al Inicio (Amortización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("cuotaamortiza", "Cuota Resultante (Amortización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("amortacumuladafin", "Acumulada al final (Amortización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("pendienteamortizar", "Pendiente (Amortización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("fechaexpedicion", "Fecha Expedición", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturacompra", "Serie-Número (Identificación Factura del Expedidor)", new CustomTextCSV(40)));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturacomprafin", "Número-Final (Identificación Factura del Expedidor)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("numerorecepcion", "Número Recepción ", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("numerorecepcionfin", "Número Recepción Final", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("tiponif", "Tipo (NIF Expedidor)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("codigopais", "Código País (NIF Expedidor)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("nifexpedidor", "Identificación (NIF Expedidor)", new CustomCifCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("nomexpedidor", "Nombre Expedidor", new CustomTextCSV(40)));
            lisDefiniciones.Add(new DefinicionCampoExportable("fbajabien", " Fecha(Baja del Bien)", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("causabajabien", " Causa (Baja del Bien)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("seriefraventa", "Serie (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("numerofraventa", "Número (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturaventafin", "Número-Final (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("registroacuerdo", "Registro acuerdo facturación", new CustomTextCSV(15)));
            lisDefiniciones.Add(new DefinicionCampoExportable("referenciaexterna", "Referencia externa", new CustomTextCSV(40)));
        }

        /// <summary>
        /// Combined layout: the IRPF columns plus the IVA base, rate, prorrata and deductible-quota
        /// columns, in the same order as ObtenerEstructuraIVAIRPF. codigoactividad again appears
        /// only under IVA.
        /// </summary>
        private void CrearDefinicionesExportacionIVAIRPF(ref List<DefinicionCampoExportable> lisDefiniciones) {
            var oFecha = "dd-mm-yyyy";

            lisDefiniciones.Add(new DefinicionCampoExportable("ejercicio", "Ejercicio (Autoliquidación)", new CustomDecimalCSV(4, 0, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("periodo", "Periodo (Autoliquidación)", new CustomTextCSV(2)));
            if (this._eTipoIVAIGIC == TipoIVAIGIC.IVA) {
                lisDefiniciones.Add(new DefinicionCampoExportable("codigoactividad", "Código", new CustomTextCSV(1)));
            }
            lisDefiniciones.Add(new DefinicionCampoExportable("tipoepigrafe", this._TipoActividad, new CustomTextCSV(this._TipoActividadSize)));
            lisDefiniciones.Add(new DefinicionCampoExportable("actiepigrafe", this._ActiEpigrafe, new CustomTextCSV(4)));
            lisDefiniciones.Add(new DefinicionCampoExportable("tipobien", "Tipo de Bien", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("idbien", "Identificador(Descripción del Bien)", new CustomTextCSV(40)));
            lisDefiniciones.Add(new DefinicionCampoExportable("literalbien", "Literal (Descripción del Bien)", new CustomTextCSV(160)));
            lisDefiniciones.Add(new DefinicionCampoExportable("fechainiciouso", "Fecha Inicio Utilización", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("valoradquisicion", "Valor Adquisición", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("valoramortizable", "Valor Amortizable", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("metodoamortiza", "Método de Amortización", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("tpcamortiza", "Porcentaje de Amortización", new CustomDecimalCSV(4, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("amortacumuladaini", "Acumulada al Inicio (Amortización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("cuotaamortiza", "Cuota Resultante (Amortización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("amortacumuladafin", "Acumulada al final (Amortización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("pendienteamortizar", "Pendiente (Amortización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("fechaexpedicion", "Fecha Expedición", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturacompra", "Serie-Número (Identificación Factura del Expedidor)", new CustomTextCSV(40)));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturacomprafin", "Número-Final (Identificación Factura del Expedidor)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("numerorecepcion", "Número Recepción ", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("numerorecepcionfin", "Número Recepción Final", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("tiponif", "Tipo (NIF Expedidor)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("codigopais", "Código País (NIF Expedidor)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("nifexpedidor", "Identificación (NIF Expedidor)", new CustomCifCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("nomexpedidor", "Nombre Expedidor", new CustomTextCSV(40)));
            lisDefiniciones.Add(new DefinicionCampoExportable("baseimponible", "Base Imponible (Año de Inicio Utilización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("tipoiva", "Tipo de IVA (Año de Inicio Utilización)", new CustomDecimalCSV(4, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("prorratadefini", "Prorrata Definitiva (Año de Inicio Utilización)", new CustomDecimalCSV(5, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("cuotadeduini", "Cuota Deducible (Año de Inicio Utilización)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("prorratadefregu", "Prorrata Definitiva (Regularización Anual)", new CustomDecimalCSV(5, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("cuotadeduregu", "Cuota Deducible (Regularización Anual)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("cuotaregu", "Cuota a Regularizar (Regularización Anual)", new CustomDecimalCSV(12, 2, ",")));
            lisDefiniciones.Add(new DefinicionCampoExportable("fbajabien", " Fecha(Baja del Bien)", new CustomDateCSV(oFecha, "/")));
            lisDefiniciones.Add(new DefinicionCampoExportable("causabajabien", " Causa (Baja del Bien)", new CustomTextCSV(2)));
            lisDefiniciones.Add(new DefinicionCampoExportable("seriefraventa", "Serie (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("numerofraventa", "Número (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("facturaventafin", "Número-Final (Identificación de la Factura de Transmisión del Bien)", new CustomTextCSV(20)));
            lisDefiniciones.Add(new DefinicionCampoExportable("registroacuerdo", "Registro acuerdo facturación", new CustomTextCSV(15)));
            lisDefiniciones.Add(new DefinicionCampoExportable("referenciaexterna", "Referencia externa", new CustomTextCSV(40)));
        }

        /// <summary>
        /// Maps company settings to the listing type: EOS with prorrata gives IVAIRPF, EOS alone
        /// gives IRPF, prorrata alone gives IVA, and neither gives NoDefinido.
        /// </summary>
        private void SeleccionarTipoListado() {
            if (this._lEOS && this._lProrrata) {
                this._eTipoListado = TipoListadoBienes.IVAIRPF;
            } else if (this._lEOS) {
                this._eTipoListado = TipoListadoBienes.IRPF;
            } else if (this._lProrrata) {
                this._eTipoListado = TipoListadoBienes.IVA;
            } else {
                this._eTipoListado = TipoListadoBienes.NoDefinido;
            }
        }

        /// <summary>
        /// Sets up the tax combo. The query yields one row per distinct TIPO_IVA.tipo. With more
        /// than one row the combo stays visible and preselects IGIC (index 1) when the company uses
        /// IGIC, otherwise IVA (index 0). With exactly one row, the combo and its label are hidden
        /// and the index is set to that type. With none, nothing changes.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void MostrarComboIVAIGIC(Dictionary<string, object> toControlsOpciones) {

            // Guardamos referencia de los controls
            ewlabel tcLabelTipo = null;
            ewcombobox tocmbTipo = null;
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("ewlabelTipo") == true) {
                tcLabelTipo = (ewlabel)toControlsOpciones["ewlabelTipo"];
            }
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("cmbIVAIGICIPSIcombo") == true) {
                tocmbTipo = (ewcombobox)toControlsOpciones["cmbIVAIGICIPSIcombo"];
            }

            // Comprobamos las partidas de la gestión para ver que se ha usado
            DataTable dtResult = new DataTable();
            DB.SQLExec("SELECT MAX(tipo) as tipo FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " GROUP BY tipo" + "", ref dtResult);

            if (dtResult != null && dtResult.Rows.Count > 1) {

                // Se han usado los dos tipos
                tocmbTipo.SelectedIndex = (this._lIgic == true) ? 1 : 0; // Se selecciona por defecto el tipo de impuesto configurado en la empresa

            } else if (dtResult != null && dtResult.Rows.Count == 1) {
                // Se ha usado un solo tipo
                // Ocultamos el tipo de impuesto porque solo se ha usado un tipo

                tocmbTipo.Visible = false;
                tcLabelTipo.Visible = false;

                // Asignamos el que se ha utilizado
                tocmbTipo.SelectedIndex = Convert.ToInt32(dtResult.Rows[0]["tipo"]);
            }
        }

        /// <summary>
        /// Builds _cFiltros from the user filters. Account and reference conditions go on p. The
        /// tax-type filter tests c.congasing or n.congasing, and the IRPF-concept filter tests
        /// c.conirpf or n.conirpf. Each pair is wrapped in parentheses so its OR stays inside, and
        /// each wrapped group is joined to the rest with ' and '.
        /// </summary>
        private void ObtenerFiltros() {
            string cFiltroCtaRef = "";
            string cFiltroTipoIva = "";
            string cFiltroConcepIrpf = "";

            // Comprobamos si han usado algún filtro de cta ref
            this._cFiltros = base._Filtro_String(this._Filtros, "CUENTA", "p", "cuenta", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            this._cFiltros += base._Filtro_String(this._Filtros, "EXPEDIENTE", "p", "referencia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            // Comprobamos si han usado algún filtro tipo de iva
            cFiltroTipoIva = base._Filtro_String(this._Filtros, "TIPO_IVA", "c", "congasing", brinoria.listados.Clases.Listados._Operador_Condicional.None, false);
            cFiltroTipoIva += base._Filtro_String(this._Filtros, "TIPO_IVA", "n", "congasing", brinoria.listados.Clases.Listados._Operador_Condicional.Or, false);

            // Comprobamos si han usado algún filtro de concepto irpf
            cFiltroConcepIrpf = base._Filtro_String(this._Filtros, "CONCEPTOIRPF", "c", "conirpf", brinoria.listados.Clases.Listados._Operador_Condicional.None, false);
            cFiltroConcepIrpf += base._Filtro_String(this._Filtros, "CONCEPTOIRPF", "n", "conirpf", brinoria.listados.Clases.Listados._Operador_Condicional.Or, false);

            if (string.IsNullOrWhiteSpace(cFiltroTipoIva) == false) {
                // Hay filtro de tipo IVA
                this._cFiltros = this._cFiltros + (string.IsNullOrWhiteSpace(this._cFiltros) == false ? " and " : "") + " ( " + cFiltroTipoIva + " ) ";
            }
            if (string.IsNullOrWhiteSpace(cFiltroConcepIrpf) == false) {
                // Hay filtro de concepto IRPF
                this._cFiltros = this._cFiltros + (string.IsNullOrWhiteSpace(this._cFiltros) == false ? " and " : "") + " ( " + cFiltroConcepIrpf + " ) ";
            }

            // Example: with only a tax-type filter, the text is ' ( … or … ) '. It does not start
            // with 'and', so ' and ' is put in front, letting it follow an existing WHERE clause.
            if ((string.IsNullOrWhiteSpace(this._cFiltros) == false) && (this._cFiltros.ToLower().Trim().StartsWith("and") == false)) {
                this._cFiltros = " and " + this._cFiltros;
            }
        }

        /// <summary>
        /// Fills the tax type from the nIVAIGICIPSIcombo option only while it is NoDefinido. The
        /// value is parsed from its text, so either a number or an enum name works. When parsing
        /// fails, TryParse stores the default value, IVA.
        /// </summary>
        private void ObtenerOpciones() {
            object tcOpciones = null;
            if (this._eTipoIVAIGIC == TipoIVAIGIC.NoDefinido) {
                this._Opciones.TryGetValue("nIVAIGICIPSIcombo", out tcOpciones);
                if (tcOpciones != null) {
                    Enum.TryParse(Convert.ToString(tcOpciones), out this._eTipoIVAIGIC);
                }
            }
        }

        /// <summary>
        /// Base query, one row per item. It joins the account, level-3 group, fiscal id, activity 1
        /// of models 390 and 417, supplier, tax code, company, country and cadastral reference.
        /// Rows must match the company, the listing's tax type, an amortization start on or before
        /// the period end, and the user filters. Results are ordered by account then reference.
        /// </summary>
        private string ConsultaBase() {
            string cTabla = "";
            string cFiltroAmortiza = "";

            // This enum value is compared with TIPO_IVA.tipo, so a listing covers only one tax
            // regime.
            int nTipoImpuesto = Convert.ToInt16(this._eTipoIVAIGIC);

            // The IVA book keeps only items with a closing entry for the report year. The inner
            // join turns that entry from optional into required.
            if (this._eTipoListado == TipoListadoBienes.IVA) {
                // El intervalo de fechas del informe solo afecta a la tabla ASICIERRE
                cTabla = "INNER JOIN " + DB.SQLDatabase("AMORTIZA", "ASICIERRE") + " ac " + Environment.NewLine +
                    "ON p.empresa = ac.empresa and p.cuenta = ac.cuenta and p.referencia = ac.referencia and ac.ejercicio = " + DB.SQLString(this._cAny) + " " + Environment.NewLine;
            } else {
                // Se filtra por el ejercicio seleccionado
                DateTime dDiaIniEjericio = new DateTime(Convert.ToInt32(this._cAny), 1, 1).Date;
                // Other listings keep items that are not amortized, items still pending with no
                // low date, items that finished amortizing on or after 1 January of the report
                // year, and pending items with a low date on or after that day. Items that
                // finished amortizing earlier drop out.
                cFiltroAmortiza = " AND ( " +
                    "(p.amortiza = " + DB.SQLFalse() + ") OR " + Environment.NewLine +
                    "(p.pdtecont != 0 AND "+ DB._DBIsnull("p.bajainmo") +") OR " + Environment.NewLine +
                    "(p.pdtecont = 0 AND p.fin_amor >= " + DB.SQLString(dDiaIniEjericio) + ") OR " + Environment.NewLine +
                    "(p.pdtecont != 0 AND p.bajainmo >= " + DB.SQLString(dDiaIniEjericio) + ") " +
                    " ) " + Environment.NewLine;
            }

            // Nullable joined values become '', except id_fiscal, which defaults to '1'. A
            // three-character Cod_Acti is split into codigoactividad (first character) and
            // tipoactividad (next two), so 'X12' gives 'X' and '12'. Any other length leaves both
            // ''.
            string consulta = "SELECT " + DB.SQLString(_cAny) + " as ejercicio, " + DB.SQLString("4T") + " as periodo,  " + Environment.NewLine +
                "p.cuenta, p.referencia, p.matricula, p.otro_iden, p.fecha, p.inici_amor, p.fin_amor, p.bajainmo, p.mot_baja, p.entrega, p.adquisicion, " + Environment.NewLine +
                "p.asicompra, p.facturacom, p.proveedor, p.tipo_iva, p.facturaven, p.bimpocom, p.cuota_sop, p.cuota_dedu, p.importe, p.tipo, p.porcont, p.totalcont, p.pdtecont, " + Environment.NewLine +

                DB.SQLNvl("pr.cif", DB.SQLString("")) + " as cif_pro, " + DB.SQLNvl("pr.nombre", DB.SQLString("")) + " as nom_pro, " + Environment.NewLine +
                DB.SQLNvl("c.conirpf", DB.SQLString("")) + " as conirpfcta, " + DB.SQLNvl("n.conirpf", DB.SQLString("")) + " as conirpfniv, " + Environment.NewLine +

                DB.SQLNvl("m390.epigrafe", DB.SQLString("")) + " as epigrafe390, " + DB.SQLNvl("m417.epigrafe", DB.SQLString("")) + " as epigrafe417, " + Environment.NewLine +
                DB.SQLNvl("m390.clave", DB.SQLString("")) + " as clave390, " + DB.SQLNvl("m417.clave", DB.SQLString("")) + " as clave417, " + Environment.NewLine +

                "case when(" + DB.SQLNvl("m390.Cod_Acti", DB.SQLString("")) + " != '' AND Len(" + DB.SQLNvl("m390.Cod_Acti", DB.SQLString("")) + ") = 3) then SUBSTRING(" + DB.SQLNvl("m390.Cod_Acti", DB.SQLString("")) + ",1,1) else '' end as codigoactividad, " + Environment.NewLine +
                "case when(" + DB.SQLNvl("m390.Cod_Acti", DB.SQLString("")) + " != '' AND Len(" + DB.SQLNvl("m390.Cod_Acti", DB.SQLString("")) + ") = 3) then SUBSTRING(" + DB.SQLNvl("m390.Cod_Acti", DB.SQLString("")) + ",2,2) else '' end as tipoactividad,	" + Environment.NewLine +

                DB.SQLNvl("mr.referencia", DB.SQLString("")) + " as refermod, " + Environment.NewLine +

                DB.SQLNvl("mf.id_fiscal", DB.SQLString("1")) + " as id_fiscal, " + Environment.NewLine +
                DB.SQLNvl("pa.letra", DB.SQLString("")) + " as pais, " + Environment.NewLine +

                DB.SQLNvl("ti.iva", DB.SQLString("")) + " as tpciva, " + Environment.NewLine +
                DB.SQLNvl("e.prtprc", DB.SQLString("")) + " as prodefregu " + Environment.NewLine +

                "FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p " + Environment.NewLine +
                cTabla +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " c ON p.cuenta = c.codigo " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "NIVEL3") + " n ON SUBSTRING(p.cuenta,1,3) = n.codigo " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "MODIDFIS") + " mf ON p.proveedor = mf.cuenta " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "MODA390") + " m390 ON p.empresa = m390.empresa AND m390.actividad = " + DB.SQLString(1) + " " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "MODA417") + " m417 ON p.empresa = m417.empresa AND m417.actividad = " + DB.SQLString(1) + " " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " pr ON p.proveedor = pr.codigo " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " ti ON p.tipo_iva = ti.codigo " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "EMPRESA") + " e ON p.empresa = e.codigo " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " pa ON pr.pais = pa.codigo " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("COMUNES", "MODREFEC") + " mr ON p.catastral = mr.codigo " + Environment.NewLine +
                "WHERE p.empresa = " + DB.SQLString(_cEmpresa) + " AND ti.tipo = " + DB.SQLString(nTipoImpuesto) + Environment.NewLine +
                " AND p.INICI_AMOR <= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodofin")) + " " + this._cFiltros + Environment.NewLine + cFiltroAmortiza +
                "ORDER BY p.cuenta+p.referencia ";

            return consulta;
        }

        /// <summary>
        /// Loads the amortization table for every filtered item of the company in one query;
        /// ObtenerImporteAmortizacion later selects the current item's rows. An item with no table
        /// entries still gets one row, with blank year and period and a '0' amount. CUENTAS and
        /// NIVEL3 are joined so the filter text can use c and n.
        /// </summary>
        private string ConsultaTablaAmortiza() {
            string consulta = "SELECT p.cuenta, p.referencia, p.matricula, p.otro_iden, " + Environment.NewLine +
                DB.SQLNvl("ta.ejercicio", DB.SQLString("")) + " as taejercicio, " + Environment.NewLine +
                DB.SQLNvl("ta.periodo", DB.SQLString("")) + " as taperiodo," + Environment.NewLine +
                DB.SQLNvl("ta.importe", DB.SQLString("0")) + " as taimporte " + Environment.NewLine +

                "FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "TABLA_AM") + " ta ON p.empresa = ta.empresa and p.cuenta = ta.cuenta and p.referencia = ta.referencia " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " c ON p.cuenta = c.codigo " + Environment.NewLine +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "NIVEL3") + " n ON SUBSTRING(p.cuenta,1,3) = n.codigo " + Environment.NewLine +
                "WHERE p.empresa = " + DB.SQLString(_cEmpresa) + " " + this._cFiltros + Environment.NewLine +
                "ORDER BY p.cuenta+p.referencia ";

            return consulta;
        }

        /// <summary>
        /// Loads the supplier VAT-book rows that match the current item's supplier and purchase
        /// invoice number. The years searched run from ten before the report year onward, read from
        /// EJERCICI newest first and passed with the query to SQLExecEjer; the query names
        /// [multiples_ejercicios] as its database. The result is then cut to one row per ejercicio.
        /// </summary>
        private void ObtenerIvaSopor(string tcFiltroPartida) {
            System.Data.DataTable dtEjer = new System.Data.DataTable();

            string cDesde = Convert.ToString(Convert.ToInt32(this._cAny) - 10);
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] >= " + cDesde + " ORDER BY [any] DESC", ref dtEjer);

            string[] lstEjercicios = new string[dtEjer.Rows.Count];
            int i = 0;
            foreach (DataRow rowEjer in dtEjer.Rows) {
                lstEjercicios[i] = Convert.ToString(rowEjer["any"]).Trim();
                i++;
            }

            string consulta = "SELECT p.cuenta, p.referencia, " + Environment.NewLine +
                DB.SQLNvl("i.fecha", DB.SQLString("")) + " as fecha, " + Environment.NewLine +
                DB.SQLNvl("i.cif", DB.SQLString("")) + " as cif," + DB.SQLNvl("i.nombre", DB.SQLString("")) + " as nombre " + Environment.NewLine +
                "FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p " + Environment.NewLine +
                "INNER JOIN [multiples_ejercicios].dbo.ivasopor i ON p.empresa = i.empresa AND p.proveedor = i.cuenta AND p.facturacom = i.numfra " + Environment.NewLine +
                "WHERE p.empresa = " + DB.SQLString(_cEmpresa) + " " + tcFiltroPartida + Environment.NewLine +
                "ORDER BY ejercicio ";
            this._dtIvaSopor = new System.Data.DataTable();
            DB.SQLExecEjer(consulta, ref this._dtIvaSopor, lstEjercicios);

            if (this._dtIvaSopor != null && this._dtIvaSopor.Rows.Count > 0) {
                // Grouping by ejercicio keeps one row per year. OrderBy is stable and sorts on the
                // group's own key, so the row kept is the first one of that year in the order
                // loaded.
                this._dtIvaSopor = (from r in this._dtIvaSopor.AsEnumerable()
                         group r by new { ejercicio = r["ejercicio"] } into g
                         select g.OrderBy(r => r["ejercicio"]).First()).CopyToDataTable<DataRow>();
            }
        }

        /// <summary>
        /// Collects activity warnings for the IRPF and combined listings; the IVA listing returns
        /// at once. Activities come from MODA390 under IVA and from MODA417 under IGIC or IPSI.
        /// More than one row adds MULTIPLES_EPIGRAFES; a failed or empty query adds FALTA_EPIGRAFE.
        /// Every path returns true, so nothing here blocks the export.
        /// </summary>
        private bool ControlEpigrafes() {
            if (this._eTipoListado == TipoListadoBienes.IVA) {
                // Si es el libro de IVA no se comprueba
                return true;
            }

            string cTabla = "MODA390";
            if (this._eTipoIVAIGIC != TipoIVAIGIC.IVA) {
                cTabla = "MODA417";
            }
            string consulta = "SELECT EPIGRAFE, ACTIVIDAD FROM " + DB.SQLDatabase("GESTION", cTabla) + " WHERE EMPRESA = " + DB.SQLString(this._cEmpresa) + " ORDER BY ACTIVIDAD ";
            DataTable dtActividades = new DataTable();
            if ((DB.SQLExec(consulta, ref dtActividades) == true) && dtActividades != null && dtActividades.Rows.Count > 0) {
                if (dtActividades.Rows.Count > 1) {
                    this._cMensajeExportar += MULTIPLES_EPIGRAFES + Environment.NewLine + Environment.NewLine;
                }

            } else {
                this._cMensajeExportar += FALTA_EPIGRAFE + Environment.NewLine + Environment.NewLine;
            }
            return true;
        }

        /// <summary>
        /// Adds the missing-concept warning when any result row has tipobien = ''. A null or empty
        /// result adds nothing.
        /// </summary>
        private bool ControlConceptoIRPF() {
            if (this._dtResult == null || (this._dtResult != null && this._dtResult.Rows.Count <= 0)) {
                // No hay nada que comprobar
                return true;
            }

            DataRow[] tdrPartidas;
            tdrPartidas = _dtResult.Select("tipobien = ''");

            if (tdrPartidas != null && tdrPartidas.Count() > 0) {
                this._cMensajeExportar += CONCEPTOIRPF_VACIO + Environment.NewLine + Environment.NewLine;
            }

            return true;
        }

        /// <summary>
        /// Clears and rebuilds the warning text, then shows all collected warnings in one
        /// information box. Returns true on every path, so the export continues after the message.
        /// </summary>
        private bool ValidacionesAntesExportar() {
            this._cMensajeExportar = "";

            // Validamos si todas las partidas tienen concepto IRPF asociado
            this.ControlConceptoIRPF();

            // Validamos si se esta una actividad definida
            this.ControlEpigrafes();

            if (string.IsNullOrWhiteSpace(this._cMensajeExportar) == false) {
                FUNCTIONS._MessageBox(this._cMensajeExportar, this._Nombre, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return true;
        }

        /// <summary>
        /// Creates the result columns, then builds one result row per base row. The step order
        /// carries dependencies. literalbien reads idbien, and the cuota step reads
        /// amortacumuladaini. The NIF and name steps reuse VAT-book rows loaded by the
        /// expedition-date step. The prorrata steps read the acquisition year those steps set, and
        /// the deductible quotas read columns written just before them.
        /// </summary>
        private void ObtenerDatos() {
            switch (this._eTipoListado) {
                case TipoListadoBienes.IVA:
                    this.ObtenerEstructuraIVA();
                    break;
                case TipoListadoBienes.IRPF:
                    this.ObtenerEstructuraIRPF();
                    break;
                case TipoListadoBienes.IVAIRPF:
                    this.ObtenerEstructuraIVAIRPF();
                    break;
            }

            foreach (DataRow row in this._dtBase.Rows) {
                this._cCuenta = Convert.ToString(row["cuenta"]).Trim();
                this._cReferencia = Convert.ToString(row["referencia"]).Trim();
                this._LineaNueva = this._dtResult.NewRow();
                this._LineaBase = row;
                // Cleared for each item so an earlier item's VAT-book rows are not reused when
                // ObtenerFechaExpedicion skips its query.
                this._dtIvaSopor = new System.Data.DataTable();
                this._cEjercicioAdquisicion = "";

                this.ObtenerEntidades();
                this.ObtenerEjercicio();
                this.ObtenerPeriodo();
               
                // The codigoactividad column exists only under IVA, so the step runs only then.
                if (_eTipoIVAIGIC == TipoIVAIGIC.IVA) {
                    this.ObtenerValorCodigoActividad();
                }
                
                this.ObtenerTipoEpigrafeIAE();
                this.ObtenerActividadEpigrafeIAE();
                this.ObtenerTipoBien();
                this.ObtenerIdBien();
                this.ObtenerLiteralBien();
                this.ObtenerFechaInicioUso();
                this.ObtenerValorAdquision();
                this.ObtenerValorAmortizable();
                this.ObtenerMetodoAmortizacion();
                this.ObtenerPorcentageAmortizacion();
                this.ObtenerAmortizacionAcumuladaInicio();
                this.ObtenerAmortizacionCuotaResultante();
                this.ObtenerAmortizacionAcumuladaFinal();
                this.ObtenerAmortizacionPendiente();
                this.ObtenerFechaExpedicion();
                this.ObtenerFacturaCompra();
                this.ObtenerTipoNif();
                this.ObtenerCodigoPais();
                this.ObtenerNifExpedidor();
                this.ObtenerNombreExpedidor();
                this.ObtenerBaseImponible();
                this.ObtenerTipoIva();
                this.ObtenerPorcentajeProrrataInicio();
                this.ObtenerCuotaDeducibleInicio();
                this.ObtenerPorcentajeProrrataRegularizacion();
                this.ObtenerCuotaDeducibleRegularizacion();
                this.ObtenerCuotaRegularizar();
                this.ObtenerFechaBajaBien();
                this.ObtenerCausaBajaBien();
                this.ObtenerSerieFacturaVenta();
                this.ObtenerNumeroFacturaVenta();
                this.ObtenerValorRegistroAcuerdo();

                // Rows are added in base-query order, by account then reference.
                this._dtResult.Rows.Add(this._LineaNueva);
            }
        }

        /// <summary>
        /// Combined IVA + IRPF layout. The first four columns hold the entity keys that
        /// _ReportColumns links to their tables and drops from its list. codigoactividad is added
        /// only under IVA, and registroacuerdo and referenciaexterna close the table.
        /// </summary>
        private void ObtenerEstructuraIVAIRPF() {
            this._dtResult.Columns.Add("cuenta", typeof(string));
            this._dtResult.Columns.Add("referencia", typeof(string));
            this._dtResult.Columns.Add("proveedor", typeof(string));
            this._dtResult.Columns.Add("tipo_iva", typeof(string));
            this._dtResult.Columns.Add("ejercicio", typeof(string));
            this._dtResult.Columns.Add("periodo", typeof(string));
            if (this._eTipoIVAIGIC == TipoIVAIGIC.IVA) {
                this._dtResult.Columns.Add("codigoactividad", typeof(string));
            }
            this._dtResult.Columns.Add("tipoepigrafe", typeof(string));
            this._dtResult.Columns.Add("actiepigrafe", typeof(string));
            this._dtResult.Columns.Add("tipobien", typeof(string));
            this._dtResult.Columns.Add("idbien", typeof(string));
            this._dtResult.Columns.Add("literalbien", typeof(string));
            this._dtResult.Columns.Add("fechainiciouso", typeof(DateTime));
            this._dtResult.Columns.Add("valoradquisicion", typeof(decimal));
            this._dtResult.Columns.Add("valoramortizable", typeof(decimal));
            this._dtResult.Columns.Add("metodoamortiza", typeof(string));
            this._dtResult.Columns.Add("tpcamortiza", typeof(decimal));
            this._dtResult.Columns.Add("amortacumuladaini", typeof(decimal));
            this._dtResult.Columns.Add("cuotaamortiza", typeof(decimal));
            this._dtResult.Columns.Add("amortacumuladafin", typeof(decimal));
            this._dtResult.Columns.Add("pendienteamortizar", typeof(decimal));
            this._dtResult.Columns.Add("fechaexpedicion", typeof(DateTime));
            this._dtResult.Columns.Add("facturacompra", typeof(string));
            this._dtResult.Columns.Add("facturacomprafin", typeof(string));
            this._dtResult.Columns.Add("numerorecepcion", typeof(string));
            this._dtResult.Columns.Add("numerorecepcionfin", typeof(string));
            this._dtResult.Columns.Add("tiponif", typeof(string));
            this._dtResult.Columns.Add("codigopais", typeof(string));
            this._dtResult.Columns.Add("nifexpedidor", typeof(string));
            this._dtResult.Columns.Add("nomexpedidor", typeof(string));
            this._dtResult.Columns.Add("baseimponible", typeof(decimal));
            this._dtResult.Columns.Add("tipoiva", typeof(decimal));
            this._dtResult.Columns.Add("prorratadefini", typeof(decimal));
            this._dtResult.Columns.Add("cuotadeduini", typeof(decimal));
            this._dtResult.Columns.Add("prorratadefregu", typeof(decimal));
            this._dtResult.Columns.Add("cuotadeduregu", typeof(decimal));
            this._dtResult.Columns.Add("cuotaregu", typeof(decimal));
            this._dtResult.Columns.Add("fbajabien", typeof(DateTime));
            this._dtResult.Columns.Add("causabajabien", typeof(string));
            this._dtResult.Columns.Add("seriefraventa", typeof(string));
            this._dtResult.Columns.Add("numerofraventa", typeof(string));
            this._dtResult.Columns.Add("facturaventafin", typeof(string));

            this._dtResult.Columns.Add("registroacuerdo", typeof(string));
            this._dtResult.Columns.Add("referenciaexterna", typeof(string));
        }
        /// <summary>
        /// IVA layout. It has no activity, asset description, amortization, receipt number,
        /// disposal cause, agreement or external-reference columns, so the steps limited to IRPF
        /// listings return before writing them.
        /// </summary>
        private void ObtenerEstructuraIVA() {
            this._dtResult.Columns.Add("cuenta", typeof(string));
            this._dtResult.Columns.Add("referencia", typeof(string));
            this._dtResult.Columns.Add("proveedor", typeof(string));
            this._dtResult.Columns.Add("tipo_iva", typeof(string));
            this._dtResult.Columns.Add("ejercicio", typeof(string));
            this._dtResult.Columns.Add("periodo", typeof(string));
            this._dtResult.Columns.Add("tipobien", typeof(string));
            this._dtResult.Columns.Add("fechainiciouso", typeof(DateTime));
            this._dtResult.Columns.Add("fechaexpedicion", typeof(DateTime));
            this._dtResult.Columns.Add("facturacompra", typeof(string));
            this._dtResult.Columns.Add("facturacomprafin", typeof(string));
            this._dtResult.Columns.Add("tiponif", typeof(string));
            this._dtResult.Columns.Add("codigopais", typeof(string));
            this._dtResult.Columns.Add("nifexpedidor", typeof(string));
            this._dtResult.Columns.Add("nomexpedidor", typeof(string));
            this._dtResult.Columns.Add("baseimponible", typeof(decimal));
            this._dtResult.Columns.Add("tipoiva", typeof(decimal));
            this._dtResult.Columns.Add("prorratadefini", typeof(decimal));
            this._dtResult.Columns.Add("cuotadeduini", typeof(decimal));
            this._dtResult.Columns.Add("prorratadefregu", typeof(decimal));
            this._dtResult.Columns.Add("cuotadeduregu", typeof(decimal));
            this._dtResult.Columns.Add("cuotaregu", typeof(decimal));
            this._dtResult.Columns.Add("fbajabien", typeof(DateTime));
            this._dtResult.Columns.Add("seriefraventa", typeof(string));
            this._dtResult.Columns.Add("numerofraventa", typeof(string));
            this._dtResult.Columns.Add("facturaventafin", typeof(string));
        }

        /// <summary>
        /// IRPF layout: the combined layout without the base, rate, prorrata and deductible-quota
        /// columns. The steps limited to IVA listings skip this type.
        /// </summary>
        private void ObtenerEstructuraIRPF() {
            this._dtResult.Columns.Add("cuenta", typeof(string));
            this._dtResult.Columns.Add("referencia", typeof(string));
            this._dtResult.Columns.Add("proveedor", typeof(string));
            this._dtResult.Columns.Add("tipo_iva", typeof(string));
            this._dtResult.Columns.Add("ejercicio", typeof(string));
            this._dtResult.Columns.Add("periodo", typeof(string));
            if (this._eTipoIVAIGIC == TipoIVAIGIC.IVA) {
                this._dtResult.Columns.Add("codigoactividad", typeof(string));
            }
            this._dtResult.Columns.Add("tipoepigrafe", typeof(string));
            this._dtResult.Columns.Add("actiepigrafe", typeof(string));
            this._dtResult.Columns.Add("tipobien", typeof(string));
            this._dtResult.Columns.Add("idbien", typeof(string));
            this._dtResult.Columns.Add("literalbien", typeof(string));
            this._dtResult.Columns.Add("fechainiciouso", typeof(DateTime));
            this._dtResult.Columns.Add("valoradquisicion", typeof(decimal));
            this._dtResult.Columns.Add("valoramortizable", typeof(decimal));
            this._dtResult.Columns.Add("metodoamortiza", typeof(string));
            this._dtResult.Columns.Add("tpcamortiza", typeof(decimal));
            this._dtResult.Columns.Add("amortacumuladaini", typeof(decimal));
            this._dtResult.Columns.Add("cuotaamortiza", typeof(decimal));
            this._dtResult.Columns.Add("amortacumuladafin", typeof(decimal));
            this._dtResult.Columns.Add("pendienteamortizar", typeof(decimal));
            this._dtResult.Columns.Add("fechaexpedicion", typeof(DateTime));
            this._dtResult.Columns.Add("facturacompra", typeof(string));
            this._dtResult.Columns.Add("facturacomprafin", typeof(string));
            this._dtResult.Columns.Add("numerorecepcion", typeof(string));
            this._dtResult.Columns.Add("numerorecepcionfin", typeof(string));
            this._dtResult.Columns.Add("tiponif", typeof(string));
            this._dtResult.Columns.Add("codigopais", typeof(string));
            this._dtResult.Columns.Add("nifexpedidor", typeof(string));
            this._dtResult.Columns.Add("nomexpedidor", typeof(string));
            this._dtResult.Columns.Add("fbajabien", typeof(DateTime));
            this._dtResult.Columns.Add("causabajabien", typeof(string));
            this._dtResult.Columns.Add("seriefraventa", typeof(string));
            this._dtResult.Columns.Add("numerofraventa", typeof(string));
            this._dtResult.Columns.Add("facturaventafin", typeof(string));
            this._dtResult.Columns.Add("registroacuerdo", typeof(string));
            this._dtResult.Columns.Add("referenciaexterna", typeof(string));
        }

        /// <summary>
        /// Copies the trimmed entity keys, which _ReportColumns maps to PARTINVE, PROVEED and
        /// TIPO_IVA.
        /// </summary>
        private void ObtenerEntidades() {
            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            _LineaNueva["cuenta"] = Convert.ToString(_LineaBase["cuenta"]).Trim(); 
            _LineaNueva["referencia"] = Convert.ToString(_LineaBase["referencia"]).Trim();
            _LineaNueva["proveedor"] = Convert.ToString(_LineaBase["proveedor"]).Trim();
            _LineaNueva["tipo_iva"] = Convert.ToString(_LineaBase["tipo_iva"]).Trim();
        }

        /// <summary>
        /// Copies the year text that the base query places in every row.
        /// </summary>
        private void ObtenerEjercicio() {
            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            _LineaNueva["ejercicio"] = Convert.ToString(_LineaBase["ejercicio"]).Trim();
        }

        /// <summary>
        /// Quarter from the delivery date: months 1-3 give 1T, 4-6 give 2T, 7-9 give 3T and the
        /// rest give 4T. A May delivery, for example, gives 2T.
        /// </summary>
        private void ObtenerPeriodo() {
            string cPeriodo = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            // Si no tiene fecha ponemos la fecha de fin del ejercicio seleccionado
            if (_LineaBase["entrega"] == null || _LineaBase["entrega"] == DBNull.Value) {
                _LineaNueva["periodo"] = "4T"; //ponemos el último trimestre del año como fecha
                return;
            }

            DateTime fecha = Convert.ToDateTime(_LineaBase["entrega"]);
            int mes = fecha.Month;

            if (mes >= 1 && mes <= 3) {
                cPeriodo = "1T";
            } else if (mes >= 4 && mes <= 6) {
                cPeriodo = "2T";
            } else if (mes >= 7 && mes <= 9) {
                cPeriodo = "3T";
            } else {
                cPeriodo = "4T";
            }

            _LineaNueva["periodo"] = cPeriodo;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings; the caller further limits it to IVA.
        /// Copies the first character that the base query took from Cod_Acti.
        /// </summary>
        private void ObtenerValorCodigoActividad() {
            string cValorActividad = string.Empty;
            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            cValorActividad = Convert.ToString(_LineaBase["codigoactividad"] );
            _LineaNueva["codigoactividad"] = cValorActividad;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. The value written is the one returned by
        /// GetCodigoAcuerdoFacturacion.
        /// </summary>
        private void ObtenerValorRegistroAcuerdo() {
            string cValorRegistro = string.Empty;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            cValorRegistro = Convert.ToString(_LineaBase["registroacuerdo"]);
            _LineaNueva["registroacuerdo"] = GetCodigoAcuerdoFacturacion();
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. Under IVA the type is the two characters
        /// taken from Cod_Acti. Otherwise the model 417 key is mapped: 2 gives '4', 3 gives '1', 4
        /// gives '2', and any other key leaves the column empty.
        /// </summary>
        private void ObtenerTipoEpigrafeIAE() {
            string cValorTipoActividad = string.Empty;
            int nClave = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            if (this._eTipoIVAIGIC == TipoIVAIGIC.IVA) {
                cValorTipoActividad = Convert.ToString(_LineaBase["tipoactividad"]);
            } else {
                // 2	Construcción
                // 3	Comerc. y Rep.
                // 4	Cultura y Ocio

                nClave = Convert.ToInt16(_LineaBase["clave417"]);

                if (nClave == 2) {
                    cValorTipoActividad = "4";
                } else if (nClave == 3){
                    cValorTipoActividad = "1";
                } else if (nClave == 4) {
                    cValorTipoActividad = "2";
                }
            }
            _LineaNueva["tipoepigrafe"] = cValorTipoActividad;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. Keeps only the digits of the epigraph from
        /// model 390 under IVA or model 417 otherwise, so 'A 12.3' becomes '123'. The CSV width for
        /// this column is 4.
        /// </summary>
        private void ObtenerActividadEpigrafeIAE() {
            string cActividadEpigrafeIAE = "";
            string cEpigrafe = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            if (this._eTipoIVAIGIC == TipoIVAIGIC.IVA) {
                cEpigrafe = Convert.ToString(_LineaBase["epigrafe390"]).Trim();
            } else {
                cEpigrafe = Convert.ToString(_LineaBase["epigrafe417"]).Trim();
            }
            cActividadEpigrafeIAE = new string(cEpigrafe.Where(c => Char.IsDigit(c)).ToArray()).Trim();
            _LineaNueva["actiepigrafe"] = cActividadEpigrafeIAE;
        }

        /// <summary>
        /// Runs for every listing type. Uses the account's IRPF concept and falls back to the
        /// level-3 group's. When both are empty the column stays '', which ControlConceptoIRPF
        /// reports before export.
        /// </summary>
        private void ObtenerTipoBien() {
            string cConceptoIRPF = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            cConceptoIRPF = Convert.ToString(_LineaBase["conirpfcta"]).Trim();
            if (string.IsNullOrWhiteSpace(cConceptoIRPF)) {
                cConceptoIRPF = Convert.ToString(_LineaBase["conirpfniv"]).Trim();
            }
            _LineaNueva["tipobien"] = cConceptoIRPF;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. Uses the cadastral reference from MODREFEC
        /// when there is one, otherwise the registration number.
        /// </summary>
        private void ObtenerIdBien() {
            string cIdBien = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            cIdBien = Convert.ToString(_LineaBase["refermod"]).Trim();
            if (string.IsNullOrWhiteSpace(cIdBien)) {
                cIdBien = Convert.ToString(_LineaBase["matricula"]).Trim();
            }
            _LineaNueva["idbien"] = cIdBien;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings, and only when idbien is blank, so
        /// ObtenerIdBien must run first. Uses otro_iden, or 'account-reference' built from the
        /// trimmed keys when otro_iden is blank.
        /// </summary>
        private void ObtenerLiteralBien() {
            string cLiteralBien = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(_LineaNueva["idbien"])) == false) {
                // Si tenemos ya algun camo del idbien informado el literal no tiene sentido
                return;
            }

            cLiteralBien = Convert.ToString(_LineaBase["otro_iden"]).Trim();
            if (string.IsNullOrWhiteSpace(cLiteralBien)) {
                cLiteralBien = this._cCuenta + "-" + this._cReferencia;
            }
            _LineaNueva["literalbien"] = cLiteralBien;
        }

        /// <summary>
        /// The start of use is the amortization start date. When that is missing, the column gets a
        /// null date.
        /// </summary>
        private void ObtenerFechaInicioUso() {
            DateTime? dFini = null;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            if (_LineaBase["inici_amor"] == null || _LineaBase["inici_amor"] == DBNull.Value) {
                _LineaNueva["fechainiciouso"] = dFini;
                return;
            }
            dFini = Convert.ToDateTime(_LineaBase["inici_amor"]);
            _LineaNueva["fechainiciouso"] = dFini;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. The acquisition value is the purchase base
        /// plus the VAT not deducted. Base 1000, supported quota 210 and deducted quota 168 give
        /// 1000 + (210 - 168) = 1042.
        /// </summary>
        private void ObtenerValorAdquision() {
            decimal nResult = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }
            
            nResult = Convert.ToDecimal(_LineaBase["bimpocom"]) + (Convert.ToDecimal(_LineaBase["cuota_sop"]) - Convert.ToDecimal(_LineaBase["cuota_dedu"]));
            _LineaNueva["valoradquisicion"] = nResult;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings: the item's amortizable amount taken as it
        /// is.
        /// </summary>
        private void ObtenerValorAmortizable() {
            decimal nResult = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            nResult = Convert.ToDecimal(_LineaBase["importe"]);
            _LineaNueva["valoramortizable"] = nResult;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. Maps the amortization type to a two-digit
        /// code: 1 gives '02', 2 gives '04', 3 and 4 give '03', and any other type gives ''.
        /// </summary>
        private void ObtenerMetodoAmortizacion() {
            string cResult = "";
            int nTipo = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            nTipo = Convert.ToInt16(_LineaBase["tipo"]);

            switch (nTipo) {
                case 1:
                    cResult = "02";
                    break;
                case 2:
                    cResult = "04";
                    break;
                case 3:
                case 4:
                    cResult = "03";
                    break;
            }

            _LineaNueva["metodoamortiza"] = cResult;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings: the item's amortization percentage, later
        /// shown with the percentage mask.
        /// </summary>
        private void ObtenerPorcentageAmortizacion() {
            decimal nResult = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            nResult = Convert.ToDecimal(_LineaBase["porcont"]);
            _LineaNueva["tpcamortiza"] = nResult;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. Sums the item's amortization amounts for
        /// years before the report year, or writes 0 when the amortization table has no rows at
        /// all. ObtenerAmortizacionCuotaResultante reads this column, so this step must come before
        /// it.
        /// </summary>
        private void ObtenerAmortizacionAcumuladaInicio() {
            decimal nResult = 0;
            int nPeriodo = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            if (this._dtAmortiza == null || (this._dtAmortiza != null && this._dtAmortiza.Rows.Count <= 0)) {
                _LineaNueva["amortacumuladaini"] = 0;
                return;
            }

            nPeriodo = Convert.ToInt16(_cAny);
            nResult = this.ObtenerImporteAmortizacion(nPeriodo, "<");
            _LineaNueva["amortacumuladaini"] = nResult;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. When the item was disposed of in the
        /// report year, the quota is the total amortized minus the opening accumulation, for
        /// example 900 - 600 = 300. Otherwise it is the sum of amounts for exactly the report year.
        /// </summary>
        private void ObtenerAmortizacionCuotaResultante() {
            decimal nResult = 0;
            int nEjercicio = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            if (this._dtAmortiza == null || (this._dtAmortiza != null && this._dtAmortiza.Rows.Count <= 0)) {
                _LineaNueva["cuotaamortiza"] = 0;
                return;
            }

            // Ejercicio de informe
            nEjercicio = Convert.ToInt32(_cAny);

            // Obtenemos fecha de baja
            DateTime? dBaja = ObtenerFechaBaja(_LineaBase);

            // Si esta dada de baja y el ejercicio de la baja es el del informe
            // Si no cogemos el importe amortizado para el ejercicio del informe
            if ((dBaja != null) && (dBaja.Value.Year == nEjercicio)) {
                nResult = Convert.ToDecimal(_LineaBase["totalcont"]) - Convert.ToDecimal(_LineaNueva["amortacumuladaini"]);
            } else {
                nResult = ObtenerImporteAmortizacion(nEjercicio, "==");
            }
            
            _LineaNueva["cuotaamortiza"] = nResult;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. When the item was disposed of in the
        /// report year, this is the total amortized; otherwise it is the sum of amounts up to and
        /// including the report year.
        /// </summary>
        private void ObtenerAmortizacionAcumuladaFinal() {
            decimal nResult = 0;
            int nEjercicio = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            if (this._dtAmortiza == null || (this._dtAmortiza != null && this._dtAmortiza.Rows.Count <= 0)) {
                _LineaNueva["amortacumuladafin"] = 0;
                return;
            }

            nEjercicio = Convert.ToInt32(_cAny);

            // Obtenemos fecha de baja
            DateTime? dBaja = ObtenerFechaBaja(_LineaBase);

            // Si esta dada de baja y el ejercicio de la baja es el del informe
            // Si no cogemos el importe amortizado para el ejercicio del informe
            if ((dBaja != null) && (dBaja.Value.Year == nEjercicio)) {
                nResult = Convert.ToDecimal(_LineaBase["totalcont"]);
            }
            else {
                nResult = ObtenerImporteAmortizacion(nEjercicio, "<=");
            }

            _LineaNueva["amortacumuladafin"] = nResult;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. It is 0 when the item was disposed of in
        /// the report year. Otherwise it is the amortizable amount minus the amounts up to and
        /// including the report year, for example 1000 - 300 = 700.
        /// </summary>
        private void ObtenerAmortizacionPendiente() {
            decimal nResult = 0;
            int nEjercicio = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            if (this._dtAmortiza == null || (this._dtAmortiza != null && this._dtAmortiza.Rows.Count <= 0)) {
                _LineaNueva["pendienteamortizar"] = 0;
                return;
            }

            nEjercicio = Convert.ToInt32(_cAny);

            // Obtenemos fecha de baja
            DateTime? dBaja = ObtenerFechaBaja(_LineaBase);

            // Si esta dada de baja y el ejercicio de la baja es el del informe
            // Si no cogemos el importe amortizado para el ejercicio del informe
            if ((dBaja != null) && (dBaja.Value.Year == nEjercicio)) {
                nResult = 0;
            } else {
                nResult = Convert.ToDecimal(_LineaBase["importe"]);
                nResult = nResult - ObtenerImporteAmortizacion(nEjercicio, "<=");
            }
            _LineaNueva["pendienteamortizar"] = nResult;
        }

        /// <summary>
        /// The expedition date starts as the acquisition date. When the item has a purchase entry,
        /// the VAT-book rows are loaded. The first row dated after 1 January 1950 then replaces the
        /// date and sets the acquisition year. With no purchase entry or no rows, the acquisition
        /// date stays.
        /// </summary>
        private void ObtenerFechaExpedicion() {
            System.Data.DataTable dtIvaSopor;
            DateTime? dFecha = null;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            dFecha = Convert.ToDateTime(_LineaBase["adquisicion"]);
            if (string.IsNullOrWhiteSpace(Convert.ToString(_LineaBase["asicompra"]).Trim())) {
                _LineaNueva["fechaexpedicion"] = dFecha;
                return;
            }
            string tcFiltro = " AND p.cuenta = " + DB.SQLString(this._cCuenta) + " AND p.referencia = " + DB.SQLString(this._cReferencia) + " ";

            // Reloads _dtIvaSopor for this item only. The NIF and name lookups that follow read
            // this same table, so they must run after this call. If asicompra is blank, this call
            // is skipped and those lookups see an empty table.
            this.ObtenerIvaSopor(tcFiltro);

            dtIvaSopor = this._dtIvaSopor;
            if (dtIvaSopor == null || (dtIvaSopor != null && dtIvaSopor.Rows.Count <= 0)) {
                _LineaNueva["fechaexpedicion"] = dFecha;
                return;
            }

            foreach (DataRow tr in dtIvaSopor.Rows) {
                if ((tr["fecha"] != null && tr["fecha"] != DBNull.Value) && Convert.ToDateTime(tr["fecha"]) > new DateTime(1950, 1, 1)) {
                    dFecha = Convert.ToDateTime(tr["fecha"]);
                    this._cEjercicioAdquisicion = Convert.ToString(tr["ejercicio"]);
                    break;
                }
            }

            _LineaNueva["fechaexpedicion"] = dFecha;
        }

        /// <summary>
        /// The purchase invoice number as stored, trimmed.
        /// </summary>
        private void ObtenerFacturaCompra() {
            string cFactura = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            cFactura = Convert.ToString(_LineaBase["facturacom"]).Trim();
            _LineaNueva["facturacompra"] = cFactura;
        }

        /// <summary>
        /// Fiscal id type. '0' and '1' are written as blank, and '1' is also what the base query
        /// gives suppliers with no fiscal-id row.
        /// </summary>
        private void ObtenerTipoNif() {
            string cTipoNif = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            cTipoNif = Convert.ToString(_LineaBase["id_fiscal"]).Trim();
            if (cTipoNif == "0" || cTipoNif == "1") {
                cTipoNif = "";
            }
            _LineaNueva["tiponif"] = cTipoNif;
        }

        /// <summary>
        /// The country letter code is written only when the fiscal id type is neither '1' nor '2';
        /// otherwise the column stays blank.
        /// </summary>
        private void ObtenerCodigoPais() {
            string cidFiscal = "";
            string cPais = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            cidFiscal = Convert.ToString(_LineaBase["id_fiscal"]).Trim();
            if (cidFiscal != "1" && cidFiscal != "2") {
                cPais = Convert.ToString(_LineaBase["pais"]).Trim();
            }
            _LineaNueva["codigopais"] = cPais;
        }

        /// <summary>
        /// Starts from the supplier's CIF. When VAT-book rows were loaded by
        /// ObtenerFechaExpedicion, the first non-blank CIF among them replaces it and also sets the
        /// acquisition year.
        /// </summary>
        private void ObtenerNifExpedidor() {
            string cCif = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            cCif = Convert.ToString(_LineaBase["cif_pro"]).Trim();

            if (_dtIvaSopor == null || (this._dtIvaSopor != null && this._dtIvaSopor.Rows.Count <= 0)) {
                _LineaNueva["nifexpedidor"] = cCif;
                return;
            }

            // Buscamos el CIF de la factura de compra
            foreach (DataRow tr in this._dtIvaSopor.Rows) {
                if (string.IsNullOrWhiteSpace(Convert.ToString(tr["cif"])) == false ) {
                    cCif = Convert.ToString(tr["cif"]).Trim();
                    this._cEjercicioAdquisicion = Convert.ToString(tr["ejercicio"]);
                    break;
                }
            }

            _LineaNueva["nifexpedidor"] = cCif;
        }

        /// <summary>
        /// Same pattern as ObtenerNifExpedidor, but for the name. A name match overwrites the
        /// acquisition year again, so the year of this match is the one the prorrata steps read.
        /// </summary>
        private void ObtenerNombreExpedidor() {
            string cNombrePro = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            cNombrePro = Convert.ToString(_LineaBase["nom_pro"]).Trim();

            if (_dtIvaSopor == null || (this._dtIvaSopor != null && this._dtIvaSopor.Rows.Count <= 0)) {
                _LineaNueva["nomexpedidor"] = cNombrePro;
                return;
            }

            // Buscamos el nombre de la factura de compra
            foreach (DataRow tr in this._dtIvaSopor.Rows) {
                if (string.IsNullOrWhiteSpace(Convert.ToString(tr["nombre"])) == false) {
            
                    cNombrePro = Convert.ToString(tr["nombre"]).Trim();
                    this._cEjercicioAdquisicion = Convert.ToString(tr["ejercicio"]);
                    break;
                }
            }

            _LineaNueva["nomexpedidor"] = cNombrePro;
        }

        /// <summary>
        /// Runs only for the IVA and combined listings: the purchase taxable base.
        /// </summary>
        private void ObtenerBaseImponible() {
            decimal nResult = 0;

            if (_LineaNueva == null || _LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IVA && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            nResult = Convert.ToDecimal(_LineaBase["bimpocom"]);
            _LineaNueva["baseimponible"] = nResult;
        }

        /// <summary>
        /// Runs only for the IVA and combined listings: the rate of the item's tax code from
        /// TIPO_IVA.
        /// </summary>
        private void ObtenerTipoIva() {
            decimal nResult = 0;

            if (_LineaNueva == null || _LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IVA && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }
            nResult = Convert.ToDecimal(_LineaBase["tpciva"]);
            _LineaNueva["tipoiva"] = nResult;
        }

        /// <summary>
        /// Runs only for the IVA and combined listings. Reads the company's prorrata history up to
        /// the acquisition year for regulation kinds 1 and 2, newest date first, and keeps the
        /// first non-zero percentage. If none is found, the company's current percentage is used.
        /// </summary>
        private void ObtenerPorcentajeProrrataInicio() {
            decimal nResult = 0;
            System.Data.DataTable dtResult = new System.Data.DataTable();

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IVA && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            // Obtenemos la prorrata del ejercicio de adquisición buscando en el listado
            DB.SQLExec("SELECT ejercicio, fecha, prcprorrat  " + Environment.NewLine +
                "FROM " + DB.SQLDatabase("COMUNES", "HISTPRTPRC") + " " + Environment.NewLine +
                "WHERE empresa = " + DB.SQLString(this._cEmpresa) + " AND " + Environment.NewLine +
                "ejercicio <= " + DB.SQLString(this._cEjercicioAdquisicion) + " AND " + Environment.NewLine +
                "(regula = " + DB.SQLString(1) + " OR regula = " + DB.SQLString(2) + ") " + Environment.NewLine +
                "ORDER BY fecha DESC ", ref dtResult);

            if (dtResult != null && dtResult.Rows.Count > 0) {
                // Recorremos por si el primero está a cero y pasamos al siguiente
                foreach (DataRow r in dtResult.Rows) {
                    nResult = Convert.ToDecimal(r["prcprorrat"]);
                    if (nResult != 0) {
                        // Nos quedamos con el primero que esté informado
                        break;
                    }
                }
            }

            if (nResult == 0) {
                // Si no se ha podido obtener la prorrata en la tabla de cálculos de prorrata cogemos el % actual de la empresa
                nResult = Convert.ToDecimal(_LineaBase["prodefregu"]);
            }

            _LineaNueva["prorratadefini"] = nResult;
        }

        /// <summary>
        /// Runs only for the IVA and combined listings. The deductible quota is base × prorrata /
        /// 100 × rate / 100, so base 1000, prorrata 80 and rate 21 give 800 and then 168. It needs
        /// prorratadefini and tipoiva, which the steps just before it write.
        /// </summary>
        private void ObtenerCuotaDeducibleInicio() {
            decimal nResult = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IVA && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            nResult = Convert.ToDecimal(_LineaBase["bimpocom"]);
            nResult = (nResult * Convert.ToDecimal(_LineaNueva["prorratadefini"]));
            if (nResult != 0) {
                nResult = nResult / 100;
            }
            nResult = (nResult * Convert.ToDecimal(_LineaNueva["tipoiva"]));
            if (nResult != 0) {
                nResult = nResult / 100;
            }
            _LineaNueva["cuotadeduini"] = nResult;
        }

        /// <summary>
        /// Runs only for the IVA and combined listings: the company's current definitive prorrata.
        /// </summary>
        private void ObtenerPorcentajeProrrataRegularizacion() {
            decimal nResult = 0;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IVA && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            nResult = Convert.ToDecimal(_LineaBase["prodefregu"]);
            _LineaNueva["prorratadefregu"] = nResult;
        }

        /// <summary>
        /// Runs only for the IVA and combined listings. When the acquisition year is the report
        /// year, the opening quota is copied. Otherwise it starts from the deducted quota and adds
        /// haber minus debe of every posting of the item's closing entries across their years. For
        /// example, 168 with one posting of debe 20 gives 148. With no closing entries, the
        /// deducted quota alone is used.
        /// </summary>
        private void ObtenerCuotaDeducibleRegularizacion() {
            decimal nResult = 0;
            System.Data.DataTable dtResult = new System.Data.DataTable();
            System.Data.DataTable dtAsicierre = new System.Data.DataTable();

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IVA && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            // Si esta empezando en el ejercicio del informe se informa el mismo valor que al inicio
            if (this._cAny == this._cEjercicioAdquisicion) {
                _LineaNueva["cuotadeduregu"] = _LineaNueva["cuotadeduini"];
                return;
            }

            // Cogemos la cuota deducible inicial
            nResult = Convert.ToDecimal(_LineaBase["cuota_dedu"]);

            // Obtenemos todos los ejercicios de la partida_ actual
            DB.SQLExec("SELECT c.ejercicio " + Environment.NewLine +
                "FROM " + DB.SQLDatabase("AMORTIZA", "ASICIERRE") + " c " + Environment.NewLine +
                "WHERE c.empresa = " + DB.SQLString(this._cEmpresa) + " AND c.cuenta = " + DB.SQLString(this._cCuenta) + " AND c.referencia = " + DB.SQLString(this._cReferencia) + " " + Environment.NewLine +
                "ORDER BY c.ejercicio ", ref dtResult);

            if (dtResult == null || (dtResult != null && dtResult.Rows.Count <= 0)) {
                _LineaNueva["cuotadeduregu"] = nResult;
                return;
            }

            // The item's closing years become the year list passed to SQLExecEjer with the next
            // query.
            int i = 0;
            string[] lstEjercicios = new string[dtResult.Rows.Count];
            foreach (DataRow row in dtResult.Rows) {
                lstEjercicios[i] = Convert.ToString(row["ejercicio"]).Trim();
                i = i + 1;
            }

            // Obtenemos todos los asientos generados de las activaciones 
            DB.SQLExecEjer("SELECT c.cuenta,c.referencia, c.asi, c.ejercicio, a.debe, a.haber " + Environment.NewLine +
                "FROM " + DB.SQLDatabase("AMORTIZA", "ASICIERRE") + " c " + Environment.NewLine +
                "INNER JOIN [multiples_ejercicios].dbo.asientos a ON c.asi = a.asi " + Environment.NewLine +
                "WHERE c.empresa = " + DB.SQLString(this._cEmpresa) + " AND c.cuenta = " + DB.SQLString(this._cCuenta) + " AND c.referencia = " + DB.SQLString(this._cReferencia) + " " + Environment.NewLine +
                "ORDER BY c.ejercicio ",
                ref dtAsicierre, lstEjercicios);

            if ((dtAsicierre != null) && (dtAsicierre.Rows.Count > 0)) {
                // Prorrata definitiva registrada en los asientos de activaciones
                foreach (DataRow r in dtAsicierre.Rows) {
                    nResult = nResult + (Convert.ToDecimal(r["haber"]) - Convert.ToDecimal(r["debe"]));
                }    
            }
            _LineaNueva["cuotadeduregu"] = nResult;
        }

        /// <summary>
        /// Runs only for the IVA and combined listings. Takes debe minus haber of the first posting
        /// of the item's closing entry for the report year, or 0 when there is none.
        /// </summary>
        private void ObtenerCuotaRegularizar() {
            decimal nResult = 0;
            System.Data.DataTable dtAsicierre = new System.Data.DataTable();

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IVA && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            // Obtenemos todos los asientos generados de las activaciones 
            DB.SQLExec("SELECT c.cuenta, c.referencia, c.asi, c.ejercicio, a.debe, a.haber " + Environment.NewLine +
                "FROM " + DB.SQLDatabase("AMORTIZA", "ASICIERRE") + " c " + Environment.NewLine +
                "INNER JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + " a ON c.asi = a.asi " + Environment.NewLine +
                "WHERE c.empresa = " + DB.SQLString(this._cEmpresa) + " AND ejercicio = " + DB.SQLString(this._cAny) + Environment.NewLine +
                " AND c.cuenta = " + DB.SQLString(this._cCuenta) + " AND c.referencia = " + DB.SQLString(this._cReferencia) + " " + Environment.NewLine +
                "ORDER BY c.ejercicio ",
                ref dtAsicierre);

            if ((dtAsicierre != null) && (dtAsicierre.Rows.Count > 0)) {
                nResult = Convert.ToDecimal(dtAsicierre.Rows[0]["debe"]) - Convert.ToDecimal(dtAsicierre.Rows[0]["haber"]);
            }                

            _LineaNueva["cuotaregu"] = nResult;
        }

        /// <summary>
        /// Disposal date from ObtenerFechaBajaMotivo, or an empty value when that returns null.
        /// </summary>
        private void ObtenerFechaBajaBien() {
            DateTime? dFecBaja = null;

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            // Obtenemos fecha de baja
            dFecBaja = ObtenerFechaBaja(_LineaBase);
            if (dFecBaja == null) {
                _LineaNueva["fbajabien"] = DBNull.Value;
                return;
            }

            _LineaNueva["fbajabien"] = dFecBaja;
        }

        /// <summary>
        /// Runs only for the IRPF and combined listings. The cause is the stored motive, or '' when
        /// there is no disposal date. Contains is a substring test on the list text, so '' passes
        /// and keeps the column empty. A motive not found in that text becomes '99'.
        /// </summary>
        private void ObtenerCausaBajaBien() {
            string cMotivo = "";
            string keyMotivos = "01,02,03,04,05,06,99";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (this._eTipoListado != TipoListadoBienes.IRPF && this._eTipoListado != TipoListadoBienes.IVAIRPF) {
                return;
            }

            // Obtenemos motivo de baja
            cMotivo = ObtenerMotivoBaja(_LineaBase);

            // Si la fecha de baja esta inforamda y no coincide con la de la tabla 
            // la informamos por defecto como "99"
            if (keyMotivos.Contains(cMotivo) == false) {
                cMotivo = "99";
            }

            _LineaNueva["causabajabien"] = cMotivo;
        }

        /// <summary>
        /// Writes nothing when invoice series are off, leaving the column empty;
        /// ObtenerNumeroFacturaVenta then takes the whole value as the number.
        /// </summary>
        private void ObtenerSerieFacturaVenta() {
            string cSerieFactura = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }
            if (_lSerFact == false) {
                return;
            }

            // With invoice series enabled, the first two characters of facturaven are the series
            // and the rest is the number. A facturaven shorter than two characters is taken whole
            // as the series.
            cSerieFactura = Convert.ToString(_LineaBase["facturaven"]);
            cSerieFactura = cSerieFactura.Length >= 2 ? cSerieFactura.Substring(0, 2) : cSerieFactura;
            _LineaNueva["seriefraventa"] = cSerieFactura;
        }

        /// <summary>
        /// Without series, the whole facturaven is the number. With series, the first two
        /// characters are dropped, so 'AB0123' gives '0123', and a value shorter than two
        /// characters gives ''.
        /// </summary>
        private void ObtenerNumeroFacturaVenta() {
            string cNumeroFactura = "";

            if (this._LineaNueva == null || this._LineaBase == null) {
                return;
            }

            cNumeroFactura = Convert.ToString(_LineaBase["facturaven"]);
            if (_lSerFact == false) {
                _LineaNueva["numerofraventa"] = cNumeroFactura;
                return;
            }
            cNumeroFactura = cNumeroFactura.Length >= 2 ? cNumeroFactura.Substring(2) : "";
            _LineaNueva["numerofraventa"] = cNumeroFactura;
        }

        /// <summary>
        /// Resolves the disposal date and motive in order. A low date gives that date and the
        /// stored motive. Otherwise a non-zero pending amount gives no date and '99'. Otherwise an
        /// amortization end date gives that date and '01'. Anything else gives no date and '99'.
        /// The row must carry bajainmo, mot_baja, pdtecont and fin_amor.
        /// </summary>
        private DateTime? ObtenerFechaBajaMotivo(DataRow toLineaBase, out string tcMotivo) {
            DateTime? dFecBaja = null;
            tcMotivo = "99";

            if (toLineaBase["bajainmo"] != null && toLineaBase["bajainmo"] != DBNull.Value && Convert.ToDateTime(toLineaBase["bajainmo"]) > DateTime.MinValue) {
                // La fecha de baja es distinto de vacio
                dFecBaja = Convert.ToDateTime(toLineaBase["bajainmo"]);
                tcMotivo = Convert.ToString(toLineaBase["mot_baja"]);
            } else if (Convert.ToDecimal(toLineaBase["pdtecont"]) != 0) {
                dFecBaja = null;
                tcMotivo = "99";
            } else if (toLineaBase["fin_amor"] != null && toLineaBase["fin_amor"] != DBNull.Value && Convert.ToDateTime(toLineaBase["fin_amor"]) > DateTime.MinValue) {
                // Si la partida no amortiza el valor de la fecha y motivo es correcto
                dFecBaja = Convert.ToDateTime(toLineaBase["fin_amor"]);
                tcMotivo = "01";
            }
            return dFecBaja;
        }

        /// <summary>
        /// Date part of ObtenerFechaBajaMotivo, read by the amortization steps and by the
        /// disposal-date column.
        /// </summary>
        private DateTime? ObtenerFechaBaja(DataRow toLineaBase) {
            string cMotivo;
            return this.ObtenerFechaBajaMotivo(toLineaBase, out cMotivo);
        }

        /// <summary>
        /// Motive part of ObtenerFechaBajaMotivo, blanked when there is no disposal date so no
        /// cause is reported without one.
        /// </summary>
        private string ObtenerMotivoBaja(DataRow toLineaBase) {
            string cResult;
            DateTime? dFecBaja = this.ObtenerFechaBajaMotivo(toLineaBase, out cResult);
            if (dFecBaja == null) {
                cResult = "";
            }
            return cResult;
        }

        /// <summary>
        /// Sums taimporte over the current item's amortization rows whose period, read as a year,
        /// is below ('&lt;'), up to ('&lt;=') or equal to ('==') tnPeriodo. Rows with a blank
        /// period, such as the empty row an item without entries gets from the LEFT JOIN, are
        /// skipped. Any other operator returns 0. For example, 100 in each of Y-2, Y-1 and Y gives
        /// 200, 300 and 100 for Y.
        /// </summary>
        private decimal ObtenerImporteAmortizacion(int tnPeriodo, string tcOperacion) {
            decimal nImporte = 0;

            if (_dtAmortiza == null || (_dtAmortiza != null && _dtAmortiza.Rows.Count <= 0)) {
                return 0;
            }

            switch (tcOperacion) {
                case "<":
                    nImporte = this._dtAmortiza.AsEnumerable().Where(lin => lin.Field<string>("cuenta").Trim() == this._cCuenta && 
                      lin.Field<string>("referencia").Trim() == this._cReferencia && 
                      string.IsNullOrWhiteSpace(lin.Field<string>("taperiodo")) == false && 
                      Convert.ToInt16(lin.Field<string>("taperiodo")) < tnPeriodo)
                      .Sum<DataRow>(x => x.Field<decimal>("taimporte"));
                    break;
                case "<=":
                    nImporte = this._dtAmortiza.AsEnumerable().Where(lin => lin.Field<string>("cuenta").Trim() == this._cCuenta && 
                        lin.Field<string>("referencia").Trim() == this._cReferencia && 
                        string.IsNullOrWhiteSpace(lin.Field<string>("taperiodo")) == false && 
                        Convert.ToInt16(lin.Field<string>("taperiodo")) <= tnPeriodo)
                        .Sum<DataRow>(x => x.Field<decimal>("taimporte"));
                    break;
                case "==":
                    nImporte = this._dtAmortiza.AsEnumerable().Where(lin => lin.Field<string>("cuenta").Trim() == this._cCuenta &&
                        lin.Field<string>("referencia").Trim() == this._cReferencia &&
                        string.IsNullOrWhiteSpace(lin.Field<string>("taperiodo")) == false &&
                        Convert.ToInt16(lin.Field<string>("taperiodo")) == tnPeriodo)
                        .Sum<DataRow>(x => x.Field<decimal>("taimporte"));
                    break;
            }
            return nImporte;
        }

        #endregion
    }
}
