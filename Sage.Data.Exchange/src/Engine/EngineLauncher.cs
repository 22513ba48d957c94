// STAND-IN for the data-exchange engine host program, which no part of the first commit holds:
// instead of starting the engine process, each operation is posted as JSON to the engine endpoint
// named by the appSettings key "Sage.Data.Exchange.EngineUrl" (tests point it at a server they start
// on 127.0.0.1). The answer is { "result": ... } or { "errors": [ { "message": ..., "stackTrace": ... } ] }.
// Launching an engine (data sync, backup, status) posts "Launch"; its "result" is what the engine printed.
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

		/// <summary>An engine of the given type to run the operation for the app adapter.</summary>
		public EngineLauncher(EngineType engineType, EngineOperation engineOperation, string appAdapterId)
		{
			EngineType = engineType;
			EngineOperation = engineOperation;
			AppAdapter = appAdapterId;
			Arguments = new EngineArguments();
		}

		public EngineType EngineType { get; private set; }
		public EngineOperation EngineOperation { get; private set; }
		public string AppAdapter { get; private set; }
		public EngineArguments Arguments { get; private set; }
		public bool SuppressShadowCopy { get; set; }

		/// <summary>What the engine printed.</summary>
		public string StandardOutput { get; private set; }

		/// <summary>Runs the engine with the arguments; the engine answers when it has finished.</summary>
		public void Launch(bool waitForExit)
		{
			StandardOutput = Post<string>("Launch", new
			{
				engineType = EngineType.ToString(),
				operation = EngineOperation.ToString(),
				appAdapterId = AppAdapter,
				arguments = Arguments,
				suppressShadowCopy = SuppressShadowCopy,
				waitForExit
			});
		}

		public static T GetConnectivityAdapterConfig<T>(string connectivityAdapterId)
		{
			return Post<T>("GetConnectivityAdapterConfig", new { connectivityAdapterId });
		}

		public static void SetConnectivityAdapterConfig<T>(string connectivityAdapterId, T config)
		{
			Post<object>("SetConnectivityAdapterConfig", new { connectivityAdapterId, config });
		}

		public static List<BackupStatus> ListBackup(string appAdapterId, string connectivityAdapterId, string datasetId)
		{
			return Post<List<BackupStatus>>("ListBackup", new { appAdapterId, connectivityAdapterId, datasetId });
		}

		/// <summary>Fetches the backup of that date; the answer is where the engine left it.</summary>
		public static string GetBackup(string appAdapterId, string connectivityAdapterId, string datasetId, DateTime backupDate)
		{
			return Post<string>("GetBackup", new { appAdapterId, connectivityAdapterId, datasetId, backupDate });
		}

		public static IEnumerable<IIntegrationDetails> GetIntegrations(string appAdapterId, string connectivityAdapterId, string datasetId)
		{
			return Post<List<IntegrationDetails>>("GetIntegrations", new { appAdapterId, connectivityAdapterId, datasetId });
		}

		public static void RevokeConsent(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode)
		{
			Call<object>("RevokeConsent", appAdapterId, connectivityAdapterId, datasetId, passcode);
		}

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
			return Post<T>(operation, new { operation, appAdapterId, connectivityAdapterId, datasetId, passcode });
		}

		private static T Post<T>(string operation, object body)
		{
			if (string.IsNullOrEmpty(EngineUrl))
				throw new EngineLauncherException(new EngineError("The data exchange engine is not available."));
			string request = JsonConvert.SerializeObject(body);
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
			{
				var engineError = new EngineError(errors.Select(e => (string)e["message"]).ToArray());
				for (int i = 0; i < errors.Count; i++)
					engineError.Items[i].StackTrace = (string)errors[i]["stackTrace"];
				throw new EngineLauncherException(engineError);
			}
			JToken value = result["result"];
			return value == null ? default(T) : value.ToObject<T>();
		}
	}

	public enum EngineType
	{
		DataSyncEngine,
		BackupSyncEngine,
		ShowStatus
	}

	public enum EngineOperation
	{
		Normal,
		Reset,
		Status
	}

	/// <summary>The arguments an engine is launched with.</summary>
	public class EngineArguments
	{
		[JsonProperty("dataset")]
		public string Dataset { get; set; }

		[JsonProperty("connectivityAdapter")]
		public string ConnectivityAdapter { get; set; }

		[JsonProperty("requiredTags")]
		public List<string> RequiredTags { get; set; }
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
		public string StackTrace { get; set; }
	}
}
