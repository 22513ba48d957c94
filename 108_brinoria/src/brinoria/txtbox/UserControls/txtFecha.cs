/*
 * A date entry control built on ewtxtcodlabel. Its code is a date string, shown through a date
 * picker when the standard visual type is used, and its browser lists every day in a period. At
 * construction the period comes from the global variables wd_periodoini and wd_periodofin, and
 * Preparar_Datatable fills a five-column table (date, day, month, quarter, year). That table
 * serves both as the lookup table and as the browser's table. Code and picker stay in step both
 * ways: setting _Codigo moves the picker, a picker change writes _Codigo back, and
 * _lActualizandoCodigo breaks the loop. When a changed code falls outside the period,
 * OnCodigoCambiado widens the period and rebuilds the table, which raises
 * _Evento_Periodo_Cambiado.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using brinoria.botones;
using brinoria.objetos;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    public class txtFecha : ewtxtcodlabel
    {
        private bool llPeriodoChanged = false;
        /// <summary>
        /// Read once per instance from the global wl_sage50 variable; when true, _DatePickerLook
        /// gives the picker no top or bottom margin.
        /// </summary>
        bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        /// <summary>
        /// Start and end of the day list: set from globals in the constructor, replaced by
        /// _Rellenar_Fechas(DateTime, DateTime) and _Agregar_Periodo, and widened by
        /// OnCodigoCambiado.
        /// </summary>
        protected DateTime _PeridoIni = System.DateTime.Now;
        protected DateTime _PeridoFin = System.DateTime.Now;
        
        private System.Data.DataTable _dtFechasPeriodo;
        /// <summary>
        /// Placeholder until _DatePickerLook replaces it with the base control's text box and moves
        /// that box into the flow panel.
        /// </summary>
        private ewtextbox _oTxtbox = new ewtextbox();
        private string _OldValue = string.Empty;
        /// <summary>
        /// Gates every picker step: the flow panel colour, the picker layout, the code-to-picker
        /// sync and the picker reset after browsing.
        /// </summary>
        private bool _lUsarDatePicker = true;

        public delegate void Delegar_Cambio_Periodo();
        /// <summary>
        /// Raised only after the private _Rellenar_Fechas refills the table, so neither
        /// _Agregar_Periodo nor the year-list overload raises it.
        /// </summary>
        public event Delegar_Cambio_Periodo _Evento_Periodo_Cambiado;
        /// <summary>
        /// Stops the VisibleChanged handler from re-entering when it sets the text box's own
        /// Visible property.
        /// </summary>
        private bool _lCambiandoVisibilidad;
        /// <summary>
        /// Marks a code-driven picker update, so the picker's ValueChanged does not write the code
        /// back.
        /// </summary>
        private bool _lActualizandoCodigo;

        public txtFecha()
        {
            InitializeComponent();

            // At design time no globals are read and no table or handlers are set up.
            if (!this.DesignMode)
            {
                _PeridoIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);
                _PeridoFin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);
                
                // Builds and fills the period table from the two global dates, then applies the
                // lookup and browser settings.
                Preparar_Datatable();

                this._Codigo_Cambiado += new Delegar_Codigo_Cambiado(txtFecha__Codigo_Cambiado);
                this._Codigo_Cambiado_Before += new Delegar_Codigo_Cambiado_Before(txtFecha__Codigo_Cambiado_Before);
                this._Codigo_Actualizado += new Delegar_Codigo_Actualizado(TxtFecha__Codigo_Actualizado);
            }
        }

        /// <summary>
        /// Hides the base property, so only calls through a txtFecha-typed reference move the
        /// picker; a blank value leaves the picker where it was.
        /// </summary>
        public new string _Codigo
        {
            get { return base._Codigo; }
            set
            {
                base._Codigo = value;
                if (!String.IsNullOrWhiteSpace(base._Codigo))
                {
                    _UpdateControlDate(base._Codigo);
                }
            }
        }

        /// <summary>
        /// Returns the right edge of the rightmost shown part, checked in this order: maintenance
        /// button, browser button, picker, then text box.
        /// </summary>
        public override int _MinDrawSize
        {
            get
            {
                int calculoSize = 0;
                if (_Mostrar_Mante) calculoSize = (_btMante.Location.X + _btMante.Width);
                else if (_Mostrar_Browser) calculoSize = (_btBrowser.Location.X + _btBrowser.Width);
                else if (_oDate.Visible) calculoSize = (_oDate.Location.X + _oDate.Width);
                else calculoSize = (_oTxtbox.Location.X + _oTxtbox.Width);
                return calculoSize;
            }
        }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // The flow panel follows the colour only in picker mode, since only then does it
                // hold the visible parts.
                if (this._lUsarDatePicker) this._oFlow.BackColor = value;
            }
        }

        protected override void OnCreateControl()
        {
            // Picker layout is applied when the control is created, before the base creation logic
            // runs.
            if (!this.DesignMode && _lUsarDatePicker)
            {
                _DatePickerLook();
            }
            base.OnCreateControl();
        }

        /// <summary>
        /// Undoes the handler hooks made in the constructor and in _DatePickerLook, then empties
        /// the period, lookup and browser tables; these may be the same DataTable, so each
        /// reference is null-checked before its Clear and set to null after it.
        /// </summary>
        private void limpirarMemoriaControl()
        {
            _Codigo_Cambiado -= new Delegar_Codigo_Cambiado(txtFecha__Codigo_Cambiado);
            _Codigo_Cambiado_Before -= new Delegar_Codigo_Cambiado_Before(txtFecha__Codigo_Cambiado_Before);
            this._oDate.ValueChanged -= new EventHandler(_oDate_ValueChanged);
            this._oTxtbox.VisibleChanged -= new EventHandler(_oTxtbox_VisibleChanged);
            this._btBrowser._Click_After -= new btBrowser._Click_After_Handler(_btBrowser__Click_After);

            if (_dtFechasPeriodo != null)
            {
                _dtFechasPeriodo.Clear();
                _dtFechasPeriodo = null;
            }
            if (_DataTable != null)
            {
                _DataTable.Clear();
                _DataTable = null;
            }
            if (_Browser_Datatable_Personalizado != null)
            {
                _Browser_Datatable_Personalizado.Clear();
                _Browser_Datatable_Personalizado = null;
            }           

            _dtFechasPeriodo = null;
            _DataTable = null;
            _Browser_Datatable_Personalizado = null;
        }

        /// <summary>
        /// Only the standard visual type gets the picker layout: the flow panel holds picker,
        /// hidden text box, browser button and maintenance button from left to right, and the label
        /// is hidden. Other types hide the panel.
        /// </summary>
        protected void _DatePickerLook()
        {
            if (this._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Estandar)
            {
                this._oFlow.Visible = true;
                this._oFlow.Dock = DockStyle.Fill;
                this._oFlow.FlowDirection = FlowDirection.LeftToRight;
                this._oFlow.Margin = new Padding(0);
                this._oDate.Margin = _lSage50 ? new Padding(0) : new Padding(0, 1, 0, 2);
                this._btBrowser.Margin = new Padding(2,0,2,0);
                this._oTxtbox = this._GetTextBox();
                
                this._oFlow.Controls.Add(this._oTxtbox);
                // The text box starts hidden; its VisibleChanged handler then keeps it the
                // opposite of the picker's visibility.
                this._oTxtbox.Visible = false;
                this._oFlow.Controls.Add(this._btBrowser);
                this._oFlow.Controls.Add(this._btMante);

                this._Esconder_Label = true;

                this._oDate.ValueChanged += new EventHandler(_oDate_ValueChanged);
                this._oTxtbox.VisibleChanged += new EventHandler(_oTxtbox_VisibleChanged);
                this._btBrowser._Click_After += new btBrowser._Click_After_Handler(_btBrowser__Click_After);
            }
            else
            {
                this._oFlow.Visible = false;
            }
        }

        /// <summary>
        /// After the browser closes, the picker switches to up-down style and straight back, so it
        /// ends in drop-down style whatever tlAceptar is.
        /// </summary>
        private void _btBrowser__Click_After(bool tlAceptar)
        {
            if (this._lUsarDatePicker)
            {
                this._oDate.ShowUpDown = true;
                this._oDate.ShowUpDown = false;
            }
        }

        private void _oTxtbox_VisibleChanged(object sender, EventArgs e)
        {
            if (sender != null && !_lCambiandoVisibilidad)
            {
                _lCambiandoVisibilidad = true;
                this._oTxtbox.Visible = !this._oDate.Visible;
                _lCambiandoVisibilidad = false;
            }
        }

        /// <summary>
        /// Writes the picked date back as the code in the custom format; skipped while
        /// _UpdateControlDate is pushing the code into the picker, which stops a loop through the
        /// _Codigo setter.
        /// </summary>
        private void _oDate_ValueChanged(object sender, EventArgs e)
        {
            if (sender != null && !_lActualizandoCodigo)
            {
                ewdate ld = (ewdate)sender;
                this._Codigo = ld.Value.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        private void txtFecha__Codigo_Cambiado_Before(ref bool tlOk)
        {
            // Keeps the code as it was before the change.
            this._OldValue = this._Codigo;
        }       

        private void txtFecha__Codigo_Cambiado()
        {
            OnCodigoCambiado();
        }

        private void TxtFecha__Codigo_Actualizado()
        {
            // Re-syncs the picker whenever the base reports the code updated.
            _UpdateControlDate(_Codigo);
        }

        /// <summary>
        /// Validates only when asked or when _Validar_Codigo is on; otherwise any text passes.
        /// dd/MM/yyyy passes as it is. A two-digit year such as "05/03/24" also passes, and
        /// tcCodigo is rewritten in the custom date format. Anything else fails, except in
        /// read-only mode with messages on: then the error text is set (standard type only) and
        /// true is returned. Editable controls show a message box and return false; with messages
        /// off, bad text returns false silently.
        /// </summary>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            this._ErrorProviderText = "";
            if ((tlValidar || (!tlValidar && this._Validar_Codigo)))
            {
                DateTime result;
                string dateFormat = "dd/MM/yyyy";
                if (DateTime.TryParseExact(tcCodigo, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                {
                    return true;
                }
                if (DateTime.TryParseExact(tcCodigo, (dateFormat = "dd/MM/yy"), CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                {
                    tcCodigo = result.ToString(EW_GLOBAL._CustomFormatDate);
                    return true;
                }

                bool llOk = false;

                if (!llOk && _Mostrar_Mensaje)
                {
                    string lcMen = "La fecha introducida \"" + tcCodigo + "\" no es válida. Introduzca una fecha válida con el siguiente formato: dd/mm/yyyy";
                    if (this._ReadOnly)
                    {
                        if (this._Tipo_Visual == _Tipos_Visuales.Estandar) this._ErrorProviderText = lcMen;
                        llOk = true;
                    }
                    else brinoria.functions.FUNCTIONS._MessageBox(lcMen, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                }
                return llOk;
            }
            return true;
        }

        /// <summary>
        /// Reapplies the same lookup and browser settings as Preparar_Datatable, pointing both at
        /// the current period table without refilling it.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            this._Clave = "Fecha";
            this._DataTable = _dtFechasPeriodo;
            
            this._Mostrar_Mante = false;
            this._Tactil = false;
            this._Codigo = "";
            // _Len is the length of today in the custom format, so a ten-character format gives a
            // ten-character field.
            this._Len = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate).Length;
            this._Expandir = false;

            this._Browser_Datatable_Personalizado = this._dtFechasPeriodo;
            this._Browser_Clave = "Fecha";
            this._Browser_Campo_Predet = "Fecha";
            this._Browser_Titulo = "Fechas período";
            this._Browser_Titulos_Campos = "Fecha,Día de la semana,Mes,Trimestre,Año";
        }

        protected override int _Ancho_TextBox()
        {
            // Except in grid and combo styles, the width is that of _Len zeros in the control's
            // font, e.g. "0000000000" when _Len is 10.
            if (this._Tipo_Visual != _Tipos_Visuales.Grid && this._Tipo_Visual != _Tipos_Visuales.Combo)
            {
                string lcCad = "0".PadRight(this._Len, '0');
                return Convert.ToInt32(TextRenderer.MeasureText(lcCad, this._Font).Width);
            }
            return base._Ancho_TextBox();
        }

        /// <summary>
        /// Parses the current _Codigo as dd/MM/yyyy and moves the picker only when the date is at
        /// or after its MinDate and before its MaxDate. A failed parse leaves DateTime.MinValue,
        /// which faces the same check. Does nothing during a code-driven update or without the
        /// picker.
        /// </summary>
        private void _UpdateControlDate(string tcValor)
        {
          
            if (_lActualizandoCodigo || !_lUsarDatePicker) { return; }
            DateTime ldFecha;
            string dateformat = "dd/MM/yyyy";
            DateTime.TryParseExact(_Codigo, dateformat, CultureInfo.InvariantCulture, DateTimeStyles.None, out ldFecha);
           
            if (ldFecha.CompareTo(this._oDate.MinDate) >= 0 && ldFecha.CompareTo(this._oDate.MaxDate) < 0)
            {
                // The flag stays set across the assignment, so _oDate_ValueChanged ignores the
                // change this raises.
                this._lActualizandoCodigo = true;
                this._oDate.Value = ldFecha;
                this._lActualizandoCodigo = false;
            }
        }

        /// <summary>
        /// Creates a fresh table and fills it for _PeridoIni to _PeridoFin, which raises
        /// _Evento_Periodo_Cambiado. Then it sets the lookup and browser properties.
        /// </summary>
        private void Preparar_Datatable()
        {
            _InitFechasPeriodo();
            _Rellenar_Fechas();
            this._Clave = "Fecha";
            this._DataTable = _dtFechasPeriodo;

            this._Mostrar_Mante = false;
            this._Tactil = false;
            this._Codigo = "";
            this._Len = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate).Length;
            this._Expandir = false;

            this._Browser_Datatable_Personalizado = this._dtFechasPeriodo;
            this._Browser_Clave = "Fecha";
            this._Browser_Campo_Predet = "Fecha";
            this._Browser_Titulo = "Fechas período";
            this._Browser_Titulos_Campos = "Fecha,Día de la semana,Mes,Trimestre,Año";
        }
        /// <summary>
        /// Replaces any existing period table with a new empty one of five string columns, in the
        /// order generarArrayParaCrearDataRowDeFecha fills them.
        /// </summary>
        private void _InitFechasPeriodo()
        {
            this._dtFechasPeriodo = new System.Data.DataTable();
            this._dtFechasPeriodo.Columns.Add("Fecha", typeof(string));
            this._dtFechasPeriodo.Columns.Add("Día", typeof(string));
            this._dtFechasPeriodo.Columns.Add("Mes", typeof(string));
            this._dtFechasPeriodo.Columns.Add("Trimestre", typeof(string));
            this._dtFechasPeriodo.Columns.Add("Año", typeof(string));
        }

        /// <summary>
        /// Builds a new table holding every day of each listed year, from "01/01/" plus the year to
        /// "31/12/" plus the year, parsed by Convert.ToDateTime with the current culture.
        /// _PeridoIni and _PeridoFin keep their values and no period event is raised.
        /// </summary>
        public void _Rellenar_Fechas(List<string> toYears)
        {
            _InitFechasPeriodo();
            foreach (var Year in toYears)
            {
                _Rellenar_Fechas_Periodos(Convert.ToDateTime("01/01/" + Year), Convert.ToDateTime("31/12/" + Year));
            }
            this._DataTable = _dtFechasPeriodo;
            this._Browser_Datatable_Personalizado = _dtFechasPeriodo;
        }

        /// <summary>
        /// Sets a new period and refills a fresh table, raising _Evento_Periodo_Cambiado; then it
        /// points the lookup and browser at the new table.
        /// </summary>
        public void _Rellenar_Fechas(DateTime toInicio, DateTime toFin)
        {
            _InitFechasPeriodo();
            this._PeridoIni = toInicio;
            this._PeridoFin = toFin;
            _Rellenar_Fechas();
            this._DataTable = _dtFechasPeriodo;
            this._Browser_Datatable_Personalizado = _dtFechasPeriodo;
        }

        private void _Rellenar_Fechas()
        {
            // Empties the period table before the current period is added, so repeated calls do
            // not stack rows.
            this._dtFechasPeriodo.Clear();
            _Rellenar_Fechas_Periodos(this._PeridoIni, this._PeridoFin);
            if (this._Evento_Periodo_Cambiado != null)
                this._Evento_Periodo_Cambiado();            
        }

        /// <summary>
        /// Adds one row per day from the start date inclusive, to at most 1000 days later. For
        /// example, 1 Jan to 31 Dec 2024 gives Days 365 and so 366 rows; a longer span stops at
        /// 1001 rows; an end before the start adds none.
        /// </summary>
        private void _Rellenar_Fechas_Periodos(DateTime toPeriodoIni, DateTime toPeriodoFin)
        {
            TimeSpan loTimeSpan = (toPeriodoFin - toPeriodoIni);
            int Limite = 1000;

            // generamos filas con el periodo completo
            for (int i = 0; i <= Math.Min(Limite, loTimeSpan.Days); i++)
            {
                DateTime ldFecha = toPeriodoIni.AddDays(i);
                _dtFechasPeriodo.Rows.Add(generarArrayParaCrearDataRowDeFecha(ldFecha));
            }
        }

        private object[] generarArrayParaCrearDataRowDeFecha(DateTime tdFecha)
        {           
            // Values follow the column order: date in the custom format, day and month names from
            // the current culture, quarter from __ObtenerTrimeste, then the year.
            return new object[] {
                   tdFecha.Date.ToString(EW_GLOBAL._CustomFormatDate),
                   DateTimeFormatInfo.CurrentInfo.GetDayName(tdFecha.DayOfWeek), 
                   DateTimeFormatInfo.CurrentInfo.GetMonthName(tdFecha.Month), 
                   tdFecha.__ObtenerTrimeste().ToString(), 
                   tdFecha.Year.ToString() };
        }

        /// <summary>
        /// Appends every day of the new period to the browser table, with no 1000-day cap. Unless
        /// tlBorrarDatatable is set, earlier rows stay, so periods accumulate. The period fields
        /// are replaced and no period event is raised.
        /// </summary>
        public void _Agregar_Periodo(DateTime tfPeriodoIni, DateTime tfPeriodoFin, bool tlBorrarDatatable = false)
        {
            if (tlBorrarDatatable)
            {
                this._Browser_Datatable_Personalizado.Clear();
                this._dtFechasPeriodo.Clear();
            }
            this._PeridoIni = tfPeriodoIni;
            this._PeridoFin = tfPeriodoFin;
            TimeSpan loTimeSpan = (this._PeridoFin - this._PeridoIni);

            generarFilasDataTablePersonalizado(loTimeSpan);            
        }

        private void generarFilasDataTablePersonalizado(TimeSpan loTimeSpan)
        {
            // generamos filas con el periodo completo
            for (int i = 0; i <= loTimeSpan.Days; i++)
            {
                DateTime ldFecha = _PeridoIni.AddDays(i);
                this._Browser_Datatable_Personalizado.Rows.Add(generarArrayParaCrearDataRowDeFecha(ldFecha));
            }
        }

        public void _SetPickerBlank(bool tlBlankValue)
        {
            // True shows the picker empty; false restores its date format.
            if (tlBlankValue)
            {
                _oDate.SetCustomFormatEmpty();
            }
            else
            {
                _oDate.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
            }
        }

        protected virtual void OnCodigoCambiado()
        {
            // Runs after each code change: the picker moves first, then the period may widen.
            if (!String.IsNullOrWhiteSpace(_Codigo))
            {
                _UpdateControlDate(_Codigo);

                // A valid date outside the period widens the period to include it, and the list is
                // then rebuilt. The parse uses the current culture, unlike the exact
                // dd/MM/yyyy parse in _Existe_Codigo; text it cannot parse leaves the period as is.
                DateTime ldCodigo;
                bool llFechaValida = DateTime.TryParse(_Codigo, out ldCodigo);
                if (llFechaValida && ldCodigo < _PeridoIni)
                {
                    llPeriodoChanged = true;
                    _PeridoIni = ldCodigo;
                }

                if (llFechaValida && ldCodigo > _PeridoFin)
                {
                    llPeriodoChanged = true;
                    _PeridoFin = ldCodigo;
                }
            }

            // The flag is reset only after the rebuild, which replaces the table, raises
            // _Evento_Periodo_Cambiado and repoints the lookup and browser.
            if (llPeriodoChanged)
            {
                this._Rellenar_Fechas(_PeridoIni, _PeridoFin);
                llPeriodoChanged = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The cleanup runs before the designer components and the base control are disposed.
            if (disposing)
            {
                limpirarMemoriaControl();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewdate _oDate;
        private brinoria.objetos.ewFlowLayoutPanel _oFlow;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._oDate = new brinoria.objetos.ewdate();
            this._oFlow = new brinoria.objetos.ewFlowLayoutPanel();
            this._oFlow.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oDate
            // 
            this._oDate._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this._oDate._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this._oDate._Intervalo_Ejercicio = false;
            this._oDate.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this._oDate.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._oDate.Location = new System.Drawing.Point(0, 0);
            this._oDate.Margin = new System.Windows.Forms.Padding(0);
            this._oDate.Name = "_oDate";
            this._oDate.Size = new System.Drawing.Size(105, 22);
            this._oDate.TabIndex = 26;
            // 
            // _oFlow
            // 
            this._oFlow.Controls.Add(this._oDate);
            this._oFlow.Location = new System.Drawing.Point(178, 0);
            this._oFlow.Name = "_oFlow";
            this._oFlow.Size = new System.Drawing.Size(140, 23);
            this._oFlow.TabIndex = 27;
            this._oFlow.Visible = false;
            // 
            // txtFecha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._oFlow);
            this.Name = "txtFecha";
            this.Size = new System.Drawing.Size(330, 23);
            this.Controls.SetChildIndex(this._oFlow, 0);
            this._oFlow.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
