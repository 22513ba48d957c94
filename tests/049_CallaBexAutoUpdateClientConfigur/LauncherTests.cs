using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CallaBex.AutoUpdateClient.Configuration.UI;
using Tests.SageCentralAutoUpdateManagerService;
using Xunit;

namespace Tests.CallaBexAutoUpdateClientConfiguration
{
    /// <summary>The update launcher's Main, run in this process with one switch; each step acts on its windows.</summary>
    public class LauncherTests : IClassFixture<LiveUpdateService>
    {
        readonly LiveUpdateService service;

        public LauncherTests(LiveUpdateService service) { this.service = service; }

        static T Single<T>() where T : Form { return Application.OpenForms.OfType<T>().Single(); }

        static T Find<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true).Single(); }

        static Button Wizard(string button) { return Find<Button>(Single<WizardConfigurationMainForm>(), button); }

        /// <summary>Runs Main on a thread of its own; each step runs on that thread once a window is up.</summary>
        static void Launch(string argument, params Action[] steps)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { Assembly.Load("CallaBex.AutoUpdateClient.Launcher").EntryPoint.Invoke(null, new object[] { new[] { argument } }); }
                catch (Exception ex) { error = ex; }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            try
            {
                for (int i = 0; i < 600 && !Application.OpenForms.Cast<Form>().Any(f => f.Visible); i++)
                    Thread.Sleep(100);
                foreach (Action step in steps)
                {
                    Thread.Sleep(500);
                    Application.OpenForms.Cast<Form>().Last().Invoke(step);
                }
            }
            catch (Exception ex)
            {
                error = ex;
                Application.OpenForms.Cast<Form>().LastOrDefault()?.Invoke((Action)(() =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList()) form.Dispose();
                }));
            }
            Assert.True(thread.Join(60000), "the launcher's window did not close");
            if (error != null) { throw new Exception("in the launcher", error); }
        }

        [Fact]
        public void ConfigOpensTheOptionsWindowAndWizardTheWizardOnItsFirstPage()
        {
            Launch("-WIZARD", () =>
            {
                var wizard = Single<WizardConfigurationMainForm>();
                Assert.IsType<WizardConfiguration0Form>(wizard.GetCurrentStepForm());
                Assert.True(wizard.GetCurrentStepForm().Visible);
                wizard.Dispose();
            });
            Launch("-CONFIG", () => Assert.True(Single<FrmConfiguration>().Visible), () => Single<FrmConfiguration>().Dispose());
        }

        [Fact]
        public void TheWizardWalkedToItsEndLeavesItsMarkAndTheChosenScheduleInTheService()
        {
            Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=Launcher.Product", "-VERSION=1.0", "-KEYFILE=" + Path.Combine(service.Root, "launcher.key")));
            // The launcher finds the service through the settings file beside its connection library.
            string config = Path.Combine(Path.GetDirectoryName(typeof(CallaBex.AutoUpdateClient.ConnectionService.ConnectionService).Assembly.Location),
                "CallaBex.AutoUpdateClient.ConnectionService.dll.config");
            File.WriteAllText(config, "<configuration><setting name=\"serverName\">127.0.0.1</setting><setting name=\"port\">" + service.Port + "</setting></configuration>");
            try
            {
                Launch("-WIZARD",
                    () => Wizard("btnNext").PerformClick(),
                    () =>
                    {
                        Find<ComboBox>(Single<WizardConfigurationMainForm>().GetCurrentStepForm(), "cboUpdateModeForCheckUpdates").SelectedIndex = 1;
                        Wizard("btnNext").PerformClick();
                    },
                    () =>
                    {
                        // Each application's own dialog, accepted as it opens; it shows modally, so after this step.
                        Form page = Single<WizardConfigurationMainForm>().GetCurrentStepForm();
                        page.BeginInvoke(Find<Button>(page, "btnModify").PerformClick);
                    },
                    () => Find<Button>(Single<FrmApplicationConfiguration>(), "btnAccept").PerformClick(),
                    () => Wizard("btnNext").PerformClick(),
                    () => Wizard("btnTerminateCancel").PerformClick());
            }
            finally { File.Delete(config); }

            Assert.True(service.Remote("GetMarkWizard").GetMarkWizard());
            var entities = new XmlDocument();
            entities.LoadXml(service.Remote("GetEntities").GetEntities());
            Assert.Equal("Automatic", entities.SelectSingleNode("//EntityConfiguration[ProductId='Launcher.Product']/UpdateModeForCheckUpdates").InnerText);
        }
    }
}
