// STAND-IN for the data-exchange engine host program, which no part of the first commit holds:
// instead of starting the engine process, each operation is posted as JSON to the engine endpoint
// named by the appSettings key "Sage.Data.Exchange.EngineUrl" (tests point it at a server they start
// on 127.0.0.1). The answer is { "result": ... } or { "errors": [ { "message": ... } ] }.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.Engine
{
	public class EngineLauncher
	{
		public static string EngineUrl { get; set; } = ConfigurationManager.AppSettings["Sage.Data.Exchange.EngineUrl"];

		public static IConsentDetails SubmitPasscode(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode)
		{
			return Call<ConsentDetails>("SubmitPasscode", appAdapterId, connectivityAdapterId, datasetId, passcode);
		}

		public static IIntegrationDetails ApproveConsent(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode)
		{
			return Call<IntegrationDetails>("ApproveConsent", appAdapterId, connectivityAdapterId, datasetId, passcode);
		}

		private static T Call<T>(string operation, string appAdapterId, string connectivityAdapterId, string datasetId, string passcode)
		{
			if (string.IsNullOrEmpty(EngineUrl))
				throw new EngineLauncherException(new EngineError("The data exchange engine is not available."));
			string request = JsonConvert.SerializeObject(new { operation, appAdapterId, connectivityAdapterId, datasetId, passcode });
			string answer;
			using (var client = new WebClient())
			{
				client.Headers[HttpRequestHeader.ContentType] = "application/json";
				try
				{
					answer = client.UploadString(EngineUrl.TrimEnd('/') + "/" + operation, request);
				}
				catch (WebException ex) when (ex.Response != null)
				{
					using (var reader = new StreamReader(ex.Response.GetResponseStream()))
						answer = reader.ReadToEnd();
				}
			}
			JObject result = JObject.Parse(answer);
			if (result["errors"] is JArray errors)
				throw new EngineLauncherException(new EngineError(errors.Select(e => (string)e["message"]).ToArray()));
			return result["result"].ToObject<T>();
		}
	}

	/// <summary>An operation the engine refused, with the engine's error.</summary>
	public class EngineLauncherException : Exception
	{
		public EngineLauncherException(EngineError engineError)
			: base(string.Join(", ", engineError.Items.Select(i => i.Message)))
		{
			EngineError = engineError;
		}

		public EngineError EngineError { get; private set; }
	}

	public class EngineError
	{
		public EngineError(params string[] messages)
		{
			Items = messages.Select(m => new EngineErrorItem { Message = m }).ToList();
		}

		public List<EngineErrorItem> Items { get; private set; }
	}

	public class EngineErrorItem
	{
		public string Message { get; set; }
	}
}
