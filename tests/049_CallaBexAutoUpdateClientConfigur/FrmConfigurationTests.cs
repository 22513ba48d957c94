using System.Linq;
using System.Windows.Forms;
using CallaBex.AutoUpdateClient.Configuration.UI;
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
    }
}
