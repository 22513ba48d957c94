/*
 * Wraps a data browser: a configuration object (a browser button, a maintenance screen, a document
 * browser button, a document preview page or this instance itself) is read through dynamic member
 * access and copied into an IBrowserData that runs the query and an IBrowserUIExtended grid that
 * shows it. _Show and _ShowDialog call PrepararUI, which builds or reuses the UI host (a
 * standalone frmBrowser or a tab page of the shared preview-list window), loads data settings if
 * needed, pushes UI settings and hooks grid paint and selection events. The two ListasPrevias
 * flags, set only by constructors, choose between those hosts everywhere. Query calls delegate to
 * the data object, the form's accept and cancel handlers store the chosen codes, and the paint
 * handlers grow rows to fit multi-line columns. Dispose removes the subscriptions and disposes UI
 * and data.
 */
using System;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.interficies;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.reports;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.ewbase;
using System.Data;
using System.Drawing;
using brinoria.docsven;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.enumerations;


namespace brinoria.formul.Clases
{
    /// <summary>
    /// Implements the data, UI and column-extender interfaces itself so that an instance can be its
    /// own configuration object when built with the parameterless constructor; most interface
    /// members are plain properties or forward to _BrowserUI and _BrowserData.
    /// </summary>
    public class Browser : IBrowser, IBrowserData, IBrowserUIExtended, IBrowserUI, IBrowserColumnsExtender, IDisposable
    {
        /// <summary>
        /// Instantiated by _Load through Activator.CreateInstance when no _BrowserData was
        /// assigned; it needs a public parameterless constructor and must implement IBrowserData,
        /// or the call or the cast throws.
        /// </summary>
        public Type _BrowserDataType = typeof(BrowserData);

        /// <summary>
        /// Fallback UI type, created by PrepararUI only when neither preview flag is set and
        /// frmBrowser supplied no UI; it must implement IBrowserUIExtended.
        /// </summary>
        public Type _BrowserUIType = typeof(BrowserUserControl);

        /// <summary>
        /// Can be assigned before _Show to supply a prepared data object; otherwise _Load creates
        /// one from _BrowserDataType.
        /// </summary>
        public IBrowserData _BrowserData { get; set; }

        private frmBrowser frmBrowser;

        private frmListasPrevias frmListasPrevias;

        public event SelectedCellValueChangedEventHandler _SelectedCellValueChanged;

        /// <summary>
        /// Selected row taken from the UI when the form is accepted without multiple selection; set
        /// to null on cancel.
        /// </summary>
        public Dictionary<string, object> _Codigo;

        public IBrowserUIExtended _BrowserUI;

        private DialogResult dialogResult;

        public DialogResult DialogResult => dialogResult;

        /// <summary>
        /// Members of this object are looked up by name at run time in SetBrowserDataProperties and
        /// SetBrowserUIProperties, so a missing member raises a RuntimeBinderException when those
        /// methods run.
        /// </summary>
        private dynamic ConfigObject;

        public BrowserColumnsConfig _ColumnsConfig { get; set; }

        /// <summary>
        /// Set by the ewMante constructor: the UI lives in a ListasPreviasMantes tab page instead
        /// of frmBrowser, and the form's accept and cancel events are not used.
        /// </summary>
        private bool ListasPreviasMantes = false;

        /// <summary>
        /// Set by the document constructors: the UI lives in a ListasPreviasDocs tab page and the
        /// document type is pushed to the UI.
        /// </summary>
        private bool ListasPreviasDocs = false;

        public FiltroComboBox[] _FiltrosComboBox;

        public _TiposFormulario _TipoFormulario;

        public brinoria.ewbase.ewMante _ewMante { get; set; }

        public object Tag { get; set; }

        public IListasPreviasPage _ListasPrevias { get; set; }

        /// <summary>
        /// Snapshot of the global wc_any variable; _Refrescar compares it with the current value to
        /// choose between reloading the configuration and a plain grid refresh.
        /// </summary>
        private string Wc_Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        public string _SortColumn { get; set; } = "";
        public string _SortColumnDirection { get; set; } = "";


        public int _RegistrosPorLotes { get; set;  } = 100;//Por defecto seran 100


        ////////////////////////////////////////////
        //CONSTRUCTORES
        ////////////////////////////////////////////

        public Browser(btBrowser btbrowser)
        {
            ConfigObject = btbrowser;
        }

        public Browser(ewMante ewmante)
        {
            _ewMante = ewmante;

            // The configuration becomes either a browser button built from the mante's button type
            // or the mante itself, and the property setters read different member names for each.
            ConfigObject = ConfigurarParaListaPreviaMantes(ewmante);

            ListasPreviasMantes = true;
        }

        public Browser(btBrowDocuments btbrowdocuments)
        {
            ConfigObject = btbrowdocuments;

            ListasPreviasDocs = true;
        }

        public Browser(ListasPreviasDocs listaspreviasdoc)
        {
            _ListasPrevias = listaspreviasdoc;
            // Keeps the page passed in, so PrepararUI does not create a new ListasPreviasDocs.
            ConfigObject = listaspreviasdoc.btBrowDocuments;

            ListasPreviasDocs = true;
        }

        public Browser()
        {
            // With no external configuration, the properties in the Propiedades extendidas region
            // act as the configuration and must be set before _Show.
            ConfigObject = this;
        }

        /// <summary>
        /// Accept and cancel come only from the standalone form, while the selection change is
        /// relayed in every mode; both frmBrowser and _BrowserUI must already be assigned, which
        /// PrepararUI guarantees before calling this.
        /// </summary>
        private void SuscripcionEventos()
        {
            if(!ListasPreviasMantes && !ListasPreviasDocs)
            {
                frmBrowser._Aceptar += new frmBrowser.AceptarEventHandler(FrmBrowser__Aceptar);
                frmBrowser._Cancelar += new frmBrowser.CancelarEventHandler(FrmBrowser__Cancelar);
            }

            _BrowserUI._SelectedCellValueChanged += new SelectedCellValueChangedEventHandler(_BrowserUI__SelectedCellValueChanged);
        }

        private void CancelarSuscripcionEventos()
        {
            // The null checks let this run from _Dispose even when PrepararUI never ran; removing
            // a freshly created delegate works because delegates compare by target and method.
            if(!ListasPreviasMantes && !ListasPreviasDocs && frmBrowser != null)
            {
                frmBrowser._Aceptar -= new frmBrowser.AceptarEventHandler(FrmBrowser__Aceptar);
                frmBrowser._Cancelar -= new frmBrowser.CancelarEventHandler(FrmBrowser__Cancelar);
            }

            if(_BrowserUI != null)
            {
                _BrowserUI._SelectedCellValueChanged -= new SelectedCellValueChangedEventHandler(_BrowserUI__SelectedCellValueChanged);
                if(_BrowserUI._Grid != null)
                {
                    _BrowserUI._Grid.RowPrePaint -= _Grid_RowPrePaint;
                    _BrowserUI._Grid.RowPostPaint -= _Grid_RowPostPaint;
                    _BrowserUI._Grid.CellPainting -= _Grid_CellPainting;
                }
            }
        }

        private void _BrowserUI__SelectedCellValueChanged(object sender, SelectedCellValueChangedEventArgs e)
        {
            // Re-raises the UI event with the grid's original sender so subscribers of this
            // browser see its selection changes.
            if(_SelectedCellValueChanged != null)
                _SelectedCellValueChanged(sender, e);
        }

        private void FrmBrowser__Cancelar(object sender)
        {
            dialogResult = DialogResult.Cancel;
            _Codigo = null;
            frmBrowser.Close();
        }

        private void FrmBrowser__Aceptar(object sender)
        {
            dialogResult = DialogResult.OK;
            // Multiple selection keeps both the marked and the unmarked code dictionaries of the
            // UI; single selection keeps only the current row.
            if (_Seleccion_Multiple)
            {
                _Codigo_List = _BrowserUI._Codigo_List;
                _Codigo_List_Desmarcado = _BrowserUI._Codigo_List_Desmarcado;
            }
            else
            {
                _Codigo = _BrowserUI._ObtenerSelection();
            }
            //Si se ha cambiado el filtro, deberemos refrescar, no cerrar
            if(!frmBrowser.browserUserControl1._SeHaCambiadoElFiltroYNoFiltrado)
                frmBrowser.Close();
        }

        // Métodos

        public void _Load()
        {
            // Data settings are copied only here; calling _Load again with an existing data object
            // re-applies the configuration without creating a new one.
            if (_BrowserData == null) _BrowserData = (IBrowserData)Activator.CreateInstance(_BrowserDataType);

            if (_BrowserData != null)
            {
                SetBrowserDataProperties(ConfigObject);
            }
        }

        private void PrepararUI()
        {
            // Standalone mode reuses one frmBrowser across calls and takes its embedded UI
            // control; custom queries are offered only when the configuration names a table.
            if(!ListasPreviasMantes && !ListasPreviasDocs)
            {
                if (frmBrowser == null) { frmBrowser = new frmBrowser(); frmBrowser._Browser = this; }

                frmBrowser._NombreMantenimiento = NombreMantenimiento;

                _BrowserUI = frmBrowser._BrowserUI;
                _BrowserUI.MostrarConsultasPersonalizadas = !string.IsNullOrWhiteSpace((string)ConfigObject._Tabla);
            }

            // Data must exist before the UI properties are set, because the UI is then handed this
            // same data object.
            if (_BrowserData == null) _Load();

            if (_BrowserUI == null)
            {
                // In preview modes the UI is the grid control of a preview page, and the page gets
                // a back reference to this browser (and, for mantes, the screen as well).
                if (ListasPreviasMantes)
                {
                    _ListasPrevias = new ListasPreviasMantes();
                    _BrowserUI = ((ListasPreviasMantes)_ListasPrevias).browserUserControl1;
                    ((ListasPreviasMantes)_ListasPrevias)._Browser = this;
                    ((ListasPreviasMantes)_ListasPrevias).Mante = _ewMante;
                }
                else if (ListasPreviasDocs)
                {
                    // A page supplied by the ListasPreviasDocs constructor is kept rather than
                    // replaced.
                    if (_ListasPrevias == null)
                        _ListasPrevias = new ListasPreviasDocs();
                    _BrowserUI = ((ListasPreviasDocs)_ListasPrevias).browserUserControl1;
                    ((ListasPreviasDocs)_ListasPrevias)._Browser = this;
                }
                else
                {
                    _BrowserUI = (IBrowserUIExtended)Activator.CreateInstance(_BrowserUIType);
                }
            }

            if (_BrowserUI != null)
            {
                SetBrowserUIProperties(ConfigObject);
                _BrowserUI._BrowserData = _BrowserData;
            }
            //Para el control de las alturas de las columnas
            _BrowserUI._Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(_Grid_RowPrePaint);
            _BrowserUI._Grid.RowPostPaint += new DataGridViewRowPostPaintEventHandler(_Grid_RowPostPaint);
            _BrowserUI._Grid.CellPainting += new DataGridViewCellPaintingEventHandler(_Grid_CellPainting);
            // Starting height for the first painted row, before any RowPrePaint resets it.
            maxValueLen = _BrowserUI._Grid.RowTemplate.Height;



            // Wc_Any is re-read here so that a later _Refrescar only reloads when the variable
            // changes after the browser is shown.
            SuscripcionEventos();
            Wc_Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        }

        //PINTAR ROWS Y COLUMNAS
        public Dictionary<string, int> _ColumnasMultiLine { get; set; }
        /// <summary>
        /// Height needed by the row being painted: reset to the template height in RowPrePaint,
        /// raised by each multi-line cell in CellPainting and applied in RowPostPaint.
        /// </summary>
        int maxValueLen = 24;
        void _Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Only browsers with configured multi-line columns resize rows; top-left alignment
            // makes wrapped text start at the top of the taller row.
            if (_ColumnasMultiLine != null && _ColumnasMultiLine.Count > 0)
            {
                _BrowserUI._Grid.Rows[e.RowIndex].Height = maxValueLen;
                _BrowserUI._Grid.Rows[e.RowIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            }
        }
        void _Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // The row header column reports ColumnIndex -1 and has no column name to look up.
            if (e.ColumnIndex < 0) return;
            string colName = ((DataGridView)sender).Columns[e.ColumnIndex].Name;
            if (_ColumnasMultiLine != null && _ColumnasMultiLine.Count > 0 && _ColumnasMultiLine.ContainsKey(colName))
            {
                int posLong = 0;
                // Splits the cell text into its CRLF lines; posLong receives the index of the
                // longest one.
                var arrayString = _splitConCadena("\r\n", e.Value.ToString().Trim(), ref posLong);
                int numero = arrayString.Count();
                int height = TextRenderer.MeasureText(" ", e.CellStyle.Font).Height;
                var v = arrayString[posLong];
                int total = 0;
                // Each line wraps on its own, so the cell height is the sum: lines of 1 and 3
                // wrapped lines at a 15-pixel line height give 15 + 58 = 73.
                foreach (var s in arrayString)
                {
                    total += _alturaSegunTamaño(s, e.CellStyle.Font, e.CellBounds.Width);
                }

                int units = total;
                // Keeps the largest cell height seen in the current row; it never drops below the
                // template height set in RowPrePaint.
                if (units > maxValueLen) { maxValueLen = units; }
                e.CellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                // A positive value in the dictionary fixes the column width in pixels; zero or
                // less leaves the width alone.
                if (_ColumnasMultiLine[colName] > 0)
                {
                    ((DataGridView)sender).Columns[e.ColumnIndex].Width = _ColumnasMultiLine[colName];
                }

            }
        }

        /// <summary>
        /// Checks every start position, so overlapping matches count: "aa" in "aaa" gives 2.
        /// Returns 0 when cEOL is longer than frase.
        /// </summary>
        int _numAparicionesCadena(string cEOL,string frase)
        {
            int ocurrencia = 0;
            for(int pos = 0; pos <= frase.Length - cEOL.Length; pos++)
            {
                if(frase.Substring(pos,cEOL.Length) == cEOL)
                {
                    ocurrencia++;
                }
            }
            return ocurrencia;
        }

        /// <summary>
        /// Splits frase on separator, keeping empty pieces, and sets posLineaMayor to the piece
        /// with the longest trimmed text, the first one winning ties. Example: "ab", separator,
        /// "cde" gives ["ab", "cde"] and index 1; an empty string gives [""] and index 0.
        /// </summary>
        List<string> _splitConCadena(string separador, string frase, ref int posLineaMayor)
        {
            List<string> arrayString = new List<string>();
            int posInicio = 0;
            posLineaMayor = 0;
            for (int pos = 0; pos <= frase.Length - separador.Length; pos++)
            {
                if (frase.Substring(pos, separador.Length) == separador)
                {
                    arrayString.Add(frase.Substring(posInicio, pos - posInicio));
                    
                    if (arrayString.Count > 1 && arrayString[arrayString.Count-1].Trim().Length > arrayString[posLineaMayor].Trim().Length)
                    {
                        posLineaMayor = arrayString.Count - 1;
                    }

                    // The next piece starts right after the separator, so no piece contains
                    // separator text.
                    posInicio = pos + separador.Length;
                }
            }
            // Text after the last separator, possibly empty, is always added as the final piece.
            arrayString.Add(frase.Substring(posInicio, frase.Length - posInicio));
            if (arrayString.Count > 1 && arrayString[arrayString.Count - 1].Trim().Length > arrayString[posLineaMayor].Trim().Length)
            {
                posLineaMayor = arrayString.Count - 1;
            }
            return arrayString;
        }

        /// <summary>
        /// Estimates the pixel height of one text line wrapped at the cell width. Example: a
        /// 250-pixel text in a 100-pixel cell gives 2.5, truncated to 2, plus 1 for the remainder
        /// 50, so 3 lines; at 15 pixels per line that is 45 × 1.3 = 58.5, which Convert.ToInt32
        /// rounds to 58. _anchuraControl must be non-zero or the division throws.
        /// </summary>
        int _alturaSegunTamaño(string frase, Font fuente, int _anchuraControl)
        {
            decimal div = (decimal)TextRenderer.MeasureText(frase, fuente).Width / _anchuraControl;
            int resto = TextRenderer.MeasureText(frase, fuente).Width % _anchuraControl;
            int div1 = Convert.ToInt32(Math.Truncate(div)) + (resto > 0 ? 1 : 0);
            // Lines added to the raw count by words wider than the cell are taken back: a lone
            // 250-pixel word in a 100-pixel cell gives 3 − 2 = 1 line.
            int numLineasADescontar = numeroDeLineasADescontarSiPalabraMayorQueControl(frase, fuente, _anchuraControl);
            // The 1.3 spacing factor applies only when more than one line remains; a single line
            // keeps its measured height.
            decimal factorCorrector = (div1 - numLineasADescontar) == 1 ? 1 : (decimal)1.3;
            return Convert.ToInt32((TextRenderer.MeasureText(" ", fuente).Height * (div1 - numLineasADescontar)) * factorCorrector);
        }

        /// <summary>
        /// For each space-separated word wider than the cell, adds the number of lines beyond the
        /// first that its width spans: a 250-pixel word in 100 pixels spans 3 and adds 2.
        /// </summary>
        int numeroDeLineasADescontarSiPalabraMayorQueControl(string frase, Font fuente, int _anchuraControl)
        {
            int numeroDeLineasMenosADescontar = 0;
            var textoPorPalabras = frase.Split(' ');
            foreach (var palabra in textoPorPalabras)
            {
                if(TextRenderer.MeasureText(palabra, fuente).Width > _anchuraControl)
                {
                    decimal div = (decimal)TextRenderer.MeasureText(palabra, fuente).Width / _anchuraControl;
                    int resto = TextRenderer.MeasureText(palabra, fuente).Width % _anchuraControl;
                    numeroDeLineasMenosADescontar += Convert.ToInt32(Math.Truncate(div)) + (resto > 0 ? 1 : 0) -1;
                }
            }

            return numeroDeLineasMenosADescontar;
        }

        void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Resetting at the start of each row keeps one tall row from enlarging the next.
            maxValueLen = _BrowserUI._Grid.RowTemplate.Height;
        }

        public void _Show()
        {
            // PrepararUI runs on every call, so the configuration is applied again each time.
            PrepararUI();

            if (ListasPreviasMantes || ListasPreviasDocs)
            {
                // ListasPreviasTab._This is one host shared by all preview browsers: the first one
                // creates and shows the frmListasPrevias window, later ones only add a tab to it.
                if(ListasPreviasTab._This == null)
                {
                    frmListasPrevias = new frmListasPrevias();
                    ListasPreviasTab._This = frmListasPrevias.listasPreviasTab1;
                    ListasPreviasTab._This.AddTab(this);

                    frmListasPrevias._Show();
                    _BrowserUI._Shown();
                }
                else
                {
                    ListasPreviasTab._This.AddTab(this);

                    _BrowserUI._Shown();
                }

                // Focus moves to the search box only when the query returned rows.
                if (_BrowserUI._BrowserData._TotalRows > 0)
                    _BrowserUI._SetFocusBusqueda();
            }
            else if (frmBrowser != null)
            {
                // Shown without blocking; DialogResult and the selected codes are set later by the
                // accept or cancel handler.
                frmBrowser._Show();
            }
        }

        public void _ShowDialog()
        {
            PrepararUI();

            // Only the standalone form can be shown modally; in preview modes frmBrowser stays
            // null and nothing is shown.
            if (frmBrowser != null)
            {
                frmBrowser._ShowDialog();
            }
        }

        public void _Execute(string filtro = "")
        {
            // The default empty filter replaces any earlier filter on the data object.
            _BrowserData._Filtro = filtro;
            _BrowserData._Execute();
        }

        public IBrowserData _ExecuteClone(bool resultadoporlotes = true, int registrosporlotes = 100, string filtro = "")
        {
            // Runs the query on a copy, so this browser's rows, filter and batch settings stay
            // unchanged; a blank filter keeps the clone's copied filter.
            var lNewBrowserData = _BrowserData._Clone();

            lNewBrowserData._ResultadoPorLotes = resultadoporlotes;
            lNewBrowserData._RegistrosPorLotes = registrosporlotes;

            if (!string.IsNullOrWhiteSpace(filtro))
                lNewBrowserData._Filtro = filtro;

            lNewBrowserData._Execute();

            return lNewBrowserData;
        }

        public void _ReadMore(long maxresults = 0)
        {
            _BrowserData._ReadMore(maxresults);
        }

        // Asignación de propiedades

        private void SetBrowserDataProperties(dynamic configobject)
        {
            // A mante stores browser settings under _Browser_ names and may leave the browser
            // table blank, in which case its own table is used; every other configuration uses the
            // plain names and also supplies OrderBy and multiple selection.
            if (configobject is ewMante)
            {
                this._BrowserData._Campos = configobject._Browser_Campos;
                this._BrowserData._Campo_Predet = configobject._Browser_Campo_Predet;
                this._BrowserData._Clave = configobject._Browser_Clave;
                this._BrowserData._ClavePrimaria = configobject._Browser_ClavePrimaria;
                this._BrowserData._Condicion = configobject._Browser_Condicion;
                this._BrowserData._ConsultaPersonalizada = configobject._Browser_Consulta_Personalizada;
                this._BrowserData._DataBase = configobject._DataBase;
                this._BrowserData._DatatablePersonalizado = configobject._Browser_Datatable_Personalizado;
                this._BrowserData._DatatablePersonalizadoRefrescar = configobject._Browser_DataTable_Personalizado_Refrescar;
                this._BrowserData._DatatablePersonalizadoSQL = configobject._Browser_DataTable_Personalizado_SQL;
                this._BrowserData._GroupBy = configobject._Browser_GroupBy;
                this._BrowserData._Tabla = configobject._Browser_Tabla;

                if (string.IsNullOrWhiteSpace(_BrowserData._Tabla))
                    this._BrowserData._Tabla = configobject._Tabla;

                // Must run after _Campos is assigned, because it appends to it.
                this.IncluirCamposNoVisibles(configobject._Browser_Campos_No_Visibles);
            }
            else
            {
                _BrowserData._Campos = configobject._Campos;
                _BrowserData._Campo_Predet = configobject._Campo_Predet;
                _BrowserData._Clave = configobject._Clave;
                _BrowserData._ClavePrimaria = configobject._ClavePrimaria;
                _BrowserData._Condicion = configobject._Condicion;
                _BrowserData._ConsultaPersonalizada = configobject._ConsultaPersonalizada;
                _BrowserData._DataBase = configobject._DataBase;
                _BrowserData._DatatablePersonalizado = configobject._DatatablePersonalizado;
                _BrowserData._GroupBy = configobject._GroupBy;
                _BrowserData._OrderBy = configobject._OrderBy;
                _BrowserData._Tabla = configobject._Tabla;
                _BrowserData._Seleccion_Multiple = configobject._Seleccion_Multiple;

                this.IncluirCamposNoVisibles(configobject._Campos_No_Visibles);
            }
        }

        /// <summary>
        /// Appends to _Campos each hidden field not already listed, compared lower-case and
        /// trimmed, so the query returns columns the UI then hides. Example: _Campos "Codigo,
        /// Nombre" with hidden "nombre,Fecha" becomes "Codigo, Nombre,fecha". Blank input appends
        /// nothing.
        /// </summary>
        private void IncluirCamposNoVisibles(string campos_no_visibles)
        {
            string notfoundfields = "";
            if(!string.IsNullOrWhiteSpace(campos_no_visibles))
            {
                string[] camposnovisibles = campos_no_visibles.ToLower().Split(',');
                List<string> camposvisiblesList = _BrowserData._Campos.ToLower().Split(',').Select(p => p.Trim()).ToList();

                foreach (string campo in camposnovisibles)
                    if (!camposvisiblesList.Contains(campo.Trim()))
                        notfoundfields += ("," + campo.Trim());
            }

            _BrowserData._Campos += notfoundfields;
        }

        private void SetBrowserUIProperties(dynamic configobject)
        {
            // The UI gets its back reference before any other property is set.
            _BrowserUI._Browser = this;

            if (configobject is ewMante)
            {
                // The mante's browser title is preferred with a fallback to its header title for
                // this browser, but the UI receives the browser title unchanged.
                _Titulo = configobject._Browser_Titulo;

                if (string.IsNullOrWhiteSpace(_Titulo))
                    _Titulo = configobject._TituloCabecera;

                _BrowserUI._Campos_No_Visibles = configobject._Browser_Campos_No_Visibles;
                _BrowserUI._Titulo = configobject._Browser_Titulo;
                _BrowserUI._Titulos_Campos = configobject._Browser_Titulos_Campos;

                _BrowserUI.NombreMantenimiento = ((ewMante)configobject)._Pantalla;

                _ColumnasMultiLine = configobject._Browser_ColumnasMultiLine;
            }
            else
            {
                _Titulo = configobject._Titulo;

                _BrowserUI._CampoCondicionAutomatica = configobject._CampoCondicionAutomatica;
                _BrowserUI._CondicionAutomatica = configobject._CondicionAutomatica;
                _BrowserUI._Campos_No_Visibles = configobject._Campos_No_Visibles;
                _BrowserUI._Seleccion_Multiple = configobject._Seleccion_Multiple;
                _Seleccion_Multiple = configobject._Seleccion_Multiple;
                _BrowserUI._Titulo = configobject._Titulo;
                _BrowserUI._Titulos_Campos = configobject._Titulos_Campos;
                _BrowserUI._Titulos_Campos_No_Visibles = configobject._Titulos_Campos_No_Visibles;
                _BrowserUI._ColumnsImageField = configobject._ColumnsImageField;
                _BrowserUI._ListImagesFields = configobject._ListImagesFields;
                _BrowserUI.NombreMantenimiento = configobject.NombreMantenimiento;
                _BrowserUI._UsarExtensiones = configobject._UsarExtensiones;

                // Hidden-field titles are appended to the visible ones, so the UI holds titles for
                // every requested column.
                _BrowserUI._Titulos_Campos += configobject._Titulos_Campos_No_Visibles;

                _ColumnasMultiLine = configobject._ColumnasMultiLine;
            }

            if(ListasPreviasDocs)
            {
                _BrowserUI._TipoDocumento = configobject._TipoDocumento;

                _TipoDocumento = configobject._TipoDocumento;
            }

            if(!ListasPreviasMantes && !ListasPreviasDocs)
            {
                _BrowserUI._TipoDocumento = configobject._TipoDocumento;
                _BrowserUI._CondicionDesmarcar = configobject._CondicionDesmarcar;
                _BrowserUI._CondicionDesmarcarMensaje = configobject._CondicionDesmarcarMensaje;
                _BrowserUI._CondicionSeleccionar = configobject._CondicionSeleccionar;
                _BrowserUI._CondicionSeleccionarMensaje = configobject._CondicionSeleccionarMensaje;

                // The UI gets new dictionaries filled from the configuration, so marking rows
                // changes those copies and not the configuration's own dictionaries;
                // FrmBrowser__Aceptar reads them back on accept.
                _BrowserUI._Codigo_List = new Dictionary<string, object>();
                if (configobject._Codigo_List != null)
                {
                    foreach (var item in configobject._Codigo_List)
                    {
                        _BrowserUI._Codigo_List.Add(item.Key, item.Value);
                    }
                }

                _BrowserUI._Codigo_List_Desmarcado = new Dictionary<string, object>();
                if (configobject._Codigo_List_Desmarcado != null)
                {
                    foreach (var item in configobject._Codigo_List_Desmarcado)
                    {
                        _BrowserUI._Codigo_List_Desmarcado.Add(item.Key, item.Value);
                    }
                }

                // The form caption follows the title just given to the UI.
                if (frmBrowser != null)
                    frmBrowser.Text = frmBrowser._BrowserUI._Titulo;
            }
        }

        

        #region Métodos Privados

        private dynamic ConfigurarParaListaPreviaMantes(ewMante ewmante)
        {
            // Si el mante tiene un tipo de botón de browser se usa una instancia de ese botón como configuración,
            // en caso contrario se devuelve el propio mante
            dynamic lObjeto = null;
            // The cast with "as" yields null for a type that is not a btBrowser, and the mante
            // itself is then used.
            if(ewmante._BrowserButtonType != null)
            {
                lObjeto = Activator.CreateInstance(ewmante._BrowserButtonType) as btBrowser;
            }

            if(lObjeto == null)
            {
                lObjeto = ewmante;
            }
            else
            {
                // The button's own title is replaced by the mante's header title.
                lObjeto._Titulo = ewmante._TituloCabecera;
            }
            return lObjeto;
        }

        #endregion

        public void Dispose()
        {
            this._Dispose(true);
        }

        public virtual void _Dispose(bool disposing)
        {
            // Unsubscribes first, while frmBrowser and _BrowserUI are still referenced.
            CancelarSuscripcionEventos();

            FUNCTIONS._DisposeEvents(frmBrowser);
            FUNCTIONS._DisposeEvents(_BrowserUI);

            if (this._ListasPrevias != null)
            {
                this._ListasPrevias.Dispose();
                this._ListasPrevias = null;
            }

            if (disposing)
            {
                if (_ColumnsConfig != null)
                    _ColumnsConfig = null;
            }

            frmBrowser = null;
            _ewMante = null;

            if(ConfigObject != null)
                ConfigObject = null;

            // The UI is disposed before the data object it was given.
            if (_BrowserUI != null)
            {
                _BrowserUI._Dispose(true);
                _BrowserUI = null;
            }
            if(_BrowserData != null)
            {
                _BrowserData._Dispose(true);
                _BrowserData = null;
            }
        }

        public delegate void FormClosingEventHandler(object sender, FormClosingEventArgs e);

        public delegate void FormClosedEventHandler(object sender, FormClosedEventHandler e);

        #region Propiedades extendidas

        public string _Tabla { get; set; }

        public string _GroupBy { get; set; }

        public string _OrderBy { get; set; }

        public string _Campo_Predet { get; set; }

        public string _Campos { get; set; }

        public string _Condicion { get; set; }

        public string _Clave { get; set; }

        public string _ClavePrimaria { get; set; }

        public string _DataBase { get; set; }

        public DataTable _DatatablePersonalizado { get; set; }

        public bool _DatatablePersonalizadoRefrescar { get; set; }

        public string _DatatablePersonalizadoSQL { get; set; }

        public string _ConsultaPersonalizada { get; set; }

        public bool _Seleccion_Multiple { get; set; }

        public string _Titulo { get; set; }

        public string _Campos_No_Visibles { get; set; }

        public string _Titulos_Campos { get; set; }

        public string _Titulos_Campos_No_Visibles { get; set; }

        public bool _FiltroAutomatico { get; set; }

        public bool MostrarConsultasPersonalizadas { get; set; }

        public string NombreMantenimiento { get; set; }

        public bool _Extensiones_Visible { get; set; }

        public eUsarExtensionesBrowser _UsarExtensiones { get; set; }

        public IntPtr Handle { get; set; }

        private eTipoDocumento tipoDocumento;
        public eTipoDocumento _TipoDocumento
        {
            get { return tipoDocumento; }
            set { tipoDocumento = value; }
        }

        public string _CondicionSeleccionar { get; set; }

        public string _CondicionSeleccionarMensaje { get; set; }

        public string _CondicionDesmarcar { get; set; }

        public string _CondicionDesmarcarMensaje { get; set; }

        public Dictionary<string, object> _Codigo_List { get; set; }

        public Dictionary<string, object> _Codigo_List_Desmarcado { get; set; }

        public bool _Todo_Seleccionado { get; set; }

        public string _Minimo { get; set; }

        public string _Maximo { get; set; }

        public bool _GuardarBrowserExtPos_Alternativo { get; set; }

        public string _Campo_Imagen { get; set; }

        public object _Documento { get; set; }

        public string _CondicionAutomatica { get; set; }

        public string _CampoCondicionAutomatica { get; set; }

        public Dictionary<string, Image> _ListImagesFields { get; set; }

        public Dictionary<string, string> _ColumnsImageField { get; set; }

        public bool _ShowPanelFilters { get; set; }

        public Dictionary<string, IBrowserPropiedadesExtendidas> _Extensiones { get; set; }

        [Bindable(false)]
        [Category("BrowserUIExtended")]
        [DefaultValue(null)]
        [DisplayName("ExtensionesColumnas")]
        [Description("Lista de extensiones de columnas del browser.")]
        [Localizable(false)]
        [Browsable(false)]
        public Dictionary<string, IBrowserColumnsExtender> _ExtensionesColumnas { get; }

        public DataTable _Resultado { get; set; }

        private long rowsread;
        public long _RowsRead
        {
            get { return this.rowsread; }
        }

        private long totalrows;
        public long _TotalRows
        {
            get { return this.totalrows; }
        }

        private long totalrowsMax;
        public long _MaximoDeRowsRecuperados
        {
            get { return this.totalrowsMax; }
        }

        [Bindable(false)]
        [Category("BrowserUI")]
        [DefaultValue(null)]
        [DisplayName("FormBase")]
        [Description("Formulario en el que está incrustado el browser.")]
        [Localizable(false)]
        [Browsable(false)]
        public FormBase _FormBase { get; set; }

        public string _Filtro { get; set; }

        /// <summary>
        /// Returns null instead of throwing when no UI has been prepared yet.
        /// </summary>
        public DataGridView _Grid
        {
            get
            {
                if (_BrowserUI == null || _BrowserUI._Grid == null)
                    return null;

                return _BrowserUI._Grid;
            }
        }

        public Browser _Browser { get; set; }

        public bool _ResultadoPorLotes { get; set; }

        #endregion

        #region Métodos para extender

        public void _Filtrar(Control sender, int selectedcolumn = 0)
        {
        }

        public void _Filtrar()
        {
        }

        /// <summary>
        /// These forwarders need a prepared UI; before _Show or _ShowDialog, _BrowserUI is null in
        /// standalone and preview modes.
        /// </summary>
        public void _SeleccionarLinea(string codigo)
        {
            _BrowserUI._SeleccionarLinea(codigo);
        }

        public Dictionary<string, object> _ObtenerSelection()
        {
            return _BrowserUI._ObtenerSelection();
        }

        public void _Imprimir(Report.ReportAction reportaction)
        {
            _BrowserUI._Imprimir(reportaction);
        }

        public IBrowserData _Clone()
        {
            return _BrowserData._Clone();
        }

        public void _CopyTo(IBrowserData browserDataDestino)
        {
        }

        public void _Refrescar()
        {
            // The flag is forwarded to the UI, so it only takes effect once a UI exists.
            _EsRerescando = true;
            //Comprobar los cambios en la wc_any
            if (Wc_Any != Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
            {
                //Hacer el load de nuevo
                if (ConfigObject is btBrowser)
                {
                    ((btBrowser)ConfigObject)._Refresh();

                    // Only browser-button configurations are reloaded and re-applied; a mante
                    // configuration keeps its earlier settings.
                    SetBrowserDataProperties(ConfigObject);
                    SetBrowserUIProperties(ConfigObject);
                }

                // BrowserUserControl is called with true on its own _Refrescar; other UI types use
                // the interface call.
                if (_BrowserUI is BrowserUserControl)
                    ((BrowserUserControl)_BrowserUI)._Refrescar(true);
                else
                    _BrowserUI._Refrescar();

                // Stores the new value so the next refresh without a change takes the plain path.
                Wc_Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }
            else
            {
                _BrowserUI._Refrescar();
            }
            _EsRerescando = false;
        }

        public void _Reset()
        {
            _BrowserData._Reset();
        }

        public void _Shown()
        {
            if (_BrowserUI != null)
                _BrowserUI._Shown();
        }

        public string _GetSql()
        {
            return _BrowserData._GetSql();
        }

        public void _SetFocusBusqueda()
        {
        }

        #endregion

        #region Propiedades propias de la UI

        /// <summary>
        /// These UI-state flags forward to _BrowserUI; with no UI, reads give false and writes are
        /// ignored.
        /// </summary>
        public bool _IsLoading
        {
            get
            {
                return this._BrowserUI != null && this._BrowserUI._IsLoading;
            }

            set
            {
                if (this._BrowserUI != null && this._BrowserUI._IsLoading != value)
                    this._BrowserUI._IsLoading = value;
            }
        }

        public bool _EsRerescando
        {
            get
            {
                return this._BrowserUI != null && this._BrowserUI._EsRerescando;
            }

            set
            {
                if (this._BrowserUI != null && this._BrowserUI._EsRerescando != value)
                    this._BrowserUI._EsRerescando = value;
            }
        }

        public bool _ResetFiltros
        {
            get
            {
                // Unlike the other flags, this one reads true when there is no UI.
                return this._BrowserUI == null || this._BrowserUI._ResetFiltros;
            }

            set
            {
                if (this._BrowserUI != null && this._BrowserUI._ResetFiltros != value)
                {
                    this._BrowserUI._ResetFiltros = value;
                }
            }
        }

        #endregion
    }
}
