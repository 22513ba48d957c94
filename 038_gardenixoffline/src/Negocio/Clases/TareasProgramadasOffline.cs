/*
 * Creates, refreshes and removes the Windows scheduled tasks that run the offline send and receive
 * screens for one communication configuration. Load takes a snapshot of the configuration, and
 * Save and Delete compare the current values with it to decide whether tasks built from the old
 * values must be removed first. Task names are derived from the configuration values, so the
 * snapshot is what lets old tasks be found after a change. Tasks are created for the SAGESYSTEM
 * user, and failures are reported through IResultadoEjecucion and ErrorMessage.
 */
using gardenix.offline.Negocio.Interficies;
using gardenix.offline.Negocio.Mantes;

using brinoria.ewbase;
using brinoria.formul;
using brinoria.@global;
using brinoria.usuario;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Clase que gestiona la creación y borrado de las entrada en el programador de tareas de windows
    /// </summary>
    public class TareasProgramadasOffline : ITareaProgramadaOffline
    {
        /// <summary>
        /// Screen codes that the scheduled tasks open: the first for sending, the second for
        /// receiving.
        /// </summary>
        const string PANTALLAENVIO = "WIZARD_OFF_ENV";
        const string PANTALLARECEPCION = "WIZARD_OFF_REC";

        public ITareaProgramadaOffline_DatosConfiguracion Configuracion { get; set; }

        /// <summary>
        /// Holds the message of the last exception caught by CrearTarea; Save shows it when it is
        /// not blank.
        /// </summary>
        public string ErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Snapshot taken by Load. While it is null, every Save rebuilds all tasks and no tasks
        /// built from older values are removed.
        /// </summary>
        private TareasProgramadasOfflineMemory _Memoria;

        /// <summary>
        /// The container uses this constructor, so Configuracion must be set afterwards, before
        /// Load, Save or Delete is called.
        /// </summary>
        [Unity.InjectionConstructor]
        public TareasProgramadasOffline()
        {
        }

        public TareasProgramadasOffline(ConfComOffline configuracion) : this()
        {
            Configuracion = configuracion;
        }

        /// <summary>
        /// Preparación de la colección TareasProgramadasOfflineMemory para recoger los datos de la configuración inicial 
        /// </summary>
        public IResultadoEjecucion Load()
        {
            if (Configuracion == null)
            {
                return new ResultadoOperacionProgramadorDeTareas(false, "No hay configuración asociada a la operación");
            }

            // Load should be called before the configuration is edited, so that the snapshot holds
            // the values the existing tasks were created with.
            MementoSave();

            return new ResultadoOperacionProgramadorDeTareas(true, "");
        }

        /// <summary>
        /// Se utiliza para actualizar los datos de las entradas del programador de tareas
        /// Solo es necesario realizar la actualización si hay cambios en la colección
        /// </summary>
        public IResultadoEjecucion Save()
        {
            if (Configuracion == null)
            {
                throw new NotSupportedException("No hay configuración asociada a la operación");
            }

            bool resultado = true;
            // When there are changes, each task is deleted if present and created again, so it
            // picks up the new time or settings.
            if (HayCambios())
            {
                // Runs first so that tasks named after the old values are gone before the new ones
                // are created.
                LimpiezaSobreValoresAnteriores();

                foreach (var detalle in ObtenerDetallesTareas(Configuracion))
                {
                    if (ExisteTarea(detalle.Nombre))
                    {
                        BorrarTarea(detalle.Nombre);
                    }

                    // Every task is created even after a failure; the result keeps any failure.
                    resultado = CrearTarea(detalle, Configuracion) && resultado;
                }
            }
            else
            {
                // Without changes only missing tasks are created; once one creation fails, the
                // short-circuit skips the remaining creations.
                foreach (var detalle in ObtenerDetallesTareas(Configuracion))
                {
                    if (!ExisteTarea(detalle.Nombre))
                    {
                        resultado = resultado && CrearTarea(detalle, Configuracion);
                    }
                }
            }            
    

           

            var mensajeError = "";
            if (!resultado)
            {
                mensajeError = !string.IsNullOrWhiteSpace(ErrorMessage) ? ErrorMessage : 
                    "Se ha producido un error al grabar crear las tareas programadas";
            }

            return new ResultadoOperacionProgramadorDeTareas(resultado, mensajeError);
        }

        private void LimpiezaSobreValoresAnteriores()
        {
            if (HayCambiosCriticos())
            {
                foreach (var detalle in ObtenerDetallesTareas(_Memoria._Memento))
                {
                    if (ExisteTarea(detalle.Nombre)) BorrarTarea(detalle.Nombre);
                }
            }
        }

        public IResultadoEjecucion Delete()
        {
            if (Configuracion == null)
            {
                throw new NotSupportedException("No hay configuración asociada a la operación");
            }

            var resultado = true;
            var mensajeError = "";

            // First removes the tasks built from the snapshot values when those differ critically,
            // then removes the ones built from the current values.
            LimpiezaSobreValoresAnteriores();
            
            foreach (var detalle in ObtenerDetallesTareas(Configuracion))
            {
                if (ExisteTarea(detalle.Nombre))
                {
                    if (!BorrarTarea(detalle.Nombre))
                    {
                        mensajeError += $"Se ha producido un error al borrar la tarea programada {detalle.Nombre}" + Environment.NewLine;
                        resultado = false;
                    }
                }
            }

            return new ResultadoOperacionProgramadorDeTareas(resultado, mensajeError);
        }

        private bool CrearTarea(DatosTarea tarea, ITareaProgramadaOffline_DatosConfiguracion configuracion)
        {
            bool resultado = true;
            // The task receives the configuration code as its parameter and the current company
            // group as its /GRUPO option.
            List<string> parametros = new List<string> { configuracion._Codigo };
            List<string> opciones = new List<string> { "/GRUPO:" + GrupoEmpresa._CodigoGrupoActual() };
            Usuario user;
            try
            {
                // The SAGESYSTEM user is loaded and given full access to the task's screen if it
                // lacks it, so the task can open that screen.
                user = new Usuario("SAGESYSTEM", true);

                user._Load();

                // Asegurarse que sageSystem puede ejecutar la pestaña
                if (user._Acceso(tarea.Pantalla, true) !=_TiposAccesosPantalla.Completo)
                {
                    user._Acceso_Pantalla(tarea.Pantalla, _TiposAccesosPantalla.Completo, true, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
                }

                // If the loaded user has a blank code, a fresh SAGESYSTEM user object is used for
                // the task instead.
                if (string.IsNullOrWhiteSpace(user._Codigo))
                {
                    user = new Usuario("SAGESYSTEM", true);
                }

                Usuario._This._CrearTareaAutomaticaCustomService(
                    tarea.Nombre , tarea.Descripcion,
                    tarea.Pantalla, null, null, null,
                    tarea.HoraEjecucion, //HH:mm
                    parametros,
                    0,
                    true,
                    user,
                    false, //HacerCopiaTareaRS
                    true, //usar proceso con consola (async)
                    opciones
                );
            }
            catch (Exception exc)
            {
                // Any exception is kept in ErrorMessage and turns the result to false instead of
                // propagating.
                ErrorMessage = exc.Message;
                resultado = false;
            }

            return resultado;
        }

        /// <summary>
        /// Builds the name, description, screen and time of each task from the given values. It is
        /// also called with the snapshot so that the names of tasks built from older values can be
        /// rebuilt.
        /// </summary>
        private IEnumerable<DatosTarea> ObtenerDetallesTareas(ITareaProgramadaOffline_DatosConfiguracion config)
        {
            if (Configuracion == null)
            {
                throw new NotSupportedException("No hay configuración asociada a la operación");
            }

            //Lista de valores
            var tarea = new List<DatosTarea>();

            //Detalles generales de la tarea
            string nombreGenerico = "Sage 50 offline - ";
            string Grupo = "Grupo " + GrupoEmpresa._CodigoGrupoActual();
            string sucursal = "";
            int idConf = config._IdConf;
            string codigoConf = config._Codigo;
            // Connection 0 means Ftp, and any other value gives OneDrive.
            string medio = config._Conexion == 0 ? "Ftp" : "OneDrive";

            if (config._EsSucursal) { sucursal = "Sucursal " + config._CodigoSucursal; }

            bool lEnviar = false;
            bool lReceb = false; ;

            // Tipo 0 gives both tasks, 1 only the send task and 2 only the receive task; any other
            // value gives no tasks.
            switch (config._Tipo)
            {
                case 0: //Ambos
                    lEnviar = true;
                    lReceb = true;
                    break;
                case 1: //Envío
                    lEnviar = true;
                    break;
                case 2: //Recepción
                    lReceb = true;
                    break;
            }

            //Tarea de tipo envío
            if (lEnviar)
            {
                // The name must be rebuilt identically for the task to be found later. With code
                // C1, group G, no branch and Ftp it is 'Sage 50 offline -  Envío Ftp Grupo G  CNF
                // (C1) ', double spaces included.
                string nombreTareaEnvio = nombreGenerico + " Envío " + medio + " " + Grupo + " " + sucursal + " CNF (" + codigoConf + ") ";
                string descripcionTareaEnvio = "Tarea automática para el envío de datos del addon de Offline de Sage50";
                tarea.Add(new DatosTarea(config._Codigo, nombreTareaEnvio, descripcionTareaEnvio, PANTALLAENVIO, config._HoraEnvio, true));
            }

            //Tarea de tipo recepción
            if (lReceb)
            {
                string nombreTareaRecept = nombreGenerico + " Recepción " + medio + " " + Grupo + " " + sucursal + " CNF (" + codigoConf + ") ";
                var descripcionTareaRecept = "Tarea automática para la recepción de datos del addon de Offline de Sage50";
                tarea.Add(new DatosTarea(config._Codigo, nombreTareaRecept, descripcionTareaRecept, PANTALLARECEPCION, config._HoraRecepcion, false));
            }

            return tarea;
        }

        internal static bool ExisteTarea(string nombreTarea)
        {
            bool existe = false;

            // A blank name is reported as not existing without querying the scheduler.
            if (!string.IsNullOrWhiteSpace(nombreTarea))
            {
                existe = brinoria.functions.FUNCTIONS._ExisteTarea(nombreTarea);
            }

            return existe;
        }

        internal static bool BorrarTarea(string nombreTarea)
        {
            return brinoria.functions.FUNCTIONS._BorrarTarea(nombreTarea);
        }

        void MementoSave()
        {
            _Memoria = new TareasProgramadasOfflineMemory()
            {
                _Memento = new TareasProgramadasOfflineMemento(this)
            };            
        }

        /// <summary>
        /// Devuelve verdadero si hay cambios entre el estado actual y el anterior
        /// </summary>
        bool HayCambios()
        {
            // Without a snapshot, any state counts as changed, so Save rebuilds every task.
            if (_Memoria == null || _Memoria._Memento == null)
            {
                return true;
            }

            TareasProgramadasOfflineMemento st = new TareasProgramadasOfflineMemento(this);

            return !st.Equals(_Memoria._Memento);            
        }

        /// <summary>
        /// Comprueba que es necesario borrar las tareas generadas con los valores anteriores
        /// </summary>
        bool HayCambiosCriticos()
        {
            // Without a snapshot there are no old values whose tasks could need removing.
            if (_Memoria == null || _Memoria._Memento == null) return false;
            TareasProgramadasOfflineMemento st = new TareasProgramadasOfflineMemento(this);
            // The snapshot type decides which differences force the removal of tasks built from
            // the original values.
            return st.RequiereBorradoDatosOriginales(_Memoria._Memento);
        }

    }

    /// <summary>
    /// Estructura que agrupa los datos de las tareas a ejecutar
    /// </summary>
    struct DatosTarea
    {
        internal string Codigo { get; set; }
        internal string Nombre { get; set; }
        internal string Descripcion { get; set; }
        internal bool EsTareaDeEnvio { get; set; }
        internal string HoraEjecucion { get; set; }
        internal string Pantalla { get; set; }

        internal DatosTarea(string codigo, string nombre, string descripcion, string pantalla, string hora, bool tareaDeEnvio)
        {
            Codigo = codigo;
            Nombre = nombre;
            Descripcion = descripcion;
            EsTareaDeEnvio = tareaDeEnvio;
            HoraEjecucion = hora;
            Pantalla = pantalla;
        }
    }

    /// <summary>
    /// Colección que almacena los valores de un ConfComOffline para ser utilizada como cache de valores
    /// </summary>
    class TareasProgramadasOfflineMemory
    {
        #region Private
        /// <summary>
        /// The memento set by Load; each call to Load replaces it with a new one.
        /// </summary>
        private TareasProgramadasOfflineMemento _oMemento;       
        #endregion

        public TareasProgramadasOfflineMemory()
        {             
        }
       
        internal TareasProgramadasOfflineMemento _Memento
        {
            get
            {
                return _oMemento;
            }
            set
            {
                _oMemento = value;
            }
        }
    }
}
