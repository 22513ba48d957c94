// Stand-in for the client library of the SDI file exchange service (Sage.Sdi.Client), which these
// machines can't have: the file client speaks plain JSON over HTTP to the service address given to
// it, else to the one in the appSettings key "Sage.Sdi.Client.BaseUrl" (tests start a server on
// 127.0.0.1). Every call carries the API key in the header "X-Api-Key".
//   GET  {base}files                 -> [ { "domain", "scope", "integrationId" } ]
//   GET  {base}files/{integrationId}/{domain}/{scope}
//                                    -> { "domain", "scope", "integrationId", "downloadUrl", "downloadTrackingUrl" }
//   GET  {downloadUrl}               -> the file's content
//   POST {downloadTrackingUrl}       <- the outcome of the file, as JSON
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Sage.Sdi.Client
{
	/// <summary>Names a file of the service: the integration that sent it, its domain and scope.</summary>
	public class IdentifierBase
	{
		[JsonProperty("domain")]
		public string Domain { get; set; }

		[JsonProperty("scope")]
		public string Scope { get; set; }

		[JsonProperty("integrationId")]
		public string IntegrationId { get; set; }
	}

	/// <summary>A file of the service, with where its content is read and its outcome reported.</summary>
	public class File : IdentifierBase
	{
		[JsonProperty("downloadUrl")]
		public string DownloadUrl { get; set; }

		[JsonProperty("downloadTrackingUrl")]
		public string DownloadTrackingUrl { get; set; }
	}

	public interface ISdiFileClient : IDisposable
	{
		/// <summary>The key the next calls carry.</summary>
		string ApiKey { get; set; }

		Task<IEnumerable<IdentifierBase>> ListFiles();
		Task<File> GetFile(IdentifierBase identifier);
		Task<Stream> GetFileContent(File file);
		Task PostTracking(File file, string outcomeJson);
	}

	public class SdiFileClient : ISdiFileClient
	{
		private readonly HttpClient _http = new HttpClient();
		private readonly string _baseUrl;

		public SdiFileClient(string apiKey, string baseUrl)
		{
			ApiKey = apiKey;
			_baseUrl = (baseUrl ?? ConfigurationManager.AppSettings["Sage.Sdi.Client.BaseUrl"] ?? "").TrimEnd('/') + "/";
		}

		public string ApiKey { get; set; }

		public async Task<IEnumerable<IdentifierBase>> ListFiles()
		{
			return JsonConvert.DeserializeObject<List<IdentifierBase>>(await GetString(_baseUrl + "files"));
		}

		public async Task<File> GetFile(IdentifierBase identifier)
		{
			string url = _baseUrl + "files/" + Uri.EscapeDataString(identifier.IntegrationId) + "/" + Uri.EscapeDataString(identifier.Domain) + "/" + Uri.EscapeDataString(identifier.Scope);
			return JsonConvert.DeserializeObject<File>(await GetString(url));
		}

		public async Task<Stream> GetFileContent(File file)
		{
			HttpResponseMessage response = await Send(new HttpRequestMessage(HttpMethod.Get, file.DownloadUrl));
			return await response.Content.ReadAsStreamAsync();
		}

		public async Task PostTracking(File file, string outcomeJson)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, file.DownloadTrackingUrl) { Content = new StringContent(outcomeJson, Encoding.UTF8, "application/json") };
			(await Send(request)).Dispose();
		}

		public void Dispose()
		{
			_http.Dispose();
		}

		private async Task<string> GetString(string url)
		{
			using (HttpResponseMessage response = await Send(new HttpRequestMessage(HttpMethod.Get, url)))
				return await response.Content.ReadAsStringAsync();
		}

		private async Task<HttpResponseMessage> Send(HttpRequestMessage request)
		{
			request.Headers.Add("X-Api-Key", ApiKey ?? "");
			HttpResponseMessage response = await _http.SendAsync(request);
			response.EnsureSuccessStatusCode();
			return response;
		}
	}

	/// <summary>The client of the service's app registry; nothing here calls it.</summary>
	public interface ISdiSageAppClient
	{
	}

	public class SdiSageAppClient : ISdiSageAppClient
	{
		public SdiSageAppClient(string apiKey, string baseUrl)
		{
		}
	}
}
