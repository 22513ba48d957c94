using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace brinoria.nortatro
{
    /// <summary>
    /// Thin wrapper over the Windows Credential Manager (advapi32) and DPAPI; all credentials are
    /// read and written as GENERIC.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal static class NativeCredentialManager
    {
        /// <summary>
        /// Values mirror the native CRED_PERSIST constants and are passed to the API as uint.
        /// </summary>
        public enum CRED_PERSIST : uint
        {
            SESSION = 0x1,
            LOCAL_MACHINE = 0x2,
            ENTERPRISE = 0x3
        }

        public enum CRED_TYPE : uint
        {
            GENERIC = 0x1,
            DOMAIN_PASSWORD = 0x2,
            DOMAIN_CERTIFICATE = 0x3,
            DOMAIN_VISIBLE_PASSWORD = 0x4,
            GENERIC_CERTIFICATE = 0x5,
            DOMAIN_EXTENDED = 0x6,
            MAXIMUM = 0x7,
            MAXIMUM_EX = MAXIMUM + 1000
        }

        // Estructura de una credencial
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CREDENTIAL
        {
            /// <summary>Banderas de la credencial.</summary>
            public uint Flags;

            /// <summary>Enum será envuelto en uint al grabar en el campo.</summary>
            public uint Type;

            /// <summary>
            /// Field order and types must match the native CREDENTIAL layout exactly, because the
            /// struct is marshalled both ways.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)] public string TargetName;
            [MarshalAs(UnmanagedType.LPWStr)] public string Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;

            /// <summary>Tamaño en bytes del blob de la credencial.</summary>
            public uint CredentialBlobSize;

            /// <summary>Puntero al blob; se usará HGlobal (copia única).</summary>
            public IntPtr CredentialBlob;

            /// <summary>Enum será envuelto en uint al grabar en el campo.</summary>
            public uint Persist;
            /// <summary>
            /// Always written as zero with a null pointer; attributes are not read back.
            /// </summary>
            public uint AttributeCount;
            public IntPtr Attributes;

            [MarshalAs(UnmanagedType.LPWStr)] public string TargetAlias;
            [MarshalAs(UnmanagedType.LPWStr)] public string UserName;
        }

        /// <summary>
        /// Flags must be 0. An existing credential with the same target and type is overwritten.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "CredWriteW", SetLastError = true, CharSet = CharSet.Unicode)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern bool CredWrite([In] ref CREDENTIAL userCredential, [In] uint flags);

        /// <summary>
        /// (CredRead/CredReadW) advapi32.dll recupera una credencial desde el Credential Manager.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="type"></param>
        /// <param name="reservedFlag"></param>
        /// <param name="credentialPtr"></param>
        /// <returns></returns>
        [DllImport(dllName: "advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern bool CredRead([MarshalAs(UnmanagedType.LPWStr)] string target, uint type, uint reservedFlag, out IntPtr credentialPtr);

        /// <summary>
        /// (CredDelete/CredDeleteW) advapi32.dll borra una credencial del Credential Manager.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="type"></param>
        /// <param name="reservedFlag"></param>
        /// <returns></returns>
        [DllImport(dllName: "advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern bool CredDelete([MarshalAs(UnmanagedType.LPWStr)] string target, uint type, uint reservedFlag);

        /// <summary>
        /// (CredFree) advapi32.dll libera memoria de las credenciales 
        /// </summary>
        /// <param name="cred"></param>
        [DllImport(dllName: "advapi32.dll", EntryPoint = "CredFree")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern void CredFree([In] IntPtr cred);

        /// <summary>
        /// Guarda o URL, usuario, password, persistencia localmente
        /// </summary>
        /// <param name="targetName">URL protegida</param>
        /// <param name="userName">Usuario de la url</param>
        /// <param name="password">Password de la URL</param>
        /// <param name="persist">Persintencia local</param>
        /// <returns></returns>
        public static bool SaveCredential(string targetName, string userName, string password, CRED_PERSIST persist = CRED_PERSIST.LOCAL_MACHINE)
        {
            // The secret is stored as UTF-16 bytes, so "abc" becomes a 6-byte blob. A null
            // password is stored as an empty blob.
            byte[] secretBytes = Encoding.Unicode.GetBytes(password ?? string.Empty);

            // AllocHGlobal(0) still returns a pointer, so the finally block always has memory to
            // free.
            var userCredential = new CREDENTIAL
            {
                Type = (uint)CRED_TYPE.GENERIC,
                TargetName = targetName ?? string.Empty,
                UserName = userName ?? string.Empty,
                CredentialBlobSize = (uint)secretBytes.Length,
                // Copia única en memoria no movible (evita fijaciones innecesarias)
                CredentialBlob = Marshal.AllocHGlobal(secretBytes.Length),
                Persist = (uint)persist,
                AttributeCount = 0,
                Attributes = IntPtr.Zero,
                Comment = "Saved by Native Credential Manager"
            };

            try
            {
                // Only copies when there is data; the blob size of 0 tells CredWrite that the
                // secret is empty.
                if (secretBytes.Length > 0)
                    Marshal.Copy(secretBytes, 0, userCredential.CredentialBlob, secretBytes.Length);

                if (CredWrite(ref userCredential, 0))
                    return true;

                int lastError = Marshal.GetLastWin32Error();
                // A failed write is reported as an exception with the Win32 code, not as false, so
                // this method never returns false.
                throw new Exception($"Failed to save credential. Win32 Error: {lastError}");
            }
            finally
            {
                // The unmanaged copy of the secret is freed whether the write succeeds or throws.
                if (userCredential.CredentialBlob != IntPtr.Zero)
                    Marshal.FreeHGlobal(userCredential.CredentialBlob);
            }
        }

        /// <summary>
        /// Returns null when the target is empty, when it is not found, and on any failure other
        /// than ArgumentException.
        /// </summary>
        public static (string userName, string password)? GetCredential(string targetName)
        {
            IntPtr credentialPtr = IntPtr.Zero;

            try
            {
                if (string.IsNullOrEmpty(targetName))
                    return null;

                // CredReadW puede lanzar excepciones del sistema nativo en tiempo de ejecución.
                if (CredRead(targetName, (uint)CRED_TYPE.GENERIC, 0, out credentialPtr))
                {
                    // Reads the struct straight from the memory CredRead allocated; that memory
                    // must stay alive until CredFree in the finally block.
                    var credential = Marshal.PtrToStructure<CREDENTIAL>(credentialPtr);

                    string userName = credential.UserName ?? string.Empty;
                    string password = string.Empty;

                    if (credential.CredentialBlob != IntPtr.Zero && credential.CredentialBlobSize > 0)
                    {
                        // Copies into a managed array before decoding, because the native blob is
                        // released as soon as the method returns.
                        byte[] bytes = new byte[(int)credential.CredentialBlobSize];
                        Marshal.Copy(credential.CredentialBlob, bytes, 0, (int)credential.CredentialBlobSize);

                        // Se decodifica como Unicode y, si falla, como UTF8
                        try
                        {
                            password = Encoding.Unicode.GetString(bytes);

                            // Remover caracteres nulos al final si existen
                            int nullIndex = password.IndexOf('\0');
                            // Cuts the password at the first NUL, so blobs written with a trailing
                            // terminator decode to the same text.
                            if (nullIndex >= 0)
                            {
                                password = password.Substring(0, nullIndex);
                            }
                        }
                        catch (ArgumentException)
                        {
                            // Si falla, intentar con UTF8
                            try
                            {
                                // Fallback only runs when Unicode decoding throws
                                // ArgumentException; the default decoders substitute invalid bytes
                                // instead of throwing, so in practice the Unicode result is used.
                                password = Encoding.UTF8.GetString(bytes);
                                int nullIndex = password.IndexOf('\0');
                                if (nullIndex >= 0)
                                {
                                    password = password.Substring(0, nullIndex);
                                }
                            }
                            catch
                            {
                                password = string.Empty;
                            }
                        }
                    }

                    return (userName, password);
                }

                // Must be read right after CredRead, before any other interop call can overwrite
                // the last error.
                int lastError = Marshal.GetLastWin32Error();

                // 1168: ERROR_NOT_FOUND
                if (lastError == 1168)
                {
                    // A missing credential is a normal result, not an error.
                    return null; // La credencial no existe,  no hay que dar error. 
                }

                // This exception is caught by the filter below, so callers receive null, not this
                // message.
                throw new Exception($"Failed to retrieve credential '{targetName}'. Win32 Error: {lastError}");
            }
            catch (Exception ex) when (!(ex is ArgumentException))
            {
                // Las excepciones que no son de argumentos se tratan
                // retornando null como si la credencial no existiera, ya que es mejor que fallar.
                return null;
            }
            finally
            {
                // CredFree is required for memory returned by CredRead; Marshal.FreeHGlobal must
                // not be used on it.
                if (credentialPtr != IntPtr.Zero)
                    CredFree(credentialPtr);
            }
        }

        /// <summary>
        /// Borra la credencial windows que hay en el Credential Manager
        /// </summary>
        /// <param name="targetName">URL de los ASP Sage protegidos</param>
        /// <returns></returns>
        public static bool DeleteCredential(string targetName)
        {
            // Deletes only the GENERIC credential with this target.
            if (CredDelete(targetName, (uint)CRED_TYPE.GENERIC, 0))
                return true;

            // Returns false when nothing was found to delete; any other failure throws with its
            // Win32 code.
            int lastError = Marshal.GetLastWin32Error();

            // 1168: ERROR_NOT_FOUND (diferente de true)
            if (lastError == 1168)
                return false;

            throw new Exception($"Failed to delete credential. Win32 Error: {lastError}");
        }

        /// <summary>
        /// Verifica si el ASP Sage protegido está en el Credential Manager
        /// </summary>
        /// <param name="targetName">URL de los ASP Sage protegidos</param>
        /// <returns></returns>
        public static bool CredentialExists(string targetName)
        {
            // Any read failure also yields false, so false does not prove the credential is
            // absent.
            return GetCredential(targetName).HasValue;
        }

        /// <summary>
        /// Cifra la URL, usuario, password para ser guardados seguramente en la BBDD
        /// </summary>
        /// <param name="plainText">Parámetro original URL,usuario,password</param>
        /// <param name="optionalEntropy"></param>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static string ProtectString(string plainText, byte[] optionalEntropy = null,
            System.Security.Cryptography.DataProtectionScope scope = System.Security.Cryptography.DataProtectionScope.CurrentUser)
        {
            // Null and empty both give an empty string, and UnprotectString returns empty for
            // empty, so the round trip holds.
            if (string.IsNullOrEmpty(plainText))
                return string.Empty;

            try
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                // With the CurrentUser scope, only the same Windows user can decrypt the result;
                // the entropy must be the same on both sides.
                byte[] encryptedBytes = System.Security.Cryptography.ProtectedData.Protect(
                    plainBytes,
                    optionalEntropy,
                    scope);

                // Base64 so the ciphertext can be stored in a text column.
                return Convert.ToBase64String(encryptedBytes);
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to protect string using DPAPI: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Descifra la URL, usuario, password para quitar el blindaje y devolver el parámetro original URL, usuario, password
        /// </summary>
        /// <param name="protectedBase64String"></param>
        /// <param name="optionalEntropy"></param>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static string UnprotectString(string protectedBase64String, byte[] optionalEntropy = null,
            System.Security.Cryptography.DataProtectionScope scope = System.Security.Cryptography.DataProtectionScope.CurrentUser)
        {
            if (string.IsNullOrEmpty(protectedBase64String))
                return string.Empty;

            try
            {
                byte[] encryptedBytes = Convert.FromBase64String(protectedBase64String);
                byte[] plainBytes = System.Security.Cryptography.ProtectedData.Unprotect(
                    encryptedBytes,
                    optionalEntropy,
                    scope);

                // Must use UTF8 to match the encoding used in ProtectString.
                return Encoding.UTF8.GetString(plainBytes);
            }
            catch (Exception ex)
            {
                // Bad Base64, the wrong user or scope, and mismatched entropy all end up here
                // wrapped in a single exception.
                throw new Exception("Failed to unprotect string using DPAPI: " + ex.Message, ex);
            }
        }
    }
}
