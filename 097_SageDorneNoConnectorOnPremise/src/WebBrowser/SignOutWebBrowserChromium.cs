using IdentityModel.OidcClient.Browser;
using Sage.DorneNo.Connector.OnPremise.Properties;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sage.DorneNo.Connector.OnPremise.WebBrowser
{
    /// <summary>
    /// Represents a user interactive browser based on Microsoft Edge (Chromium)
    /// </summary>
    public class SignOutWebBrowserChromium : IBrowser
    {
        private readonly Func<Form> _formFactory;
        private string _folderForWebViewTempFiles = "";
        private bool _keepSession = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignOutWebBrowserChromium"/> class.
        /// </summary>
        /// <param name="formFactory">A function that creates and returns a <see cref="System.Windows.Forms.Form"/> instance to be used for displaying the sign-in UI.</param>
        public SignOutWebBrowserChromium(Func<Form> formFactory)
        {
            // This overload keeps keepSession true and the folder empty, so calls use the shared
            // session in the default folder.
            _formFactory = formFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignOutWebBrowserChromium"/> class.
        /// </summary>
        /// <param name="formFactory">A function that creates and returns a <see cref="System.Windows.Forms.Form"/> instance to be used for displaying the sign-in UI.</param>
        /// <param name="folderForWebViewTempFiles">Optional folder path where Chromium will store its temporary user data files. This can help to prevent unintended interference when multiple instances of the connector are running simultaneously on the same machine.</param>
        public SignOutWebBrowserChromium(Func<Form> formFactory, string folderForWebViewTempFiles) : this(formFactory)
        {
            // keepSession stays true here, so this folder's shared session is used, the same one
            // sign-in uses for that folder.
            _folderForWebViewTempFiles = folderForWebViewTempFiles;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignOutWebBrowserChromium"/> class.
        /// </summary>
        /// <param name="windowState">The <see cref="FormWindowState"/> (Default value = Minimized).</param>
        /// <param name="showInTaskbar">Indicates if sign-out window must be visible on taskbar (default value = False).</param>
        /// <param name="keepSession">Indicates whether to keep the authentication session alive between invocations. Setting this to false will require users to sign in each time they invoke actions, while keeping it true allows for a smoother user experience by reusing the existing session.</param>
        public SignOutWebBrowserChromium(FormWindowState windowState = FormWindowState.Minimized, bool showInTaskbar = false, bool keepSession = true)
            : this(() => new Form()
            {
                Name = "WebAuthentication",
                WindowState = windowState,
                ShowInTaskbar = showInTaskbar,
                Icon = Resources.sage
            })
        {
            // The window is minimized and kept off the taskbar by default, so a one-off sign-out
            // usually runs unseen.
            _keepSession = keepSession;
        }

        public SignOutWebBrowserChromium(FormWindowState windowState, bool showInTaskbar, bool keepSession, string folderForWebViewTempFiles)
        : this(() => new Form()
        {
            Name = "WebAuthentication",
            WindowState = windowState,
            ShowInTaskbar = showInTaskbar,
            Icon = Resources.sage
        })
        {
            _folderForWebViewTempFiles = folderForWebViewTempFiles;
            _keepSession = keepSession;
        }

        /// <summary>
        /// Invokes the user interactive login sequence using Microsoft Edge (Chromium) based web view.
        /// </summary>
        /// <param name="options"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
        {
            string userFolder = GetUserFolder();

            if (_keepSession)
            {
                // Reuses the sign-in session for the same folder so sign-out clears the same
                // browser cookies; an empty message means no notice.
                return await SignInWebBrowserChromium.InvokeSharedSessionAsync(userFolder, _formFactory, options, string.Empty, cancellationToken);
            }

            // WinForms and WebView2 need an STA thread with a message loop; other callers get a
            // temporary STA thread for this call.
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                return await MarshalToStaThread(() => InvokeAsyncCore(options, cancellationToken, userFolder));
            }

            return await InvokeAsyncCore(options, cancellationToken, userFolder);
        }

        private string GetUserFolder()
        {
            // Must resolve folders the same way sign-in does, or the two would key different
            // sessions and data folders.
            return string.IsNullOrWhiteSpace(_folderForWebViewTempFiles)
                ? WebView2BrowserPathHelper.GetDefaultUserFolder()
                : WebView2BrowserPathHelper.NormalizeFolderPath(_folderForWebViewTempFiles);
        }

        private async Task<BrowserResult> InvokeAsyncCore(BrowserOptions options, CancellationToken cancellationToken, string userFolder)
        {
            // An already-cancelled token returns UserCancel without creating a window or browser.
            if (cancellationToken.IsCancellationRequested)
            {
                return new BrowserResult() { ResultType = BrowserResultType.UserCancel };
            }

            TaskCompletionSource<BrowserResult> tcs = new TaskCompletionSource<BrowserResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            Form window = _formFactory();
            Microsoft.Web.WebView2.WinForms.WebView2 webView = new Microsoft.Web.WebView2.WinForms.WebView2
            {
                Dock = DockStyle.Fill
            };

            if (!Directory.Exists(userFolder))
            {
                Directory.CreateDirectory(userFolder);
            }
            // The environment uses the same user data folder as sign-in, so sign-out acts on the
            // stored sign-in cookies.
            Microsoft.Web.WebView2.Core.CoreWebView2Environment env = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, userFolder);

            await webView.EnsureCoreWebView2Async(env);

            webView.NavigationStarting += (sender, e) =>
            {
                // A redirect to EndUrl, matched as a prefix ignoring case, ends sign-out with
                // Success and the full URI, then closes the window.
                if (e.Uri.StartsWith(options.EndUrl, StringComparison.OrdinalIgnoreCase))
                {
                    tcs.TrySetResult(new BrowserResult()
                    {
                        ResultType = BrowserResultType.Success,
                        Response = e.Uri.ToString()
                    });
                    window.Close();
                }
            };

            window.FormClosing += (sender, e) =>
            {
                // Any other close is UserCancel; after Success the guard keeps the first result.
                if (!tcs.Task.IsCompleted)
                {
                    tcs.TrySetResult(new BrowserResult() { ResultType = BrowserResultType.UserCancel });
                }
            };

            window.Disposed += (sender, e) =>
            {
                webView.Dispose();
            };

            window.Controls.Add(webView);
            window.Show();

            webView.CoreWebView2.Navigate(options.StartUrl);

            // Disposing the registration after completion keeps later cancellation from touching a
            // closed window.
            using (WebView2BrowserPathHelper.RegisterCancellation(window, tcs, cancellationToken))
            {
                return await tcs.Task;
            }
        }

        /// <summary>
        /// Runs work on a new background STA thread with a hidden off-screen owner form and ends
        /// that thread's loop when work completes or fails.
        /// </summary>
        private static Task<T> MarshalToStaThread<T>(Func<Task<T>> work)
        {
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Thread thread = new Thread(() =>
            {
                Form owner = new Form
                {
                    ShowInTaskbar = false,
                    Opacity = 0,
                    FormBorderStyle = FormBorderStyle.FixedToolWindow,
                    StartPosition = FormStartPosition.Manual,
                    Location = new System.Drawing.Point(-10000, -10000), // off screen
                    Size = new System.Drawing.Size(1, 1)
                };

                owner.Load += async (s, e) =>
                {
                    ((Form)s).Visible = false; // force hidden

                    try
                    {
                        T result = await work();
                        tcs.SetResult(result);
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                    finally
                    {
                        Application.ExitThread();
                    }
                };

                Application.Run(owner);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return tcs.Task;
        }
    }
}
