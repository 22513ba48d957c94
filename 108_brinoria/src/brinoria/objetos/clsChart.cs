/*
 * Extends the WinForms Chart control to draw a DataTable, or a Grafica definition when one is
 * assigned, as one series per visible numeric column, and it can also draw a single progress ring.
 * _PintarGrafico is the main entry: it clears the chart, rebuilds the area and legend, loads the
 * series, and then rebuilds the context menu and the column menu. Several dictionaries shared by
 * these methods remember which columns and value labels are visible, so a user's choices survive
 * each rebuild. Chart type, palette, 3D, legend and column choices can be saved with _ToJson and
 * applied again through _Aspecto_Grafica, which calls _FromJson. Menu handlers change the same
 * properties, and those properties restyle or repaint the chart.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;



namespace brinoria.objetos
{
    public class clsChart : Chart
    {
        /// <summary>
        /// Filter used by aplicarResticionesPorTipoDeDatoRepresentable: it shows columns with or
        /// without a "%" in their name, or all columns.
        /// </summary>
        private enumerations.DatosRepresentables eTipoDatoRepresentable;
        // Campos generales
        private string _cAspecto_Grafica = "";
        /// <summary>
        /// Holds the last configuration read by _FromJson. It is replaced as a whole on each read,
        /// so callers that keep the old reference do not see the new values.
        /// </summary>
        private Dictionary<string, string> _dicConfiguracion = new Dictionary<string, string>();
        /// <summary>
        /// Name of the single chart area. Several methods index ChartAreas["Area"] directly, so
        /// they depend on this default value.
        /// </summary>
        private string _cAreaGrafico = "Area";
        private DataTable _dtDatos = new DataTable();
        private string _cEje_X = "";
        /// <summary>
        /// The starting palette depends on a boolean global variable, the same one the constructor
        /// checks before switching font, palette and chart type.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.ChartColorPalette _oPaleta = (System.Windows.Forms.DataVisualization.Charting.ChartColorPalette)(Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_sage50")) ? System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.SeaGreen: System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None);
        private listados.Clases.Listados.TipoGrafica _eTipo_Grafica = listados.Clases.Listados.TipoGrafica.Column;
        /// <summary>
        /// Keeps the user's 3D choice while _PintarGrafico and
        /// Grafico_Redefinir_Columna_dentro_ChartArea rebuild the area, because
        /// Grafico_Definir_ChartArea and drawDoughnut overwrite Enable3D.
        /// </summary>
        private bool _lPrevious3DEnabled;        
        private bool _lLeyenda = true;
        private UserControls.btToolStripTiposGrafica _oToolStripTiposGrafica = new UserControls.btToolStripTiposGrafica();
        private ContextMenuStrip _oMenuStripGrafica = new ContextMenuStrip();
        /// <summary>
        /// Column name to whether its series is drawn. Grafico_Definir_Columna_Visible adds a
        /// series only for entries that are true.
        /// </summary>
        private Dictionary<string, bool> _dColumnasVisibles = new Dictionary<string, bool>();
        /// <summary>
        /// Copy of _dColumnasVisibles taken by Grafico_Clear before a rebuild, so each column gets
        /// back its previous visibility. It is emptied once the series are loaded.
        /// </summary>
        private Dictionary<string, bool> _dColumnasVisiblesOld = new Dictionary<string, bool>();
        private Dictionary<string, string> _dColumnasVisiblesCaption = new Dictionary<string, string>();
        /// <summary>
        /// Series name to whether point values are shown as labels. It is reapplied while points
        /// are loaded, because a new series starts with labels off.
        /// </summary>
        private Dictionary<string, bool> _dValoresVisibles = new Dictionary<string, bool>();
        /// <summary>
        /// Column name to legend caption. It is filled from the table headers or from the Grafica
        /// axis captions and is also used for the column menu texts.
        /// </summary>
        private Dictionary<string, string> _oDiccionarioLeyendas = new Dictionary<string, string>();
        private listados.Clases.Listados.Grafica _oGrafica;
        /// <summary>
        /// True exactly when _oGrafica is not null. It makes Grafico_Cargar_ChartArea_Datatable
        /// take series from _oGrafica._Y instead of scanning the table columns.
        /// </summary>
        private bool _lGraficaDirecta;
        private bool disposed;

        // Leyenda
        private bool _lNoMostrarTotalesEnGrafico = true;
        /// <summary>
        /// Name of the legend that Grafico_Definir_Leyenda and OnVisibleChanged create when the
        /// chart has none.
        /// </summary>
        private string _cLeyenda = "Leyenda";
        private StringAlignment _eLeyendaAlineacion;
        private LegendStyle _eLeyendaStyle = LegendStyle.Table;
        private Docking _eLeyendaDock = Docking.Right;
        /// <summary>
        /// Name of the chart area the legend is drawn inside. An empty string places the legend
        /// outside the plot area.
        /// </summary>
        private string _cLeyendaInterior = "";

        /// <summary>
        /// Family applied to every font this class creates or replaces. Only the size and style of
        /// the existing fonts are kept.
        /// </summary>
        private string _cFontFamilyName = "Arial";

        // Propiedades
        [Category("Personalizado"), DisplayName("Aspecto de la gráfica"), DefaultValue(""), Description("Asigna una configuración a la gráfica (3d, valores, paleta, columnas, etc."), Browsable(false)]
        public string _Aspecto_Grafica
        {
            // Holds a JSON string produced by _ToJson. Setting a non-blank value applies it right
            // away through _FromJson.
            get
            {
                return _cAspecto_Grafica;
            }
            set
            {
                // The value has to be stored before _FromJson runs, because _FromJson reads this
                // property and not its argument.
                _cAspecto_Grafica = value;
                if (!string.IsNullOrWhiteSpace(_cAspecto_Grafica))
                {
                    // _FromJson resets this property to "" as it runs. The inner setter call then
                    // skips this branch, so the recursion stops, and after a read the stored JSON
                    // is empty.
                    _FromJson(_cAspecto_Grafica);
                }
            }
        }
        /// <summary>
        /// Exposes the dictionary parsed by the last _FromJson. Assigning it does not apply any
        /// setting to the chart.
        /// </summary>
        public Dictionary<string, string> _DicConfiguracion
        {
            get { return _dicConfiguracion; }
            set { _dicConfiguracion = value; }
        }
        // Eje X
        public DataTable _Datos
        {
            // Source table. Column 0 is read as the row label used to stop loading, the column
            // named by _Eje_X gives the X values, and the numeric columns from index 1 on become
            // series. The table is disposed along with the chart.
            get
            {
                return _dtDatos;
            }
            set
            {
                _dtDatos = value;
            }
        }

        public brinoria.enumerations.DatosRepresentables _Representar
        {
            get
            {
                return eTipoDatoRepresentable;
            }
            set
            {
                // A different filter makes the saved visibility meaningless. Clearing both
                // dictionaries lets the next paint decide visibility from the new filter alone.
                bool isDillerent = eTipoDatoRepresentable != value;
                eTipoDatoRepresentable = value;
                if (isDillerent)
                {                    
                    _dColumnasVisiblesOld.Clear();
                    _dColumnasVisibles.Clear();
                }
            }
        }

        /// <summary>
        /// Name of the DataTable column whose value is the X of each point.
        /// </summary>
        public string _Eje_X
        {
            get
            {
                return _cEje_X;
            }
            set
            {
                _cEje_X = value;
            }
        }

        // Paleta
        public ChartColorPalette _Paleta
        {
            // Setting the palette applies it to the chart and re-highlights the matching palette
            // entry in the context menu.
            get
            {
                return _oPaleta;
            }
            set
            {
                _oPaleta = value;
                Grafico_Cambiar_Paleta(value);
            }
        }
        public bool _3DEnabled
        {
            get 
            { 
                // Returns false when the application is not running as an executable, so a saved
                // configuration created in that state records 3D as off.
                if (!global.EW_GLOBAL._EsEjecutable)
                {
                    return false;
                }
                if (ChartAreas == null || ChartAreas.Count == 0)
                {
                    return false;
                }
                // Reads the live Enable3D of the named area, so this value follows any code that
                // sets Area3DStyle directly, drawDoughnut included.
                return ChartAreas.Any(c => c.Name.Equals(_cAreaGrafico)) && ChartAreas[_cAreaGrafico].Area3DStyle.Enable3D; 
            }
            set 
            {
                // Does nothing in the designer or before an area exists, so the value is lost when
                // set too early.
                if (DesignMode || ChartAreas.Count == 0)                   
                    return;
                if (this.ChartAreas.Any(c=>c.Name.Equals(_cAreaGrafico)))
                {
                    ChartAreas[_cAreaGrafico].Area3DStyle.Enable3D = value;
                    // Also records the choice as the one that _PintarGrafico restores after a
                    // rebuild.
                    _lPrevious3DEnabled = value;
                }

                //Si es Doghtnot, recalcular el doghtnot
                if (this.Series.Count > 0)
                {
                    // Doughnut series depend on the 3D setting for their inclination, so each
                    // doughnut is drawn again after the change.
                    for (int i = 0; i < this.Series.Count; i++)
                    {
                        if (this.Series[this.Series[i].Name.ToString()].ChartType == SeriesChartType.Doughnut)
                        {
                            drawDoughnut(this.Series[i].Name.ToString());
                        }
                    }
                }
            }

        }

        // Tipo de la gráfica
        public listados.Clases.Listados.TipoGrafica _Tipo_Grafica
        {
            // The chart type chosen from the menu or loaded from JSON. It is kept as the listados
            // enumeration and mapped to a SeriesChartType per series.
            get
            {
                return _eTipo_Grafica;
            }
            set
            {
                // The restyle runs only when the type actually changes, so setting the same type
                // twice costs nothing.
                if (_eTipo_Grafica != value)
                {
                    _eTipo_Grafica = value;
                    Cambiar_aspecto_grafico(_eTipo_Grafica);
                }
            }
        }

        public bool _Leyenda
        {
            get
            {
                // A read also repairs the first legend if its Enabled flag drifted from the stored
                // value.
                if (Legends.Count > 0 && Legends[0].Enabled != _lLeyenda)
                {
                    Legends[0].Enabled = _lLeyenda;
                }
                return _lLeyenda;
            }
            set
            {
                if (Legends.Count > 0)
                {
                    try
                    {
                        // Chained assignment: the legend is set first, and if that throws, the
                        // stored flag keeps its old value.
                        _lLeyenda = Legends[0].Enabled = value;
                    }
                    catch 
                    { 
                    }
                }
                else
                {
                    // Without a legend the value is only stored, and Grafico_Definir_Leyenda
                    // applies it once the legend exists.
                    _lLeyenda = value;
                }
            }
        }

        /// <summary>
        /// Quick-action strip that receives the column list and captions from
        /// Menu_CrearMenuColumnas on each paint.
        /// </summary>
        public UserControls.btToolStripTiposGrafica _ToolStripTiposGrafica
        {
            get
            {
                return _oToolStripTiposGrafica;
            }
            set
            {
                _oToolStripTiposGrafica = value;
            }
        }

        /// <summary>
        /// Assigning a new dictionary replaces the visibility map that the next paint and the
        /// column menu read.
        /// </summary>
        public Dictionary<string, bool> _Columnas_Visibles
        {
            get
            {
                return _dColumnasVisibles;
            }
            set
            {
                _dColumnasVisibles = value;
            }
        }

        #region Nuevas gráficas

        #region Pontenciales
        public listados.Clases.Listados.Grafica _Grafica
        {
            get
            {
                return _oGrafica;
            }
            set
            {
                // Assigning a Grafica switches loading to its axis definitions, and null switches
                // back to scanning the table columns.
                _oGrafica = value;
                if (_oGrafica != null)
                {
                    _lGraficaDirecta = true;
                }
                else
                {
                    _lGraficaDirecta = false;
                }
            }
        }
        #endregion

        #endregion

        // Constructor
        public clsChart()
            : base()
        {
            // At this point _dicConfiguracion is still the empty dictionary from its initializer,
            // so the palette branch below is taken whenever this flag is true.
            if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_sage50")))
            {
                _cFontFamilyName = "Segoe UI";
                if (!_dicConfiguracion.ContainsKey("_Paleta"))
                {
                    this._Paleta = ChartColorPalette.SeaGreen;
                }
                // Going through the property restyles at once: the type differs from the default
                // Column, so Cambiar_aspecto_grafico runs and creates the area if none exists.
                this._Tipo_Grafica = listados.Clases.Listados.TipoGrafica.Cylinder;
                    
            }           
        }

        /// <summary>
        /// Exceptions thrown while painting are written to Trace instead of reaching the message
        /// loop, so a bad series does not close the form.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Gráficas OnPaint exception: " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Guard flag, so that a second Dispose call does not dispose the owned objects again.
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                // The Grafica reference is only released here, because it is not owned by the
                // chart.
                if (_oGrafica != null)
                {
                    _oGrafica = null;
                }
                // The table assigned through _Datos is disposed here, so callers must not keep
                // using it after the chart is disposed.
                _Datos?.Dispose();
                _oToolStripTiposGrafica?.Dispose();
                _oMenuStripGrafica?.Dispose();
            }
            // Llamar al método Dispose de la clase base
            this.disposed = true;
            base.Dispose(disposing);
        }
        /// <summary>
        /// Ensures the default area and legend exist as soon as the control is shown, so that code
        /// indexing them by name finds them before the first paint.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Código a ejecutar cuando la visibilidad cambia
            if (ChartAreas.Count==0)
            {
                ChartAreas.Add(new ChartArea(_cAreaGrafico));
            }
            if (Legends.Count==0)
            {
                Legends.Add(new Legend(this._cLeyenda));
            }
        }
        // Métodos de Uso General
        // Generar la gráfica
        public void _PintarGrafico()
        {
            // The current 3D state is captured before Grafico_Clear removes the area. A doughnut
            // is skipped because drawDoughnut forces 3D on, and that forced state would then be
            // restored as if it were the user's choice.
            if (Series.Count > 0 && Series[0].ChartType!=SeriesChartType.Doughnut)
            {
                _lPrevious3DEnabled = ChartAreas["Area"].Area3DStyle.Enable3D;
            }
            // Order matters here: the area and legend must exist before series are bound to them,
            // and the context menu must create its "Columnas" entry before Menu_CrearMenuColumnas
            // fills it.
            Grafico_Clear();
            Grafico_Definir_ChartArea();
            Grafico_Definir_Leyenda();
            Grafico_Cargar_ChartArea_Datatable();
            Menu_CrearMenuContextual();
            Menu_CrearMenuColumnas();
            // Grafico_Definir_ChartArea turned 3D off, so the choice captured above is put back
            // for non-doughnut charts.
            if (Series.Count > 0 && Series[0].ChartType != SeriesChartType.Doughnut)
            {
                ChartAreas["Area"].Area3DStyle.Enable3D = _lPrevious3DEnabled;
            }
            _ReplaceFont();
            // This only has an effect when _Aspecto_Grafica was set again since it was last read,
            // because _FromJson empties it.
            _FromJson(_Aspecto_Grafica);
        }
        /// <summary>
        /// Replaces the family of every axis, title and legend font with _cFontFamilyName. Each
        /// axis's label font is built from that axis's title font size and style.
        /// </summary>
        private void _ReplaceFont()
        {
            foreach (ChartArea area in ChartAreas)
            {
                foreach (var axe in area.Axes)
                {
                    axe.TitleFont = _GetNewFont(axe.TitleFont);
                    axe.LabelStyle.Font = _GetNewFont(axe.TitleFont);
                }
            }
            foreach (Title chartTitle in Titles)
            {
                chartTitle.Font = _GetNewFont(chartTitle.Font);
            }
            foreach (Legend chartLegend in Legends)
            {
                chartLegend.Font = _GetNewFont(chartLegend.Font);
            }
        }
        /// <summary>
        /// Returns a new Font that keeps size, style and unit and changes only the family.
        /// </summary>
        private Font _GetNewFont(Font toFont)
        {
            return new Font(_cFontFamilyName, toFont.Size, toFont.Style, toFont.Unit);
        }
        /// <summary>
        /// Draws a single doughnut showing toValue out of 100, with the percentage text in the
        /// middle and the period, achieved and target texts around it. This rebuilds the chart
        /// without loading the DataTable.
        /// </summary>
        public void _Pintar_Circulo_Consecucion(decimal toValue, Color toValueColor, Color toUnreachedColor, string tcPorcentaje, string tcPeriodicidad, string tcObjetivo, string tcCoseguido)
        {
            this.Grafico_Clear();
            this.Grafico_Definir_ChartArea();
            this.Grafico_Definir_Leyenda();

            // Legend
            this._Leyenda = false;

            // Chart area
            this.ChartAreas[this._cAreaGrafico].BorderDashStyle = ChartDashStyle.NotSet;
            // The plot fills the whole area, so the ring uses all of the space left by the titles.
            this.ChartAreas[this._cAreaGrafico].ShadowOffset = 0;
            this.ChartAreas[this._cAreaGrafico].InnerPlotPosition = new ElementPosition(0, 0, 100, 100);

            // Titles
            this.Titles.Clear();

            // Porcentaje
            this.Titles.Add("Titulo");
            // Titles are addressed by index, which works only because the collection was cleared
            // just before; the order of the Add calls fixes the indexes 0 to 3.
            this.Titles[0].Name = "Porcentaje";
            this.Titles[0].Font = new Font(_cFontFamilyName, 14, FontStyle.Bold);
            this.Titles[0].Text = tcPorcentaje;
            this.Titles[0].DockedToChartArea = this._cAreaGrafico;
            this.Titles[0].IsDockedInsideChartArea = true;
            // Docked inside the area with an offset, so the percentage is drawn over the ring
            // rather than beside it.
            this.Titles[0].DockingOffset = 25;

            // Periodicidad
            this.Titles.Add("Periodicidad");
            this.Titles[1].Name = "Periodicidad";
            this.Titles[1].Font = new Font(_cFontFamilyName, 8);
            this.Titles[1].DockedToChartArea = this._cAreaGrafico;
            this.Titles[1].IsDockedInsideChartArea = false;
            this.Titles[1].Text = tcPeriodicidad;

            // Actual
            this.Titles.Add("Actual");
            this.Titles[2].Name = "Actual";
            this.Titles[2].Font = new Font(_cFontFamilyName, 8);
            this.Titles[2].DockedToChartArea = this._cAreaGrafico;
            this.Titles[2].IsDockedInsideChartArea = false;
            this.Titles[2].Text = tcCoseguido;
            this.Titles[2].Docking = Docking.Bottom;

            // Objetivo
            this.Titles.Add("Objetivo");
            this.Titles[3].Name = "Objetivo";
            this.Titles[3].Font = new Font(_cFontFamilyName, 8);
            this.Titles[3].DockedToChartArea = this._cAreaGrafico;
            this.Titles[3].IsDockedInsideChartArea = false;
            this.Titles[3].Text = tcObjetivo;
            this.Titles[3].Docking = Docking.Bottom;

            // Series
            if (this.Series.Count == 0)
            {
                this.Series.Add("Circulo");
            }

            // The first palette color paints the first point (the reached share) and the second
            // paints the rest.
            this.PaletteCustomColors = new Color[] {toValueColor, toUnreachedColor };
            decimal lnOthers = 0;
            // The value is clamped to 0..100 so both slices stay non-negative. For example 135
            // becomes 100 with a rest of 0, and 40 gives the pair {40, 60}.
            if (toValue < 0)
            {
                toValue = 0;
            }
            else if (toValue > 100)
            {
                toValue = 100;
            }
            lnOthers = 100 - toValue;
            decimal[] Data = { toValue, lnOthers };
            string[] Names = { "Valor", "Resto" };
            // Names and Data are bound by position, so "Valor" gets the clamped value and "Resto"
            // gets 100 minus it.
            this.Series["Circulo"].Points.DataBindXY(Names, Data);
            this.Series["Circulo"].ChartType = SeriesChartType.Doughnut;
            this.Series["Circulo"]["PieLabelStyle"] = "Outside";
            this.Series["Circulo"]["PieDrawingStyle"] = "Default";
            this.Series["Circulo"]["PieStartAngle"] = "270";
            // Every label and axis label is blanked, so the ring shows no text of its own and the
            // titles carry the numbers.
            this.Series["Circulo"].IsValueShownAsLabel = false;
            this.Series["Circulo"].Label = "";
            this.Series["Circulo"].Points[0].IsValueShownAsLabel = false;
            this.Series["Circulo"].Points[0].AxisLabel = "";
            this.Series["Circulo"].Points[1].IsValueShownAsLabel = false;
            this.Series["Circulo"].Points[1].AxisLabel = "";
            this.Series["Circulo"]["DoughnutRadius"] = "20";

            //Quitar el 3d
            ChartAreas[this._cAreaGrafico].Area3DStyle.Enable3D = false;
        }

        // Métodos de personalización y acciones adicionales
        public void _Visibilidad_Valores()
        {
            // Toggles value labels on every series and records each new state by series name, so
            // the next reload, which recreates the series, shows the same labels.
            for (int i = 0; i < Series.Count; i++)
            {
                Series[i].IsValueShownAsLabel = !Series[i].IsValueShownAsLabel;

                string lcSerieName = Series[i].Name;
                // First toggle of a series adds the entry, later toggles overwrite it. The
                // dictionary is keyed by name, so a series recreated with the same name inherits
                // the state.
                if (!_dValoresVisibles.ContainsKey(lcSerieName))
                {
                    _dValoresVisibles.Add(Series[i].Name, Series[i].IsValueShownAsLabel);
                }
                else
                {
                    _dValoresVisibles[lcSerieName] = Series[i].IsValueShownAsLabel;
                }                
            }
        }

        /// <summary>
        /// Unknown column names are ignored here, because Grafico_Visibilidad_Columna would throw
        /// on a missing key.
        /// </summary>
        public void _Visibilidad_Columna(string tcNombreColumna)
        {
            if (_dColumnasVisibles != null && _dColumnasVisibles.ContainsKey(tcNombreColumna))
            {
                Grafico_Visibilidad_Columna(tcNombreColumna);
            }
        }

        #region Nuevas gráficas

        public void _Configurar_leyenda(LegendStyle teEstilo = LegendStyle.Table, Docking teDock = Docking.Right, StringAlignment teAlineado = StringAlignment.Near, bool tlInterior = true, string tcLeyenda = "", string tcArea = "")
        {
            // Blank legend or area names fall back to the defaults this class creates.
            if (string.IsNullOrWhiteSpace(tcLeyenda))
            {
                tcLeyenda = _cLeyenda;
            }
            if (string.IsNullOrWhiteSpace(tcArea))
            {
                tcArea = _cAreaGrafico;
            }
            // Inside placement stores the area name for Grafico_Definir_Leyenda. Outside placement
            // stores "", which leaves the legend beside the plot area.
            if (tlInterior)
            {
                _cLeyendaInterior = tcArea;
            }
            else
            {
                _cLeyendaInterior = "";
            }
            _eLeyendaStyle = teEstilo;
            _eLeyendaDock = teDock;
            _eLeyendaAlineacion = teAlineado;

            // Settings are applied to the existing legend right away and are also reused by every
            // later paint.
            Grafico_Definir_Leyenda();
        }
        #endregion


        // JSON
        public string _ToJson()
        {           
            // Builds a flat string-to-string map, so that _FromJson can read it back as
            // Dictionary<string, string>. Enums are stored as their integer values and booleans as
            // "True" or "False".
            Dictionary<string, string> ldicConfiguracion = new Dictionary<string, string>();            
            ldicConfiguracion.Add("_Paleta", ((int)_Paleta).ToString());
            ldicConfiguracion.Add("_eTipo_Grafica", ((int)_eTipo_Grafica).ToString());
            ldicConfiguracion.Add("_3DEnabled", _3DEnabled.ToString());
            ldicConfiguracion.Add("_Leyenda", _Leyenda.ToString());
            // The column map is serialized to a JSON string and stored as one value inside the
            // outer JSON, so nested maps survive the flat format.
            ldicConfiguracion.Add("_DicColumnasVisibles", new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(_dColumnasVisibles));
            Dictionary<string,bool> ldicValoresVisibles = new Dictionary<string,bool>();
            // Value-label state is read from the current series and not from _dValoresVisibles, so
            // only series that are drawn at the moment are saved.
            for (int i = 0; i < Series.Count; i++)
            {
                ldicValoresVisibles.Add(Series[i].Name, Series[i].IsValueShownAsLabel);
            }
            ldicConfiguracion.Add("_DicValoresVisibles", new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(ldicValoresVisibles));
            ldicConfiguracion.Add("_TipoDeDato", ((int)_Representar).ToString());
            // Example shape:
            // {"_Paleta":"<int>","_3DEnabled":"False",...,"_DicColumnasVisibles":"{\"Ventas\":true}"}.
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(ldicConfiguracion);
        }
        public void _FromJson(string tcJsonConfig)
        {
            // Works from the stored _Aspecto_Grafica, which the property setter has just assigned.
            // A blank value means there is nothing to apply.
            if (string.IsNullOrWhiteSpace(_Aspecto_Grafica))
            {
                return;
            }
            string lcJsonConfig = _Aspecto_Grafica;
            // Clearing first stops the setter from calling this method again and makes the stored
            // configuration apply only once.
            _Aspecto_Grafica = "";
            _dicConfiguracion = new Dictionary<string, string>();
            
            // Malformed JSON, or numeric values that do not parse, throw from here or from the
            // Convert calls below; nothing in this method catches them.
            _dicConfiguracion = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Dictionary<string, string>>(lcJsonConfig);
            // Obtener la configuración
            if (_dicConfiguracion.ContainsKey("_eTipo_Grafica"))
            {
                // Assigned to the field, not the property, so no restyle happens now; the next
                // paint or type change uses it.
                _eTipo_Grafica = (listados.Clases.Listados.TipoGrafica)Convert.ToInt32(_dicConfiguracion["_eTipo_Grafica"]);
            }
            if (_dicConfiguracion.ContainsKey("_Paleta"))
            {
                // These three go through their properties, so palette, 3D and legend are applied
                // to the chart immediately.
                _Paleta = (ChartColorPalette)Convert.ToInt32(_dicConfiguracion["_Paleta"]);
            }
            if (_dicConfiguracion.ContainsKey("_3DEnabled"))
            {
                _3DEnabled = Convert.ToBoolean(_dicConfiguracion["_3DEnabled"]);
            }
            if (_dicConfiguracion.ContainsKey("_Leyenda"))
            {
                _Leyenda = Convert.ToBoolean(_dicConfiguracion["_Leyenda"]);
            }
            if (_dicConfiguracion.ContainsKey("_DicColumnasVisibles"))
            {
                // Replaces the visibility map outright. Columns missing from the saved map are
                // added back as visible on the next load.
                _dColumnasVisibles = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Dictionary<string,bool>>(_dicConfiguracion["_DicColumnasVisibles"]);
            }            
            if (_dicConfiguracion.ContainsKey("_DicValoresVisibles"))
            {
                _dValoresVisibles = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Dictionary<string, bool>>(_dicConfiguracion["_DicValoresVisibles"]);                
            }
            if (_dicConfiguracion.ContainsKey("_TipoDeDato"))
            {
                // Applied last. If the saved mode differs from the current one, the setter clears
                // _dColumnasVisibles, including the entries restored above.
                _Representar = (enumerations.DatosRepresentables)Convert.ToInt32(_dicConfiguracion["_TipoDeDato"]);
            }
        }

        // Métodos Privados
        // Preparar las gráficas
        private void Grafico_Clear()
        {
            // Removes areas, series and legends so the rebuild starts from an empty control.
            if (this.ChartAreas.Count > 0)
            {
                this.ChartAreas.Clear();
            }
            if (this.Series.Count > 0)
            {
                this.Series.Clear();
            }
            if (this.Legends.Count > 0)
            {
                this.Legends.Clear();
            }
            // The snapshot is taken only when there is something to save, so clearing twice in a
            // row does not overwrite the saved choices with an empty map.
            if (_dColumnasVisibles.Count > 0)
            {
                _dColumnasVisiblesOld = new Dictionary<string, bool>(_dColumnasVisibles);
            }
            this._dColumnasVisibles.Clear();
            // After the first paint, ContextMenuStrip is _oMenuStripGrafica, so this empties the
            // menu that Menu_CrearMenuContextual is about to refill and prevents duplicate
            // entries.
            if (this.ContextMenuStrip != null && this.ContextMenuStrip.Items.Count > 0)
            {
                this.ContextMenuStrip.Items.Clear();
            }
        }
        /// <summary>
        /// Creates the area when none exists and applies the fixed style: grey border and grid
        /// lines, white gradient background, X cursor selection with zoom, and an inner scrollbar.
        /// 3D ends up off here, and callers restore it themselves.
        /// </summary>
        private void Grafico_Definir_ChartArea(string tcArea = "")
        {
            if (string.IsNullOrWhiteSpace(tcArea))
            {
                tcArea = _cAreaGrafico;
            }

            if (this.ChartAreas.Count == 0)
            {
                this.ChartAreas.Add(tcArea);
            }

            // Rejilla en 3d
            this.ChartAreas[tcArea].Area3DStyle.Enable3D = true;
            // Point depth is kept even though 3D is switched off below, so it applies whenever 3D
            // is turned back on.
            this.ChartAreas[tcArea].Area3DStyle.PointDepth = 30;
            // Fondo
            this.ChartAreas[tcArea].BackSecondaryColor = Color.White;
            this.ChartAreas[tcArea].BackGradientStyle = GradientStyle.DiagonalLeft;
            // Borde
            this.ChartAreas[tcArea].BorderDashStyle = ChartDashStyle.Solid;
            this.ChartAreas[tcArea].BorderWidth = 1;
            this.ChartAreas[tcArea].ShadowOffset = 0;
            this.ChartAreas[tcArea].BorderColor = Color.FromArgb(172, 174, 180);
            // Lineas guia del eje
            this.ChartAreas[tcArea].AxisX.MajorGrid.LineColor = Color.FromArgb(172, 174, 180);
            this.ChartAreas[tcArea].AxisY.MajorGrid.LineColor = Color.FromArgb(172, 174, 180);
            // Lineas del eje
            this.ChartAreas[tcArea].AxisX.LineColor = Color.FromArgb(172, 174, 180);
            this.ChartAreas[tcArea].AxisY.LineColor = Color.FromArgb(172, 174, 180);
            // Comenta que es 3D
            this.ChartAreas[tcArea].Area3DStyle.Enable3D = false;
            // Cursor
            this.ChartAreas[tcArea].CursorX.IsUserEnabled = true;
            // With user selection and a zoomable X scale, dragging across the plot zooms the X
            // axis, and the scrollbar below then pans the zoomed view.
            this.ChartAreas[tcArea].CursorX.IsUserSelectionEnabled = true;
            // ScrollBar
            this.ChartAreas[tcArea].AxisX.ScrollBar.Size = 15d;
            this.ChartAreas[tcArea].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.All;
            this.ChartAreas[tcArea].AxisX.ScrollBar.IsPositionedInside = true;            
            this.ChartAreas[tcArea].AxisX.ScaleView.Zoomable = true;
            this.ChartAreas[tcArea].AxisX.ScrollBar.BackColor = Color.LightGray;
            this.ChartAreas[tcArea].AxisX.ScrollBar.ButtonColor = Color.Gray;
            this.ChartAreas[tcArea].AxisX.ScrollBar.LineColor = Color.Black;

            this._ReplaceFont();
        }
        // Preparar leyenda
        private void Grafico_Definir_Leyenda(string tcLeyenda = "")
        {
            // Creates the legend if none exists and copies the stored visibility, alignment,
            // docking, style and inside-area settings onto it.
            if (string.IsNullOrWhiteSpace(tcLeyenda))
            {
                tcLeyenda = this._cLeyenda;
            }
            if (this.Legends.Count == 0)
            {
                this.Legends.Add(tcLeyenda);
            }

            this.Legends[this._cLeyenda].Enabled = this._lLeyenda;
            this.Legends[tcLeyenda].Alignment = this._eLeyendaAlineacion;
            this.Legends[tcLeyenda].Docking = this._eLeyendaDock;
            this.Legends[tcLeyenda].LegendStyle = this._eLeyendaStyle;
            // The inside-area name is assigned only when an area exists, so an area name is not
            // set on the legend before the area is created.
            if (this.ChartAreas.Count!=0)
            {
                this.Legends[tcLeyenda].InsideChartArea = this._cLeyendaInterior;
            }
            foreach (var item in Legends)
            {
                // Every legend font is rebuilt in the class font family at the same size, which
                // also resets the style to regular.
                item.Font = new Font(_cFontFamilyName, item.Font.Size);
            }
        }
        // Cargar datos de las series e elementos del gráfico
        private void Grafico_Cargar_ChartArea_Datatable()
        {
            // Fills the series in two passes: first it decides which columns become series, then
            // it walks the rows adding one point per row to each visible series.
            decimal lnValor = 0;
            if (!_lGraficaDirecta)
            {
                _oDiccionarioLeyendas.Clear();
                // Starts at column 1, because column 0 holds the row label. Only Int32, Double and
                // Decimal columns become series.
                for (int lnColumna = 1; lnColumna < _dtDatos.Columns.Count; lnColumna++)
                {
                    string lcTipo = _dtDatos.Columns[lnColumna].DataType.Name.ToString();
                    if (lcTipo == "Int32" || lcTipo == "Double" || lcTipo == "Decimal")
                    {
                        string lcNombreColumna = _dtDatos.Columns[lnColumna].ColumnName;
                        _oDiccionarioLeyendas.Add(lcNombreColumna, obtenerColumnName(lcNombreColumna));
                        Grafico_Definir_Columna_Visible(lcNombreColumna);
                    }
                }
            }
            else
            {
                _oDiccionarioLeyendas.Clear();
                // With a Grafica assigned, its Y axis items decide the series and their captions,
                // and the table is still the source of the values.
                foreach (listados.Clases.Listados.Grafica.GraficaEje item in _oGrafica._Y)
                {
                    _oDiccionarioLeyendas.Add(item._Campo, item._Caption);
                    Grafico_Definir_Columna_Visible(item._Campo);
                }
            }
            // The saved visibility has been merged into _dColumnasVisibles by now, so the snapshot
            // is no longer needed.
            _dColumnasVisiblesOld.Clear();
            // Si hay columna de negrita...
            bool llHayColumnaBoleano = false;
            int lnIndiceColumnaBoleano = -1;
            // A "bold" column marks total rows; its index is looked up once so each row can be
            // tested cheaply.
            if (_dtDatos.Columns.Contains("bold"))
            {
                llHayColumnaBoleano = true;
                lnIndiceColumnaBoleano = _dtDatos.Columns.IndexOf("bold");
            }
            foreach (DataRow cRow in _dtDatos.Rows)
            {
                // Comprobar si hay que ignorar la fila
                if (llHayColumnaBoleano && _lNoMostrarTotalesEnGrafico)
                {
                    // The first row flagged bold ends the loop with break, so that row and every
                    // row after it are left out of the chart.
                    object llValorEnBold = cRow.ItemArray.GetValue(lnIndiceColumnaBoleano);
                    if (llValorEnBold != DBNull.Value && Convert.ToBoolean(llValorEnBold))
                    {
                        break;
                    }
                }
                    string lcCampo1 = cRow[0].ToString();
                // An empty label in column 0, or a label equal to "bold", also ends loading, not
                // just that row.
                if (lcCampo1 == String.Empty)
                {
                    break;
                }
                if (lcCampo1.ToLower().Equals("bold"))
                {
                    break;
                }

                for (int lnColumna = 1; lnColumna < _dtDatos.Columns.Count; lnColumna++)
                {
                    string lcNombreColumna = _dtDatos.Columns[lnColumna].ColumnName;
                    // Only columns marked visible are read, and each such column has a series
                    // added by Grafico_Definir_Columna_Visible.
                    if (_dColumnasVisibles.ContainsKey(lcNombreColumna) && _dColumnasVisibles[lcNombreColumna])
                    {
                        // Valor del punto
                        string lcTipo = _dtDatos.Columns[lnColumna].DataType.Name.ToString();
                        if (lcTipo == "Int32" || lcTipo == "Double" || lcTipo == "Decimal")
                        {

                            // Null or DBNull cells are drawn as zero, not skipped.
                            lnValor = 0;
                            if (cRow[lcNombreColumna] != null && cRow[lcNombreColumna]!= DBNull.Value)
                            {
                                lnValor = Convert.ToDecimal(cRow[lcNombreColumna]);
                            }
                            // With a "Mascara" extended property, the value is rounded through
                            // that format string and parsed back. For example the mask "0" turns
                            // 12.7 into "13" and then into 13, and the same mask formats the
                            // label.
                            if (_dtDatos.Columns[lcNombreColumna].ExtendedProperties.ContainsKey("Mascara"))
                            {
                                DataPoint point = new DataPoint();
                                point.SetValueXY(cRow.Field<dynamic>(this._cEje_X).ToString(), Convert.ToDecimal(lnValor.ToString(_dtDatos.Columns[lcNombreColumna].ExtendedProperties["Mascara"].ToString())));
                                point.LabelFormat = _dtDatos.Columns[lcNombreColumna].ExtendedProperties["Mascara"].ToString();
                                // Chart keywords: the tooltip shows the legend text, then the X
                                // label and the value with two decimals.
                                point.ToolTip = "#LEGENDTEXT " + Environment.NewLine + "#AXISLABEL    #VAL{N2}";

                                Series[lcNombreColumna].Points.Add(point);
                            }
                            else
                            {
                                // String and Int32 X values are used as text, and any other type
                                // is formatted with the global date format through the dynamic
                                // ToString(format).
                                var tipo = cRow[this._cEje_X].GetType().Name.ToString();
                                if (tipo == "String" || tipo == "Int32")
                                {
                                    Series[lcNombreColumna].Points.AddXY(cRow.Field<dynamic>(this._cEje_X).ToString(), lnValor);                               
                                }
                                else
                                {
                                    Series[lcNombreColumna].Points.AddXY(cRow.Field<dynamic>(this._cEje_X).ToString(global.EW_GLOBAL._CustomFormatDate), lnValor);
                                }
                                
                            }
                            if (!string.IsNullOrEmpty(this._cAreaGrafico) && this._cAreaGrafico.Length > 0)
                            {
                                Series[lcNombreColumna].ChartArea = this._cAreaGrafico;
                            }

                            // Reapplies a saved label choice, because
                            // Grafico_Definir_Columna_dentro_ChartArea turned labels off when it
                            // created the series.
                            if (_dValoresVisibles.ContainsKey(lcNombreColumna))
                            {
                                Series[lcNombreColumna].IsValueShownAsLabel = _dValoresVisibles[lcNombreColumna];
                            }
                            
                        }
                    }
                }
            }
        }
        // Cambiar el aspecto del gráfico
        // Paleta de colores
        private void Grafico_Cambiar_Paleta(ChartColorPalette teModo)
        {
            // Applies the palette and re-marks the selected palette entry in the context menu,
            // which returns early if the menu is empty.
            Palette = teModo;
            Menu_Resaltar_Seleccionados("Paleta");
        }
        // Visualizar las columnas indicadas
        private void Grafico_Definir_Columna_Visible(string tcColumnName)
        {
            // Decides a column's visibility in three steps, each overriding the one before: new
            // columns start visible, the representation filter then applies, and the choice saved
            // before the rebuild wins over both. For example, in Valores mode "Margen %" is set to
            // false by the filter, but a saved true shows it again.
            if (!_dColumnasVisibles.ContainsKey(tcColumnName))
            {
                _dColumnasVisibles.Add(tcColumnName, true);
            }

                aplicarResticionesPorTipoDeDatoRepresentable(tcColumnName);
                
                if(_dColumnasVisiblesOld.ContainsKey(tcColumnName))
                {
                    _dColumnasVisibles[tcColumnName] = _dColumnasVisiblesOld[tcColumnName];
                }

            // Ver sólo las columnas indicadas
            bool lbVisible = false;
            _dColumnasVisibles.TryGetValue(tcColumnName, out lbVisible);
            // Only visible columns get a series, so hidden columns cost nothing when rows are
            // loaded.
            if (lbVisible)
            {
                Series.Add(tcColumnName);
                Grafico_Definir_Columna_dentro_ChartArea(tcColumnName);
            }
        }

        private void aplicarResticionesPorTipoDeDatoRepresentable(string tcColumnName)
        {
            // Valores keeps names without "%", Porcetajes keeps names containing "%", and any
            // other mode keeps every column.
            bool lbRepresentarEnEstaColumna= true;
            switch (this._Representar)
            {
                    case enumerations.DatosRepresentables.Valores:
                        lbRepresentarEnEstaColumna = !tcColumnName.Contains("%");
                        break;
                    case enumerations.DatosRepresentables.Porcetajes:
                        lbRepresentarEnEstaColumna = tcColumnName.Contains("%");
                        break;
                    default:
                        lbRepresentarEnEstaColumna = true;
                        break;
            }
                
            // Only columns already in the map are changed, so this never adds an entry.
            if (_dColumnasVisibles.ContainsKey(tcColumnName))
            {
                _dColumnasVisibles[tcColumnName] = lbRepresentarEnEstaColumna;
            }
        }

        // Visualizar una determinada columna en concreto
        private void Grafico_Definir_Columna_dentro_ChartArea(string tccolumnName)
        {
            // Styles one existing series for the current chart type and sets its legend text. It
            // is called for new series and again for every series when the type changes.
            string lcLabel = "";
            this.Series[tccolumnName].Font = new Font(_cFontFamilyName, this.Series[tccolumnName].Font.Size);
            switch (_eTipo_Grafica)
            {
                case listados.Clases.Listados.TipoGrafica.Point: // Tipo de punto
                    this.Series[tccolumnName].ChartType = SeriesChartType.Point;
                    this.Series[tccolumnName].BorderWidth = 1;
                    break;
                case listados.Clases.Listados.TipoGrafica.Line: // Tipo de línea
                    this.Series[tccolumnName].ChartType = SeriesChartType.Line;
                    this.Series[tccolumnName]["DrawingStyle"] = "Line";
                    this.Series[tccolumnName].BorderWidth = 2;
                    break;
                case listados.Clases.Listados.TipoGrafica.Bar:
                    this.Series[tccolumnName].ChartType = SeriesChartType.Bar;
                    this.Series[tccolumnName]["DrawingStyle"] = null;
                    this.Series[tccolumnName].BorderWidth = 10;
                    this.Series[tccolumnName].MarkerSize = 7;
                    break;
                case listados.Clases.Listados.TipoGrafica.Area:
                    Series[tccolumnName].ChartType = SeriesChartType.SplineArea;
                    this.Series[tccolumnName]["LineTension"] = "0.6";
                    Series[tccolumnName].IsValueShownAsLabel = true;
                    Series[tccolumnName].MarkerStyle = MarkerStyle.Circle;
                    Series[tccolumnName].MarkerColor = Color.Magenta;                                       
                    break;
                // Column and Cylinder map to the same column series type.
                case listados.Clases.Listados.TipoGrafica.Column:
                case listados.Clases.Listados.TipoGrafica.Cylinder:
                    this.Series[tccolumnName].ChartType = SeriesChartType.Column;
                    this.Series[tccolumnName]["DrawingStyle"] = null;
                    this.Series[tccolumnName].BorderWidth = 10;
                    this.Series[tccolumnName].MarkerSize = 7;
                    this.Series[tccolumnName].BorderWidth = 3;
                    break;
                case listados.Clases.Listados.TipoGrafica.Pie:
                    // Pie is drawn as a doughnut, which also changes the area's 3D settings.
                    drawDoughnut(tccolumnName);
                    break;
            }

            // The caption from the table headers or the Grafica wins, otherwise the column name is
            // upper-cased with any currency symbol added.
            if (_oDiccionarioLeyendas.ContainsKey(tccolumnName))
            {
                lcLabel = _oDiccionarioLeyendas[tccolumnName];
            }
            else
            {
                lcLabel = obtenerColumnName(tccolumnName).ToUpper();
            }
            // These shared settings run after the switch, so they override the label and marker
            // settings chosen for Area.
            Series[tccolumnName].IsValueShownAsLabel = false;
            Series[tccolumnName].MarkerStyle = MarkerStyle.None;
            Series[tccolumnName].MarkerColor = Color.Blue;
            Series[tccolumnName].LegendText = lcLabel;
        }

        /// <summary>
        /// Returns the column name, followed by " (symbol) " when the column has a "Divisa"
        /// extended property. For a name not found in the table, or with no table, it returns the
        /// name it was given.
        /// </summary>
        private string obtenerColumnName(string tcColumnName)
        {
            if (_dtDatos != null && _dtDatos.Columns.Contains(tcColumnName)) 
            {
                string lcColumna = _dtDatos.Columns[tcColumnName].ColumnName;
                if (_dtDatos.Columns[tcColumnName].ExtendedProperties["Divisa"] != null)
                {
                    lcColumna += " (" + ((listados.Clases.DivisaConfiguracion)_dtDatos.Columns[tcColumnName].ExtendedProperties["Divisa"]).ObtenerSimboloDivisa() + ") " ;
                }
                return lcColumna;
            }
            return tcColumnName;
        }

        /// <summary>
        /// Turns a series into a soft-edged doughnut with outside labels and forces the area's 3D
        /// style on. The inclination is chosen from the value _3DEnabled returns at that moment.
        /// </summary>
        private void drawDoughnut(string tccolumnName)
        {
            this.Series[tccolumnName].BorderWidth = 1;
            this.Series[tccolumnName].ChartType = SeriesChartType.Doughnut;
            this.Series[tccolumnName]["PieLabelStyle"] = "Outside";
            // The fifth slice is pulled out whenever there are more than four points.
            if (this.Series[tccolumnName].Points.Count > 4)
            {
                this.Series[tccolumnName].Points[4]["Exploded"] = "true";
            }
            this.Series[tccolumnName]["PieDrawingStyle"] = "SoftEdge";
            ChartAreas["Area"].Area3DStyle.Enable3D = true;
            this.Series[tccolumnName]["DoughnutRadius"] = "30";

            if (_3DEnabled)
            {
                ChartAreas["Area"].Area3DStyle.Inclination = 30;
            }
            else
            {
                ChartAreas["Area"].Area3DStyle.Inclination = 0;
            }
        }

        /// <summary>
        /// When any series is a doughnut, each legend item's second cell gets the point's axis
        /// label and " de " in front of it. The legend style must produce at least two cells per
        /// item.
        /// </summary>
        private void chart1_CustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            bool llIsDougthnot = false;
            if (this.Series.Count > 0)
            {
                for (int i = 0; i < this.Series.Count; i++)
                {
                    if (this.Series[this.Series[i].Name.ToString()].ChartType == SeriesChartType.Doughnut)
                    {
                        llIsDougthnot = true;
                        break;
                    }
                }
            }
            if (llIsDougthnot)
            {
                foreach (LegendItem item in e.LegendItems)
                {
                    item.Cells[1].Text = this.Series[item.SeriesName].Points[item.SeriesPointIndex].AxisLabel + " de " +  item.Cells[1].Text;
                }
            }
                
        }

        // Cargar barra acción rápida
        private void Menu_CrearMenuColumnas()
        {
            // Cargar las opciones de barra de acción rápida
            if (this._oToolStripTiposGrafica != null)
            {
                // The quick-action strip gets the captions only when there are any; otherwise it
                // receives null and uses the column names.
                if (_oDiccionarioLeyendas.Count > 0)
                {
                    this._oToolStripTiposGrafica._SetColumns(_dColumnasVisibles, _oDiccionarioLeyendas);
                }
                else
                {
                    this._oToolStripTiposGrafica._SetColumns(_dColumnasVisibles, null);
                }
            }

            //Crear menú contextual
            if (_oMenuStripGrafica != null && _oMenuStripGrafica.Items.Count > 0)
            {
                // Borrar opciones antiguas
                ((ToolStripMenuItem)(this._oMenuStripGrafica.Items["Columnas"])).DropDownItems.Clear();
                // Rebuilds the "Columnas" submenu with one entry per known column. The Tag holds
                // the column key and the Text holds its caption, so the click handler can find the
                // column even when the caption differs.
                string columnName = string.Empty;
                
                foreach (KeyValuePair<string, bool> loElemento in _dColumnasVisibles)
                {
                    ToolStripMenuItem loBotonColumna = new ToolStripMenuItem();
                    loBotonColumna.Name = loElemento.Key.ToString();
                    columnName = loElemento.Key.ToString();
                    if (_oDiccionarioLeyendas != null && _oDiccionarioLeyendas.ContainsKey(loElemento.Key))
                    {
                        columnName = _oDiccionarioLeyendas[loElemento.Key].ToString();
                    }
                    loBotonColumna.Text = columnName;
                    loBotonColumna.Tag = loElemento.Key.ToString();
                    loBotonColumna.Click += new EventHandler(this.EventoMenu_ColumnasVisibles_Click);
                    ((ToolStripMenuItem)(this._oMenuStripGrafica.Items["Columnas"])).DropDownItems.Add(loBotonColumna);

                    // Iconos
                    if (loElemento.Value)
                    {
                        loBotonColumna.Image = brinoria.images.Properties.Resources.mant_accept_16;
                    }
                    else
                    {
                        loBotonColumna.Image = brinoria.images.Properties.Resources.mant_delete_16;
                    }
                }
            }
        }

        // Cargar menú contextual
        private void Menu_CrearMenuContextual()
        {
            // lnIndice follows the position of each added item, separators included, so the
            // index-based Name and Image assignments hit the right entry; adding or removing an
            // item means updating the increments.
            int lnIndice = 0;
            ToolStripMenuItem loBotonPoint = new ToolStripMenuItem();
            loBotonPoint.Name = "Galeria_Puntos";
            loBotonPoint.Text = "Puntos";
            // Tags match the TipoGrafica names, because Menu_Resaltar_Seleccionados compares each
            // Tag with the current type's ToString().
            loBotonPoint.Tag = "Point";
            loBotonPoint.Image = brinoria.images.Properties.Resources.graph_point_16;
            loBotonPoint.Click += new EventHandler((a, b) => { this.EventoMenu_Cambiar_Aspecto_Grafico(listados.Clases.Listados.TipoGrafica.Point); });

            ToolStripMenuItem loBotonLine = new ToolStripMenuItem();
            loBotonLine.Name = "Galeria_Lineas";
            loBotonLine.Text = "Lineas";
            loBotonLine.Tag = "Line";
            loBotonLine.Image = brinoria.images.Properties.Resources.graph_line_16;
            loBotonLine.Click += new EventHandler((a, b) => { this.EventoMenu_Cambiar_Aspecto_Grafico(listados.Clases.Listados.TipoGrafica.Line); });

            ToolStripMenuItem loBotonBar = new ToolStripMenuItem();
            loBotonBar.Name = "Galeria_Barras";
            loBotonBar.Text = "Barras";
            loBotonBar.Tag = "Bar";
            loBotonBar.Image = brinoria.images.Properties.Resources.graph_bar_16;
            loBotonBar.Click += new EventHandler((a, b) => { this.EventoMenu_Cambiar_Aspecto_Grafico(listados.Clases.Listados.TipoGrafica.Bar); });

            ToolStripMenuItem loBotonColumn = new ToolStripMenuItem();
            loBotonColumn.Name = "Galeria_Columna";
            loBotonColumn.Text = "Columnas";
            loBotonColumn.Tag = "Cylinder";
            loBotonColumn.Image = brinoria.images.Properties.Resources.graph_cylinder_16;
            loBotonColumn.Click += new EventHandler((a, b) => { this.EventoMenu_Cambiar_Aspecto_Grafico(listados.Clases.Listados.TipoGrafica.Cylinder); });

            ToolStripMenuItem loBotonArea = new ToolStripMenuItem();
            loBotonArea.Name = "Galeria_Area";
            loBotonArea.Text = "Areas";
            loBotonArea.Tag = "Area";
            loBotonArea.Image = brinoria.images.Properties.Resources.graph_area_16;
            loBotonArea.Click += new EventHandler((a, b) => { this.EventoMenu_Cambiar_Aspecto_Grafico(listados.Clases.Listados.TipoGrafica.Area);});

            ToolStripMenuItem loBotonCircular = new ToolStripMenuItem();
            loBotonCircular.Name = "Galeria_Circular";
            loBotonCircular.Text = "Circular";
            loBotonCircular.Tag = "Pie";
            loBotonCircular.Image = brinoria.images.Properties.Resources.graph_circle_16;
            loBotonCircular.Click += new EventHandler((a, b) => { this.EventoMenu_Cambiar_Aspecto_Grafico(listados.Clases.Listados.TipoGrafica.Pie); });

            // Adding a string creates a ToolStripMenuItem, which is why the submenus can later be
            // cast to ToolStripMenuItem and filled through DropDownItems.
            _oMenuStripGrafica.Items.Add("Galeria de graficas");
            _oMenuStripGrafica.Items[lnIndice].Name = "Galeria";
            _oMenuStripGrafica.Items[lnIndice].Image = brinoria.images.Properties.Resources.graph_type_16;
            ((ToolStripMenuItem)_oMenuStripGrafica.Items["Galeria"]).DropDownItems.AddRange(new ToolStripItem[] { loBotonPoint, loBotonLine, loBotonBar, loBotonColumn, loBotonArea, loBotonCircular });

            lnIndice++;

            _oMenuStripGrafica.Items.Add("Paleta de colores");
            _oMenuStripGrafica.Items[lnIndice].Name = "Paleta";
            _oMenuStripGrafica.Items[lnIndice].Image = ChartColorPaletteEditor.Grafico_Generar_Gradiente(Palette);
            // One entry per ChartColorPalette value. Name and Tag hold the enum name, so the click
            // handler can parse it back and the highlighter can compare it with Palette.
            foreach (ChartColorPalette teModo in Enum.GetValues(typeof(ChartColorPalette)))
            {
                ToolStripMenuItem mlNuevoItem = new ToolStripMenuItem();
                mlNuevoItem.Name = teModo.ToString();
                mlNuevoItem.Text = teModo.ToString();
                mlNuevoItem.Tag = teModo.ToString();
                mlNuevoItem.Image = ChartColorPaletteEditor.Grafico_Generar_Gradiente(teModo);
                mlNuevoItem.Click += new EventHandler(this.EventoMenu_NovaPaleta_Click);
                ((ToolStripMenuItem)_oMenuStripGrafica.Items["Paleta"]).DropDownItems.Add(mlNuevoItem);
            }
            lnIndice++;

            // Puntos de datos
            _oMenuStripGrafica.Items.Add(new ToolStripSeparator());
            lnIndice++;
            _oMenuStripGrafica.Items.Add("Representacion 3D");
            _oMenuStripGrafica.Items[lnIndice].Name = "Representacion3D";
            _oMenuStripGrafica.Items[lnIndice].Image = brinoria.images.Properties.Resources.graph_3D_16;
            _oMenuStripGrafica.Items["Representacion3D"].Click += new EventHandler(EventoMenu_Representacion3D_Click);
            lnIndice++;

            _oMenuStripGrafica.Items.Add(new ToolStripSeparator());
            lnIndice++;
            _oMenuStripGrafica.Items.Add("Ver valores");
            _oMenuStripGrafica.Items[lnIndice].Name = "VerPuntosDatos";
            _oMenuStripGrafica.Items[lnIndice].Image = brinoria.images.Properties.Resources.graph_data_16;
            _oMenuStripGrafica.Items["VerPuntosDatos"].Click += new EventHandler(EventoMenu_VerValores_Click);
            lnIndice++;

            _oMenuStripGrafica.Items.Add(new ToolStripSeparator());
            lnIndice++;
            _oMenuStripGrafica.Items.Add("Columnas");
            _oMenuStripGrafica.Items[lnIndice].Name = "Columnas";
            _oMenuStripGrafica.Items[lnIndice].Image = brinoria.images.Properties.Resources.graph_type_16;
            // Attaching the menu here means Grafico_Clear on the next paint empties this same
            // menu.
            this.ContextMenuStrip = _oMenuStripGrafica;

            // Resaltar los seleccionados
            Menu_Resaltar_Seleccionados("Galeria");
            // Marks the current chart type and palette once both submenus exist.
            Menu_Resaltar_Seleccionados("Paleta");
        }

        // Resaltar los elementos del submenu seleccionados
        private void Menu_Resaltar_Seleccionados(string tcSubmenu)
        {
            // Resets every entry of the given submenu to the normal look, then bolds and colors
            // the entry whose Tag matches the current type or palette. It returns early when the
            // menu has not been built yet, as during construction.
            string lcModo = "";
            if (_oMenuStripGrafica == null || _oMenuStripGrafica.Items.Count==0)
            {
                return;
            }
            foreach (ToolStripMenuItem Item in ((ToolStripMenuItem)this._oMenuStripGrafica.Items[tcSubmenu]).DropDownItems)
            {
                lcModo = Item.Tag.ToString();
                Menu_Resaltar_Seleccionados_Unitario(Item);
                if ((lcModo == _eTipo_Grafica.ToString() && tcSubmenu == "Galeria") ||
                       (lcModo == Palette.ToString() && tcSubmenu == "Paleta"))
                {
                    Menu_Resaltar_Seleccionados_Unitario(Item, true);
                }
            }
        }
        /// <summary>
        /// Rebuilds the item's font in the class family at the same size, bold and highlighted when
        /// tlResaltar is true, and regular otherwise.
        /// </summary>
        private void Menu_Resaltar_Seleccionados_Unitario(ToolStripMenuItem toItem, bool tlResaltar = false)
        {
            if (tlResaltar)
            {
                toItem.Font = new Font(_cFontFamilyName, toItem.Font.Size, FontStyle.Bold);
                toItem.ForeColor = SystemColors.MenuHighlight;
            }
            else
            {
                toItem.Font = new Font(_cFontFamilyName, toItem.Font.Size);
                toItem.ForeColor = SystemColors.MenuText;
            }
        }



        // Acciones Menu Contextual
        // Visibilidad de los valores
        private void EventoMenu_Representacion3D_Click(object sender, EventArgs e)
        {
            // Going through the property toggles the area, records the choice for later rebuilds
            // and redraws any doughnut.
            _3DEnabled = !_3DEnabled;
        }
        // Ver la cantidad de los datos
        private void EventoMenu_VerValores_Click(object sender, EventArgs e)
        {
            // Toggles labels on every series at once, not on a single one.
            this._Visibilidad_Valores();
        }
        // Elige nueva paleta de colores
        private void EventoMenu_NovaPaleta_Click(object sender, EventArgs e)
        {
            // If the entry name does not parse, teModo keeps its default value and that palette is
            // applied.
            ChartColorPalette teModo;
            Enum.TryParse(((ToolStripItem)sender).Name, out teModo);
            _Paleta = teModo;
        }
        // Oculta las columnas indicadas
        private void EventoMenu_ColumnasVisibles_Click(object sender, EventArgs e)
        {
            // The Tag holds the column key; sender.ToString() is only the fallback when the sender
            // is not a menu item with a string Tag.
            string lcColumna = sender.ToString();
            if (sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag is string) 
            {
                lcColumna = (string)((ToolStripMenuItem)sender).Tag;
            }
            Grafico_Visibilidad_Columna(lcColumna);
        }
        /// <summary>
        /// Routed through the property so a click on the type already selected does nothing.
        /// </summary>
        private void EventoMenu_Cambiar_Aspecto_Grafico(listados.Clases.Listados.TipoGrafica teOpcion)
        {
            _Tipo_Grafica = teOpcion;
        }
        private void Cambiar_aspecto_grafico(listados.Clases.Listados.TipoGrafica teOpcion)
        {
            // Creates the area if missing, because this runs from the constructor before any
            // paint.
            if (this.ChartAreas.Count == 0)
            {
                this.ChartAreas.Add(this._cAreaGrafico);
            }
            // _3DEnabled reads this same area, so the current state is kept, except that it
            // becomes off when the application is not running as an executable.
            ChartAreas[_cAreaGrafico].Area3DStyle.Enable3D = this._3DEnabled;

            Grafico_Redefinir_Columna_dentro_ChartArea();
            Menu_Resaltar_Seleccionados("Galeria");
        }
        // Vuelve a pintar las series dentro del gráfico
        private void Grafico_Redefinir_Columna_dentro_ChartArea()
        {
            // Restyles the existing series in place without reloading data, then rebuilds the
            // column menu.
            string lcColumna = "";
            if (this.Series.Count > 0)
            {
                for (int i = 0; i < this.Series.Count; i++)
                {
                    lcColumna = this.Series[i].Name.ToString();
                    Grafico_Definir_Columna_dentro_ChartArea(lcColumna);
                }
                this.Menu_CrearMenuColumnas();
                // Switching away from Pie leaves 3D forced on by drawDoughnut, so the saved user
                // choice is restored for non-doughnut charts.
                if (Series.Count > 0 && Series[0].ChartType != SeriesChartType.Doughnut)
                {
                    ChartAreas["Area"].Area3DStyle.Enable3D = _lPrevious3DEnabled;
                }
            }
        }
        // Visibilidad de una determinada columna
        private void Grafico_Visibilidad_Columna(string tcColumna)
        {
            // The key must exist, because the indexer throws on unknown columns;
            // _Visibilidad_Columna checks this and menu entries are made from the same keys.
            _dColumnasVisibles[tcColumna] = !_dColumnasVisibles[tcColumna];
            if (_dColumnasVisibles[tcColumna])
            {
                ((ToolStripMenuItem)this._oMenuStripGrafica.Items["Columnas"]).DropDownItems[tcColumna].Image = brinoria.images.Properties.Resources.mant_accept_16;
            }
            else
            {
                ((ToolStripMenuItem)this._oMenuStripGrafica.Items["Columnas"]).DropDownItems[tcColumna].Image = brinoria.images.Properties.Resources.mant_delete_16;
            }
           // A full repaint applies the change. For example, hiding "Ventas" sets it to false,
           // Grafico_Clear saves {Ventas: false} into the snapshot, and the reload restores false,
           // so no series is created for it.
           _PintarGrafico();

        }

    }
}
