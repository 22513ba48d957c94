/*
 * Encrypts and decrypts short strings with the RSA key of an X.509 certificate, which it takes
 * either by thumbprint from the Windows personal certificate stores or from Base64 raw certificate
 * data. The thumbprint path checks a process-wide cache first, then the LocalMachine store, then
 * the CurrentUser store. It then hands the certificate to private helpers that apply RSA with
 * PKCS#1 v1.5 padding to UTF-8 text and carry the ciphertext as Base64. The raw-data path skips
 * both the stores and the cache. Encryption needs only the public key, but decryption needs a
 * certificate that holds its private key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Sage.Core.Encryption
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICertificateEncryption))]
    [ProgId("Sage.Core.CertificateEncryption")]
    [Guid("A42F3C21-165A-41A7-B22D-ABFAAE64D635")]
    public class CertificateEncryption : ICertificateEncryption
    {
        /// <summary>
        /// Static, so it is shared by every instance in the process. It is keyed by the thumbprint
        /// string exactly as callers pass it, and only certificates that were found are added, so a
        /// miss is looked up in the stores again on the next call.
        /// </summary>
        public static Dictionary<string, X509Certificate2> LoadedCertificates = new Dictionary<string, X509Certificate2>();

        /// <summary>
        ///     Constructor
        /// </summary>
        public CertificateEncryption()
        {
        }

        public static CertificateEncryption Create()
        {
            return new CertificateEncryption();
        }

        public string Encrypt(String plainText, String certificateThumbprint)
        {
            try
            {
                var certHandle = GetCertificate(certificateThumbprint);
                // If the lookup yields null, the helper throws its "must be provided" exception
                // rather than a not-found error.
                return Encrypt(certHandle, plainText);
            }
            catch (Exception ex)
            {
                // Passed on to calling class
                throw ex;
            }
        }

        public string Decrypt(String cypherText, String certificateThumbprint)
        {
            try
            {
                var certHandle = GetCertificate(certificateThumbprint);
                return Decrypt(certHandle, cypherText);
            }
            catch (Exception ex)
            {
                // Passed on to calling class
                throw ex;
            }
        }

        /// <summary>
        /// Returns the cached certificate when there is one; otherwise it tries LocalMachine, then
        /// CurrentUser, and caches a hit. Any exception becomes null, including one from the
        /// LocalMachine store, and in that case CurrentUser is not tried.
        /// </summary>
        private X509Certificate2 GetCertificate(string thumbPrint)
        {
            try
            {
                X509Certificate2 cert = null;
                if (!LoadedCertificates.TryGetValue(thumbPrint, out cert))
                {
                    cert = GetCertificate(thumbPrint, StoreName.My, StoreLocation.LocalMachine);
                    if (cert == null)
                    {
                        cert = GetCertificate(thumbPrint, StoreName.My, StoreLocation.CurrentUser);
                    }

                    if (cert != null)
                    {
                        LoadedCertificates.Add(thumbPrint, cert);
                    }
                }

                return cert;
            }
            catch
            {
                return null;
            }
        }

        private X509Certificate2 GetCertificate(string thumbPrint, StoreName storeName, StoreLocation storeLocation)
        {
            X509Certificate2 cert = null;
            X509Store store = null;

            try
            {
                store = new X509Store(storeName, storeLocation);
                // OpenExistingOnly makes Open throw when the store does not exist instead of
                // creating it; ReadOnly is enough for Find.
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                // Passing false for validOnly returns the certificate even if it has expired or
                // its chain does not verify; the first match is used.
                var certCollection = store.Certificates.Find(
                                            X509FindType.FindByThumbprint,
                                            thumbPrint,
                                            false);

                if (certCollection.Count > 0)
                    cert = certCollection[0];


            }
            catch (Exception ex)
            {
                // Passed on to calling class
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so the store handle is always released.
                if (store != null)
                    store.Close();
            }

            return cert;
        }

        /// <summary>
        /// Creates a x509 certificate from Base64 stored in the configuration store
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns></returns>
        public X509Certificate2 GetCertificateByRawData(string rawData)
        {
            X509Certificate2 cert = null;

            // Null or empty data gives null, which the Encrypt and Decrypt helpers then reject;
            // text that is not valid Base64 throws FormatException.
            if (!String.IsNullOrEmpty(rawData))
            {
                //  read public key from rawdata - exported from odee
                var byteCrt = Convert.FromBase64String(rawData);
                cert = new X509Certificate2(byteCrt);
            }

            return cert;
        }

        private X509Certificate2 GetCertificateFile(string filePath)
        {
            X509Certificate2 cert = null;

            if (!String.IsNullOrEmpty(filePath))
            {
                cert = new X509Certificate2(filePath);
            }

            return cert;
        }

        /// <summary>
        /// Needs a certificate and a non-empty string. With PKCS#1 v1.5 padding, the UTF-8 input
        /// can be at most the key size in bytes minus 11, for example 245 bytes for a 2048-bit key,
        /// and longer input makes the RSA call throw. That key gives 256 cipher bytes, which become
        /// 344 Base64 characters.
        /// </summary>
        private string Encrypt(X509Certificate2 x509, String stringToEncrypt)
        {
            if (x509 == null || String.IsNullOrEmpty(stringToEncrypt))
                throw new System.Exception("A x509 certificate and string for encryption must be provided");

            var publicKey = x509.GetRSAPublicKey();
            byte[] data = Encoding.UTF8.GetBytes(stringToEncrypt);
            byte[] cipheredData = publicKey.Encrypt(data, RSAEncryptionPadding.Pkcs1);
            return Convert.ToBase64String(cipheredData);
        }

        /// <summary>
        /// Reverses Encrypt: it Base64-decodes, RSA-decrypts with the private key and the same
        /// PKCS#1 v1.5 padding, then UTF-8-decodes. A certificate without a private key is refused
        /// before any decoding.
        /// </summary>
        private string Decrypt(X509Certificate2 x509, string stringTodecrypt)
        {
            if (x509 == null || String.IsNullOrEmpty(stringTodecrypt))
                throw new System.Exception("A x509 certificate and string for decryption must be provided");

            if (!x509.HasPrivateKey)
                throw new System.Exception("x509 certicate does not contain a private key for decryption");

            var privateKey = x509.GetRSAPrivateKey();
            var data = Convert.FromBase64String(stringTodecrypt);
            byte[] cipheredData = privateKey.Decrypt(data, RSAEncryptionPadding.Pkcs1);
            UTF8Encoding enc = new UTF8Encoding();
            return enc.GetString(cipheredData);
        }

        /// <summary>
        /// Same operation with the arguments in the other order; it forwards to the
        /// certificate-first overload.
        /// </summary>
        private string Encrypt(String stringToEncrypt, X509Certificate2 oCertificate)
        {
            return Encrypt(oCertificate, stringToEncrypt);
        }

        private string Decrypt(String stringTodecrypt, X509Certificate2 oCertificate)
        {
            return Decrypt(oCertificate, stringTodecrypt);
        }

        /// <summary>
        /// Performs encryption using the x509 certificate stored in its raw data
        /// </summary>
        /// <param name="stringToEncrypt"></param>
        /// <param name="certificateRawData"></param>
        /// <returns></returns>
        public string EncryptWithRawData(String stringToEncrypt, String certificateRawData)
        {
            var cert = GetCertificateByRawData(certificateRawData);
            return Encrypt(cert, stringToEncrypt);
        }

        /// <summary>
        /// Performs decryption using the x509 certificate stored in its raw data
        /// </summary>
        /// <param name="stringTodecrypt"></param>
        /// <param name="certificateRawData"></param>
        /// <returns></returns>
        public string DecryptWithRawData(String stringTodecrypt, String certificateRawData)
        {
            var cert = GetCertificateByRawData(certificateRawData);
            return Decrypt(cert, stringTodecrypt);
        }
    }
}
