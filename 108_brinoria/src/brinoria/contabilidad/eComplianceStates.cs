/*
 * Progress states of a compliance operation. They run from preparing and uploading, through
 * processing and downloads, to deleted, and also cover error, refresh and session states.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eComplianceStates
    {
        [Description("No se estan realizando acciones")]
        WithouthState,
        [Description("Preparando la información")]
        Preparing,
        [Description("Subiendo la información")]
        Uploading,
        /// <summary>
        /// Set to 4, leaving 3 unnamed. The members after it keep counting from here, so Receiving
        /// is 5 and Refresh is 17.
        /// </summary>
        [Description("Procesando la información")]
        Processing = 4,
        [Description("Recibiendo la información")]
        Receiving,
        [Description("Estado que indica que se ha generado el modelo y ya se puede consultar")]
        Completed,
        [Description("TimeOut")]
        TimeOut,
        [Description("Estado de generación del modelo")]
        Generating,
        [Description("Estado para visualizar el modelo")]
        Show,
        [Description("Descargando ficheros")]
        DownloadingFiles,
        [Description("Finalización de la carga de un fichero")]
        DownloadedFile,
        [Description("Finalización de la carga de los ficheros")]
        DownloadedFiles,
        [Description("Deleting")]
        Deleting,
        [Description("Deleted")]
        Deleted,
        [Description("ErrorUpload")]
        ErrorUpload,
        [Description("ErrorDelete")]
        ErrorDelete,
        [Description("Refresh")]
        Refresh,
        [Description("ExpiratedSession")]
        ExpiratedSession,
        /// <summary>
        /// Explicit 0x1ad, which is 429, far past ExpiratedSession at 18.
        /// </summary>
        [Description("TooManyRequests")]
        TooManyRequests = 0x1ad
    }
}
