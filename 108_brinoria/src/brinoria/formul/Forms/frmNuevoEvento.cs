using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.functions;
using brinoria.images;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Formulario que muestra una pantalla para añadir una nueva cita
    /// </summary>
    public partial class frmNuevoEvento : FormDialog
    {
        /// <summary>
        /// Propiedad que indica si la hora de inicio y fin del apunte se han actualizado automáticamente cuando lo están actualizando 
        /// con la función _oHoraFin_ValueChanged (para que no entre en bucle)
        /// </summary>
        private bool _lAutoUpdated = false;

        /// <summary>
        /// Diccionario que contiene los pares Nombre-Pantalla del programa de gestión
        /// </summary>
        private Dictionary<string, string> _oPantallas;

        /// <summary>
        /// Objeto que representa el evento que se quiere insertar en un calendario
        /// </summary>
        private IO365CalendarEntry _oCalendarEntry;

        /// <summary>
        /// Propiedad que indica si el calendario se ha asignado por parámetro en lugar de coger el calendario por defecto
        /// </summary>
        private bool _lCalendarioPorParmetro = false;

        private bool _lFechaIniManual = false;
        private bool _lFechaFinManual = false;

        /// <summary>
        /// Propiedad que guarda los pares Nombre-Pantalla del programa de gestión
        /// </summary>
        private Dictionary<string, string> _dicPantallas
        {
            // The screen list is fetched from _oCalendarEntry the first time it is used and cached
            // after that. A null result is not cached, so it is fetched again on each use.
            get
            {
                if (_oPantallas == null)
                {
                    _oPantallas = _oCalendarEntry._ObtenerPantallas();
                }
                return _oPantallas;
            }
            set
            {
                _oPantallas = value;
            }
        }

        /// <summary>
        /// Propiedad que guarda valor fecha y hora de fin
        /// </summary>
        private DateTime _FechaHoraFin
        {
            // The date comes from the date picker and the time from the time picker, because each
            // control holds only half of the value.
            get
            {
                return new DateTime(_oFechaFin.Value.Year, _oFechaFin.Value.Month, _oFechaFin.Value.Day, _oHoraFin.Value.Hour, _oHoraFin.Value.Minute, _oHoraFin.Value.Second);
            }
        }

        /// <summary>
        /// Propiedad que guarda valor fecha y hora inicio
        /// </summary>
        private DateTime _FechaHoraInicio
        {
            get
            {
                return new DateTime(_oFechaIni.Value.Year, _oFechaIni.Value.Month, _oFechaIni.Value.Day, _oHoraInicio.Value.Hour, _oHoraInicio.Value.Minute, _oHoraInicio.Value.Second);
            }
        }

        #region Public Properties
        /// <summary>
        /// Propiedad que guarda valor del calendario de asunto
        /// </summary>
        public string _CalendarId
        {
            get
            {
                return _cCalendarId;
            }
            set
            {
                // Any assignment, even an empty string, marks the calendar as given by the caller.
                // _SetCalendarSource then tries to select it.
                _lCalendarioPorParmetro = true;
                _cCalendarId = value;
            }
        }

        /// <summary>
        /// Propiedad que guarda valor del asunto
        /// </summary>
        public string _Asunto
        {
            get
            {
                return _oAsunto.Text;
            }
            set
            {
                _oAsunto.Text = value;
            }
        }

        /// <summary>
        /// Propiedad que guarda valor del cuerpo de texto del evento
        /// </summary>
        public string _Description
        {
            get
            {
                return _oDescripcion.Text;
            }
            set
            {
                _oDescripcion.Text = value;
            }

        }

        /// <summary>
        /// Propiedad que guarda valor TODO EL DIA TRUE/FALSE
        /// </summary>
        public bool _IsAllDay
        {
            get
            {
                return ewcheckboxAllday.Checked;
            }
            set
            {
                ewcheckboxAllday.Checked = value;
            }
        }

        /// <summary>
        /// Propiedad que guarda valor de la fecha de inicio
        /// </summary>
        public DateTime _FechaInicio
        {
            get
            {
                return new DateTime(_oFechaIni.Value.Year, _oFechaIni.Value.Month, _oFechaIni.Value.Day, _oHoraInicio.Value.Hour, _oHoraInicio.Value.Minute, _oHoraInicio.Value.Second);
            }
            // The date part goes to the date picker with the time set to zero, and the full value
            // goes to the time picker. Marking it as manual stops OnShown from replacing it with
            // the rounded current time.
            set
            {
                _lFechaIniManual = true;
                _oFechaIni.Value = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
                _oHoraInicio.Value = value;
            }
        }

        /// <summary>
        /// Propiedad que guarda valor de la fecha de fin
        /// </summary>
        public DateTime _FechaFin
        {
            get
            {
                return new DateTime(_oFechaFin.Value.Year, _oFechaFin.Value.Month, _oFechaFin.Value.Day, _oHoraFin.Value.Hour, _oHoraFin.Value.Minute, _oHoraFin.Value.Second);

            }
            set
            {
                _lFechaFinManual = true;
                _oFechaFin.Value = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
                _oHoraFin.Value = value;
            }
        }

        /// <summary>
        /// Propiedad que guarda valor de los asistentes
        /// </summary>
        public string _Asistentes
        {
            get
            {
                return _oAsistentes.Text;
            }
            set
            {
                _oAsistentes.Text = value;
            }

        }
        #endregion

        /// <summary>
        /// Propiedad que guarda todos los nombres de los calendarios del usuario
        /// </summary>
        private Dictionary<string, string> _dicCalendarios = new Dictionary<string, string>();

        private string _cPantalla = "";
        private int _nDuracion = 30;
        /// <summary>
        /// Representa si se tiene comunicación con el servidor
        /// </summary>
        private bool _lInternetOk = true;

        /// <summary>
        /// Id del calendario seleccionado por parámetro
        /// </summary>
        private string _cCalendarId = "";

        /// <summary>
        /// Indica si se deben ignorar los eventos de la UI
        /// </summary>
        private bool _lIgnoreEvent = true;


        /// <summary>
        /// Guarda el ultimo valor valido del datetimepicker _oFechaFin
        /// </summary>
        private DateTime _dtFechaFinOldValue;

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        /// <param name="tcPantalla">Código de pantalla</param>
        public frmNuevoEvento(string tcPantalla = "")
        {
            // The global flag is set before InitializeComponent, so the controls read it when they
            // are created.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", true);

            InitializeComponent();
            _Pantalla = "CALENDAREVENT";
            // The calendar entry is created here, before Preparar_Formulario and before any use of
            // _dicPantallas, which depends on it.
            _oCalendarEntry = EW_GLOBAL.O365Factory._NewCalendarEntry(this);
            _cPantalla = tcPantalla;
            Preparar_Formulario();
            Preparar_Grid();
            _lInternetOk = FUNCTIONS.InternetOk();
            _MostrarCrearAccesoDirecto = false;
        }
        public frmNuevoEvento() : this("") { }


        /// <summary>
        /// Evento al aparecer por primera vez el formulario
        /// </summary>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The connection is checked once, in the constructor. If there is no connection, the
            // form closes before it loads the calendars.
            if (!_lInternetOk)
            {
                this._MessageBox("No hay conexión a internet", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Abort);
                this.Close();
            }
            else
            {
                // Start and end times set through _FechaInicio/_FechaFin before the form is shown
                // are kept. Otherwise the start is set to the current time rounded up, and the end
                // to _nDuracion minutes after the start.
                if (!_lFechaIniManual)
                {
                    _oHoraInicio.Value = _RedondearFecha(DateTime.Now);
                }
                if (!_lFechaFinManual)
                {
                    _oFechaFin.Value = _oFechaIni.Value;
                    _oHoraFin.Value = _FechaHoraInicio.AddMinutes(_nDuracion);
                }
                // The last valid end date starts at the picker's value.
                // A first invalid change rolls back to that date.
                _dtFechaFinOldValue = _oFechaFin.Value;
                // End-date validation is switched on only after the start and end times have been
                // set. Before that point, a temporary state with the end earlier than the start
                // would show a warning.
                _lIgnoreEvent = false;

                _SetCalendarSource();
                _obtCalendario.Enabled = true;

                // The query tab is always removed and then added back only when the form is
                // editable. This keeps it as the last tab and hides it in read-only mode.
                ewTabPpal.TabPages.Remove(this.tabPageConsulta);

                if (this._ReadOnly == false)
                {
                    ewTabPpal.TabPages.Add(this.tabPageConsulta);
                }
                else
                {
                    tabPageApunte.Text = "Detalle apunte";
                }
            }

            // The time format is set again at the end so that both paths, with or without a
            // connection, leave the pickers showing HH:mm.
            _oHoraFin.CustomFormat = "HH:mm";
            _oHoraInicio.CustomFormat = "HH:mm";
        }

        /// <summary>
        /// Método que configura el formulario
        /// </summary>
        private void Preparar_Formulario()
        {
            // Orden botones
            this._oFlowBotones.Controls.Add(this.btSalir1);
            this._oFlowBotones.Controls.Add(this.btDocCancelar1);
            this._oFlowBotones.Controls.Add(this.btDocAceptar1);
            this._obtCalendario.Size = this.btDocAceptar1.Size;

            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this._obtUsuarios.Image = global::brinoria.images.Properties.Resources.search_16;
            this._obtUsuarios.Text = "";
            this._obtReloadCalendars.Image = global::brinoria.images.Properties.Resources.refresh_16;
            this._obtReloadCalendars.Text = "";
            this._obtCalendario.Image = global::brinoria.images.Properties.Resources.calendario_32;
            this._obtCalendario.TextImageRelation = TextImageRelation.ImageBeforeText;
            this._obtCalendario.ImageAlign = ContentAlignment.MiddleCenter;
            this._obtCalendario.TextAlign = ContentAlignment.MiddleRight;
            this._oDescripcion.ScrollBars = ScrollBars.Vertical;
        }


        /// <summary>
        /// Funcion que prepara el grid
        /// </summary>
        private void Preparar_Grid()
        {
            _oGridEvents.AutoGenerateColumns = false;
            _oGridEvents.AllowUserToAddRows = false;
            _oGridEvents.RowHeadersVisible = false;

            // The using block disposes each column after it has been added to the grid, and the
            // grid keeps using it.
            using (ewDataGridViewTextBoxColumn column = new ewDataGridViewTextBoxColumn())
            {
                column.Name = "Asunto";
                column.HeaderText = "Asunto";
                column.DataPropertyName = "Subject";
                column.ValueType = typeof(System.String);
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.Visible = true;
                column._NoParar = true;
                column.ReadOnly = true;
                column.ToolTipText = "Asunto";
                _oGridEvents.Columns.Add(column);
            }


            using (CalendarColumn column2 = new CalendarColumn())
            {
                column2.Name = "Inicio";
                column2.HeaderText = "Inicio";
                column2.DataPropertyName = "Start";
                column2.ValueType = typeof(System.DateTime);
                column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column2.CellTemplate.Style.Format = "dd/MM/yyyy HH:mm";
                column2.Visible = true;
                column2._NoParar = true;
                column2.ReadOnly = true;
                column2.ToolTipText = "Fecha y hora de inicio";
                _oGridEvents.Columns.Add(column2);
            }


            using (CalendarColumn column3 = new CalendarColumn())
            {
                column3.Name = "Final";
                column3.HeaderText = "Final";
                column3.DataPropertyName = "End";
                column3.ValueType = typeof(System.DateTime);
                column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column3.CellTemplate.Style.Format = "dd/MM/yyyy HH:mm";
                column3.Visible = true;
                column3._NoParar = true;
                column3.ReadOnly = true;
                column3.ToolTipText = "Fecha y hora de finalización";
                _oGridEvents.Columns.Add(column3);
            }


            using (ewDataGridViewTextBoxColumn column4 = new ewDataGridViewTextBoxColumn())
            {
                column4.Name = "Id";
                column4.HeaderText = "Id";
                column4.DataPropertyName = "Id";
                column4.ValueType = typeof(System.String);
                column4.Visible = false;
                column4.ToolTipText = "Id del evento";
                _oGridEvents.Columns.Add(column4);
            }

            this._oGridEvents.CellDoubleClick += new DataGridViewCellEventHandler(this._oGridEvents_CellDoubleClick);
            this.ewTabPpal.Selected += new TabControlEventHandler(this.EwTabPpal_Selected);
        }

        /// <summary>
        /// Función que obtiene los calendarios del usuario y los asigna al combo de calendarios
        /// </summary>
        private void _SetCalendarSource()
        {
            // If _UserCalendars is null, the combos keep their previous data source and
            // _dicCalendarios ends up null. EwTabPpal_Selected binds that null value to the query
            // combo as well.
            _dicCalendarios = _oCalendarEntry._UserCalendars;

            if (_dicCalendarios != null)
            {
                this.ewcomboboxCalendario.DataSource = new BindingSource(_dicCalendarios, null);
                this.ewcomboboxCalendario.DisplayMember = "Key";
                this.ewcomboboxCalendario.ValueMember = "Value";

                // Se selecciona en el combo de calendarios el calendario que viene por parámetro
                if (_lCalendarioPorParmetro)
                {
                    this.ewcomboboxCalendario.SelectedValue = _cCalendarId;
                    _lCalendarioPorParmetro = false;
                }
            }
        }

        #region Validaciones
        /// <summary>
        /// Función que comprueba que los asistentes son direcciones de mail del usuario válidas
        /// </summary>
        /// <returns>Booleano con la checkeo de los correos</returns>
        private bool _Validar_Asistentes()
        {
            bool valida = true;
            string psMails;

            psMails = _oAsistentes.Text;

            if (!string.IsNullOrWhiteSpace(psMails))
            {
                valida = FUNCTIONS._Validar_Email(psMails, true);
            }

            return valida;
        }


        /// <summary>
        /// Función que comprueba que si el apunte pertenece a una pantalla el asunto no haya sido modificado para perder ese vínculo
        /// </summary>
        /// <returns></returns>
        private bool _Validar_Asunto()
        {
            if (string.IsNullOrWhiteSpace(_cPantalla))
            {
                return true;
            }

            string asunto;
            // When the dialog is opened from a screen, the subject carries an identifying code. If
            // the code has been edited, the event loses its link to that screen, so the user has
            // to confirm before saving.
            if (!_oCalendarEntry._CheckSubjectForFiltering(_cPantalla, _oAsunto.Text, out asunto))
            {
                DialogResult result = this._MessageBox("Se ha modificado el código de identificación del asunto '" + asunto + "' que permite asignar un apunte a una pantalla. " + Environment.NewLine
                                                        + "Este apunte no quedará relacionado con la pantalla. " + Environment.NewLine
                                                        + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.No);
                if (DialogResult.Yes == result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Función que comprueba que las horas introducidas en las fechas son anteriores o iguales tanto para la fecha de 
        /// inicio y fecha de fin
        /// </summary>
        /// <returns>Booleano con la compración de las fechas</returns>
        private bool _Validar_Fechas()
        {
            bool valida = true;
            // For all-day events the hours are ignored. The dates are still kept in order by
            // _oFechaFin.MinDate.
            if (!ewcheckboxAllday.Checked)
            {
                valida = (DateTime.Compare(this._FechaHoraInicio, this._FechaHoraFin)) <= 0;
            }
            return valida;
        }

        /// <summary>
        /// Validar si se ha modificado los campos horas y las fechas son correctas.
        /// </summary>
        /// <returns></returns>
        private bool CanAcceptChange()
        {
            // Equal start and end are accepted. Only an end strictly earlier than the start is
            // rejected.
            bool bOk = !(DateTime.Compare(this._FechaHoraInicio, this._FechaHoraFin) == 1);

            if (!bOk)
            {
                this._MessageBox("La fecha de finalización especificada es anterior a la fecha de comienzo.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None);
            }

            return bOk;
        }
        #endregion

        /// <summary>
        /// Funcion que redondea una fecha en múltiplos de la duración
        /// </summary>
        /// <param name="tdFecha"></param>
        /// <returns></returns>
        private DateTime _RedondearFecha(DateTime tdFecha)
        {
            // _nDuracion must be greater than zero, otherwise the division by cTimeSpan.Ticks
            // throws.
            var cTimeSpan = TimeSpan.FromMinutes(_nDuracion);
            // Rounds up to the next multiple of the duration, counted from the tick origin. With
            // 30 minutes, 10:07 becomes 10:30, 10:30 stays 10:30, and 10:00:00.0000001 becomes
            // 10:30. The -1 is what keeps values already on a boundary unchanged.
            return new DateTime((tdFecha.Ticks + cTimeSpan.Ticks - 1) / cTimeSpan.Ticks * cTimeSpan.Ticks);
        }


        /// <summary>
        /// Función que consulta los eventos de calendario del calendario seleccionado
        /// </summary>
        private void Consultar_Eventos_Calendario()
        {
            DataTable tabla = new DataTable();

            // The calendar id is set on the shared entry object before the query. Accept sets it
            // again from the main combo before saving.
            _oCalendarEntry._CalendarId = Convert.ToString(this._oComboConsultaCalendario.SelectedValue);

            // Without a screen, events are filtered by the screen chosen in the combo. With a
            // screen, they are filtered by the trimmed text of the current subject.
            if (string.IsNullOrWhiteSpace(_cPantalla))
            {
                tabla = _oCalendarEntry._GetEvents(Convert.ToString(this._oComboConsultaPantalla.SelectedValue), "");
            }
            else
            {
                tabla = _oCalendarEntry._GetEvents("", this._oAsunto.Text.Trim());
            }

            this._oGridEvents.DataSource = tabla;
        }

        #region Eventos

        /// <summary>
        /// Evento al darle al botón aceptar
        /// </summary>
        /// <param name="sender">Objeto que envía el evento</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            //Comprueba que las direcciones y fechas son correctas y válidas
            if (_Validar_Asistentes())
            {
                if (_Validar_Fechas())
                {
                    if (_Validar_Asunto())
                    {

                        //Guarda todos los datos introducidos y realiza un llamamiento a la función (escribir apunte de calendario)
                        _oCalendarEntry._Subject = _oAsunto.Text;
                        _oCalendarEntry._Description = _oDescripcion.Text;
                        _oCalendarEntry._Attendants = _oAsistentes.Text;
                        _oCalendarEntry._AllDay = ewcheckboxAllday.Checked;

                        // All-day events are sent with the start at 00:00 on the start day and the
                        // end at 00:00 on the day after the end date. For example, a single day on
                        // 5 March is sent as 5 March 00:00 to 6 March 00:00.
                        if (ewcheckboxAllday.Checked)
                        {
                            _oCalendarEntry._StartDate = new DateTime(this._oFechaIni.Value.Year, this._oFechaIni.Value.Month, this._oFechaIni.Value.Day, 0, 0, 0);
                            _oCalendarEntry._EndDate = new DateTime(this._oFechaFin.Value.Year, this._oFechaFin.Value.Month, this._oFechaFin.Value.Day, 0, 0, 0).AddDays(1);
                        }
                        else
                        {
                            _oCalendarEntry._StartDate = this._FechaHoraInicio;
                            _oCalendarEntry._EndDate = this._FechaHoraFin;
                        }

                        // With no calendar selected, the dialog stays open and nothing is saved.
                        if (ewcomboboxCalendario.SelectedValue == null)
                        {
                            _MessageBox("Seleccione un calendario", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        _oCalendarEntry._CalendarId = ewcomboboxCalendario.SelectedValue.ToString().Trim();

                        _oCalendarEntry._New();

                        this.Close();
                    }
                    else
                    {
                        // Setting DialogResult to None keeps the dialog open when the user
                        // declines or the validation fails.
                        this.DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    _MessageBox("Verifique que las fechas y horas sean correctas", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                _MessageBox("Verifique que las direcciones de correo son válidas y separadas por ; ", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Evento al darle al botón cancelar
        /// </summary>
        /// <param name="sender">Objeto que envía el evento</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void BtDocCancelar1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Función que añade los asistentes insertados desde el gestor de usuarios a la caja de texto de asistentes
        /// </summary>
        /// <param name="sender">Objeto que envía la acción</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void _obtUsuarios_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_oAsistentes.Text))
            {
                // The attendee separator is ';'. One is added before the picked users only when
                // the text does not already end with one.
                if (!_oAsistentes.Text.TrimEnd().EndsWith(";"))
                    _oAsistentes.Text = _oAsistentes.Text.TrimEnd() + ";";
            }
            _oAsistentes.Text += EW_GLOBAL.O365Factory._ShowUsers();
        }

        /// <summary>
        /// Evento al cambiar el valor del datetimepicker fecha seleccionada inicio
        /// </summary>
        /// <param name="sender">Objeto que envía el evento</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void _oFechaIni_ValueChanged(object sender, EventArgs e)
        {
            if (DateTime.Compare(_oFechaIni.Value, _oFechaFin.Value) == 1)
                _oFechaFin.Value = _oFechaIni.Value;

            // The end date can never be earlier than the start date. The end is moved forward
            // first, because raising MinDate above the current value would change it anyway.
            _oFechaFin.MinDate = _oFechaIni.Value;
        }

        /// <summary>
        /// Evento al cambiar el valor del datetimepicker fecha seleccionada fin
        /// </summary>
        /// <param name="sender">Objeto que envía el evento</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void _oFechaFin_ValueChanged(object sender, EventArgs e)
        {
            // This stays true from construction until OnShown. During that time the initial values
            // set by the designer and by the public properties are not checked and do not
            // overwrite _dtFechaFinOldValue.
            if (_lIgnoreEvent)
            {
                return;
            }

            if (CanAcceptChange())
            {
                _dtFechaFinOldValue = _oFechaFin.Value;
            }
            else
            {
                // The flag is raised before restoring the old value. The assignment fires this
                // same handler again, and without the flag it would validate and show the message
                // a second time. The finally block makes sure the flag is cleared even if the
                // assignment throws.
                _lIgnoreEvent = true;
                try
                {
                    /// Reseteamos el valor en caso que no sea correcto
                    _oFechaFin.Value = _dtFechaFinOldValue;
                }
                finally
                {
                    _lIgnoreEvent = false;
                }
            }
        }

        /// <summary>
        /// Evento al dar/quitar el checkbox ¿Todo el día?
        /// </summary>
        /// <param name="sender">Objeto que envía el evento</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void EwcheckboxAllday_CheckedChanged(object sender, EventArgs e)
        {
            _oHoraInicio.Enabled = _oHoraFin.Enabled = !ewcheckboxAllday.Checked;
        }

        private void _oHoraInicio_ValueChanged(object sender, EventArgs e)
        {
        }

        private void _oHoraFin_ValueChanged(object sender, EventArgs e)
        {
            TimeSpan timeDif = _FechaHoraFin - _FechaHoraInicio;

            // An end time earlier than the start is taken as a crossing past midnight, so the end
            // date moves forward one day. _lAutoUpdated records the move so that it happens only
            // once and does not chain.
            if (timeDif < new TimeSpan(0, 0, 0) && !_lAutoUpdated)
            {
                _lAutoUpdated = true;
                // Setting _oFechaFin.Value raises _oFechaFin_ValueChanged. That handler can reject
                // the change and restore _dtFechaFinOldValue while _lAutoUpdated is still true.
                _oFechaFin.Value = _oFechaFin.Value.AddDays(1);
            }
            else if (_lAutoUpdated && timeDif >= new TimeSpan(24, 0, 0))
            {
                _oFechaFin.Value = _oFechaFin.Value.AddDays(-1);
                _lAutoUpdated = false;
            }
        }

        private void _oFechaFin_CloseUp(object sender, EventArgs e)
        {
            // Once the user picks an end date in the calendar drop-down, that date stands as
            // chosen. Any later automatic adjustment starts over from it.
            _lAutoUpdated = false;
        }

        private void _obtReloadCalendars_Click(object sender, EventArgs e)
        {
            _oCalendarEntry._RefreshUserCalendars();
            _SetCalendarSource();
        }

        /// <summary>
        /// Función que abre la pantalla de calendario web
        /// </summary>
        /// <param name="sender">Objeto que envía la acción</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void _obtCalendario_Click(object sender, EventArgs e)
        {
            frmOutlook frmCalendario = new frmOutlook();
            frmCalendario._Show();
        }

        /// <summary>
        /// Evento de consultar los eventos del calendario seleccionado
        /// </summary>
        /// <param name="sender">Objeto que envía la acción</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void BtConsultar_Click(object sender, EventArgs e)
        {
            this.Consultar_Eventos_Calendario();
        }

        /// <summary>
        /// Evento al pinchar en un evento del grid para mostrar la pantalla de ver apunte
        /// </summary>
        /// <param name="sender">Objeto que envía el evento</param>
        /// <param name="e">Objeto que contiene los datos del evento</param>
        private void _oGridEvents_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, and a double click there does not open an event.
            if ((sender != null) && (e != null) && e.RowIndex >= 0)
            {
                string psButtonText = "";
                psButtonText = Convert.ToString(_oGridEvents["Id", e.RowIndex].Value);
                _oCalendarEntry._ShowEventById(psButtonText);
            }
        }

        private void EwTabPpal_Selected(object sender, TabControlEventArgs e)
        {
            _oPanelConsulta.BringToFront();
            // The grid is cleared on every tab change, so results never stay visible after
            // switching tabs.
            _oGridEvents.DataSource = null;

            if (ewTabPpal.SelectedTab == tabPageConsulta)
            {
                // Accept is disabled while the query tab is selected. When leaving the tab, it is
                // enabled again only if the form is not read-only.
                btDocAceptar1.Enabled = false;
                _oComboConsultaCalendario.DataSource = new BindingSource(_dicCalendarios, null);
                _oComboConsultaCalendario.DisplayMember = "Key";
                _oComboConsultaCalendario.ValueMember = "Value";
                _oComboConsultaCalendario.SelectedItem = ewcomboboxCalendario.SelectedItem;

                _oComboConsultaPantalla.DataSource = new BindingSource(_dicPantallas, null);
                _oComboConsultaPantalla.DisplayMember = "Key";
                _oComboConsultaPantalla.ValueMember = "Value";

                if (!string.IsNullOrWhiteSpace(_cPantalla))
                {
                    this.lblPantalla.Visible = this._oComboConsultaPantalla.Visible = false;
                    // The screen code is matched in upper case against the combo's values, and the
                    // query runs right away because the screen combo is hidden.
                    _oComboConsultaPantalla.SelectedValue = _cPantalla.Trim().ToUpper();
                    Consultar_Eventos_Calendario();
                }
                else
                {
                    this.lblPantalla.Visible = this._oComboConsultaPantalla.Visible = true;
                }
            }
            else
            {
                btDocAceptar1.Enabled = !_ReadOnly;
            }

        }

        #endregion
    }
}
