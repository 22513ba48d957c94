/*
 * Builds one tab that shows a SEPA XML file in the embedded page, validates the edits and saves
 * them. The constructor asks Pattern for the file's kind and creates a PatternDirectDebit or a
 * PatternTransfer. It then loads the view page with that pattern's edited XML; any other kind gets
 * the error page, and canEdit stays false. Validate reads the form back through ucPage, stores it
 * with SaveTemporal, runs the pattern's own checks and sends the parsed errors back to the page.
 * Save leaves the writing to the pattern.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace Sage.visorSEPA
{
    /// <summary>
    /// Kind reported by Pattern.GetTypePattern; the constructor creates a pattern only for
    /// DirectDebit and CreditorTransfer.
    /// </summary>
    public enum TypePattern
    {
        Unkown = 0,
        DirectDebit = 1,
        CreditorTransfer = 2
    }

    public class visorSEPA : IDisposable
    {
        protected const String PATH_HTML_ERROR = @"html\formatonovalido.html";
        protected const String PATH_HTML_VIEW = @"html\visorsepa.html";

        protected TabPage _tPage;
        protected Boolean _canEdit;
        /// <summary>
        /// Cleared at the start of each Validate; it is set when the page state is not validated,
        /// when the pattern reports errors, or when Validate throws.
        /// </summary>
        protected Boolean _hasError;

        protected ucPage _ucp;
        protected Pattern pattern;

        protected Boolean disposed;

        public TabPage tPage
        {
            get { return this._tPage; }
        }

        public Boolean canEdit
        {
            get { return this._canEdit; }
        }

        public Boolean hasError
        {
            get { return this._hasError; }
        }
         
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the tab and the page control only when called from Dispose(); when called from
        /// the finalizer it only marks the object as disposed.
        /// </summary>
        protected void Dispose(Boolean disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this._tPage != null)
                    {
                        this._tPage.Dispose();
                    }

                    if (this._ucp != null)
                    {
                        this._ucp.Dispose();
                    }

                    if (this.pattern != null)
                    {
                        this.pattern = null;
                    }
                }
            }
            this.disposed = true;
        }

        ~visorSEPA()
        {
            this.Dispose(false);
        }

        protected String name = String.Empty;
        protected String pathHtmlError = String.Empty;
        protected String pathHtmlView = String.Empty;

        /// <summary>
        /// Any failure is logged rather than thrown, and the object keeps whatever fields were set
        /// before it.
        /// </summary>
        public visorSEPA(String fileNameXmlSEPA, Boolean renameXmlFiles)
        {
            try
            {
                this.name = Path.GetFileName(fileNameXmlSEPA);
                // The html folder is looked up next to the assembly, so an assembly in C:\app
                // gives C:\app\html\visorsepa.html.
                String pathApplicationPlugin = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                this.pathHtmlError = Path.Combine(pathApplicationPlugin, PATH_HTML_ERROR);
                this.pathHtmlView = Path.Combine(pathApplicationPlugin, PATH_HTML_VIEW);

                Pattern pattern = null;
                TypePattern typePattern = Pattern.GetTypePattern(fileNameXmlSEPA);
                Logger.Write("visorSEPA: TypePattern: " + typePattern.ToString());
                // Unkown leaves pattern null, and a null pattern selects the error page below.
                switch (typePattern)
                {
                    case TypePattern.DirectDebit:
                        pattern = new PatternDirectDebit(fileNameXmlSEPA, renameXmlFiles);
                        break;

                    case TypePattern.CreditorTransfer:
                        pattern = new PatternTransfer(fileNameXmlSEPA, renameXmlFiles);
                        break;
                }

                this._tPage = new TabPage(this.name);
                // The tab title is only the file name; the full path goes into the tooltip.
                this._tPage.ToolTipText = fileNameXmlSEPA;

                this._ucp = new ucPage();
                this._ucp.Dock = DockStyle.Fill;

                if (pattern != null)
                {
                    this._canEdit = true;
                    this.pattern = pattern;

                    // Navigate returns only after the page has loaded, so Validate can run at once
                    // and mark errors when the tab opens.
                    this._ucp.Navigate(this.pathHtmlView, this.pattern.fileNameXMLEdited);

                    this.Validate();
                }
                else
                {
                    this._ucp.Navigate(this.pathHtmlError);
                    this._canEdit = false;
                }

                this._tPage.Controls.Add(this._ucp);
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
        }

        public void Save()
        {
            try
            {
                // Nothing is written for an unrecognised file, and any failure is logged and rethrown.
                if ((this.pattern != null) && this._canEdit)
                {
                    this.pattern.Save();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Returns the pattern's error messages; otherwise it returns null. hasError is true after
        /// a page-state failure, pattern errors or an exception, but stays false when the form
        /// gives no XML or SaveTemporal fails.
        /// </summary>
        public String[] Validate()
        {
            String[] resValidate = null;
            this._hasError = false;
            try
            {
                if ((this.pattern != null) && this._canEdit)
                {
                    //
                    // Se recoge toda la informacion editada
                    //
                    if (!this._ucp.ValidateInfo())
                    {
                        this._hasError = true;
                    }

                    //
                    // Volcar la info al XML de trabajo definitivo.
                    //
                    if (!this._hasError)
                    {
                        // Obtengo el XML del formulario en base edicion
                        String strXMLFormulario = this._ucp.GetXmlEdited();
                        if ((strXMLFormulario != null) && String.IsNullOrEmpty(strXMLFormulario) == false)
                        {
                            // Actualizo el fichero del formulario
                            if (this.pattern.SaveTemporal(strXMLFormulario))
                            {
                                resValidate = this.pattern.Validate();
                                if ((resValidate != null) && (resValidate.Length > 0))
                                {
                                    // Indico que hay errores
                                    this._hasError = true;

                                    //
                                    // Obtengo los campos con error
                                    //
                                    String strErrores = this.ParseErrors(resValidate);
                                    if (String.IsNullOrEmpty(strErrores) == false)
                                    {
                                        // Activo los campos con error
                                        this._ucp.ShowComponentsErrors(strErrores);
                                    }
                                    return resValidate;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());

                this._hasError = true;
            }
            return resValidate;
        }

        /// <summary>
        /// Lets the pattern turn its messages into the string for the page's error-marking script;
        /// it returns empty when there is no pattern or on failure, and Validate then sends
        /// nothing.
        /// </summary>
        protected String ParseErrors(String[] errors)
        {
            String strErrores = String.Empty;
            try
            {
                if (this.pattern != null)
                {
                    strErrores = this.pattern.ParseErrors(errors);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return strErrores;
        }

        /// <summary>
        /// Opens the edited XML, looks up each NodeValue id as an XPath expression, assigns the
        /// Value of every node it finds and saves the file back; this happens only when the
        /// control's list has entries.
        /// </summary>
        protected void UpdateInfo(ucPage ucp)
        {
            try
            {
                if (ucp != null)
                {
                    if (this.pattern != null)
                    {
                        if ((ucp.lNodesValues != null) && (ucp.lNodesValues.Count > 0))
                        {
                            XmlDocument xmlDocument = LoadXMLFile(this.pattern.fileNameXMLEdited);
                            XmlNode node = null;
                            foreach (NodeValue nodeValue in ucp.lNodesValues)
                            {
                                node = xmlDocument.SelectSingleNode(nodeValue.id);
                                if (node != null)
                                {
                                    node.Value = node.Value;
                                }
                            }

                            xmlDocument.Save(this.pattern.fileNameXMLEdited);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Returns null when the name is empty or the file is missing. If loading fails, the error
        /// is only logged and the returned document may be empty.
        /// </summary>
        protected XmlDocument LoadXMLFile(String fileName)
        {
            XmlDocument xmlDocument = null;
            if ((String.IsNullOrEmpty(fileName) == false) && File.Exists(fileName))
            {
                xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                try
                {
                    xmlDocument.Load(this.pattern.fileNameXMLEdited);

                    XmlNode xmlNode = xmlDocument.SelectSingleNode("Document");
                    if (xmlNode != null)
                    {
                        String namespaces = xmlNode.Attributes["xmlns"].Value;
                        if (String.IsNullOrEmpty(namespaces) == false)
                        {
                            XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
                            xmlNamespaceManager.AddNamespace("oo", namespaces);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Write(ex.ToString());
                }
            }
            return xmlDocument;
        }

        public void SetFocus()
        {
            // Moves keyboard focus to the page control inside the tab.
            this._ucp.Focus();
        }
    }
}
