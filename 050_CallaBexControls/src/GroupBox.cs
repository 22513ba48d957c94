/*
 * Group box that can collapse to a fixed 20-pixel height when GroupStyle is Expandable. Its
 * painter handles drawing, mouse move and mouse up, and returning true consumes the event. The
 * height to restore is recorded on each resize made while the box is expanded or not expandable.
 * SetHeight applies either that height or the minimum. Setting a non-expandable style forces
 * Expanded to true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  public class GroupBox : System.Windows.Forms.GroupBox, IStyle, IGroupBox
  {
		/// <summary>
		/// Height of a collapsed expandable box, in pixels.
		/// </summary>
		public const int ExpandedMinHeight = 20;

    private ISkin _skin;
    private GroupStyles _groupStyle = GroupStyles.Normal;
    /// <summary>
    /// Starts false, so a new box with the Normal style reports Expanded as false until GroupStyle
    /// or Expanded is set.
    /// </summary>
    private bool _expanded;
    /// <summary>
    /// Last height seen while expanded; it stays 40 until the first qualifying resize.
    /// </summary>
    private int _expandedHeight = 40;

    public string Style
    {
      get
      {
        if (this._skin != null)
          return this._skin.OriginalName;
        else
          return "";
      }
      set
      {
        if (this._skin != null && this._skin.OriginalName.Equals(value, StringComparison.OrdinalIgnoreCase))
          return;
        this._skin = SkinService.Skin(value);
        this.Invalidate();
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

    public GroupStyles GroupStyle
    {
      get
      {
        return this._groupStyle;
      }
      set
      {
        if (this._groupStyle == value)
          return;
        this._groupStyle = value;
        // If a new box is switched straight to Expandable, _expanded is still false, so the box
        // collapses at once.
        if (this._groupStyle != GroupStyles.Expandable)
          this._expanded = true;
        this.SetHeight();
      }
    }

    public bool Expanded
    {
      get
      {
        return this._expanded;
      }
      set
      {
        if (this._expanded == value)
          return;
        this._expanded = value;
        this.SetHeight();
      }
    }

    public Rectangle ExpandedBounds { get; set; }

    protected override void OnPaint(PaintEventArgs e)
    {
      ISkinGroupBox skinGroupBox = SkinService.GroupBox(this._skin);
      if (skinGroupBox != null && skinGroupBox.DoPaint(this, e))
        return;
      base.OnPaint(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      ISkinGroupBox skinGroupBox = SkinService.GroupBox(this._skin);
      if (skinGroupBox != null && skinGroupBox.DoMouseMove(this, e))
        return;
      base.OnMouseMove(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      ISkinGroupBox skinGroupBox = SkinService.GroupBox(this._skin);
      if (skinGroupBox != null && skinGroupBox.DoMouseUp(this, e))
        return;
      base.OnMouseUp(e);
    }

    protected override void OnResize(EventArgs e)
    {
			// A collapse itself triggers a resize, but it happens while collapsed, so the saved
			// height survives. Example: a 120-pixel box collapses to 20, and expanding sets it
			// back to 120.
			if (_groupStyle != GroupStyles.Expandable || _expanded)
				_expandedHeight = this.Height;
			base.OnResize(e);
    }

		private void SetHeight()
		{
			this.Height = (_groupStyle != GroupStyles.Expandable || _expanded ? _expandedHeight : ExpandedMinHeight);
			this.Invalidate();
		}
  }
}
