/*
 * Finds folder paths through the registry and the Windows shell known-folder API.
 * GetOneDriveFolder first reads the UserFolder value under the current user's SkyDrive key. If
 * that is missing or blank, it asks the shell for the SkyDrive known folder. The string overload
 * of GetKnownFolderPath parses GUID text and hands off to the Guid overload, which frees the
 * buffer the shell allocates. Both string-returning entry points give "" instead of null when
 * nothing is found.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Sage.FileDialog.Helpers
{
    public class FolderHelper
    {
        [DllImport("shell32.dll")]
        private static extern int SHGetKnownFolderPath(
            [MarshalAs(UnmanagedType.LPStruct)]
            Guid rfid,
            uint dwFlags,
            IntPtr hToken,
            out IntPtr pszPath);

        public static string GetOneDriveFolder()
        {
            string result = null;

            try
            {
                using (RegistryKey oneDriveKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\SkyDrive"))
                {
                    if (oneDriveKey != null)
                    {
                        // If the value is not a string, this cast throws. The catch below then
                        // skips the known-folder fallback and returns "".
                        result = (string)oneDriveKey.GetValue("UserFolder");
                    }
                }

                if (string.IsNullOrWhiteSpace(result))
                {
                    result = GetKnownFolderPath(Enums.FolderIDs.SkyDrive);
                }
            }
            catch
            {
                //do nothing
            }

            return result ?? "";
        }

        public static string GetKnownFolderPath(string knownFolderId)
        {
            // new Guid throws FormatException on malformed text, and nothing here catches it.
            return GetKnownFolderPath(new Guid(knownFolderId)) ?? "";
        }

        public static string GetKnownFolderPath(Guid knownFolderId)
        {
            IntPtr pszPath = IntPtr.Zero;
            try
            {
                // Flags 0 and a zero token ask for the current user's folder with default
                // behavior.
                int hr = SHGetKnownFolderPath(knownFolderId, 0, IntPtr.Zero, out pszPath);

                // A negative HRESULT means failure; any non-negative code counts as success.
                if (hr >= 0)
                {
                    return Marshal.PtrToStringAuto(pszPath);
                }
                return null;
            }
            finally
            {
                // The shell allocates the string with the COM task allocator. It is freed here
                // after being copied to a managed string, on both success and failure whenever a
                // pointer was returned.
                if (pszPath != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(pszPath);
                }
            }
        }
    }
}
