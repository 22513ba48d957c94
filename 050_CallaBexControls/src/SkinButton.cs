/*
 * Base button skin holding background, border and text colors for the normal, selected, clicked
 * and disabled states. Its DoPaint returns false, so a Button using it draws itself normally
 * unless a subclass overrides DoPaint to paint and return true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  public class SkinButton : ISkinButton
  {
    public Color BackColorNormal { get; set; }

    public Color BackColorSelected { get; set; }

    public Color BackColorClicked { get; set; }

    public Color BackColorDisabled { get; set; }

    public Color BorderColorNormal { get; set; }

    public Color BorderColorSelected { get; set; }

    public Color BorderColorClicked { get; set; }

    public Color BorderColorDisabled { get; set; }

    public Color ForeColorNormal { get; set; }

    public Color ForeColorSelected { get; set; }

    public Color ForeColorClicked { get; set; }

    public Color ForeColorDisabled { get; set; }

    public virtual bool DoPaint(object sender, PaintEventArgs e)
    {
      return false;
    }
  }
}
