/*
 * COM-visible contract for thumbprint-based certificate encryption, which CertificateEncryption
 * exposes as its default COM interface.
 */
using System.Runtime.InteropServices;

namespace Sage.Core.Encryption
{
  
    [ComVisible(true)]
    [Guid("F4CB9463-5F13-4C86-9E2F-B969FAF9A14B")]
    public interface ICertificateEncryption
    {
        string Decrypt(string cypherText, string certificateThumbprint);
        string Encrypt(string plainText, string certificateThumbprint);
    }
}
