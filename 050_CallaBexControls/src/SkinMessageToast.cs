/*
 * Default toast skin that, on each paint, copies the colors and icon for the toast's
 * MessageToastStyle onto the toast and draws a one-pixel border. The constructor sets light
 * background colors per style, black text and borders, icon panels matching the backgrounds, and
 * icons from the library resources; any of these can be replaced afterwards. DoPaint reports every
 * paint as handled.
 */
using CallaBex.Controls.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  public class SkinMessageToast : ISkinMessageToast
  {
    public Color BackColorInfo { get; set; }
    public Color BackColorWarning { get; set; }
    public Color BackColorError { get; set; }
    public Color BackColorSuccess { get; set; }
    public Color BorderColorInfo { get; set; }
    public Color BorderColorWarning { get; set; }
    public Color BorderColorError { get; set; }
    public Color BorderColorSuccess { get; set; }
    public Color ForeColorInfo { get; set; }
    public Color ForeColorWarning { get; set; }
    public Color ForeColorError { get; set; }
    public Color ForeColorSuccess { get; set; }
    public Color PanelIconBackColorInfo { get; set; }
    public Color PanelIconBackColorWarning { get; set; }
    public Color PanelIconBackColorError { get; set; }
    public Color PanelIconBackColorSuccess { get; set; }
    public Image PanelIconImageInfo { get; set; }
    public Image PanelIconImageWarning { get; set; }
    public Image PanelIconImageError { get; set; }
    public Image PanelIconImageSuccess { get; set; }
    public Image CloseImage { get; set; }

    public virtual bool DoPaint(object sender, PaintEventArgs e)
    {
      return this.DoGenericPaint(sender, e);
    }

    public SkinMessageToast()
    {
      this.BackColorInfo = Color.FromArgb(187, 221, 255);
      this.BackColorWarning = Color.FromArgb(byte.MaxValue, 249, 132);
      this.BackColorError = Color.FromArgb(byte.MaxValue, 185, 185);
      this.BackColorSuccess = Color.FromArgb(183, byte.MaxValue, 183);
      this.BorderColorInfo = Color.Black;
      this.BorderColorWarning = Color.Black;
      this.BorderColorError = Color.Black;
      this.BorderColorSuccess = Color.Black;
      this.ForeColorInfo = Color.Black;
      this.ForeColorWarning = Color.Black;
      this.ForeColorError = Color.Black;
      this.ForeColorSuccess = Color.Black;
      // Icon panel colors copy the background values once here. Later changes to a BackColor
      // property do not carry over to the matching panel color.
      this.PanelIconBackColorInfo = this.BackColorInfo;
      this.PanelIconBackColorWarning = this.BackColorWarning;
      this.PanelIconBackColorError = this.BackColorError;
      this.PanelIconBackColorSuccess = this.BackColorSuccess;
      this.PanelIconImageInfo = Resources.icon_information;
      this.PanelIconImageWarning = Resources.icon_warning;
      this.PanelIconImageError = Resources.icon_error;
      this.PanelIconImageSuccess = Resources.icon_success;
      this.CloseImage = Resources.icon_close;
    }

    private bool DoGenericPaint(object sender, PaintEventArgs e)
    {
      // The sender must be a MessageToast; any other object throws InvalidCastException here.
      MessageToast messageToast = (MessageToast) sender;
      Graphics graphics = e.Graphics;
      Color color;
      // Each listed style sets the background, text color, icon panel color and icon. An unlisted
      // value gets white and black, no icon and the Info border color.
      switch (messageToast.MessageToastStyle)
      {
        case MessageToastStyles.Warning:
          color = this.BorderColorWarning;
          // These assignments run on every paint, so the skin's colors replace any colors set on
          // the toast directly.
          messageToast.BackColor = this.BackColorWarning;
          messageToast.ForeColor = this.ForeColorWarning;
					messageToast.PanelIconBackColor = this.PanelIconBackColorWarning;
					messageToast.PanelIconImage = this.PanelIconImageWarning;
          break;
        case MessageToastStyles.Error:
          color = this.BorderColorError;
          messageToast.BackColor = this.BackColorError;
          messageToast.ForeColor = this.ForeColorError;
					messageToast.PanelIconBackColor = this.PanelIconBackColorError;
					messageToast.PanelIconImage = this.PanelIconImageError;
          break;
        case MessageToastStyles.Success:
          color = this.BorderColorSuccess;
          messageToast.BackColor = this.BackColorSuccess;
          messageToast.ForeColor = this.ForeColorSuccess;
					messageToast.PanelIconBackColor = this.PanelIconBackColorSuccess;
					messageToast.PanelIconImage = this.PanelIconImageSuccess;
          break;
        case MessageToastStyles.Information:
          color = this.BorderColorInfo;
          messageToast.BackColor = this.BackColorInfo;
          messageToast.ForeColor = this.ForeColorInfo;
					messageToast.PanelIconBackColor = this.PanelIconBackColorInfo;
					messageToast.PanelIconImage = this.PanelIconImageInfo;
          break;
        default:
          color = this.BorderColorInfo;
					messageToast.BackColor = Color.White;
					messageToast.ForeColor = Color.Black;
					messageToast.PanelIconBackColor = Color.White;
          messageToast.PanelIconImage = null;
          break;
      }
      // The close image is the same for every style.
      messageToast.CloseImage = this.CloseImage;
      using (Pen pen = new Pen(color))
      {
        Rectangle bounds = messageToast.Bounds;
        // Width - 1 and Height - 1 keep the right and bottom edges inside the control. For
        // example, a 200 x 50 toast gets a rectangle from (0,0) to (199,49).
        graphics.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
      }
      return true;
    }
  }
}
