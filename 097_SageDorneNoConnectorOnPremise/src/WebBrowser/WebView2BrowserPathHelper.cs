/*
 * Helpers shared by the Chromium browser classes. They resolve the WebView2 user data folder,
 * either a default under local application data or a normalized caller-supplied path. They also
 * tie a cancellation token to a window, so that cancelling completes the result as `UserCancel`
 * and closes the window on its own thread.
 */
using IdentityModel.OidcClient.Browser;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sage.DorneNo.Connector.OnPremise.WebBrowser
{
    internal static class WebView2BrowserPathHelper
    {
        public static string GetDefaultUserFolder()
        {
            // The result is the local application data folder joined with the name of the assembly
            // that contains this code, not necessarily the host executable.
            return NormalizeFolderPath(
                System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Assembly.GetExecutingAssembly().GetName().Name ?? string.Empty));
        }

        public static string NormalizeFolderPath(string folderPath)
        {
            // Trailing separators are trimmed before `GetFullPath`, so `C:\Data\` and `C:\Data`
            // give the same key. A relative path resolves against the current directory.
            return System.IO.Path.GetFullPath(folderPath.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar));
        }

        public static CancellationTokenRegistration RegisterCancellation(Form window, TaskCompletionSource<BrowserResult> taskCompletionSource, CancellationToken cancellationToken)
        {
            // A token that can never cancel gets a default registration, and disposing that
            // registration does nothing.
            if (!cancellationToken.CanBeCanceled)
            {
                return default;
            }

            return cancellationToken.Register(() =>
            {
                try
                {
                    // A disposed window can't take `BeginInvoke`, so the result is completed
                    // directly.
                    if (window.IsDisposed)
                    {
                        taskCompletionSource.TrySetResult(new BrowserResult
                        {
                            ResultType = BrowserResultType.UserCancel
                        });
                        return;
                    }

                    window.BeginInvoke(new Action(() =>
                    {
                        // The window is closed only if this call set the result, so a window that
                        // already succeeded is not closed again from here.
                        if (taskCompletionSource.TrySetResult(new BrowserResult
                        {
                            ResultType = BrowserResultType.UserCancel
                        }))
                        {
                            window.Close();
                        }
                    }));
                }
                catch (ObjectDisposedException)
                {
                    taskCompletionSource.TrySetResult(new BrowserResult
                    {
                        ResultType = BrowserResultType.UserCancel
                    });
                }
                catch (InvalidOperationException)
                {
                    taskCompletionSource.TrySetResult(new BrowserResult
                    {
                        ResultType = BrowserResultType.UserCancel
                    });
                }
            });
        }
    }
}
