using System.Runtime.InteropServices;

namespace CallaBex.FaceB2B.Interfaces
{
    /// <summary>
    /// Acceso al servicio de envío de facturas (Services), tal como lo llama el programa por COM.
    /// </summary>
    [ComVisible(true)]
    public interface IServices
    {
        string ServiceCertificateName { get; set; }
        string ServiceCertificateFile { get; set; }
        string ServiceCertificatePassword { get; set; }
        string CertificationKey { get; set; }
        string CertificationFile { get; set; }
        string CertificationPassword { get; set; }
        IConfig Config { get; set; }
        string Error_message { get; }
        void CreateConfig();
        void Initialize();
        IResultStatusType SendInvoice(string invoiceFile);
        void Dispose();
    }
}
