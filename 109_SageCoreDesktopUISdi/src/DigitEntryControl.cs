/*
 * Wraps a borderless single-character text box in a control that paints its own white background
 * and 2-pixel border, switching the border colour while the inner box has focus. The wrapper
 * forwards Text, Focused, SelectAll, TextChanged, Enter and Leave to the inner box, so a parent
 * can treat it as one field, and it re-centres the box vertically on each layout. The inner
 * PasteTextBox intercepts paste messages and, instead of pasting into itself, hands the clipboard
 * text to the nearest PasscodePage ancestor so the whole code can be filled at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Core.Desktop.UI.Sdi
{
    public class DigitEntryControl : UserControl
    {
        private PasteTextBox textBox1;

        #region properties

        public Color BorderColour { get; set; } = Color.FromArgb(226, 227, 229);

        public Color FocusedBorderColour { get; set; } = Color.FromArgb(25, 99, 246);

        #endregion properties
        #region OVERRIDE TextChanged
        
        public DigitEntryControl()
        {
            InitializeComponent();
        }
        
        public override string Text { get => textBox1.Text; set => textBox1.Text = value; }
        public override bool Focused => textBox1.Focused;

        #endregion OVERRIDE TextChanged
        
        #region drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, ClientRectangle);

            using (Pen borderPen = GetBorderPen())
            {
                e.Graphics.DrawRectangle(borderPen, ClientRectangle);
            }
            base.OnPaint(e);
        }

        private Pen GetBorderPen()
        {
            // Called on every paint, so the colour follows focus only because the Enter and Leave
            // handlers invalidate; the caller disposes the returned pen.
            return (textBox1.Focused) ? new Pen(this.FocusedBorderColour, 2.0f) : new Pen(this.BorderColour, 2.0f);
        }

        #endregion drawing
        public void SelectAll()
        {
            textBox1.SelectAll();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            this.OnTextChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Keeps the X set in InitializeComponent and centres Y; for example, a 30-pixel-high
            // control with a 15-pixel box puts the box at Y 7 by integer division.
            this.textBox1.Location = new Point(textBox1.Location.X, (this.Height - textBox1.Height) / 2);
        }

        private void textBox1_Enter(object sender, EventArgs e)
        {
            // Invalidate so the border repaints in the new colour, then raise the wrapper's own
            // Enter event for listeners on the wrapper.
            Invalidate();
            OnEnter(e);
        }
        private void textBox1_Leave(object sender, EventArgs e)
        {
            Invalidate();
            OnLeave(e);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new PasteTextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new Point(3, 3);
            this.textBox1.MaxLength = 1;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(144, 15);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            this.textBox1.Enter += new EventHandler(this.textBox1_Enter);
            this.textBox1.Leave += new EventHandler(this.textBox1_Leave);
            // 
            // DigitEntryControl
            // 
            this.Controls.Add(this.textBox1);
            this.Name = "DigitEntryControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class PasteTextBox : System.Windows.Forms.TextBox
    {
        private const int WM_PASTE = 0x0302;

        protected PasscodePage PasscodePage
        {
            get
            {
                Control control = this.Parent;
                while (control != null)
                {
                    if (control is PasscodePage)
                        return (control as PasscodePage);

                    control = control.Parent;
                }
                return null;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The paste message is consumed: base.WndProc is skipped, so the box itself never
            // receives the clipboard text, even with no PasscodePage ancestor or no text.
            if (m.Msg == WM_PASTE)
            {
                if (System.Windows.Forms.Clipboard.ContainsText())
                {
                    if (this.PasscodePage != null)
                        this.PasscodePage.Passcode = System.Windows.Forms.Clipboard.GetText();
                }
            }
            else
                base.WndProc(ref m);
        }
    }
}
