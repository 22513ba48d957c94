using System.Linq;
using System.Windows.Forms;
using TestLiveUpdate;
using Xunit;

namespace Tests.TestLiveUpdate
{
    public class FrmLiveUpdateTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TheTestFormOpensAndCreatingByFileMappingOffersItsRecords()
        {
            using (var form = new FrmLiveUpdate())
            {
                form.Show();
                Application.DoEvents();
                var mapping = Find<TextBox>(form, "txtFileMapping");
                Assert.False(mapping.Enabled);

                Find<RadioButton>(form, "rbCreateEntityByFileMapping").Checked = true;

                Assert.True(mapping.Enabled);
                Assert.Contains("@#@", mapping.Text);
                Assert.Equal("Create Entities", Find<Button>(form, "btnCreateEntity").Text);
            }
        }
    }
}
