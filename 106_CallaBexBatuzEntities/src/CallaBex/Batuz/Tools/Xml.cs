/*
 * Provides XML helpers that report failures through one shared static MsgError, which each public
 * method clears on entry. The helpers serialize an object to a UTF-8 file, validate a file against
 * an XSD taken from the EsquemasXSD folder beside this assembly, and convert file bytes to Base64
 * and back. The error codes 3001, 3002 and 4001 match the XML-creation and schema stages that
 * ErrorManagement decodes.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;


namespace CallaBex.Batuz.Tools
{
    public static class Xml
    {
        /// <summary>
        /// Shared by every method here, including the validation callback, so it holds only the
        /// latest result.
        /// </summary>
        private static string _msgError;
        public static string MsgError { get { return _msgError; } }

        [ExcludeFromCodeCoverage]
        public static bool GnerateXMLFile(object o, Type type, string path )
        {
            XmlSerializer serializer = null;   
            bool ok = false;
            _msgError = null;

            try
            {
                serializer = new XmlSerializer(type);
                // StringWriterUtf8 makes the serializer write encoding="utf-8" in the XML
                // declaration instead of the UTF-16 that a plain StringWriter reports.
                using (var writer = new StringWriterUtf8())
                {
                    serializer.Serialize(writer, o);
                    File.WriteAllText(path, writer.ToString());
                    ok = true;
                }
            }
            catch (Exception ex)
            {
                // Returns false and leaves the target file unwritten when serialization fails.
                _msgError = "3001 | Exception: " + ex.Message;
                return ok;
            }
            finally
            {
                if (serializer != null)
                    serializer = null;
            }

            return ok;
        }

        [ExcludeFromCodeCoverage]
        public static bool ValidateXml(string pathXml, string rutaBaseNameSpace, string xsdfile, string targetNamespace="")
        {
            _msgError = null;
            // The schema folder is placed next to this DLL.
            string rutaBase = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "EsquemasXSD");
            string inputFile = pathXml;
            string schema = Path.Combine(rutaBase, xsdfile);
            // The namespace is the base text plus the XSD file name, for example "ns/" and "a.xsd"
            // give "ns/a.xsd", unless a non-empty targetNamespace replaces it.
            string ns = rutaBaseNameSpace + xsdfile;

            if (!String.IsNullOrEmpty(targetNamespace)) ns = targetNamespace;

            bool ok = false;
            XmlReader reader = null;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.Schemas.Add(ns, schema);
                settings.ValidationType = ValidationType.Schema;

                // With ValidationType.Schema and no handler on the settings, a schema error during
                // Load throws and goes to the catch below as 4001.
                reader = XmlReader.Create(inputFile, settings);
                XmlDocument document = new XmlDocument();
                document.Load(reader);

                ValidationEventHandler eventHandler = new ValidationEventHandler(ValidationEventHandler);

                // Problems reported to this handler only set MsgError, and ok still becomes true,
                // so a true result can still come with a 4001 message.
                document.Validate(eventHandler);
                ok = true;
                reader.Close();
            }
            catch (Exception ex)
            {
                if (reader != null)
                    reader.Close();
                _msgError = "4001 | Exception: " + ex.Message;
            }

            return ok;
        }

        public static string ConvertToBase64(string fileName)
        {
            string strConvertedBase64 = null;
            _msgError = null;
            try
            {
                // Returns null on failure, with a 3002 message that names the file.
                strConvertedBase64 = Convert.ToBase64String(File.ReadAllBytes(fileName));
            }
            catch (Exception ex)
            {
                _msgError = "3002 | Archivo " +  fileName + " | Exception: " + ex.Message;
                strConvertedBase64 = null;
            }

            return strConvertedBase64;
        }

        public static string Base64Decode (string source, bool isFile = false)
        {
            _msgError = null;
            string strConvertedBase64 = null;
            try
            {
                // With isFile true, source is a path to a file whose text is the Base64; otherwise
                // source is the Base64 itself. The decoded bytes are read as UTF-8.
                strConvertedBase64 = (isFile) ? File.ReadAllText(source) : source;

                byte[] data = Convert.FromBase64String(strConvertedBase64);
                strConvertedBase64 = System.Text.Encoding.UTF8.GetString(data);
            }
            catch (Exception ex)
            {
                _msgError = "3002 | Exception: " + ex.Message;
                strConvertedBase64 = null;
            }
            return strConvertedBase64;
        }

        /// <summary>
        /// Records the latest message; a later warning or error overwrites an earlier one.
        /// </summary>
        private static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    _msgError = "4001 | Exception: Error " + e.Message;
                    break;
                case XmlSeverityType.Warning:
                    _msgError = "4001 | Exception: Warning " + e.Message;
                    break;
            }
        }
    }

    /// <summary>
    /// Only the reported Encoding changes; the text is still kept in memory as a .NET string.
    /// </summary>
    public class StringWriterUtf8 : StringWriter
    {
        public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
    }
}
