/*
 * Hashes data for COM clients. Text is hashed with MD5 into lowercase hex, and a candidate string
 * is checked by re-hashing it and comparing the result against a stored hex hash. Files and byte
 * arrays are hashed with SHA-256 and returned as Base64. GetTextMD5Hash and VerifyMd5Hash both
 * create a fresh MD5 instance per call and share _getMd5Hash, so they always agree on UTF-8
 * encoding and hex formatting. GenerateFileToSHA256 reads the whole file into memory and hands the
 * bytes to GenerateSHA256. No state is kept between calls.
 */
using CallaBex.ERP.Utils.Interface;
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace CallaBex.ERP.Utils
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM callers reach the methods
    /// through ICrypto; the Guid and ProgId fix the registered COM identity.
    /// </summary>
    [ComVisible(true)]
    [Guid("636E25BB-819A-41C3-96C8-2A454873CD77")]
    [ProgId("CallaBex_ERP_Utils.Crypto")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICrypto))]
        
    public class Crypto : ICrypto
    {

        /// <summary>
        /// Calcula el hash MD5 de un string
        /// </summary>
        /// <param name="input">string para calcular el hash MD5</param>
        /// <returns>hash MD5 en hexadecimal</returns>
        public string GetTextMD5Hash(string input)
        {

            // Create a new instance of the MD5CryptoServiceProvider object.
            using (MD5 md5Hash = MD5.Create())
            {
                // The MD5 instance is disposed only after _getMd5Hash has produced the string
                // being returned.
                return _getMd5Hash(md5Hash, input);
            }

        }

        /// <summary>
        /// Compara un string con un hash md5
        /// </summary>
        /// <param name="input">string</param>
        /// <param name="hash">Hash MD5 (guardado en la propiedad Password de la cuenta de usuario)</param>
        /// <returns>TRUE si son iguales. FALSE si no son iguales.</returns>
        public bool VerifyMd5Hash(string input, string hash)
        {

            // Create a new instance of the MD5CryptoServiceProvider object.
            using (MD5 md5Hash = MD5.Create())
            {

                // Hash the input.
                string hashOfInput = _getMd5Hash(md5Hash, input);

                // Create a StringComparer an compare the hashes.
                StringComparer comparer = StringComparer.OrdinalIgnoreCase;

                // The ignore-case comparison lets a stored hash written in uppercase hex still
                // match the lowercase output of _getMd5Hash.
                if (comparer.Compare(hashOfInput, hash) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

           
        }

        /// <summary>
        /// The 16-byte MD5 digest becomes 32 hex characters, and "x2" pads each byte to two
        /// lowercase digits, so 0x0A is written as "0a" and not "a". A null input throws from
        /// Encoding.GetBytes before any hashing.
        /// </summary>
        private string _getMd5Hash(MD5 md5Hash, string input)
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }


        public string GenerateFileToSHA256(string path)
        {

            try
            {
                // A missing file yields an empty string instead of an exception, so callers must
                // treat an empty result as "no file".
                if (System.IO.File.Exists(path))
                {

                    byte[] buffer = System.IO.File.ReadAllBytes(path);

                    return this.GenerateSHA256(buffer);

                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GenerateSHA256(byte[] messageBytes)
        {
            try
            {

                using (var sha256 = new SHA256Managed())
                {
                    byte[] hash = sha256.ComputeHash(messageBytes);

                    // The 32-byte SHA-256 digest becomes 44 Base64 characters ending in one '='.
                    // This format differs from the hex output of the MD5 methods.
                    return Convert.ToBase64String(hash);
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        
    }
}
