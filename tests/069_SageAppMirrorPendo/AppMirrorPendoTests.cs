using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Sage.AppMirror.Pendo;
using Xunit;

namespace Tests.SageAppMirrorPendo
{
    // The worker renders through a WebView2 window; these machines have no WebView2 runtime, so the
    // mirror page never loads and what the worker builds and routes is checked instead.
    public class SageAppMirrorPendoTests
    {
        private sealed class TraceLines : TraceListener
        {
            public readonly List<string> Lines = new List<string>();
            public override void Write(string message) { }
            public override void WriteLine(string message) { lock (Lines) { Lines.Add(message); } }
        }

        private static OPWorker RunWorker()
        {
            IOPFactory factory = new OPFactory();
            OPAccount account = factory.CreateAccount("KEY-1", "ACC-1", "Contabilidad", "Escritorio", 2024, "ES", "Plus", 20991231);
            OPUser user = factory.CreateUser("USR-1", false, true, true, false);
            OPSettings settings = factory.CreateSettings();
            settings.IsDebug = true;
            settings.IsStaged = true;
            settings.Mode = "QA";
            return factory.CreateWorker(account).SetUser(user).RunSettings(settings);
        }

        [Fact]
        public void AReplayedGuideIsShownWithItsPageAddress()
        {
            OPWorker worker = RunWorker();
            OPGuideEventArgs shown = null;
            worker.ShowGuide += (s, a) => shown = a;

            worker.QueueReplay("sage-app-mirror://action/Ventas/Factura?pendo=G-1&name=Tour&steps=3&var_app_data_modeless=1");

            Assert.NotNull(shown);
            Assert.Equal("G-1", shown.Id);
            Assert.Equal("Ventas+Factura", shown.Key);
            Assert.True(shown.IsReplay);
            Assert.True(shown.IsWalkthrough);
            Assert.True(shown.WindowModeless);
            Assert.StartsWith("https://staged-qa-app-mirror.example/v1/page/?apiKey=KEY-1&user_id=USR-1&", shown.Url);
            Assert.Contains("&account_id=ACC-1&", shown.Url);
            Assert.Contains("&ipd=False&pendo=G-1#Ventas/Factura/", shown.Url);
        }

        [Fact]
        public void AGuideActionToQueueAnInteractionIsKeptByTheWorker()
        {
            OPWorker worker = RunWorker();
            OPGuideEventArgs shown = null;
            var actions = new List<string>();
            bool dismissed = false;
            worker.ShowGuide += (s, a) => shown = a;
            worker.GuideAction += (s, a) => actions.Add(a.Action);
            worker.GuideDismiss += (s, a) => dismissed = a.Dismissed;
            worker.QueueGuide("G-2", "Compras");
            var trace = new TraceLines();
            Trace.Listeners.Add(trace);
            try
            {
                shown.OnGuideAction("queue-interaction/Ventas/Factura");
                shown.OnGuideAction("open-help");
                shown.OnGuideDismiss(true);
            }
            finally
            {
                Trace.Listeners.Remove(trace);
            }

            Assert.Equal(new[] { "open-help" }, actions);
            Assert.Contains(trace.Lines, l => l.Contains("\tVentas\tFactura\tOPWorkerQueue\tQueueInteraction"));
            Assert.True(dismissed);
        }

        [Fact]
        public void AnInteractionWithAGuideDismissedForGoodIsQueuedAndTheGuideNotShownAgain()
        {
            OPWorker worker = RunWorker();
            var guide = OPGuideEventArgs.Create(worker, "G-4", "Compras", "Pedido", new Uri("https://guides.test/G-4"));
            worker.IPDGuides.Add(guide);
            guide.OnGuideDismiss(true);
            var shown = new List<OPGuideEventArgs>();
            worker.ShowGuide += (s, a) => shown.Add(a);
            var trace = new TraceLines();
            Trace.Listeners.Add(trace);
            try
            {
                worker.QueueInteraction("Compras", "Pedido");
            }
            finally
            {
                Trace.Listeners.Remove(trace);
            }

            Assert.Empty(shown);
            Assert.Contains(trace.Lines, l => l.Contains("\tCompras\tPedido\tOPWorkerQueue\tQueueInteraction"));
        }

        [Fact]
        public void AGuideDialogIsPresentedUntilTheDialogsAreClosed()
        {
            bool presenting = false, after = true;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var args = OPGuideEventArgs.Create(null, "G-3", "Ventas", "Factura", new Uri("https://guides.test/G-3"));
                    var factory = new UIFactory();
                    var timer = new System.Windows.Forms.Timer { Interval = 300 };
                    timer.Tick += (s, e) =>
                    {
                        timer.Stop();
                        presenting = factory.IsPresenting;
                        factory.CloseDialogs();
                    };
                    timer.Start();
                    Assert.Equal(0, UIFactory.ShowDialog(args, null));
                    after = factory.IsPresenting;
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            Assert.True(thread.Join(30000));
            Assert.Null(error);
            Assert.True(presenting);
            Assert.False(after);
        }
    }
}
