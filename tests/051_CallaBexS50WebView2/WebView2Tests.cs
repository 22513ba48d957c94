using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using CallaBex.S50.WebView2;
using Microsoft.Web.WebView2.Core;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Xunit;
using S50WebView2 = CallaBex.S50.WebView2.WebView2;

namespace Tests.CallaBexS50WebView2
{
    // These machines have no WebView2 runtime: the browser is never created, so the messages the
    // page would post are handed to the control's own handler as the engine would hand them.
    public class CallaBexS50WebView2Tests
    {
        // The engine's event arguments wrap a COM object; a proxy of its interface stands in for it.
        private sealed class EngineArgs : RealProxy
        {
            private readonly Func<string, object> _answer;

            public EngineArgs(string rawInterface, Func<string, object> answer)
                : base(typeof(CoreWebView2).Assembly.GetType("Microsoft.Web.WebView2.Core.Raw." + rawInterface))
            {
                _answer = answer;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(_answer(call.MethodName), null, 0, call.LogicalCallContext, call);
            }
        }

        private static void Receive(S50WebView2 view, string json)
        {
            object raw = new EngineArgs("ICoreWebView2WebMessageReceivedEventArgs", member => member == "get_Source" ? "https://intranet.test/" : json).GetTransparentProxy();
            var args = (CoreWebView2WebMessageReceivedEventArgs)typeof(CoreWebView2WebMessageReceivedEventArgs)
                .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object) }, null)
                .Invoke(new object[] { raw });
            typeof(S50WebView2).GetMethod("WebView_WebMessageReceived", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { view, args });
        }

        [Fact]
        public void TheHostControlAsksTheWebView2ControllerWhetherTheRuntimeIsThere()
        {
            // The host control of 009 loads this library by reflection; its controller finds no
            // runtime here, which the host reports with message (3), not (1) "could not load".
            var host = new CallaBex.S50.WebView.WebView(true);
            Assert.False(host._IsRunTimeInstalled());
            Assert.Contains("(3)", host._Mensaje_Error);
        }

        [Theory]
        [InlineData("120.0.2210.91", TipoWebViewInstalado.WebView2, true)]
        [InlineData("121.0.2220.3 dev", TipoWebViewInstalado.EdgeChromiumDev, true)]
        [InlineData("122.0.2229.0 canary", TipoWebViewInstalado.EdgeChromiumCanary, true)]
        [InlineData("", TipoWebViewInstalado.NoInstalado, false)]
        public void TheVersionStringTellsWhichRuntimeIsInstalled(string version, TipoWebViewInstalado kind, bool installed)
        {
            var loVersion = new VersionWebView(version);
            Assert.Equal(kind, loVersion._TipoWebViewInstalado);
            Assert.Equal(installed, loVersion._RuntimeInstalado);
        }

        [Fact]
        public void PageClicksAndKeysReachTheCallerAsMouseUpAndKeyPress()
        {
            var view = new S50WebView2 { _ResponseReceived = true };
            var mouseUps = new List<string>();
            char key = '\0';
            view._MouseUp += (tipo, valor, id) => mouseUps.Add(tipo + "|" + valor + "|" + id);
            view._KeyPress += e => key = e.KeyChar;

            Receive(view, "{\"Key\":\"mouseup\",\"Value\":{\"Button\":\"0\",\"Id\":\"btnOk\",\"Name\":\"ok\",\"TagName\":\"BUTTON\",\"InnerText\":\"Aceptar\"}}");
            Receive(view, "{\"Key\":\"keydown\",\"Value\":{\"KeyCode\":27}}");

            // A button with both id and name is reported once for each.
            Assert.Equal(new[] { "BUTTON|Aceptar|btnOk", "BUTTON|Aceptar|ok" }, mouseUps);
            Assert.Equal((char)27, key);
        }

        [Fact]
        public void PageMessagesAreIgnoredUnlessResponsesAreAskedFor()
        {
            var view = new S50WebView2();
            bool left = false;
            view._MouseLeave += () => left = true;

            Receive(view, "{\"Key\":\"mouseleave\",\"Value\":{}}");

            Assert.False(left);
        }

        [Fact]
        public void APostThatFailsDoesNotHoldUpTheNextOne()
        {
            var view = new S50WebView2();

            // Without the engine the request cannot be built, so each post fails.
            Task first = view.NavigateWithPost("https://intranet.test/a", new MemoryStream(), "Content-Type: application/json");
            Task second = view.NavigateWithPost("https://intranet.test/b", new MemoryStream(), "Content-Type: application/json");

            Assert.True(((IAsyncResult)second).AsyncWaitHandle.WaitOne(5000));
            Assert.True(first.IsFaulted);
            Assert.True(second.IsFaulted);
        }

        [Fact]
        public async Task NavigateAddsHttpsAndStopsWhereTheBrowserEngineIsMissing()
        {
            var view = new S50WebView2();
            var log = new List<string>();
            view._Log += log.Add;

            await view.Navigate("intranet.test/informe");

            Assert.Contains("EnsureHttps. Revisada la URL.", log);
            // Creating the engine needs the native WebView2 loader, which Mono lacks.
            Assert.Contains(log, l => l.StartsWith("Se ha producido un error en el método InitializeWebView."));
            Assert.Null(view.CoreWebView2);
        }
    }
}
