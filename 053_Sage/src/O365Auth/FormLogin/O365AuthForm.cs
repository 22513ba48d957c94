using System;
using System.Collections.Specialized;
using System.Web;
using System.Windows.Forms;

namespace Sage.O365Auth.FormLogin
{
    /// <summary>
    /// The sign-in window of O365AuthTokenClient.GetAuthorizationCode: it opens the authorization
    /// service in an embedded browser and closes with OK once the service sends the browser back
    /// to RedirectUri with a code (AuthzCode), or with Cancel when it sends back an error.
    /// (Missing from the first commit: written from its callers.)
    /// </summary>
    public class O365AuthForm : Form
    {
        private WebBrowser webBrowser;

        public string AccountType { get; set; }
        public string AuthzService { get; set; }
        public string AuthzLogout { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string Scope { get; set; }
        public string UserEmail { get; set; }
        public string RedirectUri { get; set; }
        public string ForceAuthentication { get; set; }
        public bool EnableContextMenu { get; set; }
        public bool EnableShortcuts { get; set; }
        public string AuthzCode { get; private set; }

        public O365AuthForm()
        {
            webBrowser = new WebBrowser();
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.Navigating += WebBrowser_Navigating;
            Controls.Add(webBrowser);
            ClientSize = new System.Drawing.Size(1053, 673);
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Login Office 365";
        }

        /// <summary>
        /// The address the browser opens: the authorization service with the client, scopes and
        /// redirect, the user as login hint, and prompt=login when ForceAuthentication is "1".
        /// </summary>
        public string AuthorizationUrl
        {
            get
            {
                string url = string.Format("{0}?client_id={1}&response_type=code&redirect_uri={2}&scope={3}",
                    AuthzService, HttpUtility.UrlEncode(ClientId), HttpUtility.UrlEncode(RedirectUri), HttpUtility.UrlEncode(Scope));
                if (!string.IsNullOrEmpty(UserEmail))
                    url += "&login_hint=" + HttpUtility.UrlEncode(UserEmail);
                if (ForceAuthentication == "1")
                    url += "&prompt=login";
                return url;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            webBrowser.IsWebBrowserContextMenuEnabled = EnableContextMenu;
            webBrowser.WebBrowserShortcutsEnabled = EnableShortcuts;
            webBrowser.Navigate(AuthorizationUrl);
        }

        private void WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (ReadRedirect(e.Url))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// True when the address is the redirect: the code is kept and the window closes with OK,
        /// or with Cancel when the service answered an error or no code.
        /// </summary>
        internal bool ReadRedirect(Uri url)
        {
            if (url == null || string.IsNullOrEmpty(RedirectUri) ||
                !url.AbsoluteUri.StartsWith(RedirectUri, StringComparison.OrdinalIgnoreCase))
                return false;

            NameValueCollection query = HttpUtility.ParseQueryString(url.Query);
            AuthzCode = query.Get("code");
            DialogResult = string.IsNullOrEmpty(AuthzCode) ? DialogResult.Cancel : DialogResult.OK;
            return true;
        }
    }
}
