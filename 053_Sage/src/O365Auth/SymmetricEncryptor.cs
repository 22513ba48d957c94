/*
 * Encrypts bytes and decrypts Base64 strings with AES-256 in CBC mode. The key is derived from the
 * executing assembly's public key and token, so text encrypted under one signing key decrypts only
 * under the same one. Encrypt prefixes the data with a fresh random IV, and Decrypt relies on that
 * layout.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Sage.O365Auth
{
    public static class SymmetricEncryptor
    {
        public static string Encrypt(byte[] data)
        {
            var aesProvider = new AesManaged();
            aesProvider.KeySize = 256;
            aesProvider.Mode = CipherMode.CBC;
            aesProvider.Key = GetEncKey();
            // A new IV per call means the same input gives different ciphertext each time.
            aesProvider.GenerateIV();
            using (var encryptor = aesProvider.CreateEncryptor())
            {
                using (var memory = new MemoryStream())
                {
                    using (var cryptostream = new CryptoStream(memory, encryptor, CryptoStreamMode.Write))
                    {
                        // The IV goes through the encryptor as the first plaintext block. With the
                        // default PKCS7 padding, 20 data bytes become 16+20=36 bytes, padded to
                        // 48, which is 64 Base64 characters.
                        cryptostream.Write(aesProvider.IV, 0, aesProvider.IV.Length);
                        cryptostream.Write(data, 0, data.Length);
                        // FlushFinalBlock writes the padded last block before the stream is read.
                        // Without it that block would be missing from the output.
                        cryptostream.FlushFinalBlock();
                        return Convert.ToBase64String(memory.ToArray());
                    }
                }
            }
        }
        
        internal static byte[] GetEncKey()
        {
            var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
            var token = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
            // The derivation uses the public key as the password and the token as the salt, with
            // SHA256 and 100000 iterations. Its 32 bytes match the 256-bit key size.
            var pdb = new PasswordDeriveBytes(publicKey, token, "SHA256", 100000);
            return pdb.GetBytes(32);
        }

        public static string Decrypt(string cipherText)
        {
            var aesProvider = new AesManaged { KeySize = 256, Mode = CipherMode.CBC };
            var k = GetEncKey();
            aesProvider.Key = k;

            var cipher = Convert.FromBase64String(cipherText);

            //the first block of the cipher is used as IV
            var iv = new byte[aesProvider.BlockSize / 8];
            // In CBC the first ciphertext block is the encrypted IV. Using it as the IV for the
            // remaining blocks recovers exactly the data that followed the IV. Input shorter than
            // 16 bytes fails at this copy.
            Array.Copy(cipher, 0, iv, 0, iv.Length);
            aesProvider.IV = iv;


            using (var memory = new MemoryStream())
            {
                using (var decryptor = aesProvider.CreateDecryptor())
                {
                    using (var cryptostream = new CryptoStream(memory, decryptor, CryptoStreamMode.Write))
                    {
                        cryptostream.Write(cipher, iv.Length, cipher.Length - iv.Length);
                        cryptostream.FlushFinalBlock();
                        var data = memory.ToArray();
                        // The bytes are decoded as UTF-8, so values round-trip only if they were
                        // UTF-8 encoded before Encrypt.
                        return Encoding.UTF8.GetString(data, 0, data.Length);
                    }
                }
            }
        }
    }
}
