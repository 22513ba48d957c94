/*
 * Connects the inner DataGridView to the control's callback fields and to the button strip under
 * the grid. On each cell change it raises the row and column callbacks and points one shared
 * browser button and one shared mante button at whatever is registered for the current column. It
 * then fills the additional-buttons panel and lays the strip out left to right. Click, key and
 * resize events are forwarded to their callbacks, and public row methods add, insert, confirm,
 * delete and select rows. _dgvCurrentRow and _dgvCurrentCel hold the last row and cell seen, so
 * each callback fires once per real change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using brinoria.ewbase;

using brinoria.functions;
using brinoria.formul;
using brinoria.botones;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// control que muestra un datagrid preparado para pasarelas y mantenimientos
    /// </summary>
    public partial class Mantegrid : UserControl
    {
        /// <summary>
        /// Controlamos el cambio de fila
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grManteGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewRow liCurrentRow;
            DataGridViewCell lgCelda;
            DataGridViewColumn dgvColumn = null;

            // Captured before the null check so they can be compared against the remembered
            // _dgvCurrentRow and _dgvCurrentCel.
            liCurrentRow = grManteGrid.CurrentRow;
            lgCelda = grManteGrid.CurrentCell;
            
            // With no row and no cell the remembered values are left untouched, so the next real
            // cell is compared against the one seen before.
            if (this.grManteGrid.CurrentRow == null && this.grManteGrid.CurrentCell == null)
            {
                return;
            }
            if (this.grManteGrid.CurrentCell != null)
            {
                dgvColumn = this.grManteGrid.CurrentCell.OwningColumn;
            }
            // The row callback fires only when the row differs from the remembered one, so moving
            // between cells of the same row raises it once.
            if (!object.Equals(_dgvCurrentRow, liCurrentRow))
            {
                if (_RowChange != null)
                    _RowChange(liCurrentRow);

                // Stored after the callback, so code inside _RowChange still sees the previous row
                // in _dgvCurrentRow.
                _dgvCurrentRow = liCurrentRow;
            }
            if (!object.Equals(_dgvCurrentCel, lgCelda))
            {
                if (_ColChange != null)
                    _ColChange(lgCelda);

                // The per-column buttons are considered only when a column is known and
                // _MostrarBrowMante is set; otherwise both are hidden below.
                if (dgvColumn != null && _MostrarBrowMante)
                {
                    if (_BrowColumn.ContainsKey(dgvColumn.Name))
                    {
                        // A single visible btBrowserCol is reused for every column: the registered
                        // browser's properties are copied onto it each time the cell moves.
                        ObtenerPropiedadesBrowser((btBrowser)_BrowColumn[dgvColumn.Name], this.btBrowserCol);
                        toolTipTxtCodLabel.SetToolTip(this.btBrowserCol, this.btBrowserCol._Tooltip);
                        this.btBrowserCol.Visible = true;

                        //Comprobamos que si esta la columna tiene campo de comportamiento o no.
                        bool lbCampoComportamiento = false;
                        // lgCelda is the same cell as CurrentCell, captured above; a column counts
                        // as a behaviour field when _ManteTRel defines it as not editable.
                        if (_ManteTRel != null && _ManteTRel._ListDefCampos.ContainsKey(this.grManteGrid.Columns[this.grManteGrid.CurrentCell.ColumnIndex].Name))
                        {
                            ewCampoTRel loCampoTRel = _ManteTRel._ListDefCampos[this.grManteGrid.Columns[lgCelda.ColumnIndex].Name];

                            if (loCampoTRel != null && !loCampoTRel._Editable)
                                lbCampoComportamiento = true;
                        }

                        ((btBrowser)_BrowColumn[dgvColumn.Name]).Enabled = this.btBrowserCol.Enabled = !(lgCelda.ReadOnly || lbCampoComportamiento);
                    }
                    else if (_BrowColumn.Count > 0 || _ManteColumn.Count > 0)
                        this.btBrowserCol.Enabled = false;
                    else
                        this.btBrowserCol.Visible = false;

                    // Same scheme as the browser button: the target maintenance name, form and
                    // tooltip are copied from the btMante registered for this column.
                    if (_ManteColumn.ContainsKey(dgvColumn.Name))
                    {
                        this.btManteCol._NombreManteNet = ((btMante)_ManteColumn[dgvColumn.Name])._NombreManteNet;
                        this.btManteCol._Form = ((btMante)_ManteColumn[dgvColumn.Name])._Form;
                        this.btManteCol.Visible = true;
                        this.btManteCol._Tooltip = ((btMante)_ManteColumn[dgvColumn.Name])._Tooltip;
                        this.btManteCol.Enabled = true;
                        toolTipTxtCodLabel.SetToolTip(this.btManteCol, this.btManteCol._Tooltip);
                    }
                    else if (_BrowColumn.Count > 0 || _ManteColumn.Count > 0)
                        this.btManteCol.Enabled = false;
                    else
                        this.btManteCol.Visible = false;

                }
                else
                {
                    this.btBrowserCol.Visible = false;
                    this.btManteCol.Visible = false;
                }

                if (_MostrarBotonesAdicionales)
                {//Según la fila
                    // The keys are "" and the column name, so buttons registered under the empty
                    // key are listed for every cell, followed by those of the current column.
                    _AddBotonesAdicionales(new List<string>() { "", dgvColumn.Name });
                }
                else { ewPanelBotonesAdicionales.Visible = false; }



                // Positions depend on which buttons are visible, so the strip is laid out only
                // after the visibility changes above.
                SituarBotonesBrowMante();

                // Remembered last, after the callbacks and button updates, so the next call
                // compares against this cell.
                _dgvCurrentCel = lgCelda;
            }

        }

        /// <summary>
        /// Incluir los botones en la zona de botones adicionales/Visibilidad del panel
        /// </summary>
        /// <param name="loClaves">Claves a mostrar</param>
        /// <returns>false es que no hay botones que buscar</returns>
        private bool _AddBotonesAdicionales(List<string> loClaves) {

            // Layout is suspended while the panel is emptied and refilled, so it is arranged once
            // at ResumeLayout.
            ewFlowLayoutPanelBotonesAdicionales.SuspendLayout();
            ewFlowLayoutPanelBotonesAdicionales.Controls.Clear();
            // The panel is enabled or disabled as a whole according to _ReadOnly, independent of
            // which buttons it ends up holding.
            ewPanelBotonesAdicionales.Enabled = !_ReadOnly;

            if (_MostrarBotonesAdicionales) {
                // The print button, when shown, is always placed first.
                if (_ShowPrintButton)
                    ewFlowLayoutPanelBotonesAdicionales.Controls.Add(_PrintButton);

                // One counter runs across all keys and starts at 1, e.g. a nameless button and one
                // named "Ok" become "BotonAdicional1" and "Ok2".
                int branch = 1;
                //se supone que cada fila o col del grid puede tener un boton asociado.
                foreach (string clave in loClaves)
                {//Esto, aunque no deja de ser una especialidad de los botones adicionales, me lo llevaré a este control
                 //ya que funciona igual que los de browse mante (comportamiento).
                    if (_MostrarBotonesAdicionales && _BotonesAdicionales.ContainsKey(clave) && _BotonesAdicionales[clave].Count > 0)
                        foreach (ewbutton lbBtn in _BotonesAdicionales[clave])
                        {
                            lbBtn.Name = $"{(string.IsNullOrEmpty(lbBtn.Name) ? "BotonAdicional" : lbBtn.Name)}{branch++}";
                            // Keeps the added buttons out of the tab order, so Tab keeps moving
                            // through the grid.
                            lbBtn.TabStop = false;
                            ewFlowLayoutPanelBotonesAdicionales.Controls.Add(lbBtn);
                        }
                }
            }
            ewFlowLayoutPanelBotonesAdicionales.ResumeLayout();

            //Si no hay contenido en el flowlayoutpanel , no mostramos el panel.
            ewPanelBotonesAdicionales.Visible = _MostrarBotonesAdicionales && ewFlowLayoutPanelBotonesAdicionales.Controls.Count > 0;

            // True when the panel holds at least one control, counting the print button.
            return ewFlowLayoutPanelBotonesAdicionales.Controls.Count>0 ;
        }

        private void LoButtonPrint_OnClickBefore(object sender, EventArgs e)
        {
            MessageBox.Show("Hola");
        }

        /// <summary>
        /// Only runs while the control is visible; the left edges are derived from btAnadir.
        /// Example: btAnadir at 0 with width 24, btBorrar width 24 → btBorrar at 24, nLeft 54; a
        /// browser of width 24 goes to 54 (nLeft 78), mante to 78 (nLeft 102), panel to 108.
        /// </summary>
        private void SituarBotonesBrowMante()
        {
            int nLeft = 0;
            if (Visible)
            {
                // When btAnadir is hidden, btBorrar takes its place so no gap is left.
                if (!btAnadir.Visible)
                    btBorrar.Left = btAnadir.Left;
                else
                    btBorrar.Left = btAnadir.Left + btAnadir.Width;

                if (btBorrar.Visible)
                    nLeft = btBorrar.Left + btBorrar.Width + 6;
                else
                    if (btAnadir.Visible)
                    nLeft = btAnadir.Left + btAnadir.Width + 6;
                else
                    nLeft = btAnadir.Left + 6;

                // There is a 6-pixel gap before the browser/mante pair and before the panel, but
                // none between the two column buttons.
                if (btBrowserCol.Visible)
                {
                    btBrowserCol.Left = nLeft;
                    nLeft = btBrowserCol.Left + btBrowserCol.Width;
                }

                if (btManteCol.Visible)
                {
                    btManteCol.Left = nLeft;
                    nLeft = btManteCol.Left + btManteCol.Width;
                }
                //La siuación de los botones adicionales.
                ewPanelBotonesAdicionales.Left = nLeft + 6;
            }
        }
        #region object
        /// <summary>
        /// Evento lanzado cuando se redimensiona el grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Mantegrid_Resize(object sender, EventArgs e)
        {
            // Resize is simply forwarded to the _Resize callback when one is set.
            if (_Resize != null)
                _Resize(sender, e);
        }



        /// <summary>
        /// Overridable hook: returning true makes clicks and double clicks on the column header row
        /// (RowIndex -1) be ignored.
        /// </summary>
        protected virtual bool IgnorarClicksEnLosHeathers()
        {
            return false;
        }

        /// <summary>
        /// Double clicks go through the same handler as single clicks, so both raise _CellClick.
        /// </summary>
        private void GrManteGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 && IgnorarClicksEnLosHeathers())
                return;

            grManteGrid_CellClick(sender, e);
        }


        private void grManteGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 && IgnorarClicksEnLosHeathers())
                return;

            // The grid's CurrentCell is reported, not the indexes in e.
            DataGridViewCell cell = grManteGrid.CurrentCell;

            if (cell != null && _CellClick != null)
                _CellClick(cell);
        }

        private void grManteGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Nothing is handled at all, not even the checkbox toggle, unless a _KeyDown callback
            // is set.
            if (_KeyDown != null)
            {
                // A pending Return in _LastKey is reported as Return in place of the actual key
                // and then cleared, so it is delivered once.
                if (_LastKey == Keys.Return)
                {
                    KeyEventArgs ke = new KeyEventArgs(Keys.Return);
                    _KeyDown(sender, ke);

                    _LastKey = Keys.None;
                    return;
                }
                //Comprobación para permitir modificar los checkboxes cell desde el mantegrid
                else if (e.KeyCode == Keys.Space && grManteGrid.CurrentCell is DataGridViewCheckBoxCell )
                {
                    grManteGrid.BeginEdit(true);
                    grManteGrid_CellClick(grManteGrid, new DataGridViewCellEventArgs(grManteGrid.CurrentCell.OwningColumn.Index, grManteGrid.CurrentRow.Index));
                    // The click callback runs before the value flips; Convert.ToBoolean turns null
                    // into false, so an empty checkbox becomes true.
                    grManteGrid.CurrentCell.Value = !Convert.ToBoolean(grManteGrid.CurrentCell.Value);
                }
                else
                {
                    _KeyDown(sender, e);
                }
            }
        }

        private void grManteGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_KeyPress != null)
                _KeyPress(sender, e);
        }


        /// <summary>
        /// Borra una fila del mantegrid
        /// </summary>
        /// <returns></returns>
        public bool _Fila_Delete()
        {
            // Despite its name, lbCancel means "go on": _Row_Delete_Before sets it to false to
            // stop the delete, and the method then returns true without removing anything.
            bool lbCancel = true;

            DataGridViewRow liRow = _Grid.CurrentRow;
            DataGridViewRow triNewRow = new DataGridViewRow();

            if (_Row_Delete_Before != null)
                _Row_Delete_Before(liRow, ref lbCancel);

            if (!lbCancel)
                return true;

            if (liRow == null)
                return true;

            triNewRow = (DataGridViewRow)liRow.Clone();
            for (int jnI = 0; jnI < liRow.Cells.Count; jnI++)
            {
                triNewRow.Cells[jnI].Value = liRow.Cells[jnI].Value;
            }

            // Unbound grids remove the row directly from Rows.
            if (object.Equals(_Grid.DataSource, null))
            {
                if (!object.Equals(liRow, null))
                {
                    _Grid.Rows.Remove(liRow);
                }
            }
            else
            {
                // The exact runtime type name is checked, so only a plain DataTable takes this
                // branch; RemoveAt uses the grid row index as the table index.
                if (_Grid.DataSource.GetType().Name == "DataTable")
                {
                    DataTable dtOrigin = (DataTable)(_Grid.DataSource);
                    dtOrigin.Rows.RemoveAt(liRow.Index);
                    // AcceptChanges commits every pending change in the table, not only this
                    // removal.
                    dtOrigin.AcceptChanges();
                }
                else
                {
                    // Any other data source is left to the overridable _DataSource_Row_Delete;
                    // success is read back as the row having Index -1, meaning it is no longer in
                    // the grid.
                    _DataSource_Row_Delete(liRow);
                    lbCancel = liRow.Index == -1;
                }
            }

            // The after-callback receives the removed row on every path that reached the removal.
            if (_Row_Delete_After != null)
                _Row_Delete_After(liRow);

            // With the grid emptied, the column buttons and the additional-buttons panel are
            // disabled.
            if (_Grid.RowCount == 0)
            {
                btBrowserCol.Enabled = false;
                btManteCol.Enabled = false;
                ewPanelBotonesAdicionales.Enabled = false;
            }

            // True on the unbound and DataTable paths; on the delegated path it reflects whether
            // the row left the grid.
            return lbCancel;
        }

        protected virtual void _DataSource_Row_Delete(DataGridViewRow trRowDelete)
        {
            // The default raises _DataSource_Row_Delete_Event; subclasses can override to remove
            // the row from their own source.
            if (_DataSource_Row_Delete_Event != null)
                _DataSource_Row_Delete_Event(trRowDelete);
        }

        protected virtual bool _Validar_Ultima_Linea(int tnIndice) { return false; }


        public virtual void _Fila_New()
        {
            // Passes false to AfegirRegistre, where _Fila_Insert passes true for insertion at the
            // current position.
            AfegirRegistre(false);
        }
        public void _Fila_Ok()
        {
            bool lbRetorn = true;
            // Reports the row recorded in _dgvRowUltimaAfegida to the _Row_Ok callback.
            if (_Row_Ok != null)
                _Row_Ok(_dgvRowUltimaAfegida, ref lbRetorn);
        }
        /// <summary>
        /// Inserta una nueva fila, en la posicion actual, al mantegrid
        /// </summary>
        public void _Fila_Insert()
        {
            //Añade una nueva fila en la posición actual
            AfegirRegistre(true);
        }


        /// <summary>
        /// busca en el grid segun el valor del enlace
        /// </summary>
        /// <param name="toDataBoundItem"></param>
        /// <returns></returns>
        public bool _Fila_Sel(object toDataBoundItem)
        {
            bool lbTrobat = false;
            // The current column is kept when jumping to the matching row, so a current cell must
            // exist. Rows whose bound item has the same type as the data source are skipped.
            foreach (DataGridViewRow dgvR in _Grid.Rows)
            {
                dynamic eo = dgvR.DataBoundItem;

                if (eo.GetType() != _Grid.DataSource.GetType())
                {
                    if (eo == toDataBoundItem)
                    {
                        DataGridViewCell celda = dgvR.Cells[_Grid.CurrentCell.ColumnIndex];
                        _Grid.CurrentCell = celda;

                        lbTrobat = true;
                        break;
                    }
                }
            }

            return lbTrobat;
        }

        //busca en el grid por el nencabezado de la columna seteada
        public bool _Fila_Sel(object toValor, string tcColName)
        {
            bool lbTrobat = false;
            foreach (System.Windows.Forms.DataGridViewRow dgvR in _Grid.Rows)
            {
                // Values are compared as strings, so 5 matches "5"; a null cell yields null and
                // matches nothing. Only the first match is selected.
                if (dgvR.Cells[tcColName].Value?.ToString() == toValor.ToString())
                {
                    // Selected marks the cell without moving CurrentCell.
                    dgvR.Cells[tcColName].Selected = true;
                    lbTrobat = true;
                    break;
                }
            }

            return lbTrobat;
        }

        /// <summary>
        /// Mostrar el error final que llega por las validaciones
        /// </summary>
        /// <param name="tcErrorMessage"></param>
        public virtual void _Show_Error_Message(string tcErrorMessage)
        {
            FUNCTIONS._MessageBox(tcErrorMessage, "Verificar dato", MessageBoxButtons.OK, MessageBoxIcon.Error, (FormBase)FindForm());
        }

        /// <summary>
        /// Mostrar un mensaje de confirmacion
        /// </summary>
        /// <param name="tcMessage"></param>
        /// <param name="tcCaption"></param>
        /// <returns></returns>
        public virtual DialogResult _Show_Question_Message(string tcMessage, string tcCaption)
        {
            return FUNCTIONS._MessageBox(tcMessage, tcCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, (FormBase)FindForm());
        }

        /// <summary>
        /// busca en el grid por columna inde
        /// </summary>
        /// <param name="toValor"></param>
        /// <param name="tnColIndex">-1 busca en tots</param>
        /// <returns></returns>
        public bool _Fila_Sel(object toValor, int tnColIndex)
        {
            bool lbTrobat = false;
            foreach (System.Windows.Forms.DataGridViewRow dgvR in _Grid.Rows)
            {
                //override de la funcion cuando se busca en tots
                if (tnColIndex == -1)
                {
                    // With -1 every cell of each row is compared, and the first match ends both
                    // loops.
                    foreach (DataGridViewCell dgvC in dgvR.Cells)
                    {
                        if (dgvC.Value?.ToString() == toValor.ToString())
                        {
                            dgvC.Selected = true;
                            lbTrobat = true;
                            break;
                        }
                    }
                    if (lbTrobat)
                        break;
                }
                else
                {
                    if (dgvR.Cells[tnColIndex].Value?.ToString() == toValor.ToString())
                    {
                        dgvR.Cells[tnColIndex].Selected = true;
                        lbTrobat = true;
                        break;
                    }
                }
            }

            return lbTrobat;
        }

        #endregion

        private void btAnadir_Click(object sender, EventArgs e)
        {
            _Fila_New();
            grManteGrid.Focus();
        }

        private void btInsertar_Click(object sender, EventArgs e)
        {
            _Fila_Insert();
            grManteGrid.Focus();
        }

        private void btBorrar_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when _Texto_Borrar_Registro is set; answering No
            // leaves the row in place.
            if (!string.IsNullOrEmpty(_Texto_Borrar_Registro) && _MessageBox(_Texto_Borrar_Registro, "Borrar registro", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;

            _Fila_Delete();
            grManteGrid.Focus();
        }

        private DialogResult _MessageBox(string tcMessage, string tcCaption, MessageBoxButtons toMessageBoxButtons, MessageBoxIcon toMessageBoxIcon, MessageBoxDefaultButton toMessageBoxDefaultButton)
        {
            // When _GuidButonBorrar is set and the form works with automatic message boxes, the
            // form answers through MessageBoxAutomatico using that guid and its _Pantalla;
            // otherwise a normal box is shown over _FormBase.
            if (!string.IsNullOrEmpty(_GuidButonBorrar) && _FormBase != null && _FormBase._MessageBoxAutomatic)
                return _FormBase._MessageBox(tcMessage, tcCaption, toMessageBoxButtons, toMessageBoxIcon, toMessageBoxDefaultButton, new MessageBoxAutomatico() { _Guid = _GuidButonBorrar, _Pantalla = _FormBase._Pantalla });

            return FUNCTIONS._MessageBox(tcMessage, tcCaption, toMessageBoxButtons, toMessageBoxIcon, toMessageBoxDefaultButton, _FormBase);
        }

        private bool AfegirRegistre_DownArrow()
        {
            // Returns true only when the cursor is on the last row and _Fila_New records a new
            // row.
            bool AfegirRegistre_DownArrow = false;

            if (grManteGrid.CurrentRow == null)
                return AfegirRegistre_DownArrow;

            if (grManteGrid.CurrentRow.Index == grManteGrid.Rows.Count - 1)
            {
                //el canvis ho emmagatzemo en una variable perquè si no peta.
                //si no fiquéssim l'end edit llavors l'ultima fila tampoc es buidarà en el nou registre creat

                DataGridViewRow dgvRowPerComparar = grManteGrid.CurrentRow;

                // Commits the pending edit of the last row before the new record is added, so the
                // edit is not carried into it.
                grManteGrid.EndEdit();

                _Fila_New();

                // A new row was added when _dgvRowUltimaAfegida no longer points at the row that
                // was current before _Fila_New.
                AfegirRegistre_DownArrow = _dgvRowUltimaAfegida == dgvRowPerComparar ? false : true;

            }

            return AfegirRegistre_DownArrow;
        }
    }
}
