/*
 * Check box whose painting is handed to a check-box painter looked up from the named skin. It
 * falls back to standard drawing when there is no painter or DoPaint returns false. Style does the
 * name lookup and repaints on change; Skin swaps the skin directly without repainting.
 */
using System;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  public class CheckBox : System.Windows.Forms.CheckBox, IStyle
  {
    private ISkin _skin;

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

    protected override void OnPaint(PaintEventArgs e)
    {
      ISkinCheckBox skinCheckBox = SkinService.CheckBox(this._skin);
      if (skinCheckBox != null && skinCheckBox.DoPaint(this, e))
        return;
      base.OnPaint(e);
    }
  }
}
