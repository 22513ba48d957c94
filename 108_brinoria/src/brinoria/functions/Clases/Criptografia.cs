using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace brinoria.functions.Clases
{
    /// <summary>
    /// Los resúmenes SHA se dan en hexadecimal en mayúsculas.
    /// Cifrado simétrico AES de textos y ficheros, resúmenes SHA y las sumas de control de las
    /// opciones (menús, opciones especiales, add-ons) que se guardan en las tablas para detectar
    /// cambios hechos fuera de la aplicación.
    /// <para>Un texto cifrado es Base64 de [vector de inicialización (16 bytes) +] datos AES-256-CBC
    /// (PKCS7). La clave AES es el SHA-256 de la clave de texto. Sin clave pública el vector es
    /// aleatorio y va delante de los datos; con clave pública el vector sale de ella (MD5), de modo
    /// que quien la conoce puede descifrar aunque el vector no se incluya.</para>
    /// </summary>
    public class Criptografia : ICriptografia
    {
        private const int LONGITUD_VECTOR = 16;

        /// <summary>
        /// Semilla de la clave por defecto (textos y ficheros de ARCHIVOS/SERVICE).
        /// </summary>
        private const string SEMILLA_ARCHIVOS = "#ARCHIVOS";

        #region Sumas de control y resúmenes

        /// <summary>
        /// Suma de control de una opción: SHA-256 (hexadecimal) del nombre y la condición, sin
        /// espacios a los lados.
        /// </summary>
        public static string GenerarChecksumOpciones(string tcNombre, string tcCondicion = "")
        {
            return GenerateSHA256String((tcNombre ?? "").Trim() + (tcCondicion ?? "").Trim());
        }

        /// <summary>
        /// Comprueba la suma de control guardada de una opción. Las tablas la guardan en
        /// mayúsculas o minúsculas según quién la grabó, por eso no se distinguen.
        /// </summary>
        public static bool ChecksumValidoOpcion(string tcNombre, string tcCondicion, string tcChecksum)
        {
            return string.Equals(GenerarChecksumOpciones(tcNombre, tcCondicion), (tcChecksum ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public static string GenerateSHA256String(string tcTexto)
        {
            using (SHA256 loSha = SHA256.Create())
                return _Hex(loSha.ComputeHash(Encoding.UTF8.GetBytes(tcTexto ?? "")));
        }

        public static string GenerateSHA512String(string tcTexto)
        {
            using (SHA512 loSha = SHA512.Create())
                return _Hex(loSha.ComputeHash(Encoding.UTF8.GetBytes(tcTexto ?? "")));
        }

        /// <summary>
        /// SHA-256 del contenido de un fichero en Base64, o "" si el fichero no se puede leer.
        /// </summary>
        public static string GenerateSHA256ToBase64String(string tcFichero)
        {
            try
            {
                using (SHA256 loSha = SHA256.Create())
                using (FileStream loFichero = File.OpenRead(tcFichero))
                    return Convert.ToBase64String(loSha.ComputeHash(loFichero));
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Clave de esta instalación para la semilla: SHA-256 (hexadecimal en minúsculas, como la
        /// usa el instalador) del código de licencia y la semilla. Lo que se cifra con ella sólo se
        /// descifra con la misma licencia.
        /// </summary>
        public static string GenerateDefaultKey(string tcSemilla)
        {
            return GenerateSHA256String(FUNCTIONS._Codigo_Licencia().Trim() + (tcSemilla ?? "")).ToLower();
        }

        private static string _Hex(byte[] taBytes)
        {
            return string.Concat(taBytes.Select(b => b.ToString("X2")));
        }

        #endregion

        #region Textos

        public string EncriptaSimetricaAES(string tcMensaje)
        {
            return EncriptaSimetricaAES(tcMensaje, GenerateDefaultKey(SEMILLA_ARCHIVOS));
        }

        public string EncriptaSimetricaAES(string tcMensaje, string tcClave, string tcClavePublica = "", bool tlIncluirVector = true)
        {
            if (string.IsNullOrEmpty(tcMensaje))
                return "";
            return Convert.ToBase64String(_Encriptar(Encoding.UTF8.GetBytes(tcMensaje), tcClave, tcClavePublica, tlIncluirVector));
        }

        public string DesencriptaSimetricaAES(string tcMensajeEncriptado)
        {
            return DesencriptaSimetricaAES(tcMensajeEncriptado, GenerateDefaultKey(SEMILLA_ARCHIVOS));
        }

        /// <summary>
        /// Descifra un texto cifrado con el vector incluido. Un texto vacío devuelve "".
        /// </summary>
        public string DesencriptaSimetricaAES(string tcMensajeEncriptado, string tcClave)
        {
            if (string.IsNullOrWhiteSpace(tcMensajeEncriptado))
                return "";
            return Encoding.UTF8.GetString(_Desencriptar(Convert.FromBase64String(tcMensajeEncriptado.Trim()), tcClave));
        }

        #endregion

        #region Archivos

        public bool EncriptaFileSimetricaAES(string tcFileInput, string tcFileCript)
        {
            return EncriptaFileSimetricaAES(tcFileInput, tcFileCript, GenerateDefaultKey(SEMILLA_ARCHIVOS));
        }

        public bool EncriptaFileSimetricaAES(string tcFileInput, string tcFileOutput, string tcClave, string tcClavePublica = "")
        {
            try
            {
                File.WriteAllBytes(tcFileOutput, _Encriptar(File.ReadAllBytes(tcFileInput), tcClave, tcClavePublica, true));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DesencriptaFileSimetricaAES(string tcFileInput, string tcFileOutput)
        {
            return DesencriptaFileSimetricaAES(tcFileInput, tcFileOutput, GenerateDefaultKey(SEMILLA_ARCHIVOS));
        }

        public bool DesencriptaFileSimetricaAES(string tcFileInput, string tcFileOutput, string tcClave)
        {
            try
            {
                File.WriteAllBytes(tcFileOutput, _Desencriptar(File.ReadAllBytes(tcFileInput), tcClave));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        private static byte[] _Encriptar(byte[] taDatos, string tcClave, string tcClavePublica, bool tlIncluirVector)
        {
            byte[] laVector;
            if (!string.IsNullOrEmpty(tcClavePublica))
            {
                using (MD5 loMd5 = MD5.Create())
                    laVector = loMd5.ComputeHash(Encoding.UTF8.GetBytes(tcClavePublica));
            }
            else
            {
                laVector = new byte[LONGITUD_VECTOR];
                using (RandomNumberGenerator loRng = RandomNumberGenerator.Create())
                    loRng.GetBytes(laVector);
            }

            using (Aes loAes = _Aes(tcClave, laVector))
            using (ICryptoTransform loCifrador = loAes.CreateEncryptor())
            {
                byte[] laCifrado = loCifrador.TransformFinalBlock(taDatos, 0, taDatos.Length);
                return tlIncluirVector ? laVector.Concat(laCifrado).ToArray() : laCifrado;
            }
        }

        private static byte[] _Desencriptar(byte[] taDatos, string tcClave)
        {
            if (taDatos.Length <= LONGITUD_VECTOR)
                throw new CryptographicException("El texto cifrado no es válido.");

            byte[] laVector = taDatos.Take(LONGITUD_VECTOR).ToArray();
            using (Aes loAes = _Aes(tcClave, laVector))
            using (ICryptoTransform loDescifrador = loAes.CreateDecryptor())
                return loDescifrador.TransformFinalBlock(taDatos, LONGITUD_VECTOR, taDatos.Length - LONGITUD_VECTOR);
        }

        private static Aes _Aes(string tcClave, byte[] taVector)
        {
            Aes loAes = Aes.Create();
            loAes.Mode = CipherMode.CBC;
            loAes.Padding = PaddingMode.PKCS7;
            using (SHA256 loSha = SHA256.Create())
                loAes.Key = loSha.ComputeHash(Encoding.UTF8.GetBytes(tcClave ?? ""));
            loAes.IV = taVector;
            return loAes;
        }
    }
}
