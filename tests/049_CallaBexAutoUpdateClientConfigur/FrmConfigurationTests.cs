using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CallaBex.AutoUpdateClient.Configuration.UI;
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
