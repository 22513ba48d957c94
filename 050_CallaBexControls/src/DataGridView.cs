/*
 * Data grid that shares painting and mouse handling with a skin's grid painter and adds a
 * column-delete mode. Most overrides call the painter first and then the base handler. WndProc and
 * column selection call it after. A PropertyHelper stores the values that DataGridViewStyle and
 * AllowUserToDeleteColumn overwrite, so switching those modes back can restore them. When the
 * painter's click handler returns a column index, the grid raises DeleteItemClicked for that
 * column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  /// <summary>
  /// Caption and alignment for one row header, with alignment defaulting to MiddleLeft. The grid
  /// keeps these in RowHeaders but does not read them itself.
  /// </summary>
  public class DataGridViewRowHeader
  {
    public DataGridViewRowHeader()
    {
      this.Alignment = ContentAlignment.MiddleLeft;
    }

    public string Caption { get; set; }

    public ContentAlignment Alignment { get; set; }
  }

  public class DataGridView : System.Windows.Forms.DataGridView, IStyle
  {
    private ISkin _skin;
    private DataGridViewStyles _dataGridViewStyle;
    private bool _allowUserToDeleteColumn;
    private List<DataGridViewRowHeader> _rowHeaders;

    /// <summary>
    /// Raised from OnMouseClick with the column whose index the skin painter's DoMouseClick
    /// returns. Without a skin painter it is never raised.
    /// </summary>
    public event DataGridViewColumnEventHandler DeleteItemClicked;

    /// <summary>
    /// Holds saved property values under string keys such as "this.SelectionMode". Each Get call
    /// passes a default that is used when nothing was saved.
    /// </summary>
    private PropertyHelper _propertyHelper = new PropertyHelper();

    public DataGridView()
    {
      // New rows start 32 pixels tall.
      this.RowTemplate.Height = 32;
    }

    /// <summary>
    /// Columns and Rows force header visibility; any other style restores the visibility saved
    /// when the grid first left it, defaulting to true.
    /// </summary>
    public DataGridViewStyles DataGridViewStyle
    {
      get
      {
        return this._dataGridViewStyle;
      }
      set
      {
        if (this._dataGridViewStyle == value)
          return;
        // Saves the current header visibility before it is overwritten (the first saved value is
        // kept until it is restored), so a later switch to another style can restore it.
        this._propertyHelper.Add("this.ColumnHeadersVisible", (object) this.ColumnHeadersVisible);
        this._propertyHelper.Add("this.RowHeadersVisible", (object) this.RowHeadersVisible);
        this._dataGridViewStyle = value;
        // Example: a grid showing both headers that switches to Rows saves true and true, then
        // hides the column headers. A later switch to any style other than Columns or Rows brings
        // back true and true.
        if (this._dataGridViewStyle == DataGridViewStyles.Columns)
        {
          this.ColumnHeadersVisible = true;
          this.RowHeadersVisible = true;
        }
        else if (this._dataGridViewStyle == DataGridViewStyles.Rows)
        {
          this.ColumnHeadersVisible = false;
          this.RowHeadersVisible = true;
        }
        else
        {
          this.ColumnHeadersVisible = (bool) this._propertyHelper.Get("this.ColumnHeadersVisible", true, true);
          this.RowHeadersVisible = (bool) this._propertyHelper.Get("this.RowHeadersVisible", true, true);
        }
      }
    }

    public bool AllowUserToDeleteColumn
    {
      get
      {
        return this._allowUserToDeleteColumn;
      }
      set
      {
        if (this._allowUserToDeleteColumn == value)
          return;
        this._allowUserToDeleteColumn = value;
        // Enabling first saves SelectionMode and each column's SortMode, then makes every column
        // unsortable. That order matters because the grid rejects ColumnHeaderSelect while any
        // column has Automatic sorting.
        if (value)
        {
          this._propertyHelper.Add("this.SelectionMode", (object) this.SelectionMode);
          foreach (DataGridViewColumn column in this.Columns)
          {
            // The key is built from the column name, so columns sharing a Name share one entry.
            // Columns added after this point have no saved entry.
            this._propertyHelper.Add("this.Columns.SortMode." + column.Name, column.SortMode);
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
          }
          this.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }
        else
        {
          // Disabling restores the saved mode, or RowHeaderSelect if none was saved.
          this.SelectionMode = (DataGridViewSelectionMode) this._propertyHelper.Get("this.SelectionMode", DataGridViewSelectionMode.RowHeaderSelect, true);
          // If the restored mode is itself ColumnHeaderSelect, sort modes stay unsortable, since a
          // sortable column would clash with that mode.
          if (this.SelectionMode == DataGridViewSelectionMode.ColumnHeaderSelect)
            return;
          // A column with no saved entry becomes NotSortable.
          foreach (DataGridViewColumn column in this.Columns)
            column.SortMode = (DataGridViewColumnSortMode) this._propertyHelper.Get("this.Columns.SortMode." + column.Name, DataGridViewColumnSortMode.NotSortable, true);
        }
      }
    }

    public Image DisplayDeleteImage { get; set; }

    /// <summary>
    /// Created on first access, so the getter never returns null.
    /// </summary>
    public List<DataGridViewRowHeader> RowHeaders
    {
      get
      {
        if (this._rowHeaders == null)
          this._rowHeaders = new List<DataGridViewRowHeader>();
        return this._rowHeaders;
      }
    }

    public bool ShowRowHeaderSelected { get; set; }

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
        this.Tag = null;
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
      // The painter draws first and standard grid drawing always follows, so the painter cannot
      // suppress it.
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      if (skinDataGridView != null)
        skinDataGridView.DoPaint(this, e);
      base.OnPaint(e);
    }

    protected override void WndProc(ref Message m)
    {
      base.WndProc(ref m);
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      if (skinDataGridView == null)
        return;
      skinDataGridView.DoWndProc(this, ref m);
    }

    protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
    {
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      // The painter runs before the base raises CellPainting, so subscribers to that event run
      // after it.
      if (skinDataGridView != null)
        skinDataGridView.DoCellPainting(this, e);
      base.OnCellPainting(e);
    }

    protected override void SetSelectedColumnCore(int columnIndex, bool selected)
    {
      base.SetSelectedColumnCore(columnIndex, selected);
      // Only selection, not deselection, reaches the painter's DoColumnPainting.
      if (!selected)
        return;
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      if (skinDataGridView == null)
        return;
      skinDataGridView.DoColumnPainting(this, columnIndex);
    }

    protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
    {
      base.OnColumnHeaderMouseClick(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      if (skinDataGridView != null)
        skinDataGridView.DoMouseMove(this, e);
      base.OnMouseMove(e);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      if (skinDataGridView != null)
      {
        // DoMouseClick returns a column index, with -1 meaning nothing to report. Any other value
        // is used directly as an index into Columns.
        int index = skinDataGridView.DoMouseClick(this, e);
        if (index != -1 && this.DeleteItemClicked != null)
          this.DeleteItemClicked(this, new DataGridViewColumnEventArgs(this.Columns[index]));
      }
      base.OnMouseClick(e);
    }

    protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
    {
      // DoCurrentCellPainting is called when an editing control appears, when editing begins and
      // when it ends. Only begin-edit passes its real event arguments.
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      if (skinDataGridView != null)
        skinDataGridView.DoCurrentCellPainting(this, EventArgs.Empty);
      base.OnEditingControlShowing(e);
    }

    protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
    {
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      if (skinDataGridView != null)
        skinDataGridView.DoCurrentCellPainting(this, e);
      base.OnCellBeginEdit(e);
    }

    protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
    {
      ISkinDataGridView skinDataGridView = SkinService.DataGridView(this._skin);
      if (skinDataGridView != null)
        skinDataGridView.DoCurrentCellPainting(this, EventArgs.Empty);
      base.OnCellEndEdit(e);
    }
  }
}
