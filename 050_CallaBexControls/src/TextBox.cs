/*
 * Text box whose look is handed to a skin looked up by style name. Setting Style swaps the skin
 * only when the name changes, and each window message goes to the default handler before the skin
 * sees it.
 */
#region
using System;
using System.Windows.Forms;
#endregion

namespace CallaBex.Controls
{
    public class TextBox : System.Windows.Forms.TextBox,IStyle
    {
        #region members

        // The private skin instance
        private ISkin _skin;
        #endregion

        #region constructors

        #endregion

        #region properties

        public string Style
        {
            get
            {
                return this._skin != null ? _skin.OriginalName : "";
            }
            set
            {
                // Reloads only when no skin is set or the name differs ignoring case, e.g. "Dark"
                // after "dark" keeps the current skin.
                if(this._skin == null || !this._skin.OriginalName.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    // Get the skin.
                    this._skin = SkinService.Skin(value);
                    
                    // Redraw the control.
                    this.Invalidate();
                }
            }
        }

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

        #endregion 

        #region methods
        #endregion

        #region overrides

        protected override void WndProc(ref Message m)
        {
            // Default handling runs first, so the skin acts on its result and cannot stop the
            // message from being processed.
            base.WndProc(ref m);
            ISkinTextBox skin = SkinService.TextBox(this._skin);
            if(skin != null)
            {
                skin.DoWndProc(this, ref m);
            }
        }
        #endregion

    }
}
