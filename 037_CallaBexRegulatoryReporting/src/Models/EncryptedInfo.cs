/*
 * Holds encrypted data together with an AES key, keeping the array references passed in rather
 * than copying them.
 */
using System;

namespace CallaBex.RegulatoryReporting.Models
{
    internal class EncryptedInfo
    {
        public EncryptedInfo(Byte[] data, Byte[] aesKey)
        {
            Data = data;
            AesKey = aesKey;
        }

        public Byte[] Data { get; }
        public Byte[] AesKey { get; }
    }
}
