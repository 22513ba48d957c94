using System.Security.Cryptography;
using System.Text;

namespace CallaBex.Verifactu.Tools
{
    /// <summary>
    /// The fingerprint (Huella) of a record: SHA-256 of the UTF-8 text, in upper-case hexadecimal.
    /// </summary>
    public static class Criptografia
    {
        public static string GenerateSHA256String(string texto)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(texto));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
