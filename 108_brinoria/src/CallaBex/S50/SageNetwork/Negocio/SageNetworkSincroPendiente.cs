/*
 * Represents one queued sync upload: a zip file on disk, a companion .json descriptor with the
 * same base name, and a row in the sinclog table keyed by GuidTablaSincro. The sender records the
 * remote task ids through SetSyncTaskInfo, then reports each polled status through
 * SetEstadoActual. SetEstadoActual maps the status to a log state and writes only when that state
 * differs from the last one written. Finalizar or Fallido end the item by deleting both files, and
 * the pending list is rebuilt from the .json files that remain.
 */
using System;
using System.IO;

using Newtonsoft.Json;

using CallaBex.S50.SageNetwork.DataAccess;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules;


namespace CallaBex.S50.SageNetwork.Negocio
{
    public partial class SageNetworkSincroPendiente
    {
        /// <summary>
        /// Comes from the sinclog row when the item is loaded, and is sent with the zip upload as
        /// its checksum.
        /// </summary>
        public string HashFichero { get; private set; } = string.Empty;
        /// <summary>
        /// These three getters read _config, so they need an instance built with the
        /// SincronismoPendienteInfo constructor.
        /// </summary>
        public string NombreFichero { get { return _config.NombreFichero; } }
        public SageConnectLogic.UploadedFileDetails ContenidoDelZip { get { return _config.ContenidoDelZip; } }
        public string GuidIdTablaSincro { get { return _config.GuidTablaSincro; } }

        private readonly SincronismoPendienteInfo _config;
        private ISageNetworkSincroDA DataAcces;
        /// <summary>
        /// A value of -1 means nothing has been written yet. SetEstadoActual compares the new state
        /// with this value so that repeated polls with the same status do not rewrite the row.
        /// </summary>
        private int lastStateUpdated = -1;

        public SageNetworkSincroPendiente()
        {
            DataAcces = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<ISageNetworkSincroDA>();
        }
        /// <summary>
        /// Chains to this() so that DataAcces is resolved before the info and hash are stored.
        /// </summary>
        public SageNetworkSincroPendiente(SincronismoPendienteInfo info, string hashFichero) : this()
        {
            _config = info;
            HashFichero = hashFichero;
        }

        public void ActualizarEstadoSincronismo(SincronismoPendienteResponse resultado)
        {
            DataAcces.ActualizarRegistroSinclog(GuidIdTablaSincro, resultado.AttachmentId, resultado.SyncTaskId);
        }


        internal void SetEstadoActual(string currentStatus, bool todosErrorCountCero, string jsonResponse)
        {
            int estadoNuevoSincroLog = -1;
            bool estadoValido = true;
            switch (currentStatus)
            {
                case "Awaiting":
                case "Processing":
                    estadoNuevoSincroLog = (int)EstadoSincroLog.PendienteProcesar;
                    break;
                case "Completed":
                    if (todosErrorCountCero)
                    {
                        estadoNuevoSincroLog = (int)EstadoSincroLog.CorrectoConAvisos;
                    }
                    else
                    {
                        estadoNuevoSincroLog = (int)EstadoSincroLog.ErrorAlProcesar;
                    }
                    break;
                case "Failed":
                    estadoNuevoSincroLog = (int)EstadoSincroLog.ErrorAlProcesar;
                    break;
                default:
                    estadoValido = false;
                    break;
            }

            if (estadoValido && !lastStateUpdated.Equals(estadoNuevoSincroLog))
            {
                DataAcces.ActualizarEstadoRegistroSinclog(GuidIdTablaSincro, estadoNuevoSincroLog, jsonResponse);
                // On error the polled JSON is also passed to the associated-guid update. Other
                // states update the guids with the state alone.
                if (estadoNuevoSincroLog == (int)EstadoSincroLog.ErrorAlProcesar)
                {
                    DataAcces.ActualizarGuidsAsociadosRegistroSinclog(GuidIdTablaSincro,estadoNuevoSincroLog, jsonResponse);
                }
                else
                {
                    DataAcces.ActualizarGuidsAsociadosRegistroSinclog(GuidIdTablaSincro, estadoNuevoSincroLog);
                }
                // The state is stored only after both writes, so a later poll with the same state
                // is skipped.
                lastStateUpdated = estadoNuevoSincroLog;
            }
        }

        internal void SetSyncTaskInfo(string syncTaskId, string attachmentId)
        {
            DataAcces.ActualizarRegistroSinclog(GuidIdTablaSincro, attachmentId, syncTaskId);
        }

        /// <summary>
        /// Exceptions from the file deletions are logged, not thrown, so the caller always
        /// continues with the next item.
        /// </summary>
        public void Finalizar()
        {
            try
            {
                if (File.Exists(NombreFichero))
                    File.Delete(NombreFichero);

                // For example, a zip at dir/X.zip has its descriptor at dir/X.json. Nuevo creates
                // both names from one base name.
                string nombreArchivoTareaAsociada = Path.Combine(Path.GetDirectoryName(NombreFichero), Path.GetFileNameWithoutExtension(NombreFichero) + ".json");
                if (File.Exists(nombreArchivoTareaAsociada))
                {
                    File.Delete(nombreArchivoTareaAsociada);
                }
            }
            catch (Exception ex)
            {
                DataAcces.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Writes ErrorAlProcesar with a fixed message, then deletes the files so the item is not
        /// loaded again.
        /// </summary>
        public void Fallido(SincronismoPendienteResponse resultado)
        {
            string error = "Error de seguridad. Fichero de datos de sincronización manipulado";
            DataAcces.ActualizarEstadoRegistroSinclog(GuidIdTablaSincro, (int)SageNetworkSincroPendiente.EstadoSincroLog.ErrorAlProcesar, error);
            Finalizar();
        }

        /// <summary>
        /// False when no file name was stored or when the zip no longer exists on disk.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(NombreFichero) && File.Exists(NombreFichero);
        }
    }

    /// <summary>
    /// Serialized to the .json descriptor by Nuevo and deserialized by
    /// ObtenerSincronismosPendientes.
    /// </summary>
    public class SincronismoPendienteInfo
    {
        public string NombreFichero { get; set; } = string.Empty;
        /// <summary>
        /// A public field rather than a property; Newtonsoft.Json serializes public fields as well,
        /// so it is written to the descriptor.
        /// </summary>
        public SageConnectLogic.UploadedFileDetails ContenidoDelZip = new SageConnectLogic.UploadedFileDetails();
        public string GuidTablaSincro { get; set; } = string.Empty;

        public SincronismoPendienteInfo()
        {
        }
    }

    /// <summary>
    /// Built by ExecuteSync; Success is false when configuration, task creation, upload or polling
    /// fails.
    /// </summary>
    public class SincronismoPendienteResponse
    {
        public bool Success { get; set; }
        public string SyncTaskId { get; set; } = string.Empty;
        public string AttachmentId { get; set; } = string.Empty;
        public string ErrorMessage { get; set; } = string.Empty;

        public SincronismoPendienteResponse()
        {
        }
    }
}
