using System.Security.Cryptography.X509Certificates;

namespace CallaBex.ERP.SignXAdES.Interface
{
    /// <summary>
    /// Stand-in for the product's built-in signing certificate, which the tree does not hold: there
    /// is no such certificate here, so GetCertificate gives null, and Setup and Clean leave the
    /// caller's configuration (its own certificate) as it is.
    /// </summary>
    public sealed class InternalCertificate
    {
        public static InternalCertificate Instance { get; } = new InternalCertificate();

        private InternalCertificate()
        {
        }

        public void Setup(object config)
        {
        }

        public void Clean(object config)
        {
        }

        public X509Certificate2 GetCertificate()
        {
            return null;
        }
    }
}
