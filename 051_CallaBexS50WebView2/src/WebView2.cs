/*
 * Detects the WebView2 runtime on this machine. The controller asks the WebView2 environment for
 * the available browser version and wraps that string in VersionWebView, which classifies it as a
 * dev, canary, regular or missing install. A null or empty version string counts as no runtime.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace CallaBex.S50.WebView2
{
    public class WebViewController
    {
        public VersionWebView _GetVersion()
        {
            return new VersionWebView(GetWebViewVersion());
        }

        private string GetWebViewVersion()
        {            
            try
            {
                // Passing null searches the installed runtimes instead of a given browser folder,
                // and any exception, such as no runtime being found, becomes an empty string.
                return Convert.ToString(CoreWebView2Environment.GetAvailableBrowserVersionString(null));
            }
            catch (Exception)
            {
                return "";
            }                        
        }
    }

    public class VersionWebView
    {
        private bool _llRuntimeInstalado;

        public string _Version { get; }
        public bool _RuntimeInstalado { get { return _llRuntimeInstalado; } }
        public VersionWebView(string tcVersion)
        {
            _Version = tcVersion;
            // Computed once, from the classification below, so it is true for any non-empty
            // version.
            _llRuntimeInstalado = !(_TipoWebViewInstalado == TipoWebViewInstalado.NoInstalado);
        }

        public TipoWebViewInstalado _TipoWebViewInstalado
        {
            get
            {
                // The checks are case-sensitive and "dev" is tested before "canary".
                if (_Version != null && _Version.Contains("dev"))
                {
                    return TipoWebViewInstalado.EdgeChromiumDev;
                }
                else if (_Version != null && _Version.Contains("canary"))
                {
                    return TipoWebViewInstalado.EdgeChromiumCanary;
                }
                else if (string.IsNullOrEmpty(_Version) == false)
                {
                    return TipoWebViewInstalado.WebView2;
                }
                else
                {
                    return TipoWebViewInstalado.NoInstalado;
                }
            }
        }
    }
}
