// Stand-in for the maker's cryptography library Criptografia.dll (namespace and class Criptografia),
// which the installer (021) embeds and which the tree lacks. Written from the installer's calls and
// from the program's own class of the same job (108's brinoria.functions.Clases.Criptografia):
// checksums, SHA-512, the installation key and AES texts in that class's format (Base64 of a 16-byte
// vector and AES-256-CBC data, the key being the SHA-256 of the key text).
// The licence's stored form (_GuardarLicencia, _ObtenerLicencia) and the library's built-in Azure SQL
// password can't be had: those calls throw NotSupportedException, so no licence is read or written
// through this stand-in.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Criptografia
{
    public class Criptografia
    {
        private const int LONGITUD_VECTOR = 16;
        /// <summary>Clave de texto de los textos cifrados sin clave (la del programa sale de su licencia).</summary>
        private const string CLAVE_POR_DEFECTO = "#ARCHIVOS";

        public static string GenerarChecksumOpciones(string tcNombre, string tcCondicion = "") => _Sha((tcNombre ?? "").Trim() + (tcCondicion ?? "").Trim(), SHA256.Create());

        public static string GenerateSHA512String(string tcTexto) => _Sha(tcTexto ?? "", SHA512.Create());

        /// <summary>Clave de la instalación de la licencia para la semilla, en minúsculas, como la usa el instalador.</summary>
        public static string _GenerateDefaultKey(string tcLicencia, string tcSemilla) => _Sha((tcLicencia ?? "").Trim() + (tcSemilla ?? ""), SHA256.Create()).ToLower();

        public static string _ObtenerLicencia(string tcLicenciaCifrada, string tcClave, string tcClave2)
        {
            throw new NotSupportedException("La forma guardada de la licencia es de la librería de cifrado del fabricante, que no está disponible.");
        }

        public static void _GuardarLicencia(string tcLicencia, ref string tcLicenciaCifrada, ref string tcClave)
        {
            throw new NotSupportedException("La forma guardada de la licencia es de la librería de cifrado del fabricante, que no está disponible.");
        }

        public static string _ObtenerPasswordAzureSql()
        {
            throw new NotSupportedException("La contraseña de SQL Server de Azure es de la librería de cifrado del fabricante, que no está disponible.");
        }

        public string EncriptaSimetricaAES(string tcMensaje) => EncriptaSimetricaAES(tcMensaje, CLAVE_POR_DEFECTO);

        public string EncriptaSimetricaAES(string tcMensaje, string tcClave)
        {
            if (string.IsNullOrEmpty(tcMensaje)) return "";
            byte[] laVector = new byte[LONGITUD_VECTOR];
            using (RandomNumberGenerator loRng = RandomNumberGenerator.Create()) loRng.GetBytes(laVector);
            byte[] laDatos = Encoding.UTF8.GetBytes(tcMensaje);
            using (Aes loAes = _Aes(tcClave, laVector))
            using (ICryptoTransform loCifrador = loAes.CreateEncryptor())
                return Convert.ToBase64String(laVector.Concat(loCifrador.TransformFinalBlock(laDatos, 0, laDatos.Length)).ToArray());
        }

        public string DesencriptaSimetricaAES(string tcMensajeCifrado) => DesencriptaSimetricaAES(tcMensajeCifrado, CLAVE_POR_DEFECTO);

        /// <summary>Descifra un texto cifrado con el vector delante; "" si está vacío o no es un texto cifrado.</summary>
        public string DesencriptaSimetricaAES(string tcMensajeCifrado, string tcClave)
        {
            if (string.IsNullOrWhiteSpace(tcMensajeCifrado)) return "";
            try
            {
                byte[] laDatos = Convert.FromBase64String(tcMensajeCifrado.Trim());
                if (laDatos.Length <= LONGITUD_VECTOR) return "";
                using (Aes loAes = _Aes(tcClave, laDatos.Take(LONGITUD_VECTOR).ToArray()))
                using (ICryptoTransform loDescifrador = loAes.CreateDecryptor())
                    return Encoding.UTF8.GetString(loDescifrador.TransformFinalBlock(laDatos, LONGITUD_VECTOR, laDatos.Length - LONGITUD_VECTOR));
            }
            catch (FormatException) { return ""; }
            catch (CryptographicException) { return ""; }
        }

        private static Aes _Aes(string tcClave, byte[] taVector)
        {
            Aes loAes = Aes.Create();
            loAes.Mode = CipherMode.CBC;
            loAes.Padding = PaddingMode.PKCS7;
            using (SHA256 loSha = SHA256.Create()) loAes.Key = loSha.ComputeHash(Encoding.UTF8.GetBytes(tcClave ?? ""));
            loAes.IV = taVector;
            return loAes;
        }

        private static string _Sha(string tcTexto, HashAlgorithm toAlgoritmo)
        {
            using (toAlgoritmo) return string.Concat(toAlgoritmo.ComputeHash(Encoding.UTF8.GetBytes(tcTexto)).Select(b => b.ToString("X2")));
        }
    }
}
