/*
 * Builds a lot listing that shows each lot with up to five additional fields, reading rows either
 * from purchase delivery notes or from the lot inventory, depending on the option
 * 'lSololotesprocedent'. The cmbProveedorArticulo combo and that option together choose the report
 * file, the column list, the SQL order and how rows are grouped, so _ReportColumns, _ReportFile,
 * _PrintPersonalize and _DataTable must agree case by case. _SetDefaultValues binds the real
 * option combos, and until it runs they are empty placeholder combos. _oCamposAdicionales is
 * shared with the options button, and its active filters decide which additional columns are
 * merged into the data and captioned.
 */
using System;
using System.Data;
using System.Collections.Generic;
using brinoria.db;
using brinoria.formul;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.listados.Clases;
using System.Windows.Forms;
using System.Data.SqlClient;
using brinoria.functions;
using System.Linq;
using brinoria.lote.Clases;
using brinoria.reports;
using brinoria.objetos;
using brinoria.lote.Forms;
using static brinoria.listados.Clases.CamposAdicionalesParaListados;
using System.Reflection;
using system = System;

namespace gardenix.trazabilidad.Negocio.Listados
{
    #region definición de la clase

    /// <summary>
    /// Listing of lots with their additional fields; the three cases of cmbProveedorArticulo are 0
    /// (ordered by provider), 1 (ordered by article) and 2 (ordered by lot), as the ORDER BY
    /// clauses in _DataTable show.
    /// </summary>
    public class LotesCamposAdicionales : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Last column list built by _ReportColumns; it is rebuilt on every read of that property.
        /// </summary>
        public  List<string> loColumnas = new List<string>();
        DataTable dtResult;
        /// <summary>
        /// Holds the additional field filters chosen by the user; the same instance is handed to
        /// the options button in _SetDefaultValues, so choices made there are seen here.
        /// </summary>
        private CamposAdicionalesDeLotesParaListados _oCamposAdicionales = new CamposAdicionalesDeLotesParaListados();
        /// <summary>
        /// The report has slots for exactly five additional fields (a001 to a005);
        /// _PrintPersonalize trims extra ones to this count.
        /// </summary>
        private const int MAXCAMPOSADICIONALES = 5;
        /// <summary>
        /// Cached value of the 'lSololotesprocedent' option; most members re-read it, but
        /// _PrintPersonalize and _Navigate use the cached value, so one of the other members must
        /// have run first.
        /// </summary>
        private bool lSololotesprocedent;
        public override List<string> _ReportColumns
        {
            get
            {
                // The entity definitions are rebuilt from scratch on every read, so repeated reads
                // never add duplicate keys.
                this._dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                this._dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                this._dicDefEntidades.Add("cliente", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                this.lSololotesprocedent
                    = this._Opcion_Logico("lSololotesprocedent", false);
                // The fixed columns depend on the order and the data source; they must match the
                // columns _DataTable produces for the same case, or the report finds no data for
                // them.
                int selectedIndex = loCmbProveedorArticulo.SelectedIndex;
                switch (selectedIndex)
                {
                    case 0:
                        // Order by provider only runs with purchase-sourced lots, which _Valid
                        // enforces, so this case has a single list.
                        loColumnas = new List<string> { "codtitulo1", "codtitulo2", "titulo1", "fecha", "numero" };
                        break;
                    case 1:
                        if (lSololotesprocedent)
                            loColumnas = new List<string> { "codtitulo1", "codtitulo2", "titulo1", "fecha", "numero" };
                        else
                            loColumnas = new List<string> { "codtitulo", "titulo", "origen" };
                        break;
                    case 2:
                    default:
                        if (lSololotesprocedent)
                            loColumnas = new List<string> { "lote", "articulo", "nombre_articulo", "fecha", "numero", "proveedor", "nomprov" };
                        else
                            loColumnas = new List<string> { "lote", "articulo", "nombre_articulo", "origen" };
                        break;
                }

                // Additional field column codes are appended after the fixed ones, in the order
                // the helper returns them.
                foreach (var c in _oCamposAdicionales.GetCodigosColumnas())
                {
                    loColumnas.Add(c);
                }
                return loColumnas;
            }
        }
        public override string _ReportFile
        {
            get
            {
                // The option is re-read here so the file matches the current choice even if
                // _ReportColumns has not run.
                lSololotesprocedent = this._Opcion_Logico("lSololotesprocedent", false);
                int selectedIndex = loCmbProveedorArticulo.SelectedIndex;
                switch (selectedIndex)
                {
                    case 0:
                        // There is only one file for case 0, because that case always has purchase
                        // data.
                        return "list_lcamposadi.com.opc1.report";
                    case 1:
                        if (lSololotesprocedent)
                            return "list_lcamposadi.com.opc2.report";
                        else
                            return "list_lcamposadi.opc2.report";
                    case 2:
                    default:
                        if (lSololotesprocedent)
                            return "list_lcamposadi.com.opc3.report";
                        else
                            return "list_lcamposadi.opc3.report";
                }
            }
        }

        /// <summary>
        /// Actualiza el datatable con los campos necesarios que usará el report para llegar a 5 campos adicionales siempre
        /// </summary>
        /// <param name="tdtDataTableListado"></param>
        /// <returns></returns>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // Additional field columns are recognised by name: four characters starting with 'a',
            // such as 'a001'; 'lote' and 'articulo' do not match.
            if (tdtDataTableListado.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("a") && c.ColumnName.Length == 4).Count() > MAXCAMPOSADICIONALES)
            {
                FUNCTIONS._MessageBox($"Hay más de cinco campos adicionales en el resultado del listado. El report de este listado sólo muestra los cinco primeros campos adicionales.", "Listado campos adicionales por lotes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Name of the fifth additional column (index MAXCAMPOSADICIONALES - 1); every
                // additional column to its right is removed.
                string codigoAPartirCual = tdtDataTableListado.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("a") && c.ColumnName.Length == 4).Select(c => c.ColumnName).ToList()[MAXCAMPOSADICIONALES - 1];
                // Each pass removes one column at a fixed distance from the end; because Count
                // shrinks by one each time, the position moves one step left. Example for case 0
                // with a001 to a008 followed by six trailing columns: desde points at a008, then
                // a007, then a006, and the loop stops when a005 reaches that position, keeping the
                // trailing six columns.
                while (true)
                {
                    // The offset depends on how many trailing columns follow the additional ones
                    // in each case's table: 6, 4 or 1 columns are kept to the right of desde.
                    int desde;
                    switch (loCmbProveedorArticulo.SelectedIndex)
                    {
                        case 0:
                            desde = tdtDataTableListado.Columns.Count - 7;
                            break;
                        case 1:
                            // Uses the cached option from an earlier member, not a fresh read.
                            if (lSololotesprocedent)
                            {
                                desde = tdtDataTableListado.Columns.Count - 7;
                            }
                            else
                            {
                                desde = tdtDataTableListado.Columns.Count - 5;
                            }
                            break;
                        case 2:
                        default:
                            desde = tdtDataTableListado.Columns.Count - 2;
                            break;
                    }

                    // Stop condition: the fifth additional column has reached the removal
                    // position, so the first five remain.
                    if (tdtDataTableListado.Columns[desde].ColumnName == codigoAPartirCual)
                    {
                        break;
                    }
                    tdtDataTableListado.Columns.Remove(tdtDataTableListado.Columns[desde].ColumnName);
                }
            }

            // The base class finishes printing with the trimmed table.
            return base._PrintPersonalize(tdtDataTableListado);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            #region btOpcionesDefectoCamposAdic      

            // The options button is hidden when the global 'wl_inf_adi' flag is false; otherwise
            // it is given the shared additional fields object, so its selections feed _Valid,
            // _SetColumnCaptions and _DataTable.
            if (toControlsOpciones.ContainsKey("btOpcionesDefectoCamposAdic"))
            {
                if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_inf_adi")))
                {
                    ((brinoria.objetos.ewbutton)toControlsOpciones["btOpcionesDefectoCamposAdic"]).Visible = false;
                }
                else
                {
                    ((brinoria.botones.Clases.btOpcionesDefectoCamposAdic)toControlsOpciones["btOpcionesDefectoCamposAdic"])._Negocio = _oCamposAdicionales;
                }
            }
            #endregion btOpcionesDefectoCamposAdic

            #region txtFechaDesdeHasta

            // The date range starts at the current period bounds, formatted with the application's
            // date format.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtFechaDesdeHasta loDesdeHasta = (brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];

                loDesdeHasta._Desde = System.Convert.ToString(this.ldPeriodoIni.ToString(EW_GLOBAL._CustomFormatDate));
                loDesdeHasta._Hasta = System.Convert.ToString(this.ldPeriodoFin.ToString(EW_GLOBAL._CustomFormatDate));
            }
            #endregion

            // Recupera y actualiza las opciones que ha seleccionado el usuario

            this.lSololotesprocedent = this._Opcion_Logico("lSololotesprocedent", false);
            // Replaces the placeholder combos with the real option controls; from here on every
            // member reads the user's selections. These three keys must exist in
            // toControlsOpciones or the indexer throws.
            loCmbFiltrarFecha = (ewcombobox)toControlsOpciones["cmbNofiltrarporfecha"];
            loCmbFiltrarProv = (ewcombobox)toControlsOpciones["cmbNofiltrarporprove"];
            loCmbProveedorArticulo = (ewcombobox)toControlsOpciones["cmbProveedorArticulo"];
            // Order by article is the default selection.
            loCmbProveedorArticulo.SelectedIndex = 1;

        }
        #endregion    
        /// <summary>
        /// Diccionario de botones, Key: es el String que nos devolverá el sp de navegación, Value el texto del elemento
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            // A single navigation entry; _Navigate acts only on the key "Lote".
            get { return new Dictionary<string, string>() { { "Lote", "Ver información Lote" } }; }
            // The setter passes the value to the base class, but the getter always returns the
            // fixed dictionary.
            set { base._NavigateButtons = value; }
        }
        /// <summary>
        /// Método para ver la información de campos adicionales del lote
        /// </summary>
        /// <param name="tcKeyNavigate"></param>
        /// <param name="trRow"></param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // No selected row means nothing to show.
            if (trRow == null)
                return;
            // If a column is missing, index 0 is used, so the first column's value is read in its
            // place.
            int indexArticulo = 0;
            if (trRow.Table.Columns.Contains("articulo"))
                indexArticulo = trRow.Table.Columns["articulo"].Ordinal;
            int indexLote = 0;
            if (trRow.Table.Columns.Contains("lote"))
                indexLote = trRow.Table.Columns["lote"].Ordinal;

            // Name of a column that must be non-blank for navigation: 'proveedor' for
            // purchase-sourced data, 'origen' for inventory data.
            string lote;
            if (lSololotesprocedent)
            {
                lote = "proveedor";
            }
            else
            {
                //lote -- articulo -- nombre_articulo -- origen
                lote = "origen";
            }

            // All three values must be non-blank; grouping header rows or blank detail rows end in
            // the error message.
            if (!string.IsNullOrWhiteSpace(trRow[indexArticulo].ToString())
                && !string.IsNullOrWhiteSpace(trRow[indexLote].ToString())
                && !string.IsNullOrWhiteSpace(trRow[lote].ToString())
                )
            {

                // The form receives the article code and the lot value, both trimmed.
                if (tcKeyNavigate == "Lote")
                {
                    string proveedor = trRow[indexLote].ToString().Trim();
                    new frmCamposAdicionales(trRow[indexArticulo].ToString().Trim(), proveedor)._ShowDialog();
                    return;
                }
            }
            else
            {
                // Shown whenever a required value is blank, whatever the key.
                FUNCTIONS._MessageBox($"No se puede ver información del lote al no tener ningún lote seleccionado.", "Listado campos adicionales por lotes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        #region definición campos report
        /// <summary>
        /// Método protegido que establece los caption de las columnas del listado
        /// No puede contener filas por métodos overrided (primero debe setear las columnas), después es opcional usar los métodos overrided
        /// (PrintDataTable etc...)
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Captions for the fixed columns; codtitulo1 and codtitulo2 swap between provider and
            // article depending on whether case 0 groups provider first.
            Dictionary<string, string> dicDatos = new Dictionary<string, string>()
            {
                { "codtitulo", "Artículo" },
                { "codtitulo1", (loCmbProveedorArticulo.SelectedIndex == 0)?"Proveedor":"Artículo" },
                { "codtitulo2", (loCmbProveedorArticulo.SelectedIndex == 0)?"Artículo":"Proveedor" },
                { "titulo", "Lote" },
                { "titulo1", "Lote" },
                { "nombre_articulo", "Nombre Artículo" },
                { "Lotes", "Lote" },
                { "fecha", "Fecha Compra" },
                { "numero", "Albarán" },
                { "proveedor", "Proveedor" },
                { "nomprov", "Nombre proveedor" }
            };

            // A title parameter is registered for each of the five report slots with an empty
            // text, so slots without an active field still have a title.
            this._AddFilterReport("TituloCampoAdi_a001", "",
                FilterReportBase.TypeFilter.Especial);
            this._AddFilterReport("TituloCampoAdi_a002", "",
                FilterReportBase.TypeFilter.Especial);
            this._AddFilterReport("TituloCampoAdi_a003", "",
                FilterReportBase.TypeFilter.Especial);
            this._AddFilterReport("TituloCampoAdi_a004", "",
                FilterReportBase.TypeFilter.Especial);
            this._AddFilterReport("TituloCampoAdi_a005", "",
                FilterReportBase.TypeFilter.Especial);

            // Each active field adds its caption and its own title parameter with the field
            // description. Dictionary.Add throws if a field code equals a key already in dicDatos.
            foreach (FiltroCampoAdicional loFiltro in _oCamposAdicionales.ObtenerFiltrosActivos())
            {
                string lcCodigo = loFiltro.ObtenerCodigoParaColumna();
                string lcTexto = loFiltro.ObtenerDescripcionParaColumna();
                dicDatos.Add(lcCodigo, lcTexto);
                this._AddFilterReport($"TituloCampoAdi_{lcCodigo}", lcTexto,
                    FilterReportBase.TypeFilter.Especial);
            }
            // The base class applies the captions to the columns.
            base._SetColumnCaptions(dicDatos);
        }
        #endregion
        // Metodo: _Valid
        // Valida antes de lanzar un listado que deba configurar opciones personalizadas
        public override bool _Valid()
        {
            // The listing needs a 'LOTES' row in MODULOS of the common database; a blank result
            // means the lot module is not installed.
            if (string.IsNullOrWhiteSpace(DB.SQLValor("MODULOS", "NOMBRE", "LOTES", "NOMBRE", "COMUNES").ToString()))
            {
                this._Error_Message = "Para poder ejecutar este listado deberá tener instalado el módulo de trazabilidad.";
                return false;
            }

            // At least one active additional field is required, otherwise there are no additional
            // columns to show.
            if (_oCamposAdicionales.ObtenerFiltrosActivos().Count() <= 0)
            {
                this._Error_Message = "Debe seleccionar como mínimo un campo adicional.";
                return false;
            }

            // The next rules tie the two filter combos to the option: with the option on, neither
            // combo may be at index 0; with it off, neither may be at index 1. Example: option off
            // and date combo at 1 fails the first rule.
            lSololotesprocedent = this._Opcion_Logico("lSololotesprocedent", false);
            if (loCmbFiltrarFecha.SelectedIndex == 1 || loCmbFiltrarProv.SelectedIndex == 1)
            {
                if (!lSololotesprocedent)
                {
                    this._Error_Message = $"Las opciones de 'Filtrar por fecha de compra' y " +
                           $"{Environment.NewLine}'Filtrar por proveedor compras' requieren tener " +
                    $"{Environment.NewLine}marcado 'Sólo lotes procedentes de compras'. ";
                    return false;

                }
            }

            if (loCmbFiltrarFecha.SelectedIndex == 0 || loCmbFiltrarProv.SelectedIndex == 0)
            {
                if (lSololotesprocedent)
                {
                    this._Error_Message = $"La opción 'Sólo lotes procedentes de compras'" +
                           $"{Environment.NewLine}requiere tener marcado 'Filtrar por fecha de compra' y " +
                            $"{Environment.NewLine}'Filtrar por proveedor compras'. ";
                    return false;
                }
            }

            // Order by provider needs provider data, which only the purchase branch of _DataTable
            // returns.
            if (loCmbProveedorArticulo.SelectedIndex == 0 && !lSololotesprocedent)
            {
                this._Error_Message = $"La opción de 'Orden por proveedor' requiere tener " +
                           $"{Environment.NewLine}marcado 'Sólo lotes procedentes de compras'. ";
                return false;
            }
            return true;
        }

        #region variables
        /// <summary>
        /// These fields are read from global variables once, when the object is built.
        /// </summary>
        private bool _lTorbetro                        = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private DateTime ldPeriodoIni              = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime ldPeriodoFin              = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private int lnAlmacen                      = Convert.ToInt32(EW_GLOBAL
            ._GetLenCampo(KeyDiccionarioLenCampos.wn_almacen));
        private int lnMarca                        = Convert.ToInt32(EW_GLOBAL
            ._GetLenCampo(KeyDiccionarioLenCampos.wn_marcas));
        private int lnFamilia                      = Convert.ToInt32(EW_GLOBAL
            ._GetLenCampo(KeyDiccionarioLenCampos.wn_familia));
        private int lnSubfamilia                   = Convert.ToInt32(EW_GLOBAL
            ._GetLenCampo(KeyDiccionarioLenCampos.wn_subfamilia));
        private int lnArticulo                     = Convert.ToInt32(EW_GLOBAL
            ._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo));
        private int lnTalla                        = Convert.ToInt32(EW_GLOBAL
            ._GetLenCampo(KeyDiccionarioLenCampos.wn_talla));
        private int lnColor                        = Convert.ToInt32(EW_GLOBAL
            ._GetLenCampo(KeyDiccionarioLenCampos.wn_color));
        /// <summary>
        /// Width of the lot column in artlotes of the LOTES database.
        /// </summary>
        private int lnLote                         = DB.SQLAnchuraCampo("LOTES", "artlotes", "lote");
        private string _cDef                       = string.Empty;
        /// <summary>
        /// Placeholder combos used until _SetDefaultValues binds the real option controls.
        /// </summary>
        private ewcombobox loCmbFiltrarFecha = new ewcombobox();
        private ewcombobox loCmbFiltrarProv = new ewcombobox();
        private ewcombobox loCmbProveedorArticulo = new ewcombobox();
        #endregion
        #region método _DataTable
        /// <summary>
        /// Método que devuelve el contenido del DataTable por herencia
        /// </summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {

            // dtResult is rebuilt on every call, so rows from a previous run are never kept.
            DataTable dtaux = new DataTable();
            DataTable dtaux2 = new DataTable();
            this.dtResult = new DataTable();

            #region Obtenemos Filtros
            string lcProvDesde = string.Empty, lcProvHasta = string.Empty,
                lcArticuloDesde = string.Empty, lcArticuloHasta = string.Empty;
            // Defaults used when no date filter exists.
            DateTime ldFechaDesde = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
            DateTime ldFechaHasta = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");

            if (this._Filtros.ContainsKey("FechaDesde"))
            {
                ldFechaDesde = DateTime.Parse(this._Filtros["FechaDesde"].ToString());
                ldFechaHasta = DateTime.Parse(this._Filtros["FechaHasta"].ToString());
            }

            // Range keys are tried first; if reading them throws, both ends come from the
            // single-value key.
            if (this._Filtros.ContainsKey("ProveedorUnico") || this._Filtros.ContainsKey("ProveedorDesde"))
            {
                try
                {
                    lcProvDesde = this._Filtros["ProveedorDesde"].ToString();
                    lcProvHasta = this._Filtros["ProveedorHasta"].ToString();
                }
                catch
                {
                    lcProvDesde = this._Filtros["ProveedorUnico"].ToString();
                    lcProvHasta = this._Filtros["ProveedorUnico"].ToString();
                }
            }

            if (this._Filtros.ContainsKey("ArticuloUnico") || this._Filtros.ContainsKey("ArticuloDesde"))
            {
                try
                {
                    lcArticuloDesde = this._Filtros["ArticuloDesde"].ToString();
                    lcArticuloHasta = this._Filtros["ArticuloHasta"].ToString();
                }
                catch
                {
                    lcArticuloDesde = this._Filtros["ArticuloUnico"].ToString();
                    lcArticuloHasta = this._Filtros["ArticuloUnico"].ToString();
                }
            }

            // Names looked up in the Gestion database for the chosen code range.
            string cDescProvDesde = DB.SQLValor("Proveed", "codigo", lcProvDesde, "nombre", "Gestion").ToString();
            string cDescProvHasta = DB.SQLValor("Proveed", "codigo", lcProvHasta, "nombre", "Gestion").ToString();
            string cDescArtDesde = DB.SQLValor("Articulo", "codigo", lcArticuloDesde, "nombre", "Gestion").ToString();
            string cDescArtHasta = DB.SQLValor("Articulo", "codigo", lcArticuloHasta, "nombre", "Gestion").ToString();

            #endregion

            #region Información

            string lcFiltro = string.Empty;
            string lcSQL = "";
            // Current year from the global 'wc_any'; purchase lot links are matched on this
            // period.
            string lcAnyo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            lSololotesprocedent = this._Opcion_Logico("lSololotesprocedent", false);

            // Purchase branch: one row per delivery note line, with header date, provider name,
            // article name and, through the LEFT JOIN, the lot linked to that line in the current
            // period (null when none).
            if (lSololotesprocedent)
            {
                lcSQL = @"SELECT d.empresa, d.numero, d.proveedor, d.articulo, p.nombre as nomprov, c.fecha, a.nombre as nomart, lt.lote FROM " +
                DB.SQLDatabase("GESTION", "d_albcom") + " as d " +
                 "INNER JOIN " + DB.SQLDatabase("GESTION", "c_albcom") + " as c ON c.empresa = d.empresa " +
                 "AND c.numero = d.numero AND c.proveedor = d.proveedor " +
                 "INNER JOIN " + DB.SQLDatabase("GESTION", "proveed") + " as p ON p.codigo = c.proveedor " +
                 "LEFT  JOIN " + DB.SQLDatabase("LOTES", "ltalbco") + " as lt ON lt.periodo = " + DB.SQLString(lcAnyo, 0, ' ', false) + @" 
AND lt.empresa = d.empresa " +
 @" AND lt.numero = d.numero AND lt.proveedor = d.proveedor" +
 @" AND lt.linia = d.linia " +
 "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " as a ON a.codigo = d.articulo" +
 " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false, false, "");


                // Each helper returns an SQL fragment for its filter, appended after the
                // consolidation condition of the WHERE clause; aliases c, a, d and lt refer to the
                // joined tables above.
                lcFiltro += this._Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha");
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor");

                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca");
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia");
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia");

                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo");
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Lote, "lt", "lote");

                lcSQL += lcFiltro;

                // The SQL order matches the combo case, so rows arrive in the order the later
                // grouping expects.
                switch (loCmbProveedorArticulo.SelectedIndex)
                {
                    case 0:
                        lcSQL += " ORDER BY d.proveedor, d.articulo, lt.lote, d.fecha, d.numero";
                        break;
                    case 1:
                        lcSQL += " ORDER BY d.articulo,d.proveedor,lt.lote,d.fecha,d.numero";
                        break;
                    case 2:
                    default:
                        lcSQL += " ORDER BY lt.lote,d.fecha,d.numero";
                        break;
                }
                // Results are written into dtResult by reference.
                DB.SQLExec(lcSQL, ref dtResult);
            }
            else
            {
                // Inventory branch: the filter fragments use the lot alias 'lt' and article alias
                // 'a' expected by _Inventa_Lotes.
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "lt", "articulo");
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca");
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia");
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia");
                lcFiltro += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Lote, "lt", "lote");

                // Adds a condition on BAJA so only articles with BAJA=0 are included.
                string lcFiltroSinArticulos = lcFiltro + " AND a.BAJA=0";

                var loar = new Lote();
                // Asks for every lot kind from the inventory routine.
                dtResult = loar._Inventa_Lotes(lcFiltroSinArticulos, Lote.InventaLotesTipo._Todos);
                var view = dtResult.DefaultView;
                // Case 1 sorts by article first, any other case by lot first, both descending;
                // ToTable copies the rows in that order.
                if (loCmbProveedorArticulo.SelectedIndex == 1)
                {
                    view.Sort = "articulo desc, lote desc ";
                }
                else
                {
                    view.Sort = "lote desc, articulo desc ";
                }
                dtResult = view.ToTable();
                #region Buscamos el origen
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    // The origin column is added only when the inventory table lacks it, then
                    // filled per row from the lot and article.
                    if (!dtResult.Columns.Contains("origen"))
                        dtResult.Columns.Add("origen");
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        string articulo = Convert.ToString(dr["articulo"].ToString());
                        string lote = Convert.ToString(dr["lote"]).ToString();
                        string origen = loar._Origen_Lote(lote, articulo);
                        dr["origen"] = origen;
                    }

                    // Only the four columns used by the report's non-purchase layouts are kept;
                    // columns are removed from the end so the indexes still to be visited do not
                    // shift.
                    List<string> columnasExcluir = new List<string>() { "articulo", "nombre_articulo", "lote", "origen" };
                    for (int c = dtResult.Columns.Count - 1; c >= 0; c--)
                    {
                        if (!columnasExcluir.Contains(dtResult.Columns[c].ColumnName))
                            dtResult.Columns.Remove(dtResult.Columns[c].ColumnName);
                    }

                    // Marks the rows as unchanged after the edits.
                    dtResult.AcceptChanges();
                }

                #endregion
            }
            #endregion

            #region ObtenerColumnasCamposAdicionales
            // Merges the active additional fields into the rows as extra columns; the result
            // replaces dtResult.
            dtResult = _oCamposAdicionales.IncorporarInformacionDeCamposAdicionales(dtResult);
            #endregion


            #region rellenamos la info
            DataTable dt2 = new DataTable();
            // dt2 is an empty table with the same columns, returned when there are no rows so the
            // report still gets the schema.
            dt2 = dtResult.Clone();
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                DataTable dtResultAux = new DataTable();
                if (lSololotesprocedent)
                {
                    // Keeps the first row of each article, lot and delivery note combination.
                    // Field<string> needs these columns to hold strings or nulls; CopyToDataTable
                    // is safe here because the table has rows.
                    dtResultAux = dtResult.AsEnumerable()
                    .GroupBy(g => new { 
                        articulo = g.Field<string>("articulo"),
                        lote = g.Field<string>("lote"),
                        numero = g.Field<string>("numero")
                    }).Select(g => g.First()).CopyToDataTable();

                    foreach (DataRow articulo in dtResultAux.Rows)
                    {
                        foreach (var aux in dt2.AsEnumerable().Where(C => C["articulo"] == articulo["articulo"]
                    && C["numero"] == articulo["numero"] && C["lote"] == articulo["lote"]))
                        {
                            foreach (DataColumn celda in dtResultAux.Columns)
                            {
                                if (articulo[celda.ColumnName] is String && String.IsNullOrEmpty(articulo[celda.ColumnName].ToString()))
                                {
                                    articulo[celda.ColumnName] = aux[celda.ColumnName].ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without purchase data, rows are deduplicated on article and lot only,
                    // keeping the first row of each pair.
                    dtResultAux = dtResult.AsEnumerable()
                        .GroupBy(g => new { 
                            articulo = g.Field<string>("articulo"),
                            lote = g.Field<string>("lote") 
                        })
                        .Select(g => g.First()).CopyToDataTable();

                    foreach (DataRow articulo in dtResultAux.Rows)
                    {
                        foreach (var aux in dt2.AsEnumerable().Where(C => C["articulo"] == articulo["articulo"]
                    && C["lote"] == articulo["lote"]))
                        {
                            foreach (DataColumn celda in dtResultAux.Columns)
                            {
                                if (articulo[celda.ColumnName] is String && String.IsNullOrEmpty(articulo[celda.ColumnName].ToString()))
                                {
                                    articulo[celda.ColumnName] = aux[celda.ColumnName].ToString();
                                }
                            }
                        }
                    }
                }
                dtResult = dtResultAux;

                // Purchase rows are re-sorted by provider before grouping.
                if (lSololotesprocedent)
                {
                    DataView view = dtResult.DefaultView;
                    view.Sort = "proveedor asc";
                    dtResult = view.ToTable();
                }
            }
            else
            {
                dtResult = dt2;
            }
            List<string> lcGrupos = new List<string>();
            List<string> lcDescGrupos = new List<string>();
            bool ldColumna = false;
            // Grouping depends on the case: 0 groups by provider then article, 1 by article then
            // provider (purchase data) or by article only (inventory), 2 returns the rows
            // ungrouped.
            switch (loCmbProveedorArticulo.SelectedIndex)
            {
                case 0:
                    lcGrupos = new List<string> { "proveedor", "articulo" };
                    lcDescGrupos = new List<string> { "nomprov", "nomart" };
                    // __Agrupar inserts group header rows; the code below relies on it adding
                    // 'bold', 'titulo1' and 'titulo2' columns for two-level groups.
                    dtResult = dtResult.__Agrupar(lcGrupos, lcDescGrupos, new List<string>(), false, "titulo", true);
                    ldColumna = true;
                    break;
                case 1:
                    if (lSololotesprocedent)
                    {
                        lcGrupos = new List<string> { "articulo", "proveedor" };
                        lcDescGrupos = new List<string> { "nomart", "nomprov" };
                        dtResult = dtResult.__Agrupar(lcGrupos, lcDescGrupos, new List<string>(), false, "titulo", true);
                        ldColumna = true;
                    }
                    else
                    {
                        // Single-level grouping by article into a 'titulo' column; header rows are
                        // marked in 'bold'.
                        dtResult = dtResult.__Agrupar("articulo", "nombre_articulo", new List<string>(), false, true, true);
                        foreach (DataRow dr in dtResult.Rows)
                        {
                            if (!DBNull.Value.Equals(dr["bold"]) && Convert.ToBoolean(dr["bold"]))
                            {
                                // Header titles hold code and name joined by " - "; only the part
                                // after the first separator is kept. Example: "A01 - Seeds" gives
                                // IndexOf 3 and Substring(6), which is "Seeds".
                                int index = dr["titulo"].ToString().IndexOf(" - ");
                                dr["titulo"] = dr["titulo"].ToString().Substring(index + 3);
                            }
                            else if (string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo"])))
                            {
                                // Detail rows have no title, so the lot is shown in its place.
                                dr["titulo"] = dr["lote"];
                            }
                        }
                    }
                    break;
                case 2:
                default:
                    break;
            }

            // Two-level grouping: headers of the first level fill 'titulo1', headers of the second
            // level fill 'titulo2'.
            if (ldColumna)
            {
                foreach (DataRow dr in dtResult.Rows)
                {
                    // CUANDO ES HEADER BOLD
                    if (!DBNull.Value.Equals(dr["bold"]) && Convert.ToBoolean(dr["bold"]))
                    {
                        // MIRAMOS SI TITULO 1 está informado porque significa que hemos agrupado por proveedor
                        // si titulo 2 está informado entonces significa que hemos agrupado por articulo
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo1"])))
                        {
                            // First level header: strips the code and keeps it bold.
                            int index = dr["titulo1"].ToString().IndexOf(" - ");
                            dr["titulo1"] = dr["titulo1"].ToString().Substring(index + 3);
                        }
                        else
                        {
                            // Second level header: strips the code, moves the text to titulo1 and
                            // clears bold, so it prints as a normal row under its first level
                            // header.
                            int index = dr["titulo2"].ToString().IndexOf(" - ");
                            dr["titulo2"] = dr["titulo2"].ToString().Substring(index + 3);
                            dr["titulo1"] = dr["titulo2"].ToString();
                            dr["bold"] = false;
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo1"]))
                        && string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo2"])))
                    {
                        // Detail rows show the lot in titulo1, the column the report uses for the
                        // lot.
                        dr["titulo1"] = dr["lote"];
                    }
                }
            }
            #endregion

            #region devolvemos info
            // Returns the grouped table, or the empty clone when there were no rows.
            return dtResult;
            #endregion
        }
        #endregion
    }
}
