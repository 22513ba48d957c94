/*
 * Creates a new fiscal year for a company group, or copies data between two existing years, using
 * the mode, years and dates held in the static Config. _Execute runs the before hook and prepares
 * a log folder. It then either restores a server backup of the origin database under the
 * destination name and prunes and resets its tables, or copies missing masters, documents and
 * templates into the destination. Both paths run add-ons, switch the default year around the
 * opening calculations and publish the result to Config._oResul. Helpers share private "current
 * table" fields set by their callers, and each _TextStep assignment advances the worker's progress
 * bar.
 */
using CallaBex.S50.Addons;
using CallaBex.S50.NuevoEjercicio.DataAccess;
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.contabilidad;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static brinoria.db.DB;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class NuevoEjercicio
    {
        #region Atributos

        /// <summary>
        /// Last failure or incident text. Fatal steps overwrite it, while the stock and
        /// provisional-opening loops append one line per company. After a successful run it can
        /// therefore still hold non-fatal messages, and those later turn the notification icon to
        /// "error".
        /// </summary>
        public string _Error_Message = "";
        public bool _ExisteError;
        /// <summary>
        /// Set to true at the end of _Execute whatever the outcome; it says the process ran, not
        /// that it succeeded.
        /// </summary>
        public bool _Ejecutado;
        /// <summary>
        /// Becomes true only in new-year mode, once the database has been restored, adjusted and
        /// registered in EJERCICI. It is set before the add-ons run, so a later add-on failure
        /// still leaves it true.
        /// </summary>
        public bool _CreadoEjercicio;
        /// <summary>
        /// Data access used by ControlesExisteBBDD to decide whether an existing destination
        /// database belongs to a group. The private constructor always creates EjercicioDA; the
        /// injecting constructor takes any implementation.
        /// </summary>
        private CallaBex.S50.NuevoEjercicio.Interficies.IEjercicioDA _nuevoEjercicioDA;
        /// <summary>
        /// Computed in CrearEjercicio_AjustarFinal: true when today is on or after the new year's
        /// start date, which makes the new year the default in EJERCICI.
        /// </summary>
        private bool _EjerNuevoMarcarPredet;
        /// <summary>
        /// Server-side backup folder, read during the new-year checks and reused by both backup and
        /// restore, so those must run after CrearEjercicio_Comprobaciones_Previas.
        /// </summary>
        private string _CarpetaBackupServidorSql = string.Empty;
        /// <summary>
        /// Upper-case table names typed ESPECIAL and CORE in Config._dtTablas, filled by
        /// ObtenerTablasInformacion. TraspasarDatos reads the first list without a null check, so
        /// it must be loaded before any transfer.
        /// </summary>
        private List<string> _lstTablasEspeciales;
        private List<string> _lstTablasCore;
        /// <summary>
        /// Owner name passed to the first restore attempt; the fallback through the sa login passes
        /// the current connection user instead.
        /// </summary>
        private string _UserPropBd = "Sage50";
        /// <summary>
        /// This and the next fields hold the table, master key, file, qualified destination table,
        /// WHERE condition and master code being processed. CrearEjercicio_AjustarTablasGestion and
        /// ObtenerTablasConfig read them instead of taking parameters, so callers must set them
        /// first.
        /// </summary>
        private string _TablaAct = string.Empty;
        private string _ClaveAct = string.Empty;
        private string _FicheroAct = string.Empty;
        private string _TablaBdAct = string.Empty;
        private string _CondicionAct = string.Empty;
        private string _MaestroAct = string.Empty;
        /// <summary>
        /// Copies of the group options for extending offers and keeping offer history, refreshed on
        /// every call to CrearEjercicio_AjustarTablasGestion.
        /// </summary>
        private bool _OfertasExtender;
        private bool _OfertasHistorico;
        /// <summary>
        /// Rows of the COMUNES config table whose db is GESTION, reloaded at the start of
        /// TraspasarMaestros; ObtenerTablasConfig looks up subtable link fields in it.
        /// </summary>
        private DataTable _dtConfigTablas = new DataTable();
        /// <summary>
        /// Cached key from ObtenerClave, computed once per instance and then returned unchanged.
        /// </summary>
        private string _ClaveRegistro = string.Empty;
        private string _MacAddressEnc = string.Empty;
        /// <summary>
        /// Folder chosen by CreateFolder; CreateLogFile places the log in it, so the two must run
        /// in that order.
        /// </summary>
        private string _FolderTmp = "";
        private BackgroundWorker _oWorker = null;
        /// <summary>
        /// Step budget for the progress bar, set by CrearEjercicio or Traspasar. While it is zero
        /// ActualizarBarraProgreso reports nothing, which is the case during CreateFolder and
        /// CreateLogFile.
        /// </summary>
        private int _TotalSteps = 0;
        private int _StepActual = 0;
        /// <summary>
        /// Set by the validation error handler while add-on validation runs;
        /// NuevoEjercicioAdddonsValidar resets it first and returns its negation.
        /// </summary>
        private bool _ErrorValidacionAddons;

        /// <summary>
        /// Event raised with the detail text each time _TextStepDetalle changes. It is invoked
        /// synchronously on the thread that set the text, which is the worker thread when _Execute
        /// runs under a BackgroundWorker.
        /// </summary>
        protected internal delegate void _Mostrar_Progreso(string message);
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;

        private string _cTextStep = "";
        /// <summary>
        /// Main step caption. A non-empty value counts one progress step and is copied into
        /// _TextStepDetalle; an empty or null value is ignored entirely and does not advance the
        /// bar.
        /// </summary>
        public string _TextStep
        {
            get { return _cTextStep; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _cTextStep = value;
                    // Actualizar progreso
                    ActualizarBarraProgreso();
                    // Actualizar detalle
                    _TextStepDetalle = value;
                }
            }
        }
        private string _cTextStepDetalle = "";

        /// <summary>
        /// Detail caption: a non-empty value is stored and forwarded to _Mostrar_Progreso_Async,
        /// while empty or null values are dropped.
        /// </summary>
        public string _TextStepDetalle
        {
            get { return _cTextStepDetalle; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _cTextStepDetalle = value;
                    // Actualizar detalle
                    ActualizarProgresoDetalle();
                }
            }
        }

        private DataTable _dtEmpresas;

        /// <summary>
        /// Group companies loaded on first use, with the current company first. If loading finds
        /// none, the backing field stays null and every access queries again.
        /// </summary>
        private DataTable _Empresas
        {
            get
            {
                if (_dtEmpresas == null)
                {
                    ObtenerEmpresas();
                }

                return _dtEmpresas;
            }
        }

        #endregion Atributos

        #region Constructores

        /// <summary>
        /// Keeps the mode already in Config. Config._Tipo is read as the argument before
        /// ConstructorPrivado reloads Config, so the value survives the reload.
        /// </summary>
        public NuevoEjercicio()
        {
            ConstructorPrivado(Config._Tipo, false);
        }

        public NuevoEjercicio(Config.eModo loModo)
        {
            ConstructorPrivado(loModo, false);
        }

        public NuevoEjercicio(Config.eModo loModo, bool tlAutomatico)
        {
            ConstructorPrivado(loModo, tlAutomatico);
        }

        /// <summary>
        /// Constructor parametrizado con la Capa de Acceso a Datos PT
        /// </summary>
        /// <param name="NuevoEjercicioDA"></param>
        public NuevoEjercicio(CallaBex.S50.NuevoEjercicio.Interficies.IEjercicioDA NuevoEjercicioDA)
        {
            // Only the data access is set here. Config is not reloaded, and the mode and automatic
            // flag keep whatever values Config already holds.
            _nuevoEjercicioDA = NuevoEjercicioDA;
        }

        /// <summary>
        /// Clears _ConservarTipo before Config.CargarDatos and assigns mode and automatic flag
        /// after it, so the loaded configuration cannot replace the requested mode.
        /// </summary>
        private void ConstructorPrivado(Config.eModo loModo, bool tlAutomatico)
        {
            _nuevoEjercicioDA = new EjercicioDA();
            Config._ConservarTipo = false;
            Config.CargarDatos();
            Config._Tipo = loModo;
            Config._Automatico = tlAutomatico;
        }

        /// <summary>
        /// Ejecutar proceso nuevo ejercicio
        /// </summary>
        /// <param name="toWorker"></param>
        /// <returns></returns>
        public bool _Execute(BackgroundWorker toWorker = null)
        {
            // Result of the create or transfer path. Every later step of this method runs
            // regardless of it, including the add-on property changes and the after hook.
            bool lbOk = false;

            // Guardar BackgroundWorker
            _oWorker = toWorker;

            // Gestionar PREPOST Sage50.NuevoEjercicio - Enviar Before.
            LanzarEventExecution(TipoExecute.Before);

            // Obtener carpeta temporal
            CreateFolder();
            // Obtener nombre fichero log
            CreateLogFile();
            // Validar tablas y campos básicos de sistema
            TablaSistema();

            // Crear o traspasar datos
            if (Config._Tipo == Config.eModo.Nuevo)
            {
                // Crear ejercicio
                lbOk = CrearEjercicio();
            }
            else
            {
                // Traspasar datos entre ejercicios existentes
                lbOk = Traspasar();
            }

            // Guardar resultado
            GuardarResultado(lbOk);

            // Nuevo ejercicio realizado
            _Ejecutado = true;

            // Eliminar fichero validaciones de licencia (si existe)
            Config._NuevoEjercicioValida._DeleteVariable(false);

            // Notificación
            if (!Config._EjecutandoAsistente)
            {
                // Runs after GuardarResultado because it reads Config._oResul._Existe_Error to
                // skip notifying on failure; it is skipped entirely when the wizard is running.
                _CrearNotificacion();
            }

            // The mode is passed as a pair of 0/1 flags: (1, 0) for a new year and (0, 1) for a
            // transfer.
            LICENCIAS._SincronizarLicencia((Config._Tipo == Config.eModo.Nuevo ? 1 : 0), (Config._Tipo == Config.eModo.Nuevo ? 0 : 1));

            //Propiedades para marcar el inmoviliz y el nom a NO en cambio automático en el nuevo ejercicio
            bool llCambioAutomatico = true;
            // Each add-on whose value implements IModulo receives the same flag by reference in
            // turn, so a module sees any change made by the ones before it. Null entries and other
            // types are skipped.
            foreach (var item in AddonsController.Instance.AddonsManager.GetAddons())
            {
                if (item.Value != null && item.Value is IModulo)
                {
                    ((IModulo)item.Value)._CambioAutomatico(ref llCambioAutomatico);
                    ((IModulo)item.Value)._CambiarPropiedadesAddons(true);
                }
            }

            // Gestionar PREPOST Sage50.NuevoEjercicio - Enviar After.
            LanzarEventExecution(TipoExecute.After);

            // The caller gets only the flag; the detailed message is in _Error_Message and in
            // Config._oResul.
            return lbOk;
        }

        /// <summary>
        /// Deletes the apertura rows for the current COMUNES database when that table exists in
        /// zallaviasys. It always returns true, and _Execute does not check the result.
        /// </summary>
        private bool TablaSistema()
        {
            string lcSql = string.Empty;

            // Eliminar registro aperturas de comunes
            if (DB.SQLExisteTabla("apertura", "zallaviasys"))
            {
                // Matches rows by the name of the current COMUNES database, so rows for other
                // COMUNES databases stay.
                lcSql = "Delete from " + SQLDatabase("zallaviasys", "apertura") + " where comunes = " + SQLString(DB.DbComunes);
                this.SQLExec(lcSql);
            }
            return true;
        }

        /// <summary>
        /// Group-level file backup taken before a year is created. It returns true without doing
        /// anything when backups are off or no path is set. A thrown exception or a non-blank
        /// _ErrorMessage on the backup object both stop creation with a message.
        /// </summary>
        private bool CopiaSeguridad()
        {
            if (!Config._GrupoEmpConfig._General._Copiaseguridad ||
                            (Config._GrupoEmpConfig._General._Copiaseguridad && string.IsNullOrEmpty(Config._GrupoEmpConfig._General._Rutacopiaseguridad)))
            {
                return true;
            }
            _Error_Message = "";
            _TextStep = "Realizando copia seguridad";
            string lcRuta = Config._GrupoEmpConfig._General._Rutacopiaseguridad;
            Functions._SaveLog(Functions._logFile, "Creada la copia de seguridad en la ruta: " + lcRuta + ".", false, true);
            CopiaSeguridad loCopiaSeguridad = new CopiaSeguridad(Config._GrupoEmpAct, lcRuta, "", Config._GrupoEmpConfig._GrupoEmpresa._CopiaReports, false, false, false, 1, false, "", "", 1, Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe")), DB.VersionSQLServer);
            // The origin year is the one backed up, since it is the year about to be cloned.
            loCopiaSeguridad._Ejercicio = Config._oDatos._EjerOrigen;
            try
            {
                loCopiaSeguridad._EjecutarCopia();
            }
            catch (Exception ex)
            {
                this._Error_Message = "No se ha podido realizar la copia de seguridad " + Environment.NewLine + ex.Message + ".";
                return false;
            }

            if (!string.IsNullOrWhiteSpace(loCopiaSeguridad._ErrorMessage))
            {
                this._Error_Message = "Se ha producido un error al realizar la copia de seguridad " + Environment.NewLine + loCopiaSeguridad._ErrorMessage + ".";
                return false;
            }
            Functions._SaveLog(Functions._logFile, "Copia de seguridad finalizada.", false, true);
            return true;
        }

        /// <summary>
        /// Transfer mode: copies data into a destination year whose database already exists.
        /// Validation and copy failures stop it, while an opening-stock failure is only logged. The
        /// default year is switched to the destination only around the stock calculation and then
        /// switched back.
        /// </summary>
        private bool Traspasar()
        {
            _TextStepDetalle = "Inicio proceso traspaso datos entre ejercicios";
            // Ejercicio predet cambiar
            string lcAnyPredet = "";
            string lcAnyVar = "";
            // Eight fixed steps, plus one when opening stock is on. The _TextStep setter counts
            // more steps than this, one per master code and document type, so the percentage is
            // capped at 100.
            _TotalSteps = 8;
            _TotalSteps += (Config._GrupoEmpConfig._General._Stockinicial != false ? 1 : 0);
            _StepActual = 0;

            // Validar parámetros pantalla
            if (!Comprobar_Parametros())
            {
                Functions._SaveLog(Functions._logFile, "Error en la comprobación de parámetros " + _Error_Message + ".", true, true);
                return false;
            }

            // Comprobaciones y datos previos
            if (!Traspasar_Comprobaciones_Previas())
            {
                Functions._SaveLog(Functions._logFile, "Error en las comprobaciones previas " + _Error_Message + ".", true, true);
                return false;
            }

            // Add-ons. Ejecutar validación estática.
            if (!NuevoEjercicioAdddonsValidar())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message, true, true);
                return false;
            }

            // Traspasar maestros
            if (!TraspasarMaestros())
            {
                Functions._SaveLog(Functions._logFile, "Error al traspasar maestros " + _Error_Message + ".", true, true);
                return false;
            }

            // Traspasar documentos
            if (!TraspasarDocumentos())
            {
                Functions._SaveLog(Functions._logFile, "Error al traspasar documentos " + _Error_Message + ".", true, true);
                return false;
            }

            // Traspasar plantillas de documentos
            if (!TraspasarPlantillas())
            {
                Functions._SaveLog(Functions._logFile, "Error al traspasar plantillas de documentos " + _Error_Message + ".", true, true);
                return false;
            }

            // Add-ons. Ejecutar metódo nuevo ejercicio implementadas por Add-ons.
            if (!NuevoEjercicioAdddons())
            {
                Functions._SaveLog(Functions._logFile, "Error al ejecutar nuevo ejercicio en los add-ons " + _Error_Message + ".", true, true);
                return false;
            }

            // Ejercicio predet cambiar
            this.EjercicioPredet(ref lcAnyPredet, ref lcAnyVar);
            // Makes the destination both the default year and the session year, so the stock
            // calculation below works against the new data.
            this.EjercicioPredetCambiar(Config._oDatos._EjerDestino, Config._oDatos._EjerDestino);

            // Cálculo stock inicial
            if (!this.CrearEjercicio_CalculoStockInicial())
            {
                Functions._SaveLog(Functions._logFile, "Incidencia al realizar el cálculo de stock inicial (" + _Error_Message + ").", false, true);
            }

            // Ejercicio predet cambiar
            this.EjercicioPredetCambiar(lcAnyPredet, lcAnyPredet);

            // Cambiar el ejercicio al inicial y actualizar la ruta del servidor de trabajo
            var loCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
            // Returns the working year to the session year that EjercicioPredet read before the
            // switch.
            loCambioEjercicio._Cambiar(lcAnyVar);

            Functions._SaveLog(Functions._logFile, "Se ha realizado el traspaso de datos.", false, true);

            return true;
        }

        /// <summary>
        /// Transfer-mode checks. The destination database name must be known and exist on the
        /// server, the apertura table must exist, and COMUNES must hold a non-empty tabsys table.
        /// The first failing check sets _Error_Message and ends the method.
        /// </summary>
        private bool Traspasar_Comprobaciones_Previas()
        {
            _TextStep = "Comprobaciones previas";

            if (string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                _Error_Message = "No se ha podido obtener el nombre de la base de datos destino,  imposible traspasar datos " + Config._oDatos._EjerDestino;
                return false;
            }
            if (!DB._SQLExisteBBDD(Config._oDatos._BdDestino))
            {
                _Error_Message = "La base de datos " + Config._oDatos._BdDestino + " no existe en el servidor, imposible traspasar datos.";
                return false;
            }
            if (!SQLExisteTabla("apertura", "zallaviasys"))
            {
                _Error_Message = "No existe la tabla APERTURA en la base de datos SAGESYS necesaria para continuar el proceso.";
                return false;
            }

            // Comprobaciones tabla TabSys
            if (!CrearEjercicio_Comprobar_TabSys())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies every master code that is present in the origin and missing in the destination,
        /// for each main entry of Config._dtMaestros. Each code runs in its own transaction, so a
        /// failed code is rolled back alone and the loop carries on. The result is false if any
        /// code failed.
        /// </summary>
        private bool TraspasarMaestros()
        {
            bool llResult = true;
            string lcTabla = "";
            string lcComentarioTabla = "";
            DataTable lMaestros = new DataTable();

            // Recuperamos las tablas de información
            ObtenerTablasInformacion();

            _TextStep = "Traspasar maestros";
            Functions._SaveLog(Functions._logFile, "Traspasar maestros.", false, true);

            // Reloaded on every call, so ObtenerTablasConfig sees the current field links for
            // subtables.
            _dtConfigTablas = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(DB.DbComunes, "config") + " where db='GESTION'", ref _dtConfigTablas, 0, false);
            // Filtering on the boolean column principal keeps only main master tables; subtables
            // are handled per code in TraspasarMaestroPrincipal.
            DataRow[] lPrincipal = Config._dtMaestros.Select("principal");

            foreach (DataRow Dr in lPrincipal)
            {
                _ClaveAct = Convert.ToString(Dr["clave"]).ToUpper().Trim();
                lcTabla = Convert.ToString(Dr["tabla"]).ToUpper().Trim();
                _FicheroAct = Convert.ToString(Dr["fichero"]).ToUpper().Trim();
                // Uses the comment column, lower-cased, as the label in progress text; when it is
                // blank, the lower-cased master key is used instead.
                lcComentarioTabla = (!string.IsNullOrWhiteSpace(Convert.ToString(Dr["comentario"]).ToLower().Trim()) ? Convert.ToString(Dr["comentario"]).ToLower().Trim() : _ClaveAct.ToLower().Trim());

                _TextStep = "Traspasar maestros " + _ClaveAct;
                // Set difference by codigo: origin codes A, B, C against destination A, C give
                // just B. Codes already in the destination are never overwritten here.
                DB.SQLExec("Select codigo From " + DB.SQLDatabaseReal(Config._oDatos._BdOrigen, lcTabla) + " Where Codigo Not In (Select Codigo From " + DB.SQLDatabaseReal(Config._oDatos._BdDestino, lcTabla) + ")", ref lMaestros, 0, false);
                if (lMaestros != null && lMaestros.Rows.Count > 0)
                {
                    foreach (DataRow drMaestro in lMaestros.Rows)
                    {
                        _MaestroAct = Convert.ToString(drMaestro["codigo"]);
                        // Reset for each code, because TraspasarMaestroPrincipal changes _TablaAct
                        // to subtable names while it works.
                        _TablaAct = lcTabla;
                        _TextStep = "Traspasar " + lcComentarioTabla + " con código " + _MaestroAct.Trim();
                        Functions._SaveLog(Functions._logFile, _TextStep, false, true);

                        // The transaction wraps the main row and all its subtables, so they are
                        // committed or rolled back together.
                        DB.SQLBegin();
                        if (TraspasarMaestroPrincipal())
                        {
                            DB.SQLCommit();
                        }
                        else
                        {
                            llResult = false;
                            Functions._SaveLog(Functions._logFile, "Se ha producido incidencia al traspasar maestro " + _Error_Message + ".", true, true);
                            DB.SQLRollback();
                        }
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(lMaestros);

            return llResult;
        }

        /// <summary>
        /// Copies one master row (_MaestroAct) from origin to destination, then each of its
        /// subtables. For subtables, destination rows matching the code are deleted first and then
        /// copied again, so they are replaced instead of duplicated. The first failing copy returns
        /// false, and the caller rolls back.
        /// </summary>
        private bool TraspasarMaestroPrincipal()
        {
            string lcDelete = string.Empty;
            List<string> lsCampos = null;

            // The current fields are set before TraspasarDatos because the special-table
            // adjustment it may call reads them.
            _CondicionAct = " codigo = " + SQLString(_MaestroAct);

            _TablaBdAct = SQLDatabaseReal(Config._oDatos._BdDestino, _TablaAct);

            if (!TraspasarDatos(Config._oDatos._EjerOrigen, _TablaAct, _CondicionAct))
            {
                return false;
            }

            DataRow[] lArrSubTabla = null;
            //Miramos si hay subtablas
            lArrSubTabla = Config._dtMaestros.Select("fichero='" + _FicheroAct + "' and principal = false", "tabla");

            foreach (DataRow Dr in lArrSubTabla)
            {
                _TablaAct = Convert.ToString(Dr["tabla"]).ToUpper().Trim();
                _TablaBdAct = SQLDatabaseReal(Config._oDatos._BdDestino, _TablaAct);
                _CondicionAct = "";

                lsCampos = null;

                // Link fields come from the GESTION config table when present, otherwise from this
                // row's config column; with neither, the subtable is skipped.
                if (ObtenerTablasConfig(Convert.ToString(Dr["config"]), out lsCampos))
                {
                    foreach (string lcCampo in lsCampos)
                    {
                        // One pass per link field: a subtable linked by two fields is deleted and
                        // copied once for each field that matches the code.
                        _CondicionAct = lcCampo + " = " + SQLString(_MaestroAct);

                        lcDelete = "delete from " + _TablaBdAct + " Where " + _CondicionAct;
                        SQLExec(lcDelete);

                        if (!TraspasarDatos(Config._oDatos._EjerOrigen, _TablaAct, _CondicionAct))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies rows matching tcCondicion from the year tcBd into the destination. An article's
        /// discount rows in transfer mode go through TraspasarDatosDescuen, and everything else
        /// goes through the generic copy. Special tables then get their per-table adjustment,
        /// limited by _CondicionAct, and LIN_DESC also pulls the lines it references. Only the copy
        /// result is returned.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        private bool TraspasarDatos(string tcBd, string tcTabla, string tcCondicion)
        {
            bool llResult = false;
            bool llTraspasar = true;

            //Miramos si hay que traspasar las líneas descuentos con información del ejercicio, cliente...
            llResult = TraspasarDatosDescuen(tcBd, tcTabla, tcCondicion, out llTraspasar);
            //Si no lo hay que hacer ya lo había hecho la función anterior al traspaso normal
            if (llTraspasar)
            {
                // Runs only when the discount path did not already handle the table.
                llResult = Functions._TraspasarDatosEjer(tcBd, "", tcTabla, tcCondicion);
            }
            if (!llResult)
            {
                // Copies the helper's message so the caller's log entry shows why the copy failed.
                this._Error_Message = Functions._Error_Message;
            }

            if (_lstTablasEspeciales.Contains(_TablaAct))
            { //Si es una tabla que casca en edición y salvar, nos aseguramos que no tiene. nada extraño
                CrearEjercicio_AjustarTablasGestion();
            }

            //Miramos si hay que traspasar datos de alguna tabla, cuando sea la fase de maestros
            TraspasarDatosTabla(tcBd, tcTabla, tcCondicion);

            return llResult;
        }

        /// <summary>
        /// Only LIN_DESC triggers a follow-up copy; for other tables this does nothing.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        private void TraspasarDatosTabla(string tcBd, string tcTabla, string tcCondicion)
        {
            if (tcTabla.ToUpper().Trim() == "LIN_DESC")
            {
                TraspasarDatosLin_desc(tcBd, tcTabla, tcCondicion);
            }
        }

        /// <summary>
        /// For the current article's LIN_DESC rows, finds the distinct line codes they use in the
        /// origin. Each LINEAS row whose code is absent from the destination is copied, so the
        /// copied discounts point to existing lines. Copy results are not checked.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        private void TraspasarDatosLin_desc(string tcBd, string tcTabla, string tcCondicion)
        {
            string lcSql = string.Empty;
            DataTable dt = new DataTable();

            string tlsBdOrigen = SQLDatabaseReal(Config._oDatos._BdOrigen, tcTabla);
            lcSql = "SELECT distinct CODIGO FROM " + tlsBdOrigen + " where articulo = " + SQLString(_MaestroAct);
            DB.SQLExec(lcSql, ref dt, 0, false);

            if (dt == null || dt.Rows.Count == 0)
            {
                FUNCTIONS._DisposeDatatable(dt);
                return;
            }

            DataTable dt2 = new DataTable();

            // Reads all destination LINEAS codes once and checks each origin code in memory,
            // instead of running one query per code.
            string tcBdDestino = SQLDatabaseReal(Config._oDatos._BdDestino, "LINEAS");
            lcSql = "SELECT CODIGO FROM " + tcBdDestino;
            DB.SQLExec(lcSql, ref dt2, 0, false);

            if (dt2 == null)
            {
                FUNCTIONS._DisposeDatatable(dt);
                FUNCTIONS._DisposeDatatable(dt2);
                return;
            }
            string lcCondicion;

            foreach (DataRow dr in dt.Rows)
            {
                string lcCodigo = Convert.ToString(dr["codigo"]);
                // Codes are compared exactly as stored, so codes that differ only in padding or
                // case count as different.
                var Linea = dt2.AsEnumerable().Where(x => x.Field<string>("codigo") == lcCodigo).FirstOrDefault();

                if (Linea == null)
                {
                    lcCondicion = " codigo = " + SQLString(lcCodigo);

                    Functions._TraspasarDatosEjer(tcBd, "", "LINEAS", lcCondicion);
                }
            }

            FUNCTIONS._DisposeDatatable(dt);
            FUNCTIONS._DisposeDatatable(dt2);
        }

        /// <summary>
        /// In transfer mode, for table DESCUEN of master ARTICULO, copies the article's discount
        /// rows and renumbers linia per client after the highest linia the destination already has
        /// for that client. llTraspasar tells TraspasarDatos whether the generic copy is still
        /// needed. It is true when this path does not apply or the destination could not be read,
        /// and false when this path handled the rows or there was nothing to copy.
        /// </summary>
        private bool TraspasarDatosDescuen(string tcBd, string tcTabla, string tcCondicion, out bool llTraspasar)
        {
            string lcSql = string.Empty;

            if (Config._Tipo == Config.eModo.Nuevo || _ClaveAct.ToUpper() != "ARTICULO" || tcTabla.ToUpper() != "DESCUEN")
            {//Si no es descuento en el traspaso de maestros saldremos.

                llTraspasar = true;
                return true;
            }

            DataTable dt = new DataTable();

            string tlsBdOrigen = SQLDatabaseReal(Config._oDatos._BdOrigen, tcTabla);
            // Ordered by client so that all rows of one client are consecutive; the client-change
            // test below relies on this to restart numbering only once per client.
            lcSql = "SELECT * FROM " + tlsBdOrigen + " where articulo = " + SQLString(_MaestroAct) + " order by cliente, linia";

            DB.SQLExec(lcSql, ref dt, 0, false);
            if (dt == null || dt.Rows.Count == 0)
            {
                FUNCTIONS._DisposeDatatable(dt);
                llTraspasar = false;
                return true;
            }

            DataTable dt2 = new DataTable();

            string tcBdDestino = SQLDatabaseReal(Config._oDatos._BdDestino, tcTabla);
            lcSql = "SELECT * FROM " + tcBdDestino;

            // A single snapshot of the destination. Rows inserted in the loop are not in it, and
            // numbering within a client continues in lnLinia instead.
            DB.SQLExec(lcSql, ref dt2, 0, false);
            if (dt2 == null)
            {
                FUNCTIONS._DisposeDatatable(dt2);
                FUNCTIONS._DisposeDatatable(dt);
                llTraspasar = true;
                return true;
            }

            llTraspasar = false;

            int lnLinia = 0;
            string lcClienteAnt = string.Empty;

            foreach (DataRow dr in dt.Rows)
            {
                string lcCliente = Convert.ToString(dr["cliente"]);
                int lnLiniaOrigen = Convert.ToInt32(dr["linia"]);

                // On each new client the counter restarts from the destination's highest linia for
                // that client, or from 0 if it has none. Example: the destination has linia 1 to 3
                // for client C and the origin has two rows for C, so they are copied as linia 4
                // and 5.
                if (string.IsNullOrWhiteSpace(lcClienteAnt) || lcCliente != lcClienteAnt)
                {
                    lnLinia = 0;
                    if (dt2.AsEnumerable().Where(row => row.Field<string>("cliente") == lcCliente).ToList().Count() > 0)
                    {
                        // The check on the line before avoids calling Max on an empty sequence,
                        // which would throw.
                        lnLinia = dt2.AsEnumerable().Where(row => row.Field<string>("cliente") == lcCliente).Max(row => row.Field<int>("linia"));
                    }
                    lcClienteAnt = lcCliente;
                }
                lnLinia += 1;

                // The source row is found by client and its original linia; the dictionary then
                // overrides linia in the copied row with the new number.
                string lcCondicion = " cliente = " + SQLString(lcCliente) + " and linia = " + SQLString(lnLiniaOrigen);

                Dictionary<string, string> loDic = new Dictionary<string, string>();
                loDic.Add("linia", Convert.ToString(lnLinia));

                // Stops at the first failed row and returns false. Rows already copied sit in the
                // caller's transaction, which the caller then rolls back.
                if (!Functions._TraspasarDatosEjer(tcBd, "", tcTabla, lcCondicion, loDic))
                {
                    return false;
                }
            }

            FUNCTIONS._DisposeDatatable(dt2);
            FUNCTIONS._DisposeDatatable(dt);

            return true;
        }

        /// <summary>
        /// Copies the documents selected in the group's transfer settings, with work certifications
        /// first. Per-item failures are logged and not passed on: the method returns true in every
        /// case, and the collected document messages are written to the log at the end.
        /// </summary>
        private bool TraspasarDocumentos()
        {
            bool llResult = true;

            _TextStep = "Traspasando documentos";
            Functions._SaveLog(Functions._logFile, "Traspasar documentos.", false, true);

            List<GrupoEmpConfig.TraspasoDatos.Dato> lstOrdena = OrdenarLista();

            foreach (GrupoEmpConfig.TraspasoDatos.Dato loItem in lstOrdena)
            {

                string lcClave = Convert.ToString(loItem._Clave);
                if (!string.IsNullOrWhiteSpace(lcClave))
                {
                    // Items whose key has no entry in Config._dicDocumentos are skipped.
                    Config.eTipoDato leTipoDato = Config.GetTipoDato(lcClave);
                    List<IDocDetalle> lstDetalle = new List<IDocDetalle>();

                    //Comprobamos que la clave esté contemplada en el diccionario
                    if (Config._dicDocumentos.TryGetValue(leTipoDato, out lstDetalle))
                    {
                        lstDetalle = Config._dicDocumentos[leTipoDato];
                        IDatos loDocumento = Config.GetClaseDatos(leTipoDato);
                        //Si no hacemos nada y si no traspasar respecto a ese dato
                        if (loItem._PresentarDetalleDoc == 0 && loItem._Traspasar == 0)
                        {
                            lstDetalle = new List<IDocDetalle>();
                        }
                        //Si mostramos detalle y es visible el tema del traspaso miramos la opcion automática que si el traspaso es 1 no se mira nada
                        //Sino miramos si esta seleccionado
                        if (loItem._PresentarDetalle == 1 && loItem._Visible == true)
                        {
                            if (!(Config._Automatico && loItem._Traspasar == 1))
                            {
                                lstDetalle = (from x in lstDetalle
                                              where (x._sel == true)
                                              select x).ToList();
                            }
                        }
                        //Si falla alguno no nos importa seguimos traspasando, lo pondremos en el log
                        TraspasarDocumentosLista(loDocumento, lstDetalle, loItem._Nombre);
                    }
                }
            }


            Functions._GuardarLogLista(Config._listMsgLogDocumentos);

            return llResult;
        }

        /// <summary>
        /// Two passes keep the configured order within each group: first every item with key
        /// CertificObra, then all the others.
        /// </summary>
        private List<GrupoEmpConfig.TraspasoDatos.Dato> OrdenarLista()
        {
            List<GrupoEmpConfig.TraspasoDatos.Dato> lstRetorno = new List<GrupoEmpConfig.TraspasoDatos.Dato>();

            //Máxima prioridad a Certificaciones Obra, después el resto
            Config._GrupoEmpConfig._TraspasoDatos._Items.AsEnumerable().Where(x => (x._Clave == "CertificObra")).ToList().ForEach(x => { lstRetorno.Add(x); });

            Config._GrupoEmpConfig._TraspasoDatos._Items.AsEnumerable().Where(x => (x._Clave != "CertificObra")).ToList().ForEach(x => { lstRetorno.Add(x); });
            return lstRetorno;


        }

        /// <summary>
        /// Copies document templates and their client, line and client-article tables in one
        /// transaction, inserting only rows whose key is not already in the destination. Each step
        /// runs only if the previous one succeeded, and any failure rolls back all of them.
        /// </summary>
        private bool TraspasarPlantillas()
        {
            bool llResult = true;

            _TextStep = "Traspasando plantillas de documentos";
            Functions._SaveLog(Functions._logFile, "Traspasar plantillas de documentos.", false, true);

            //Sacamos las bases de datos para cada ejercicio
            string lcBdOrigen = SQLDatabaseReal(Config._oDatos._BdOrigen, "C_PLANT");
            string lcBdDestino = SQLDatabaseReal(Config._oDatos._BdDestino, "C_PLANT");

            SQLBegin();
            //Traspasamos el c_plant
            llResult = DB.SQLExec("INSERT INTO " + lcBdDestino + @"
                                SELECT * FROM " + lcBdOrigen + @"
                                    WHERE NOT EXISTS(SELECT CODIGO FROM " + lcBdDestino + @"
                                    WHERE " + lcBdDestino + ".CODIGO = " + lcBdOrigen + ".CODIGO)");
            if (llResult)
            {
                lcBdOrigen = SQLDatabaseReal(Config._oDatos._BdOrigen, "D_PLANTCLI");
                lcBdDestino = SQLDatabaseReal(Config._oDatos._BdDestino, "D_PLANTCLI");

                llResult = DB.SQLExec("INSERT INTO " + lcBdDestino + @"
                                SELECT * FROM " + lcBdOrigen + @"
                                    WHERE NOT EXISTS(SELECT PLANTILLA FROM " + lcBdDestino + @"
                                    WHERE " + lcBdDestino + ".PLANTILLA = " + lcBdOrigen + ".PLANTILLA)");
            }
            if (llResult)
            {
                lcBdOrigen = SQLDatabaseReal(Config._oDatos._BdOrigen, "D_PLANTLIN");
                lcBdDestino = SQLDatabaseReal(Config._oDatos._BdDestino, "D_PLANTLIN");

                llResult = DB.SQLExec("INSERT INTO " + lcBdDestino + @"
                                SELECT * FROM " + lcBdOrigen + @"
                                    WHERE NOT EXISTS(SELECT PLANTILLA FROM " + lcBdDestino + @"
                                    WHERE " + lcBdDestino + ".PLANTILLA = " + lcBdOrigen + ".PLANTILLA)");
            }
            if (llResult)
            {
                lcBdOrigen = SQLDatabaseReal(Config._oDatos._BdOrigen, "PLANCLIART");
                lcBdDestino = SQLDatabaseReal(Config._oDatos._BdDestino, "PLANCLIART");

                llResult = DB.SQLExec("INSERT INTO " + lcBdDestino + @"
                                SELECT * FROM " + lcBdOrigen + @"
                                    WHERE NOT EXISTS(SELECT PLANTILLA FROM " + lcBdDestino + @"
                                    WHERE " + lcBdDestino + ".PLANTILLA = " + lcBdOrigen + ".PLANTILLA)");
            }

            // Planning rows are copied only when the group option is on, and only those with a
            // date. Their date moves by the difference between destination and origin years, so
            // 2023 to 2024 adds one year. Status, document date and document type are reset.
            if (llResult && Config._GrupoEmpConfig._General._TraspasarPlanificacionesPlantillasDocumentos)
            {
                lcBdOrigen = SQLDatabaseReal(Config._oDatos._BdOrigen, "D_PLANTPLA");
                lcBdDestino = SQLDatabaseReal(Config._oDatos._BdDestino, "D_PLANTPLA");

                llResult = DB.SQLExec("INSERT INTO " + lcBdDestino + @"(USUARIO,EMPRESA,PLANTILLA,LINEA,ESTADO,FECHA,FECHA_DOC,TIPO_DOC,VISTA,GUID_ID)
                                SELECT USUARIO,EMPRESA,PLANTILLA,LINEA," + SQLString("0") + ",dateadd(year, (" + Config._oDatos._EjerDestino + " - " + Config._oDatos._EjerOrigen + "), FECHA),NULL,0,VISTA,GUID_ID FROM " + lcBdOrigen + @"
                                    WHERE " + lcBdOrigen + ".FECHA IS NOT NULL AND NOT EXISTS(SELECT PLANTILLA FROM " + lcBdDestino + @"
                                    WHERE " + lcBdDestino + ".PLANTILLA = " + lcBdOrigen + ".PLANTILLA)");
            }

            if (llResult)
            {
                SQLCommit();
            }
            else
            {
                llResult = false;
                Functions._SaveLog(Functions._logFile, "Se ha producido incidencia al traspasar plantillas de documentos " + Functions._Error_Message + ".", true, true);
                _Error_Message = Functions._Error_Message;
                DB.SQLRollback();
            }

            return llResult;
        }

        /// <summary>
        /// Transfers each selected document of one type, each in its own transaction. Successful
        /// ones are recorded with their key in the type's registry table after the commit. Failures
        /// are rolled back, logged and make the result false, but the loop continues.
        /// </summary>
        private bool TraspasarDocumentosLista(IDatos toDocClase, List<IDocDetalle> tlistDetalle, string tcTipo)
        {
            bool llResult = true;

            if (toDocClase != null && tlistDetalle.Count > 0)
            {
                _TextStep = "Traspasando documentos (" + tcTipo + ")";
                Functions._SaveLog(Functions._logFile, "Traspasar " + tcTipo, false, true);

                // Loads the type's transfer data once, before the loop.
                toDocClase._CargarDatosTraspaso();

                foreach (IDocDetalle loItem in tlistDetalle)
                {
                    // Cleared before each document so that a failure message belongs to that
                    // document only.
                    Functions._Error_Message = "";
                    string lcClaveRegistro = "";

                    lcClaveRegistro = toDocClase._ObtenerClaveRegistro(loItem);
                    Functions._SaveLog(Functions._logFile, "Traspasar " + tcTipo + " con clave " + lcClaveRegistro, false, true);

                    SQLBegin();

                    if (toDocClase._TraspasarDato(loItem))
                    {
                        SQLCommit();
                        Functions._RegistrarTraspaso(toDocClase._TablaRegistro, lcClaveRegistro);
                    }
                    else
                    {
                        llResult = false;
                        Functions._SaveLog(Functions._logFile, "Se ha producido incidencia al traspasar " + Functions._Error_Message + ".", true, true);
                        _Error_Message = Functions._Error_Message;
                        DB.SQLRollback();
                    }
                }
            }

            return llResult;
        }

        /// <summary>
        /// New-year mode, where the order matters. Backup and checks come before anything is
        /// written. Then a server backup of the origin is restored under the destination name,
        /// indexes and defaults are reviewed, tables are pruned and reset, and counters, documents
        /// and the EJERCICI registration follow. Any failure up to the add-ons returns false;
        /// opening stock and provisional opening failures are only logged.
        /// </summary>
        private bool CrearEjercicio()
        {
            // Ejercicio predet cambiar
            string lcAnyPredet = "";
            string lcAnyVar = "";
            // Nine fixed steps, plus one each for the opening-entry and opening-stock options.
            // With both on there are 11 steps, so the fourth caption reports 4 * 100 / 11 = 36
            // percent.
            _TotalSteps = 9;
            _TotalSteps += (Config._GrupoEmpConfig._General._Asientoapertura != false ? 1 : 0);
            _TotalSteps += (Config._GrupoEmpConfig._General._Stockinicial != false ? 1 : 0);
            _StepActual = 0;

            _TextStepDetalle = "Inicio proceso creación ejercicio";

            // Efectuar backup
            if (!CopiaSeguridad())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message, true, true);
                return false;
            }

            if (!Comprobar_Parametros())
            {
                Functions._SaveLog(Functions._logFile, "Error en la comprobación de parámetros:  " + _Error_Message + ".", true, true);
                return false;
            }

            // Comprobaciones y datos previos
            if (!CrearEjercicio_Comprobaciones_Previas())
            {
                Functions._SaveLog(Functions._logFile, "Error en las comprobaciones previas: " + _Error_Message + ".", true, true);
                return false;
            }

            // Add-ons. Ejecutar validación estática.
            if (!NuevoEjercicioAdddonsValidar())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message, true, true);
                return false;
            }

            // Backup servidor
            if (!CrearEjercicio_BackupBd())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message + ".", true, true);
                return false;
            }


            // Restaurar Bd desde backup servidor
            if (!CrearEjercicio_RestoreBd())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message + ".", true, true);
                return false;
            }

            // Revisar Bbdd
            if (!CrearEjercicio_RevisarBd())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message + ".", true, true);
                return false;
            }

            // Ajustar tablas
            if (!CrearEjercicio_AjustarTablas())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message + ".", true, true);
                return false;
            }

            // Ajustes contadores
            if (!CrearEjercicio_Contadores())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message + ".", true, true);
                return false;
            }

            // Traspaso de documentos
            if (!TraspasarDocumentos())
            {
                Functions._SaveLog(Functions._logFile, "Error al traspasar documentos " + _Error_Message + ".", true, true);
                return false;
            }

            // Ajuste final
            if (!CrearEjercicio_AjustarFinal())
            {
                Functions._SaveLog(Functions._logFile, _Error_Message + ".", true, true);
                return false;
            }

            _CreadoEjercicio = true;

            // Add-ons. Ejecutar metódo nuevo ejercicio implementadas por Add-ons.
            if (!NuevoEjercicioAdddons())
            {
                Functions._SaveLog(Functions._logFile, "Error al ejecutar nuevo ejercicio en los add-ons " + _Error_Message + ".", true, true);
                return false;
            }
            // Ejercicio predet cambiar
            this.EjercicioPredet(ref lcAnyPredet, ref lcAnyVar);
            // The stock and provisional opening calculations work against the default year. The
            // new year is therefore made default first, and the previous default and session year
            // are restored afterwards.
            this.EjercicioPredetCambiar(Config._oDatos._EjerDestino, Config._oDatos._EjerDestino);

            // Cálculo stock inicial
            if (!this.CrearEjercicio_CalculoStockInicial())
            {
                Functions._SaveLog(Functions._logFile, "Incidencia al realizar el cálculo de stock inicial (" + _Error_Message + ").", false, true);
            }

            // Asiento de apertura provisional
            if (!this.CrearEjercicio_AperturaProvisional())
            {
                Functions._SaveLog(Functions._logFile, "Incidencia al realizar el asiento de apertura provisional (" + _Error_Message + ").", false, true);
            }

            // Ejercicio predet cambiar
            this.EjercicioPredetCambiar(lcAnyPredet, lcAnyVar);


            _TextStepDetalle = "Creación de ejercicio finalizado";

            Functions._SaveLog(Functions._logFile, "Se ha creado el nuevo ejercicio.", false, true);

            return true;
        }

        /// <summary>
        /// Validates Config before anything changes, and the license validation object is checked
        /// first in automatic mode. The group code and both years must be four characters long, and
        /// the years at least 1980 and different. The destination start date must precede its end
        /// date, and both must be from 1980 on.
        /// </summary>
        private bool Comprobar_Parametros()
        {
            _TextStep = "Comprobando parámetros";

            if (Config._Automatico && !Config._NuevoEjercicioValida._Valida())
            {
                _Error_Message = Config._NuevoEjercicioValida._Mensaje;
                return false;
            }
            _Error_Message = "";

            if (string.IsNullOrWhiteSpace(DB.Conexion) || string.IsNullOrWhiteSpace(DB.DbComunes))
            {
                _Error_Message = "No se ha detectado conexión al servidor SQL.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Config._GrupoEmpAct))
            {
                _Error_Message = "El código de grupo origen no es correcto.";
                return false;
            }
            if (Config._GrupoEmpAct.Trim().Length != 4)
            {
                _Error_Message = "El código de grupo origen debe tener 4 dígitos.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Config._oDatos._EjerOrigen))
            {
                _Error_Message = "No se ha especificado 'ejercicio origen'.";
                return false;
            }
            if (Config._oDatos._EjerOrigen.Trim().Length != 4)
            {
                _Error_Message = "El código de ejercicio origen debe tener 4 dígitos.";
                return false;
            }
            // Example: origin "2023" gives 2023 and passes, while "1975" is rejected.
            Int32 lnAnyAux = Convert.ToInt32(Config._oDatos._EjerOrigen);
            if (lnAnyAux == 0 || lnAnyAux < 1980)
            {
                _Error_Message = "El código de ejercicio origen no tiene el formato correcto, debe tener 4 dígitos: " + Config._oDatos._EjerOrigen;
                return false;
            }

            if (string.IsNullOrWhiteSpace(Config._oDatos._EjerDestino))
            {
                _Error_Message = "No se ha especificado 'ejercicio destino'.";
                return false;
            }
            if (Config._oDatos._EjerDestino.Trim().Length != 4)
            {
                _Error_Message = "El código de ejercicio destino debe tener 4 dígitos.";
                return false;
            }

            lnAnyAux = Convert.ToInt32(Config._oDatos._EjerDestino);
            if (lnAnyAux == 0 || lnAnyAux < 1980)
            {
                _Error_Message = "El código de ejercicio origen no tiene el formato correcto, debe tener 4 dígitos: " + Config._oDatos._EjerDestino;
                return false;
            }

            if (!string.IsNullOrWhiteSpace(Config._oDatos._EjerOrigen) && !string.IsNullOrWhiteSpace(Config._oDatos._EjerDestino) && Config._oDatos._EjerDestino == Config._oDatos._EjerOrigen)
            {
                _Error_Message = "Ejercicio origen y ejercicio destino no pueden ser iguales.";
                return false;
            }

            // A default DateTime has year 1, so unset dates fail here.
            if (Config._oDatos._FechaIniDestino.Year < 1980 || Config._oDatos._FechaFinDestino.Year < 1980)
            {
                _Error_Message = "La fecha de inicio de ejercicio o la fecha fin de ejercicio no parecen ser correctas.";
                return false;
            }
            if (Config._oDatos._FechaIniDestino >= Config._oDatos._FechaFinDestino)
            {
                _Error_Message = "La fecha final del nuevo ejercicio no puede ser inferior a la fecha inicial.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// New-year checks. The year must not already be in EJERCICI, the origin database suffix
        /// must be two characters, and the destination database name must be known. An existing
        /// database with that name must not belong to a group. The method also reads the server
        /// backup folder needed later.
        /// </summary>
        private bool CrearEjercicio_Comprobaciones_Previas()
        {
            _TextStep = "Comprobaciones previas";

            // Comprobar si ya existe le ejercicio
            DataTable dt = new DataTable();

            // [any] is bracketed because ANY is a reserved word in SQL Server.
            DB.SQLExec("select * from " + SQLDatabaseReal(DB.DbComunes, "ejercici") + " where [any]= " + SQLString(Config._oDatos._EjerDestino.Trim()), ref dt, 0, false);

            if (dt.Rows.Count >= 1)
            {
                _Error_Message = "El ejercicio que se pretende crear " + Config._oDatos._EjerDestino.Trim() + " ya existe en la tabla de ejercicios" +
                    ",  imposible crear ejercicio " + Config._oDatos._EjerDestino.Trim();
                return false;
            }

            // Comprobar sufijo del ejercicio origen
            if (Config._SufijoEjercicio.Trim().Length != 2)
            {
                _Error_Message = "El sufijo del nombre de la base de datos del ejercicio origen " + Config._oDatos._EjerOrigen +
                    " no tiene el formato, debería tener 2 carácteres: " + Config._oDatos._EjerOrigen;
                return false;
            }
            // Comprobar Bbdd a crear: nombre
            if (string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                _Error_Message = "No se ha podido obtener el nombre de la base de datos de ejercicio a crear" +
                            ",  imposible crear ejercicio " + Config._oDatos._EjerDestino;
                return false;
            }
            // An existing database not linked to a group is dropped by ControlesExisteBBDD, so the
            // restore can create it; one linked to a group stops creation.
            if (DB._SQLExisteBBDD(Config._oDatos._BdDestino))//comprobar nombre base de datos
            {
                if (ControlesExisteBBDD())
                {
                    _Error_Message = "No es posible crear el ejercicio porque la base de datos " + Config._oDatos._BdDestino + " existe y está vinculada a un Grupo de empresas. " +
                                     "Póngase en contacto con el soporte técnico para resolver el conflicto";
                    return false;
                }


            }
            // Comprobar carpeta bkc
            _CarpetaBackupServidorSql = _SQLRutaBackup();
            if (string.IsNullOrWhiteSpace(_CarpetaBackupServidorSql))
            {
                _Error_Message = "No se ha podido averiguar la carpeta de Backup del servidor SQL.";
                return false;
            }

            // Comprobar si existe la tabla apertura
            if (!SQLExisteTabla("apertura", "zallaviasys"))
            {
                _Error_Message = "No existe la tabla APERTURA en la base de datos SAGESYS necesaria para continuar el proceso.";
                return false;
            }
            // Comprobaciones tabla TabSys
            if (!CrearEjercicio_Comprobar_TabSys())
            {
                return false;
            }


            FUNCTIONS._DisposeDatatable(dt);

            return true;
        }

        /// <summary>
        /// Returns true when the destination database is registered for a group. Otherwise it drops
        /// the destination database and returns false, which lets creation go on.
        /// </summary>
        private bool ControlesExisteBBDD()
        {
            string lcBbdd = _nuevoEjercicioDA._GetDestinoDatabase();
            bool isGroup = _nuevoEjercicioDA._GetExistRecord(lcBbdd);

            if (!isGroup)
            {


                BorrarBaseDatos(Config._oDatos._BdDestino);
            }

            return isGroup;

        }

        /// <summary>
        /// Requires a tabsys table in COMUNES with at least one row that has a table name;
        /// CrearEjercicio_AjustarTablas relies on it to decide which tables to keep.
        /// </summary>
        private bool CrearEjercicio_Comprobar_TabSys()
        {
            DataTable dt = new DataTable();

            // Existe la tabla
            if (!_SQLExisteTablaBBDD(DB.DbComunes, "tabsys"))
            {
                _Error_Message = "No se ha detectado la existencia de la tabla TABSYS en la base de datos de COMUNES";
                return false;
            }

            // Tiene registros
            DB.SQLExec("select * from " + SQLDatabaseReal(DB.DbComunes, "tabsys") + " where tabla!='' order by basedatos, tabla", ref dt, 0, false);
            if (dt.Rows.Count == 0)
            {
                _Error_Message = "Se ha detectado la existencia de la tabla TABSYS en la base de datos de COMUNES, pero ésta no tiene ningún registro y debería tener datos.";
                return false;
            }

            FUNCTIONS._DisposeDatatable(dt);
            return true;
        }

        /// <summary>
        /// Makes a server-side backup of the origin database into the server's backup folder, from
        /// which the restore step reads it.
        /// </summary>
        private bool CrearEjercicio_BackupBd()
        {
            _TextStep = "Creando copia de la base de datos del ejercicio";
            Functions._SaveLog(Functions._logFile, "Creado copia de la base de datos " + Config._oDatos._BdOrigen + ".", false, true);

            // Efectuar backup a nivel de servidor
            DB.Error_Message = "";
            // Errors are reported from DB.Error_Message, which is cleared just before, so any text
            // there belongs to this backup.
            if (!DB._DbBackup(Config._oDatos._BdOrigen, _CarpetaBackupServidorSql))
            {
                _Error_Message = "La copia de seguridad de la base de datos de " + Config._oDatos._EjerOrigen +
                    " NO se ha realizado correctamente. Error:  " + DB.Error_Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restores the origin backup as the destination database, first with the default owner. If
        /// that fails and a password is stored, it reconnects as sa, retries with the current login
        /// as owner and then reconnects with the original login. Without a stored password, the
        /// first failure is final.
        /// </summary>
        private bool CrearEjercicio_RestoreBd()
        {
            _TextStep = "Creando la base de datos del nuevo ejercicio";
            Functions._SaveLog(Functions._logFile, "Creado la base de datos del nuevo ejercicio " + Config._oDatos._BdDestino + ".", false, true);

            if (!DB.DbRutaBaseDatos())
            {
                _Error_Message = "No se ha podido obtener la ruta física a los ficheros de la base de datos, imposible crear ejercicio. Error: " + DB.Error_Message;
                return false;
            }

            // Restore backup SQL
            DB.Error_Message = "";
            _Error_Message = string.Empty;
            // After a failure, _Error_Message holds the first attempt's message; the sa retry
            // writes its message to a local that is not copied into it.
            if (!CrearEjercicio_Restore(_UserPropBd, out _Error_Message))
            {
                if (string.IsNullOrWhiteSpace(Config._PasswordUsuario))
                {
                    return false;
                }

                Functions._SaveLog(Functions._logFile, "Restaurando la base de datos con el usuario 'sa'.", false, true);
                string lcUsuarioActual = string.Empty;
                string lcPassActual = string.Empty;
                Functions._DatosConexionActual(out lcUsuarioActual, out lcPassActual);
                string lcMsgSa = string.Empty;
                var llResult = CrearEjercicio_RestoreUsuario(lcUsuarioActual, lcPassActual, out lcMsgSa);
                // Reconnects with the original credentials whether or not the retry worked.
                Functions._ConectarUsuarioSA(lcUsuarioActual, lcPassActual);

                return llResult;
            }
            return true;
        }

        /// <summary>
        /// Switches the connection to sa with the stored password and retries the restore. If sa
        /// cannot connect, the reason is logged and false is returned.
        /// </summary>
        private bool CrearEjercicio_RestoreUsuario(string tcUsuarioActual, string tcPassActual, out string tcMsgError)
        {
            bool llResult = false;

            // Restore backup SQL
            DB.Error_Message = "";
            tcMsgError = "";

            // Conectar con usuario SA
            llResult = Functions._ConectarUsuarioSA("sa", Config._PasswordUsuario);

            if (llResult)
            {
                if (CrearEjercicio_Restore(tcUsuarioActual, out tcMsgError))
                {
                    llResult = true;
                }
                else
                {
                    llResult = false;
                }

            }
            else
            {
                Functions._SaveLog(Functions._logFile, "No se ha podido conectar con el usuario 'sa' (" + DB.Error_Message + ").", false, true);
            }

            return llResult;
        }

        /// <summary>
        /// Restores into the database file folder found by DB.DbRutaBaseDatos, which must have run
        /// first. A failed restore drops any partly created destination database, so a retry starts
        /// clean.
        /// </summary>
        private bool CrearEjercicio_Restore(string tcUserPropBd, out string tcMsgError)
        {
            tcMsgError = string.Empty;
            if (!DB._DbRestore(Config._oDatos._BdOrigen, Config._oDatos._BdDestino, _CarpetaBackupServidorSql, tcUserPropBd, DB._RutaBaseDatos))
            {
                tcMsgError = "No se ha podido restaurar la copia de seguridad de la base de datos de " + Config._oDatos._EjerOrigen +
                    " como " + Config._oDatos._EjerDestino + ", imposible crear ejercicio. Error: " + DB.Error_Message;
                BorrarBaseDatos(Config._oDatos._BdDestino);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Drops the database if it exists. Errors are logged, and the method returns true either
        /// way.
        /// </summary>
        private bool BorrarBaseDatos(string tcBd)
        {
            try
            {
                if (DB._SQLExisteBBDD(tcBd))
                {
                    DB._DBRemove(new SqlConnection(DB.Conexion), tcBd);
                }
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Functions._logFile, "Se ha producido un error al eliminar la base de datos " + tcBd + " ( " + ex.Message + Environment.NewLine + DB.Error_Message + ").", true, true);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Registers the new year in EJERCICI with the origin as its previous year, and may mark it
        /// as default. It prepares VAT and withholding periods for it in COMUNES and adds in-memory
        /// aliases so later queries can address the new database by year.
        /// </summary>
        private bool CrearEjercicio_AjustarFinal()
        {
            string lcSql = string.Empty;

            _TextStep = "Ajustando datos finales";
            Functions._SaveLog(Functions._logFile, "Ajustar datos finales.", false, true);
            _TextStepDetalle = _TextStep;

            // Example: a year starting 2025-01-01 that is created on 2024-12-20 is not default,
            // while one created on 2025-01-10 is.
            _EjerNuevoMarcarPredet = (DateTime.Today >= Config._oDatos._FechaIniDestino);

            // Anyadir el nuevo ejercicio a la tabla de ejercicios

            lcSql = "INSERT INTO " + SQLDatabaseReal(DB.DbComunes, "EJERCICI") +
                " ([ANY], RUTA, RUTASER, CONEXION, PERIODOINI, PERIODOFIN, PREDET, ANTERIOR) " +
                " VALUES (" + SQLString(Config._oDatos._EjerDestino) + ", " + SQLString(Config._oDatos._BdDestino) + ", " + SQLString(Config._oDatos._BdDestino) +
                ", " + SQLString(Config._oDatos._BdDestino) + ", " + SQLString(Config._oDatos._FechaIniDestino) + ", " + SQLString(Config._oDatos._FechaFinDestino) + ", " + (_EjerNuevoMarcarPredet ? SQLTrue() : SQLFalse()) +
                " , " + SQLString(Config._oDatos._EjerOrigen) + ")";

            this.SQLExec(lcSql);

            // When the new year becomes default, every other year is unmarked, so only one stays
            // default.
            if (_EjerNuevoMarcarPredet)
            {
                // Desmarcar el resto de ejercicios de "pre-definidos"
                lcSql = "UPDATE " + SQLDatabaseReal(DB.DbComunes, "EJERCICI") + " SET PREDET=" + SQLFalse() + "WHERE [ANY] != " + SQLString(Config._oDatos._EjerDestino);
                SQLExec(lcSql);
            }

            CrearEjercicio_AjustarPeriodos("DATA_IV2");
            CrearEjercicio_AjustarPeriodos("DATA_RE2");
            // Runs after the period copies, so their shifted dates get the leap-day adjustment.
            CrearEjercicio_AjustarFechas(SQLDatabase(DB.DbComunes, "DATA_IV2"));
            CrearEjercicio_AjustarFechas(SQLDatabase(DB.DbComunes, "DATA_RE2"));

            // Añadir alias
            string lcAlias = "[" + Config._oDatos._BdDestino + "].dbo.";
            // Guarded so that a repeated run in the same session does not throw on a duplicate
            // key.
            if (!DB._oAliasDB.ContainsKey(Config._oDatos._EjerDestino.ToString().Trim()))
            {
                DB._oAliasDB.Add(Config._oDatos._EjerDestino.ToString().Trim(), lcAlias);
            }

            if (!DB._oAliasDBEjer.ContainsKey(Config._oDatos._EjerDestino.ToString().Trim()))
            {
                DB._oAliasDBEjer.Add(Config._oDatos._EjerDestino.ToString().Trim(), lcAlias);
            }

            Periodos._Refresh();

            return true;
        }

        /// <summary>
        /// For each origin-to-destination year pair, copies the origin's period rows in tcTabla
        /// only when the destination year has none yet. It then moves both dates one year on and
        /// resets the page and settlement fields. Years that already have periods are left
        /// untouched.
        /// </summary>
        private bool CrearEjercicio_AjustarPeriodos(string tcTabla)
        {
            string lcSql = string.Empty;
            DataTable dt = null;

            foreach (KeyValuePair<string, string> kvp in ObtenerEjerciciosPeriodosIva())
            {
                dt = new DataTable();
                //mirar si ya existe algo en ese periodo
                lcSql = "select * from " + SQLDatabase(DB.DbComunes, tcTabla) + " where ejercicio = " + SQLString(kvp.Value);
                DB.SQLExec(lcSql, ref dt, 0, false);
                if (dt == null || dt.Rows.Count <= 0)
                {
                    //Traspasar los datos del ejercicio anterior
                    //nos aseguramos que el siguiente no exista
                    Dictionary<string, string> loDic = new Dictionary<string, string>();
                    // The copy stays inside COMUNES; the dictionary replaces EJERCICIO with the
                    // destination year in each copied row.
                    var loParams = new _Params()
                    {
                        _BdOrigen = "COMUNES",
                        _BdDestino = "COMUNES",
                        _Tabla = tcTabla,
                        _Condicion = " ejercicio = " + SQLString(kvp.Key)
                    };

                    loDic.Add("EJERCICIO", Convert.ToString(kvp.Value));
                    loParams._DicValores = loDic;
                    Functions._TraspasarDatosEjer(loParams);
                    // The shift is always one year, matching pairs built as a year and the year
                    // after. DATA_IV2 also clears its VAT settlement fields.
                    string lcCamposFecha = " reper = dateadd(year,1,reper), sopor = dateadd(year,1,sopor),  Pag_sopor = 1, Pag_reper = 1, Pag_com = 1, asi_ret = '', liqui_ret = " + SQLFalse() + " ";
                    if (tcTabla.ToUpper().Trim() == "DATA_IV2")
                    {
                        lcCamposFecha += ", liquidado = " + SQLFalse() + ",  asi_iva = '', asirecc = ''";
                    }
                    //actualizamos las fechas
                    lcSql = "UPDATE " + SQLDatabase(DB.DbComunes, tcTabla) + "  SET  " + lcCamposFecha + " WHERE ejercicio = " + SQLString(kvp.Value);
                    this.SQLExec(lcSql);
                }
            }

            FUNCTIONS._DisposeDatatable(dt);
            return true;
        }

        /// <summary>
        /// After a one-year shift, a 28 February can be the last day of February in a leap year.
        /// Every 28 February in sopor or reper whose year is a leap year is therefore moved to 29
        /// February: 2023-02-28 shifted becomes 2024-02-28, and since 2024 is a leap year it
        /// becomes 2024-02-29. All updates are sent as one batch.
        /// </summary>
        private void CrearEjercicio_AjustarFechas(string tcBdTabla)
        {
            string lcSql = string.Empty;
            DataTable dt = new DataTable();

            lcSql = " select distinct sopor as campo1 from " + tcBdTabla + " where ( MONTH(sopor) = 2 AND DAY(sopor) = 28 ) " +
                    " UNION " +
                    " select distinct reper as campo1 from " + tcBdTabla + " where ( MONTH(reper) = 2 AND DAY(reper) = 28 ) ";
            DB.SQLExec(lcSql, ref dt, 0, false);
            //Si son 28 de febrero cuando ese año sera bisiesto lo pasamos a 29.
            if (dt == null || dt.Rows.Count == 0)
            { return; }

            lcSql = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["campo1"])))
                {
                    DateTime ldFecha = Convert.ToDateTime(dr["campo1"]);
                    if (DateTime.IsLeapYear(ldFecha.Year))
                    {
                        DateTime ldFecha2 = new DateTime(ldFecha.Year, ldFecha.Month, 29);
                        lcSql += "UPDATE " + tcBdTabla + " set sopor = " + SQLString(ldFecha2) + " where sopor = " + SQLString(ldFecha) + " ; ";
                        lcSql += "UPDATE " + tcBdTabla + " set reper = " + SQLString(ldFecha2) + " where reper = " + SQLString(ldFecha) + " ; ";
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(lcSql)) { DB.SQLExec(lcSql); }

            FUNCTIONS._DisposeDatatable(dt);
        }

        /// <summary>
        /// True only when the query succeeds and OPCEMP has at least one row of option type
        /// tnCodigo, optionally narrowed by tcWhere.
        /// </summary>
        private bool OpcflagActivado(int tnCodigo, string tcWhere = "")
        {
            bool llResult = false;
            string lcTabOpc = SQLDatabaseReal(DB.DbComunes, "OPCEMP");
            DataTable dtOpcPeriodIva = new DataTable();
            if (Functions._SQLExec("select empresa from " + lcTabOpc + " where tipo_opc = " + tnCodigo.ToString() + " " + tcWhere, ref dtOpcPeriodIva))
            {
                if (dtOpcPeriodIva != null)
                {//Algun flag hay activo y tiene sentido.
                    llResult = dtOpcPeriodIva.Rows.Count > 0;
                }
            }
            FUNCTIONS._DisposeDatatable(dtOpcPeriodIva);
            return llResult;
        }
        /// <summary>
        /// Maps origin year to destination year for period copying. With option 9008 active it also
        /// maps the following pair, so 2023→2024 gains 2024→2025.
        /// </summary>
        private Dictionary<string, string> ObtenerEjerciciosPeriodosIva()
        {
            Dictionary<string, string> loRetorno = new Dictionary<string, string>();
            //Siempre tendremos uno.
            loRetorno.Add(Config._oDatos._EjerOrigen, Config._oDatos._EjerDestino);

            if (OpcflagActivado(9008))
            {//Si tenemos el flag de periodos a 31/12 uno por empresa comprobamos que haya uno para el siguiente año.
                // Convert.ToInt16 parses the years, so "2023" + 1 gives "2024".
                loRetorno.Add(Convert.ToString(Convert.ToInt16(Config._oDatos._EjerOrigen) + 1), Convert.ToString(Convert.ToInt16(Config._oDatos._EjerDestino) + 1));
            }

            return loRetorno;
        }
        /// <summary>
        /// Copies indexes and default values from the origin database to the restored one, and
        /// always returns true.
        /// </summary>
        private bool CrearEjercicio_RevisarBd()
        {
            _TextStep = "Revisando base de datos";
            Functions._SaveLog(Functions._logFile, "Revisando base de datos.", false, true);

            DB.Restore_Indices_ValoresDefecto(Config._oDatos._BdOrigen, Config._oDatos._BdDestino);
            return true;
        }

        /// <summary>
        /// Empties every table of the new database except those listed in tabsys for GESTION and
        /// the special and core tables. Kept special tables get their per-table reset with no
        /// condition, since _CondicionAct is cleared first. Every kept table gets CREATED and
        /// MODIFIED set to now, and a failed stamp is logged rather than fatal.
        /// </summary>
        private bool CrearEjercicio_AjustarTablas()
        {
            _CondicionAct = string.Empty;
            _TextStep = "Ajustando tablas";
            Functions._SaveLog(Functions._logFile, "Ajustando tablas.", false, true);

            List<string> tstTablasNoBorr = null;

            ObtenerTablasTabsys(out tstTablasNoBorr);

            ObtenerTablasInformacion();

            string lcIgnorarError = "";

            DB._DBInformationSchema loInformationSchema = new DB._DBInformationSchema(Config._oDatos._BdDestino);
            DataView dv = loInformationSchema._INFORMATION_SCHEMA_TABLES.DefaultView;
            // Sorted so tables are processed and logged in name order.
            dv.Sort = "table_name";
            loInformationSchema._INFORMATION_SCHEMA_TABLES = dv.ToTable();

            foreach (DataRow dr in loInformationSchema._INFORMATION_SCHEMA_TABLES.Rows)
            {
                _TablaAct = Convert.ToString(dr["table_name"]).Trim().ToUpper();
                _TablaBdAct = SQLDatabaseReal(Config._oDatos._BdDestino, _TablaAct);

                _TextStepDetalle = "Ajustando datos tabla " + _TablaAct;

                // Names are compared trimmed and upper-cased on both sides, because the lists are
                // filled the same way in ObtenerTablasInformacion and ObtenerTablasTabsys.
                if (!string.IsNullOrWhiteSpace(_TablaAct) && !tstTablasNoBorr.Contains(_TablaAct) && _lstTablasEspeciales != null && !_lstTablasEspeciales.Contains(_TablaAct) && _lstTablasCore != null && !_lstTablasCore.Contains(_TablaAct))
                {
                    SQLExec("TRUNCATE TABLE  " + _TablaBdAct);

                    lcIgnorarError += _TablaAct + "; ";
                }
                else
                {

                    // Here the reset applies to the whole restored table, because _CondicionAct is
                    // empty.
                    if (_lstTablasEspeciales.Contains(_TablaAct))
                    { //Si hay que editar algo en ella, es cuando está vacía.
                        CrearEjercicio_AjustarTablasGestion();
                    }

                    if (!CrearEjercicio_AjustarTablas_CamposGuidId())
                    {
                        Functions._SaveLog(Functions._logFile, "Se ha producido error al actualizar campo GUID en la tabla " + _TablaAct + ".", true, true);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Per-table reset for the new year: used on a whole table in new-year mode and on one
        /// master's rows in transfer mode. When _CondicionAct is set, only the cases built on lcAnd
        /// or ARTICULO's own clause are limited by it. CONTADO, DATA_IVA, EMPRESA, MESES, OBRAS and
        /// the remaining cases always act on the whole table.
        /// </summary>
        private bool CrearEjercicio_AjustarTablasGestion()
        {
            string lcSql = string.Empty;

            _OfertasExtender = Config._GrupoEmpConfig._General._Extenderofertas;
            _OfertasHistorico = Config._GrupoEmpConfig._General._Traspasarhistoricoofertas;
            string lcAnd = (!string.IsNullOrWhiteSpace(_CondicionAct) ? _CondicionAct + " AND " : "");
            // Offers ending exactly on the origin's last day are extended to the destination's
            // last day, so an end of 2023-12-31 becomes 2024-12-31 when the new year ends then.
            string lcUpdaOfertas = "UPDATE " + _TablaBdAct + " SET FECHA_FIN = " + SQLString(Config._oDatos._FechaFinDestino) + " WHERE " + lcAnd + " FECHA_FIN = " + SQLString(Config._oDatos._FechaFinOrigen);
            // Offers that ended before the new year starts are removed when history is not kept.
            string lcDeleteOfertas = "DELETE FROM " + _TablaBdAct + " WHERE " + lcAnd + " FECHA_FIN < " + SQLString(Config._oDatos._FechaIniDestino);
            switch (_TablaAct)
            {
                case "ARTICULO":
                    // ARTICULO builds its own form of the condition, because its statement has no
                    // other WHERE clause.
                    lcAnd = (!string.IsNullOrWhiteSpace(_CondicionAct) ? " where " + _CondicionAct : "");
                    lcSql = "UPDATE " + _TablaBdAct + " SET ARTANT = " + SQLString(string.Empty) + lcAnd;
                    SQLExec(lcSql);
                    break;

                case "CONTADO":
                    // Keeps only rows whose tipo is 3, 6 or 7.
                    lcSql = "DELETE FROM " + _TablaBdAct + " WHERE tipo != 6 and tipo != 7 and tipo != 3";
                    SQLExec(lcSql);
                    break;

                case "DATA_IVA":
                case "DATA_RET":
                    // Moves both dates one year on, then applies the 29 February adjustment.
                    lcSql = "UPDATE " + _TablaBdAct + " SET reper = dateadd(year,1,reper), sopor = dateadd(year,1,sopor) ";
                    SQLExec(lcSql);

                    CrearEjercicio_AjustarFechas(_TablaBdAct);
                    break;

                case "DESCUEN":
                    //Ajustamos la tabla de descuentos
                    //Solo ajustaremos los datos si hay opción de extender o no traspasarlo.
                    if (_OfertasExtender)
                    {
                        SQLExec(lcUpdaOfertas);
                    }
                    if (!_OfertasHistorico)
                    {
                        SQLExec(lcDeleteOfertas);
                    }
                    break;

                case "DEFPROMO":
                    if (!_OfertasHistorico)
                    {
                        lcSql = "DELETE FROM " + _TablaBdAct + " WHERE " + lcAnd + " FECHAFIN < " + SQLString(Config._oDatos._FechaIniDestino);
                        SQLExec(lcSql);
                    }
                    break;

                case "DESC_PRO":
                    if (_OfertasExtender)
                    {
                        SQLExec(lcUpdaOfertas);
                    }
                    if (!_OfertasHistorico)
                    {
                        SQLExec(lcDeleteOfertas);
                    }
                    break;

                case "EMPRESA":
                    // Takes characters 3 and 4 of the destination year from Config._oNuevo and
                    // appends seven zeros, so "2024" gives "240000000". The statement also resets
                    // asiento to 0 and sets the company period dates.
                    string lcCodCli = Config._oNuevo._EjerDestino.Substring(2, 2) + "0000000";
                    lcSql = "UPDATE " + _TablaBdAct + " SET asiento = 0, PeriodoIni = " + SQLString(Config._oDatos._FechaIniDestino)
                        + ", PeriodoFin = " + SQLString(Config._oDatos._FechaFinDestino) + ", C_Email = " + SQLString(lcCodCli);
                    SQLExec(lcSql);
                    break;

                case "LIN_DESC":
                    if (_OfertasExtender)
                    {
                        SQLExec(lcUpdaOfertas);
                    }
                    if (!_OfertasHistorico)
                    {
                        SQLExec(lcDeleteOfertas);
                    }
                    break;

                case "LLIS_PER":
                    lcSql = "UPDATE " + _TablaBdAct +
                                    " SET Pag_sopor = 1, Pag_reper = 1, Pag_com = 1, " +
                                    " asi_ret = '', liquidado = " + SQLFalse() + ",  liqui_ret = " + SQLFalse() + ",     asi_iva = '', ASIRECC = ''";
                    SQLExec(lcSql);
                    break;

                case "LLIS_RET":
                    lcSql = "UPDATE " + _TablaBdAct +
                                   " SET Pag_sopor = 1, Pag_reper = 1, Pag_com = 1, " +
                                   " asi_ret = '',  liqui_ret = " + SQLFalse();
                    SQLExec(lcSql);
                    break;

                case "MESES":
                    lcSql = "UPDATE " + _TablaBdAct + " SET cerrado = " + SQLFalse();
                    SQLExec(lcSql);
                    break;

                case "OBRAS":
                    lcSql = "DELETE FROM " + _TablaBdAct + " WHERE fecha_prev < " + SQLString(Config._oDatos._FechaIniDestino);
                    SQLExec(lcSql);
                    break;

                case "OFERTAS":
                    if (_OfertasExtender)
                    {
                        SQLExec(lcUpdaOfertas);
                    }
                    if (!_OfertasHistorico)
                    {
                        SQLExec(lcDeleteOfertas);
                    }
                    break;

                case "PROMOART":
                    lcSql = "DELETE FROM " + _TablaBdAct + " WHERE " + lcAnd + " fechafin < " + SQLString(Config._oDatos._FechaIniDestino);
                    SQLExec(lcSql);
                    break;

                case "STOCKINSER":
                    // Emptied only when creating a year; in transfer mode its rows stay.
                    if (Config._Tipo == Config.eModo.Nuevo)
                    {
                        SQLExec("TRUNCATE TABLE  " + _TablaBdAct);
                    }
                    break;

                case "ASIPERIOD":
                    // Keeps only rows whose config text contains the siempre True marker.
                    lcSql = "DELETE FROM " + _TablaBdAct + " WHERE config not like '%<siempre>True</siempre>%' " ;
                    SQLExec(lcSql);
                    break;

                case "D_PLANTPLA":
                    // Without the planning option, every inherited row is deleted. With it, rows
                    // without a date are deleted and the rest move by the year difference with
                    // status and document fields reset, as in TraspasarPlantillas.
                    if (!Config._GrupoEmpConfig._General._TraspasarPlanificacionesPlantillasDocumentos)
                    {
                        //No queremos traspasar nada de planificaciones de plantillas, borramos lo heredado
                        lcSql = "DELETE FROM " + _TablaBdAct;
                        SQLExec(lcSql);
                    }
                    else
                    {
                        //Borramos las planificaciones sin fecha
                        lcSql = "DELETE FROM " + _TablaBdAct + @"
                                   WHERE FECHA IS NULL";
                        SQLExec(lcSql);
                        //Actualizamos lo bueno para el nuevo ejercicio
                        lcSql = @"UPDATE " + _TablaBdAct + @"
                                  SET FECHA = dateadd(year, (" + Config._oDatos._EjerDestino + "  -  " + Config._oDatos._EjerOrigen + @"), FECHA),
                                      FECHA_DOC = NULL,
                                      TIPO_DOC = 0,
                                      ESTADO = " + SQLString("0");
                        SQLExec(lcSql);
                    }
                    break;

                case "SN_EMPRESA":
                case "SN_CLIENTE":
                case "SN_CONTCLI":
                case "SN_CONTPRO":
                case "SN_PROVEED":
                case "SN_CUENTAS":
                    // Purges rows flagged as deleted whose last change is more than a month old.
                    lcSql = "DELETE FROM " + _TablaBdAct + @" 
                               WHERE MODIFIED < DATEADD(month, -1, GETDATE()) 
                               AND DELETED = 1";
                    SQLExec(lcSql);
                    break;

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Stamps every row with the current time, and returns false when the statement fails, for
        /// example if the table lacks those columns.
        /// </summary>
        private bool CrearEjercicio_AjustarTablas_CamposGuidId()
        {
            string lcSql = "UPDATE " + _TablaBdAct + " SET CREATED = GETDATE(), MODIFIED = GETDATE() ";
            var llResult = this.SQLExec(lcSql);
            return llResult;
        }

        /// <summary>
        /// Writes the next values of the configured counters into the new database. Each item has
        /// its length adjusted and its value computed, then goes to its add-on database, or to the
        /// destination table and, for document counters, to SERIES by document type. A negative
        /// value skips writing, but the extra reset still runs.
        /// </summary>
        private bool CrearEjercicio_Contadores()
        {
            string lcSql = string.Empty;

            _TextStep = "Traspasando contadores";
            Functions._SaveLog(Functions._logFile, "Traspasar contadores.", false, true);

            foreach (GrupoEmpConfig.Contadores.Contador loItem in Config._GrupoEmpConfig._Contadores._Items)
            {
                if (!string.IsNullOrWhiteSpace(loItem._MensajeDeshabilitado) && !string.IsNullOrWhiteSpace(loItem._NombreAddonConfig))
                {
                    Functions._SaveLog(Functions._logFile, "El contador " + loItem._Nombre.Trim() + " se ha configurado en el add-on " + loItem._NombreAddonConfig.Trim() + ".", false, true);
                }

                // Must run before the value is computed, so the longer length is used for
                // empresa.orden.
                CrearEjercicio_Contadores_Before(loItem);
                int lnValor = 0;

                //Tratamiento especial para adobe esign
                if (loItem._Tabla.ToLower() == "contador" && loItem._Campo.ToLower() == "albacom" && loItem._Contador == 2)
                {
                    //Guardamos 2 para que se creé el contador en la tabla de contpro.
                    lnValor = 2;
                }
                else
                {
                    // A negative value means the counter could not be computed, and nothing is
                    // written for it.
                    lnValor = Config._ObtenerContadorValor(loItem);
                }

                //0 si todo va bien sino no tendremos los datos suficientes como para sacar el contador
                if (lnValor >= 0)
                {
                    //Comprobaciones Addon
                    if (!string.IsNullOrWhiteSpace(loItem._Addon))
                    {
                        CrearEjercicio_ContadoresAddon(loItem, lnValor);
                    }
                    else
                    {
                        //En el caso de que el ejercicio original tenga el campo
                        if (SQLExisteCampo(Config._oDatos._EjerOrigen, loItem._Tabla, loItem._Campo))
                        {
                            // Sets the field on every row of the destination table, with no WHERE
                            // clause, and only when the origin year has that field.
                            lcSql = "UPDATE " + SQLDatabaseReal(Config._oDatos._BdDestino, loItem._Tabla) + " "
                                        + " set " + loItem._Campo + " = " + SQLString(lnValor) + " ";
                            this.SQLExec(lcSql);
                        }
                        // Contadores documentos
                        if (loItem._TipoDoc != 0)
                        {
                            // Actualizar series
                            if (loItem._Contador == (int)Config.eContador.eInterno || loItem._Contador == (int)Config.eContador.eFacturacion || loItem._Contador == (int)Config.eContador.eFacturacionExterno)
                            {
                                // Only internal, billing and external billing counters update
                                // SERIES, matched by document type.
                                lcSql = "UPDATE " + SQLDatabaseReal(Config._oDatos._BdDestino, "SERIES") + " "
                                            + " set contador = " + SQLString(lnValor) +
                                            "  where tipodoc = " + SQLString(loItem._TipoDoc);
                                this.SQLExec(lcSql);
                            }
                        }
                    }
                }
                //Comprobaciones añadidas
                CrearEjercicio_Contadores_Adicional(loItem);
            }
            return true;
        }

        /// <summary>
        /// Raises the length to 5 for the empresa.orden counter; the table and field names are
        /// compared case-sensitively here.
        /// </summary>
        private void CrearEjercicio_Contadores_Before(GrupoEmpConfig.Contadores.Contador toDato)
        {
            if (toDato == null)
            {
                return;
            }
            if (toDato._Tabla == "empresa" && toDato._Campo == "orden")
            {//Es el contador de orden, su longitud es mayor que la original.
                toDato._Longitud = 5;
            }
        }

        /// <summary>
        /// For the albacom counter of table contador with the internal type, resets CONTPROV.numero
        /// on all rows to "0" right-aligned in ten characters, that is nine spaces followed by 0.
        /// </summary>
        private bool CrearEjercicio_Contadores_Adicional(GrupoEmpConfig.Contadores.Contador toDato)
        {
            if (toDato == null)
            {
                return true;
            }
            if (toDato._Tabla.ToLower() == "contador" && toDato._Campo.ToLower() == "albacom" && toDato._Contador == (int)Config.eContador.eInterno)
            {//Contador especial en exclusiva para adobesign, se mira en el contpro.
                //Resetearemos el valor del contpro.
                var lcValor = "0".PadLeft(10);
                var lcSql = "UPDATE " + SQLDatabaseReal(Config._oDatos._BdDestino, "CONTPROV") + " " + " set numero = " + SQLString(lcValor);
                this.SQLExec(lcSql);
            }
            return true;
        }

        /// <summary>
        /// Writes a counter into an add-on database. It skips when add-on, table or field is blank,
        /// or when neither the field nor the table exists there. When the table has an EJERCICIO
        /// column and the update touched no row, it copies the origin year's rows for that document
        /// type into the destination year instead, carrying the new value for internal and billing
        /// counters.
        /// </summary>
        private bool CrearEjercicio_ContadoresAddon(GrupoEmpConfig.Contadores.Contador toDato, int lnValor)
        {
            string lcSql = string.Empty;

            //Comprobaciones necesarias
            if (string.IsNullOrWhiteSpace(toDato._Addon) || string.IsNullOrWhiteSpace(toDato._Tabla) || string.IsNullOrWhiteSpace(toDato._Campo))
            {
                return true;
            }
            //Comprobamos si el addon tiene ese campo.
            if (!SQLExisteCampo(toDato._Addon, toDato._Tabla, toDato._Campo) && !SQLExisteTabla(toDato._Tabla, toDato._Addon))
            {
                return true;
            }
            int lnRecAfec = 0;
            string lcEjercicio = "EJERCICIO";

            // Tables with an EJERCICIO column hold one row per year, so both the update and the
            // copy are restricted by year.
            bool _hayEjercicio = SQLExisteCampo(toDato._Addon, toDato._Tabla, lcEjercicio);

            if (toDato._Contador == (int)Config.eContador.eInterno || toDato._Contador == (int)Config.eContador.eFacturacion)
            {
                lcSql = "UPDATE " + SQLDatabase(toDato._Addon, toDato._Tabla) + " " + Environment.NewLine
                                + " set " + toDato._Campo + " = " + SQLString(lnValor) + " " + Environment.NewLine
                                + " where ";
                //Añadimos condición en caso de tener ejercicio
                lcSql += (_hayEjercicio ? " ejercicio = " + SQLString(Config._oDatos._EjerDestino) + " and " : " ");
                //condición con el tipodoc
                lcSql += " tipodoc = " + SQLString(toDato._TipoDoc);
                //ejecutamos
                if (!DB.SQLExec(lcSql, out lnRecAfec))
                {
                    Functions._SaveLog(Functions._logFile, "Error en la consulta: " + Environment.NewLine + lcSql + Environment.NewLine + "Error:" + DB.Error_Message, true, true);
                }
            }

            // lnRecAfec stays 0 when no update ran, so other counter types with a year column go
            // straight to the copy.
            if (lnRecAfec == 0 & _hayEjercicio)
            {
                Dictionary<string, string> loDic = new Dictionary<string, string>();
                var loParams = new _Params()
                {
                    _BdOrigen = toDato._Addon,
                    _BdDestino = toDato._Addon,
                    _Tabla = toDato._Tabla
                };
                loDic.Add("EJERCICIO", Config._oDatos._EjerDestino);
                if (toDato._Contador == (int)Config.eContador.eInterno || toDato._Contador == (int)Config.eContador.eFacturacion)
                {
                    loDic.Add(toDato._Campo, Convert.ToString(lnValor));
                }

                loParams._Condicion = "ejercicio = " + SQLString(Config._oDatos._EjerOrigen) + " and tipodoc = " + SQLString(toDato._TipoDoc);
                loParams._DicValores = loDic;
                //Copiamos de ejercicio antiguo al nuevo
                if (!Functions._TraspasarDatosEjer(loParams))
                {
                    Functions._SaveLog(Functions._logFile, "Se ha producido un error al traspasar el contador " + toDato._Nombre + ".", true, true);
                }
            }

            return true;
        }

        /// <summary>
        /// Runs one statement through DB.SQLExec. Its text is logged to the SQL log first, and on
        /// failure the statement and error go to both logs; callers decide whether the false result
        /// matters.
        /// </summary>
        private bool SQLExec(string tcSql)
        {
            Functions._SaveLogSql(Functions._logSql, "Consulta SQL: " + Environment.NewLine + tcSql, false, true);

            bool llRs = DB.SQLExec(tcSql);

            if (!llRs)
            {
                Functions._SaveLog(Functions._logFile, "Error en la consulta: " + Environment.NewLine + tcSql + Environment.NewLine + "Error:" + DB.Error_Message, true, true);
                Functions._SaveLogSql(Functions._logSql, "Error consulta SQL: " + DB.Error_Message, true, true);
            }

            return llRs;
        }

        /// <summary>
        /// Reads the first column of the ESPECIAL and CORE rows of Config._dtTablas, trimmed and
        /// upper-cased to match how table names are compared elsewhere.
        /// </summary>
        private void ObtenerTablasInformacion()
        {
            DataRow[] lArr = Config._dtTablas.Select("tipo='ESPECIAL'");
            _lstTablasEspeciales = lArr.AsEnumerable().Select(x => x[0].ToString().Trim().ToUpper()).ToList();

            lArr = Config._dtTablas.Select("tipo='CORE'");
            _lstTablasCore = lArr.AsEnumerable().Select(x => x[0].ToString().Trim().ToUpper()).ToList();
        }

        /// <summary>
        /// Returns the upper-cased names of the tables tabsys lists for the GESTION database; these
        /// survive the truncation in CrearEjercicio_AjustarTablas.
        /// </summary>
        private void ObtenerTablasTabsys(out List<string> tstTablasNoBorr)
        {
            DataTable dt = new DataTable();

            DB.SQLExec("select tabla from " + SQLDatabaseReal(DB.DbComunes, "tabsys") + " where basedatos='GESTION'", ref dt, 0, false);

            tstTablasNoBorr = dt.AsEnumerable().Select(x => x[0].ToString().Trim().ToUpper()).ToList();
            FUNCTIONS._DisposeDatatable(dt);
        }
        /// <summary>
        /// Looks up the current subtable's link fields in _dtConfigTablas by _ClaveAct and
        /// _TablaAct and upper-cases them. With no configured rows it falls back to tcCampo, and it
        /// returns false only when both give nothing.
        /// </summary>
        private bool ObtenerTablasConfig(string tcCampo, out List<string> tlsCampos)
        {
            tlsCampos = new List<string>();
            var lArr = _dtConfigTablas.Select("clave ='" + _ClaveAct + "' and fichero ='" + _TablaAct + "'");
            if (lArr != null && lArr.Count() > 0)
            {
                tlsCampos = lArr.AsEnumerable().Select(dr => dr.Field<string>("nombre").Trim().ToUpper()).ToList();
            }

            if (tlsCampos.Count == 0 && !string.IsNullOrEmpty(tcCampo))
            {
                tlsCampos.Add(tcCampo);
            }

            return tlsCampos.Count > 0;
        }
        /// <summary>
        /// Builds a 20-character key once per instance. With a debugger attached it is "NEWYEAR"
        /// plus 13 zeros; otherwise it is a prefix plus the timestamp to hundredths of a second,
        /// cut to 20 characters. "NEWYEAR" plus 16 digits is 23 characters and loses its last 3,
        /// while "NEWQA" plus 16 is 21 and loses 1. Shorter values are right-padded with zeros.
        /// </summary>
        private string ObtenerClave()
        {
            // Longitud máxima campo clave = 20

            if (!string.IsNullOrWhiteSpace(_ClaveRegistro))
            {
                return _ClaveRegistro;
            }

            if (Debugger.IsAttached)
            {
                _ClaveRegistro = "NEWYEAR" + new string('0', 13);
            }
            else
            {
                // Obtener el origen del nuevo ejercicio
                string lcTest = FUNCTIONS.LeerConfigIni("[ACT_FTP]", "", "");

                if (LICENCIAS._EsLicenciaParaPruebas || lcTest.Trim().ToLower() != "calidad")
                {
                    // NEWQA + YYYYMMDDHHMMSSFF
                    _ClaveRegistro = "NEWQA".Trim().ToUpper() + DateTime.Now.ToString("yyyyMMddHHmmssff");
                }
                else
                {
                    // NEWYEAR + YYYYMMDDHHMMSSFF
                    _ClaveRegistro = "NEWYEAR" + DateTime.Now.ToString("yyyyMMddHHmmssff");
                }
            }

            _ClaveRegistro = _ClaveRegistro.Length > 20 ? _ClaveRegistro.Substring(0, 20) : _ClaveRegistro;
            _ClaveRegistro = _ClaveRegistro.PadRight(20, '0');
            return _ClaveRegistro;
        }

        /// <summary>
        /// Hashes the machine's MAC address with SHA-1 on the first call and caches the result.
        /// </summary>
        private string ObtenerMac()
        {
            if (string.IsNullOrWhiteSpace(_MacAddressEnc))
            {
                _MacAddressEnc = Functions._GetMacAddress();
                _MacAddressEnc = Functions._SHA1(_MacAddressEnc);
            }
            return _MacAddressEnc;
        }

        /// <summary>
        /// Base64 of the UTF-8 text with '/', '+' and '=' replaced by '_', '-' and '.', so "a"
        /// gives "YQ==" and then "YQ..". Blank input gives an empty string.
        /// </summary>
        private string CodificaMensaje(string tcMsg)
        {
            string lcRetorno = string.Empty;

            if (!string.IsNullOrWhiteSpace(tcMsg))
            {
                lcRetorno = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tcMsg));
                lcRetorno = lcRetorno.Replace('/', '_').Replace('+', '-').Replace('=', '.');
            }
            return lcRetorno;
        }

        /// <summary>
        /// Builds a start text from the mode and years, such as "Inicio nuevo ejercicio  de 2023 a
        /// 2024".
        /// </summary>
        private string Informacion()
        {
            string lcRetorno = "Inicio";

            if (Config._Tipo == Config.eModo.Nuevo)
            {
                lcRetorno += " nuevo ejercicio ";
            }
            else
            {
                lcRetorno += " traspaso datos ";
            }
            lcRetorno += " de " + Config._oDatos._EjerOrigen + " a " + Config._oDatos._EjerDestino;

            return lcRetorno;
        }

        /// <summary>
        /// Posts a permanent notification pointing to the run's log file, only when the stored
        /// result has no error. The icon is "error" when _Error_Message still holds text, which on
        /// a successful run comes from non-fatal incidents such as the stock or opening
        /// calculations.
        /// </summary>
        public void _CrearNotificacion()
        {
            if (Config._oResul._Existe_Error)
            {
                return;
            }

            string lcNombre = string.Empty;

            if (Config._Tipo == Config.eModo.Nuevo)
            {
                lcNombre = "Nuevo ejercicio " + Config._oDatos._EjerDestino;
            }
            else
            {
                lcNombre = "Traspaso de datos del ejercicio " + Config._oDatos._EjerOrigen + " al ejercicio " + Config._oDatos._EjerDestino;
            }
            string lcIcono = string.IsNullOrWhiteSpace(_Error_Message) ? "info" : "error";
            var loNotificacion = new brinoria.functions.Notificacion()
            {
                _Categoria = "Nuevo Ejercicio",
                _Nombre = lcNombre,
                _Icono = lcIcono,
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = "<file>" + Functions._logFile + "</file>",
                _Libreria = "brinoria.functions",
                _Clase = "FileOpenNotifica",
                _Accion = true,
                _Imagen = "zoom_16",
                _OnBoarding = true
            };

            brinoria.functions.Notifica._This._Add(loNotificacion);
        }

        /// <summary>
        /// Publishes the outcome, message and log path to Config._oResul. _CrearNotificacion reads
        /// it, so this must come first.
        /// </summary>
        private void GuardarResultado(bool tlOk)
        {
            var loResul = Config._oResul;
            loResul._Existe_Error = (!tlOk);
            loResul._Error_Message = _Error_Message;
            loResul._LogFile = Functions._logFile;
        }

        /// <summary>
        /// Provoca la ejecución del nuevo ejercicio en los add-ons registrados
        /// </summary>
        /// <returns></returns>
        private bool NuevoEjercicioAdddons()
        {
            // Handlers are attached only around the Apertura call, so they do not pile up across
            // runs. The method returns true in every case; add-on errors reach only the log,
            // through the error handler.
            _TextStep = "Realizando nuevo ejercicio en los add-ons";
            Functions._SaveLog(Functions._logFile, "Realizar nuevo ejercicio en los add-ons.", false, true);

            bool llResult = true;

            AddonsController.Instance.Methods.OnBeginInvokeCommandAddon += Addons_OnBeginInvokeMethodAddon;
            AddonsController.Instance.Methods.OnEndInvokeCommandAddons += Addons_OnEndInvokeCommandAddons;
            AddonsController.Instance.Methods.OnErrorInvokeCommandAddons += Addons_OnErrorInvokeMethodsAddons;
            AddonsController.Instance.Methods.Apertura(Config._oDatos._EjerOrigen, Config._oDatos._EjerDestino);
            AddonsController.Instance.Methods.OnBeginInvokeCommandAddon -= Addons_OnBeginInvokeMethodAddon;
            AddonsController.Instance.Methods.OnEndInvokeCommandAddons -= Addons_OnEndInvokeCommandAddons;
            AddonsController.Instance.Methods.OnErrorInvokeCommandAddons -= Addons_OnErrorInvokeMethodsAddons;

            return llResult;
        }

        /// <summary>
        /// Logs an add-on failure during the new-year call. Unlike the validation handler, it does
        /// not set _Error_Message or stop the process.
        /// </summary>
        private void Addons_OnErrorInvokeMethodsAddons(object sender, CallaBex.S50.Addons.CommandErrorEventArgs e)
        {
            _TextStepDetalle = "Realizado nuevo ejercicio en " + e.AddonsNane + " con incidencias (" + e.MessageError + ").";
            Functions._SaveLog(Functions._logFile, _TextStepDetalle, true, true);
        }

        private void Addons_OnEndInvokeCommandAddons(object sender, CallaBex.S50.Addons.CommandEventArgs e)
        {
            _TextStepDetalle = "Realizado nuevo ejercicio en " + e.AddonsNane + " correctamente.";
            Functions._SaveLog(Functions._logFile, _TextStepDetalle, false, true);
        }

        private void Addons_OnBeginInvokeMethodAddon(object sender, CallaBex.S50.Addons.CommandEventArgs e)
        {
            _TextStepDetalle = "Realizando nuevo ejercicio en " + e.AddonsNane;
            Functions._SaveLog(Functions._logFile, _TextStepDetalle, false, true);
        }

        /// <summary>
        /// Provoca la ejecución del nuevo ejercicio de la validación estática de cada Add-ons a traspasar
        /// </summary>
        /// <returns></returns>
        private bool NuevoEjercicioAdddonsValidar()
        {
            // Validation runs before any data is written. The error handler sets
            // _ErrorValidacionAddons, which is reset here first so a previous run cannot leak into
            // this one.
            _TextStep = "Realizando validación de nuevo ejercicio en los add-ons";
            Functions._SaveLog(Functions._logFile, "Realizar validación nuevo ejercicio en los add-ons.", false, true);

            _ErrorValidacionAddons = false;
            AddonsController.Instance.Methods.OnBeginInvokeCommandAddon += Addons_OnBeginInvokeMethodAddonValidar;
            AddonsController.Instance.Methods.OnEndInvokeCommandAddons += Addons_OnEndInvokeCommandAddonsValidar;
            AddonsController.Instance.Methods.OnErrorInvokeCommandAddons += Addons_OnErrorInvokeMethodsAddonsValidar;

            // The cast converts by underlying value, so it relies on eModoApertura and
            // Config.eModo sharing numeric values.
            eModoApertura tipoModoApertura = (eModoApertura)Config._Tipo;
            AddonsController.Instance.Methods.AperturaValidar(tipoModoApertura, Config._oDatos._EjerOrigen, Config._oDatos._EjerDestino);

            AddonsController.Instance.Methods.OnBeginInvokeCommandAddon -= Addons_OnBeginInvokeMethodAddonValidar;
            AddonsController.Instance.Methods.OnEndInvokeCommandAddons -= Addons_OnEndInvokeCommandAddonsValidar;
            AddonsController.Instance.Methods.OnErrorInvokeCommandAddons -= Addons_OnErrorInvokeMethodsAddonsValidar;

            return !_ErrorValidacionAddons;
        }

        /// <summary>
        /// Any add-on validation error marks the run as failed and becomes the message the caller
        /// logs.
        /// </summary>
        private void Addons_OnErrorInvokeMethodsAddonsValidar(object sender, CallaBex.S50.Addons.CommandErrorEventArgs e)
        {
            _TextStepDetalle = "La validación de nuevo ejercicio en " + e.AddonsNane + " ha dado error (" + e.MessageError + "). No es posible continuar con el proceso";
            Functions._SaveLog(Functions._logFile, _TextStepDetalle, true, true);
            _ErrorValidacionAddons = true;
            _Error_Message = _TextStepDetalle;
        }

        private void Addons_OnEndInvokeCommandAddonsValidar(object sender, CallaBex.S50.Addons.CommandEventArgs e)
        {
            _TextStepDetalle = "Validación correcta de nuevo ejercicio en " + e.AddonsNane + ".";
            Functions._SaveLog(Functions._logFile, _TextStepDetalle, false, true);
        }

        private void Addons_OnBeginInvokeMethodAddonValidar(object sender, CallaBex.S50.Addons.CommandEventArgs e)
        {
            _TextStepDetalle = "Realizando la validación de nuevo ejercicio en " + e.AddonsNane + ".";
            Functions._SaveLog(Functions._logFile, _TextStepDetalle, false, true);
        }

        /// <summary>
        /// Crear el stock inicial en todas las empresas (si tiene incluido el add-on de Artículos)
        /// </summary>
        private bool CrearEjercicio_CalculoStockInicial()
        {
            // For each company of type NORMAL, switches the user to it and runs the opening-stock
            // calculation with the group's zero-stock options. Failures are appended to
            // _Error_Message per company, while an exception replaces it. The loop continues, and
            // the original company is restored at the end.
            bool llResult = true;

            if (!Config._GrupoEmpConfig._General._Stockinicial)
            {
                return true;
            }

            // Reading _Empresas loads the companies on first use; an empty group makes the step
            // succeed without work.
            if (_Empresas == null || _Empresas.Rows.Count == 0)
            {
                return true;
            }

            string lcEmpCodAct = Empresa._GetCodigoEmpresaActual();
            string lcEmp = lcEmpCodAct;

            foreach (DataRow dr in _Empresas.Rows)
            {
                if (Convert.ToString(dr["tipo"]).ToUpper().Trim() != "NORMAL")
                {
                    continue;
                }

                string lcEmpCod = Convert.ToString(dr["codigo"]);
                string lcEmpNom = Convert.ToString(dr["nombre"]).Trim();
                // _Empresas lists the current company first, so the first row needs no switch;
                // after that the user is switched only when the code changes.
                if (lcEmpCod != lcEmp)
                {
                    lcEmp = lcEmpCod;
                    Usuario._This._Cambiar_Empresa(lcEmp);
                }
                _TextStep = "Realizando el cálculo de stock inicial en la empresa " + lcEmpCod + " " + lcEmpNom;
                Functions._SaveLog(Functions._logFile, "Realizado el cálculo de stock inicial en la empresa " + lcEmpCod + " " + lcEmpNom, false, true);

                try
                {
                    CalculoStockInicial loCalculo = new CalculoStockInicial();
                    loCalculo.IncluirArticulosConStock0 = Config._GrupoEmpConfig._General._InicialStock0;
                    loCalculo.IncluirLotesConStock0 = Config._GrupoEmpConfig._General._InicialLotes0;

                    var llOk = loCalculo._Process();
                    if (!llOk)
                    {
                        // When the error text is blank, the success message is used as the reason.
                        this._Error_Message += "Empresa " + lcEmpCod + " error: " +
                            ((string.IsNullOrWhiteSpace(loCalculo._Error_Message) ? loCalculo._ProcessSuccessful_Message : loCalculo._Error_Message)) + Environment.NewLine;
                        llResult = false;
                    }
                    else if (!string.IsNullOrWhiteSpace(loCalculo._ProcessSuccessful_Message))
                    {
                        Functions._SaveLog(Functions._logFile, loCalculo._ProcessSuccessful_Message, false, true);
                    }
                }
                catch (Exception ex)
                {
                    this._Error_Message = ex.Message;
                    llResult = false;
                }
            }

            // Restaurar la empresa inicial
            if (lcEmpCodAct != lcEmp)
            {
                Usuario._This._Cambiar_Empresa(lcEmpCodAct);
            }

            return llResult;
        }

        /// <summary>
        /// Posts a provisional opening entry in every company of _Empresas, whatever its type,
        /// switching the user's company as the stock loop does. Failures are appended per company,
        /// while an exception overwrites the message. The loop continues, and the original company
        /// is restored at the end.
        /// </summary>
        private bool CrearEjercicio_AperturaProvisional()
        {
            bool llResult = true;

            if (!Config._GrupoEmpConfig._General._Asientoapertura)
            {
                return true;
            }

            if (_Empresas == null || _Empresas.Rows.Count == 0)
            {
                return true;
            }

            string lcEmpCodAct = Empresa._GetCodigoEmpresaActual();
            string lcEmp = lcEmpCodAct;

            foreach (DataRow dr in _Empresas.Rows)
            {
                string lcEmpCod = Convert.ToString(dr["codigo"]);
                string lcEmpNom = Convert.ToString(dr["nombre"]).Trim();
                if (lcEmpCod != lcEmp)
                {
                    lcEmp = lcEmpCod;
                    Usuario._This._Cambiar_Empresa(lcEmp);
                }
                _TextStep = "Realizando el asiento de apertura provisional empresa " + lcEmpCod + " " + lcEmpNom;
                Functions._SaveLog(Functions._logFile, "Realizado el asiento de apertura provisional empresa " + lcEmpCod + " " + lcEmpNom, false, true);

                try
                {
                    Asientos loAsiento = new Asientos();
                    AsientoApertura loAs = new AsientoApertura();
                    // On false, the object's _ErrorMessage gives the reason recorded for this
                    // company.
                    if (!loAs._AsientoAperturaProvisional(ref loAsiento, true))
                    {
                        this._Error_Message += "Empresa " + lcEmpCod + " error: " + loAs._ErrorMessage + Environment.NewLine;
                        llResult = false;
                    }
                }
                catch (Exception ex)
                {
                    this._Error_Message = ex.Message;
                    llResult = false;
                }
            }

            // Restaurar la empresa inicial
            if (lcEmpCodAct != lcEmp)
            {
                Usuario._This._Cambiar_Empresa(lcEmpCodAct);
            }

            return llResult;
        }

        /// <summary>
        /// Reads the year currently marked default, taking the first row if there are several, and
        /// the session year variable wc_any, so both can be restored later. With no default row,
        /// tcAnyPred keeps its incoming value.
        /// </summary>
        private bool EjercicioPredet(ref string tcAnyPred, ref string tcAnyVar)
        {
            DataTable dt = new DataTable();

            // Queries through the COMUNES alias rather than DB.DbComunes.
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + SQLDatabase("COMUNES", "EJERCICI") + " WHERE predet = 1 ", ref dt, 0, false);
            if (dt.Rows.Count > 0)
            {
                tcAnyPred = Convert.ToString(dt.Rows[0]["ejer"]).Trim();
            }

            tcAnyVar = EW_GLOBAL._GetVariable("wc_any").ToString();

            FUNCTIONS._DisposeDatatable(dt);

            return true;
        }

        /// <summary>
        /// Switches the working year, marks only tcAnyPredet as default in EJERCICI, and sets the
        /// session year and DB.Ejercicio_EW. An empty tcAnyPredet leaves no year marked default.
        /// </summary>
        private bool EjercicioPredetCambiar(string tcAnyPredet, string tcAnyVar)
        {
            string lcSql = "";

            brinoria.functions.Clases.CambioEjercicio loEjer = new brinoria.functions.Clases.CambioEjercicio();
            loEjer._Cambiar(tcAnyPredet);
            //Desmarcar el resto de ejercicios de "pre-definidos"
            lcSql = "UPDATE " + SQLDatabaseReal(DB.DbComunes, "EJERCICI") + " SET PREDET=" + SQLFalse() + "; ";
            // Both updates go in one batch: all years are cleared first, then only tcAnyPredet is
            // set.
            lcSql += "UPDATE " + SQLDatabaseReal(DB.DbComunes, "EJERCICI") + " SET PREDET=" + SQLTrue() + "WHERE [ANY] = " + SQLString(tcAnyPredet);
            SQLExec(lcSql);

            EW_GLOBAL._SetVariable("wc_any", tcAnyVar);
            DB.Ejercicio_EW = tcAnyPredet;

            return true;
        }

        /// <summary>
        /// Returns true and does nothing else.
        /// </summary>
        private bool Inicializar()
        {
            return true;
        }

        /// <summary>
        /// Picks the run's working folder: LOGS under the working server path when that can be
        /// created, otherwise a folder under the system temp path. A failure sets _Error_Message,
        /// and a message box appears only when a debugger is attached.
        /// </summary>
        private bool CreateFolder()
        {
            _TextStep = "Crear carpeta temporal";
            // Setting _TextStep already advanced progress; this call counts a second step when
            // _TotalSteps is set and does nothing otherwise.
            ActualizarBarraProgreso();

            // Intentar crear la ruta temporal en la carpeta LOGS del servidor de trabajo
            string lcPathLog = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
            string lcPath = "";
            // Si tiene valor tratamos de crear la carpeta LOGS y subcarpeta del proceso
            if (!string.IsNullOrWhiteSpace(lcPathLog))
            {
                // Si no existe intentamos crearla
                lcPath = Path.Combine(lcPathLog, "LOGS");
                // Crear carpeta temporal principal
                Functions._CreateFolderTemp(lcPath);
                lcPath = Path.Combine(lcPath, "Sage50NuevoEjercicio");
                // Crear carpeta temporal
                Functions._CreateFolderTemp(lcPath);
                // Comprobar si ha sido posible su creación
                if (Directory.Exists(lcPath))
                {
                    _FolderTmp = lcPath;
                    return true;
                }
            }

            // Si no se ha podido la creamos en la carpeta temporal windows
            lcPath = Path.Combine(Path.GetTempPath(), "Sage50NuevoEjercicio");
            // Crear carpeta temporal
            _FolderTmp = Functions._CreateFolderTemp(lcPath);
            if (string.IsNullOrEmpty(_FolderTmp))
            {
                ShowMessageError(Functions._Error_Message);
                return false;
            }
            // Comprobar si ha sido posible su creación
            if (!Directory.Exists(_FolderTmp))
            {
                ShowMessageError("No existe la carpeta temporal");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the message as _Error_Message; the box is shown only under a debugger.
        /// </summary>
        private void ShowMessageError(string tcMessage)
        {
            if (Debugger.IsAttached)
            {
                Functions._MessageBox(tcMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            _Error_Message = tcMessage;
        }

        /// <summary>
        /// Fills _dtEmpresas with all companies, the current one first and the rest after, by
        /// merging filtered copies into an empty clone of the schema. When no companies are
        /// returned, the field stays null.
        /// </summary>
        private void ObtenerEmpresas()
        {
            // Obtener datos de las empresas con tabla
            string lcEmpAct = Empresa._GetCodigoEmpresaActual();
            DataTable dtGuardaEmp = new DataTable();

            dtGuardaEmp = Empresa._GetEmpresas("", "*");
            if (dtGuardaEmp != null && dtGuardaEmp.Rows.Count > 0)
            {
                // Estructura
                _dtEmpresas = dtGuardaEmp.Clone();

                // Empresa origen
                DataTable dtAux = ExtensionesListados.__CopyToDataTable<DataRow>(dtGuardaEmp.AsEnumerable().Where(x => x.Field<string>("codigo") == lcEmpAct));
                if (dtAux != null)
                {
                    _dtEmpresas.Merge(dtAux);
                }

                // Resto de empresas
                dtAux = ExtensionesListados.__CopyToDataTable<DataRow>(dtGuardaEmp.AsEnumerable().Where(x => x.Field<string>("codigo") != lcEmpAct));
                if (dtAux != null && dtAux.Rows.Count > 0)
                {
                    _dtEmpresas.Merge(dtAux);
                }
                FUNCTIONS._DisposeDatatable(dtAux);
            }

            FUNCTIONS._DisposeDatatable(dtGuardaEmp);
        }

        /// <summary>
        /// Starts the run's log in _FolderTmp with a title naming the mode and years, and records
        /// the folder there. The title also becomes a step caption.
        /// </summary>
        private bool CreateLogFile(string tcLog = "")
        {
            Functions._logFile = Functions._GetFileLog(_FolderTmp, "");

            string lcTitulo = (Config._Tipo == Config.eModo.Nuevo ?
                "Crear nuevo ejercicio " + Config._oDatos._EjerDestino.ToString() :
                "Traspasar datos del ejercicio " + Config._oDatos._EjerOrigen.ToString() + " a ejercicio " + Config._oDatos._EjerDestino.ToString());

            Functions._SaveLog(Functions._logFile, lcTitulo, false, true);
            _TextStep = lcTitulo;
            Functions._SaveLog(Functions._logFile, "Carpeta temporal " + _FolderTmp, false, true);

            return true;
        }

        /// <summary>
        /// Counts one step and reports step * 100 / _TotalSteps, capped at 100; step 12 of 11 would
        /// be 109 and is reported as 100. Nothing happens without a worker or a step budget.
        /// </summary>
        private void ActualizarBarraProgreso()
        {
            if (_oWorker != null && _TotalSteps > 0)
            {
                _StepActual++;
                int proceso = (_StepActual * 100) / _TotalSteps;
                if (proceso > 100)
                {
                    proceso = 100;
                }
                _oWorker.ReportProgress(proceso);
            }
        }

        /// <summary>
        /// Raises the detail event only when something has subscribed.
        /// </summary>
        private void ActualizarProgresoDetalle()
        {
            if (_Mostrar_Progreso_Async != null)
            {
                _Mostrar_Progreso_Async(_TextStepDetalle);
            }
        }


        /// <summary>
        /// Control para las subrutinas PREPOST del programa PREPOST Sage50.NuevoEjercicio.
        /// </summary>
        /// <param name="toExecute">Before o After</param>
        [ExcludeFromCodeCoverage()]
        private void LanzarEventExecution(TipoExecute toExecute)
        {
            // PREPOST Sage50.NuevoEjercicio - Enviar Before o After.
            AddonsController.Instance.Methods.AperturaExecution(toExecute);
        }

        #endregion Metodos
    }
}
