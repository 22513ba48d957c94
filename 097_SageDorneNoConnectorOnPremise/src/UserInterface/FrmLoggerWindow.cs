using System.Drawing;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface
{
    /// <summary>
    /// Viewer of the connector's log file: the log text, read only, and a button that closes it.
    /// </summary>
    public class FrmLoggerWindow : Form
    {
        private readonly TextBox txtLog;
        private readonly Button btnOk;

        public FrmLoggerWindow(DorneNoConnectorTextPersonalizationBaseSXS textPersonalization)
        {
            txtLog = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Font = new Font(FontFamily.GenericMonospace, 9F),
                Dock = DockStyle.Fill
            };
            btnOk = new Button
            {
                Text = textPersonalization.GetPersonalizedText(TextStringIDs.LOG_FILE_VIEWER_OK_BUTTON),
                DialogResult = DialogResult.OK,
                Dock = DockStyle.Bottom
            };
            Text = textPersonalization.GetPersonalizedText(TextStringIDs.LOG_FILE_VIEWER_TITLE);
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = btnOk;
            Controls.Add(txtLog);
            Controls.Add(btnOk);
        }

        public void ShowLogMessage(string message)
        {
            txtLog.Text = message;
        }
    }
}
