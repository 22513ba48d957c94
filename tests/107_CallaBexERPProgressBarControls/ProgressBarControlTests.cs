using System.Drawing;
using CallaBex.ERP.ProgressBar.Controls;
using Xunit;

namespace Tests.CallaBexERPProgressBarControls
{
    public class ProgressBarControlTests
    {
        [Fact]
        public void ValueStaysWithinTheLimitsAndTheBarPaints()
        {
            using (var bar = new ProgressBarControl { Width = 200, Height = 20 })
            {
                bar.MaxValue = 10;
                bar.Value = 5;
                bar.Value = 50;
                Assert.Equal(5, bar.Value);
                bar.MaxValue = 3;
                Assert.Equal(3, bar.Value);
                using (var bitmap = new Bitmap(200, 20))
                    bar.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 20));
                bar.ProgressBarStop();
            }
        }
    }
}
