// Written from its callers: SetEstadoActual and SageNetworkSincronismosPendiententes write these
// values as RESULTADO of the SN_SINCLOG entry (ActualizarEstadoRegistroSinclog); the numbers are the
// states the communications listing (RegistroComunicacionesSC) shows.
namespace CallaBex.S50.SageNetwork.Negocio
{
    public partial class SageNetworkSincroPendiente
    {
        /// <summary>
        /// Estado de la entrada de SN_SINCLOG de un sincronismo pendiente.
        /// </summary>
        public enum EstadoSincroLog
        {
            /// <summary>Esperando o procesándose en el servicio: sincronizando los datos.</summary>
            PendienteProcesar = 1,
            /// <summary>Completado sin errores: procesada correctamente.</summary>
            CorrectoConAvisos = 2,
            /// <summary>Completado con errores o fallido: procesada con incidencia.</summary>
            ErrorAlProcesar = 3,
            /// <summary>Cerrado sin procesar (desconexión de la empresa): procesada con incidencia.</summary>
            LogFinalizado = 3
        }
    }
}
