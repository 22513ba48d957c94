namespace CallaBex.S50.WebView2
{
    // Written for the build: no file of the first commit declares this enum; its members are the
    // ones VersionWebView._TipoWebViewInstalado returns.
    public enum TipoWebViewInstalado
    {
        NoInstalado,
        WebView2,
        EdgeChromiumDev,
        EdgeChromiumCanary
    }
}
