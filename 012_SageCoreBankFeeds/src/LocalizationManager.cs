using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Sage.Core.BankFeeds
{
    /// <summary>
    /// It looks for the corresponding text in the assembly-embedded language file
    /// </summary>
    public class LocalizationManager
    {
        Dictionary<string, string> _localizedStrings;

        /// <summary>
        /// Loads in memory the texts of the specified language
        /// </summary>
        /// <param name="languageCode"></param>
        public LocalizationManager(string languageCode)
        {
            // The language code is stored before loading, because LoadLocalizedStrings reads
            // _currentLanguage to choose the language element.
            _currentLanguage = languageCode;

            LoadLocalizedStrings();
        }

        /// <summary>
        /// Load resource with localization text
        /// </summary>
        private void LoadLocalizedStrings()
        {
            // A new dictionary is built on every load, so texts left over from an earlier language
            // never remain after ChangeLanguage.
            _localizedStrings = new Dictionary<string, string>();
            //Check if path to resource file exists
            var resourcePath = "Sage.Core.BankFeeds.Resources.Localization.xml";
            using (var stream = System.Reflection.Assembly.GetExecutingAssembly()
                .GetManifestResourceStream(resourcePath))
            {
                // A missing embedded resource throws FileNotFoundException. An unknown language
                // code does not throw; it leaves the dictionary empty, and every lookup then falls
                // back to its default.
                if (stream != null)
                {
                    XDocument doc = XDocument.Load(stream);

                    // Locate localisation
                    XElement lng = doc.Descendants("language")
                                        .FirstOrDefault(lang => lang.Attribute("code")?.Value == _currentLanguage);

                    // Only the first language element with a matching code attribute is used;
                    // later duplicates are ignored.
                    if (lng != null)
                    {
                        // Labels, messages and links share one key space. A key repeated across
                        // these kinds ends with the value that was read last, with links winning
                        // over messages and messages over labels.
                        foreach (var item in lng.Descendants("label"))
                        {
                            // An element without a key attribute throws NullReferenceException
                            // here and stops the load.
                            _localizedStrings[item.Attribute("key").Value] = item.Value;
                        }

                        foreach (var item in lng.Descendants("message"))
                        {
                            _localizedStrings[item.Attribute("key").Value] = item.Value;
                        }

                        foreach (var item in lng.Descendants("link"))
                        {
                            _localizedStrings[item.Attribute("key").Value] = item.Value;
                        }
                    }
                }
                else
                {
                    throw new FileNotFoundException("Localization resource not found.");
                }
            }
        }


        /// <summary>
        /// Get corresponding text by key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetString(string key, string defaultValue)
        {
            // Keys missing from the loaded language return the caller's default instead of
            // throwing.
            if (!_localizedStrings.ContainsKey(key))
            {
                return defaultValue;
            }

            return _localizedStrings[key];
        }

        private string _currentLanguage;

        /// <summary>
        /// Load texts in the specified language
        /// </summary>
        /// <param name="languageCode"></param>
        public void ChangeLanguage(string languageCode)
        {
            _currentLanguage = languageCode;
            // The texts are reloaded from the embedded resource on every change, even when the
            // same language is passed again.
            LoadLocalizedStrings();
        }


    }
}
