using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  /// <summary>
  /// Base list-box skin holding normal and selected item colors and an item border color. Its draw
  /// and measure hooks return false and its mouse hooks return -1 until a subclass overrides them.
  /// </summary>
  public class SkinListBox : ISkinListBox
  {
    public Color BackColorNormal { get; set; }

    public Color BackColorSelected { get; set; }

    public Color ForeColorNormal { get; set; }

    public Color ForeColorSelected { get; set; }

    public Color BorderColorItem { get; set; }

    public virtual bool DoDrawItem(object sender, DrawItemEventArgs e)
    {
      return false;
    }

    public virtual bool DoMeasureItem(object sender, MeasureItemEventArgs e)
    {
      return false;
    }

    public virtual int DoMouseMove(object sender, MouseEventArgs e)
    {
      return -1;
    }

    public virtual int DoMouseClick(object sender, MouseEventArgs e)
    {
      return -1;
    }
  }
}
