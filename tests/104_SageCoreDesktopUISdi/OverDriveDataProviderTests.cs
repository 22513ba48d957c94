using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Sage.Core.Desktop.UI.Sdi;
using Sage.Data.Exchange.Engine;
using Xunit;

namespace Tests.SageCoreDesktopUISdi104
{
	public class OverDriveDataProviderTests
	{
		// Serves one engine answer on 127.0.0.1 and records the path asked for.
		private static Task<string> ServeOnce(string answer, out string url)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			url = "http://127.0.0.1:" + port + "/engine/";
			var listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			return Task.Run(() =>
			{
				var context = listener.GetContext();
				string path = context.Request.Url.AbsolutePath;
				new System.IO.StreamReader(context.Request.InputStream).ReadToEnd();
				byte[] body = Encoding.UTF8.GetBytes(answer);
				context.Response.ContentType = "application/json";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
				// Not stopped here: under Mono, Stop right after Close can cut the answer short.
				return path;
			});
		}

		[Fact]
		public void SubmitPasscode_ReturnsTheEngineConsentAsTheScreenReadsIt()
		{
			string url;
			var served = ServeOnce("{ \"result\": { \"passcode\": \"123456\", \"developer\": { \"name\": \"Dev\", \"company\": \"ACME\" }, \"application\": { \"name\": \"Tienda\" } } }", out url);
			EngineLauncher.EngineUrl = url;

			IConsentDetails consent = new OverDriveDataProvider().SubmitPasscode("Sage.Data.Exchange.TordeTixAppAdapter", "Sage.Data.Exchange.Sdi", "EMP01", "123456");

			Assert.Equal("/engine/SubmitPasscode", served.Result);
			Assert.Equal("123456", consent.Passcode);
			Assert.Equal("ACME", consent.Developer.Company);
			Assert.Equal("Tienda", consent.Application.Name);
		}

		[Fact]
		public void ApproveConsent_EngineErrorsBecomeOneApplicationException()
		{
			string url;
			var served = ServeOnce("{ \"errors\": [ { \"message\": \"Passcode caducado\" }, { \"message\": \"Vuelva a pedirlo\" } ] }", out url);
			EngineLauncher.EngineUrl = url;

			var ex = Assert.Throws<ApplicationException>(() => new OverDriveDataProvider().ApproveConsent("a", "c", "d", "000000"));

			Assert.Equal("/engine/ApproveConsent", served.Result);
			Assert.Equal("Passcode caducado, Vuelva a pedirlo", ex.Message);
			Assert.IsType<EngineLauncherException>(ex.InnerException);
		}
	}
}
