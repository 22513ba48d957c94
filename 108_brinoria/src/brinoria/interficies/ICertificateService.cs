namespace brinoria.interficies {
    /// <summary>
    /// Provides certificate files taken from a stored certificate.
    /// </summary>
    public interface ICertificateService {
        /// <summary>
        /// Devuelve el último error del servicio
        /// </summary>
        string _MensajeError { get; }

        /// <summary>
        /// Obtiene la ruta física del certificado
        /// </summary>
        string _GetFileCertificate(string tcCertificateName, string tcCertificatePassword);

        /// <summary>
        /// Cierra el certificado
        /// </summary>
        void _CloseService();
    }
}
