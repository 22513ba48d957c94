/*
 * Stores the control's text and copies it into an attached text box, loading it as RTF only when
 * that box is exactly a RichTextBox and the value contains an RTF marker. Clicks from ewbutton
 * senders pass the button's caption to AfegirCaracter.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.botones.UserControls
{
    public partial class btLetrasTactiles : UserControl
    {
        private string _cTexto = "";

        public string _Texto
        {
            get { return _cTexto; }
            set
            {
                _cTexto = value;

                if (_potxtBox is null == false)
                {
                    // The exact type match sends RichTextBox subclasses to the plain Text branch.
                    if (_potxtBox.GetType() == typeof(RichTextBox) && value.Contains("\\rtf"))
                    {
                        _potxtBox.Rtf = value;
                    }
                    else
                    {
                        _potxtBox.Text = value;
                        // Scrolls the box so the caret stays in view after its text is replaced.
                        _potxtBox.ScrollToCaret();
                    }
                }
            }
        }

        public bool _Multiline
        {
            get { return _bMultiline; }
            set { _bMultiline = value; }
        }

        public btLetrasTactiles()
        {
            InitializeComponent();
        }

        private void btClicked_Click(object sender, EventArgs e)
        {
            ewbutton o = sender as ewbutton;

            // Senders that are not ewbutton instances are ignored.
            if (o is null) return;

            // Buttons with empty captions add nothing.
            if (string.IsNullOrEmpty(o.Text) == false)
                AfegirCaracter(o.Text);
        }
    }
}
