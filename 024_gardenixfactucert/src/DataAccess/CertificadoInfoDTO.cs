using System.Diagnostics.CodeAnalysis;

namespace gardenix.factucert.DataAccess
{
    /// <summary>
    /// DTO que almacena la información estática de un sistema de certificación.
    /// Incluye nombre del certificado e identificador interno.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CertificadoInfoDTO
    {
        /// <summary>
        /// Nombre del certificado (p.ej. VeriFactu, TicketBAI, Sello).
        /// </summary>
        public string NombreCertificado { get; set; } = string.Empty;

        /// <summary>
        /// Identificador del certificado tal y como se usa en la aplicación.
        /// </summary>
        public string Identificador { get; set; } = string.Empty;
        /// <summary>
        /// Not documented like the other fields; set by callers alongside the name and identifier.
        /// </summary>
        public bool Sello { get; set; }
    }
}
