using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Text;
using CallaBex.ERP.SEPA;
using CallaBex.ERP.SEPA.Properties;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
	[ComVisibleAttribute(false)] 
    internal class XmlSchemaSetValidator
    {
        /// <summary>
        /// Check XSD against XML validation
        /// </summary>   
        /// <param name="_NameSpace">Target namespace of the XSD</param>
        /// <param name="_UriXSD">Name of the embedded XSD resource</param>
        /// <param name="_UriXML">Local URL of XML</param>
        public void CheckXMLvsXSD(string _NameSpace, string _UriXSD, string _UriXML)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("CheckXMLvsXSD").ToString(), "SEPA");

                XmlReaderSettings Settings = new XmlReaderSettings();

                Assembly _Assembly = Assembly.GetExecutingAssembly();
                
                /*Force adding resource XSD*/
                Stream _StreamXSD;
                /*Searching for current assembly name*/
                Type _T = null;
                // Finds this class's own Type to get its namespace, which prefixes the embedded
                // resource name. If no type matches, no schema is added.
                foreach (Type _t in _Assembly.GetTypes()) { if (_t == this.GetType()) { _T = _t; break; } }
                if (_T != null)
                {
                    // For example, a namespace "N" and a file "a.xsd" give the resource name
                    // "N.xsd.a.xsd". GetManifestResourceStream returns null if no resource has
                    // that name, and XmlReader.Create then throws.
                    string _NameSpaceResource = _T.Namespace + ".xsd." + _UriXSD;
                    _StreamXSD = _Assembly.GetManifestResourceStream(_NameSpaceResource);
                    Settings.Schemas.Add(_NameSpace, XmlReader.Create(_StreamXSD));
                }
                /*Performs XML validation against the schema*/
                Settings.ValidationType = ValidationType.Schema;
                // With a handler attached, validation errors and warnings raise events instead of
                // exceptions. An invalid file is therefore only logged, and the method still
                // returns normally.
                Settings.ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
                Settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(Settings_ValidationEventHandler);                
                Settings.IgnoreWhitespace = true;
                Settings.IgnoreComments = true;
                // Reading the whole document is what drives validation. Stopping early would leave
                // the rest unchecked.
                using (XmlReader reader = XmlReader.Create(_UriXML, Settings)) { while (reader.Read()); }

                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("CheckXMLvsXSD").ToString(), "SEPA");

            }
            catch (Exception _e)
            {
                Logging.Error(_e, "CheckXMLvsXSD()");
                // A bare throw rethrows and keeps the original stack trace after logging.
                throw;
            }
        }
        #region Privates
        /// <summary>
        /// Logs XML Validation against schema errors and warnings
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_Error"></param>
        private void Settings_ValidationEventHandler(object _Sender, System.Xml.Schema.ValidationEventArgs _Error)
        { 
            try
            {
                // Each issue is logged with its line and position in the XML file.
                Logging.Error(_Error.Message + ";Line:" + _Error.Exception.LineNumber + ";Position:" + _Error.Exception.LinePosition, "SEPA");
            }
                catch (Exception)  { throw; }
        }
        #endregion Privates
    }
}
