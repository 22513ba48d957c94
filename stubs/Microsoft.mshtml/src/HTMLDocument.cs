// Stand-in for the MSHTML COM interop assembly (Microsoft.mshtml, namespace mshtml) of the
// Windows browser control: only the two interfaces CallaBex.Repository.Cookies calls. A browser
// host's document object implements them; nothing here renders or navigates by itself.
namespace mshtml
{
    /// <summary>
    /// The browser's HTML document.
    /// </summary>
    public interface HTMLDocument
    {
        IHTMLWindow2 parentWindow { get; }
    }

    /// <summary>
    /// The window that shows a document.
    /// </summary>
    public interface IHTMLWindow2
    {
        void navigate(string url);
    }
}
