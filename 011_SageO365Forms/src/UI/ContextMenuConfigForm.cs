/*
 * A modal dialog for editing an ordered list of menu entries, each with a visible flag, a display
 * text and a URL, bound straight to the caller's `data.Items` list in a grid. Add, delete, move,
 * toggle, edit and drag-and-drop all change that shared list in place, then rebind the grid and
 * restore the current cell. Cell edits are checked during validation and again at end of edit,
 * which writes trimmed or prefixed values back into the item. OK runs a whole-list validation
 * first and only closes the dialog when it passes. Cancel closes it, but in-place edits already
 * made to the list remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Sage.O365Forms.Interfaces.Entities;
using Sage.O365Forms.Entities;
using Sage.O365Forms.Factories;
using System.Drawing;

namespace Sage.O365Forms.UI
{
    public class ContextMenuConfigForm : CallaBex.Controls.Form
    {
        /// <summary>
        /// Square of the system drag size centred on the last mouse-down over a row;
        /// Rectangle.Empty means the press was not on a row, so no drag may start.
        /// </summary>
        private Rectangle _dragBoxFromMouseDown;

        /// <summary>
        /// Row hit by the last mouse-down, or -1 when the press landed on a header or empty area;
        /// also the source row of a drop.
        /// </summary>
        private int _rowIndexFromMouseDown;

        /// <summary>
        /// Row under the pointer at drop time; a negative value means no row, and the drop is
        /// ignored.
        /// </summary>
        private int _rowIndexOfItemUnderMouseToDrop;

        private System.ComponentModel.IContainer components;

        private CallaBex.Controls.ButtonGroup buttonGroup;

        private CallaBex.Controls.Button buttonCancel;

        private CallaBex.Controls.Button buttonOK;

        private CallaBex.Controls.DataGridView dataGridViewApps;

        private CallaBex.Controls.Button buttonUpdate;

        private CallaBex.Controls.Button buttonAdd;

        private CallaBex.Controls.Button buttonDelete;

        private CallaBex.Controls.Button buttonMoveUp;

        private CallaBex.Controls.Button buttonMoveDown;

        private CallaBex.Controls.ContextMenuStrip contextMenuStripAdd;

        private System.Windows.Forms.DataGridViewCheckBoxColumn columnVisible;

        private System.Windows.Forms.DataGridViewTextBoxColumn columnText;

        private System.Windows.Forms.DataGridViewTextBoxColumn columnURL;

        /// <summary>
        /// Caller-owned data; its Items list is the grid's data source and is edited in place by
        /// every operation in the form.
        /// </summary>
        private IContextMenuFormData _data;

        private O365AppsFactory _O365AppsFactory;

        /// <summary>
        /// Creates the factory on first access and reuses it after that; it supplies the default
        /// apps and decides which entries may have an empty URL.
        /// </summary>
        private O365AppsFactory O365AppsFactory => (this._O365AppsFactory = this._O365AppsFactory ?? new O365AppsFactory());

        /// <summary>
        /// Binds the grid to the caller's list and wires every handler. The add menu is filled
        /// before its click handler is attached. Focus goes to the grid only when there is at least
        /// one row.
        /// </summary>
        public ContextMenuConfigForm(IContextMenuFormData data)
        {
            this._data = data;
            this.InitializeComponent();
            // Turning off column generation keeps the grid to the three designer columns, whatever
            // other properties the items expose.
            this.dataGridViewApps.AutoGenerateColumns = false;
            this.dataGridViewApps.MultiSelect = false;
            this.dataGridViewApps.DataSource = data.Items;
            this.dataGridViewApps.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewApps_CellMouseUp);
            this.dataGridViewApps.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DataGridViewApps_CellValidating);
            this.dataGridViewApps.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewApps_CellBeginEdit);
            this.dataGridViewApps.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewApps_CellEndEdit);
            this.dataGridViewApps.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewApps_RowEnter);
            this.dataGridViewApps.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataGridViewApps_KeyUp);
            this.dataGridViewApps.AllowDrop = true;
            this.dataGridViewApps.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridViewApps_MouseDown);
            this.dataGridViewApps.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DataGridViewApps_MouseMove);
            this.dataGridViewApps.DragDrop += new System.Windows.Forms.DragEventHandler(this.DataGridViewApps_DragDrop);
            this.dataGridViewApps.DragOver += new System.Windows.Forms.DragEventHandler(this.DataGridViewApps_DragOver);
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            this.buttonUpdate.Click += new System.EventHandler(this.ButtonUpdate_Click);
            this.buttonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            this.buttonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            this.buttonMoveUp.Click += new System.EventHandler(this.ButtonMoveUp_Click);
            this.buttonMoveDown.Click += new System.EventHandler(this.ButtonMoveDown_Click);
            this.LoadContextMenuStripAdd();
            this.contextMenuStripAdd.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenuStripAdd_ItemClicked);
            if (this._data.Items.Count > 0)
            {
                this.dataGridViewApps.Select();
            }
        }

        /// <summary>
        /// Copies the form's style to the drop-down menu before base loading, so the menu matches
        /// the form when first shown.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            this.contextMenuStripAdd.Style = this.Style;
            base.OnLoad(e);
        }

        private void ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a form shown as a dialog. Changes already written into
            // the shared list are not undone.
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            // ValidateData throws on the first problem it finds. The message is shown and
            // DialogResult stays unset, so the dialog remains open with the offending cell
            // selected.
            try
            {
                this.ValidateData();
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void ButtonUpdate_Click(object sender, System.EventArgs e)
        {
            this.UpdateOption();
        }

        private void ButtonAdd_Click(object sender, System.EventArgs e)
        {
            this.ShowContextMenuStripAdd();
        }

        private void ButtonDelete_Click(object sender, System.EventArgs e)
        {
            // EnableButtons(null) rebuilds the button state from whatever cell became current
            // after the row was removed.
            this.DeleteOption();
            this.EnableButtons(null);
        }

        private void ButtonMoveDown_Click(object sender, System.EventArgs e)
        {
            this.MoveDownOption();
        }

        private void ButtonMoveUp_Click(object sender, System.EventArgs e)
        {
            this.MoveUpOption();
        }

        private void DataGridViewApps_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // Only the check-box column reacts to a click. CellBeginEdit cancels editing there, so
            // the value is flipped directly by UpdateOption.
            if (e.ColumnIndex != this.columnVisible.Index)
            {
                return;
            }
            this.UpdateOption();
        }

        private void DataGridViewApps_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            // Validation is skipped unless an editor is open, so moving between cells without
            // editing never triggers the checks or their message boxes.
            if (!this.dataGridViewApps.CurrentCell.IsInEditMode)
            {
                return;
            }
            if (e.ColumnIndex == this.columnText.Index)
            {
                this.CheckOptionName(e);
            }
            if (e.ColumnIndex == this.columnURL.Index)
            {
                this.CheckOptionURL(e);
            }
        }

        private void ContextMenuStripAdd_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            this.DoContextMenuStripAddItemClicked(e);
        }

        private void DataGridViewApps_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            // Cancelling the edit on the check-box column means it is never edited through the
            // grid's editor, and the buttons stay usable. Editing any other column disables all
            // buttons until the edit ends.
            if (e.ColumnIndex == this.columnVisible.Index)
            {
                e.Cancel = true;
                this.EnableButtons(null);
                return;
            }
            this.DisableButtons();
        }

        private void DataGridViewApps_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Runs the same check again on the committed value. A true result means the value was
            // rejected, so the editor is reopened with its text selected and the buttons stay
            // disabled.
            if (this.dataGridViewApps.CurrentRow != null)
            {
                bool flag = false;
                if (e.ColumnIndex == this.columnText.Index)
                {
                    flag = this.CheckOptionName(e.RowIndex, (this.dataGridViewApps.CurrentCell.Value ?? "").ToString());
                }
                else if (e.ColumnIndex == this.columnURL.Index)
                {
                    flag = this.CheckOptionURL(e.RowIndex, (this.dataGridViewApps.CurrentCell.Value ?? "").ToString());
                }
                if (flag)
                {
                    this.dataGridViewApps.BeginEdit(true);
                    return;
                }
            }
            this.EnableButtons(null);
        }

        private void DataGridViewApps_RowEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Uses the event's row index for the move-button limits rather than the current cell.
            this.EnableButtons(e);
        }

        private void DataGridViewApps_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Space on the check-box column toggles the flag the same way a click does, and
                // EndEdit commits the change. Any exception is swallowed and leaves the grid as it
                // was.
                if (e.KeyCode == System.Windows.Forms.Keys.Space)
                {
                    System.Windows.Forms.DataGridViewCell currentCell = this.dataGridViewApps.CurrentCell;
                    if (currentCell != null && currentCell.ColumnIndex == this.columnVisible.Index)
                    {
                        UpdateOption();
                        this.dataGridViewApps.EndEdit();
                    }
                }
                this.Refresh();
            }
            catch
            {
            }
        }

        private void DataGridViewApps_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A drag starts only while the left button is held, the press was on a row, and
                // the pointer has left the drag box. The row object itself is the drag payload.
                if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left && this._dragBoxFromMouseDown != System.Drawing.Rectangle.Empty && !this._dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    this.dataGridViewApps.DoDragDrop(this.dataGridViewApps.Rows[this._rowIndexFromMouseDown], System.Windows.Forms.DragDropEffects.Move);
                }
            }
            catch
            {
            }
        }

        private void DataGridViewApps_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Example: with a 4×4 drag size, a press at (100,50) gives a box at (98,48) of
                // size 4×4. Moving to (103,50) leaves the box and starts a drag.
                this._rowIndexFromMouseDown = this.dataGridViewApps.HitTest(e.X, e.Y).RowIndex;
                if (this._rowIndexFromMouseDown != -1)
                {
                    System.Drawing.Size dragSize = System.Windows.Forms.SystemInformation.DragSize;
                    this._dragBoxFromMouseDown = new System.Drawing.Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
                }
                else
                {
                    this._dragBoxFromMouseDown = System.Drawing.Rectangle.Empty;
                }
                this.Refresh();
            }
            catch
            {
            }
        }

        private void DataGridViewApps_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Any position is accepted during the drag, and DragDrop decides whether the drop
            // lands on a row.
            e.Effect = System.Windows.Forms.DragDropEffects.Move;
        }

        private void DataGridViewApps_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                // Drag-event coordinates are screen coordinates, so they are converted to grid
                // client coordinates before hit testing.
                var point = this.dataGridViewApps.PointToClient(new System.Drawing.Point(e.X, e.Y));
                this._rowIndexOfItemUnderMouseToDrop = this.dataGridViewApps.HitTest(point.X, point.Y).RowIndex;

                if (e.Effect == System.Windows.Forms.DragDropEffects.Move && this._rowIndexOfItemUnderMouseToDrop >= 0)
                {
                    var list = _data.Items;
                    var item = list[this._rowIndexFromMouseDown];
                    var columnIndex = this.dataGridViewApps.CurrentCell.ColumnIndex;

                    // Removing first and then inserting at the target index leaves the item
                    // exactly at the row it was dropped on. Example: [A,B,C,D], drag A to row 2:
                    // [B,C,D], then [B,C,A,D]. Drag D to row 1: [A,B,C], then [A,D,B,C].
                    list.RemoveAt(this._rowIndexFromMouseDown);
                    list.Insert(this._rowIndexOfItemUnderMouseToDrop, item);

                    // Clearing DataSource before reassigning the same list makes the grid rebuild
                    // its rows from the new order. The previous column is then kept on the moved
                    // row.
                    this.dataGridViewApps.DataSource = null;
                    this.dataGridViewApps.DataSource = list;
                    this.dataGridViewApps.CurrentCell = this.dataGridViewApps[columnIndex, this._rowIndexOfItemUnderMouseToDrop];
                }
            }
            catch
            {
            }
        }

        private bool IsTextDefined(string newValue, string oldValue)
        {
            // Returns false when the new text equals the row's own old text ignoring case and
            // surrounding spaces; for example, old "Word" and new " word " is not a duplicate.
            // Otherwise it does a case-insensitive search of every item's Text against the raw new
            // value.
            if (string.Compare(newValue.Trim(), oldValue.Trim(), true) == 0)
            {
                return false;
            }
            return _data.Items.Find(x => string.Compare(x.Text, newValue, true) == 0) != null;
        }

        private void UpdateOption()
        {
            try
            {
                // The check-box cell is toggled by writing its value directly; a null value fails
                // the cast and is swallowed. Other columns open the editor without selecting the
                // existing text.
                if (this.dataGridViewApps.CurrentCell.ColumnIndex == this.columnVisible.Index)
                {
                    var value = (bool)this.dataGridViewApps.CurrentCell.Value;
                    this.dataGridViewApps.CurrentCell.Value = !value;
                }
                else
                {
                    this.dataGridViewApps.BeginEdit(false);
                }
            }
            catch
            {
            }
        }

        private void AddOption(IContextMenuFormDataItem item = null)
        {
            try
            {
                // With no item, a blank entry is created whose Name is a fresh GUID string, so
                // lookups by Name never match a default app.
                if (item == null)
                {
                    item = new ContextMenuFormDataItem
                    {
                        Name = System.Guid.NewGuid().ToString(),
                        Text = "",
                        Url = ""
                    };
                }

                var list = _data.Items;
                list.Add(item);

                this.dataGridViewApps.DataSource = null;
                this.dataGridViewApps.DataSource = list;
                // The new item is always last, so its Text cell becomes current. The editor opens
                // only when the text is empty, which is the case for blank entries but not for
                // default apps.
                this.dataGridViewApps.CurrentCell = this.dataGridViewApps[this.columnText.Index, list.Count - 1];
                if (string.IsNullOrEmpty(item.Text))
                {
                    this.dataGridViewApps.BeginEdit(true);
                }
            }
            catch
            {
            }
        }

        private void DeleteOption()
        {
            try
            {
                var row = this.dataGridViewApps.CurrentRow;
                if (row != null)
                {
                    var rowIndex = row.Index;
                    var columnIndex = this.dataGridViewApps.CurrentCell.ColumnIndex;

                    // Removes the row's bound item from the shared list, then rebinds. If the
                    // deleted row was last, the selection steps back one: with 3 rows, deleting
                    // row 2 leaves 2 rows and selects row 1. An emptied list leaves no current
                    // cell.
                    var item = (IContextMenuFormDataItem)row.DataBoundItem;
                    var list = _data.Items;
                    list.Remove(item);

                    this.dataGridViewApps.DataSource = null;
                    this.dataGridViewApps.DataSource = list;

                    if (list.Count > 0)
                    {
                        if (rowIndex >= list.Count)
                        {
                            rowIndex--;
                        }
                        this.dataGridViewApps.CurrentCell = this.dataGridViewApps[columnIndex, rowIndex];
                    }
                }
            }
            catch
            {
            }
        }

        private void MoveDownOption()
        {
            try
            {
                var row = this.dataGridViewApps.CurrentRow;
                if (row != null)
                {
                    var rowIndex = row.Index;
                    var columnIndex = this.dataGridViewApps.CurrentCell.ColumnIndex;

                    var item = (IContextMenuFormDataItem)row.DataBoundItem;
                    var list = _data.Items;
                    // Does nothing on the last row. Example: [A,B,C] moving B gives [A,C], then
                    // inserting at 2 gives [A,C,B], and the same column in row 2 becomes current.
                    if (row.Index + 1 < list.Count)
                    {
                        list.Remove(item);
                        list.Insert(rowIndex + 1, item);

                        this.dataGridViewApps.DataSource = null;
                        this.dataGridViewApps.DataSource = list;
                        this.dataGridViewApps.CurrentCell = this.dataGridViewApps[columnIndex, rowIndex + 1];
                    }
                }
            }
            catch
            {
            }
        }

        private void MoveUpOption()
        {
            try
            {
                var row = this.dataGridViewApps.CurrentRow;
                if (row != null)
                {
                    var rowIndex = row.Index;
                    var columnIndex = this.dataGridViewApps.CurrentCell.ColumnIndex;

                    var item = (IContextMenuFormDataItem)row.DataBoundItem;
                    var list = _data.Items;
                    // Does nothing on the first row. Otherwise it mirrors MoveDownOption,
                    // inserting at rowIndex − 1 after removal.
                    if (row.Index - 1 >= 0)
                    {
                        list.Remove(item);
                        list.Insert(rowIndex - 1, item);

                        this.dataGridViewApps.DataSource = null;
                        this.dataGridViewApps.DataSource = list;
                        this.dataGridViewApps.CurrentCell = this.dataGridViewApps[columnIndex, rowIndex - 1];
                    }
                }
            }
            catch
            {
            }
        }

        private void CheckOptionName(System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            // Cancel keeps the editor open, so the user cannot leave an invalid name.
            e.Cancel = CheckOptionName(e.RowIndex, (e.FormattedValue ?? "").ToString());
        }

        /// <summary>
        /// Returns true to reject the value, when it is blank or duplicates another entry's text.
        /// On acceptance it writes the trimmed text into the bound item. Any exception counts as
        /// acceptance.
        /// </summary>
        private bool CheckOptionName(int rowIndex, string newValue)
        {
            try
            {

                var item = (IContextMenuFormDataItem)this.dataGridViewApps.Rows[rowIndex].DataBoundItem;
                if (string.IsNullOrWhiteSpace(newValue))
                {
                    return true;
                }

                if (IsTextDefined(newValue, item.Text))
                {
                    System.Windows.Forms.MessageBox.Show($"La aplicación '{newValue}' está repetida.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return true;
                }
                item.Text = newValue.Trim();
                return false;
            }
            catch
            {
                return false;
            }
        }

        private void CheckOptionURL(System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            e.Cancel = CheckOptionURL(e.RowIndex, (e.FormattedValue ?? "").ToString());
        }

        private bool CheckOptionURL(int rowIndex, string newUrl)
        {
            try
            {
                var item = (IContextMenuFormDataItem)this.dataGridViewApps.Rows[rowIndex].DataBoundItem;

                // A blank URL is rejected unless the factory reports the entry's Name as a default
                // app. Default apps may keep an empty URL.
                if (string.IsNullOrWhiteSpace(newUrl))
                {
                    if (!O365AppsFactory.IsDefaultApp(item.Name))
                    {
                        return true;
                    }
                }
                else
                {
                    newUrl = newUrl.Trim();
                    if (!newUrl.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
                    {
                        newUrl = "http://" + newUrl;
                        item.Url = newUrl;
                    }
                    if (!System.Uri.IsWellFormedUriString(newUrl, System.UriKind.Absolute))
                    {
                        System.Windows.Forms.MessageBox.Show("Debe informar una URL válida.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        private void LoadContextMenuStripAdd()
        {
            // One menu entry per default app, with the app object kept in Tag. Adding "-" produces
            // a separator. The final entry has no Tag, and the click handler treats that as a
            // request for a blank custom entry.
            O365AppsFactory.GetDefaultApps().ForEach(x => contextMenuStripAdd.Items.Add(x.Text).Tag = x);
            contextMenuStripAdd.Items.Add("-");
            contextMenuStripAdd.Items.Add("Aplicación...");
        }

        private void ShowContextMenuStripAdd()
        {
            try
            {
                // Button location is relative to the form, so it is converted to screen
                // coordinates. The menu opens below the button, or above it when that would pass
                // the screen's working area. Example: button top 900, height 25, menu height 120,
                // working bottom 1000: 900+25+120 > 1000, so dy = −120.
                var location = this.PointToScreen(this.buttonAdd.Location);
                var s = Screen.FromPoint(location);

                int dy = ((location.Y + this.buttonAdd.Height + this.contextMenuStripAdd.Size.Height) > s.WorkingArea.Bottom) ?
                    (-contextMenuStripAdd.Size.Height) : (this.buttonAdd.Height);

                // When the menu would pass the right edge of the working area, it is shifted left
                // so its right edge lines up with the button's right edge.
                int dx = ((location.X + this.buttonAdd.Width + this.contextMenuStripAdd.Size.Width) > s.WorkingArea.Right) ?
                    (this.buttonAdd.Width - this.contextMenuStripAdd.Size.Width) : 0;

                this.contextMenuStripAdd.Show(location.X + dx, location.Y + dy);
            }
            catch
            {
            }
        }

        private void DoContextMenuStripAddItemClicked(ToolStripItemClickedEventArgs e)
        {
            try
            {
                // A tagged click is a default app. If an entry with the same Name already exists
                // it is selected; otherwise that app object itself is appended. An untagged menu
                // item adds a blank entry, and other item types are ignored.
                var item = (IContextMenuFormDataItem)e.ClickedItem.Tag;
                if (item != null)
                {
                    if (!SelectOption(item))
                    {
                        AddOption(item);
                    }
                }
                else if (e.ClickedItem is ToolStripMenuItem)
                {
                    AddOption();
                }
            }
            catch
            {
            }
        }

        private void EnableButtons(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // An open editor disables everything, matching CellBeginEdit.
                if (this.dataGridViewApps.IsCurrentCellInEditMode)
                {
                    this.DisableButtons();
                    return;
                }

                // Callers without event args get them built from the current cell. With no current
                // cell, e stays null and both move buttons are disabled.
                if (e == null)
                {
                    var currentCell = this.dataGridViewApps.CurrentCell;
                    if (currentCell != null)
                    {
                        e = new System.Windows.Forms.DataGridViewCellEventArgs(currentCell.ColumnIndex, currentCell.RowIndex);
                    }
                }

                if (this._data != null)
                {
                    var list = _data.Items;
                    var isCurrentCellInEditMode = this.dataGridViewApps.IsCurrentCellInEditMode;
                    this.buttonUpdate.Enabled = !isCurrentCellInEditMode && list.Count > 0;
                    this.buttonAdd.Enabled = true;
                    this.buttonDelete.Enabled = !isCurrentCellInEditMode && list.Count > 0;
                    // Move limits use the row index. Example: with 3 rows, row 0 disables Up and
                    // row 2 disables Down.
                    this.buttonMoveUp.Enabled = (e != null && e.RowIndex != 0);
                    this.buttonMoveDown.Enabled = (e != null && e.RowIndex != list.Count - 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disables all five list buttons, including Add, while a cell editor is open.
        /// </summary>
        private void DisableButtons()
        {
            this.buttonUpdate.Enabled = false;
            this.buttonAdd.Enabled = false;
            this.buttonDelete.Enabled = false;
            this.buttonMoveUp.Enabled = false;
            this.buttonMoveDown.Enabled = false;
        }

        private void ValidateData()
        {
            // item and columnIndex record the first offending entry so the catch block can select
            // it before rethrowing.
            IContextMenuFormDataItem item = null;
            var columnIndex = -1;

            try
            {
                // Checks run in a fixed order and stop at the first failure: list not empty, at
                // least one visible entry, no duplicate texts, no blank text, URL present where
                // required, URL well formed.
                var list = _data.Items;
                if (list.Count == 0)
                {
                    throw new Exception("Debe informar alguna aplicación.");
                }

                var visibles = list.Where(x => x.Visible).ToList();
                if (visibles.Count == 0)
                {
                    throw new Exception("Alguna aplicación tiene que ser visible.");
                }

                // Grouping uses exact, case-sensitive text. The last member of the first
                // duplicated group is reported: for texts [A,B,A], the A at index 2 is selected.
                // This runs before the blank-name check, so two blank names are reported as a
                // duplicate.
                var gi = list.GroupBy(x => x.Text).Where(y => y.Count() > 1).Select(y => new { Element = y.Last(), Counter = y.Count() }).ToList();
                if (gi.Count > 0)
                {
                    item = gi[0].Element;
                    columnIndex = this.columnText.Index;
                    throw new Exception($"La aplicación '{gi[0].Element.Text}' está repetida.");
                }

                visibles = list.Where(x => string.IsNullOrWhiteSpace(x.Text)).ToList();
                if (visibles.Count > 0)
                {
                    item = visibles[0];
                    columnIndex = this.columnText.Index;
                    throw new Exception($"Debe informar el nombre de la aplicación.");
                }

                // Mirrors CheckOptionURL: only entries the factory does not treat as default apps
                // need a URL.
                visibles = list.Where(x => 
                    string.IsNullOrWhiteSpace(x.Url) && !O365AppsFactory.IsDefaultApp(x.Name)
                ).ToList();
                if (visibles.Count > 0)
                {
                    item = visibles[0];
                    columnIndex = this.columnURL.Index;
                    throw new Exception($"Debe informar una URL para la aplicación '{item.Text}'.");
                }

                visibles = list.Where(x =>
                    string.IsNullOrWhiteSpace(x.Url) == false && System.Uri.IsWellFormedUriString(x.Url, System.UriKind.Absolute) == false
                ).ToList();
                if (visibles.Count > 0)
                {
                    item = visibles[0];
                    columnIndex = this.columnURL.Index;
                    throw new Exception($"Debe informar una URL válida para la aplicación '{item.Text}'.");
                }


            }
            catch
            {
                // Selects the offending cell in the matching column, then rethrows unchanged so
                // the caller shows the message.
                if (item != null)
                {
                    this.SelectOption(item, columnIndex);
                }
                throw;
            }
        }

        /// <summary>
        /// Looks an entry up by Name, ignoring case, and makes its cell current. A columnIndex of
        /// −1 keeps the current column. Returns false when the entry is missing or selection
        /// throws, for example when there is no current cell.
        /// </summary>
        private bool SelectOption(IContextMenuFormDataItem item, int columnIndex = -1)
        {
            try
            {
                var index = _data.Items.FindIndex(x => string.Compare(x.Name, item.Name, true) == 0);
                if (index >= 0)
                {
                    if (columnIndex == -1)
                    {
                        columnIndex = this.dataGridViewApps.CurrentCell.ColumnIndex;
                    }
                    this.dataGridViewApps.CurrentCell = this.dataGridViewApps[columnIndex, index];
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the drop-down menu, so disposing it releases the menu
            // as well.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Creates and lays out the grid, the right-hand action buttons, the bottom OK/Cancel group
        /// and the empty add menu. The grid's three columns bind by DataPropertyName. User row
        /// adding and deleting are turned off, so rows change only through this form's own
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonGroup = new CallaBex.Controls.ButtonGroup();
            this.buttonCancel = new CallaBex.Controls.Button();
            this.buttonOK = new CallaBex.Controls.Button();
            this.dataGridViewApps = new CallaBex.Controls.DataGridView();
            this.buttonUpdate = new CallaBex.Controls.Button();
            this.buttonAdd = new CallaBex.Controls.Button();
            this.buttonDelete = new CallaBex.Controls.Button();
            this.buttonMoveUp = new CallaBex.Controls.Button();
            this.buttonMoveDown = new CallaBex.Controls.Button();
            this.contextMenuStripAdd = new CallaBex.Controls.ContextMenuStrip(this.components);
            this.columnVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewApps)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonGroup
            // 
            this.buttonGroup.Controls.Add(this.buttonCancel);
            this.buttonGroup.Controls.Add(this.buttonOK);
            this.buttonGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonGroup.Location = new System.Drawing.Point(0, 313);
            this.buttonGroup.Name = "buttonGroup";
            this.buttonGroup.Size = new System.Drawing.Size(694, 48);
            this.buttonGroup.Style = "";
            this.buttonGroup.TabIndex = 6;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCancel.Location = new System.Drawing.Point(598, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Pressed = false;
            this.buttonCancel.Size = new System.Drawing.Size(84, 25);
            this.buttonCancel.Style = "";
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOK.Location = new System.Drawing.Point(506, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Pressed = false;
            this.buttonOK.Size = new System.Drawing.Size(84, 25);
            this.buttonOK.Style = "";
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "Aceptar";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // dataGridViewApps
            // 
            this.dataGridViewApps.AllowUserToAddRows = false;
            this.dataGridViewApps.AllowUserToDeleteColumn = false;
            this.dataGridViewApps.AllowUserToDeleteRows = false;
            this.dataGridViewApps.AllowUserToResizeRows = false;
            this.dataGridViewApps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewApps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnVisible,
            this.columnText,
            this.columnURL});
            this.dataGridViewApps.DataGridViewStyle = CallaBex.Controls.DataGridViewStyles.WideColumnDataGridViewStyle;
            this.dataGridViewApps.DisplayDeleteImage = null;
            this.dataGridViewApps.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewApps.Name = "dataGridViewApps";
            this.dataGridViewApps.RowTemplate.Height = 32;
            this.dataGridViewApps.ShowRowHeaderSelected = false;
            this.dataGridViewApps.Size = new System.Drawing.Size(578, 282);
            this.dataGridViewApps.Style = "";
            this.dataGridViewApps.TabIndex = 0;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonUpdate.Location = new System.Drawing.Point(598, 12);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Pressed = false;
            this.buttonUpdate.Size = new System.Drawing.Size(84, 25);
            this.buttonUpdate.Style = "";
            this.buttonUpdate.TabIndex = 1;
            this.buttonUpdate.Text = "Modificar";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonAdd.Location = new System.Drawing.Point(598, 43);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Pressed = false;
            this.buttonAdd.Size = new System.Drawing.Size(84, 25);
            this.buttonAdd.Style = "";
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "Nueva";
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDelete.Location = new System.Drawing.Point(598, 74);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Pressed = false;
            this.buttonDelete.Size = new System.Drawing.Size(84, 25);
            this.buttonDelete.Style = "";
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Borrar";
            this.buttonDelete.UseVisualStyleBackColor = true;
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonMoveUp.Location = new System.Drawing.Point(598, 105);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Pressed = false;
            this.buttonMoveUp.Size = new System.Drawing.Size(84, 25);
            this.buttonMoveUp.Style = "";
            this.buttonMoveUp.TabIndex = 4;
            this.buttonMoveUp.Text = "Subir";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonMoveDown.Location = new System.Drawing.Point(598, 136);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Pressed = false;
            this.buttonMoveDown.Size = new System.Drawing.Size(84, 25);
            this.buttonMoveDown.Style = "";
            this.buttonMoveDown.TabIndex = 5;
            this.buttonMoveDown.Text = "Bajar";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripAdd
            // 
            this.contextMenuStripAdd.Name = "contextMenuStripAdd";
            this.contextMenuStripAdd.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStripAdd.Style = "";
            // 
            // columnVisible
            // 
            this.columnVisible.DataPropertyName = "Visible";
            this.columnVisible.HeaderText = "Mostrar";
            this.columnVisible.Name = "columnVisible";
            this.columnVisible.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnVisible.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.columnVisible.Width = 80;
            // 
            // columnText
            // 
            this.columnText.DataPropertyName = "Text";
            this.columnText.HeaderText = "Aplicación";
            this.columnText.Name = "columnText";
            this.columnText.Width = 150;
            // 
            // columnURL
            // 
            this.columnURL.DataPropertyName = "URL";
            this.columnURL.HeaderText = "URL";
            this.columnURL.Name = "columnURL";
            this.columnURL.Width = 600;
            // 
            // ContextMenuConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 361);
            this.Controls.Add(this.buttonMoveDown);
            this.Controls.Add(this.buttonMoveUp);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.dataGridViewApps);
            this.Controls.Add(this.buttonGroup);
            this.MinimumSize = new System.Drawing.Size(710, 400);
            this.Name = "ContextMenuConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enlace aplicaciones de Microsoft 365";
            this.buttonGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewApps)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
