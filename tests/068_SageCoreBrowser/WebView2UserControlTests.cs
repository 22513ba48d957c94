using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Sage.Core.Browser;
using Xunit;

namespace Tests.SageCoreBrowser
{
    // These machines have no WebView2 runtime, so Initialize cannot create the engine; the engine's
    // events are handed to the control's own handlers as the engine would hand them.
    public class SageCoreBrowserTests
    {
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

        /// <summary>Engine arguments that keep what the control writes into them.</summary>
        private sealed class EngineState : RealProxy
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public EngineState(string rawInterface)
                : base(typeof(CoreWebView2).Assembly.GetType("Microsoft.Web.WebView2.Core.Raw." + rawInterface))
            {
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                string name = call.MethodName.Substring(4);
                if (call.MethodName.StartsWith("set_"))
                {
                    Values[name] = call.InArgs[0];
                    return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
                }
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                object value;
                if (!Values.TryGetValue(name, out value) && type.IsValueType)
                    value = Activator.CreateInstance(type);
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private static T Args<T>(string rawInterface, Func<string, object> answer)
        {
            object raw = new EngineArgs(rawInterface, answer).GetTransparentProxy();
            return (T)typeof(T).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object) }, null)
                .Invoke(new object[] { raw });
        }

        private static void Raise(WebView2UserControl control, string handler, object args)
        {
            typeof(WebView2UserControl).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { control, args });
        }

        [Fact]
        public void PageMessagesReachTheHostWithTheirSource()
        {
            var control = new WebView2UserControl();
            BrowserEventArgs received = null;
            control.WebMessageReceivedEvent += e => received = e;

            Raise(control, "CoreWebView2_WebMessageReceived", Args<CoreWebView2WebMessageReceivedEventArgs>(
                "ICoreWebView2WebMessageReceivedEventArgs", member => member == "get_Source" ? "https://mail.test/inbox" : "{\"sent\":true}"));

            Assert.Equal("{\"sent\":true}", received.Message);
            Assert.Equal("https://mail.test/inbox", received.Url);
        }

        [Fact]
        public void NavigationIsBusyFromStartUntilCompletion()
        {
            var control = new WebView2UserControl();
            string before = null;
            BrowserEventArgs error = null;
            control.BeforeNavigate += e => before = e.Url;
            control.NavigateError += e => error = e;

            Raise(control, "CoreWebView2_NavigationStarting", Args<CoreWebView2NavigationStartingEventArgs>(
                "ICoreWebView2NavigationStartingEventArgs", member => member == "get_uri" ? "https://mail.test/login" : 0));
            Assert.Equal("https://mail.test/login", before);
            Assert.True(control.IsBusy());

            // Without an engine the completed page's address cannot be read: that is reported as a
            // navigation error, and the control is no longer busy.
            Raise(control, "CoreWebView2_NavigationCompleted", null);
            Assert.False(control.IsBusy());
            Assert.NotNull(error);
            Assert.Null(control.Source);
        }

        [Fact]
        public void ShowingHtmlBeforeInitializeReportsNotInitialized()
        {
            var control = new WebView2UserControl();

            var ex = Assert.Throws<Exception>(() => control.SetInnerHtml("<p>hola</p>"));

            Assert.Contains("not been initialized", ex.Message);
        }

        [Fact]
        public void AHostThatCancelsBeforeNavigateStopsTheNavigation()
        {
            var control = new WebView2UserControl();
            control.BeforeNavigate += e => e.Cancel = e.Url.StartsWith("https://blocked.test/");
            var engine = new EngineState("ICoreWebView2NavigationStartingEventArgs");
            engine.Values["uri"] = "https://blocked.test/login";

            Raise(control, "CoreWebView2_NavigationStarting", typeof(CoreWebView2NavigationStartingEventArgs)
                .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object) }, null)
                .Invoke(new[] { engine.GetTransparentProxy() }));

            object cancel;
            Assert.True(engine.Values.TryGetValue("Cancel", out cancel));
            Assert.Equal(1, cancel);
        }

        [Fact]
        public void AStartThatFailsIsReportedAndLaterCallsSayNotInitialized()
        {
            BrowserEventArgs started = null;
            Exception navigate = null, script = null, error = null;
            ThreadExceptionEventHandler posted = (s, e) => error = e.Exception;
            var thread = new Thread(() =>
            {
                Application.ThreadException += posted;
                try
                {
                    using (var control = new WebView2UserControl())
                    {
                        control.InitializationCompletedEvent += e => started = e;
                        control.Initialize("es-ES", "");
                        for (int i = 0; i < 50 && started == null && error == null; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        navigate = Record.Exception(() => control.Navigate("https://mail.test/"));
                        script = Record.Exception(() => control.AddScriptToExecuteOnDocumentCreated("window.x = 1;"));
                        Application.DoEvents();
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    Application.ThreadException -= posted;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            Assert.True(thread.Join(30000));
            Assert.Null(error);
            Assert.NotNull(started);
            Assert.False(string.IsNullOrEmpty(started.Message));
            Assert.Contains("not been initialized", navigate?.Message);
            Assert.Contains("not been initialized", script?.Message);
        }
    }
}
