using System;
using System.Collections.Generic;
using System.Xml;
using CallaBex.ERP.SEPA;
using System.IO;
using System.Security.Permissions;
using System.Reflection;
using System.Xml.Schema;
using System.Security;

namespace Sage.visorSEPA
{
    /// <summary>
    /// Tools of the application
    /// </summary>
    public static class Tools
    {
        #region Version Change Control An
        /// <summary>
        /// Set to null at the start of ValidateXmlXsd and filled with the messages of a failed validation.
        /// </summary>
        public static string MsgError { get; set; }

        /// <summary>
        /// Checks that the file has read and write permissions.
        /// </summary>
        /// <param name="path">Path of the file to check permissions.</param>
        /// <returns>
        /// <c>true</c> if not access permission problem.
        /// <c>false</c> otherwise.
        /// </returns>
        public static bool CanReadAndWrite(string path)
        {
            try
            {
                path = Path.GetFullPath(path);
                // Demand permissions
                FileIOPermission permission
                    = new FileIOPermission(
                        FileIOPermissionAccess.Read | FileIOPermissionAccess.Write,
                        path);
                // Demand throws when access is denied, and any exception returns false. On
                // success, SetAttributes clears every attribute, read-only included, so this check
                // changes the file on disk.
                permission.Demand();

                // Ensure that no fileattributes hinder our access, ie. readonly attribute
                // You may not need this, but it ensures that read-only files can be read/written to
                File.SetAttributes(path, FileAttributes.Normal);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites pathXml in place: text and attribute values are escaped on save, and script and iframe
        /// elements are dropped. Load and save errors reach the caller; otherwise it returns true.
        /// </summary>
        public static bool SanityzeXml(string pathXml, string pathXsd = null)
        {
            List<string> htmlTags = new List<string> { "script",
                                                       "iframe"};

            XmlDocument doc;
            doc = LoadXmlWithSecureSettings(pathXml);

            // Values are escaped once, by the writer on save, e.g. a&b is written as a&amp;b.
            SanitizeXmlDocument(doc.DocumentElement);
            RemoveUnwantedTags(doc, htmlTags);
            doc.Save(pathXml);
            return true;
        }

        private static void SanitizeXmlDocument(XmlNode node)
        {
            // Values are left as they are; the writer escapes them on save.

            foreach (XmlNode childNode in node.ChildNodes)
            {
                SanitizeXmlDocument(childNode);
            }

        }

        private static XmlDocument LoadXmlWithSecureSettings(string xmlFilePath)
        {
            // DTDs are prohibited and no resolver is set, so loading fetches no external entities.
            var settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null
            };

            using (XmlReader reader = XmlReader.Create(xmlFilePath, settings))
            {
                var doc = new XmlDocument { XmlResolver = null };
                doc.Load(reader);
                return doc;
            }
        }

        private static void RemoveUnwantedTags(XmlDocument xmlDoc, List<string> tagsToRemove)
        {
            foreach (string tag in tagsToRemove)
            {
                XmlNodeList nodesToRemove = xmlDoc.GetElementsByTagName(tag);

                // The node list is live, so removal goes from the end to keep the unvisited
                // indices stable.
                for (int i = nodesToRemove.Count - 1; i >= 0; i--)
                {
                    XmlNode nodeToRemove = nodesToRemove[i];
                    nodeToRemove.ParentNode.RemoveChild(nodeToRemove);
                }
            }
        }

        #endregion

        #region Version Change Control
        public static bool ValidateXmlXsd(string pathXml, TypePattern tp)
        {
            MsgError = null;
            validationErrors.Clear();
            bool isValide = false;
            // The "xsd" folder beside the executable, e.g. C:\APP\<exe> gives C:\APP\xsd.
            string pathXsd = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "xsd");
            string nameSpace = "";
            // Only the older namespaces have a schema here. Any other type returns false at once.
            switch (tp)
            {
                case TypePattern.DirectDebit:
                    pathXsd += @"\pain.008.001.02.xsd";
                    nameSpace = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";
                    break;
                case TypePattern.CreditorTransfer:
                    pathXsd += @"\pain.001.001.03.xsd";
                    nameSpace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
                    break;
                default:
                    return isValide;
            }

            XmlReader objReader = null;

            XmlReaderSettings settings = new XmlReaderSettings();
            // The schema is loaded now, so a missing XSD throws before the try.
            settings.Schemas.Add(nameSpace, pathXsd);
            settings.ValidationType = ValidationType.Schema;
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.ValidationEventHandler += new ValidationEventHandler(ValidationEventHandler);

            try
            {
                using (objReader = XmlReader.Create(pathXml, settings))
                {
                    // Reading to the end fires the validation events. Schema errors go to the
                    // handler without stopping the read, so true means no error was reported.
                    do
                    {
                    }
                    while (objReader.Read());
                    isValide = validationErrors.Count == 0;
                }
            }
            catch (XmlException ex)
            {
                validationErrors.Add("Error al leer el XML: " + ex.Message);
            }

            if (validationErrors.Count > 0)
                MsgError = string.Join(Environment.NewLine, validationErrors);
            objReader.Close();
            return isValide;

        }
        /// <summary>
        /// Static and cleared at the start of each ValidateXmlXsd call.
        /// </summary>
        private static List<string> validationErrors = new List<string>();

        static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            string cleanedMessage = CleanValidationErrorMessage(e.Message);

            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    validationErrors.Add("5001 | Exception: Error " + cleanedMessage);
                    break;
                case XmlSeverityType.Warning:
                    validationErrors.Add("5001 | Exception: Warning " + cleanedMessage);
                    break;
            }
        }

        private static string CleanValidationErrorMessage(string message)
        {
            // Escapa las comillas simples para que no rompan el formato
            return message.Replace("'", "\"");
        }

        #endregion

    }
}
