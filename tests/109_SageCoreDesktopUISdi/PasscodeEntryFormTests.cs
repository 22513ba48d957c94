using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Sage.Core.Desktop.UI.Sdi;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace Tests.SageCoreDesktopUISdi
{
    public class PasscodePageTests
    {
        [Fact]
        public void APastedPasscodeKeepsOnlyItsDigitsAndEnablesOk()
        {
            using (var page = new PasscodePage())
            {
                Assert.False(page.OkEnabled);
                page.Passcode = "123-456-789";
                Assert.Equal("123456789", page.Passcode);
                Assert.True(page.OkEnabled);
            }
        }
    }

    public class DigitEntryControlTests
    {
        // The page handles each digit once: the box tells of a change once.
        [Fact]
        public void ADigitChangesTheBoxOnce()
        {
            using (var box = new DigitEntryControl())
            {
                int changes = 0;
                box.TextChanged += (s, e) => changes++;
                box.Text = "7";
                Assert.Equal(1, changes);
            }
        }
    }

    public class PasscodeEntryFormTests
    {
        class Provider : IDataProvider
        {
            public string Passcode;

            public IConsentDetails SubmitPasscode(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode)
            {
                Passcode = passcode;
                return new ConsentDetails
                {
                    Application = new Sage.Core.Desktop.UI.Sdi.Application { Name = "Stock sync", Domain = "sync.example.test" },
                    Developer = new Developer { Name = "Test developer", Email = "dev@example.test" }
                };
            }

            public IIntegrationDetails ApproveConsent(string appAdapterId, string connectivityAdapterId, string datasetId, string passcode)
            {
                return null;
            }
        }

        // Stands for the window thread's context, which the background lookup reports back
        // through: Mono's own one posts to the thread that first made it, which in a test run
        // may be another test's thread.
        class Posted : SynchronizationContext
        {
            readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> calls = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                calls.Enqueue(Tuple.Create(d, state));
            }

            public void Run()
            {
                Tuple<SendOrPostCallback, object> call;
                while (calls.TryDequeue(out call))
                    call.Item1(call.Item2);
            }
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TheFormOpensWithItsBoxesInARowAndAPasscodeBringsTheConsent()
        {
            var provider = new Provider();
            var previous = SynchronizationContext.Current;
            var posted = new Posted();
            try
            {
                using (var form = new PasscodeEntryForm("app", "conn", "ds", provider))
                {
                    form.Show();
                    Application.DoEvents();

                    // The nine boxes stand left to right in one row, inside the form and above OK.
                    var boxes = new[] { "txtDigit", "txtDigit2", "txtDigit3", "txtDigit4", "txtDigit5", "txtDigit6", "txtDigit7", "txtDigit8", "txtDigit9" }
                        .Select(n => Find<DigitEntryControl>(form, n)).ToArray();
                    var ok = Find<RoundedButton>(form, "btnOk");
                    for (int i = 1; i < boxes.Length; i++)
                    {
                        Assert.Equal(boxes[0].Top, boxes[i].Top);
                        Assert.True(boxes[i].Left >= boxes[i - 1].Right);
                    }
                    var last = form.RectangleToClient(boxes[8].RectangleToScreen(boxes[8].ClientRectangle));
                    Assert.True(form.ClientRectangle.Contains(last));
                    Assert.True(last.Bottom < form.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle)).Top);

                    for (int i = 0; i < boxes.Length; i++)
                        boxes[i].Text = (i + 1).ToString();
                    // Set here: under Mono, making the window's controls installs its own context.
                    SynchronizationContext.SetSynchronizationContext(posted);
                    ok.PerformClick();

                    var watch = Stopwatch.StartNew();
                    while (form.CurrentState != PasscodeEntryForm.State.PromptForConsent && watch.ElapsedMilliseconds < 10000)
                    {
                        posted.Run();
                        Application.DoEvents();
                    }

                    Assert.Equal("123456789", provider.Passcode);
                    Assert.Equal(PasscodeEntryForm.State.PromptForConsent, form.CurrentState);
                    Assert.Equal("Stock sync", Find<Label>(form, "lblApplication").Text);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
