using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  /// <summary>
  /// Base form skin holding caption, border and font settings, plus the caption-button images in
  /// normal, deactivated, hover and pressed variants. The Get methods choose a button image from
  /// the enabled flag and the window state. The virtual hooks do nothing or return false until a
  /// subclass overrides them.
  /// </summary>
  public class SkinForm : ISkinForm
  {
    public Color BackColor { get; set; }

    public Color Caption { get; set; }

    public Color CaptionDeactivated { get; set; }

    public Color CaptionText { get; set; }

    public Color CaptionTextDeactivated { get; set; }

    public Font CaptionFont { get; set; }

    public Color BorderColor { get; set; }

    public Color BorderColorDeactivated { get; set; }

    public Image CloseButton { get; set; }

    public Image CloseButtonDeactivated { get; set; }

    public Image CloseButtonOver { get; set; }

    public Image CloseButtonDown { get; set; }

    public Image MaximizeButton { get; set; }

    public Image MaximizeButtonDeactivated { get; set; }

    public Image MaximizeButtonOver { get; set; }

    public Image MaximizeButtonDown { get; set; }

    public Image MinimizeButton { get; set; }

    public Image MinimizeButtonDeactivated { get; set; }

    public Image MinimizeButtonOver { get; set; }

    public Image MinimizeButtonDown { get; set; }

    public Image RestoreButton { get; set; }

    public Image RestoreButtonDeactivated { get; set; }

    public Image RestoreButtonOver { get; set; }

    public Image RestoreButtonDown { get; set; }

    /// <summary>
    /// Disabled gives the deactivated image. The Over and Down images are never chosen by these Get
    /// methods.
    /// </summary>
    public Image GetCloseButton(bool enabled)
    {
      if (!enabled)
        return this.CloseButtonDeactivated;
      return this.CloseButton;
    }

    public Image GetMaximizeButton(bool enabled, bool isMaximized)
    {
      // A maximized window shows the restore image in the maximize slot. For example, enabled and
      // maximized gives RestoreButton, and disabled and maximized gives RestoreButtonDeactivated.
      if (isMaximized)
      {
        if (!enabled)
          return this.RestoreButtonDeactivated;
        return this.RestoreButton;
      }
      if (!enabled)
        return this.MaximizeButtonDeactivated;
      return this.MaximizeButton;
    }

    public Image GetMinimizeButton(bool enabled, bool isMinimized)
    {
      // A minimized window also gets the restore images, so the minimize and maximize slots share
      // the same Restore properties.
      if (isMinimized)
      {
        if (!enabled)
          return this.RestoreButtonDeactivated;
        return this.RestoreButton;
      }
      if (!enabled)
        return this.MinimizeButtonDeactivated;
      return this.MinimizeButton;
    }

    /// <summary>
    /// DoPaint and DoWndProc return false, reporting that the hook did nothing.
    /// </summary>
    public virtual bool DoPaint(object sender, PaintEventArgs e)
    {
      return false;
    }

    public virtual bool DoWndProc(object sender, ref Message m)
    {
      return false;
    }

    /// <summary>
    /// CreateParams is passed by reference so an override can change the window styles; the base
    /// leaves it untouched.
    /// </summary>
    public virtual void DoCreateParams(object sender, ref CreateParams cp)
    {
    }

    public virtual void DoApplyWindowStyle(object sender)
    {
    }
  }
}
