/*
 * Panel whose painting is handed to a button-group painter looked up from the named skin. It falls
 * back to normal panel drawing when there is no painter or the painter returns false. Style does
 * the name lookup and repaints on change; Skin swaps the skin directly without repainting.
 */
using System;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  public class ButtonGroup : Panel, IStyle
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
      ISkinButtonGroup skinButtonGroup = SkinService.ButtonGroup(this._skin);
      if (skinButtonGroup != null && skinButtonGroup.DoPaint(this, e))
        return;
      base.OnPaint(e);
    }
  }
}
