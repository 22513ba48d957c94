using Newtonsoft.Json.Linq;
using gardenix.offline.DataAccess.Clases;
using gardenix.offline.DataAccess.Interfaz;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Interficies;
using gardenix.offline.Negocio.Mantes;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ew = brinoria;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Este proceso se lanza cuando se cambia la central de la que dependen las sucursales.
    /// El método Execute se encarga de realizar todas las tareas necesarias.
    /// </summary>
    public sealed class CambiarModoOperacion : ew.listados.Clases.Procesos
    {
        #region Atributos
        /// <summary>
        /// OfflineConfig is resolved at field initialisation, before the constructor runs, so the
        /// injector must already be able to supply it when this process is created.
        /// </summary>
        private OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
        private ICambiarModoOperacionDA _cambiarModoOperacionDA;

        /// <summary>
        /// Flag que se pondrá a true en caso de cancelar el proceso por parte del usuario
        /// </summary>
        public bool Cancelado { get;  private set; }
        /// <summary>
        /// The unit of work is only read here to list MULTCONF rows when scheduled tasks are
        /// deleted; it is never disposed by this class.
        /// </summary>
        private readonly IOfflineUnitOfWork _offlineUnitOfWork;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cambiarModoOperacionDA">Implementación de lógica de acceso a datos necesaria para ejecutar este proceso</param>
        public CambiarModoOperacion(ICambiarModoOperacionDA cambiarModoOperacionDA)
        {
            _cambiarModoOperacionDA = cambiarModoOperacionDA;
            _offlineUnitOfWork     = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Este método ejecuta todas las operaciones necesarias para cambiar el modo de operación de un grupo.
        /// </summary>
        public void Execute() 
        {
            // Comprobamos si la PC actual es la central del grupo o una sucursal
            bool esCentral = _offlineConfig._ComprobarSiCentralSucursal("CENTRAL");

            // Left empty on the head-office path; the final upload further down runs only when
            // this holds a non-blank branch code.
            var codigoSucursalActual = "";

            // Both paths end in the same general warning, but the extra warning about losing
            // communication appears only when active configured branches exist. Any "No" sets
            // Cancelado and stops before anything is deleted.
            if (esCentral)
            {
                // Called with no code, so the check covers any branch of the group rather than one
                // specific branch.
                bool sucursalActivaConfigurada = SucursalActivaConfigurada();
                if (sucursalActivaConfigurada)
                {
                    // Preguntar de forma explícita si realmente desea continuar
                    string mensaje = $"Si continua con el proceso se eliminará configuración de Add-on Comunicaciones Offline del grupo de empresa, existen sucursales activas y configuradas con las que se perderá la comunicación. Asegúrese de que ha recibido todos los datos de las sucursales antes de eliminar configuración. {Environment.NewLine}¿Desea continuar con la eliminación?";
                    if (!PreguntarAlUsuario(mensaje))
                    {
                        MarcarCancelacion();
                        return;
                    }
                }

                // Preguntar de forma explícita si realmente desea continuar
                string mensaje2 = $"¡Atención! Se eliminarán configuraciones y tareas programadas de comunicaciones del grupo de empresa. {Environment.NewLine}¿Está seguro de que desea continuar?";
                if (!PreguntarAlUsuario(mensaje2))
                {
                    MarcarCancelacion();
                    return;
                }
            }
            else
            {
                // Obtnemos código de sucursal actual
                if (!ObtenerCodigoSucursal(out codigoSucursalActual))
                {
                    // Without a branch code the final upload cannot be addressed, so the whole
                    // process stops instead of deleting data that may not have been sent yet.
                    InformarAlUsuario("No se ha podido determinar el código de sucursal actual.");
                    MarcarCancelacion();
                    return;
                }

                bool sucursalActivaConfigurada = SucursalActivaConfigurada(codigoSucursalActual);
                if (sucursalActivaConfigurada)
                {
                    // Preguntar de forma explícita si realmente desea continuar
                    string mensaje = $"Si continua con el proceso se eliminará configuración de Add-on Comunicaciones Offline del grupo de empresa, se perderá comunicación con la central. Asegúrese de que ha recibido todos los datos de la central antes de eliminar configuración. {Environment.NewLine}¿Desea continuar con la eliminación?";
                    if (!PreguntarAlUsuario(mensaje))
                    {
                        MarcarCancelacion();
                        return;
                    }
                }

                // Preguntar de forma explícita si realmente desea continuar
                string mensaje2 = $"¡Atención! Se eliminarán configuraciones y tareas programadas de comunicaciones del grupo de empresa. {Environment.NewLine}¿Está seguro de que desea continuar?";
                if (!PreguntarAlUsuario(mensaje2))
                {
                    MarcarCancelacion();
                    return;
                }
            }

            // Si estamos en una sucursal y en un grupo de empresa que ha estado en comunicaciones offline funcionando (tiene registros en SUCURALM),
            // antes de cambiar el modo de operación ejecutamos un último envío para asegurarnos de que la sucursal envía a la central todos los datos pendientes
            if (!esCentral && !string.IsNullOrWhiteSpace(codigoSucursalActual))
            {
                // This must run before any deletion, because the upload reads the configuration
                // ids and send priorities that LimpiarDatos removes. Its result is ignored, so a
                // failed upload does not stop the cleanup.
                EjecutarUnUltimoEnvio();
            }

            // Eliminar las configuraciones programadas de envíos/recepciones de comunicaciones
            BorrarTareasProgramadas();

            // Tasks are deleted first and tables are cleared afterwards, because deleting the
            // custom tasks loads each configuration by its MULTCONF code.
            if (LimpiarDatos())
            {
                this._ProcessSuccessful_Message = $"Eliminada la configuración del grupo con éxito.{Environment.NewLine}A continuación se ejecutará el asistente de configuración para que pueda configurar de nuevo el grupo de empresa.";
            }
            else
            {
                this._ProcessSuccessful_Message = "Proceso completado con errores.";
            }
        }

        /// <summary>
        /// Every early exit goes through here, so callers can tell a cancellation from a completed
        /// run by checking Cancelado.
        /// </summary>
        private void MarcarCancelacion()
        {
            this._ProcessSuccessful_Message = "Proceso cancelado.";
            Cancelado = true;
        }

        /// <summary>
        /// Only an explicit Yes counts as confirmation; closing the dialog is treated as No.
        /// </summary>
        private bool PreguntarAlUsuario(string mensaje)
        {
            return FUNCTIONS._MessageBox(mensaje, "Cambio de modo de operación", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1)
                == System.Windows.Forms.DialogResult.Yes;
        }

        private void InformarAlUsuario(string message)
        {
            FUNCTIONS._MessageBox(message, "Cambio de modo de operación", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        private bool ObtenerCodigoSucursal(out string codigoSucursal)
        {
            codigoSucursal = "";
            codigoSucursal = _cambiarModoOperacionDA.GetCodigoSucursal();

            // Both null and empty count as "no branch code". Whitespace-only codes pass this
            // check.
            return !String.IsNullOrEmpty(codigoSucursal);
        }

        private IEnumerable<int> GetIdsConfiguraciones()
        {
            return _cambiarModoOperacionDA.GetIdsConfiguraciones();
        }

        private Dictionary<int, bool> GetPrioridadesEnvioSucursalParaIdConf(int idConf)
        {
            return _cambiarModoOperacionDA.GetPrioridadesEnvioSucursalParaIdConf(idConf);
        }

        /// <summary>
        /// An empty code is passed through to the data access layer unchanged; the head-office path
        /// depends on that default.
        /// </summary>
        private bool SucursalActivaConfigurada(string codigoSucursal = "")
        {
            return _cambiarModoOperacionDA.SucursalActivaConfigurada(codigoSucursal);
        }

        /// <summary>
        /// Limpia tablas y variables
        /// </summary>
        private bool LimpiarDatos()
        {
            // The && chain short-circuits, so after the first failure no further tables are
            // touched and the rest of the data is left as it was.
            bool resultado = true;

            // variables
            resultado = resultado && TratarTabla_VARIABLES();

            resultado = resultado && VaciarTabla("DELETENET");
            resultado = resultado && VaciarTabla("EMPEXCLU");
            // Only rows with IDCONF other than 0 are deleted here; rows with IDCONF 0 are handed
            // to TratarTabla_MULTCONF at the end.
            resultado = resultado && VaciarTabla("MULTCONF", " IDCONF<>0 ");
            resultado = resultado && VaciarTabla("RIESGO");
            resultado = resultado && VaciarTabla("SUCURALM");
            resultado = resultado && VaciarTabla("SUCURART");
            resultado = resultado && VaciarTabla("SUCURLET");
            resultado = resultado && VaciarTabla("SUCURSALES");
            resultado = resultado && VaciarTabla("SUCURCONF");
            resultado = resultado && VaciarTabla("TABNETCONF");
            resultado = resultado && VaciarTabla("USERCONF");
            resultado = resultado && VaciarTabla("PRIORIDAD");
            resultado = resultado && VaciarTabla("LOG_COMOFF");
            resultado = resultado && VaciarTabla("EJERCICIOS");
            resultado = resultado && VaciarTabla("RIESGOCEN");
            resultado = resultado && VaciarTabla("ACTRIESGO");
            // TABNETFEC and VARIABLES go through their own data access routines instead of being
            // emptied outright.
            resultado = resultado && TratarTabla_TABNETFEC();

            // Each entry is passed to VaciarTabla exactly as written, including surrounding spaces
            // and the one entry that contains a comma.
            foreach (var tabla in new List<string>()
            {
                "CTRL_CLI",
                "CTRL_CUE",
                "CTRL_FPAG",
                "CTRL_LINEA",
                "CTRL_RUTAS ",
                "CTRL_VEN",
                "CTRL_CONC",
                "CTRL_AGEN",
                "CTRL_TPFAC",
                "CTRL_CAN",
                "CTRL_MCONC",
                "CTRL_PRO",
                "CTRL_ART",
                "CTRL_FAM ",
                "CTRL_SUBFA",
                "CTRL_MARCA",
                "CTRL_CARAC",
                "CTRL_MCAM",
                "CTRL_TARIF",
                "CTRL_COLO",
                "CTRL_TALL",
                "CTRL_GTALL",
                "CTRL_GCOLO ",
                "CTRL_FORMU",
                "CTRL_MCAML",
                "CTRL_TCP",
                "CTRL_CLASI",
                "CTRL_MON",
                "CTRL_TPIVA",
                "CTRL_FCOB",
                "CTRL_CAJAS",
                "CTRL_EMPL",
                "CTRL_LET",
                "CTRL_ALM",
                "CTRL_BANC",
                "CTRL_ENTI",
                "CTRL_IDIOM",
                "CTRL_OBRA",
                "CTRL_TPRET",
                "CTRL_DEFVA",
                "CTRL_NIV1 ",
                "CTRL_NIV2",
                "CTRL_NIV3 ",
                "CTRL_NIV4 ",
                "CTRL_PLAN",
                "CTRL_SUPLI",
                "CTRL_SECUN",
                "CTRL_CONGA",
                "CTRL_CIRPF",
                "CTRL_OFER",
                "CTRL_PRESV ",
                "CTRL_PEDV",
                "CTRL_DEPV",
                "CTRL_ALBV ",
                "CTRL_FACV",
                "CTRL_PREVV",
                "CTRL_ASIEN",
                "CTRL_PEDC",
                "CTRL_DEPC ",
                "CTRL_ALBC ",
                "CTRL_FACC ",
                "CTRL_PREVC",
                " CTRL_TRDUA",
                "CTRL_STINI",
                "CTRL_ALBTR",
                "CTRL_ALBRE",
                "CTRL_TPREG",
                "CTRL_REGUL",
                "CTRL_PEDIN",
                "CTRL_VALES",
                "CTRL_REPOS",
                "CTRL_RETIR",
                "CTRL_ARQUE",
                "CTRL_PROD",
                "CTRL_SEC",
                "CTRL_TPCOS",
                "CTRL_TPOPE",
                "CTRL_OPERA",
                "CTRL_TRANS",
                "CTRL_PARCO",
                "CTRL_ACTI",
                "CTRL_GCONT",
                "CTRL_MREF",
                "CTRL_CCRED",
                "CTRL_TCRED",
                "CTRL_PLEFA",
                "CTRL_TPREG",
                "CTRL_OPER",
                "CTRL_USER",
                "CTRL_GTOS",
                "CTRL_CINV",
                "CTRL_PRCLI",
                "CTRL_FPTOS, CTRL_PLANT"})
            {
                // Once resultado is false the loop keeps iterating but makes no further calls.
                resultado = resultado && VaciarTabla(tabla);
            }

            resultado = resultado && VaciarTabla("IMAGENES");
            // MULTCONF is handled last, after every other table has been cleared.
            resultado = resultado && TratarTabla_MULTCONF();

            return resultado;
        }

        /// <summary>
        /// Ejecuta un último envío masivo para asegurar que una sucursal envía a la central todo lo que tenga pendiente antes de borrar la configuración
        /// </summary>
        private bool EjecutarUnUltimoEnvio()
        {
            // The branch code is read again here rather than passed in, so if it cannot be
            // obtained the method warns the user and returns false.
            string codigoSucursal;
            if (!ObtenerCodigoSucursal(out codigoSucursal))
            {
                InformarAlUsuario("No se ha podido obtener el código de sucursal");
                return false;
            }

            var resultado = true;
            foreach (var idConfiguracion in GetIdsConfiguraciones())
            {
                // Images are included only when the variable for this configuration holds exactly
                // ".T.".
                bool enviarImagenes = _offlineConfig.GetValorVariable(EnumVariables.ENVIARIMAGENES, idConfiguracion) == ".T.";

                Dictionary<int, bool> prioridadesEnvioSucursal = GetPrioridadesEnvioSucursalParaIdConf(idConfiguracion);
                // Configurations with no send priorities for this branch are skipped entirely and
                // do not affect the result.
                if (prioridadesEnvioSucursal.Count <= 0)
                    continue;

                // MinValue and MaxValue widen the date range to everything, so all pending data is
                // sent. Once one upload fails, the uploads for the remaining configurations are
                // skipped.
                resultado = resultado && OfflineUploader.Upload_Offline_Files(
                    null, DateTime.MinValue, DateTime.MinValue, DateTime.MaxValue,
                    codigoSucursal, enviarImagenes, tlAnterior: false, isCentral: false, idConfiguracion, false, prioridadesEnvioSucursal);  
            }

            return resultado;
        }

        /// <summary>
        /// Borra las tareas programadas de envío/recepción de las conexiones
        /// </summary>
        private bool BorrarTareasProgramadas() 
        {
            // Hay que borrar siguiendo el mismo formato de nombre que en ComunicaOfflineTareaProgr
            string sEmpresa = _cambiarModoOperacionDA.ObtenerDbComunes.Trim().Substring(4, 4);
            bool resultado = true;
            // The "as" cast yields null if the returned sequence is not a List<int>. When the list
            // is empty, id 0 is added so that the default task names are still deleted.
            var listaIdsConf = _cambiarModoOperacionDA.GetIdsConfiguraciones() as List<int>;
            if (listaIdsConf.IsNullOrEmpty())
                listaIdsConf.Add(0);

            foreach (var idConf in listaIdsConf)
            {
                // These names must match the format used when the tasks were created, or the tasks
                // will not be found. For example, idConf 2 with sEmpresa "ABCD" gives
                // "brinoria.offline.envio.2.ABCD".
                var tareaEnvio = $"brinoria.offline.envio.{idConf}.{sEmpresa}";
                var tareaRecepcion = $"brinoria.offline.recepcion.{idConf}.{sEmpresa}";

                // After the first failed deletion the remaining named tasks are not attempted. The
                // method still returns true regardless.
                resultado = resultado && BorrarTareaProgramada(tareaEnvio);
                resultado = resultado && BorrarTareaProgramada(tareaRecepcion);
            }

            // Eliminar tareas personalizadas
            foreach (multconf wConf in _offlineUnitOfWork.MultconfRepository.Get())
            {
                // A fresh instance is resolved for each configuration, so no state carries over
                // from one deletion to the next.
                ITareaProgramadaOffline w_TPOffline = DependencyInjector.Instance.Retrieve<ITareaProgramadaOffline>();
                w_TPOffline.Configuracion = new ConfComOffline(wConf.CODIGO);
                w_TPOffline.Load();
                w_TPOffline.Delete();
            }

            return true;
        }

        /// <summary>
        /// Se encarga de borrar la comunicación offline con el nombre de la tarea programada que se indique.
        /// </summary>
        /// <param name="nombreTareaProgramada">Nombre de la conexión que se quiere eliminar</param>
        private bool BorrarTareaProgramada(string nombreTareaProgramada)
        {
            // A task that does not exist is not treated as an error; the only effect is a trace
            // line when a debugger is attached.
            if (FUNCTIONS._ExisteTarea(nombreTareaProgramada))
            {
                return FUNCTIONS._BorrarTarea(nombreTareaProgramada);
            }
            else
            {
                string codigoSucursal;
                if (ObtenerCodigoSucursal(out codigoSucursal) && SucursalActivaConfigurada(codigoSucursal))
                {
                    Trace.WriteLineIf(Debugger.IsAttached, "Sucursal activa sin tarea programada " + nombreTareaProgramada, "Offline");
                }
            }

            return true;
        }

        /// <summary>
        /// Trata la tabla TABNETFEC
        /// </summary>
        private bool TratarTabla_TABNETFEC()
        {
            return _cambiarModoOperacionDA.TratarTabla_TABNETFEC();
        }

        /// <summary>
        /// Trata la tabla Variables
        /// </summary>
        private bool TratarTabla_VARIABLES()
        {
            return _cambiarModoOperacionDA.TratarTabla_VARIABLES();
        }

        /// <summary>
        /// Trata los registros de la tabla MULTCONF
        /// </summary>
        /// <returns></returns>
        private bool TratarTabla_MULTCONF()
        {
            return _cambiarModoOperacionDA.TratarTabla_MULTCONF();
        }

        private bool VaciarTabla(string tabla, string whereClause = " 1=1 ")
        {
            return _cambiarModoOperacionDA.VaciarTabla(tabla, whereClause);
        }
        #endregion
    }
}
