#region
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace CallaBex.Controls
{
    /// <summary>
    /// List whose items are measured and painted by the skin when one is set. A click on an item's
    /// delete area can raise DeleteItemClicked instead of the normal click.
    /// </summary>
    public class ListBox : System.Windows.Forms.ListBox, IStyle
    {
        #region members

        // The private skin instance
        private ISkin _skin;

        #endregion

        #region constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ListBox()
        {
            // Initialize properties.
            this.CustomItemHeight = -1;
            // Both start at -1. Style puts CustomItemHeight back to -1 whenever the skin changes.
            this.CurrentIndex     = -1;
        }
        #endregion

        #region properties
        public string Style
        {
            get
            {
                return this._skin != null ? this._skin.OriginalName : "";
            }
            set
            {
                // Assigning the current skin's name again, in any letter case, is ignored. A skin
                // change also switches to owner-draw, or back to Normal when no skin is found.
                if(this._skin == null || !this._skin.OriginalName.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    // Get the skin.
                    this._skin = SkinService.Skin(value);

                    // Set the control drawmode base don skin.
                    this.DrawMode = this._skin == null ? DrawMode.Normal : DrawMode.OwnerDrawVariable;

                    // Re-layout the control.
                    this.CustomItemHeight = -1;

                    // Re-draw the control.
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

        /// <summary>
        /// Gets and sets the display delete member on the card list.
        /// </summary>
        public string DisplayDeleteMember
        {
            get; set;
        }

        public Image DisplayDeleteImage
        {
            get; set;
        }

        /// <summary>
        /// Get and set a the custom item height. This facilitates calculating the item height
        /// from a skin description and only the skin description. Otherwise one would need to manually
        /// measure item height value and set it at design time through the ItemHeight property.
        /// </summary>
        public int CustomItemHeight { get; set; }

        /// <summary>
        /// Keeps track of the currently selected item because SelectedIndexChanged event
        /// isn't capturable (well, can be, but it gets extremely complex). No need to
        /// keep track of all the rest.
        /// </summary>
        public int CurrentIndex { get; set; }

        #endregion 

        #region methods

        #endregion

        #region event handling
        /// <summary>
        /// Exposes the custom delete event.
        /// </summary>
        public event ListBoxItemClickedEventHandler DeleteItemClicked;

        /// <summary>
        /// Paints an item.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            ISkinListBox skin = SkinService.ListBox(this._skin);
            if(skin != null)
            {
                // With a skin, base OnDrawItem is not called, so DrawItem handlers do not fire.
                // The same holds for MeasureItem below.
                skin.DoDrawItem(this, e);
            }
            else
            {
                base.OnDrawItem(e);
            }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            ISkinListBox skin = SkinService.ListBox(this._skin);
            if(skin != null)
            {
                skin.DoMeasureItem(this, e);
            }
            else
            {
                base.OnMeasureItem(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            ISkinListBox skin = SkinService.ListBox(this._skin);
            if(skin != null)
            {
                skin.DoMouseMove(this, e);
            }
            // Base always runs after the skin, so MouseMove handlers still fire.
            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            ISkinListBox skin = SkinService.ListBox(this._skin);
            if(skin != null)
            {
                // The skin returns an index into Items, or -1 when no delete area was hit.
                int itemIndex = skin.DoMouseClick(this, e);
                // With no DeleteItemClicked subscriber, a delete hit falls through to the normal
                // click.
                if(itemIndex != -1 && this.DeleteItemClicked != null)
                {
                    this.DeleteItemClicked(this, new ListBoxItemClickedEventArgs() { Item = Items[itemIndex] });
                    // Skips base OnMouseClick, so MouseClick handlers do not see a delete click.
                    return;
                }
            }
            base.OnMouseClick(e);
        }
        #endregion 

    }

    /// <summary>
    /// Custom event argument for clicking an Item. ListBox.Items are not constrained so
    /// this simply provides a reference the selected object.
    /// </summary>
    public class ListBoxItemClickedEventArgs : EventArgs
    {
        /// <summary>
        /// The object taken from Items, of whatever type was added.
        /// </summary>
        public object Item { get; set; }
    }

    /// <summary>
    /// Represents the method that will handle a DeleteItemClicked event of a System.Windows.Forms.ListBox.
    /// </summary>
    public delegate void ListBoxItemClickedEventHandler(object sender, ListBoxItemClickedEventArgs e);
}
