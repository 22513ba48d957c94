using System;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  // The part of a skin for each kind of control. Each Do... method returns true where the skin
  // handled the event, so the control skips its standard behaviour.

  public interface ISkinButton
  {
    bool DoPaint(object sender, PaintEventArgs e);
  }

  public interface ISkinButtonGroup
  {
    bool DoPaint(object sender, PaintEventArgs e);
  }

  public interface ISkinCheckBox
  {
    bool DoPaint(object sender, PaintEventArgs e);
  }

  public interface ISkinComboBox
  {
    void DoMeasureDropDownHeight(object sender);

    bool DoWndProc(object sender, ref Message m);

    bool DoDrawItem(object sender, DrawItemEventArgs e);

    bool DoMeasureItem(object sender, MeasureItemEventArgs e);
  }

  public interface ISkinContextMenuStrip
  {
    bool DoPaint(object sender, PaintEventArgs e);

    bool DoDrawItem(object sender, PaintEventArgs e);
  }

  public interface ISkinDataGridView
  {
    bool DoPaint(object sender, PaintEventArgs e);

    bool DoWndProc(object sender, ref Message m);

    bool DoCellPainting(object sender, DataGridViewCellPaintingEventArgs e);

    bool DoColumnPainting(object sender, int columnIndex);

    bool DoCurrentCellPainting(object sender, EventArgs e);

    int DoMouseMove(object sender, MouseEventArgs e);

    /// <summary>
    /// The index of the column whose delete icon was clicked, else -1.
    /// </summary>
    int DoMouseClick(object sender, MouseEventArgs e);
  }

  public interface ISkinForm
  {
    System.Drawing.Color BackColor { get; set; }

    bool DoPaint(object sender, PaintEventArgs e);

    bool DoWndProc(object sender, ref Message m);

    void DoCreateParams(object sender, ref CreateParams cp);

    void DoApplyWindowStyle(object sender);
  }

  public interface ISkinGroupBox
  {
    bool DoPaint(object sender, PaintEventArgs e);

    bool DoMouseMove(object sender, MouseEventArgs e);

    bool DoMouseUp(object sender, MouseEventArgs e);
  }

  public interface ISkinListBox
  {
    bool DoDrawItem(object sender, DrawItemEventArgs e);

    bool DoMeasureItem(object sender, MeasureItemEventArgs e);

    int DoMouseMove(object sender, MouseEventArgs e);

    /// <summary>
    /// The index into Items whose delete area was clicked, else -1.
    /// </summary>
    int DoMouseClick(object sender, MouseEventArgs e);
  }

  public interface ISkinMessageToast
  {
    bool DoPaint(object sender, PaintEventArgs e);
  }

  public interface ISkinTextBox
  {
    bool DoWndProc(object sender, ref Message m);
  }
}
