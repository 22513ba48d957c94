/*
 * Shows a WebView2-based browser control in a form used for sign-in. The constructor lays out the
 * form and creates the control. Callers then set the language and navigate with SetURL, and each
 * completed navigation's URL is stored. When that URL carries "?code" or "?error" the form closes
 * itself, and UrlQuery then gives the query part of the last URL.
 */
namespace Sage.Core.Email
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Web;
    using System.Windows.Forms;

    /// <summary> Browser window used for sign-in. </summary>
    [ComVisible(false)]
    internal class SageBrowser : Form
    {
        Sage.Core.Browser.WebView2UserControl webBrowser;

        /// <summary>
        /// Last completed navigation URL. It stays null until a navigation completes, so UrlQuery
        /// needs at least one completion first.
        /// </summary>
        private string _url;

        private IContainer components;

        /// <summary>
        /// Browser form constructor
        /// </summary>
        public SageBrowser()
        {
            InitializeComponent();
            InitializeWebView2Async();
            this.ShowIcon = false;
        }

        private void InitializeWebView2Async()
        {
            webBrowser = new Sage.Core.Browser.WebView2UserControl();
            
            Controls.Add(webBrowser);

             webBrowser.NavigationCompleted += new Browser.WebView2UserControl.OnNavigationCompleted(WebBrowser_NavigationCompleted);
             
        }

        /// <summary>
        /// Fecha a janela do browser quando a navegação devolve um código ou um erro
        /// </summary>
        /// <param name="eventArgs"></param>
        private void WebBrowser_NavigationCompleted(Browser.BrowserEventArgs eventArgs)
        {
            _url = eventArgs.Url;
            if (_url.Contains("?code") || _url.Contains("?error"))
            {
                CloseBrowser();
            }
        }

        private void CloseBrowser()
        {
            this.Close();
            base.Dispose();
        }

        public void SetURL(string url)
        {
            webBrowser.Navigate(url);
        }

        public void InitalizeLanguage(string language = "pt-PT")
        {
            webBrowser.Initialize(language, "");
        }

        public string UrlQuery
        {
            get
            {
                Uri uri = new Uri(_url);
                return uri.Query;
            }
        }

        private void SageBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {            
        }

        /// <summary>
        /// Releases the designer components container, if any, before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1171, 849);
            this.Name = "SageBrowser";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SageBrowser_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
