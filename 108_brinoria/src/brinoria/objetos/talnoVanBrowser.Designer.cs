using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class talnoVanBrowser : WebBrowser
    {
        private HtmlElement _oHtmElement;
        private bool _lMouseDown;
        private bool _lOpenLinkDefaultBrowser;
        private bool _disposed;

        [DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        [DllImport("KERNEL32.DLL", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern IntPtr GetCurrentProcess();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _OpenLinkDefaultBrowser
        {
            get
            {
                return _lOpenLinkDefaultBrowser;
            }
            set
            {
                _lOpenLinkDefaultBrowser = value;
                CancelarSubcripcionEventos();
                if (value)
                {
                    SubcripcionEventos();
                }
            }
        }

        public talnoVanBrowser()
        {
            if (!this.DesignMode && _lOpenLinkDefaultBrowser)
            {
                SubcripcionEventos();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                _oHtmElement = null;
                CancelarSubcripcionEventos();
                CancelarSubcripcionEventosDocumentBody();
            }

            Stop();
            base.Dispose(disposing);
            _disposed = true;

            SetProcessWorkingSetSize(GetCurrentProcess(), -1, -1);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private void SubcripcionEventos()
        {
            DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(TalnoVanBrowser_DocumentCompleted);
            Navigating += new WebBrowserNavigatingEventHandler(UserWebBrowser_Navigating);
            NewWindow += new CancelEventHandler(TalnoVanBrowser_NewWindow);
        }

        private void CancelarSubcripcionEventos()
        {
            DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(TalnoVanBrowser_DocumentCompleted);
            Navigating -= new WebBrowserNavigatingEventHandler(UserWebBrowser_Navigating);
            NewWindow -= new CancelEventHandler(TalnoVanBrowser_NewWindow);
        }

        private void SubcripcionEventosDocumentBody()
        {
            if (Document != null && Document.Body != null)
            {
                Document.Body.MouseDown += new HtmlElementEventHandler(Body_MouseDown);
            }
        }

        private void CancelarSubcripcionEventosDocumentBody()
        {
            if (Document != null && Document.Body != null)
            {
                Document.Body.MouseDown -= new HtmlElementEventHandler(Body_MouseDown);
            }
        }

        private void TalnoVanBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            CancelarSubcripcionEventosDocumentBody();
            SubcripcionEventosDocumentBody();
        }

        private void Body_MouseDown(object sender, HtmlElementEventArgs e)
        {
            _oHtmElement = Document.GetElementFromPoint(e.ClientMousePosition);
            _lMouseDown = !UrlBlanck() || !string.IsNullOrWhiteSpace(UrlHtmlElement());
        }

        private bool UrlBlanck()
        {
            string lcUrl = Document != null ? Convert.ToString(Document.Url) : "";
            return string.IsNullOrWhiteSpace(lcUrl) || lcUrl == "about:blank";
        }

        private void UserWebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (_lOpenLinkDefaultBrowser && _lMouseDown)
            {
                _lMouseDown = false;
                e.Cancel = true;
                OpenUrl(Convert.ToString(e.Url));
            }
        }

        private void TalnoVanBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            if (_lOpenLinkDefaultBrowser && _lMouseDown)
            {
                _lMouseDown = false;
                string lcUrl = UrlHtmlElement();
                if (!string.IsNullOrWhiteSpace(lcUrl))
                {
                    e.Cancel = true;
                    OpenUrl(lcUrl);
                }
            }
        }

        private string UrlHtmlElement()
        {
            string lcUrl = string.Empty;
            if (_oHtmElement != null)
            {
                if (_oHtmElement.TagName == "IMG" && _oHtmElement.Parent != null)
                {
                    lcUrl = UrlHtmlElement(_oHtmElement.Parent);
                }
                else if (_oHtmElement.TagName == "P" && _oHtmElement.Parent != null && _oHtmElement.Parent.Parent != null)
                {
                    lcUrl = UrlHtmlElement(_oHtmElement.Parent.Parent);
                }
                else
                {
                    lcUrl = UrlHtmlElement(_oHtmElement);
                }
            }
            return lcUrl;
        }

        private string RevisarURL(string tcUrl)
        {
            return tcUrl.Replace("about:", "");
        }

        private string UrlHtmlElement(HtmlElement toHtmElement)
        {
            string lcUrl = string.Empty;
            if (toHtmElement != null && toHtmElement.TagName == "A")
            {
                lcUrl = toHtmElement.GetAttribute("href");
            }
            return lcUrl;
        }

        private void OpenUrl(string tcUrl)
        {
            string lcUrl = RevisarURL(tcUrl);
            Uri loUri;
            if (!Uri.TryCreate(lcUrl, UriKind.Absolute, out loUri) || !EsEsquemaNavegador(loUri))
            {
                return;
            }
            Process.Start(new ProcessStartInfo(loUri.AbsoluteUri) { UseShellExecute = true });
        }

        private static bool EsEsquemaNavegador(Uri toUri)
        {
            return toUri.Scheme == Uri.UriSchemeHttp || toUri.Scheme == Uri.UriSchemeHttps || toUri.Scheme == Uri.UriSchemeMailto;
        }
    }
}
