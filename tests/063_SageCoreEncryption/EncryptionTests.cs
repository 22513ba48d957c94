using Sage.Core.Encryption;
using Tests.SageCoreEmail;
using Xunit;

namespace Tests.SageCoreEncryption
{
    public class EncryptionTests
    {
        [Fact]
        public void EncryptThenDecryptWithTheSameKeyAndIVGivesTheText()
        {
            var encryption = new Encryption();
            encryption.SetIVBase64(encryption.GenerateIVBase64());
            string cipher = encryption.Encrypt("clave", "texto secreto");
            Assert.NotEqual("texto secreto", cipher);
            Assert.Equal("texto secreto", encryption.Decrypt("clave", cipher));
        }

        [Fact]
        public void TextWithAccentsEncryptedWithACertificateDecryptsToTheSameText()
        {
            var encryption = CertificateEncryption.Create();

            string cipher = encryption.EncryptWithRawData("Peñalver;Córdoba;€", SageCoreEmailTests.SageCoreEmailCertificate);

            Assert.Equal("Peñalver;Córdoba;€", encryption.DecryptWithRawData(cipher, SageCoreEmailTests.SageCoreEmailCertificate));
        }
    }
}
