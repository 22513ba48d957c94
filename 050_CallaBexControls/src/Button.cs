/*
 * Windows Forms button whose drawing a skin can take over, with the skin chosen by name through
 * Style. The name is turned into an ISkin when Style is set, and the button painter is looked up
 * from that skin on each paint. A Pressed flag is set on key or mouse down and cleared on key or
 * mouse up or focus loss, so a painter can draw a pressed state; the button repaints only when the
 * flag changes.
 */
using System;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  public class Button : System.Windows.Forms.Button, IStyle, IPressed
  {
    private ISkin _skin;
    private bool _pressed;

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
        // Setting the same name again, in any letter case, keeps the current skin and skips the
        // repaint. With no skin, every assignment repeats the lookup.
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
      // Unlike Style, assigning here does not repaint.
      internal set
      {
        this._skin = value;
      }
    }

    public bool Pressed
    {
      get
      {
        return this._pressed;
      }
      set
      {
        if (this._pressed == value)
          return;
        this._pressed = value;
        this.Invalidate();
      }
    }

    protected override void OnKeyDown(KeyEventArgs kevent)
    {
      this.Pressed = true;
      base.OnKeyDown(kevent);
    }

    protected override void OnKeyUp(KeyEventArgs kevent)
    {
      this.Pressed = false;
      base.OnKeyUp(kevent);
    }

    protected override void OnMouseDown(MouseEventArgs mevent)
    {
      this.Pressed = true;
      base.OnMouseDown(mevent);
    }

    protected override void OnMouseUp(MouseEventArgs mevent)
    {
      this.Pressed = false;
      base.OnMouseUp(mevent);
    }

    protected override void OnLostFocus(EventArgs e)
    {
      // Clearing on focus loss stops the button from staying drawn as pressed when the release
      // never reaches it.
      this.Pressed = false;
      base.OnLostFocus(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // The painter is fetched on every paint, so a skin change shows on the next repaint. A
      // painter that returns false falls back to standard drawing.
      ISkinButton skinButton = SkinService.Button(this._skin);
      if (skinButton != null && skinButton.DoPaint(this, e))
        return;
      base.OnPaint(e);
    }
  }
}
