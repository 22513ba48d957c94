/*
 * Provides AES encryption of strings in two modes, and both exchange ciphertext as Base64. In the
 * key-and-IV mode, the caller first sets a Base64 IV on the instance, which GenerateIVBase64 can
 * produce. Encrypt and Decrypt then hash the key text with SHA-256 into a 32-byte AES key and use
 * that stored IV. In the pepper mode, both the key and the IV are derived from the pepper text
 * with PBKDF2, so no setup call is needed. Both modes run through EncryptBytes and DecryptBytes
 * over one AesManaged instance.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;

namespace Sage.Core.Encryption
{
    [ComVisible(true)]
    [ProgId("Sage.Core.Encryption")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Encryption : IEncryption
    {
        /// <summary>
        /// Turns only the key text into bytes, plus the IV in SetIVString; the plaintext itself
        /// goes through the StreamWriter's UTF-8.
        /// </summary>
        public string EncodingName { get; set; } = "windows-1252";

        /// <summary>
        /// Set only by SetIVBase64 or SetIVString. Encrypt and Decrypt throw
        /// ArgumentNullException("IV") while it is null or empty, and AES needs it to be 16 bytes
        /// or creating the transform fails.
        /// </summary>
        byte[] _IV;
        AesManaged aes;

        public Encryption()
        {
            aes = new AesManaged();
        }

        /// <summary>
        /// A value from GenerateIVBase64 is 24 Base64 characters that decode to the required 16
        /// bytes. Decryption must use the same IV that encryption used.
        /// </summary>
        public void SetIVBase64(string Base64bytes)
        {
            _IV = Convert.FromBase64String(Base64bytes);
        }

        void SetIVString(string Value)
        {
            Encoding enc = Encoding.GetEncoding(this.EncodingName);
            _IV = enc.GetBytes(Value);
        }


        public string Encrypt(string Key, string TextToEncrypt)
        {
            try
            {
                if (TextToEncrypt == null || TextToEncrypt.Length <= 0)
                    throw new ArgumentNullException(nameof(TextToEncrypt));
                if (Key == null || Key.Length <= 0)
                    throw new ArgumentNullException(nameof(Key));
                if (_IV == null || _IV.Length == 0)
                    throw new ArgumentNullException("IV");

                //Hash out the key for compatibility
                byte[] EncryptedData;

                var sha = SHA256.Create();
                Encoding enc = Encoding.GetEncoding(this.EncodingName);
                // SHA-256 always gives 32 bytes, so any non-empty key text becomes an AES-256 key.
                // Decryption must use the same key text and the same EncodingName.
                byte[] keyHashedOut = sha.ComputeHash(enc.GetBytes(Key));
                EncryptedData = EncryptBytes(keyHashedOut, _IV, TextToEncrypt);

                return Convert.ToBase64String(EncryptedData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string EncryptWithPepper(string TextToEncrypt, string pepper )
        {
            // The pepper becomes the 64-character lowercase hex of its SHA-256. Every hex
            // character is also a valid Base64 character, so decoding the string gives a 48-byte
            // salt. Because the salt depends only on the pepper, the same pepper always yields the
            // same key and IV, which lets DecryptWithPepper reproduce them.
            pepper = GenerateKeyFromString(pepper);

            byte[] salt = Convert.FromBase64String(pepper);

            // Derive the key and IV from the pepper using PBKDF2 (Rfc2898DeriveBytes)
            using (var deriveBytes = new Rfc2898DeriveBytes(pepper, salt, 10000)) // 10,000 iterations
            {
                // The two GetBytes calls read consecutive output, so the IV is the 16 bytes that
                // follow the key. DecryptWithPepper must request them in the same order and sizes.
                byte[] key = deriveBytes.GetBytes(32); // AES-256 key
                byte[] iv = deriveBytes.GetBytes(16);  // AES IV (16 bytes for AES)

                // Perform the encryption
                byte[] encryptedData = EncryptBytes(key, iv, TextToEncrypt);

                // Return the Base64 encoded encrypted data
                return Convert.ToBase64String(encryptedData);
            }
        }

        byte[] EncryptBytes(byte[] Key, byte[] IV, string TextToEncrypt)
        {
            byte[] EncryptedData;

            // Each call builds a new transform from the given key and IV, so the shared aes
            // object's own Key and IV do not affect the result.
            ICryptoTransform enc = aes.CreateEncryptor(Key, IV);
            using (MemoryStream mInMem = new MemoryStream())
            {
                using (CryptoStream csEncrypted = new CryptoStream(mInMem, enc, CryptoStreamMode.Write))
                {
                    using (StreamWriter sw = new StreamWriter(csEncrypted))
                    {
                        sw.Write(TextToEncrypt);
                    }

                    // Read only after the writer is disposed, because disposing it closes the
                    // CryptoStream, which writes the final padded block; reading earlier would
                    // drop that block.
                    EncryptedData = mInMem.ToArray();
                }
            }

            return EncryptedData;
        }


        public string DecryptWithPepper(string encryptedText, string pepper) 
        {
            pepper = GenerateKeyFromString(pepper);

            byte[] salt = Convert.FromBase64String(pepper);

            // Derive the key and IV from the pepper using PBKDF2 (Rfc2898DeriveBytes)
            using (var deriveBytes = new Rfc2898DeriveBytes(pepper, salt, 10000)) // 10,000 iterations
            {
                byte[] key = deriveBytes.GetBytes(32); // AES-256 key
                byte[] iv = deriveBytes.GetBytes(16);  // AES IV (16 bytes for AES)

                // decode the Base64 encoded encrypted data
                byte[] encryptedData = Convert.FromBase64String(encryptedText);

                // Perform the decryption
                return DecryptBytes(key, iv, encryptedData);
            }
        }

        /// <summary>
        /// Reads the whole decrypted stream as text; a wrong key or IV usually shows up as a
        /// padding CryptographicException during the read.
        /// </summary>
        string DecryptBytes(byte[] Key, byte[] IV, byte[] TextToDecrypt)
         {
            string decryptedText = null;

            ICryptoTransform dec = aes.CreateDecryptor(Key, IV);
            using (MemoryStream mInMem = new MemoryStream(TextToDecrypt))
            {
                using (CryptoStream csDecrypted = new CryptoStream(mInMem, dec, CryptoStreamMode.Read))
                {
                    using (StreamReader sr = new StreamReader(csDecrypted))
                    {
                        decryptedText = sr.ReadToEnd();
                    }
                }
            }

            return decryptedText;
        }


        public string Decrypt(string Key, string Base64TextToDecrypt)
        {
            try
            {
                if (Base64TextToDecrypt == null || Base64TextToDecrypt.Length <= 0)
                    throw new ArgumentNullException(nameof(Base64TextToDecrypt));
                if (Key == null || Key.Length <= 0)
                    throw new ArgumentNullException(nameof(Key));
                if (_IV == null || _IV.Length == 0)
                    throw new ArgumentNullException("IV");

                byte[] keyHashedOut;
                byte[] TextToDecrypt;

                var sha = SHA256.Create();
                Encoding enc = Encoding.GetEncoding(this.EncodingName);
                keyHashedOut = sha.ComputeHash(enc.GetBytes(Key));
                TextToDecrypt = Convert.FromBase64String(Base64TextToDecrypt);

                return DecryptBytes(keyHashedOut, _IV, TextToDecrypt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        byte[] GenerateNewIV()
        {
            aes.GenerateIV();
            return aes.IV;
        }

        /// <summary>
        /// Sets a fresh random 16-byte IV on the aes object and returns it as Base64, but does not
        /// store it in _IV. Pass it to SetIVBase64 before calling Encrypt or Decrypt.
        /// </summary>
        public string GenerateIVBase64()
        {
            aes.GenerateIV();
            return Convert.ToBase64String(aes.IV);
        }

        string GenerateIVString()
        {
            aes.GenerateIV();
            Encoding enc = Encoding.GetEncoding(this.EncodingName);
            return enc.GetString(aes.IV);
        }


        /// <summary>
        /// Returns a random 32-byte key as 44 Base64 characters. Encrypt treats this string as key
        /// text and hashes it rather than using its bytes directly.
        /// </summary>
        public string GenerateStringNewKey()
        {
            aes.GenerateKey();
            return Convert.ToBase64String(aes.Key);
        }

        string GenerateStringNewKeyBase64()
        {
            aes.GenerateKey();
            return Convert.ToBase64String(aes.Key);
        }

        byte[] GenerateNewKey()
        {
            aes.GenerateKey();
            return aes.Key;
        }

        /// <summary>
        /// The 32-byte hash is printed as 64 hex digits once the dashes are removed and the letters
        /// lowercased.
        /// </summary>
        private string GenerateKeyFromString(string text)
        {
            using (var sha256 = SHA256.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                byte[] hash = sha256.ComputeHash(bytes);

                // Convert the byte array to a hexadecimal string
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

    }
}
