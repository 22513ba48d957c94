/*
 * Implements request signing and payload encryption. Each sign call rebuilds the RSA key:
 * CreateRSACryptoServiceProviderAsync reads an embedded resource of this assembly and derives an
 * AES key from its leading bytes. It then decrypts and gunzips the rest and imports the result as
 * a CSP blob. The sign methods hash with SHA-1 or SHA-256 and dispose the key. EncryptDataAsync
 * gzips a stream, encrypts it with a fresh random Rijndael key, writes the IV and then the
 * ciphertext, and returns the key.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;

using CallaBex.RegulatoryReporting.Interfaces;


namespace CallaBex.RegulatoryReporting.Providers
{
    public class CryptoProvider :
        ICryptoProvider
    {
        /// <summary>
        /// Stores only the name. Nothing is read until the first sign call, so a wrong name
        /// surfaces there.
        /// </summary>
        public CryptoProvider(String ResourceName)
        {
            _resourceName = ResourceName;
        }

        /// <summary>
        /// This method signs a byte array with the <see cref="SHA1"/> method
        /// after decrypting a key contained in an embedded resource file.
        /// </summary>
        /// <param name="data">The byte array to sign.</param>
        /// <returns>The signature byte array.</returns>
        public async Task<Byte[]> SignDataAsync(Byte[] data)
        {
            // The key is created for this call and disposed right after signing, so no RSA state
            // is kept between calls.
            using (var key = await CreateRSACryptoServiceProviderAsync())
            {
                // RSACryptoServiceProvider.SignData with a hash object yields a PKCS#1 v1.5
                // signature over the SHA-1 hash.
                return key.SignData(data, new SHA1CryptoServiceProvider());
            }
        }

        public async Task<Byte[]> SignData256Async(Byte[] data)
        {
            using (var key = await CreateRSACryptoServiceProviderAsync())
            {
                // Same as above but with SHA-256; SignString256Async reaches this method through
                // the interface.
                return key.SignData(data, new SHA256CryptoServiceProvider());
            }
        }

        /// <summary>
        /// Caller has to make sure that inputDataStream and encryptedDataStream are opened
        /// </summary>
        public async Task<Byte[]> EncryptDataAsync(Stream inputDataStream, Stream encryptedDataStream)
        {
            // The whole compressed payload is held in memory before encryption.
            using (var compressedStream = new MemoryStream())
            {
                // leaveOpen true keeps compressedStream usable after the GZip stream is disposed.
                // That dispose writes the final gzip data, so the position reset has to come after
                // this block.
                using (var gzipStream = new GZipStream(compressedStream, CompressionMode.Compress, true))
                {
                    await inputDataStream.CopyToAsync(gzipStream);
                    await gzipStream.FlushAsync();
                }

                compressedStream.Position = 0;

                // RijndaelManaged defaults to a 256-bit key, a 128-bit block, CBC mode and PKCS7
                // padding, so the IV is 16 bytes.
                using (var rij = new RijndaelManaged())
                {
                    rij.GenerateKey();
                    rij.GenerateIV();

                    // The output begins with the 16-byte IV in clear, followed by the ciphertext.
                    await encryptedDataStream.WriteAsync(rij.IV, 0, rij.IV.Length);

                    using (var encryptedStream = new MemoryStream())
                    {
                        using (var encryptor = rij.CreateEncryptor())
                        {
                            using (var cryptoStream = new CryptoStream(encryptedStream, encryptor, CryptoStreamMode.Write))
                            {
                                await compressedStream.CopyToAsync(cryptoStream);
                                await cryptoStream.FlushAsync();
                                // Emits the last padded block; without it, the copy below would
                                // miss the final block.
                                cryptoStream.FlushFinalBlock();

                                encryptedStream.Position = 0;
                                // The ciphertext is buffered in encryptedStream, then appended to
                                // the caller's stream after the IV.
                                await encryptedStream.CopyToAsync(encryptedDataStream);
                            }
                        }
                    }

                    // The random key is returned but never written to the output, so the caller
                    // must keep it in order to decrypt.
                    return rij.Key;

                }
            }
        }

        /// <summary>
        /// Ths method creates a RSACryptoServiceProvider using an RSA Blob decrypted from
        /// data stored in an embedded resource file. 
        /// </summary>
        /// <returns>An RSACryptoServiceProvider.</returns>
        private async Task<RSACryptoServiceProvider> CreateRSACryptoServiceProviderAsync()
        {
            using (var decryptedDataStream = new MemoryStream())
            {
                using (var rij = new RijndaelManaged())
                {
                    Byte[] key;
                    Byte[] IV;
                    Byte[] encryptedData;

                    // Looks in the assembly that contains this class. GetManifestResourceStream
                    // returns null for an unknown name, which then fails at stream.Length.
                    using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(_resourceName))
                    {
                        // Resource layout: 32 key bytes, then 16 IV bytes, then encrypted data
                        // filling the rest.
                        key = new Byte[32];
                        IV = new Byte[16];
                        encryptedData = new Byte[stream.Length - key.Length - IV.Length];

                        await stream.ReadAsync(key, 0, key.Length);
                        await stream.ReadAsync(IV, 0, IV.Length);
                        await stream.ReadAsync(encryptedData, 0, encryptedData.Length);
                    }

                    // Derives the real key in place. Key byte i is XORed with IV[i], and key byte
                    // 16 + i with encryptedData[i]. The inner condition holds for every i from 0
                    // to 15, so all 32 bytes change, and encryptedData must hold at least 16
                    // bytes. For example, key[0] = 0x0F with IV[0] = 0x05 becomes 0x0A.
                    for (int count = 0; count < IV.Length; count++)
                    {
                        key[count] ^= IV[count];

                        if (count + IV.Length < key.Length)
                        {
                            key[count + IV.Length] ^= encryptedData[count];
                        }
                    }

                    using (var encryptedDataStream = new MemoryStream(encryptedData))
                    {
                        // Decrypts with the derived key and the stored IV, under the default CBC
                        // mode and PKCS7 padding.
                        using (var decryptor = rij.CreateDecryptor(key, IV))
                        {
                            using (var cryptoStream = new CryptoStream(encryptedDataStream, decryptor, CryptoStreamMode.Read))
                            {
                                await cryptoStream.CopyToAsync(decryptedDataStream);
                                await decryptedDataStream.FlushAsync();
                            }
                        }
                    }
                }

                // This stream collects the decompressed bytes, which form the RSA key as a CSP
                // blob.
                using (var encryptedDataStream = new MemoryStream())
                {
                    decryptedDataStream.Position = 0;

                    // The decrypted bytes are gzip data; leaveOpen leaves decryptedDataStream for
                    // the outer using block to dispose.
                    using (var gzipStream = new GZipStream(decryptedDataStream, CompressionMode.Decompress, true))
                    {
                        await gzipStream.CopyToAsync(encryptedDataStream);
                        await encryptedDataStream.FlushAsync();
                    }

                    // ImportCspBlob throws a CryptographicException on bytes that are not a valid
                    // blob. The caller owns the returned provider and must dispose it.
                    var provider = new RSACryptoServiceProvider();
                    provider.ImportCspBlob(encryptedDataStream.ToArray());

                    return provider;
                }
            }
        }

        /// <summary>
        /// The name of the resource file.
        /// </summary>
        private String _resourceName;
    }
}
