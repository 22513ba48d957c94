/*
 * Filters a report by fiscal-year codes in three ways: a from/to pair of txtEjercicio boxes, a
 * list picked in a browser, or all years through a checkbox. When the base class's related filter
 * is exactly a txtFechaDesdeHasta, each change of year codes, list selection or checkbox
 * recomputes a date range and a table of periods, and pushes both into that date filter.
 * llFiltroRelacionado records whether that link exists. llCambiandoPeriodos stops the handlers
 * from starting the update again while one is running. Both ends start at the year held in
 * DB.Ejercicio_EW.
 */
using brinoria.@global;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control que representa un filtro de ejercicios
    /// </summary>
    public class txtEjercicioDesdeHasta : txtFiltroBase
    {

        /// <summary>
        /// True only when the related filter's runtime type is exactly txtFechaDesdeHasta. The
        /// casts in both update methods rely on this.
        /// </summary>
        bool llFiltroRelacionado;
        /// <summary>
        /// Set while the linked date filter is being rewritten, so code-change events raised during
        /// that work do not start a second update.
        /// </summary>
        bool llCambiandoPeriodos;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Runs the full setup, including the handler subscriptions made in _Init.
        /// </summary>
        public txtEjercicioDesdeHasta()
        {
            _Init();
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above, because C#
        /// prefers the overload that needs no default values. This one is reached only with an
        /// explicit flag, which it passes to the base constructor.
        /// </summary>
        public txtEjercicioDesdeHasta(bool tlEditando = false) : base(tlEditando) { }

        /// <summary>
        /// Inicializa el control
        /// </summary>
        public override void _Init()
        {
            // Order matters. The base builds the shared parts, the designer code sets the title
            // and variable name, the defaults are applied, and only then are the handlers
            // attached. Setting the defaults therefore runs before any of these handlers exist.
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
            _oFiltroDesde._Codigo_Cambiado += Evento_oFiltroDesde__Codigo_Cambiado;
            _oFiltroHasta._Codigo_Cambiado += Evento_oFiltroHasta__Codigo_Cambiado;
            btBrowserLista._Click_After += Evento_btBrowserLista__Click_After;
            ewchkboxTodos.CheckedChanged += EwchkboxTodos_CheckedChanged;
        }

        public override void _InitFiltrosDesdeHasta()
        {
            // Both ends of the range are year boxes, so each holds one year code.
            _oFiltroDesde = new txtEjercicio();
            _oFiltroHasta = new txtEjercicio();
        }

        protected override void _Parametrizacion_Demorada()
        {
            base._Parametrizacion_Demorada();
            // Starts unchecked, with both ends on the year in DB.Ejercicio_EW.
            ewchkboxTodos.Checked = false;
            _Hasta = brinoria.db.DB.Ejercicio_EW;
            _Desde = brinoria.db.DB.Ejercicio_EW;

            // The link flag is recomputed whenever the base reports a new related filter.
            _FiltroRelacioando_Establecido += Evento__FiltroRelacioando_Establecido;
        }


        /// <summary>
        /// Checked pushes every year into the date filter. Unchecked resets both boxes and the
        /// stored bounds to the DB.Ejercicio_EW year.
        /// </summary>
        private void EwchkboxTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (ewchkboxTodos.Checked)
            {
                Cambiar_FiltroRelacionado_ChkTodos();
            }
            else
            {
                _oFiltroHasta._Codigo = _Hasta = brinoria.db.DB.Ejercicio_EW;
                _oFiltroDesde._Codigo = _Desde = brinoria.db.DB.Ejercicio_EW;
            }
        }

        /// <summary>
        /// Reports through tlOk whether a code change may proceed. The answer is yes when the
        /// browser list holds entries or the all-years box is checked, and no otherwise.
        /// </summary>
        private void _oFiltro__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (_Lista.Count > 0 || ewchkboxTodos.Checked)
                tlOk = true;
            else
                tlOk = false;
        }

        private void Evento__FiltroRelacioando_Establecido()
        {
            // A subclass of txtFechaDesdeHasta does not count, because the check compares exact
            // types.
            if (_FiltroRelacionado != null)
            {
                if (_FiltroRelacionado.GetType() == typeof(txtFechaDesdeHasta))
                {
                    llFiltroRelacionado = true;
                }
                else
                {
                    llFiltroRelacionado = false;
                }
            }
            else
            {
                llFiltroRelacionado = false;
            }
        }

        /// <summary>
        /// Blank codes are ignored, so clearing a box leaves the linked date filter as it was.
        /// </summary>
        private void Evento_oFiltroDesde__Codigo_Cambiado()
        {
            if (llFiltroRelacionado && !string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo) && !llCambiandoPeriodos)
            {
                llCambiandoPeriodos = true;
                Cambiar_Control_Relacionado();
                llCambiandoPeriodos = false;
            }
        }

        /// <summary>
        /// Same rule as the from box: only a non-blank code on a linked filter, with no update
        /// already running, triggers the rewrite.
        /// </summary>
        private void Evento_oFiltroHasta__Codigo_Cambiado()
        {
            if (llFiltroRelacionado && !string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo) && !llCambiandoPeriodos)
            {
                llCambiandoPeriodos = true;
                Cambiar_Control_Relacionado();
                llCambiandoPeriodos = false;
            }
        }

        /// <summary>
        /// After the browser closes, the date filter is rewritten only when the list holds at least
        /// one code. An empty list leaves it untouched.
        /// </summary>
        private void Evento_btBrowserLista__Click_After(bool tlAceptar)
        {
            if (llFiltroRelacionado && btBrowserLista._Codigo_List != null && btBrowserLista._Codigo_List.Count > 0 && !llCambiandoPeriodos)
            {
                llCambiandoPeriodos = true;
                Cambiar_Control_Relacionado();
                llCambiandoPeriodos = false;
            }
        }

        /// <summary>
        /// Builds the date range either from the browser list or from the from/to boxes, and the
        /// list wins whenever it holds codes. Without the link flag nothing changes.
        /// </summary>
        private void Cambiar_Control_Relacionado()
        {
            //Se modifica filtro relacionado en caso que esté presente
            if (llFiltroRelacionado)
            {
                // Seeded with the opposite extremes, so the first period compared always replaces
                // both.
                DateTime ldDesdeMinimo = CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime;
                DateTime ldHastaMaximo = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                // A throwaway txtFecha collects the periods through _Agregar_Periodo. Its custom
                // table is what the date filter receives.
                var tcFechasModoControl = new txtFecha();
                tcFechasModoControl._Browser_Datatable_Personalizado.Clear();
                tcFechasModoControl._DataTable.Clear();

                //Filtro de ejercicios
                if (btBrowserLista._Codigo_List != null && btBrowserLista._Codigo_List.Count > 0)
                {
                    // Each selected year adds its own period, and the range spans the earliest
                    // start and the latest end. Example: if one year's period runs 1 Jan to 31 Dec
                    // 2022 and another's 1 Jan to 31 Dec 2023, the range becomes 1 Jan 2022 to 31
                    // Dec 2023, with two rows added.
                    foreach (string ejercicio in btBrowserLista._Codigo_List.Keys)
                    {
                        DateTime ldFechaPeriodoIniDefecto = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);
                        DateTime ldFechaPeriodoFinDefecto = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);

                        DateTime ldDesde = brinoria.ewbase.Periodos.Instancia.GetPeriodo(ejercicio).PeriodoIni;
                        DateTime ldHasta = brinoria.ewbase.Periodos.Instancia.GetPeriodo(ejercicio).PeriodoFin;

                        if (ldDesdeMinimo > ldDesde)
                        {
                            ldDesdeMinimo = ldDesde;
                        }

                        if (ldHastaMaximo < ldHasta)
                        {
                            ldHastaMaximo = ldHasta;
                        }
                        tcFechasModoControl._Agregar_Periodo(ldDesde, ldHasta, false);
                    }
                }
                else
                {
                    DateTime letdPeriodoIni;
                    DateTime letdPeriodoFin;
                    DateTime ldFechaPeriodoIniDefecto = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);
                    DateTime ldFechaPeriodoFinDefecto = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);

                    // The start falls back from the from code to the to code, and then to the
                    // current calendar year as text.
                    if (!string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo))
                    {
                        letdPeriodoIni = brinoria.ewbase.Periodos.Instancia.GetPeriodo(_oFiltroDesde._Codigo).PeriodoIni;
                        ldDesdeMinimo = letdPeriodoIni;
                    }
                    else if (!string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                    {
                        letdPeriodoIni = brinoria.ewbase.Periodos.Instancia.GetPeriodo(_oFiltroHasta._Codigo).PeriodoIni;
                        ldDesdeMinimo = letdPeriodoIni;
                    }
                    else
                    {
                        letdPeriodoIni = brinoria.ewbase.Periodos.Instancia.GetPeriodo(DateTime.Today.Year.ToString()).PeriodoIni;
                        ldDesdeMinimo = letdPeriodoIni;
                    }

                    // The end falls back from the to code to the from code, and then to the
                    // current year. Example: if only the from box holds 2023, both bounds come
                    // from that year's period.
                    if (!string.IsNullOrWhiteSpace(_oFiltroHasta._Codigo))
                    {
                        letdPeriodoFin = brinoria.ewbase.Periodos.Instancia.GetPeriodo(_oFiltroHasta._Codigo).PeriodoFin;
                        ldHastaMaximo = letdPeriodoFin;
                    }
                    else
                    {
                        letdPeriodoFin = brinoria.ewbase.Periodos.Instancia.GetPeriodo(!string.IsNullOrWhiteSpace(_oFiltroDesde._Codigo) ? _oFiltroDesde._Codigo : DateTime.Today.Year.ToString()).PeriodoFin;
                        ldHastaMaximo = letdPeriodoFin;
                    }
                    // A single period is added here, with true as the third argument instead of
                    // false.
                    tcFechasModoControl._Agregar_Periodo(letdPeriodoIni, letdPeriodoFin, true);
                }

                // The from box is blanked before the new end is written, so it never holds the old
                // start against the new end. It is filled last.
                _FiltroRelacionado._oFiltroDesde._Codigo = "";
                // Dates are written as text in EW_GLOBAL._CustomFormatDate, both into the box and
                // into the filter's stored bound.
                _FiltroRelacionado._oFiltroHasta._Codigo = _FiltroRelacionado._Hasta = ldHastaMaximo.ToString(EW_GLOBAL._CustomFormatDate);
                _FiltroRelacionado._oFiltroDesde._Codigo = _FiltroRelacionado._Desde = ldDesdeMinimo.ToString(EW_GLOBAL._CustomFormatDate);
                // The copy is a separate DataTable, so the date filter does not share the
                // temporary control's table.
                DataTable ltTablaFechas = tcFechasModoControl._Browser_Datatable_Personalizado.Copy();
                ((txtFechaDesdeHasta)_FiltroRelacionado)._Asignar_Tabla_fechas(ltTablaFechas);
            }
        }

        /// <summary>
        /// Builds one period per year row of the from box's table. Each period uses that row's year
        /// with the month and day of the global period defaults.
        /// </summary>
        private void Cambiar_FiltroRelacionado_ChkTodos()
        {
            // Without a linked date filter there is nothing to update.
            if (_FiltroRelacionado == null || !llFiltroRelacionado)
                return;

            DateTime ldDesdeMinimo = CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime;
            DateTime ldHastaMaximo = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
            var tcFechasModoControl = new txtFecha();
            tcFechasModoControl._Browser_Datatable_Personalizado.Clear();
            tcFechasModoControl._DataTable.Clear();

            foreach (DataRow dtrEjerc in _oFiltroDesde._DataTable.Rows)
            {
                // The defaults are read with today's date as the second argument, and only their
                // month and day are used.
                DateTime ldFechaPeriodoIniDefecto = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);
                DateTime ldFechaPeriodoFinDefecto = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);
                // A default bound on 29 February becomes the last day of February in a non-leap year.
                int lnAno = Convert.ToInt32(dtrEjerc["ano"]);
                // Example: a default start of 15 April with row year 2020 gives DaysInMonth 30 and
                // Math.Min(15, 30) = 15, so the start is 15 April 2020.
                DateTime ldDesde = new DateTime(lnAno, ldFechaPeriodoIniDefecto.Month, Math.Min(ldFechaPeriodoIniDefecto.Day, DateTime.DaysInMonth(lnAno, ldFechaPeriodoIniDefecto.Month)));
                DateTime ldHasta = new DateTime(lnAno, ldFechaPeriodoFinDefecto.Month, Math.Min(ldFechaPeriodoFinDefecto.Day, DateTime.DaysInMonth(lnAno, ldFechaPeriodoFinDefecto.Month)));

                if (ldDesdeMinimo > ldDesde)
                {
                    ldDesdeMinimo = ldDesde;
                }
                if (ldHastaMaximo < ldHasta)
                {
                    ldHastaMaximo = ldHasta;
                }
                tcFechasModoControl._Agregar_Periodo(ldDesde, ldHasta, false);

            }
            // With no rows, the seeds are written unchanged: the to end receives the calendar's
            // minimum date and the from end its maximum. Unlike the list path, the from box is not
            // blanked first.
            _FiltroRelacionado._oFiltroHasta._Codigo = _FiltroRelacionado._Hasta = ldHastaMaximo.ToString(EW_GLOBAL._CustomFormatDate);
            _FiltroRelacionado._oFiltroDesde._Codigo = _FiltroRelacionado._Desde = ldDesdeMinimo.ToString(EW_GLOBAL._CustomFormatDate);
            DataTable ltTablaFechas = tcFechasModoControl._Browser_Datatable_Personalizado.Copy();
            ((txtFechaDesdeHasta)_FiltroRelacionado)._Asignar_Tabla_fechas(ltTablaFechas);
        }

        public override void _SetValuesFrom_ConfiguradorFiltroVisual(brinoria.listados.Clases.ConfiguradorFiltroVisual toConfiguracionVisual)
        {
            // After the base applies the saved configuration, each enabled end whose box differs
            // from its stored bound is set back to that bound.
            base._SetValuesFrom_ConfiguradorFiltroVisual(toConfiguracionVisual);
            if (_lDesde && _oFiltroDesde._Codigo != _Desde)
            {
                _oFiltroDesde._Codigo = _Desde;
            }
            if (_lHasta && _oFiltroHasta._Codigo != _Hasta)
            {
                _oFiltroHasta._Codigo = _Hasta;
            }
        }

        public override void _Evaluar_Valores_FiltroRelacionado()
        {
            //Si el filtro relacionado no existe, no hacemos nada
            if (_FiltroRelacionado == null)
                return;

            // The checkbox decides which builder runs. Neither call is guarded by
            // llCambiandoPeriodos here, and both return without change when the link flag is
            // false.
            if (ewchkboxTodos.Checked == true)
                Cambiar_FiltroRelacionado_ChkTodos();
            else
                Cambiar_Control_Relacionado();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes 
        /// <summary>
        /// Sets only the filter title and the variable name, both to Ejercicio.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Ejercicio";
            _VariableFiltro = "Ejercicio";
            // 
            // txtEjercicioDesdeHasta
            // 
            this.Name = "txtEjercicioDesdeHasta";
            // 
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Código generado por el Diseñador de componentes

        #endregion
    }
}
