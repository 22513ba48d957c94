/*
 * Encrypts and decrypts text with Rijndael in CBC mode, producing and accepting Base64. Both
 * directions derive the key from a passphrase and salt through PasswordDeriveBytes. Decryption
 * therefore only succeeds with the same passphrase, salt, hash name, iteration count,
 * initialisation vector and key size used to encrypt. The three-argument overloads fix those extra
 * settings, so their output must be read back by the matching three-argument Desencriptar or by
 * passing identical settings.
 */
namespace gardenix.offline.Negocio.Clases
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public static class ENCRIPTAR
    {
        public static class RijndaelSimple
        {
            /// <summary>
            /// tcClave1 is used as the passphrase and tcClave2 as the salt; 0x80 asks for a 128-bit
            /// key.
            /// </summary>
            public static string Encriptar(string textoQueEncriptaremos, string tcClave1, string tcClave2)
            {
                return Encriptar(textoQueEncriptaremos, tcClave1, tcClave2, "MD5", 1, "@1B2c3D4e5F6g7H8", 0x80);
            }

            public static string Encriptar(string textoQueEncriptaremos, string passBase, string saltValue,
                string hashAlgorithm, int passwordIterations, string initVector, 
                int keySize)
            {
                // The vector's ASCII bytes must match the cipher block size, which is 16 bytes
                // with RijndaelManaged's default 128-bit block, or CreateEncryptor throws.
                byte[] bytes = Encoding.ASCII.GetBytes(initVector);
                byte[] buffer2 = Encoding.ASCII.GetBytes(saltValue);
                byte[] buffer3 = Encoding.UTF8.GetBytes(textoQueEncriptaremos);

                // keySize is in bits, so 0x80 (128) requests 16 key bytes.
                byte[] buffer4 = new PasswordDeriveBytes(passBase, buffer2, hashAlgorithm, passwordIterations).GetBytes(keySize / 8);

                RijndaelManaged managed = new RijndaelManaged
                {
                    Mode = CipherMode.CBC
                };


                ICryptoTransform cryptoTransform = managed.CreateEncryptor(buffer4, bytes);

                MemoryStream stream = new MemoryStream();
                CryptoStream stream2 = new CryptoStream(stream, cryptoTransform, CryptoStreamMode.Write);
                stream2.Write(buffer3, 0, buffer3.Length);
                // FlushFinalBlock writes the last padded block; without it, the output would be
                // missing its final bytes.
                stream2.FlushFinalBlock();

                byte[] buffer5 = stream.ToArray();
                stream.Close();
                stream2.Close();

                return Convert.ToBase64String(buffer5);
            }

            public static string Desencriptar(string textoEncriptado, string tcClave1, string tcClave2)
            {
                return Desencriptar(textoEncriptado, tcClave1, tcClave2, "MD5", 1, "@1B2c3D4e5F6g7H8", 0x80);
            }

            public static string Desencriptar(string textoEncriptado, string passBase,
                string saltValue, string hashAlgorithm, int passwordIterations,
                string initVector, int keySize)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(initVector);
                byte[] buffer2 = Encoding.ASCII.GetBytes(saltValue);
                // The input must be valid Base64, or FromBase64String throws FormatException.
                byte[] buffer3 = Convert.FromBase64String(textoEncriptado);

                byte[] buffer4 = new PasswordDeriveBytes(passBase, buffer2, hashAlgorithm, passwordIterations).GetBytes(keySize / 8);

                RijndaelManaged managed = new RijndaelManaged
                {
                    Mode = CipherMode.CBC
                };

                ICryptoTransform cryptoTransform = managed.CreateDecryptor(buffer4, bytes);
                MemoryStream stream = new MemoryStream(buffer3);
                CryptoStream stream2 = new CryptoStream(stream, cryptoTransform, CryptoStreamMode.Read);
                // After padding is removed, the plaintext is never longer than the ciphertext, so
                // a buffer of the ciphertext's length is enough. count gives the real length.
                byte[] buffer5 = new byte[buffer3.Length];

                int count = stream2.Read(buffer5, 0, buffer5.Length);
                stream.Close();
                stream2.Close();

                return Encoding.UTF8.GetString(buffer5, 0, count);
            }
        }
    }
}
