using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    /// <summary>
    /// Moves text between plain strings and SecureString.
    /// </summary>
    public static class SecureStringHelper
    {
        /// <summary>
        /// Converts a plain text string to a secure string.
        /// </summary>
        /// <param name="plaintext">The plaintext string to be converted to a secure string.</param>
        /// <returns>A secure string.</returns>
        /// <exception cref="System.ArgumentNullException">plaintext</exception>
        public static SecureString ConvertToSecureString(string plaintext)
        {
            if (plaintext == null)
                throw new ArgumentNullException(nameof(plaintext));

            // Copies one char at a time, so an empty string gives an empty, valid SecureString.
            var securePlaintextString = new SecureString();

            foreach (char c in plaintext)
                securePlaintextString.AppendChar(c);

            // Made read-only so holders cannot append to or clear the shared value.
            securePlaintextString.MakeReadOnly();
            return securePlaintextString;
        }

        /// <summary>
        /// Converts a secure string to an plain text string.
        /// </summary>
        /// <param name="secureString">The secure string to be converted to a plain text string.</param>
        /// <returns>A plain text string from the secure string</returns>
        /// <exception cref="System.ArgumentNullException">secureString</exception>
        public static string ConvertFromSecureString(SecureString secureString)
        {
            if (secureString == null)
                throw new ArgumentNullException(nameof(secureString));

            // Starts at Zero so the finally block has a defined pointer even if marshalling throws
            // before assignment.
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                // Zeroes the unmanaged copy before freeing it, so the plain text stays only in the
                // returned managed string.
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }
    }
}
