using System;
using System.IO;
using System.Threading.Tasks;
using CallaBex.S50.CloudId;
using Xunit;

namespace Tests.CallaBexS50CloudId
{
    public class CloudIdSignInTests
    {
        // The sign-in always forces the interactive login, which runs in a WebView2 window; these
        // machines have no WebView2 runtime, so the flow stops there: LoginS50Async reports that
        // as a failed sign-in (null, with the error kept), and no refresh token is stored.
        [Fact]
        public async Task LoginS50Async_StopsAtTheBrowserWindow_ReturnsNullWithTheError()
        {
            string baseFolder = Path.Combine(Path.GetTempPath(), "t083_" + Guid.NewGuid().ToString("N"));
            AuthorizeSage50 authorize = AuthorizeSage50.Instance;
            authorize._baseTokenStoragePath = baseFolder;
            authorize._errorMessage = string.Empty;

            AuthorizeSage50.LoginResultSage50 result = await authorize.LoginS50Async("ana@example.com", "Ana", "Ruiz",
                Auth0CalleVanlientOptions.SageIDEnvironment.Pre_Prod);

            Assert.Null(result);
            Assert.Contains("WebView2", authorize._errorMessage);
            Assert.Equal("login", SageIdServiceHelper.login_Hint.FlowHint);
            Assert.Equal("ana@example.com", SageIdServiceHelper.login_Hint.UserReference);
            Assert.False(File.Exists(Path.Combine(baseFolder, "ana@example.com")));
        }

        [Fact]
        public async Task GetAccessToken_WithoutAudience_IsRefused()
        {
            SageIdServiceHelper._baseTokenStoragePath = string.Empty;
            Exception ex = await Assert.ThrowsAsync<Exception>(() =>
                SageIdServiceHelper.GetAccessToken("client", "openid", "", "login-test.example", true, "ana@example.com"));
            Assert.Equal("Audience is required", ex.Message);
        }

        // Without a predefined email the sign-in still reaches the login window, with the tokens
        // kept under the base path itself.
        [Fact]
        public async Task LoginS50Async_WithoutAPredefinedEmail_ReachesTheBrowserWindow()
        {
            AuthorizeSage50 authorize = AuthorizeSage50.Instance;
            authorize._baseTokenStoragePath = Path.Combine(Path.GetTempPath(), "t083_" + Guid.NewGuid().ToString("N"));
            authorize._errorMessage = string.Empty;

            AuthorizeSage50.LoginResultSage50 result = await authorize.LoginS50Async(null, null, null,
                Auth0CalleVanlientOptions.SageIDEnvironment.Pre_Prod);

            Assert.Null(result);
            Assert.Contains("WebView2", authorize._errorMessage);
        }
    }
}
