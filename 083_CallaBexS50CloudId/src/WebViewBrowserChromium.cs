/*
 * Implements the OIDC client's browser interface with a WinForms window that hosts WebView2.
 * InvokeAsync builds the form from the factory, initializes the WebView2 core, wires the handlers,
 * shows the window and navigates to the start URL. It then awaits a TaskCompletionSource that one
 * of the handlers completes.
 */
using IdentityModel.OidcClient.Browser;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using CallaBex.S50.CloudId.Properties;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CallaBex.S50.CloudId
{
    public class WebViewBrowserChromium : IBrowser
    {
        private readonly Func<Form> _formFactory;
        private readonly string _userDataFolder;
        public WebViewBrowserChromium(Func<Form> formFactory, string userDataFolder = null)
        {
            _formFactory = formFactory;
            _userDataFolder = userDataFolder;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public WebViewBrowserChromium(string title = "Autorizando...", int width = 1024, int height = 768, string userDataFolder = null)
            : this(() => new Form()
            {
                Name = "WebAuthentication",
                Text = title,
                Width = width,
                Height = height,
                Icon = Resources.Sage50,

                StartPosition = FormStartPosition.CenterScreen,
                MinimizeBox = false,
                MaximizeBox = false
            }, userDataFolder)
        {
        }

        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<BrowserResult>();
            var window = _formFactory.Invoke();
            var webView = new WebView2
            {
                Dock = DockStyle.Fill,
            };
            // A custom environment is the way to point WebView2 at a chosen user data folder.
            // Either branch must finish before CoreWebView2 is used by Navigate below, since the
            // core object exists only after initialization.
            if (!string.IsNullOrWhiteSpace(_userDataFolder))
            {
                var corewebView2Environment = await CoreWebView2Environment.CreateAsync(null, _userDataFolder);
                await webView.EnsureCoreWebView2Async(corewebView2Environment);
            }
            else
            {
                await webView.EnsureCoreWebView2Async();
            }



            // The first navigation whose URI begins with the end URL, such as the redirect
            // carrying the authorization response, completes the task with that full URI and
            // closes the window.
            webView.NavigationStarting += (sender, e) =>
            {
                if (e.Uri.StartsWith(options.EndUrl))
                {
                    tcs.SetResult(new BrowserResult { ResultType = BrowserResultType.Success, Response = e.Uri.ToString() });
                    window.Close();
                }
            };




            // If the user closes the window before that redirect, the result is UserCancel. The
            // IsCompleted check prevents a second SetResult when the close came from the success
            // handler above.
            window.Closing += (sender, e) =>
            {
                if (!tcs.Task.IsCompleted)
                {
                    tcs.SetResult(new BrowserResult { ResultType = BrowserResultType.UserCancel });
                }
            };
            window.Controls.Add(webView);
            window.Show();

            webView.CoreWebView2.Navigate(options.StartUrl);

            // Wait for navigation to finish
            return await tcs.Task;
        }   
    }

}
