/*
 * Static helpers for the TicketBAI XML flow: serializing an object to a UTF-8 XML file, validating
 * an XML file against the XSD that fits the operation and schema version, turning a file into
 * Base64 and back, and deserializing a TicketBaiResponse from text. Every public method reports
 * failure through its return value (false or null) plus the shared static MsgError, which it
 * resets on entry. MsgError therefore has to be read right after the call it belongs to. Schema
 * files are looked up in the folder of this assembly.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using XmlException = System.Xml.XmlException;
using System.Diagnostics.CodeAnalysis;
using CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2;
using CallaBex.TicketBAI.Entities;
using System.Reflection;

namespace CallaBex.TicketBAI.Tools
{
    public static class Xml
    {
        /// <summary>
        /// Shared by all methods here, including ValidationEventHandler;
        /// GenerateComFromResponseString resets it to an empty string, while the others reset it to
        /// null.
        /// </summary>
        private static string _msgError;
        public static string MsgError => _msgError;

        /// <summary>
        /// Serializes o with an XmlSerializer built for type and writes the text to path, replacing
        /// any existing file; any failure returns false with a 3001 message.
        /// </summary>
        public static bool GnerateXMLFile(object o, Type type, string path)
        {
            XmlSerializer xmlSerializer = null;

            var result = false;
            _msgError = null;

            try
            {
                xmlSerializer = new XmlSerializer(type);
                // A plain StringWriter reports UTF-16, which the serializer would write into the
                // XML declaration; this writer makes the declaration say utf-8, matching the bytes
                // File.WriteAllText writes.
                using (var sw = new StringWriterUtf8())
                {
                    xmlSerializer.Serialize(sw, o);
                    File.WriteAllText(path, sw.ToString());
                    result = true;
                }

            }
            catch (Exception ex)
            {
                result = false;
                _msgError = "3001 | Exception: " + ex.Message;
            }
            finally 
            {
                if (xmlSerializer != null)
                {
                    xmlSerializer = null;
                }
            }

            return result;
        }


        /// <summary>
        /// Valida el XML contra el esquema XSD que corresponde al tipo de operación y a la versión,
        /// usando el TARGET NAMESPACE de ese esquema.
        /// </summary>
        /// <param name="pathXml"></param>
        /// <param name="VersionXsd"></param>
        /// <param name="tipoOpercion"></param>
        /// <returns></returns>
        public static bool ValidateXml(string pathXml, string VersionXsd, TipoOperacionComponente tipoOpercion)
        {
            _msgError = null;

            // Version 1-2 is treated as 1-2-2, so both load the same schema files, for example
            // ticketBaiV1-2-2.xsd.
            if (VersionXsd == "1-2")
            {
                VersionXsd = "1-2-2";
            }

            // This is the folder that holds this DLL. The schema files are looked up there.
            var assembly = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            var pathXsd = pathXml;
            var targetNamespace = "";
            var pathXsdVersion = assembly;
            
            // The checks run in a fixed order: Osatu first, then annulment (split by Zuzendu),
            // then Zuzendu, and otherwise a normal issue. For example, annulment plus Zuzendu at
            // version 1-2 picks zuzenduanula_ticketbaiv1-2-2.xsd with urn:ticketbai:zuzendu-baja.
            if (tipoOpercion.EsOperacionOsatu)
            {
                pathXsdVersion = Path.Combine(pathXsdVersion, "Osatu_ticketBaiV"+ VersionXsd +".xsd");
                targetNamespace = "urn:ticketbai:osatu";
            }
            else if (tipoOpercion.EsOperacionAnulacion)
            {
                if (tipoOpercion.EsOperacionZuzendu) // Anulacion por zuzendu
                {
                    pathXsdVersion = Path.Combine(pathXsdVersion, "zuzenduanula_ticketbaiv"+ VersionXsd + ".xsd");
                    targetNamespace = "urn:ticketbai:zuzendu-baja";
                }
                else
                {
                    pathXsdVersion = Path.Combine(pathXsdVersion, "Anula_ticketBaiV" + VersionXsd + ".xsd");
                    // Only version 1-0 uses the http namespaces, and only for the plain annulment
                    // and issue schemas.
                    targetNamespace = VersionXsd == "1-0" ? "http://ticketbai.eus/anulacion" : "urn:ticketbai:anulacion";
                }
            }
            else if (tipoOpercion.EsOperacionZuzendu)
            {
                pathXsdVersion = Path.Combine(pathXsdVersion, "zuzendualta_ticketbaiv"+ VersionXsd + ".xsd");
                targetNamespace = "urn:ticketbai:zuzendu-alta";
            }
            else
            {
                // Alta --> Normal;
                pathXsdVersion = Path.Combine(pathXsdVersion, "ticketBaiV" + VersionXsd + ".xsd");
                targetNamespace = VersionXsd == "1-0" ? "http://ticketbai.eus" : "urn:ticketbai:emision";
            }

            var result = false;
            XmlReader validatingReader = null;

            try
            {
                // Set up validation.
                var settings = new XmlReaderSettings();
                // A schema file that is missing, or whose target namespace differs from the one
                // given, makes Add throw, which ends in the 5001 catch.
                settings.Schemas.Add(targetNamespace, pathXsdVersion);
                settings.ValidationType = ValidationType.Schema;

                // With ValidationType.Schema and no handler on the settings, a schema error met
                // while Load reads the file throws, so control goes to the catch with result
                // false.
                validatingReader = XmlReader.Create(pathXsd, settings);

                // Parse the file.
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(validatingReader);
                // The second pass through xmlDoc.Validate reports through this handler, which only
                // stores the message, so a true result can come with a non-null MsgError.
                var handler = new ValidationEventHandler(ValidationEventHandler);

                // Validate the file using the schema stored in the schema cache.
                xmlDoc.Validate(handler);
                result = true;
                validatingReader.Close();
            }
            catch (Exception ex)
            {
                // Closing here releases the XML file when loading or validation fails.
                if (validatingReader != null) validatingReader.Close();
                result = false;
                _msgError = "5001 | Exception: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Convertir el fichero a base 64
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ConvertToBase64(string fileName)
        {
            // File.ReadAllBytes returns the file content as a byte[]
            // Convert.ToBase64String returns a Base64 encoded string from a byte[]
            string result = null;
            _msgError = null;

            try
            {
                result = Convert.ToBase64String(File.ReadAllBytes(fileName));
            }
            catch (Exception ex)
            {
                _msgError = "3002 | Archivo "+ fileName + " | Exception: " + ex.Message;
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Descodificar a string el fichero a base64
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string Base64Decode(string fileName)
        {
            _msgError = null;
            string result = null;
            try
            {
                // The file must hold Base64 text, and the decoded bytes are read as UTF-8. Bad
                // Base64 throws a FormatException, which gives null and the same 3002 code that
                // ConvertToBase64 uses.
                result = File.ReadAllText(fileName);
                byte[] decoded = Convert.FromBase64String(result);
                result = Encoding.UTF8.GetString(decoded);
            }
            catch (Exception ex)
            {
                _msgError = "3002 | Archivo "+ fileName + " | Exception: " + ex.Message;
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Generar un objeto del tipo TicketBai Response
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static object GenerateComFromResponseString(string response)
        {
            object result = null;
            _msgError = "";
            try
            {
                // The root must be TicketBaiResponse in urn:ticketbai:emision; a response with
                // another root name or namespace makes Deserialize throw, and the method returns
                // null.
                var ser = new XmlSerializer(typeof(TicketBaiResponse), new XmlRootAttribute("TicketBaiResponse") { Namespace = "urn:ticketbai:emision" });
                using (var tr = new StringReader(response))
                {
                    result = (TicketBaiResponse)ser.Deserialize(tr);
                }
                    
            }
            catch (Exception ex)
            {
                // XmlSerializer wraps parse errors in an InvalidOperationException whose inner
                // exception holds the detail, so both messages are kept.
                _msgError = "No se ha podido crear el archivo con la respuesta." + Environment.NewLine + "Exception: " + ex.Message + Environment.NewLine + (ex.InnerException != null ? "InnerException: " + ex.InnerException?.Message : "");
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Each event overwrites MsgError, so after validation only the last error or warning is
        /// left; both carry the 5001 code.
        /// </summary>
        private static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    _msgError = "5001 | Exception: Error " + e.Message;
                    break;
                case XmlSeverityType.Warning:
                    _msgError = "5001 | Exception: Warning " + e.Message;
                    break;
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Changes only the reported Encoding. The text stays a .NET string, and the property only
    /// tells XML writers what to declare.
    /// </summary>
    public class StringWriterUtf8 : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
