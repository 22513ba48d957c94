// Stand-in for the bank-feed cloud common library (sage.bankingcloud.common.dll): what the account
// wizard is given (the application's window, name, portal address, logger and browser) and the
// account wizard itself. The wizard is the bank-feed portal's sign-in and account pages, which these
// machines can't reach: the stand-in opens no portal, logs why, and answers that nothing was set up,
// re-authorised or refreshed.
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.BankingCloud.Common.UI
{
    /// <summary>The browser the account wizard shows the portal in.</summary>
    public interface IBrowser
    {
        void Initialize(Uri url);
        void NavigateTo(Uri url);
        void SetupJScriptObject(object responseCallback);
        void Stop();
        Uri CurrentUrl { get; }
        Control BrowserControl { get; }
        event EventHandler<EventArgs> NavigationCompleted;
    }

    /// <summary>What the product hands the account wizard.</summary>
    public class DefaultAppInfo
    {
        public IntPtr AppWindow { get; set; }
        public string ProductName { get; set; }
        public string WebUIEndpoint { get; set; }
        public Icon AppIcon { get; set; }
        public string SupportedRegion { get; set; }
        public string DefaultLanguageTag { get; set; }
        public string EmbeddedResource { get; set; }
        public bool? MultipleAccounts { get; set; }
        public ILogger Logger { get; set; }
        public IBrowser CustomBrowser { get; set; }
        public Action DoManualKeyRefresh { get; set; }
    }
}

namespace Sage.BankingCloud.Common.UI.SetupAccount
{
    /// <summary>The portal's account wizard; see the top of this file.</summary>
    public static class SetupAccount
    {
        public static HttpStatusCode ShowWizard(DefaultAppInfo appInfo, IBankCloudCrudManager crudManager)
        {
            NoPortal(appInfo, "account setup");
            return HttpStatusCode.BadRequest;
        }

        public static HttpStatusCode IndirectReAuth(DefaultAppInfo appInfo, IBankCloudCrudManager crudManager, bool fullMessaging)
        {
            NoPortal(appInfo, "re-authorisation");
            return HttpStatusCode.BadRequest;
        }

        public static bool ManualSigningKeyRefresh(DefaultAppInfo appInfo, IBankCloudCrudManager crudManager, string message, string adminUserId, IKeyStorage keyStorage)
        {
            NoPortal(appInfo, "signing key refresh");
            return false;
        }

        private static void NoPortal(DefaultAppInfo appInfo, string step)
        {
            appInfo?.Logger?.Error("SetupAccount: the bank-feed portal " + appInfo.WebUIEndpoint + " is not available here; no " + step + " was done.");
        }
    }
}
