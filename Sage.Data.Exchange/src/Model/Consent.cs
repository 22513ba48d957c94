using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Sage.Data.Exchange.Model
{
	/// <summary>What the user of a passcode is asked to consent to: the developer and its application.</summary>
	public interface IConsentDetails
	{
		string Passcode { get; }
		JObject Developer { get; }
		JObject Application { get; }
	}

	/// <summary>The integration a consent created.</summary>
	public interface IIntegrationDetails
	{
		string Passcode { get; }
		string IntegrationId { get; }
		Dictionary<string, object> Developer { get; }
		Dictionary<string, object> Application { get; }
		DateTime DateConsented { get; }
	}

	public class ConsentDetails : IConsentDetails
	{
		public string Passcode { get; set; }
		public JObject Developer { get; set; }
		public JObject Application { get; set; }
	}

	public class IntegrationDetails : IIntegrationDetails
	{
		public string Passcode { get; set; }
		public string IntegrationId { get; set; }
		public Dictionary<string, object> Developer { get; set; }
		public Dictionary<string, object> Application { get; set; }
		public DateTime DateConsented { get; set; }
	}
}
