// STAND-IN for the settings of the Microsoft Graph client library (Sage.Core.Microsoft.Graph), which
// can't be had: the public Graph and sign-in addresses and the native-client redirect. The product's
// own application id is not known here, so the client id is empty; the sign-in stand-in never uses it.
namespace Sage.Core.Microsoft.Graph.Client
{
	public static class GraphConfig
	{
		public static string GraphApiUri = "https://graph.microsoft.com";
		public static string AzureAdUri = "https://login.microsoftonline.com/common";
		public static string ClientId = "";
		public static string ClientIdRedirectUri = "urn:ietf:wg:oauth:2.0:oob";
	}
}
