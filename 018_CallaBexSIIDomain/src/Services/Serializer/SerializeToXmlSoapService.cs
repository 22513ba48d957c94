using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using CallaBex.SII.Domain.Services.Serializer.Sanitizer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Serializes records to XML, optionally renames the operation node and wraps the result
    /// through XSLT, and unwraps the SOAP Body when deserializing.
    /// </summary>
    public class SerializeToXmlSoapService : ISerializeToXmlService
    {
        private readonly string _nameOperationNode;
        private readonly XsltSelector _xsltSelector;

        public SerializeToXmlSoapService(XsltSelector xsltSelector, string nameOperationNode)
        {
            _xsltSelector = xsltSelector;
            _nameOperationNode = nameOperationNode;
        }

        #region ISerializeToXmlService Members

        /// <summary>
        /// Serialize object to Xml format.
        /// </summary>
        /// <param name="entity">object with data</param>
        /// <returns>XmlString</returns>
        public string SerializeToXml(object entity)
        {
            string xmlString;
            using (var stringWriter = new StringWriterWithEncoding(new UTF8Encoding()))
            {
                xmlString = SerializeToXml(entity, stringWriter);
            }
            return xmlString;
        }

        /// <summary>
        /// Serialize object to Xml format and save to file.
        /// </summary>
        /// <param name="entity">object with data</param>
        /// <param name="path">Path file Xml</param>       
        /// <returns>Return 'true' if execute is succesful</returns>
        public bool SerializeToXml(object entity, string path)
        {
            // Returns true even when the entity is null and nothing is written. Invalid paths
            // throw rather than returning false.
            if (ValidatePathNameFile(path))
            {
                string xmlString = SerializeToXml(entity);

                //Esta operacion es para cambiar la codificacion.
                //El StreamWriter toma la codificacion por defecto, ignorando la del XML.
                if (!string.IsNullOrEmpty(xmlString))
                {
                    // The content is written to a temporary file and then copied, so the target
                    // path must not exist; a copy to an existing file would throw.
                    string tempFileName = Path.GetTempFileName();
                    using (var streamWriter = new StreamWriter(tempFileName, false, new UTF8Encoding()))
                    {
                        streamWriter.Write(xmlString);
                        streamWriter.Flush();
                    }

                    File.Copy(tempFileName, path);

                    File.Delete(tempFileName);
                }
            }
            return true;
        }

        /// <summary>
        /// Deserialize from xml or xml path file to an object.
        /// </summary>
        /// <param name="entity">Object empty</param>
        /// <param name="xmlOrPathfile">Path file or directly xml</param>
        /// <returns>Object with data</returns>
        public object DeserializeFromXml(object entity, string xmlOrPathfile)
        {
            var xmlDoc = new XmlDocument();
            // With no resolver, external entities and DTDs are not fetched when the document is
            // loaded.
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;

            // A string is treated as a path only when it is a valid name ending in ".xml" and the
            // file exists; anything else is parsed as XML text.
            if (IsPathFile(xmlOrPathfile))
            {
                xmlDoc.Load(xmlOrPathfile);
            }
            else
            {
                xmlDoc.LoadXml(xmlOrPathfile);
            }

            //Deserialize Object
            entity = DeserializeToObject(entity, xmlDoc);

            return entity;
        }

        public bool IsPathFile(string xmlOrPathfile)
        {
            return CheckValidFileName(xmlOrPathfile) &&
                   Path.GetExtension(xmlOrPathfile) == ".xml" &&
                   File.Exists(xmlOrPathfile);
        }

        #endregion

        #region Private Methods

        private bool ValidatePathNameFile(string path)
        {
            bool retorno = false;

            if (CheckValidFileName(path))
            {
                string ext = Path.GetExtension(path);
                // The extension check ignores case here but is case-sensitive in IsPathFile, so
                // "A.XML" can be written but is then not read back as a path.
                if (ext != null && ext.ToLowerInvariant() == ".xml")
                {
                    if (!File.Exists(path))
                    {
                        retorno = true;
                    }
                    else
                        throw new Exception(string.Format("El archivo '{0}' ya existe.", path));
                }
                else
                    throw new Exception(string.Format("El archivo '{0}' no es un archivo XML.", path));
            }
            else
                throw new Exception(string.Format("El nombre de archivo '{0}' es incorrecto.", path));

            return retorno;
        }

        private bool CheckValidFileName(string path)
        {
            try
            {
                string fileName = Path.GetFullPath(path);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Serialize an object entity en xml data.
        /// </summary>
        /// <param name="entity">Object</param>
        /// <param name="textWriter">Iterface for Serialize</param>
        /// <returns>Object serialized to XML String.</returns>
        private string SerializeToXml(object entity, TextWriter textWriter)
        {
            if (entity == null)
            {
                return null;
            }
            // The serializer is built from the runtime type of the entity, not from any declared
            // type.
            var xs = new XmlSerializer(entity.GetType());

            var settings = new XmlWriterSettings();
                settings.Encoding = new UTF8Encoding();
                settings.Indent = false;
                settings.OmitXmlDeclaration = false;

            using (XmlWriter xw = XmlWriter.Create(textWriter, settings))
            {
                using (var sanitizer = new XmlWriterSanitized(xw))
                {
                    xs.Serialize(sanitizer, entity);
                }
            }


            // With no SOAP XSLT selected, the plain serialized XML is returned unchanged.
            XslCompiledTransform xslt = _xsltSelector.SelectXsltSoap();

            if (xslt != null)
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.PreserveWhitespace = true;
                // Reads the text back from the writer, which only works because the writer passed
                // in is a StringWriter.
                xmlDocument.LoadXml(textWriter.ToString());

                //Si en necesario renombrar el nodo principal
                if (!string.IsNullOrEmpty(_nameOperationNode))
                    RenameNode(xmlDocument.FirstChild.NextSibling, _nameOperationNode);

                using (var stream = new MemoryStream())
                {
                    xslt.Transform(xmlDocument, null, stream);
                    stream.Position = 0;
                    using (var reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }

            return textWriter.ToString();
        }

        private void RenameNode(XmlNode node, string newName)
        {
            // Create the renamed node and put it in place of the current one
            if (node.OwnerDocument != null)
            {
                XmlNode currentNode = node;

                // The new element has no namespace and no attributes, and only its children are
                // copied, so attributes of the old root are lost.
                XmlNode renamedNode = node.OwnerDocument.CreateElement(newName);
                node.OwnerDocument.ReplaceChild(renamedNode, currentNode);

                // Copy all children from the old node to the new one
                foreach (XmlNode child in currentNode.ChildNodes)
                {
                    renamedNode.AppendChild(child.CloneNode(true));
                }
            }
        }

        /// <summary>
        /// Deserialize to object
        /// </summary>
        /// <param name="entity">Object</param>
        /// <param name="xmlDoc">xml string Data</param>
        /// <returns>Object with data</returns>
        private object DeserializeToObject(object entity, XmlDocument xmlDoc)
        {
            var ser = new XmlSerializer(entity.GetType());

            var settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = false;

            // A null stream, for example an empty SOAP Body, leaves the entity passed in
            // unchanged.
            using (MemoryStream xmlStream = DeserializeToObjectUnWrapSoapMessage(xmlDoc))
            {
                //Si existe contenido se deserializa.
                if (xmlStream != null)
                {
                    using (XmlReader xmlReader = XmlReader.Create(xmlStream, settings))
                    {
                        entity = ser.Deserialize(xmlReader);
                    }
                }
            }
            return entity;
        }

        private MemoryStream DeserializeToObjectUnWrapSoapMessage(XmlDocument responseXmlDocument)
        {
            //Si se ha seleccionado el Soap no devolverá otro Xml. Ser realiza un filtrado y devuelve el interior del Body.
            if (_xsltSelector.SelectXsltSoap() != null)
            {
                var definition = new XmlNamespaceManager(responseXmlDocument.NameTable);
                definition.AddNamespace("SOAP", "http://schemas.xmlsoap.org/soap/envelope/");

                // Takes the first child element of the Body, which is the response payload.
                XmlNode node = responseXmlDocument.SelectSingleNode
                    ("/SOAP:Envelope/SOAP:Body/*", definition);

                //Buscamos dentro del Body la cabecera correspondiente, y devolvemos el contenido.
                if (node != null)
                {
                    return new MemoryStream(Encoding.UTF8.GetBytes(node.OuterXml));
                }
                return null;
            }

            // Without SOAP the whole document is deserialized as it stands.
            return new MemoryStream(Encoding.UTF8.GetBytes(responseXmlDocument.OuterXml));
        }

        #endregion
    }
}
