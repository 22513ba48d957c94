// Written for the build: the browser control that O365Client.CreateWebBrowserApp returns and the
// first commit lacks; it opens the address of the web app it was made for.
using System;
using System.Windows.Forms;

namespace Sage.O365Management
{
    public class WebBrowserApp : WebBrowser
    {
        private Uri _uriNavigate;

        public Uri uriNavigate
        {
            get
            {
                return _uriNavigate;
            }
            set
            {
                _uriNavigate = value;
                Url = value;
            }
        }
    }
}
