using System;
using System.Security.Cryptography.X509Certificates;
using CallaBex.ERP.SignXAdES;
using Xunit;

namespace Tests.CallaBexERPSignXAdES
{
    public class CertificateStoreTests
    {
        [Fact]
        public void GetX509CertificateFindsTheUsersCertificateByNameAndThumbprint()
        {
            var certificate = new X509Certificate2(Convert.FromBase64String(SignXAdESTests.Pfx), "1234");
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                ISignXAdES signer = new SignXAdES();

                var found = (X509Certificate2)signer.GetX509Certificate("Firma Prueba", certificate.Thumbprint.ToLower());

                Assert.Equal(certificate.Thumbprint, found.Thumbprint);
                Assert.Null(signer.GetX509Certificate("Firma Prueba", "00"));
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }
    }
}
