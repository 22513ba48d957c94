using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Interfaz para los servicios SII.
    /// </summary>
    public interface IsiiService
    {
        /// <summary>
        /// Gets or sets the path for the invoices historic.
        /// </summary>
        string PathHistoric { get; set; }

        /// <summary>
        /// Gets or sets a will the invoices send be stored in hist file.
        /// If true the file will be stored in the PathHistoric.
        /// </summary>
        bool UseHistoric { get; set; }

        /// <summary>
        /// Gets the name of the endpoint constant key value.
        /// </summary>
        string NameEndpointKey { get; }
        
        /// <summary>
        /// Gets or sets the end point url.
        /// </summary>
        string Url { get; set; }

        /// <summary>
        /// Gets the client certificates.
        /// </summary>
        X509CertificateCollection ClientCertificates { get; }
        
        /// <summary>
        /// Gets or sets the web proxy.
        /// </summary>
        IWebProxy Proxy { get; set; }
        
        /// <summary>
        /// Class Disposing.
        /// </summary>
        void Dispose();
    }
}
