using System;
using System.IO;
using System.Text;
using CallaBex.ERP.Utils;
using CallaBex.ERP.Utils.Interface;
using Xunit;

namespace Tests.CallaBexERPUtils
{
    public class CallaBexERPUtilsTests
    {
        [Fact]
        public void Md5HashIsLowerHexAndVerifiesIgnoringCase()
        {
            ICrypto crypto = new Crypto();
            string hash = crypto.GetTextMD5Hash("abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", hash);
            Assert.True(crypto.VerifyMd5Hash("abc", hash.ToUpperInvariant()));
            Assert.False(crypto.VerifyMd5Hash("abd", hash));
        }

        [Fact]
        public void FileSha256IsBase64OfTheBytesAndEmptyForAMissingFile()
        {
            ICrypto crypto = new Crypto();
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, Encoding.ASCII.GetBytes("abc"));
                Assert.Equal("ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=", crypto.GenerateFileToSHA256(path));
            }
            finally
            {
                File.Delete(path);
            }
            Assert.Equal(string.Empty, crypto.GenerateFileToSHA256(path));
        }

        [Fact]
        public void OsVersionOfANonWindowsPlatformIsUnknown()
        {
            IOsVersion osVersion = new OsVersion();
            // The tests run on Mono under Linux, where the platform is neither Win32Windows nor Win32NT.
            Assert.Equal(PlatformID.Unix, Environment.OSVersion.Platform);
            Assert.Equal(OsVersionEnum.Unknown, osVersion.GetWindowsOSVersion());
        }
    }
}
