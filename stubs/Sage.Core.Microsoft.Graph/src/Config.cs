// STAND-IN for the configuration entity of the Microsoft Graph client library (Sage.Core.Microsoft.Graph),
// which can't be had: only what the configuration screen (032) keeps in it, the sign-in token cache.
namespace Sage.Core.Microsoft.Graph.Entities
{
	/// <summary>The office connectivity adapter's saved configuration.</summary>
	public class Config
	{
		/// <summary>The sign-in token cache; empty when nobody is signed in.</summary>
		public string TokenCache { get; set; }
	}
}
