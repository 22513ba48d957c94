/*
 * A radio button that can draw a bottom underline reflecting its state on top of the normal
 * painting. When _DrawUnderLines is on, OnPaint picks one of three pens after the base painting,
 * with checked taking precedence over hover and hover over the plain state. OnMouseEnter and
 * OnMouseLeave keep the hover flag and switch the cursor to a hand and back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Onboarding.UserControls
{
    public class RadioButtonOnBoarding : RadioButton
    {
        #region Attributes

        bool _lDrawUnderLines;

        #endregion

        #region Properties
         
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _DrawUnderLines
        {
            get
            {
                return _lDrawUnderLines;
            }
            set
            {
                // No repaint is requested here, so a change shows at the control's next paint.
                _lDrawUnderLines = value;
            }
        }

        private bool _lMouseEntering{ get; set; }
        #endregion

        #region Constructor

    
        public RadioButtonOnBoarding()
            : base()
        {
        }

        #endregion

        #region Overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e); 

            // With underlines off, the control paints exactly as a standard RadioButton.
            if (_lDrawUnderLines == false)
            {
                return;
            }

            // Order matters: a checked button keeps the 2-pixel dark green line even while the
            // mouse is over it; hover gives a 2-pixel lighter green line and the plain state a
            // 1-pixel light grey one.
            if (Checked)
            {
                DrawFocus(e);
            }
            else if (_lMouseEntering)
            {
                DrawEnter(e);
            }
            else
            {
                DrawNotSelected(e); 
            }
        }

        protected override void OnMouseEnter(System.EventArgs eventargs)
        {
            _lMouseEntering = true;
            base.OnMouseEnter(eventargs);

            // The hover and press back colours are reset to transparent on each enter;
            // FlatAppearance only affects the button when FlatStyle is Flat.
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            Cursor = Cursors.Hand;
        }
          
        protected override void OnMouseLeave(System.EventArgs eventargs)
        {
            _lMouseEntering = false;
            base.OnMouseLeave(eventargs);
            Cursor = Cursors.Default;
        }

        private void DrawFocus(PaintEventArgs e)
        {
            // Each pen is created for a single paint and disposed by the using block.
            using (Pen p = new Pen(Color.FromArgb(255, 0, 126, 69)))
            {
                p.Width = 2;
                DrawUnderline(p, e.Graphics);
            }
        }

        private void DrawEnter(PaintEventArgs e)
        {
            using(Pen p = new Pen(Color.FromArgb(255, 88, 192, 163)))
            {
                p.Width = 2;
                DrawUnderline(p, e.Graphics);
            }
        }

        private void DrawNotSelected(PaintEventArgs e)
        {
            using (Pen p = new Pen(Color.FromArgb(255, 237, 237, 237)))
            {
                p.Width = 1;
                DrawUnderline(p, e.Graphics);
            }
        }

        private void DrawUnderline(Pen pen, Graphics g)
        {
            var r = ClientRectangle;
            // Bottom is one past the last pixel row, so Bottom - 1 is the lowest visible row; the
            // line spans the full client width.
            g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
        }

        #endregion


        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "RadioButtonOnBoarding";
            this.Size = new System.Drawing.Size(403, 113);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion


    }
}
