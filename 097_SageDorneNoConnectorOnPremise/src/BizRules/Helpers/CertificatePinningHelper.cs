/*
 * Decides whether a TLS server certificate is accepted by pinning it. The pin is the SHA-256 of
 * the DER-encoded SubjectPublicKeyInfo, Base64-encoded and compared against a fixed list chosen by
 * the production flag. ValidatePublicKeyPin takes the four arguments of a server certificate
 * validation callback plus that flag. It tries the leaf pin first, which is cached per thumbprint,
 * then the pin of every chain element, and only then rebuilds the chain with revocation checks.
 * The SPKI bytes are rebuilt from the certificate's public key parts by a set of small DER
 * encoders, each emitting tag, length and content.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    public static class CertificatePinningHelper
    {
        /// <summary>
        /// Pins used when isProduction is false; a match with any single entry passes the pin step.
        /// </summary>
        private static readonly string[] SandboxPublicKeyPins = new[]
        {
            "E+VR2+Sd0JllemsK2x4sAYSgSRWLERxLotT0DhcV/5A=", // Root CA: ISRG Root X1
            "OHiOycb1lOmMGF+wnFqSGeQwd51vGWTyOfDH3F8QJjc="
        };
        /// <summary>
        /// Pins used when isProduction is true; the first entry is the same as in the sandbox list.
        /// </summary>
        private static readonly string[] ProductionPublicKeyPins = new[]
        {
            "E+VR2+Sd0JllemsK2x4sAYSgSRWLERxLotT0DhcV/5A=", // Root CA: ISRG Root X1
            "TzXiHYDnWwCD+qS+i8zCQgS2yRGfmbMwC6nFjwyRevE="
        };

        // Cache calculated pins per thumbprint
        private static readonly ConcurrentDictionary<string, string> _pinCache = new ConcurrentDictionary<string, string>();


        /// <summary>
        /// Returns true only when the policy errors are None or exactly
        /// RemoteCertificateChainErrors, some pin matches, and ValidateCertificateChain succeeds;
        /// every other outcome, including exceptions, returns false.
        /// </summary>
        public static bool ValidatePublicKeyPin(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors,
            bool isProduction)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), "Starting public key pin validation");

            switch (sslPolicyErrors)
            {
                case SslPolicyErrors.None:
                // Chain errors on their own are let through because trust then rests on the pin
                // and on the chain rebuild below. SslPolicyErrors is a flag set, so chain errors
                // combined with a name mismatch (4 | 2 = 6) match neither case and go to default.
                case SslPolicyErrors.RemoteCertificateChainErrors:
                    {
                        if (certificate == null)
                        {
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), "Validation failed: certificate is null");
                            return false;
                        }

                        // An X509Certificate2 passed in by the caller is reused, and only a copy
                        // made here is disposed in finally, so the caller's object stays usable.
                        X509Certificate2 x509 = null;
                        bool disposeX509 = false;
                        try
                        {
                            x509 = certificate as X509Certificate2;
                            if (x509 == null)
                            {
                                x509 = new X509Certificate2(certificate);
                                disposeX509 = true;
                            }

                            // Cache lookup
                            string thumb = x509.Thumbprint; // hex string (may be uppercase)
                            string currentPin;
                            // The thumbprint is computed from the certificate's bytes, so the same
                            // certificate always maps to the same pin. If two threads race, TryAdd
                            // keeps the first value, which is identical. Entries are never
                            // removed, so the cache grows with each distinct leaf certificate
                            // seen.
                            if (!_pinCache.TryGetValue(thumb, out currentPin))
                            {
                                currentPin = CalculatePublicKeyPin(x509);
                                _pinCache.TryAdd(thumb, currentPin);
                            }

                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), $"Certificate Subject: {x509.Subject}");
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), $"Public Key Pin (SHA256): {currentPin}");

                            var expectedPins = isProduction ? ProductionPublicKeyPins : SandboxPublicKeyPins;

                            // Ordinal comparison is used because Base64 is case-sensitive.
                            bool pinMatched = expectedPins.Any(pin => string.Equals(currentPin, pin, StringComparison.Ordinal));
                            // When the leaf pin is not listed, the pin of any chain element,
                            // intermediate or root, is enough. This is how a pinned root key
                            // admits leaf certificates it issued. Pins of chain elements are
                            // computed on every call and are not cached.
                            if (!pinMatched && chain != null)
                            {
                                foreach (X509ChainElement element in chain.ChainElements)
                                {
                                    string elementPin = CalculatePublicKeyPin(element.Certificate);
                                    if (expectedPins.Any(pin => string.Equals(elementPin, pin, StringComparison.Ordinal)))
                                    {
                                        pinMatched = true;
                                        break;
                                    }
                                }
                            }

                            if (!pinMatched)
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), $"Public key pin validation FAILED. Pin '{currentPin}' not found in expected pins.");
                                return false;
                            }

                            // The chain check runs only after a pin match, and it rebuilds the
                            // caller's chain object in place with the revocation settings.
                            if (!ValidateCertificateChain(chain, x509))
                            {
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), "Certificate chain validation failed");
                                return false;
                            }

                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), "Public key pin validation successful");
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // Failures in pin calculation or chain handling are logged and turned
                            // into a rejection instead of escaping into the handshake.
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), $"Exception during pin validation: {LoggerHelper.ProcessExceptionForLog(ex)}");
                            return false;
                        }
                        finally
                        {
                            // Only the copy created above is disposed.
                            if (disposeX509 && x509 != null)
                            {
                                x509.Dispose();
                            }
                        }
                    }
                // Any other error combination is rejected without the certificate being inspected.
                default:
                    {
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidatePublicKeyPin"), $"Validation failed due to SSL policy errors: {sslPolicyErrors}");
                        return false;
                    }
            }
        }

        /// <summary>
        /// Calculate Public Key Pin (SHA256) from certificate
        /// Raw SPKI implementation - does NOT depend on .NET PublicKeyInfo property
        /// </summary>
        private static string CalculatePublicKeyPin(X509Certificate2 certificate)
        {
            // Get raw DER-encoded SubjectPublicKeyInfo
            byte[] spkiData = GetSubjectPublicKeyInfo(certificate);
            
            // Calculate SHA-256 hash
            using (var sha256 = SHA256.Create())
            {
                // The 32-byte hash always encodes to 44 Base64 characters ending in one '=', which
                // is the form the pin arrays hold.
                byte[] hash = sha256.ComputeHash(spkiData);
                return Convert.ToBase64String(hash);
            }
        }

        /// <summary>
        /// Extract raw DER-encoded SubjectPublicKeyInfo from certificate
        /// Uses the algorithm OID of the public key
        /// </summary>
        private static byte[] GetSubjectPublicKeyInfo(X509Certificate2 certificate)
        {
            // The SPKI is rebuilt from the key algorithm OID, the encoded parameters and the
            // encoded key value. The pin equals the standard SPKI pin only when this re-encoding
            // reproduces the certificate's own bytes exactly.
            var publicKey = certificate.PublicKey;
            
            // Get the encoded parameters
            byte[] parametersData = publicKey.EncodedParameters.RawData;
            
            // Get the key value
            byte[] keyValueData = publicKey.EncodedKeyValue.RawData;
            
            // Reconstruct SubjectPublicKeyInfo ASN.1 structure
            // SEQUENCE {
            //   algorithm AlgorithmIdentifier,
            //   subjectPublicKey BIT STRING
            // }
            return EncodeSubjectPublicKeyInfo(publicKey.Oid.Value, parametersData, keyValueData);
        }

        /// <summary>
        /// Manually encode SubjectPublicKeyInfo ASN.1 structure
        /// Format: SEQUENCE { AlgorithmIdentifier, BIT STRING (key) }
        /// </summary>
        private static byte[] EncodeSubjectPublicKeyInfo(string algorithmOid, byte[] parameters, byte[] keyValue)
        {
            // AlgorithmIdentifier: SEQUENCE { OID, NULL/parameters }
            byte[] algId = EncodeAlgorithmIdentifier(algorithmOid, parameters);
            
            // SubjectPublicKey: BIT STRING (key value)
            byte[] bitString = EncodeBitString(keyValue);
            
            // SubjectPublicKeyInfo: SEQUENCE { algId, bitString }
            return EncodeSequence(algId, bitString);
        }

        /// <summary>
        /// Encode algorithm identifier (OID + parameters)
        /// </summary>
        private static byte[] EncodeAlgorithmIdentifier(string oid, byte[] parameters)
        {
            // Encode OID
            byte[] oidData = EncodeOid(oid);
            
            // Parameters (usually NULL for RSA, and specific params for ECC)
            byte[] paramData = parameters ?? new byte[] { 0x05, 0x00 }; // NULL
            
            // SEQUENCE { OID, parameters }
            return EncodeSequence(oidData, paramData);
        }

        /// <summary>
        /// Encode DER SEQUENCE
        /// </summary>
        private static byte[] EncodeSequence(params byte[][] elements)
        {
            // Calculate total length
            int totalLength = 0;
            // Each element arrives already complete (tag, length and content), so the sequence
            // length is the plain sum. For example, a 15-byte algorithm identifier plus a 275-byte
            // bit string gives 290 bytes, length bytes 82 01 22, and a 294-byte result.
            foreach (byte[] element in elements)
            {
                totalLength += element.Length;
            }
            
            // Encode length
            byte[] lengthBytes = EncodeLength(totalLength);
            
            // Build sequence: 0x30 (SEQUENCE tag) + length + data
            byte[] result = new byte[1 + lengthBytes.Length + totalLength];
            result[0] = 0x30; // SEQUENCE tag
            Array.Copy(lengthBytes, 0, result, 1, lengthBytes.Length);
            
            // Elements are copied in argument order right after the header.
            int offset = 1 + lengthBytes.Length;
            foreach (byte[] element in elements)
            {
                Array.Copy(element, 0, result, offset, element.Length);
                offset += element.Length;
            }
            
            return result;
        }

        /// <summary>
        /// Encode DER BIT STRING
        /// </summary>
        private static byte[] EncodeBitString(byte[] data)
        {
            // Length includes 1 byte for unused bits
            byte[] lengthBytes = EncodeLength(data.Length + 1);
            
            // Build bit string: 0x03 (BIT STRING tag) + length + unused bits (0) + data
            byte[] result = new byte[1 + lengthBytes.Length + 1 + data.Length];
            // For a 270-byte key the content length is 271, encoded as 82 01 0F, so the result is
            // 1 + 3 + 1 + 270 = 275 bytes. The 0x00 byte after the length says that the final byte
            // has no unused bits, since the key is whole bytes.
            result[0] = 0x03; // BIT STRING tag
            Array.Copy(lengthBytes, 0, result, 1, lengthBytes.Length);
            
            int offset = 1 + lengthBytes.Length;
            result[offset] = 0x00; // Unused bits = 0
            offset++;
            
            Array.Copy(data, 0, result, offset, data.Length);
            
            return result;
        }

        /// <summary>
        /// Encode OID (Object Identifier) in DER format
        /// Converts dotted notation (1.2.840.113549.1.1.1) to DER bytes
        /// </summary>
        private static byte[] EncodeOid(string oid)
        {
            // Tracing 1.2.840.113549.1.1.1: the first byte is 1*40+2 = 42 (0x2A). 840 becomes 86
            // 48, 113549 becomes 86 F7 0D, and each 1 becomes 01. The content is 9 bytes, so the
            // result is 06 09 2A 86 48 86 F7 0D 01 01 01.
            string[] parts = oid.Split('.');
            var bytes = new List<byte>();
            
            // First two components: value = (first * 40) + second
            if (parts.Length >= 2)
            {
                // With fewer than two components nothing is added, and the result is just 06 00.
                int first = int.Parse(parts[0]);
                int second = int.Parse(parts[1]);
                bytes.Add((byte)(first * 40 + second));
                
                // Remaining components encoded in base-128 variable-length
                for (int i = 2; i < parts.Length; i++)
                {
                    int component = int.Parse(parts[i]);
                    bytes.AddRange(EncodeBase128(component));
                }
            }
            
            byte[] contentBytes = bytes.ToArray();
            byte[] lengthBytes = EncodeLength(contentBytes.Length);
            
            // OID tag (0x06) + length + content
            byte[] result = new byte[1 + lengthBytes.Length + contentBytes.Length];
            result[0] = 0x06; // OID tag
            Array.Copy(lengthBytes, 0, result, 1, lengthBytes.Length);
            Array.Copy(contentBytes, 0, result, 1 + lengthBytes.Length, contentBytes.Length);
            
            return result;
        }

        /// <summary>
        /// Encode value using base-128 variable length encoding (DER standard)
        /// Most significant bit indicates continuation; remaining 7 bits are data
        /// </summary>
        private static byte[] EncodeBase128(int value)
        {
            // Values below 128, zero included, take a single byte with no continuation bit.
            if (value < 128)
                return new byte[] { (byte)value };
            
            var bytes = new List<byte>();
            // For 840, the first pass inserts 840 & 0x7F = 0x48 without the high bit because the
            // list is empty, leaving 6. The second pass inserts 6 | 0x80 = 0x86 in front, giving
            // 86 48. Only the last byte lacks the continuation bit.
            while (value > 0)
            {
                // Insert at beginning to build bytes in reverse order correctly
                bytes.Insert(0, (byte)((value & 0x7F) | (bytes.Count > 0 ? 0x80 : 0x00)));
                value >>= 7;
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Encode length using DER (Distinguished Encoding Rules)
        /// Shortform: 0x00-0x7F (0-127 bytes)
        /// Longform: 0x80 | number_of_octets (multi-byte encoding for >127 bytes)
        /// </summary>
        private static byte[] EncodeLength(int length)
        {
            // Shortform: lengths 0-127 use 1 byte
            if (length < 128)
                return new byte[] { (byte)length };
            
            // Longform: lengths ≥ 128 use 1 + N bytes where first byte = 0x80 | N
            var lengthBytes = new List<byte>();
            // For 290 (0x122) the loop yields 01 22, and the prefix 0x80 | 2 then gives 82 01 22.
            int temp = length;
            while (temp > 0)
            {
                // Insert at beginning to build bytes in correct order
                lengthBytes.Insert(0, (byte)(temp & 0xFF));
                temp >>= 8;
            }
            // Prepend the length-of-length byte
            lengthBytes.Insert(0, (byte)(0x80 | lengthBytes.Count));
            return lengthBytes.ToArray();
        }

        /// <summary>
        /// Validate certificate chain
        /// </summary>
        private static bool ValidateCertificateChain(X509Chain chain, X509Certificate2 certificate)
        {
            // With no chain, the pin match alone decides the result.
            if (chain == null)
            {
                return true; // Skip chain validation if chain is not available
            }

            // Set chain validation options
            chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
            // Together with the online mode set above, revocation is checked for every element
            // except the root. Build may therefore need network access to revocation endpoints,
            // and these policy changes stay on the caller's chain object.
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;

            // Build and validate chain
            bool buildSuccess = chain.Build(certificate);

            // The result is exactly Build's return value; on failure each status is logged first.
            if (!buildSuccess)
            {
                foreach (var status in chain.ChainStatus)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName("ValidateCertificateChain"), $"Chain status: {status.Status} - {status.StatusInformation}");
                }
            }

            return buildSuccess;
        }

        /// <summary>
        /// Extract public key pin from certificate for configuration (utility method)
        /// </summary>
        public static string ExtractPublicKeyPin(X509Certificate2 certificate)
        {
            // Computes the same pin that ValidatePublicKeyPin compares, so its output has the form
            // held in the pin arrays; the other lines only log identifying details.
            string pin = CalculatePublicKeyPin(certificate);

            LoggerHelper.WriteDebugLine("ExtractPublicKeyPin", $"Certificate: {certificate.Subject}");
            LoggerHelper.WriteDebugLine("ExtractPublicKeyPin", $"Issuer: {certificate.Issuer}");
            LoggerHelper.WriteDebugLine("ExtractPublicKeyPin", $"Thumbprint: {certificate.Thumbprint}");
            LoggerHelper.WriteDebugLine("ExtractPublicKeyPin", $"Public Key Pin (Base64): {pin}");
            LoggerHelper.WriteDebugLine("ExtractPublicKeyPin", $"Valid From: {certificate.NotBefore} To: {certificate.NotAfter}");

            return pin;
        }
    }

}
