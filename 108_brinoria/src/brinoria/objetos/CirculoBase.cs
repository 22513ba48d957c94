/*
 * Shows progress toward a target as a doughnut chart whose fill share, color band and centre label
 * come from the ratio of a computed value to the target. The host must call _Loading before
 * _OnShow, because _OnShow reads the dictionary that _Loading stores. _Saving writes the settings
 * back as strings under the same keys. A refresh either runs inline (_GetData_Sync) or goes
 * through the host's background worker. In that case the DoWork handler computes the numbers and
 * the completed handler draws them. Subclasses supply the value by overriding _Obtener_Resultado,
 * for example a SQL sum over a date range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.images;
using brinoria.objetos;
using brinoria.@global;
using System.Drawing;
using static brinoria.functions.ExtensionesFUNCTIONS;
using brinoria.ewbase;
using System.ComponentModel;
using System.Drawing.Design;

namespace brinoria.objetos { 

    /// <summary>
    /// Widget control that owns one clsChart and implements the element interfaces the host uses to
    /// load, show, refresh, save, configure and dispose it.
    /// </summary>
    [TypeConverter(typeof(Widgets.PropertyTypeConverterDesktop))]

    public class CirculoBase : Widgets.UserControlIWidgetTitulo, IElemento, IElementoTitulo, IElementoContorno, IElementoPersonalizable, IElementoBackgroudWorker {

        #region Variables
        /// <summary>
        /// Created by _ShowConfig. While it is non-null, _Saving builds a new dictionary from it
        /// and this control's values instead of returning _Configuracion as loaded.
        /// </summary>
        private CirculoDesktopConfig _WidgetConfig = null;
        //Permite acceder a la configuracion                                                            
        public Dictionary<string, string> _Configuracion;
        /// <summary>
        /// Its _Mascara_Net string is passed to decimal.ToString for the target and current amounts
        /// in the chart's bottom titles.
        /// </summary>
        private ewMascara _oMascara = new ewMascara("9,999,999.99");
        private IContainer components = null;
        #endregion
        #region Enumerados

        /// <summary>
        /// Chooses the centre label. Porcentaje shows the percent of target and Valores shows the
        /// raw amount. It is saved under _TipoDatos as its integer value.
        /// </summary>
        public enum eVisualizacion {
            Porcentaje,
            Valores
        }
        /// <summary>
        /// Chooses both the date interval and which target entry applies. It is parsed by member
        /// name from the _Periodicidad setting.
        /// </summary>
        internal enum eTipoPeriodicidadReucida {
            Anual,
            Mensual
        }
        /// <summary>
        /// Stored by name under _Anteriores and parsed back with Enum.Parse, so the saved text must
        /// match a member name.
        /// </summary>
        public enum eSiNo {
            No,
            Si,
        }
        #endregion
        #region Constructores
        /// <summary>
        /// Builds the chart through InitializeComponent; all settings keep their field defaults
        /// until _Loading runs.
        /// </summary>
        public CirculoBase() {
            InitializeComponent();
        }
        #endregion
        #region Propiedades
        /// <summary>
        /// Decides whether _OnRefresh hands the work to the host's background worker or queries
        /// inline. It defaults to true.
        /// </summary>
        private bool _lDatosAsincronos = true;

        [Category("Widget")]
        [DisplayName("Segundo plano")]
        [DefaultValue(true)]
        [Description("Obtiene o establece si hay que obtener los datos de forma trabajando en segundo plano o en linea. El trabajo en segundo plano evita que el programa se congele esperando los resulatdos.")]
        [Browsable(false)]
        public bool _Datos_Asincronos {
            get {
                return _lDatosAsincronos;
            }
            set {
                _lDatosAsincronos = value;
            }
        }
        /// <summary>
        /// Raw period text from the settings. _ShowConfig passes period and targets to the config
        /// control only when this is not blank.
        /// </summary>
        public string _TipoPeriodicidad = "";
        /// <summary>
        /// JSON list of ObjetivoItem entries. Set_Objetivo turns it into the single target held in
        /// _nObjetivo.
        /// </summary>
        public string _Objetivos = "";

        /// <summary>Obtiene o establece el objetivo, que sirve de referencia para el porcentaje</summary>
        private decimal _nObjetivo = 0.0M;

        public decimal _Objetivo {
            get {
                return _nObjetivo;
            }
            set {
                _nObjetivo = value;
            }
        }

        private eVisualizacion _eTipoDatos;

        public eVisualizacion _TipoDatos {
            get {
                return _eTipoDatos;
            }
            set {
                _eTipoDatos = value;
            }
        }

        /// <summary>
        /// Percentage of target from the last synchronous refresh (for example 40 for 40%), drawn
        /// as the filled share of the circle.
        /// </summary>
        private decimal _nValorRelativo = 0.0M;

        /// <summary>
        /// The four band colors are chosen by _Obtener_ColorScore. Each band includes its lower
        /// bound, so exactly 25% uses _ColorMedium and exactly 75% uses _ColorHigh.
        /// </summary>
        private Color _oColorLow = Color.FromKnownColor(KnownColor.Red);

        [Category("Personalizado")]
        [DisplayName("Color valores < 25%")]
        [DefaultValue(typeof(Color), "Red")]
        [Description("Indica el color para valores de 0% hasta casi 25%")]
        public Color _ColorLow {
            get {
                return _oColorLow;
            }
            set {
                _oColorLow = value;
            }
        }

        private Color _oColorMedium = Color.FromKnownColor(KnownColor.Orange);

        [Category("Personalizado")]
        [DisplayName("Color valores < 50%")]
        [DefaultValue(typeof(Color), "Orange")]
        [Description("Indica el color para valores de 25% hasta casi 50%")]
        public Color _ColorMedium {
            get {
                return _oColorMedium;
            }
            set {
                _oColorMedium = value;
            }
        }

        private Color _oColorMediumHigh = Color.FromKnownColor(KnownColor.Yellow);

        [Category("Personalizado")]
        [DisplayName("Color valores < 75%")]
        [DefaultValue(typeof(Color), "Yellow")]
        [Description("Indica el color para valores de 50% hasta casi 75%")]
        public Color _ColorMediumHigh {
            get {
                return _oColorMediumHigh;
            }
            set {
                _oColorMediumHigh = value;
            }
        }

        private Color _oColorHigh = Color.FromKnownColor(KnownColor.MediumSeaGreen);

        [Category("Personalizado")]
        [DisplayName("Color valores >= 75%")]
        [DefaultValue(typeof(Color), "MediumSeaGreen")]
        [Description("Indica el color para valores de 75% o más")]
        public Color _ColorHigh {
            get {
                return _oColorHigh;
            }
            set {
                _oColorHigh = value;
            }
        }

        /// <summary>
        /// Fill for the part of the circle not yet reached. Both refresh paths pass it to the
        /// chart.
        /// </summary>
        private Color _oColorUnreached = Color.FromKnownColor(KnownColor.WhiteSmoke);

        [Category("Personalizado")]
        [DisplayName("Color valores no alcanzados")]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [Description("Indica el color para el tramo pendiente")]
        public Color _ColorUnreached {
            get {
                return _oColorUnreached;
            }
            set {
                _oColorUnreached = value;
            }
        }

        /// <summary>
        /// This and _cTextCurrent cache the band color and label computed by the last synchronous
        /// refresh.
        /// </summary>
        private Color _oColorCurrent = Color.FromKnownColor(KnownColor.Red);

        private string _cTextCurrent = "";

        /// <summary>
        /// Only matters for annual periodicity. The flag passed to _Obtener_Resultado is true only
        /// when periodicity is Anual and this is Si.
        /// </summary>
        private eSiNo _nAnteriores;

        [Category("Personalizado")]
        [DisplayName("Incluir ejercicio anterior")]
        [DefaultValue(typeof(int), "0")]
        [Description("Para modalidad anual incluirá los valores de documentos traspasados de ejercicios anteriores. Para otras modalidad no se tiene en cuenta.")]
        public eSiNo _Anteriores {
            get {
                return _nAnteriores;
            }
            set {
                _nAnteriores = value;
            }
        }

        /// <summary>
        /// Defaults to Anual, the enum's first member, when the settings carry no _Periodicidad
        /// key.
        /// </summary>
        private eTipoPeriodicidadReucida _ePeriodicidad;

        private eTipoPeriodicidadReucida _Periodicidad {
            get {
                return _ePeriodicidad;
            }
            set {
                _ePeriodicidad = value;
            }
        }

        #endregion
        #region Metodos
        /// <summary>Consulta que obtiene los datos que se quieren pintar en la grafica</summary>
        /// <returns>Devuelve un valor que se usa para calcular su porcentaje</returns>
        public virtual decimal _Obtener_Resultado(DateTime tdFechaini, DateTime tdFechafin, bool tlAnteriores = false) {
            // The base version returns a random amount. nCifras random digits (1 to 7) build an
            // integer, which is then divided by ten nDecimales times (0 to nCifras−1). For
            // example, digits 4, 0, 7 with nDecimales 2 give 407 and then 4.07. The dates and flag
            // are ignored here. CirculoBudgetAlbaranes overrides this with a query.
            Random oAleatorio = new Random();
            int nCifras = oAleatorio.Next(1, 8);
            int nDecimales = oAleatorio.Next(0, nCifras);

            decimal nRetorno = 0.0M;
            for (int i = 0; i < nCifras; i++) {
                int nNumero = oAleatorio.Next(0, 10);

                nRetorno = nRetorno * 10 + nNumero;
            }
            for (int i = 0; i < nDecimales; i++) {
                nRetorno /= 10;
            }
            return nRetorno;
        }

        /// <summary>
        /// Maps a raw value to a band color through its percentage of target. For example, target
        /// 200 and value 130 give 65%, which is below 75, so _oColorMediumHigh is used. A zero
        /// target yields 0% and therefore the low color.
        /// </summary>
        protected virtual Color _Obtener_ColorScore(decimal toValor) {
            decimal nPorcentaje = _Obtener_Porcentaje(toValor);

            Color oColor = _oColorLow;

            if (nPorcentaje < 25) {
                oColor = _oColorLow;
            }
            else if (nPorcentaje < 50) {
                oColor = _oColorMedium;
            }
            else if (nPorcentaje < 75) {
                oColor = _oColorMediumHigh;
            }
            else {
                oColor = _oColorHigh;
            }
            return oColor;
        }

        /// <summary>
        /// Returns value ÷ target × 100, or 0 when the target is 0 so there is no division by zero.
        /// Values above the target exceed 100: 300 against 200 gives 150.
        /// </summary>
        private decimal _Obtener_Porcentaje(decimal tnValorAbsoluto) {
            decimal nPorcentaje = 0.0M;
            if (_nObjetivo != 0) {
                nPorcentaje = tnValorAbsoluto / _nObjetivo * 100;
            }
            return nPorcentaje;
        }

        /// <summary>
        /// Porcentaje mode divides the percentage back by 100 because the P format multiplies by
        /// 100: 65 becomes 0.65 and prints as 65.00% in the current culture's style. Valores mode
        /// prints the raw value with group separators and two decimals.
        /// </summary>
        protected virtual string _Obtener_Label(decimal tnValorAbsoluto) {
            string cLabel = "";
            if (_eTipoDatos == eVisualizacion.Porcentaje) {
                cLabel = String.Format("{0:P2}", _Obtener_Porcentaje(tnValorAbsoluto) / 100.0M);
            }
            else {
                cLabel = string.Format("{0:N2}", tnValorAbsoluto);
            }
            return cLabel;
        }

        /// <summary>
        /// Created in InitializeComponent. Both refresh paths draw through its
        /// _Pintar_Circulo_Consecucion, and the completed handler does nothing once it is null or
        /// disposed.
        /// </summary>
        private clsChart _oChart;
        #endregion
        #region IWidget interface

        /// <summary>
        /// _Deleting, _Filtrar and _Validate accept unconditionally.
        /// </summary>
        public bool _Deleting() {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false) {
            return true;
        }

        /// <summary>
        /// Stores the dictionary as _Configuracion and applies only the keys present, so a missing
        /// key leaves the current value unchanged. Colors go through Name_To_Color, periodicity and
        /// _Anteriores are parsed by enum name, _TipoDatos as an integer and _Datos_Asincronos as a
        /// boolean; a value that does not convert throws. _Objetivos comes last because
        /// Set_Objetivo depends on _Periodicidad already being set.
        /// </summary>
        public bool _Loading(Dictionary<string, string> tdictPersonalizado) {
            _Configuracion = tdictPersonalizado;
            if (_Configuracion.Count > 0) {
                if (_Configuracion.ContainsKey("_ColorLow")) {
                    _ColorLow = FUNCTIONS.Name_To_Color(_Configuracion["_ColorLow"]);
                }
                if (_Configuracion.ContainsKey("_ColorMedium")) {
                    _ColorMedium = FUNCTIONS.Name_To_Color(_Configuracion["_ColorMedium"]);
                }
                if (_Configuracion.ContainsKey("_ColorMediumHigh")) {
                    _ColorMediumHigh = FUNCTIONS.Name_To_Color(_Configuracion["_ColorMediumHigh"]);
                }
                if (_Configuracion.ContainsKey("_ColorUnreached")) {
                    _ColorUnreached = FUNCTIONS.Name_To_Color(_Configuracion["_ColorUnreached"]);
                }
                if (_Configuracion.ContainsKey("_ColorHigh")) {
                    _ColorHigh = FUNCTIONS.Name_To_Color(_Configuracion["_ColorHigh"]);
                }
                if (_Configuracion.ContainsKey("_Periodicidad")) {
                    // The same text is kept raw for _ShowConfig and parsed into the enum used by
                    // refresh and Set_Objetivo.
                    _TipoPeriodicidad = Convert.ToString(_Configuracion["_Periodicidad"]);
                    _Periodicidad = (eTipoPeriodicidadReucida)Enum.Parse(typeof(eTipoPeriodicidadReucida), Convert.ToString(_Configuracion["_Periodicidad"]));
                }
                if (_Configuracion.ContainsKey("_Anteriores")) {
                    _Anteriores = (eSiNo)Enum.Parse(typeof(eSiNo), Convert.ToString(_Configuracion["_Anteriores"]));
                }
                if (_Configuracion.ContainsKey("_TipoDatos")) {
                    _TipoDatos = (eVisualizacion)Convert.ToInt32(_Configuracion["_TipoDatos"]);
                }
                if (_Configuracion.ContainsKey("_Datos_Asincronos")) {
                    _Datos_Asincronos = Convert.ToBoolean(_Configuracion["_Datos_Asincronos"]);
                }
                if (_Configuracion.ContainsKey("_Objetivos")) {
                        _Objetivos = Convert.ToString(_Configuracion["_Objetivos"]);
                        Set_Objetivo();
                }
            }
            return true;
        }

        /// <summary>
        /// A blank _Objetivos sets the target to 0, which makes every percentage 0. Otherwise the
        /// JSON is deserialized and the first entry with a matching _Clave is taken: "1" for Anual,
        /// or the current month number for Mensual (for example "3" in March). The month comes from
        /// today's date at load time. First throws when no entry matches.
        /// </summary>
        private void Set_Objetivo() {

            if (String.IsNullOrWhiteSpace(_Objetivos)) {
                _nObjetivo = 0.0M;
                return;
            }

            List<ObjetivoItem> lista = new List<ObjetivoItem>();

            lista = new JavaScriptSerializer().Deserialize<List<ObjetivoItem>>(_Objetivos);

            switch (_Periodicidad) {
                case CirculoBase.eTipoPeriodicidadReucida.Anual:
                    var filtrado = lista.Where(item => item._Clave == "1");
                    _nObjetivo = filtrado.First()._Valor;
                    break;
                case CirculoBase.eTipoPeriodicidadReucida.Mensual:
                    var filtrado2 = lista.Where(item => item._Clave == DateTime.Today.Month.ToString());
                    _nObjetivo = filtrado2.First()._Valor;
                    break;
            }
        }

        /// <summary>
        /// Chooses the path from _lDatosAsincronos and reports true even when the async request is
        /// skipped because the worker is busy.
        /// </summary>
        public bool _OnRefresh() {
            if (_lDatosAsincronos) {
                _GetData_Async();
            }
            else {
                _GetData_Sync();
            }
            return true;
        }

        /// <summary>
        /// Fills the parent, then refreshes only when some settings were loaded. With an empty
        /// dictionary the &amp;&amp; short-circuits, nothing is drawn and false is returned.
        /// </summary>
        public bool _OnShow() {
            Dock = DockStyle.Fill;

            return _Configuracion.Count > 0 && _OnRefresh();
        }

        /// <summary>
        /// Rebuilds settings only after _ShowConfig has created the config control. Period and
        /// targets come from its _Serialize and are left out when that returns false. The remaining
        /// keys come from this control's current values, in the formats _Loading reads. Without a
        /// config control, the dictionary received by _Loading is returned unchanged.
        /// </summary>
        public Dictionary<string, string> _Saving() {
            Dictionary<string, string> dictPersonalizado = new Dictionary<string, string>();
            if (_WidgetConfig != null) {
                string cPeriodicidad = string.Empty;
                string cObjetivos = string.Empty;

                if (_WidgetConfig._Serialize(ref cPeriodicidad, ref cObjetivos)) {

                    dictPersonalizado["_Periodicidad"] = cPeriodicidad;
                    dictPersonalizado["_Objetivos"] = cObjetivos;
                }
                dictPersonalizado["_Datos_Asincronos"] = _lDatosAsincronos.ToString();
                dictPersonalizado["_ColorLow"] = FUNCTIONS.Color_To_Name(_ColorLow);
                dictPersonalizado["_ColorMedium"] = FUNCTIONS.Color_To_Name(_ColorMedium);
                dictPersonalizado["_ColorMediumHigh"] = FUNCTIONS.Color_To_Name(_ColorMediumHigh);
                dictPersonalizado["_ColorUnreached"] = FUNCTIONS.Color_To_Name(_ColorUnreached);
                dictPersonalizado["_ColorHigh"] = FUNCTIONS.Color_To_Name(_ColorHigh);
                dictPersonalizado["_Anteriores"] = _Anteriores.ToString();
                // Written as an integer to match Convert.ToInt32 in _Loading, whereas _Anteriores
                // is written by name to match Enum.Parse.
                dictPersonalizado["_TipoDatos"] = ((int)_TipoDatos).ToString();
                return dictPersonalizado;
            }

            return _Configuracion;
        }

        /// <summary>
        /// Host element that owns the background worker. When it is null, both the async request
        /// and the working image are skipped.
        /// </summary>
        private IUserElementoDesktop_GetData_Async _oUserElementoDesktop;

        /// <summary>Puntero al control general</summary>
        public IUserElementoDesktop_GetData_Async _UserElementoDesktop {
            get {
                return _oUserElementoDesktop;
            }
            set {
                _oUserElementoDesktop = value;
            }
        }

        /// <summary>
        /// Defaults to 10; nothing in this class reads it.
        /// </summary>
        private int _nTiempoMaximo = 10;

        public int _TiempoMaximo {
            get {
                return _nTiempoMaximo;
            }
            set {
                _nTiempoMaximo = value;
            }
        }

        #endregion
        #region Interfaz avanzada
        /// <summary>
        /// Picks a reference date inside the working period defined by the global variables wc_any,
        /// wd_periodoini and wd_periodofin. Today is kept when its year equals wc_any and it lies
        /// within the period. Otherwise the same day and month move to wc_any. If that falls after
        /// the period end, they move to the start's year; if before the start, to the end's year.
        /// Example: today 10 May 2024 with wc_any 2022 and period 1 Jan–31 Dec 2022 gives 10 May
        /// 2022.
        /// </summary>
        private void _GetData_Sync() {
            DateTime fecha = DateTime.Today;

            int anyo = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
            DateTime periodoini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime periodofin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            if (DateTime.Today.Year != anyo || fecha < periodoini || fecha > periodofin) {
                // On 29 February, a target year that is not a leap year takes the last day of
                // February instead.
                fecha = new DateTime(anyo, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(anyo, DateTime.Today.Month)));
                if (fecha > periodofin) {
                    fecha = new DateTime(periodoini.Year, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(periodoini.Year, DateTime.Today.Month)));
                }
                else if (fecha < periodoini) {
                    fecha = new DateTime(periodofin.Year, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(periodofin.Year, DateTime.Today.Month)));
                }
            }

            DateTime tdFecha1;
            DateTime tdFecha2;
            // The extension turns the reference date into the surrounding month or year; its two
            // bounds become the query range.
            if (_ePeriodicidad == eTipoPeriodicidadReucida.Mensual) {
                fecha.__Calcular_Intervalo_Fechas(eTipoPeriodicidad.mes, out tdFecha1, out tdFecha2);
            }
            else {
                fecha.__Calcular_Intervalo_Fechas(eTipoPeriodicidad.año, out tdFecha1, out tdFecha2);
            }

            // The flag asks for earlier documents only for Anual with _Anteriores set to Si. The
            // result is converted to percentage, color and label, and these are cached before
            // drawing.
            decimal nValor = _Obtener_Resultado(tdFecha1, tdFecha2,(_ePeriodicidad == eTipoPeriodicidadReucida.Anual) && (_Anteriores == eSiNo.Si));
            _nValorRelativo = _Obtener_Porcentaje(nValor);
            _oColorCurrent = _Obtener_ColorScore(nValor);
            _cTextCurrent = _Obtener_Label(nValor);

            //Pintar el objeto clsChart
            _oChart._Pintar_Circulo_Consecucion(_nValorRelativo, _oColorCurrent, _oColorUnreached, _cTextCurrent,
                                                _Periodicidad.ToString(),
                                                "Objetivo: " + _nObjetivo.ToString(_oMascara._Mascara_Net),
                                                "Actual: " + nValor.ToString(_oMascara._Mascara_Net));
        }
        /// <summary>
        /// Shows the working image before the worker starts and always lets it proceed.
        /// </summary>
        public bool _Before_RunWorkerAsync() {
            _SetWorkingImage();
            return true;
        }

        /// <summary>
        /// Starts the host's worker only when a host exists and its worker is idle, so a refresh
        /// during a running job is dropped, not queued.
        /// </summary>
        private void _GetData_Async() {
            if (_oUserElementoDesktop != null && !_oUserElementoDesktop._BackgroudWorkerIsRunning) {
                _oUserElementoDesktop._GetData_Async();
            }
        }

        /// <summary>
        /// DoWork handler. It expects e.Result to already hold a WidgetResultadoBackgroundWorker,
        /// repeats the reference-date selection of _GetData_Sync, and stores percentage, raw value,
        /// color and label under fixed keys in _Resultado. It touches no control. Any exception
        /// sets the result to null and is logged.
        /// </summary>
        public void _WidgetExecuteRunWorker(object sender, System.ComponentModel.DoWorkEventArgs e) {
            try {
                WidgetResultadoBackgroundWorker wrbw = (WidgetResultadoBackgroundWorker)e.Result;
                DateTime fecha = DateTime.Today;

                int anyo = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
                DateTime periodoini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                DateTime periodofin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                // Same reference-date rule as the synchronous path, including the day clamp for 29
                // February.
                if (DateTime.Today.Year != anyo || fecha < periodoini || fecha > periodofin) {
                    fecha = new DateTime(anyo, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(anyo, DateTime.Today.Month)));
                    if (fecha > periodofin) {
                        fecha = new DateTime(periodoini.Year, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(periodoini.Year, DateTime.Today.Month)));
                    }
                    else if (fecha < periodoini) {
                        fecha = new DateTime(periodofin.Year, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(periodofin.Year, DateTime.Today.Month)));
                    }
                }

                DateTime tdFecha1;
                DateTime tdFecha2;
                if (_ePeriodicidad == eTipoPeriodicidadReucida.Mensual) {
                    fecha.__Calcular_Intervalo_Fechas(eTipoPeriodicidad.mes, out tdFecha1, out tdFecha2);
                }
                else {
                    fecha.__Calcular_Intervalo_Fechas(eTipoPeriodicidad.año, out tdFecha1, out tdFecha2);
                }

                decimal nValor = _Obtener_Resultado(tdFecha1, tdFecha2, (_ePeriodicidad == eTipoPeriodicidadReucida.Anual) && (_Anteriores == eSiNo.Si));
                // These four keys must match the ones _WidgetRunWorkerCompleted reads back.
                wrbw._Resultado["_Valor_Relativo"] = _Obtener_Porcentaje(nValor);
                wrbw._Resultado["_Valor_Bruto"] = nValor;
                wrbw._Resultado["_Color_Actual"] = _Obtener_ColorScore(nValor);
                wrbw._Resultado["_Etiqueta"] = _Obtener_Label(nValor);

                e.Result = wrbw;
            }
            catch (Exception te) {
                e.Result = null;
                DB.Escribir_En_Log_Error(DB.Modo_Registro.DbLog, te);
            }
        }

        /// <summary>
        /// Draws the worker's values only when the run was not cancelled, had no error and returned
        /// a result. Cancelled and Error are tested before Result, because
        /// RunWorkerCompletedEventArgs.Result throws in those cases. A null result from the DoWork
        /// catch draws nothing. A worker error falls back to the inline query. The chart is made
        /// visible at the end unless it is missing or disposed.
        /// </summary>
        public void _WidgetRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            if ((_oChart == null) || (_oChart.IsDisposed)) {
                return;
            }
            //Tratar el resultado normal  
            if ((!e.Cancelled) && (e.Error == null) && e.Result != null) {
                try {
                    WidgetResultadoBackgroundWorker oResultado = (WidgetResultadoBackgroundWorker)e.Result;
                    // The Objetivo title uses the current _nObjetivo, not a value captured by the
                    // worker.
                    _oChart._Pintar_Circulo_Consecucion(Convert.ToDecimal(oResultado._Resultado["_Valor_Relativo"]),
                                                        (Color)oResultado._Resultado["_Color_Actual"],
                                                        _oColorUnreached,
                                                        Convert.ToString(oResultado._Resultado["_Etiqueta"]),
                                                        _Periodicidad.ToString(),
                                                        "Objetivo: " + _nObjetivo.ToString(_oMascara._Mascara_Net),
                                                        "Actual: " + Convert.ToDecimal(oResultado._Resultado["_Valor_Bruto"]).ToString(_oMascara._Mascara_Net));
                }
                catch (Exception oEx) {
                    DB.Registrar_Error(oEx);
                }
            }
            else if (e.Error != null) {
                // Writes a trace, then recomputes and draws with the same query run inline.
                EwTools._WriteTrace(EwTools.eMethodStatus.Execption, "Excepcion Asincrona");
                _GetData_Sync();
            }
            _oChart.Visible = true;
        }

        /// <summary>
        /// Asks the host to show the offline_process image resource; with no host it does nothing.
        /// </summary>
        private void _SetWorkingImage() {
            if (_oUserElementoDesktop != null) {
                _oUserElementoDesktop._SetWorkingImage(brinoria.images.Properties.Resources.offline_process);
            }
        }

        [Category("General")]
        [DisplayName("Imagen sin configuración")]
        [Description("Obtiene o establece la imagen a mostra cuando el control carece de configuración")]
        [Browsable(false)]
        public Image _ImagenPersonalizable { get; set; }

        /// <summary>Muestra la ventana de configuracion<br /></summary>
        public Control _ShowConfig() {
            //Eliminar el actual
            if (_WidgetConfig != null) {
                // Any previous config control is disposed and a new CirculoDesktopConfig is built,
                // so each call starts from the loaded settings text rather than earlier unsaved
                // edits.
                _WidgetConfig.Dispose();
                _WidgetConfig = null;
            }

            if (_WidgetConfig == null) {
                _WidgetConfig = new CirculoDesktopConfig(1);
            }

            //Personalizar
            if (!String.IsNullOrWhiteSpace(_TipoPeriodicidad)) {
                // Period and targets are handed over only when a period was loaded; otherwise
                // neither is set on the config control.
                _WidgetConfig._TipoPeriodicidad = _TipoPeriodicidad;
                _WidgetConfig._Objetivos = _Objetivos;
            }

            return _WidgetConfig;
        }

        /// <summary>
        /// Validation never fails and always returns an empty error text.
        /// </summary>
        public bool _Validate(ref string tcError) {
            tcError = "";
            return true;
        }
        #endregion

        /// <summary>
        /// Shape of each JSON entry in _Objetivos. _Clave is "1" for the annual target or a month
        /// number from 1 to 12, and _Valor is the target amount. The property names must match the
        /// JSON keys for JavaScriptSerializer to fill them.
        /// </summary>
        public class ObjetivoItem {
            public string _Clave { get; set; }
            public decimal _Valor { get; set; }
        }

        #region Dispose

        /// <summary>
        /// Makes Dispose run its body once; later calls return at once, including the base call.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Se dispara al liberar/eliminar la clase
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Managed cleanup happens only when disposing is true. It drops the mask, clears and
            // releases the settings dictionary, and disposes the config control, custom image and
            // chart before the base dispose.
            if (disposed) { return; }
            if (disposing) {
                #region Limpiar Objetos
                _oMascara = null;

                _Configuracion?.Clear();
                _Configuracion = null;

                _WidgetConfig?.Dispose();
                _WidgetConfig = null;

                _ImagenPersonalizable?.Dispose();
                _ImagenPersonalizable = null;

                _oChart?.Dispose();
                _oChart = null;

                _ControladorDesktop = null;

                if (components != null) {
                    components.Dispose();
                }
                #endregion
            }
            base.Dispose(disposing);
            disposed = true;
        }
        #endregion

        #region Código generado por el diseñador
        /// <summary>
        /// Builds one Doughnut series (DoughnutRadius 20) in the area named Area with the legend
        /// disabled. It adds four titles named Porcentaje, Periodicidad, Actual and Objetivo; the
        /// Actual and Objetivo titles are docked below the area. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout bracket the setup of this 200×200 control.
        /// </summary>
        private void InitializeComponent() {
            ChartArea chartArea = new ChartArea();
            Legend legend = new Legend();
            Series series = new Series();
            Title titlePorcentaje = new Title();
            Title titlePeriodicidad = new Title();
            Title titleActual = new Title();
            Title titleObjetivo = new Title();
            _oChart = new clsChart();
            ((ISupportInitialize)_oChart).BeginInit();
            SuspendLayout();
            // 
            // _oChart
            // 
            _oChart._3DEnabled = false;
            _oChart._Columnas_Visibles = new Dictionary<string, bool>();
            _oChart._Eje_X = "";
            _oChart._Grafica = null;
            _oChart._Leyenda = false;
            _oChart._Paleta = ChartColorPalette.None;
            _oChart._Tipo_Grafica = brinoria.listados.Clases.Listados.TipoGrafica.Cylinder;
            chartArea.Name = "Area";
            _oChart.Dock = DockStyle.Fill;
            legend.Enabled = false;
            legend.Name = "Leyenda";
            _oChart.Location = new Point(0, 0);
            _oChart.Name = "_oChart";
            _oChart.Palette = ChartColorPalette.None;
            series.ChartArea = "Area";
            series.ChartType = SeriesChartType.Doughnut;
            series.CustomProperties = "DoughnutRadius=20";
            series.Legend = "Leyenda";
            series.Name = "DesignSerie";
            _oChart.Series.Add(series);
            _oChart.Size = new Size(200, 200);
            _oChart.TabIndex = 0;
            _oChart.Text = "clsChart1";
            titlePorcentaje.DockedToChartArea = "Area";
            titlePorcentaje.DockingOffset = 25;
            titlePorcentaje.Font = new Font("Arial Narrow", 14F, FontStyle.Bold, GraphicsUnit.Point, 0);
            titlePorcentaje.Name = "Porcentaje";
            titlePorcentaje.Text = "99.00%";
            titlePeriodicidad.DockedToChartArea = "Area";
            titlePeriodicidad.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            titlePeriodicidad.IsDockedInsideChartArea = false;
            titlePeriodicidad.Name = "Periodicidad";
            titlePeriodicidad.Text = "Periodicidad";
            titleActual.DockedToChartArea = "Area";
            titleActual.Docking = Docking.Bottom;
            titleActual.IsDockedInsideChartArea = false;
            titleActual.Name = "Actual";
            titleActual.Text = "Actual: YYY";
            titleObjetivo.DockedToChartArea = "Area";
            titleObjetivo.Docking = Docking.Bottom;
            titleObjetivo.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            titleObjetivo.IsDockedInsideChartArea = false;
            titleObjetivo.Name = "Objetivo";
            titleObjetivo.Text = "Objetivo: XXX";
            _oChart.Titles.Add(titlePorcentaje);
            _oChart.Titles.Add(titlePeriodicidad);
            _oChart.Titles.Add(titleActual);
            _oChart.Titles.Add(titleObjetivo);
            // 
            // CirculoBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_oChart);
            Name = "CirculoBase";
            Size = new Size(200, 200);
            ((ISupportInitialize)_oChart).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }

    #region Indicadores Budget
    /// <summary>
    /// Indicator titled "Albaranes de venta" whose value is a sum of D.IMPORTE over C_ALBVEN
    /// headers, computed for the range the base class chooses.
    /// </summary>
    public class CirculoBudgetAlbaranes : CirculoBase {
        private IContainer components = null;

        /// <summary>
        /// The base constructor has already built the chart. This class's private
        /// InitializeComponent does not replace it; it runs afterwards, and then the title is set.
        /// </summary>
        public CirculoBudgetAlbaranes() {
            InitializeComponent();
            _Titulo = "Albaranes de venta";
        }

        /// <summary>Consulta que obtiene los datos que se quieren pintar en la grafica</summary>
        /// <returns>Devuelve un valor que se usa para calcular su porcentaje</returns>
        public override decimal _Obtener_Resultado(DateTime tdFechaini, DateTime tdFechafin, bool tlAnteriores = false) {
            // Sums D.IMPORTE for C_ALBVEN rows joined to D_ALBVEN on EMPRESA, NUMERO and LETRA. It
            // is filtered by _Consolida on C.EMPRESA, by dates within the inclusive range, and by
            // an empty FACTURA. COALESCE yields 0 when no lines match.
            DataTable oBudget = new DataTable();
            DataTable oBudgetAnterior = new DataTable();

            DB.SQLExec(@" SELECT COALESCE(sum(D.IMPORTE), 0) as 'TOTAL' " +
                        " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA " +
                        " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA") +
                        " AND C.FECHA >= " + DB.SQLString(tdFechaini) +
                        " AND C.FECHA <= " + DB.SQLString(tdFechafin) + 
                        " AND C.FACTURA = '' " + (tlAnteriores? " AND C.TRASPASADO = 0 " : ""), ref oBudget);

            decimal nValorTotal = 0.0M;
            // An empty result table also falls back to 0.
            nValorTotal = (oBudget.Rows.Count > 0) ? Convert.ToDecimal(oBudget.Rows[0]["TOTAL"]) : 0.0M;

            // With tlAnteriores set, both queries require TRASPASADO = 0, and the second adds
            // documents dated before the range start. For example, 1,500 in range plus 300 earlier
            // returns 1,800.
            if(tlAnteriores) {
                DB.SQLExec(@" SELECT COALESCE(sum(D.IMPORTE), 0) as 'TOTAL' " +
                            " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA " +
                            " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA") +
                            " AND C.FECHA < " + DB.SQLString(tdFechaini) +
                            " AND C.FACTURA = '' AND C.TRASPASADO = 0 ", ref oBudgetAnterior);
                decimal nValorTotalAnterior = (oBudgetAnterior.Rows.Count > 0) ? Convert.ToDecimal(oBudgetAnterior.Rows[0]["TOTAL"]) : 0.0M;

                nValorTotal = nValorTotal +nValorTotalAnterior;
            }
            // Both tables are released before returning, including oBudgetAnterior when no second
            // query ran.
            FUNCTIONS._DisposeDatatable(ref oBudgetAnterior);
            FUNCTIONS._DisposeDatatable(ref oBudget);

            return nValorTotal;
        }

        /// <summary>
        /// Disposes this subclass's own container, then hands over to CirculoBase, whose flag
        /// guards its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the container and sets font scaling; the chart comes from the base class.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
    #endregion
}
