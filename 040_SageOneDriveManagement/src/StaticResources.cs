/*
 * Picks a two-letter language code from the current culture on first use and returns the login
 * message and drive labels in that language. If a value is assigned through the setter before the
 * first read, the culture is never inspected.
 */
using System;
using System.Globalization;


namespace Sage.OneDriveManagement
{
    internal static class StaticResources
    {
        private static string _Culture = null;
        public static void InitializeCulture()
        {
            // Matching is by substring of the culture's display name, e.g. "English (United
            // States)" gives "en". Any culture matching neither English nor Spanish falls back to
            // "es".
            if (CultureInfo.CurrentCulture.DisplayName.Contains("English"))
            {
                Culture = "en";
                return;
            }
            if (CultureInfo.CurrentCulture.DisplayName.Contains("Spanish"))
            {
                Culture = "es";
                return;
            }
            Culture = "es";
            
        }
        internal static string Culture
        {
            get
            {
                // Null means not decided yet; once a code is set, later changes to the current
                // culture are not seen.
                if (_Culture == null)
                {
                    InitializeCulture();

                }
                return _Culture;
            }
            set
            {
                _Culture = value;
            }
        }

        internal static string Message_Login
        {
            get
            {
                // Only "en" and "es" have texts; any other code assigned through the setter yields
                // an empty string.
                switch (Culture)
                {
                    case "en":
                        return "Login connection problem, retry this.";
                    case "es":
                        return "No se ha podido realizar la conexión, vuelva a reintentarlo.";
                    default:
                        return string.Empty;
                }
            }
        }

        internal static string OneDrive_Literal
        {
            get
            {
                switch (Culture)
                {
                    // Both languages return the same label here.
                    case "en":
                        return "OneDrive OD:";
                    case "es":
                        return "OneDrive OD:";
                    default:
                        return string.Empty;
                }
            }
        }
        internal static string OneDriveGeneral_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "OneDrive General OG:";
                    case "es":
                        return "OneDrive General OG:";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
