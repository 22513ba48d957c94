/*
 * Picks a two-letter culture code from the current culture once, on first read, and returns login
 * and label strings in that language.
 */
using System.Globalization;

namespace Sage.O365Management
{
    internal class StaticResources
    {
        private static string _Culture;
        public static void InitializeCulture()
        {
            // DisplayName is a full culture name; for example, English (United States) matches
            // here and yields en.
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
            // Any other culture, such as French, falls back to es.
            Culture = "es";
        }

        internal static string Culture
        {
            get
            {
                // Lazy detection runs on first read, and again whenever the setter has stored
                // null.
                if (_Culture == null)
                    InitializeCulture();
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
                switch (Culture)
                {
                    case "en":
                        return "Login connection problem, retry this.";
                    case "es":
                        return "No se ha podido realizar la conexión, vuelva a reintentarlo.";
                    default:
                        // Reached only when the setter has stored a code other than en or es;
                        // every string then comes back empty.
                        return string.Empty;
                }
            }
        }

        internal static string Office365_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        // Both languages share this label.
                        return "Office365 SH:";
                    case "es":
                        return "Office365 SH:";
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
                        return "Office365 General OG:";
                    case "es":
                        return "Office365 General OG:";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
