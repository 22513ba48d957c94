/*
 * Collects a nine-digit numeric passcode through nine DigitEntryControls held in _textBoxes. Each
 * edit is filtered to digits, focus auto-advances to the next box, and OK is enabled only when
 * every box holds a character; filling the last box calls OnReadyToComplete to focus a button.
 * Passcode joins the boxes when read and spreads a string across them when written, which is how
 * PasteTextBox delivers clipboard text. The centre panel paints a drop shadow behind each box,
 * blue for the focused one, and is invalidated on every Enter and Leave so the shadow follows
 * focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Sage.Core.Desktop.UI.Rendering;
using Sage.Core.Desktop.UI.Sdi.Properties;

namespace Sage.Core.Desktop.UI.Sdi
{
    public partial class PasscodePage : PasscodePageBase
    {
        private static char[] _acceptableChars = "0123456789".ToCharArray();
        private List<DigitEntryControl> _textBoxes;
        private Exception _error;

        public PasscodePage()
        {
            this.InitializeComponent();

            // This list order, not the panel's Controls order, defines digit positions and the
            // auto-tab sequence.
            _textBoxes = new List<DigitEntryControl>() { this.txtDigit, this.txtDigit2, this.txtDigit3, this.txtDigit4, this.txtDigit5, this.txtDigit6, this.txtDigit7, this.txtDigit8, this.txtDigit9 };

            this.Title = Resources.PasscodeEntryTitle;
            this.Subtitle = Resources.PasscodeEntrySubtitle;

            // Clears the error label; EnableDisableControls then disables OK while any box is
            // empty.
            Error = null;
            this.EnableDisableControls();

            this.CentreControl = this.centrePanel;
        }

        public string Passcode
        {
            // Empty boxes contribute nothing, so if only the first three boxes hold 4, 5 and 6 the
            // result is "456".
            get { return Sanitize(String.Join("", _textBoxes.Select(t => t.Text))); }
            set
            {
                // Non-digits are dropped first, so "12-34" writes 1, 2, 3, 4 into the first four
                // boxes; characters past nine are ignored and boxes past the string's length keep
                // their text. Each assignment fires TextChanged, which moves focus onward.
                string s = Sanitize(value);

                var chars = s.ToCharArray();

                for (int i = 0; i < _textBoxes.Count && i < chars.Length; i++)
                    _textBoxes[i].Text = chars[i].ToString();
            }
        }

        public Exception Error
        {
            get { return _error; }
            set
            {
                _error = value;

                this.lblError.Text = (_error == null ? String.Empty : _error.Message);
            }
        }

        private void txtDigit_TextChanged(object sender, EventArgs e)
        {
            DigitEntryControl textBox = sender as DigitEntryControl;
            if (textBox == null)
                return;

            // sanitize and reset the input to only accept numbers.
            textBox.Text = Sanitize(textBox.Text);

            // we later check textBox.Text.Length to see if we are done entering the code
            if (textBox.Text.Length > 0)
                MoveToNextTextBox(textBox);

            // Runs after every edit, including deletions, so clearing a box disables OK again.
            EnableDisableControls();
        }

        private void EnableDisableControls()
        {
            this.OkEnabled = !_textBoxes.Any(t => t.Text.Length == 0);
        }

        private void MoveToNextTextBox(DigitEntryControl textBox)
        {
            // get the next textbox and have it take focus (i.e. auto tab)
            int pos = _textBoxes.IndexOf(textBox);
            // The last box has no successor, so OK's state is refreshed before OnReadyToComplete,
            // which checks btnOk.Enabled to choose where focus goes.
            if (pos < _textBoxes.Count - 1)
            {
                DigitEntryControl nextTextBox = _textBoxes[pos + 1];
                nextTextBox.Focus();
                // Selecting the existing text lets the next keystroke replace it, since each inner
                // box holds one character.
                nextTextBox.SelectAll();
            }
            else
            {
                this.EnableDisableControls();
                this.OnReadyToComplete();
            }
        }

        /// <summary>
        /// Removes every character other than 0-9; null or empty gives "". For example, "a1 2b3"
        /// gives "123".
        /// </summary>
        internal static String Sanitize(String value)
        {
            if (String.IsNullOrEmpty(value))
                return "";

            // remove any unacceptable chars.
            StringBuilder builder = new StringBuilder();
            foreach (char c in value.ToCharArray())
            {
                if (_acceptableChars.Contains(c))
                    builder.Append(c);
            }
            return builder.ToString();
        }

        private void centrePanel_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;

            ShadowRenderer shadow = new ShadowRenderer();
            ShadowRenderer focusedShadow = new ShadowRenderer();
            focusedShadow.ShadowColour = Color.FromArgb(25, 99, 246);
            
            // Shadows are drawn onto an off-screen bitmap the panel's size, then copied in one
            // DrawImage at the panel's origin.
            using (Bitmap renderSurface = new Bitmap(this.centrePanel.Width, this.centrePanel.Height))
            {
                using (Graphics renderGraphics = Graphics.FromImage(renderSurface))
                {
                    // Only DigitEntryControls get shadows; the error label is skipped.
                    foreach (DigitEntryControl child in panel.Controls.OfType<DigitEntryControl>())
                    {
                        Rectangle bounds = new Rectangle(child.Location, child.Size);
                        ((child.Focused) ? focusedShadow : shadow).RenderDropShadow(renderGraphics, bounds);
                    }
                
                    e.Graphics.DrawImage(renderSurface, Point.Empty);
                }
            }
        }

        protected internal override void OnShown()
        {
            base.OnShown();

            // Puts the caret in the first box once the page is shown.
            _textBoxes[0].Focus();
        }

        private void txtDigit_Enter(object sender, EventArgs e)
        {
            // Repaints so the blue shadow moves to the newly focused box.
            this.centrePanel.Invalidate();
        }

        private void txtDigit_Leave(object sender, EventArgs e)
        {
            this.centrePanel.Invalidate();
        }
    }
}
