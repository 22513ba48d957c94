/*
 * Runs a set of configurable reports one at a time, each on its own abortable background worker,
 * while the calling thread spins until that worker finishes, is cancelled, or a timer fires after
 * a configured number of minutes. For each report the worker switches to the report's company if
 * needed, opens a row in the execution register table, checks the schedule and the user's screen
 * access, processes the report, and closes the row with a final state. The lists _LogProceso,
 * _Errors and _InformesGenerados collect the outcome. The fields _NumRegistro and _keepRunning are
 * shared between the spinning loop, the timer handler and the worker. When workerThread is set,
 * progress text goes to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Timers;
using gardenix.infconfig.Visual.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.usuario;

namespace gardenix.infconfig.Negocio.Clases
{
    public class EjecucionInformesConfigurables
    {
        /// <summary>
        /// User, company and group are read from global variables once, when the object is created.
        /// User is trimmed and upper-cased. Together these three values key every register row this
        /// class inserts or updates.
        /// </summary>
        internal string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper();
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        internal string _lcGrupo = EW_GLOBAL._GetVariable("wc_Grupo").ToString().Trim();
        public List<string> _LogProceso = new List<string>();
        public List<string> _Errors = new List<string>();
        public List<string> _InformesGenerados = new List<string>();

        /// <summary>
        /// Line number of the register row currently open, or -1 when none is open. The worker sets
        /// it after inserting a row. Whichever path closes the row with state -2 (timeout or early
        /// cancel) resets it, so the row is not closed twice with that state.
        /// </summary>
        private int _NumRegistro = -1;

        /// <summary>
        /// Outer worker, which may be null. It is used only to report progress text and to detect a
        /// user cancellation, which is passed on to the current report's worker.
        /// </summary>
        public BackgroundWorker workerThread;

        /// <summary>
        /// Returns IAOPCFORM rows with sage50 true. Each non-blank argument adds an equality
        /// filter, and blank arguments add none, so calling with no arguments returns every such
        /// row. Rows are ordered with the default ones first, then by definition. nombre_pantalla
        /// keeps the empty string when the query fails or the lookup finds nothing.
        /// </summary>
        public DataTable GetRegistrosOpcForm(string tcGrupo = "", string tcEmpresa = "", string tcPantalla = "", string tcAsi = "")
        {
            DataTable loConfig = new DataTable();
            string lcSql = "SELECT *, '' as nombre_pantalla" +
                            " FROM " + DB.SQLDatabase("INFORAUT", "IAOPCFORM") +
                            " WHERE sage50 = " + DB.SQLTrue();
            if (!string.IsNullOrWhiteSpace(tcGrupo))
                lcSql += " AND grupo = " + DB.SQLString(tcGrupo);
            if (!string.IsNullOrWhiteSpace(tcEmpresa))
                lcSql += " AND empresa = " + DB.SQLString(tcEmpresa);
            if (!string.IsNullOrWhiteSpace(tcPantalla))
                lcSql += " AND pantalla = " + DB.SQLString(tcPantalla);
            if (!string.IsNullOrWhiteSpace(tcAsi))
                lcSql += " AND asi = " + DB.SQLString(tcAsi);
            lcSql += " ORDER BY predet desc, definicion";

            if (DB.SQLExec(lcSql, ref loConfig) && loConfig.Rows.Count > 0)
            {
                DataRow loPantalla = null;
                foreach (DataRow loRow in loConfig.Rows)
                {
                    // exporta equal to Proceso means pantalla names a process. Any other value is
                    // looked up as a listing.
                    if (Convert.ToInt32(loRow["exporta"]) == (Int32)InformesConfigurables.TiposExportacionInformesConfigurables.Proceso)
                        loPantalla = FUNCTIONS._GetProceso(loRow["pantalla"].ToString());
                    else
                        loPantalla = FUNCTIONS._GetListado(loRow["pantalla"].ToString());

                    if (loPantalla != null)
                    {
                        loRow["nombre_pantalla"] = loPantalla["nombre"];
                    }
                }
            }

            return (loConfig);
        }

        /// <summary>
        /// Inserts a register row in state 1 (running) and returns whether the insert succeeded.
        /// tnRegistro receives the line number used, even if the insert fails.
        /// </summary>
        private bool _InsertRegistro(DateTime toDate, string tcPantalla, string tcAsi, ref int tnRegistro)
        {
            // Fallback of 1 for when the MAX query fails or returns no row.
            tnRegistro = 1;
            int lnCorrecto = 1; //En ejecución
            DataTable loRegistro = new DataTable();
            // Line numbers are counted per company, group, user and screen, not per asi. If the
            // highest existing line is 4, the next one is 5; with no rows, COALESCE turns the NULL
            // into 0, which gives 1.
            if (DB.SQLExec("SELECT  COALESCE(MAX(LINEA),0) + 1 as nextlinea" +
                            " FROM " + DB.SQLDatabase("INFORAUT", "IAREGISTRO") +
                            " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa)
                            + " AND GRUPO = " + DB.SQLString(_lcGrupo)
                            + " AND USUARIO = " + DB.SQLString(_lcUsuario)
                            + " AND PANTALLA = " + DB.SQLString(tcPantalla)
                            , ref loRegistro) && loRegistro.Rows.Count > 0)
                tnRegistro = Convert.ToInt16(loRegistro.Rows[0]["nextlinea"]);


            // PROCESO starts empty and PILA holds a fixed running text. _UpdateRegistro replaces
            // both when the row is closed.
            return (DB.SQLExec("INSERT INTO " + DB.SQLDatabase("INFORAUT", "IAREGISTRO") +
                        " (EMPRESA, GRUPO, USUARIO, PANTALLA, ASI, HORAINI, PROCESO, CORRECTO, LINEA, PILA) " +
                        "VALUES (" +
                        DB.SQLString(_lcEmpresa) + "," +
                        DB.SQLString(_lcGrupo) + "," +
                        DB.SQLString(_lcUsuario) + "," +
                        DB.SQLString(tcPantalla) + "," +
                        DB.SQLString(tcAsi) + "," +
                        DB.SQLString(toDate) + "," +
                        DB.SQLString("") + "," +
                        DB.SQLString(lnCorrecto) + "," +
                        DB.SQLString(tnRegistro) + ", 'En ejecución')"));
        }

        /// <summary>
        /// Closes the row matched by company, group, user, screen, asi and line. It sets HORAFIN to
        /// now, along with the state, the joined log and the stack text. This class passes 0 for
        /// success and -2 for failure, timeout or early cancel.
        /// </summary>
        public bool _UpdateRegistro(string tcPantalla, string tcAsi, int tnRegistro, int tnEstado, string tcProceso = "", string tcPila = "")
        {
            return (DB.SQLExec("UPDATE " + DB.SQLDatabase("INFORAUT", "IAREGISTRO") +
                                " SET HORAFIN = " + DB.SQLString(DateTime.Now) +
                                ", CORRECTO = " + DB.SQLString(tnEstado) +
                                ", PROCESO = " + DB.SQLString(tcProceso) +
                                ", PILA = " + DB.SQLString(tcPila) +
                                " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa) +
                                " AND GRUPO = " + DB.SQLString(_lcGrupo) +
                                " AND USUARIO = " + DB.SQLString(_lcUsuario) +
                                " AND PANTALLA = " + DB.SQLString(tcPantalla) +
                                " AND ASI = " + DB.SQLString(tcAsi) +
                                " AND LINEA = " + DB.SQLString(tnRegistro)));
        }

        /// <summary>
        /// Returns false when _Errors holds anything. _Errors is not cleared here, so errors left
        /// from an earlier call also make the result false.
        /// </summary>
        public bool _ProcesarInformes(DataTable toInformes, bool tlForzarProceso = false)
        {
            _InformesGenerados.Clear();

            // The filter expression "activa" keeps only rows whose activa column is true. If no
            // row qualifies, an error is added and the method returns false.
            DataRow[] laConfig = toInformes.Select("activa");
            if (laConfig.Count() > 0)
            {
                // Default timeouts in minutes: 15 for listings and 240 for processes. Both are
                // replaced when the configuration loads.
                int lnFinishTimer = 15; //min
                int lnFinishProcess = 240; //min
                //Comprobamos la configuración
                ConfiguracionInformes loConfiguracion = new ConfiguracionInformes();
                if (loConfiguracion._Load())
                {
                    lnFinishTimer = loConfiguracion._Tiempolis;
                    lnFinishProcess = loConfiguracion._Tiempopro;
                }


                DataTable loInformes = laConfig.CopyToDataTable();
                int lnProgress = 1;
                int lnTimerMinutes = lnFinishTimer;
                foreach (DataRow loRow in loInformes.Rows)
                {
                    // Reset before each report. The worker sets it to false as its last step,
                    // which ends the spinning loop below.
                    _keepRunning = true;
                    AbortableBackgroundWorker workerRegistro = new AbortableBackgroundWorker();
                    workerRegistro.WorkerReportsProgress = true;
                    workerRegistro.WorkerSupportsCancellation = true;
                    //Añadimos el evento
                    workerRegistro.DoWork += (s, e) =>
                    {
                        workerRegistro_DoWork(workerRegistro, lnProgress, loRow, tlForzarProceso);
                    };

                    //Ejecutamos la tarea
                    workerRegistro.RunWorkerAsync();

                    // The timeout depends on esproceso. For example, a process with the default of
                    // 240 minutes gives 240 × 60000 = 14,400,000 ms for the timer interval.
                    if (!Convert.ToBoolean(loRow["esproceso"]))
                        lnTimerMinutes = lnFinishTimer;
                    else
                        lnTimerMinutes = lnFinishProcess;

                    lnTimerMinutes = lnTimerMinutes * 60000;
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler
                    // runs alongside the worker and the spinning loop.
                    Timer loTimer = new Timer(lnTimerMinutes);

                    // On timeout the registry row and the report state are set to -2 and the
                    // worker is aborted, so the worker's own closing update and company restore do
                    // not run; the original company is restored here instead.
                    loTimer.Elapsed += (s, e) =>
                    {
                        _Errors.Add(" - [ERROR] : El proceso " + loRow["definicion"].ToString().Trim() + " ha superado el tiempo máximo de ejecución");
                        _LogProceso.Add(" - [ERROR] : El proceso " + loRow["definicion"].ToString().Trim() + " ha superado el tiempo máximo de ejecución");
                        _LogProceso.Add("Fin del envío del informe.");
                        if (_NumRegistro != -1)
                        {
                            _UpdateRegistro(loRow["pantalla"].ToString(), loRow["asi"].ToString(), _NumRegistro, -2,
                            string.Join(Environment.NewLine, _LogProceso));

                            _NumRegistro = -1;
                        }

                        InformesConfigurables loInforme = new InformesConfigurables(loRow["asi"].ToString());
                        loInforme._CambiarEstado(-2);

                        loTimer.Stop();
                        workerRegistro.CancelAsync();
                        workerRegistro.Abort();
                        workerRegistro.Dispose();

                        if (_lcEmpresa.Trim() != loRow["empresa"].ToString().Trim())
                            Usuario._This._Cambiar_Empresa(_lcEmpresa.Trim());

                    };

                    loTimer.Start();
                    // Busy-waits until the worker is no longer busy, a cancel is pending (the
                    // timer handler calls CancelAsync), or the worker has cleared _keepRunning.
                    while (workerRegistro.IsBusy && !workerRegistro.CancellationPending && _keepRunning)
                    {
                        // A user cancel on the outer worker is passed to the report's worker, and
                        // the loop stops waiting.
                        if (workerThread != null && workerThread.CancellationPending)
                        {
                            workerRegistro.CancelAsync();
                            _Errors.Add("Proceso cancelado por el usuario");
                            break;
                        }
                    }

                    loTimer.Stop();
                    // After a user cancel, the remaining reports are skipped.
                    if (workerThread != null && workerThread.CancellationPending)
                        break;
                    lnProgress++;
                }
            }
            else
                _Errors.Add("No ha selecciondo ningún informe para su ejecución.");


            if (_Errors.Count() > 0)
                return (false);
            return (true);
        }

        /// <summary>
        /// Runs one report on the worker's thread. The steps are: switch company, clear the log,
        /// insert the register row, check for an early cancel, process, close the row unless
        /// cancelled, restore the company, then clear _keepRunning.
        /// </summary>
        void workerRegistro_DoWork(BackgroundWorker toBackgroundWorker, int lnProgress, DataRow loRow, bool tlForzarProceso = false)
        {
            DateTime ldHoraIni = DateTime.Now;
            int lnRegistro = 1;
            int lnCorrecto = 1; //En ejecución

            // lcEmp keeps the original company and lcEmpInfo the one now active. The company is
            // restored only when the two differ.
            string lcEmp = _lcEmpresa.Trim();
            string lcEmpInfo = _lcEmpresa.Trim();

            if (workerThread != null)
                workerThread.ReportProgress(lnProgress, "Procesando el informe \"" + loRow["definicion"].ToString().Trim() + "\". Iniciando.");

            //Compropbamos que estamos en la misma empresa que el informe
            if (lcEmpInfo != loRow["empresa"].ToString().Trim())
            {
                if (workerThread != null)
                    workerThread.ReportProgress(lnProgress, "Procesando el informe \"" + loRow["definicion"].ToString().Trim() + "\". Cambio de empresa.");
                Usuario._This._Cambiar_Empresa(loRow["empresa"].ToString());
                lcEmpInfo = loRow["empresa"].ToString().Trim();
            }

            // The log is cleared for each report, so each register row's PROCESO holds only that
            // report's log.
            _LogProceso.Clear();
            _LogProceso.Add("Iniciamos la ejecución del informe (" + loRow["asi"].ToString() + ").");

            if (workerThread != null)
                workerThread.ReportProgress(lnProgress, "Procesando el informe \"" + loRow["definicion"].ToString().Trim() + "\". Insertando registro.");
            //Insertamos el registro
            if (_InsertRegistro(ldHoraIni, loRow["pantalla"].ToString(), loRow["asi"].ToString(), ref lnRegistro))
            {
                _NumRegistro = lnRegistro;
                // A cancel before processing closes the row with state -2 and restores the
                // original company.
                if (toBackgroundWorker.CancellationPending)
                {
                    if (_NumRegistro != -1)
                    {
                        _UpdateRegistro(loRow["pantalla"].ToString(), loRow["asi"].ToString(), lnRegistro, -2,
                        string.Join(Environment.NewLine, _LogProceso));
                        _NumRegistro = -1;
                    }
                    if (lcEmpInfo != lcEmp)
                        Usuario._This._Cambiar_Empresa(lcEmp);
                    return;
                }

                //Realizamos la carga del informe y lo lanzamos
                lnCorrecto = 0;
                if (workerThread != null)
                    workerThread.ReportProgress(lnProgress, "Procesando el informe \"" + loRow["definicion"].ToString().Trim() + "\". Exportando y enviando el informe.");

                // The final state is 0 when processing succeeds and -2 when it fails. Either state
                // is written to the row below.
                if (!_ProcesarInformeFecha(toBackgroundWorker, DateTime.Now, loRow, tlForzarProceso, lnRegistro))
                {
                    if (workerThread != null && toBackgroundWorker != null && !toBackgroundWorker.CancellationPending)
                        workerThread.ReportProgress(lnProgress, "Procesando el informe \"" + loRow["definicion"].ToString().Trim() + "\". Error exportando y enviando el informe.");
                    lnCorrecto = -2;
                }
                else
                {
                    if (workerThread != null && toBackgroundWorker != null && !toBackgroundWorker.CancellationPending)
                        workerThread.ReportProgress(lnProgress, "Procesando el informe \"" + loRow["definicion"].ToString().Trim() + "\". Informe enviando.");

                    // Successful reports are listed as "screen name : definition" in
                    // _InformesGenerados.
                    _InformesGenerados.Add(loRow["nombre_pantalla"].ToString().Trim() + " : " + loRow["definicion"].ToString().Trim());
                }

                // When a cancel is pending, the row is not updated here. After a timeout, the
                // timer handler has already written state -2.
                if (toBackgroundWorker != null && !toBackgroundWorker.CancellationPending)
                    _UpdateRegistro(loRow["pantalla"].ToString(), loRow["asi"].ToString(), lnRegistro, lnCorrecto,
                string.Join(Environment.NewLine, _LogProceso));
            }
            else
            {
                // No row was opened, so nothing is updated. The report still counts as an error.
                _Errors.Add(loRow["definicion"].ToString().Trim() + " : Error generando el registro del informe");
                _LogProceso.Add(" - [ERROR] : Error generando el registro del informe");
            }


            if (workerThread != null && toBackgroundWorker != null && !toBackgroundWorker.CancellationPending)
                workerThread.ReportProgress(lnProgress, "El informe \"" + loRow["definicion"].ToString().Trim() + "\" ha finalizado su procesamiento.");


            if (lcEmpInfo != lcEmp)
            {
                Usuario._This._Cambiar_Empresa(lcEmp);
            }

            // Tells the spinning loop in _ProcesarInformes that this report is done.
            _keepRunning = false;
        }

        bool _keepRunning = false;

        /// <summary>
        /// Returns true only when the report was run and processed successfully. The report is
        /// loaded by asi and given the register line and the worker. It is refused if its Correcto
        /// is 1 (already running). It runs when forced or when its next scheduled date is the same
        /// calendar day as toDate, and only for users with complete access to the screen.
        /// </summary>
        private bool _ProcesarInformeFecha(BackgroundWorker toBackgroundWorker, DateTime toDate, DataRow toRow, bool tlForzarProceso = false, int lnLinea = -1)
        {
            _LogProceso.Add("Inicio de la carga de datos.");
            InformesConfigurables loInforme = new InformesConfigurables(toRow["asi"].ToString());
            loInforme._LineaRegistro = lnLinea;
            loInforme._BackgroundWorker = toBackgroundWorker;
            _LogProceso.Add("Fin de la carga de datos.");

            if (loInforme.Correcto == 1)
            {
                _Errors.Add(toRow["definicion"].ToString().Trim() + " : No se puede continuar con la ejecución ya que el informe se está ejecutando en estos momentos.");
                _LogProceso.Add(" - [ALERTA] : No se puede continuar con la ejecución ya que el informe se está ejecutando en estos momentos.");
                return (false);
            }

            DateTime? ldProgramacion = loInforme._TareaProgramacion._ProximaEjecucion();
            // Only the date parts are compared, so a schedule for today matches whatever the time
            // of day. A schedule for a later day falls to the alert branch, which sets the report
            // state to -2.
            if (tlForzarProceso || (ldProgramacion != null && toDate.Date.CompareTo(ldProgramacion.Value.Date) == 0))
            {
                _LogProceso.Add("Ejecución del informe para la fecha \"" + toDate.ToString("dd/MM/yyyy") + "\".");
                // Without complete access, an error is logged and the report state is set to 2.
                // Control then reaches the final return false.
                if (Usuario._This._Acceso(toRow["pantalla"].ToString()) == _TiposAccesosPantalla.Completo)
                {
                    _LogProceso.Add("Inicio del envío del informe.");
                    if (!loInforme._Procesar(toDate, tlForzarProceso))
                    {
                        _Errors.Add(toRow["definicion"].ToString().Trim() + " : " + loInforme._Error_Message);
                        _LogProceso.Add(" - [ERROR] : " + loInforme._Error_Message);
                        _LogProceso.Add("Fin del envío del informe.");
                        return (false);
                    }
                    else
                    {
                        _LogProceso.Add("Fin del envío del informe.");
                        return (true);
                    }
                }
                else
                {
                    _Errors.Add(toRow["definicion"].ToString().Trim() + " : No se puede continuar con la ejecución ya que el usuario no tiene acceso al informe.");
                    _LogProceso.Add(" - [ERROR] " + toRow["definicion"].ToString().Trim() + " : No se puede continuar con la ejecución ya que el usuario no tiene acceso al informe.");
                    loInforme._CambiarEstado(2);
                }
            }
            else
            {
                string lcError = "";
                // A null next run means the report is either disabled or outside its date range,
                // and _Habilitado decides which message is built.
                if (ldProgramacion == null)
                {
                    lcError = "[ALERTA] : La fecha a evaluar \"" + toDate.ToString("dd/MM/yyyy") + "\"";
                    if (loInforme._TareaProgramacion._Habilitado)
                        lcError += " no esta dentro del rango de fechas del informe (" + loInforme._TareaProgramacion._FechaIni.ToString("dd/MM/yyyy") + " - " + loInforme._TareaProgramacion._FechaFin.ToString("dd/MM/yyyy") + ").";
                    else
                        lcError += " no se tendrá en cuenta ya que el informe está deshabilitado.";
                }
                else
                {
                    lcError = "[ALERTA] : La próxima ejecución del informe esta programada para el \"" + loInforme._TareaProgramacion._ProximaEjecucion().Value.ToString("dd/MM/yyyy") + "\".";
                }

                // Every case where the report is not due sets its state to -2, records the alert
                // as an error, and returns false.
                loInforme._CambiarEstado(-2);
                _Errors.Add(lcError);
                _LogProceso.Add(lcError);
            }

            return (false);
        }
    }
}
