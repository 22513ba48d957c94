using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CallaBex.AutoUpdateClient.Configuration;
using CallaBex.AutoUpdateClient.Configuration.UI;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.RemotableObject;
using CallaBex.AutoUpdateClient.SettingConfiguration;
using Xunit;

namespace Tests.CallaBexAutoUpdateClientConfiguration
{
    public class FrmConfigurationTests
    {
        [Fact]
        public void TheOptionsWindowOpensAndShowsTheServiceStoppedWithoutAConnection()
        {
            // No connection settings stand beside the tests' connection library, so the window
            // loads without a service.
            using (var form = new FrmConfiguration())
            {
                form.Show();
                Application.DoEvents();

                Assert.Equal("Detenido", form.Controls.Find("lblStateService", true).Single().Text);
                Assert.NotNull(((PictureBox)form.Controls.Find("pbIcono", true).Single()).Image);
            }
        }

        // The list view leaves out the update client's own entry, so its rows and the list differ.
        [Fact]
        public void ModifyOpensTheApplicationOfTheSelectedRow()
        {
            var list = new EntityConfigurationList
            {
                new EntityConfiguration { ProductId = "Sage.UK.Central.AutoUpdateClient", FriendlyName = "Notificaciones" },
                new EntityConfiguration { ProductId = "CallaBex.PD.Sage50", FriendlyName = "Sage 50" },
            };
            string shown = null;
            using (var timer = new Timer { Interval = 100 })
            using (var form = new FrmAdvancedConfiguration(list, UpdateModes.Manual, UpdateModes.Manual, UpdateModes.Manual,
                AtTimeOfDay.At_14_Oclock, AtTimeOfDay.At_18_Oclock, AtTimeOfDay.At_22_Oclock, true, null, "", int.MinValue))
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<FrmApplicationConfiguration>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    shown = dialog.Controls.Find("txtProductId", true).Single().Text;
                    dialog.Close();
                };
                form.Show();
                Application.DoEvents();
                timer.Start();

                ((Button)form.Controls.Find("btnModify", true).Single()).PerformClick();
            }

            Assert.Equal("Sage 50", shown);
        }

        // The defaults the service hands out and the wizard reads back (WizardConfigurationMainForm)
        // check for updates every three hours when no settings file says otherwise.
        [Fact]
        public void TheDefaultSettingsOfTheServiceCheckForUpdatesEveryThreeHours()
        {
            var service = new RemotableObject();

            var wizard = (DefaultConfigurationWizard)new XmlSerializer(typeof(DefaultConfigurationWizard)).Deserialize(new StringReader(service.GetDefaultConfigurationWizard()));
            var general = (DefaultConfiguration)new XmlSerializer(typeof(DefaultConfiguration)).Deserialize(new StringReader(service.GetDefaultConfiguration()));

            Assert.Equal(TimeSpan.FromHours(3), wizard.PeriodForCheckFeeds);
            Assert.Equal(TimeSpan.FromHours(3), general.PeriodForCheckFeeds);
        }
    }
}
