using System.IO;
using System.Threading.Tasks;

namespace CallaBex.RegulatoryReporting.Interfaces
{
    /// <summary>
    /// Signing uses a key held by the implementation; encryption returns the AES key that was used.
    /// </summary>
    public interface ICryptoProvider
    {
        /// <summary>
        /// This method signs a byte array with the SHA1 method
        /// after decrypting a key contained in an embedded resource file.
        /// </summary>
        /// <param name="data">The byte array to sign.</param>
        /// <returns>The signature byte array.</returns>
        Task<byte[]> SignDataAsync(byte[] data);
        /// <summary>
        /// Same as SignDataAsync but with SHA256.
        /// </summary>
        Task<byte[]> SignData256Async(byte[] data);

        /// <summary>
        /// Caller has to make sure that inputDataStream and encryptedDataStream are opened
        /// </summary>
        Task<byte[]> EncryptDataAsync(Stream inputDataStream, Stream encryptedDataStream);
    }
}
