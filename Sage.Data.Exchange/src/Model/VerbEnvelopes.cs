using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Sage.Data.Exchange.Model
{
	/// <summary>
	/// A verb as the engine receives it from a connectivity adapter: the verb name
	/// ("domain.scope"), its payload, where it came from, and the hash that vouches for it.
	/// </summary>
	public class VerbEnvelope
	{
		[JsonProperty("uuid")]
		public Guid Uuid { get; set; }

		[JsonProperty("verb")]
		public string Verb { get; set; }

		[JsonProperty("payload")]
		public JToken PayloadJson { get; set; }

		[JsonProperty("location")]
		public string Location { get; set; }

		[JsonProperty("originatorIdentifier")]
		public string OriginatorIdentifier { get; set; }

		[JsonProperty("created")]
		public string Created { get; set; }

		[JsonProperty("clientId")]
		public string ClientId { get; set; }

		[JsonProperty("userId")]
		public string UserId { get; set; }

		[JsonProperty("hash")]
		public string Hash { get; set; }
	}

	public enum LogSeverity
	{
		Warn
	}

	/// <summary>An entry of the engine's log.</summary>
	public class LogEntry
	{
		public string Message { get; set; }
		public string ConnectivityAdapter { get; set; }
		public string EngineType { get; set; }
		public string Operation { get; set; }
		public LogSeverity Severity { get; set; }
		public string Dataset { get; set; }
		public string StackTrace { get; set; }
		public TimeSpan Duration { get; set; }
	}

	/// <summary>The engine's log, as a service.</summary>
	public interface ILogWriter
	{
		void Write(LogEntry entry);
	}
}
