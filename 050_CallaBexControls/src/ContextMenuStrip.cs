using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  /// <summary>
  /// Context menu strip that lets the skin's context-menu painter draw over the strip and over its
  /// items. The strip is drawn normally first, and the painter then paints on top. Each added item,
  /// plus the direct drop-down children of an added menu item, gets a Paint handler that passes the
  /// item to the painter's DoDrawItem.
  /// </summary>
  public class ContextMenuStrip : System.Windows.Forms.ContextMenuStrip, IStyle
  {
    private ISkin _skin;

    public ContextMenuStrip()
    {
    }

    public ContextMenuStrip(IContainer container)
      : base(container)
    {
    }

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
      // Unlike the button controls, base drawing always runs, and DoPaint's result is ignored.
      base.OnPaint(e);
      ISkinContextMenuStrip skinContextMenuStrip = SkinService.ContextMenuStrip(this._skin);
      if (skinContextMenuStrip == null)
        return;
      skinContextMenuStrip.DoPaint(this, e);
    }

    protected override void OnItemAdded(ToolStripItemEventArgs e)
    {
      base.OnItemAdded(e);
      e.Item.Paint += new PaintEventHandler(this.Item_Paint);
      // Only one level of drop-down items is hooked, and only the items present when the parent is
      // added. Items added to that drop-down later get no handler.
      if (!(e.Item is ToolStripMenuItem) || !(e.Item as ToolStripMenuItem).HasDropDownItems)
        return;
      foreach (ToolStripItem toolStripItem in (e.Item as ToolStripMenuItem).DropDownItems)
        toolStripItem.Paint += new PaintEventHandler(this.Item_Paint);
    }

    protected override void OnItemRemoved(ToolStripItemEventArgs e)
    {
      base.OnItemRemoved(e);
      // Only the removed item itself is unhooked. Handlers attached to its drop-down children
      // stay.
      e.Item.Paint -= new PaintEventHandler(this.Item_Paint);
    }

    private void Item_Paint(object sender, PaintEventArgs e)
    {
      // The skin is read at paint time, so items hooked earlier follow a later Style change.
      ISkinContextMenuStrip skinContextMenuStrip = SkinService.ContextMenuStrip(this._skin);
      if (skinContextMenuStrip == null)
        return;
      skinContextMenuStrip.DoDrawItem(sender, e);
    }
  }
}
