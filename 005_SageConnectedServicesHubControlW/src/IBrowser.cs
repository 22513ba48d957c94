using System;
using System.IO;
using System.Windows.Forms;

namespace Sage.ConnectedServicesHub.Control.WinForm
{
    /// <summary>
    /// Interface for Web Browser wrapper.
    /// </summary>
    public interface IBrowser
    {
        /// <summary>
        /// Initialize the Browser.
        /// </summary>
        /// <param name="url">Web browser url.</param>
        void Initialize(Uri url);

        /// <summary>
        /// Navigate to URL.
        /// </summary>
        /// <param name="url">Url to navigate to.</param>
        void NavigateTo(Uri url);

        /// <summary>
        /// Navigate with post method.
        /// </summary>
        /// <param name="url">Url to navigate to.</param>
        /// <param name="postData">Stream object for post data.</param>
        /// <param name="headers">Header data.</param>
        void NavigateWithPost(string url, Stream postData, string headers);

        /// <summary>
        /// Control to Host in this User Control.
        /// </summary>
        System.Windows.Forms.Control BrowserControl { get; }

        /// <summary>
        /// When Browser is navigating to a different another URL.
        /// </summary>
        event Func<Uri, bool> NavigationStarted;
    }
}
