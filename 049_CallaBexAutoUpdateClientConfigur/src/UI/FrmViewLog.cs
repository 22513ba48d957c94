using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    /// <summary>
    /// Shows the service log that FrmConfiguration read, in a larger read-only window.
    /// </summary>
    public class FrmViewLog : Form
    {
        public FrmViewLog(string log)
        {
            TextBox txtLog = new TextBox();
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.WordWrap = false;
            txtLog.Dock = DockStyle.Fill;
            txtLog.Text = log;

            this.Text = "Log";
            this.ClientSize = new Size(700, 450);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(txtLog);
        }
    }
}
