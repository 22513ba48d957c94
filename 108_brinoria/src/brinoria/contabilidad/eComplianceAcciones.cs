/*
 * Compliance actions on a tax declaration, numbered 0 to 6 in declaration order.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eComplianceAcciones
    {
        /// <summary>
        /// NoDefinido is 0, the value of a default-initialised action.
        /// </summary>
        [Description("No definido")]
        NoDefinido,
        [Description("Generación de una nueva declaración")]
        Generate,
        [Description("Consulta de una declaración existente")]
        Load,
        [Description("Borrado de una declaración existente")]
        Delete,
        [Description("DownloadFile")]
        DownloadFile,
        [Description("UploadCertificate")]
        UploadCertificate,
        [Description("DeleteGlobalCertificate")]
        DeleteGlobalCertificate
    }
}
