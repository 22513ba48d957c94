/*
 * Hosts an embedded web browser that shows a local HTML page and works with it only through the
 * page's script functions. Navigate loads the page and then waits, pumping Windows messages, until
 * the DocumentCompleted handler sets endLoadPage. The overload that takes an XML file first checks
 * the file with Tools.SanityzeXml and then passes its whole text to the page's TratarXMLFromServer
 * function. ValidateInfo, GetXmlEdited and ShowComponentsErrors act only once a document is
 * loaded, and every failure is logged instead of thrown.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace Sage.visorSEPA
{
    public partial class ucPage : UserControl
    {
        /// <summary>
        /// Document states returned by the page's DimeEstadoDocumento script; ValidateInfo compares
        /// only against ESTADO_VALIDADO.
        /// </summary>
        protected const Int32 ESTADO_NO_INICIADO = 0;
        protected const Int32 ESTADO_NO_VALIDO = -1;
        protected const Int32 ESTADO_VALIDADO = 1;

        //
        // Campos que se pueden editar
        //
        protected System.Collections.Generic.List<NodeValue> _lNodesValues;

        /// <summary>
        /// Cleared before each navigation and set by wbPage_DocumentCompleted; both Navigate
        /// overloads loop on it, so it is their only sign that loading has finished.
        /// </summary>
        protected Boolean endLoadPage;

        //***************************
        // PUBLIC PROPEPTIES
        //***************************

        public System.Collections.Generic.List<NodeValue> lNodesValues
        {
            get { return this._lNodesValues; }
        }

        //*******************************************
        // CONSTRUCTORS
        //*******************************************

        public ucPage()
        {
            this.InitializeComponent();

            this._lNodesValues = new System.Collections.Generic.List<NodeValue>();
            this.endLoadPage = false;
        }

        //*******************************************
        // PUBLIC METHODS
        //*******************************************

        public void Navigate(String url, String fileXml)
        {
            try
            {
                // Needs both a page path and an existing XML file; otherwise nothing happens and
                // the browser keeps its current page.
                if ((String.IsNullOrEmpty(url) == false) && System.IO.File.Exists(fileXml) && String.IsNullOrEmpty(fileXml) == false)
                {
                    //
                    // Se comprueba que el input es correcto
                    //
                    if (Tools.SanityzeXml(fileXml, null) == false)
                    {
                        // Caught just below and only logged, so callers never see it and no page
                        // is loaded.
                        throw new Exception("Datos del documento erroneo.");
                    }

                    this.endLoadPage = false;

                    // The handler is attached for each call and removed in finally, so repeated
                    // calls do not stack handlers.
                    this.wbPage.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.wbPage_DocumentCompleted);

                    this.wbPage.Navigate(new Uri("file:///" + url));

                    while (!this.endLoadPage)
                    {
                        // DoEvents lets the browser load and raise DocumentCompleted while this
                        // method waits; other UI events can also run during the wait.
                        System.Windows.Forms.Application.DoEvents();
                    }
                    if (this.wbPage.Document != null)
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.XmlResolver = null;
                        xmlDocument.Load(fileXml);

                        // The page script receives the whole XML as one string argument.
                        this.wbPage.Document.InvokeScript("TratarXMLFromServer", new String[] { xmlDocument.OuterXml });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            finally
            {
                this.wbPage.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(this.wbPage_DocumentCompleted);
            }
        }

        /// <summary>
        /// Loads url as given, using the same blocking wait, and passes no XML to the page.
        /// </summary>
        public void Navigate(String url)
        {
            try
            {
                if (String.IsNullOrEmpty(url) == false)
                {
                    this.endLoadPage = false;
                    this.wbPage.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.wbPage_DocumentCompleted);
                    this.wbPage.Navigate(url);
                    while (!this.endLoadPage)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            finally
            {
                this.wbPage.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(this.wbPage_DocumentCompleted);
            }
        }

        //*******************************************
        // WEBBROWSER CONTROL
        //*******************************************

        protected void wbPage_DocumentCompleted(Object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.endLoadPage = true;
        }

        /// <summary>
        /// Runs the page's ValidarDatos and then reads DimeEstadoDocumento; returns true only when
        /// that state converts to 1, and false when no document is loaded or a script call fails.
        /// </summary>
        public Boolean ValidateInfo()
        {
            Boolean hasError = false;
            try
            {
                if (this.wbPage.Document != null)
                {
                    this.wbPage.Document.InvokeScript("ValidarDatos", null);
                    hasError = (Convert.ToInt32(this.wbPage.Document.InvokeScript("DimeEstadoDocumento", null)) == ESTADO_VALIDADO);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return hasError;
        }

        public String GetXmlEdited()
        {
            String xmlEdited = String.Empty;
            try
            {
                if (this.wbPage.Document != null)
                {
                    // ValidarDatos runs again and its return value is taken as the edited XML; a
                    // null return throws in ToString, is logged, and the result stays empty.
                    xmlEdited = this.wbPage.Document.InvokeScript("ValidarDatos", null).ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return xmlEdited;
        }

        public void ShowComponentsErrors(String errors)
        {
            try
            {
                if (errors != null && errors.Length > 0 && this.wbPage.Document != null)
                {
                    this.wbPage.Document.InvokeScript("IndicarErroresDesdeComponente", new String[] { errors });
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
        }

        private void wbPage_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            // Shortcuts are enabled only for arrows, Delete, Return and the copy, cut and paste
            // keys, so editing keys work while others, such as Ctrl+P, are switched off before the
            // browser handles them.
            switch (e.KeyData)
            {
                case Keys.C | Keys.Control:
                case Keys.Down:
                case Keys.Insert | Keys.Shift:
                case Keys.Insert | Keys.Control:
                case Keys.Left:
                case Keys.Delete:
                case Keys.Return:
                case Keys.Delete | Keys.Shift:
                case Keys.Right:
                case Keys.Up:
                case Keys.V | Keys.Control:
                case Keys.X | Keys.Control:
                    ((WebBrowser)sender).WebBrowserShortcutsEnabled = true;
                    break;
                default:
                    ((WebBrowser)sender).WebBrowserShortcutsEnabled = false;
                    break;
            }
        }
    }
}
