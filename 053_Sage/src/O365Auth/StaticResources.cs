/*
 * Picks "en" or "es" from the current culture's display name and serves the login message in that
 * language. Culture is computed on its first read and can be overridden through its setter.
 */
using System.Globalization;

namespace Sage.O365Auth
{
    public class StaticResources
    {
        private static string _Culture;

        public static void InitializeCulture()
        {
            // Matching is a substring test on DisplayName, so "English (United States)" gives
            // "en".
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
            // Any other culture, for example French, also falls back to "es".
            Culture = "es";
        }

        internal static string Culture { 
            get
            {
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
                switch (Culture)
                {                    
                    case "en":
                        return "Login connection problem, retry this.";
                    case "es":
                        return "No se ha podido realizar la conexión, vuelva a reintentarlo.";
                    // Reached only when Culture was set to a value other than "en" or "es". The
                    // message is then empty.
                    default: return string.Empty;
                }
            }
        }
    }
}
