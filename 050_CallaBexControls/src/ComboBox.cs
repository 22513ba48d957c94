/*
 * Combo box that switches to owner drawing while a skin is set, and hands item drawing, item
 * measuring and window messages to the skin's combo-box painter. Setting Style reconfigures the
 * draw mode and paint styles, then lets the painter measure the drop-down height, then repaints.
 * With no painter, each override falls back to standard behaviour.
 */
using System;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  public class ComboBox : System.Windows.Forms.ComboBox, IStyle
  {
    private ISkin _skin;

    public ComboBox()
    {
      this.CustomItemHeight = -1;
    }

    public string Style
    {
      get
      {
        if (this._skin != null)
          return this._skin.OriginalName;
        return "";
      }
      set
      {
        if (this._skin != null && this._skin.OriginalName.Equals(value, StringComparison.OrdinalIgnoreCase))
          return;
        this._skin = SkinService.Skin(value);
        // A null lookup result restores system drawing and turns UserPaint off.
        if (this._skin == null)
        {
          this.DrawMode = DrawMode.Normal;
          this.SetStyle(ControlStyles.UserPaint, false);
        }
        else
        {
          this.DrawMode = DrawMode.OwnerDrawVariable;
          this.DoubleBuffered = true;
          // Only the DropDownList style becomes fully user painted. The other styles get
          // owner-drawn items and double buffering only.
          if (this.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDownList)
          {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
          }
        }
        // Measuring runs after the draw mode is set, so the painter sees the final configuration.
        ISkinComboBox skinComboBox = SkinService.ComboBox(this._skin);
        if (skinComboBox != null)
          skinComboBox.DoMeasureDropDownHeight(this);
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

    public int CustomItemHeight { get; set; }

    public ComboBoxStyles ComboBoxStyle { get; set; }

    public string DisplayImageMember { get; set; }

    protected override void WndProc(ref Message m)
    {
      // The painter receives each message only after the default handling has processed it.
      base.WndProc(ref m);
      ISkinComboBox skinComboBox = SkinService.ComboBox(this._skin);
      if (skinComboBox == null)
        return;
      skinComboBox.DoWndProc(this, ref m);
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      ISkinComboBox skinComboBox = SkinService.ComboBox(this._skin);
      if (skinComboBox != null)
        skinComboBox.DoDrawItem(this, e);
      else
        base.OnDrawItem(e);
    }

    protected override void OnMeasureItem(MeasureItemEventArgs e)
    {
      ISkinComboBox skinComboBox = SkinService.ComboBox(this._skin);
      if (skinComboBox != null)
        skinComboBox.DoMeasureItem(this, e);
      else
        base.OnMeasureItem(e);
    }
  }
}
