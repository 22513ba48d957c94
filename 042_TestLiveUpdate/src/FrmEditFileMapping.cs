using System.Drawing;
using System.Windows.Forms;

namespace TestLiveUpdate
{
    /// <summary>
    /// Edits the entity definitions text that FrmLiveUpdate writes into the shared mapping, in a
    /// larger box; OK hands the text back, Cancel keeps the old one.
    /// </summary>
    public class FrmEditFileMapping : Form
    {
        private TextBox txtText;

        public FrmEditFileMapping()
        {
            txtText = new TextBox();
            txtText.Multiline = true;
            // Enter starts a new line, as in the caller's text box, instead of pressing Accept.
            txtText.AcceptsReturn = true;
            txtText.ScrollBars = ScrollBars.Both;
            txtText.WordWrap = false;
            txtText.Dock = DockStyle.Fill;

            Button btnAccept = new Button();
            btnAccept.Text = "&Aceptar";
            btnAccept.DialogResult = DialogResult.OK;
            btnAccept.Dock = DockStyle.Bottom;

            Button btnCancel = new Button();
            btnCancel.Text = "&Cancelar";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Bottom;

            this.Text = "File mapping";
            this.ClientSize = new Size(640, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = btnAccept;
            this.CancelButton = btnCancel;
            this.Controls.Add(txtText);
            this.Controls.Add(btnAccept);
            this.Controls.Add(btnCancel);
        }

        public void SetText(string text)
        {
            txtText.Text = text;
        }

        public string GetText()
        {
            return txtText.Text;
        }
    }
}
