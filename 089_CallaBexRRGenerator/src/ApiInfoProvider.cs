/*
 * Supplies the reporting client with a base address, a signatory and a crypto provider, all looked
 * up in Constants from the report type and environment given at construction. The crypto provider
 * rebuilds an RSA key from an embedded resource on every signing call. It reads a stored AES key
 * and IV, alters the key by XOR, decrypts the rest, gunzips it and imports the result as a CSP
 * blob. Outgoing data takes the reverse path: it is gzipped, then AES-encrypted under a fresh
 * random key, with the IV written ahead of the ciphertext and the key handed back to the caller.
 */
using CallaBex.RegulatoryReporting.Interfaces;
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace CallaBex.RRGenerator
{
    public class ApiInfoProvider : IApiInfoProvider
    {
        CallaBex.RegulatoryReporting.Enums.RegulatoryReportingEnvironment ConfigurationMode;
        string SubmissionReportType = string.Empty;

        public ApiInfoProvider(string submissionReportType, CallaBex.RegulatoryReporting.Enums.RegulatoryReportingEnvironment configurationMode)
        {
            SubmissionReportType = submissionReportType;
            this.ConfigurationMode = configurationMode;
        }
        #region IApiInfoProvider implementation

        public string BaseUrl
        {
            get 
            { 
                // The host from Constants.EndPointURL depends only on the environment. It is
                // placed between the https scheme and the /public/v4/ path, so the result always
                // ends in a slash.
                return "https://"+Constants.EndPointURL(SubmissionReportType, ConfigurationMode) + "/public/v4/";
            }
        }

        public string Signatory
        {
            get 
            { 
                return Constants.EndPointSignatory(SubmissionReportType, ConfigurationMode);
            }
        }

        public ICryptoProvider CryptoProvider
        {
            // A new provider is built on every read, and its methods cache nothing, so each
            // instance is bound only to this object's report type and environment.
            get { return new MYCryptoProvider(SubmissionReportType, ConfigurationMode); }
        }
        #endregion

        #region Nested ICryptoProvider implementation
        private class MYCryptoProvider : ICryptoProvider
        {
            CallaBex.RegulatoryReporting.Enums.RegulatoryReportingEnvironment ConfigurationMode;
            string SubmissionReportType = string.Empty;

            public MYCryptoProvider(string submissionReportType, CallaBex.RegulatoryReporting.Enums.RegulatoryReportingEnvironment configurationMode)
            {
                SubmissionReportType = submissionReportType;
                this.ConfigurationMode = configurationMode;
            }
            public async Task<byte[]> SignDataAsync(byte[] data)
            {
                // The RSA key is rebuilt from the embedded resource for every signature and
                // disposed when this block ends, so each call pays for a full resource decrypt.
                using (RSACryptoServiceProvider rsa = await CreateRSACryptoServiceProviderAsync())
                {
                    return rsa.SignData(data, new SHA1CryptoServiceProvider());
                }
            }
            public async Task<byte[]> SignData256Async(byte[] data)
            {
                using (RSACryptoServiceProvider rsa = await CreateRSACryptoServiceProviderAsync())
                {
                    // Same steps as SignDataAsync, with only the hash changed to SHA-256; SignData
                    // applies the same PKCS#1 v1.5 padding in both.
                    return rsa.SignData(data, new SHA256CryptoServiceProvider());
                }
            }

            public async Task<byte[]> EncryptDataAsync(Stream inputDataStream, Stream encryptedDataStream)
            {
                using (MemoryStream compressedStream = new MemoryStream())
                {
                    // leaveOpen is true, so disposing the GZipStream at the end of this block
                    // writes the gzip trailer without closing compressedStream; rewinding inside
                    // the block would read a truncated archive.
                    using (GZipStream compressionStream = new GZipStream(compressedStream, CompressionMode.Compress, true))
                    {
                        await inputDataStream.CopyToAsync(compressionStream);
                        await compressionStream.FlushAsync();
                    }

                    compressedStream.Position = 0;

                    using (RijndaelManaged rij = new RijndaelManaged())
                    {
                        // RijndaelManaged defaults to a 256-bit key, a 128-bit block, CBC mode and
                        // PKCS7 padding, so GenerateKey yields 32 bytes and GenerateIV yields 16.
                        rij.GenerateKey();
                        rij.GenerateIV();

                        // The output is laid out as the 16-byte IV followed by the ciphertext. The
                        // key is never written to the stream, only returned, so a reader needs
                        // both the stream and the return value.
                        await encryptedDataStream.WriteAsync(rij.IV, 0, rij.IV.Length);

                        using (MemoryStream encryptedStream = new MemoryStream())
                        {
                            using (ICryptoTransform encryptor = rij.CreateEncryptor())
                            {
                                using (CryptoStream cs = new CryptoStream(encryptedStream, encryptor, CryptoStreamMode.Write))
                                {
                                    await compressedStream.CopyToAsync(cs);
                                    await cs.FlushAsync();
                                    // FlushFinalBlock adds the PKCS7 padding block; without it the
                                    // last partial block would be missing when encryptedStream is
                                    // copied out below.
                                    cs.FlushFinalBlock();

                                    encryptedStream.Position = 0;
                                    await encryptedStream.CopyToAsync(encryptedDataStream);
                                }
                            }
                        }
                        return rij.Key;
                    }
                }
            }

            private async Task<RSACryptoServiceProvider> CreateRSACryptoServiceProviderAsync()
            {
                using (MemoryStream decryptedDataStream = new MemoryStream())
                {
                    using (RijndaelManaged rij = new RijndaelManaged())
                    {
                        byte[] key, iv, encryptedData;

                        // The resource must exist and hold at least 48 bytes:
                        // GetManifestResourceStream returns null for an unknown name, and a
                        // shorter stream makes the encryptedData length negative. Layout: a
                        // 32-byte stored key, a 16-byte IV, then the ciphertext.
                        using (Stream RRResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Constants.ResourceName(SubmissionReportType, ConfigurationMode)))
                        {
                            key = new byte[32];
                            iv = new byte[16];
                            encryptedData = new byte[RRResourceStream.Length - key.Length - iv.Length];

                            await RRResourceStream.ReadAsync(key, 0, key.Length);
                            await RRResourceStream.ReadAsync(iv, 0, iv.Length);
                            await RRResourceStream.ReadAsync(encryptedData, 0, encryptedData.Length);
                        }

                        // The stored key is not used as read. For i from 0 to 15, key[i] is XORed
                        // with iv[i] and key[i+16] with encryptedData[i], so the ciphertext must
                        // hold at least 16 bytes. The bound check is always true here because 15 +
                        // 16 = 31 is below 32, so all 32 key bytes change. For example, i = 3
                        // alters key[3] by iv[3] and key[19] by encryptedData[3].
                        for (int i = 0; i < iv.Length; ++i)
                        {
                            key[i] ^= iv[i];

                            if (i + iv.Length < key.Length)
                            {
                                key[i + iv.Length] ^= encryptedData[i];
                            }
                        }

                        using (MemoryStream encryptedStream = new MemoryStream(encryptedData))
                        {
                            // The derived key and IV are passed explicitly, overriding the
                            // instance's random ones. The ciphertext must therefore use CBC with
                            // PKCS7 padding, the RijndaelManaged defaults.
                            using (ICryptoTransform decryptor = rij.CreateDecryptor(key, iv))
                            {
                                using (CryptoStream cs = new CryptoStream(encryptedStream, decryptor, CryptoStreamMode.Read))
                                {
                                    await cs.CopyToAsync(decryptedDataStream);
                                    await decryptedDataStream.FlushAsync();
                                }
                            }
                        }
                    }

                    using (MemoryStream gunzippedStream = new MemoryStream())
                    {
                        // Rewinds first, because the copy above left the position at the end;
                        // leaveOpen keeps decryptedDataStream alive for its own using block.
                        decryptedDataStream.Position = 0;
                        using (GZipStream gunzippedInputStream = new GZipStream(decryptedDataStream, CompressionMode.Decompress, true))
                        {
                            await gunzippedInputStream.CopyToAsync(gunzippedStream);
                            await gunzippedStream.FlushAsync();
                        }

                        RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                        // The decompressed bytes must form a CSP key blob. The RSA object is
                        // returned undisposed; the signing methods dispose it through their using
                        // blocks.
                        rsa.ImportCspBlob(gunzippedStream.ToArray());

                        return rsa;
                    }
                }
            }
        }
        #endregion
    }
}
