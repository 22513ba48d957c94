/*
 * Runs an interactive sign-in in a WebView2 control hosted in a WinForms window, and completes
 * when a navigation starts with `options.EndUrl` or when the user or a cancellation token cancels.
 * With `_keepSession` true, calls go to a static manager that keeps one session per user data
 * folder. Each session has its own long-lived STA thread, window and WebView2, takes one request
 * at a time, and keeps its browser state between calls. Otherwise each call builds a fresh window
 * and WebView2, and moves to a new STA thread with a hidden message-pump form when the caller is
 * not on an STA thread. `InvokeSharedSessionAsync` also serves the sign-out browser, so sign-in
 * and sign-out calls on the same folder share one window and queue behind each other.
 */
using IdentityModel.OidcClient.Browser;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sage.DorneNo.Connector.OnPremise.WebBrowser
{
    /// <summary>
    /// Represents a user interactive browser based on microsoft Edge (Chromium)
    /// </summary>
    public class SignInWebBrowserChromium : IBrowser
    {
        /// <summary>
        /// Called once per non-shared call. In shared mode it is called only when a session first
        /// builds its window, so a session keeps the factory of whichever instance created it first
        /// for that folder.
        /// </summary>
        private readonly Func<Form> _formFactory;
        private string _introductoryLoginMessage = "";
        /// <summary>
        /// Blank or whitespace makes `GetUserFolder` fall back to the default folder.
        /// </summary>
        private string _folderForWebViewTempFiles = "";
        private bool _keepSession = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignInWebBrowserChromium"/> class.
        /// </summary>
        /// <param name="formFactory">A function that creates and returns a <see cref="System.Windows.Forms.Form"/> instance to be used for displaying the sign-in UI.</param>
        public SignInWebBrowserChromium(Func<Form> formFactory)
        {
            // This constructor leaves the introductory message empty, the folder at its default
            // and `_keepSession` true.
            _formFactory = formFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignInWebBrowserChromium"/> class.
        /// </summary>
        /// <param name="title">The title of the form. The default value is "Sign in with Sage ID".</param>
        /// <param name="width">The width of the form. The default value is 1024.</param>
        /// <param name="height">The height of the form. The default value is 768.</param>
        /// <param name="introductoryLoginMessage">Un optional message that can be set to present information to users before user authentication.</param>
        /// <param name="folderForWebViewTempFiles">Optional folder path where Chromium will store its temporary user data files. This can help to prevent unintended interference when multiple instances of the connector are running simultaneously on the same machine.</param>
        /// <param name="keepSession">Indicates whether to keep the authentication session alive between invocations. Setting this to false will require users to sign in each time they invoke actions, while keeping it true allows for a smoother user experience by reusing the existing session.</param>
        public SignInWebBrowserChromium(string title = "Sign in with Sage ID", int width = 1024, int height = 768, string introductoryLoginMessage = "", string folderForWebViewTempFiles = "", bool keepSession = true)
            : this(() => new Form()
            {
                Name = "WebAuthentication",
                Text = title,
                Width = width,
                Height = height,
                Icon = Resources.sage,
                StartPosition = FormStartPosition.CenterScreen
            })
        {
            // The base factory lambda captures title, width and height, so every window it creates
            // gets the same settings.
            _introductoryLoginMessage = introductoryLoginMessage;
            _folderForWebViewTempFiles = folderForWebViewTempFiles;
            _keepSession = keepSession;
        }

        /// <summary>
        /// Internal and static so that other browser classes can join the same per-folder session.
        /// </summary>
        internal static Task<BrowserResult> InvokeSharedSessionAsync(string userFolder, Func<Form> formFactory, BrowserOptions options, string introductoryLoginMessage, CancellationToken cancellationToken)
        {
            return SignInWebView2SessionManager.InvokeAsync(userFolder, formFactory, options, introductoryLoginMessage, cancellationToken);
        }

        /// <summary>
        /// Invokes the user interactive login sequence using Microsoft Edge (Chromium) based web view.
        /// </summary>
        /// <param name="options"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
        {
            // The resolved folder is both the WebView2 user data folder and the key for the shared
            // session, compared case-insensitively.
            string userFolder = GetUserFolder();

            // The shared path does not check the caller's apartment, because the session runs all
            // UI work on its own STA thread.
            if (_keepSession)
            {
                return await InvokeSharedSessionAsync(userFolder, _formFactory, options, _introductoryLoginMessage, cancellationToken);
            }

            // WinForms and WebView2 controls need an STA thread with a message loop, so a call
            // from an MTA thread, such as a thread-pool thread, runs the whole core on a new STA
            // thread.
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                return await MarshalToStaThread(() => InvokeAsyncCore(options, cancellationToken, userFolder));
            }

            return await InvokeAsyncCore(options, cancellationToken, userFolder);
        }

        private string GetUserFolder()
        {
            // For example `C:\Temp\Web\` becomes `C:\Temp\Web`, so trailing separators don't
            // produce separate session keys.
            return string.IsNullOrWhiteSpace(_folderForWebViewTempFiles)
                ? WebView2BrowserPathHelper.GetDefaultUserFolder()
                : WebView2BrowserPathHelper.NormalizeFolderPath(_folderForWebViewTempFiles);
        }

        private async Task<BrowserResult> InvokeAsyncCore(BrowserOptions options, CancellationToken cancellationToken, string userFolder)
        {
            // An already-cancelled token returns `UserCancel` before any window or folder is
            // created, rather than throwing.
            if (cancellationToken.IsCancellationRequested)
            {
                return new BrowserResult() { ResultType = BrowserResultType.UserCancel };
            }

            // Asynchronous continuations stop the awaiting caller from running inline inside event
            // handlers such as `NavigationStarting` or `FormClosing`.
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
            // A null browser folder selects the installed WebView2 runtime, and the user data
            // folder holds the browser's profile data for this call.
            Microsoft.Web.WebView2.Core.CoreWebView2Environment env = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, userFolder);

            // `CoreWebView2` stays null until this completes, so the `Navigate` call below depends
            // on it.
            await webView.EnsureCoreWebView2Async(env);

            // Matches by case-insensitive prefix, so a navigation to `EndUrl` plus a query string
            // succeeds with the full URI, query included, as `Response`. `Close` then raises
            // `FormClosing`, which finds the task already completed.
            webView.NavigationStarting += (sender, e) =>
            {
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

            // Any close that happens before success, whether from the user or from the
            // cancellation registration, ends the call as `UserCancel`.
            window.FormClosing += (sender, e) =>
            {
                if (!tcs.Task.IsCompleted)
                {
                    tcs.TrySetResult(new BrowserResult() { ResultType = BrowserResultType.UserCancel });
                }
            };

            // Closing a form shown with `Show` disposes it, so the WebView2 lives exactly as long
            // as the window.
            window.Disposed += (sender, e) =>
            {
                webView.Dispose();
            };

            //Add "Introductory Login Message" to the Browser Window (LoginForm)
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Preparing Introductory Login Message");
            // `Load` runs during the first `Show` below, and the message box blocks there until
            // dismissed, so navigation to `StartUrl` begins only after the user clicks OK.
            window.Load += (sender, e) =>
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Entering Load of Login Window. Introductory message -> " + (string.IsNullOrEmpty(_introductoryLoginMessage) ? "<empty>" : _introductoryLoginMessage));
                if (!string.IsNullOrEmpty(_introductoryLoginMessage))
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Trying to open the MsgBox Window");
                    MessageBox.Show(
                        window,
                        _introductoryLoginMessage,
                        window.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "After MsgBox Window");
                }
            };

            window.Controls.Add(webView);
            window.Show();

            // From here the result comes only from `NavigationStarting`, a window close or the
            // token.
            webView.CoreWebView2.Navigate(options.StartUrl);

            // The registration is disposed once the task completes, so a later cancellation of the
            // token no longer touches this window.
            using (WebView2BrowserPathHelper.RegisterCancellation(window, tcs, cancellationToken))
            {
                return await tcs.Task;
            }
        }

        /// <summary>
        /// Starts a background STA thread whose message loop runs a hidden, off-screen 1x1 form.
        /// The work runs from that form's `Load` handler, so its awaits resume on that thread. Its
        /// result or exception is forwarded to the returned task, and then the loop ends. Because
        /// the thread is a background thread, it doesn't keep the process alive.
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
                    Location = new System.Drawing.Point(-10000, -10000),
                    Size = new System.Drawing.Size(1, 1)
                };

                // This handler is async void, so the try block is what carries failures to the
                // task rather than letting them escape into the message loop.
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
                        // The loop stops only after the work has finished, by which time the
                        // sign-in window has been closed.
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

        /// <summary>
        /// Session-based
        /// </summary>
        private static class SignInWebView2SessionManager
        {
            /// <summary>
            /// The lock guards only the dictionary. Sessions are never removed, so each distinct
            /// folder keeps its thread and window for the life of the process.
            /// </summary>
            private static readonly object _lock = new object();
            private static readonly Dictionary<string, SignInWebView2Session> _sessions = new Dictionary<string, SignInWebView2Session>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// Lookup and creation happen under the lock, so concurrent first calls for one folder
            /// share one session. The request itself is awaited outside the lock.
            /// </summary>
            public static Task<BrowserResult> InvokeAsync(string userFolder, Func<Form> formFactory, BrowserOptions options, string introductoryLoginMessage, CancellationToken cancellationToken)
            {
                SignInWebView2Session session;

                lock (_lock)
                {
                    if (!_sessions.TryGetValue(userFolder, out session))
                    {
                        session = new SignInWebView2Session(userFolder, formFactory);
                        _sessions.Add(userFolder, session);
                    }
                }

                return session.InvokeAsync(options, introductoryLoginMessage, cancellationToken);
            }
        }

        /// <summary>
        /// Owns one STA thread with a message pump, and posts all window and WebView2 work to that
        /// thread through `_invoker`. `_authLock` admits one request at a time, and
        /// `_activeRequest` links navigation and close events to the caller being served.
        /// </summary>
        private sealed class SignInWebView2Session
        {
            private readonly string _userFolder;
            private readonly Func<Form> _formFactory;
            private readonly Thread _thread;
            private readonly SemaphoreSlim _authLock = new SemaphoreSlim(1, 1);
            /// <summary>
            /// Completes once the pump form has loaded and `_invoker` is set, and every
            /// `InvokeAsync` waits for it first.
            /// </summary>
            private readonly TaskCompletionSource<bool> _ready = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            /// <summary>
            /// The hidden pump form serves only as a `BeginInvoke` target onto the session thread.
            /// </summary>
            private Control _invoker;
            private Form _window;
            private Microsoft.Web.WebView2.WinForms.WebView2 _webView;
            private Microsoft.Web.WebView2.Core.CoreWebView2Environment _environment;
            /// <summary>
            /// Read and written only on the session thread. It is null between requests and while
            /// the browser is still being built.
            /// </summary>
            private ActiveBrowserRequest _activeRequest;

            public SignInWebView2Session(string userFolder, Func<Form> formFactory)
            {
                _userFolder = userFolder;
                _formFactory = formFactory;

                // The thread starts as soon as the session is constructed, before any request
                // arrives.
                _thread = new Thread(RunMessagePump);
                _thread.SetApartmentState(ApartmentState.STA);
                _thread.IsBackground = true;
                _thread.Start();
            }

            public async Task<BrowserResult> InvokeAsync(BrowserOptions options, string introductoryLoginMessage, CancellationToken cancellationToken)
            {
                await _ready.Task;

                bool lockTaken = false;

                try
                {
                    // A token cancelled while waiting here throws `OperationCanceledException`,
                    // and `lockTaken` stays false, so the finally block does not release.
                    await _authLock.WaitAsync(cancellationToken);
                    lockTaken = true;

                    ActiveBrowserRequest request = new ActiveBrowserRequest(options, introductoryLoginMessage);

                    // The cancel callback is posted to the session thread instead of running on
                    // the cancelling thread, so `_activeRequest` and the window are touched from
                    // one thread only.
                    using (cancellationToken.Register(() => PostToSessionThread(() => CancelRequest(request), request)))
                    {
                        // The async lambda becomes an async void action, and `StartRequestAsync`
                        // catches its own exceptions and moves them into the request.
                        PostToSessionThread(async () =>
                        {
                            await StartRequestAsync(request);
                        }, request);

                        // A faulted request rethrows its exception to the caller here. Only
                        // `OperationCanceledException` is turned into `UserCancel`.
                        return await request.Task;
                    }
                }
                catch (OperationCanceledException)
                {
                    return new BrowserResult
                    {
                        ResultType = BrowserResultType.UserCancel
                    };
                }
                finally
                {
                    if (lockTaken)
                    {
                        _authLock.Release();
                    }
                }
            }

            /// <summary>
            /// Body of the session thread. The hidden pump form keeps `Application.Run` going, and
            /// the sign-in window is later created on this same thread by `EnsureBrowserAsync`.
            /// </summary>
            private void RunMessagePump()
            {
                Form pump = new Form
                {
                    ShowInTaskbar = false,
                    Opacity = 0,
                    FormBorderStyle = FormBorderStyle.FixedToolWindow,
                    StartPosition = FormStartPosition.Manual,
                    Location = new System.Drawing.Point(-10000, -10000),
                    Size = new System.Drawing.Size(1, 1)
                };

                pump.Load += (sender, e) =>
                {
                    // `_invoker` is set in `Load`, when the form has a handle, so `BeginInvoke`
                    // works by the time `_ready` completes.
                    _invoker = pump;
                    pump.Visible = false;
                    _ready.TrySetResult(true);
                };

                Application.Run(pump);
            }

            /// <summary>
            /// If the pump form is gone or `BeginInvoke` throws, the request is faulted rather than
            /// the caller. For the cancel callback, this means a failed post turns cancellation
            /// into a fault.
            /// </summary>
            private void PostToSessionThread(Action action, ActiveBrowserRequest request)
            {
                try
                {
                    if (_invoker == null || _invoker.IsDisposed)
                    {
                        throw new ObjectDisposedException(nameof(SignInWebView2Session));
                    }

                    _invoker.BeginInvoke(action);
                }
                catch (Exception ex)
                {
                    request.TrySetException(ex);
                }
            }

            /// <summary>
            /// `IsCompleted` is checked before and after building the browser, because a cancel may
            /// complete the request before this runs or during the await. `_activeRequest` is set
            /// only afterwards, so a cancel arriving earlier takes the inactive branch in
            /// `CancelRequest`.
            /// </summary>
            private async Task StartRequestAsync(ActiveBrowserRequest request)
            {
                try
                {
                    if (request.IsCompleted)
                    {
                        return;
                    }

                    await EnsureBrowserAsync();

                    if (request.IsCompleted)
                    {
                        return;
                    }

                    _activeRequest = request;

                    _window.Show();
                    _window.Activate();

                    // The message box blocks here until dismissed, so navigation begins only
                    // afterwards.
                    if (!string.IsNullOrEmpty(request.IntroductoryLoginMessage))
                    {
                        MessageBox.Show(_window, request.IntroductoryLoginMessage, _window.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    _webView.CoreWebView2.Navigate(request.Options.StartUrl);
                }
                catch (Exception ex)
                {
                    // Cleared only if it still points at this request, so another request's slot
                    // is left alone.
                    if (ReferenceEquals(_activeRequest, request))
                    {
                        _activeRequest = null;
                    }

                    request.TrySetException(ex);
                }
            }

            /// <summary>
            /// Builds the window, WebView2 and environment once per session. Later calls return at
            /// once while `CoreWebView2` exists.
            /// </summary>
            private async Task EnsureBrowserAsync()
            {
                if (_webView != null && _webView.CoreWebView2 != null)
                {
                    return;
                }

                if (!Directory.Exists(_userFolder))
                {
                    Directory.CreateDirectory(_userFolder);
                }

                _window = _formFactory();
                _webView = new Microsoft.Web.WebView2.WinForms.WebView2
                {
                    Dock = DockStyle.Fill
                };

                _window.Controls.Add(_webView);

                // This runs on every close. `CancelActiveRequest` either ends the current request
                // as `UserCancel` or just hides the window when no request is active.
                _window.FormClosing += (sender, e) =>
                {
                    // A user's close is cancelled so the reused window survives and becomes a
                    // UserCancel and a hide; system or application closes are allowed to proceed.
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        e.Cancel = true;
                    }
                    CancelActiveRequest();
                };

                _webView.NavigationStarting += WebView_NavigationStarting;

                // The environment is bound to the session's folder, so browser profile data
                // carries over between requests.
                _environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, _userFolder);

                // The window is shown only while the core initializes and is hidden again, so it
                // becomes visible for a request only in `StartRequestAsync`.
                _window.Show();
                await _webView.EnsureCoreWebView2Async(_environment);
                _window.Hide();
            }

            /// <summary>
            /// Navigations with no active request, for example between calls, are ignored. On a
            /// prefix match with `EndUrl`, the request completes with the full URI, and the window
            /// is hidden rather than closed so it can be reused.
            /// </summary>
            private void WebView_NavigationStarting(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs e)
            {
                ActiveBrowserRequest request = _activeRequest;

                if (request == null)
                {
                    return;
                }

                if (e.Uri.StartsWith(request.Options.EndUrl, StringComparison.OrdinalIgnoreCase))
                {
                    request.TrySetResult(new BrowserResult
                    {
                        ResultType = BrowserResultType.Success,
                        Response = e.Uri.ToString()
                    });

                    _activeRequest = null;
                    _window.Hide();
                }
            }

            /// <summary>
            /// A request that is not active is still waiting for the browser or has already
            /// finished, so it is only completed as `UserCancel`, which does nothing if it is
            /// already completed. A late cancel from an earlier caller therefore never stops a
            /// newer request.
            /// </summary>
            private void CancelRequest(ActiveBrowserRequest request)
            {
                if (!ReferenceEquals(_activeRequest, request))
                {
                    request.TrySetResult(new BrowserResult
                    {
                        ResultType = BrowserResultType.UserCancel
                    });

                    return;
                }

                CancelActiveRequest();
            }

            /// <summary>
            /// `Stop` halts any page load in progress. Any exception it throws is ignored, so the
            /// request is still completed as `UserCancel` and the window hidden.
            /// </summary>
            private void CancelActiveRequest()
            {
                ActiveBrowserRequest request = _activeRequest;

                if (request == null)
                {
                    if (_window != null)
                    {
                        _window.Hide();
                    }

                    return;
                }

                try
                {
                    if (_webView != null && _webView.CoreWebView2 != null)
                    {
                        _webView.CoreWebView2.Stop();
                    }
                }
                catch
                {
                }

                request.TrySetResult(new BrowserResult
                {
                    ResultType = BrowserResultType.UserCancel
                });

                _activeRequest = null;

                _window.Hide();
            }

            /// <summary>
            /// Holds one caller's options, message and result source. Because every completion uses
            /// `Try`, the first of success, cancel or fault wins and later ones are ignored.
            /// </summary>
            private sealed class ActiveBrowserRequest
            {
                private readonly TaskCompletionSource<BrowserResult> _taskCompletionSource = new TaskCompletionSource<BrowserResult>(TaskCreationOptions.RunContinuationsAsynchronously);

                public ActiveBrowserRequest(BrowserOptions options, string introductoryLoginMessage)
                {
                    Options = options;
                    IntroductoryLoginMessage = introductoryLoginMessage;
                }

                public BrowserOptions Options { get; }

                public string IntroductoryLoginMessage { get; }

                public Task<BrowserResult> Task
                {
                    get { return _taskCompletionSource.Task; }
                }

                public bool IsCompleted
                {
                    get { return _taskCompletionSource.Task.IsCompleted; }
                }

                public void TrySetResult(BrowserResult result)
                {
                    _taskCompletionSource.TrySetResult(result);
                }

                public void TrySetException(Exception exception)
                {
                    _taskCompletionSource.TrySetException(exception);
                }
            }
        }
    }
}
