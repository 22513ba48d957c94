/*
 * Reads the application's JSON settings from a file named after the executing assembly plus
 * ".json". The file is parsed on the first read of AppConfig and the JObject is cached for later
 * reads. Unless the file marks itself as unencrypted, each top-level string setting is replaced in
 * that cached object by its SymmetricEncryptor.Decrypt result, so later readers see plain text.
 * The named properties read single keys from the cached object and return a default when a key is
 * missing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Sage.O365Auth
{
    public static class Config
    {
        /// <summary>
        /// Because this field is public and mutable, changing it before the first AppConfig read
        /// changes which file loads. After that first read it has no effect, since the result is
        /// cached.
        /// </summary>
        public static string fileAppConfig = $"{Assembly.GetExecutingAssembly().Location}.json";
        private static JObject _appConfig;
        public static JObject AppConfig
        {
            get
            {
                // The file is read as UTF-8 only once. Later calls return the same object,
                // including its in-place decrypted values.
                if (_appConfig == null)
                {
                    // In the flag check below, "true" is compared case-insensitively against the
                    // token's text. So a JSON boolean true (text "True") or "1" skips decryption,
                    // while 0, false or "yes" all lead to decryption.
                    _appConfig = JObject.Parse(File.ReadAllText(fileAppConfig, Encoding.UTF8));
                    //If UnencriptedConfig is not defined, or is defined with a value other than 1 or true, the configuration is encrypted
                    if (_appConfig["UnencriptedConfig"] == null || (_appConfig["UnencriptedConfig"] != null && string.Compare(_appConfig["UnencriptedConfig"].ToString(), "1") != 0 && string.Compare(_appConfig["UnencriptedConfig"].ToString(), "true", StringComparison.OrdinalIgnoreCase) != 0))
                    {
                        //decrypt the string values of the configuration
                        foreach (var element in _appConfig.Children())
                            if (element is JProperty && element.Values<JToken>() != null && element.Values<JToken>().First().Type == JTokenType.String)
                            {
                                // A JProperty is needed here because its Value can be reassigned
                                // in place.
                                var el = element as JProperty;
                                // The flag itself and annotation keys such as "ClientId_comment"
                                // are left as written. Every other string value must be valid
                                // ciphertext, or Decrypt throws.
                                if (el.Name != "UnencriptedConfig" && !el.Name.EndsWith("_comment", StringComparison.InvariantCultureIgnoreCase))
                                    el.Value = SymmetricEncryptor.Decrypt(el.Value.ToString());
                            }
                    }
                }
                return _appConfig;
            }
        }
        
        /// <summary>
        /// Reading any of these properties triggers the first load if it has not happened yet. A
        /// missing key yields "".
        /// </summary>
        public static string OrganizationalAccountClientId => AppConfig["OrganizationalAccountClientId"]?.ToString() ?? "";
        public static string OrganizationalAccountClientSecret => AppConfig["OrganizationalAccountClientSecret"]?.ToString() ?? "";
        public static string OrganizationalAccountRedirectUri => AppConfig["OrganizationalAccountRedirectUri"]?.ToString() ?? "";
        public static string AccountType => AppConfig["AccountType"]?.ToString() ?? "";
        public static string UrlTokenService => AppConfig["UrlTokenService"]?.ToString() ?? "";
        public static string UrlTokenLogOut => AppConfig["UrlTokenLogOut"]?.ToString() ?? "";
        public static string UrlTokenAuthorizationService => AppConfig["UrlTokenAuthorizationService"]?.ToString() ?? "";
        public static string UrlDiscoveryService => AppConfig["UrlDiscoveryService"]?.ToString() ?? "";
        public static string RegistryFeatureBrowserEmulation => AppConfig["RegistryFeatureBrowserEmulation"]?.ToString() ?? "";
        /// <summary>
        /// Unlike the others, a missing key here yields "0" rather than "".
        /// </summary>
        public static string ForceAuthentication => AppConfig["ForceAuthentication"]?.ToString() ?? "0";
    }
}
