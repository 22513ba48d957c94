#region
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace CallaBex.Controls
{
    /// <summary>
    /// Form whose border, painting, creation parameters and window messages can be taken over by
    /// the form skin named in Style. Where no form skin is found, standard Windows Forms behaviour
    /// is used.
    /// </summary>
    public class Form : System.Windows.Forms.Form, IStyle, IForm
    {
        #region members

        // Windows message sent when the non-client area needs painting.
        private const int WM_NCPAINT = 0x85;

        // Windows message sent when the non-client area is activated or deactivated.
        private const int WM_NCACTIVATE = 0x86;

        // The private form skin instance.
        private ISkin _skin;

        // The CloseBox.
        private bool _closeBox = true;

        #endregion

        #region constructors

        /// <summary>
        /// Constructor. Called directly when this type is loaded using a designer.
        /// </summary>
        public Form()
        {
            // Initialize the void rectangles to indicate that the corresponding size box is not drawn in the next update
            this.CloseBoxBounds    = Rectangle.Empty;
            this.MaximizeBoxBounds = Rectangle.Empty;
            this.MinimizeBoxBounds = Rectangle.Empty;
        }

        /// <summary>
        /// Constructor. Called programmatically.
        /// </summary>
        /// <param name="style">
        /// The form skin name.
        /// </param>
        /// <param name="closeBox">
        /// Value indicating whether to show the CloseBox.
        /// </param>
        public Form(string style, bool closeBox = true) : this()
        {
            // Style is applied before CloseBox. CloseBox already defaults to true, so passing true
            // changes nothing and skips a second ApplyWindowStyle.
            this.Style    = style;
            this.CloseBox = closeBox;
        }

        #endregion

        #region methods

        /// <summary>
        /// Sets a specific skin for this Form.
        /// </summary>
        public string Style
        {
            get
            {
                // Reads as an empty string, never null, while no skin is held.
                return this._skin != null ? this._skin.OriginalName : "";
            }
            set
            {
                // Assigning the current skin's name again, in any letter case, does nothing, so
                // the child controls are not walked and the form is not refreshed. While no skin
                // is held, every assignment looks the skin up again.
                if(this._skin == null || !this._skin.OriginalName.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    // Set the form skin.
                    this._skin = SkinService.Skin(value);

                    // Initializes the border.
                    this.ApplyWindowStyle();

                    // Initialize the elements.
                    this.ApplyStyle(value, Controls);

                    // Refresh the content.
                    Refresh();
                }
            }
        }

        /// <summary>
        /// The internal setter swaps the skin without applying the window style, styling the
        /// children or repainting, unlike Style.
        /// </summary>
        public ISkin Skin
        {
            get
            {
                return this._skin;
            }
            internal set
            {
                this._skin = value;
            }
        }

        /// <summary>
        /// Shows or hides the Form CloseBox.
        /// </summary>
        public bool CloseBox
        {
            get
            {
                return this._closeBox;
            }
            set
            {
                if(this._closeBox != value)
                {
                    this._closeBox = value;
                    this.ApplyWindowStyle();
                }
            }
        }

        /// <summary>
        /// Gets and sets the closebox bounds.
        /// It holds the void rectangle value Rectangle.Empty when the closebox is not drawn.
        /// </summary>
        public Rectangle CloseBoxBounds { get; set; }

        /// <summary>
        /// Gets and sets the maximizebox bounds.
        /// It holds the void rectangle value Rectangle.Empty when the maximixebox is not drawn.
        /// </summary>
        public Rectangle MaximizeBoxBounds { get; set; }

        /// <summary>
        /// Gets and sets the minimizebox bounds.
        /// It holds the void rectangle value Rectangle.Empty when the minimizebox is not drawn.
        /// </summary>
        public Rectangle MinimizeBoxBounds { get; set; }

        public Image CloseBoxImage { get; set; }

        public Image MaximizeBoxImage { get; set; }

        public Image MinimizeBoxImage { get; set; }

        /// <summary>
        /// Forces the update of the form border and the repaint of the ncarea
        /// </summary>
        public void InvalidateNC()
        {
            // Forces the window to update the border
            ControlBox = ControlBox;

            // Forces the ncarea repaint
            ControlHelper.SendMessage(Handle, WM_NCPAINT, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// A form skin applies the window style itself; without one the border and non-client area
        /// are only refreshed. Called whenever Style or CloseBox actually changes.
        /// </summary>
        private void ApplyWindowStyle()
        {
            ISkinForm skin = SkinService.Form(this._skin);
            if(skin != null)
            {
                skin.DoApplyWindowStyle(this);
            }
            else
            {
                InvalidateNC();
            }
        }

        /// <summary>
        /// Helper assigns form style element-by-element.
        /// </summary>
        /// <param name="style"></param>
        /// <param name="controls"></param>
        private void ApplyStyle(string style, Control.ControlCollection controls)
        {
            // Recurses through every nested container, so styled controls inside panels also get
            // the style.
            foreach(Control control in controls)
            {
                if(control is IStyle)
                {
                    (control as IStyle).Style = style;
                }
                // A context menu strip is not in the Controls collection, so it needs its own
                // assignment.
                if(control.ContextMenuStrip != null & control.ContextMenuStrip is IStyle)
                {
                    (control.ContextMenuStrip as IStyle).Style = style;
                }
                if(control.Controls.Count > 0)
                {
                    this.ApplyStyle(style, control.Controls);
                }
            }
        }

        #endregion

        #region overrides

        /// <summary>
        /// Override to paint with the Form skin.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            ISkinForm skin = SkinService.Form(this._skin);
            // A true return means the skin painted the form, and base painting, including Paint
            // event handlers, is skipped.
            if(skin != null && skin.DoPaint(this, e))
            {
                return;
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Override the Form's WndProc to handle skin drawing messages.
        /// This override integrates with the ISkinForm.DoWndProc
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            bool intercepted = false;
            switch(m.Msg)
            {
                case WM_NCACTIVATE:
                    // For WM_NCACTIVATE the default processing always runs first and the skin acts
                    // afterwards. The flag stops base WndProc from running a second time below.
                    intercepted = true; // Intercept the WM_NCACTIVATE so the skin can act after the default processing
                    base.WndProc(ref m); // Call base wndproc first, then call DoWndProc
                    break;
            }

            ISkinForm skin = SkinService.Form(this._skin);
            // For any other message, a true return from the skin means the base WndProc never sees
            // it.
            if(skin != null && skin.DoWndProc(this, ref m)) return; // Skin will intercept the message if it applies.

            if(!intercepted) base.WndProc(ref m); // Let the base WndProc handle the message.
        }

        /// <summary>
        /// Override to apply custom creation parameters.
        /// This override integrates with the ISkinForm.DoCreateParams.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                ISkinForm skin = SkinService.Form(this._skin);
                if(skin != null)
                {
                    skin.DoCreateParams(this, ref createParams);
                }
                // Checked after the skin has adjusted the parameters, so the bit ORed in here
                // cannot be cleared by the skin.
                if(!this.CloseBox)
                {
                    // Hide the CloseBox
                    createParams.ClassStyle = (createParams.ClassStyle | 0x200);
                }
                return createParams;
            }
        }

        #endregion
    }
}
