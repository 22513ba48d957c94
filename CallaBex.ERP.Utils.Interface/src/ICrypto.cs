using System.Runtime.InteropServices;

namespace CallaBex.ERP.Utils.Interface
{
    /// <summary>
    /// COM face of CallaBex.ERP.Utils.Crypto, which has no class interface of its own.
    /// </summary>
    [ComVisible(true)]
    public interface ICrypto
    {
        string GetTextMD5Hash(string input);

        bool VerifyMd5Hash(string input, string hash);

        string GenerateFileToSHA256(string path);

        string GenerateSHA256(byte[] messageBytes);
    }
}
