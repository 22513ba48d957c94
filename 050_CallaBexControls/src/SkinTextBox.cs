using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  /// <summary>
  /// Base text-box skin with normal and selected border colors; its DoWndProc does nothing and
  /// returns false.
  /// </summary>
  public class SkinTextBox : ISkinTextBox
  {
    public Color BorderColorNormal { get; set; }

    public Color BorderColorSelected { get; set; }

    public virtual bool DoWndProc(object sender, ref Message m)
    {
      return false;
    }
  }
}
