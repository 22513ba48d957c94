/*
 * COM-visible contract for the AES string encryption in Encryption; SetIVBase64 must be called
 * before Encrypt and Decrypt, while the pepper methods need no setup.
 */
using System.Runtime.InteropServices;

namespace Sage.Core.Encryption
{
    [ComVisible(true)]
    public interface IEncryption
    {
        string Encrypt(string Key, string TextToEncrypt);
        string Decrypt(string Key, string Base64TextToDecrypt);
        string GenerateIVBase64();
        void SetIVBase64(string Base64bytes);
        string EncryptWithPepper(string TextToEncrypt, string pepper);
        string DecryptWithPepper(string encryptedText, string pepper);
    }
}
