using Sage.Core.Encryption;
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
    }
}
