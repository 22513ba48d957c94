/*
 * Shows a dialog for paying a charge with gift cards, using a grid of card lines taken from the
 * charge object's _lisDetalle. The grid is bound to a copy of that list sorted by _Linea, so every
 * add or delete rebinds it. Each cell's Tag holds its value from before the edit. CellBeginEdit or
 * the touch keypad click sets it, and CellValueChanged compares against it to decide whether to
 * act and what to restore on rejection. Entering a card code asks the loyalty web service for the
 * balance and fills the amount, and txtPendiente tracks what is still unpaid. Accepting saves the
 * charge and returns the summed amounts.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using gardenix.fideliza.Negocio.Clases;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.fideliza.Visual.Forms
{
    public class frmCobroRegalo : FormDialog
    {
        /// <summary>
        /// Charge being paid. The grid edits its _lisDetalle lines, _Save persists them and
        /// _Valor_Retornado carries the result back to the caller.
        /// </summary>
        public CobroRegalo _oCobroRegalo;
        /// <summary>
        /// When true, amounts are kept negative and positive entries are rejected. When false,
        /// negative entries are rejected. It also flips the sign of the amount filled in after a
        /// balance lookup.
        /// </summary>
        private bool _lAbono;
        private IContainer components;
        private ewlabel ewlblImporte;
        private ewlabel ewlblPendiente;
        private txtImporte txtImporte;
        private txtImporte txtPendiente;
        private ewPanelTitulo ewPanel;
        /// <summary>
        /// Grid of gift card lines. Its columns are rebuilt in _ConfigurarGrid and its events are
        /// wired in _Inicializar.
        /// </summary>
        private Mantegrid ewgridTarjetas;

        // ---------------------------------------------------
        // -------------- Formulario Tarjetas Regalo ---------
        // ---------------------------------------------------
        public frmCobroRegalo()
        {
            // Designer setup must come first, because _Inicializar subscribes to events on
            // ewgridTarjetas, which only exists after InitializeComponent.
            this.InitializeComponent();
            this._oCobroRegalo = new CobroRegalo();
            this._Inicializar();
        }

        /// <summary>
        /// Keeps the given charge as _oCobroRegalo, so its existing lines are shown and later edits
        /// go through that object.
        /// </summary>
        public frmCobroRegalo(CobroRegalo toCobroRegalo)
        {
            this.InitializeComponent();
            this._oCobroRegalo = toCobroRegalo;
            this._Inicializar();
        }

        /// <summary>
        /// Hooks the grid's row add/delete, click and new-row events, plus the inner DataGridView
        /// cell events that carry the Tag-based edit tracking.
        /// </summary>
        private void _Inicializar()
        {
            this.ewgridTarjetas._DataSource_Row_New_Event += ewgridTarjetas__DataSource_Row_New_Event;
            this.ewgridTarjetas._DataSource_Row_Delete_Event += ewgridTarjetas__DataSource_Row_Delete_Event;
            this.ewgridTarjetas._CellClick += ewgridTarjetas__CellClick;
            this.ewgridTarjetas._Row_New_After += ewgridTarjetas__Row_New_After;
            ((DataGridView)this.ewgridTarjetas._Grid).CellEnter += new DataGridViewCellEventHandler(this._Grid_CellEnter);
            ((DataGridView)this.ewgridTarjetas._Grid).CellBeginEdit += new DataGridViewCellCancelEventHandler(this._Grid_CellBeginEdit);
            ((DataGridView)this.ewgridTarjetas._Grid).CellValueChanged += new DataGridViewCellEventHandler(this._Grid_CellValueChanged);
        }

        /// <summary>
        /// Handles the two editable columns in turn: a changed card code triggers a balance lookup,
        /// and a changed amount is validated against balance, sign and pending total. Rejected
        /// edits write the Tag value back into the cell. That write raises this event again, but it
        /// then finds value equal to Tag and does nothing.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell = ((DataGridView)(ewgrid)sender).CurrentCell;
            // Card code branch. The value from before the edit is in Tag, and nothing happens
            // unless the text actually changed.
            if (currentCell.OwningColumn.Name == "_Tarjeta")
            {
                string str1 = string.Empty;
                if (currentCell.Value != null)
                    str1 = currentCell.Value.ToString();
                string strB = string.Empty;
                if (currentCell.Tag != null)
                    strB = currentCell.Tag.ToString();
                if (str1 != strB)
                {
                    string tcCodigoTarjeta = Convert.ToString(((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value);
                    decimal num1 = 0M;
                    decimal lnImporte = 0.0M;
                    decimal num2 = 0.0M;
                    decimal num3 = 0.0M;

                    // Codes that are not numeric are silently reverted to the previous code.
                    if (!ExtensionesFUNCTIONS.__IsNumber(tcCodigoTarjeta))
                    {
                        ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value = (object)strB;
                    }
                    else if (this._ExistenDuplicados(tcCodigoTarjeta))
                    {
                        // Another active line with a non-zero amount already uses this code, so
                        // the edit is undone.
                        this._MessageBox("Este código de tarjeta ya se ha entrado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value = (object)strB;
                    }
                    else
                    {
                        // Returns the card's available balance, and any failure is reported
                        // through _Error_Message on the same service object.
                        num1 = this._oCobroRegalo._ofideliza._FidelizaWS._SaldoTarjetaRegalo(tcCodigoTarjeta, out lnImporte);
                        // On a service error the code is reverted and the balance treated as zero,
                        // so the following steps write a zero balance and a zero amount.
                        if (!string.IsNullOrWhiteSpace(this._oCobroRegalo._ofideliza._FidelizaWS._Error_Message))
                        {
                            this._MessageBox(this._oCobroRegalo._ofideliza._FidelizaWS._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value = (object)strB;
                            num1 = 0.0M;
                        }
                        // Amount the row had before, read before it is overwritten, so it can be
                        // added back to the pending total below.
                        num3 = Convert.ToDecimal(((DataGridView)this.ewgridTarjetas._Grid).Rows[((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.RowIndex].Cells["_Importe"].Value);
                        // Amount is the smaller of balance and pending. For example, pending 30
                        // with balance 50 gives 30, and balance 20 gives 20. The sign is negated
                        // in abono mode.
                        if (num1 > this.txtPendiente.Value)
                            num2 = this._lAbono ? this.txtPendiente.Value * -1M : this.txtPendiente.Value;
                        else
                            num2 = this._lAbono ? num1 * -1M : num1;
                        // Storing the new code as baseline keeps a later identical write from
                        // being treated as a change.
                        currentCell.Tag = str1;
                        ((DataGridView)this.ewgridTarjetas._Grid).Rows[((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.RowIndex].Cells["_Saldo"].Value = (object)num1;
                        ((DataGridView)this.ewgridTarjetas._Grid).Rows[((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.RowIndex].Cells["_Importe"].Value = (object)num2;
                        // Replaces the old amount with the new one in the running total. With
                        // pending 30, old 0 and new 20, pending becomes 10.
                        this.txtPendiente.Value = this.txtPendiente.Value - num2 + num3;
                    }
                }
            }
            // Amount branch. Only acts when the value differs from the Tag baseline, with null
            // counted as zero on both sides.
            if (!(currentCell.OwningColumn.Name == "_Importe"))
                return;
            decimal num = 0.0M;
            decimal num4 = 0.0M;
            if (currentCell.Value != null)
                num4 = Convert.ToDecimal(currentCell.Value);
            decimal num5 = 0.0M;
            if (currentCell.Tag != null)
                num5 = Convert.ToDecimal(currentCell.Tag);
            if (!(num4 != num5))
                return;

            // The limit is the _Saldo of the list line at the grid's current row index.
            if (num4 > this._oCobroRegalo._lisDetalle[((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.RowIndex]._Saldo)
            {
                this._MessageBox("No se puede introducir un importe superior al saldo de la tarjeta de regalo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value = (object)num5;
            }
            else
            {
                // Sign rule depends on _lAbono. Each rejection restores the previous amount and
                // stops before the pending total changes.
                if (this._lAbono)
                {
                    if (num4 > 0M)
                    {
                        this._MessageBox("No se puede introducir un importe en positivo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value = (object)num5;
                        return;
                    }
                }
                else if (num4 < 0M)
                {
                    this._MessageBox("No se puede introducir un importe en negativo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value = (object)num5;
                    return;
                }
                // With no previous amount, the new absolute amount may not exceed the absolute
                // pending total.
                if (num5 == 0M)
                {
                    num = Math.Abs(this.txtPendiente.Value);
                    if (Math.Abs(num4) > num)
                    {
                        this._MessageBox("No se puede introducir un importe superior al importe pendiente del cobro.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value = (object)num5;
                        return;
                    }
                }
                else
                {
                    // With a previous amount, the old one is freed first. Pending 10, old 20 and
                    // new 25 gives 5, which is allowed. New 35 gives -5, which is rejected.
                    num = Math.Abs(this.txtPendiente.Value) - Math.Abs(num4) + Math.Abs(num5);
                    if (num < 0M)
                    {
                        this._MessageBox("No se puede introducir un importe superior al importe pendiente del cobro.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.Value = (object)num5;
                        return;
                    }
                }
                // Accepted amount becomes the new baseline, and pending loses the new amount and
                // regains the old one. Pending 10, old 20 and new 25 leaves 5.
                currentCell.Tag = num4;
                this.txtPendiente.Value = this.txtPendiente.Value - num4 + num5;
            }
        }

        /// <summary>
        /// In touch mode, opens a numeric keypad for decimal cells or a letter keypad for text
        /// cells. Setting Value from code does not raise CellBeginEdit, so Tag is filled from the
        /// bound item here before the value is written. That gives CellValueChanged its previous
        /// value.
        /// </summary>
        private void ewgridTarjetas__CellClick(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel == null || tdgvCurrentCel.ReadOnly)
                return;
            // The hosting form is refocused at the end, after any keypad dialog has closed.
            FormBase formBase = (FormBase)this.FindForm();
            if (tdgvCurrentCel.ValueType == typeof(Decimal))
            {
                if (this.ewgridTarjetas._Tactil)
                {
                    Tactil_NumericIntro tactilNumericIntro = new Tactil_NumericIntro();
                    tactilNumericIntro._Numero = Convert.ToDecimal(tdgvCurrentCel.Value);
                    // Decimal places come from the numeric column type, so the cast assumes
                    // decimal cells belong to DataGridViewNumericUpDownColumn.
                    tactilNumericIntro._Decimals = ((Mantegrid.DataGridViewNumericUpDownColumn)tdgvCurrentCel.OwningColumn).DecimalPlaces;
                    tactilNumericIntro._ShowDialog();
                    if (tactilNumericIntro.DialogResult == DialogResult.OK)
                    {
                        if (tdgvCurrentCel.OwningColumn.Name == "_Importe")
                            tdgvCurrentCel.Tag = ((dynamic)tdgvCurrentCel.OwningRow.DataBoundItem)._Importe;
                        tdgvCurrentCel.Value = tactilNumericIntro._Numero;
                        // Enter is only sent if the cell still holds the typed number, that is, if
                        // CellValueChanged did not revert it.
                        if (Convert.ToDecimal(tdgvCurrentCel.Value) == tactilNumericIntro._Numero)
                            SendKeys.Send("{ENTER}");
                    }
                }
            }
            else if (tdgvCurrentCel.ValueType == typeof(string) && this.ewgridTarjetas._Tactil)
            {
                Tactil_LetrasIntro tactilLetrasIntro = new Tactil_LetrasIntro();
                tactilLetrasIntro._Texto = Convert.ToString(tdgvCurrentCel.Value);
                tactilLetrasIntro._ShowDialog();
                if (tactilLetrasIntro.DialogResult == DialogResult.OK)
                {
                    if (tdgvCurrentCel.OwningColumn.Name == "_Tarjeta")
                        tdgvCurrentCel.Tag = ((dynamic)tdgvCurrentCel.OwningRow.DataBoundItem)._Tarjeta;
                    tdgvCurrentCel.Value = tactilLetrasIntro._Texto;
                    // Commits the text and moves on, as pressing Enter would.
                    this.ewgridTarjetas.ProcessEnterKey(true);
                }
            }
            formBase.Focus();
        }

        /// <summary>
        /// Records the bound item's current card code or amount in Tag as the baseline for
        /// CellValueChanged.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell currentCell = ((DataGridView)(ewgrid)sender).CurrentCell;
            if (currentCell.OwningColumn.Name == "_Tarjeta")
                currentCell.Tag = ((dynamic)currentCell.OwningRow.DataBoundItem)._Tarjeta;
            if (!(currentCell.OwningColumn.Name == "_Importe"))
                return;
            currentCell.Tag = ((dynamic)currentCell.OwningRow.DataBoundItem)._Importe;
        }

        /// <summary>
        /// Decides per row whether the card and amount columns are editable. They are editable only
        /// when the line is not linked to the web and _Linea_Anulada is 0. That field is non-zero
        /// both on a cancelation line and on the line it cancels. The whole column's ReadOnly is
        /// toggled each time a cell in it is entered.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (((DataGridView)this.ewgridTarjetas._Grid).Columns["_Tarjeta"].Index == ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.ColumnIndex)
            {
                ((DataGridView)this.ewgridTarjetas._Grid).Columns["_Tarjeta"].ReadOnly = true;
                if (!this._oCobroRegalo._lisDetalle[((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.RowIndex]._Enlazado && this._oCobroRegalo._lisDetalle[((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.RowIndex]._Linea_Anulada == 0)
                    ((DataGridView)this.ewgridTarjetas._Grid).Columns["_Tarjeta"].ReadOnly = false;
            }
            if (((DataGridView)this.ewgridTarjetas._Grid).Columns["_Importe"].Index != ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.ColumnIndex)
                return;
            ((DataGridView)this.ewgridTarjetas._Grid).Columns["_Importe"].ReadOnly = true;
            if (this._oCobroRegalo._lisDetalle[((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.RowIndex]._Enlazado)
                return;
            if (this._oCobroRegalo._lisDetalle[((DataGridView)this.ewgridTarjetas._Grid).CurrentCell.RowIndex]._Linea_Anulada != 0)
                return;
            ((DataGridView)this.ewgridTarjetas._Grid).Columns["_Importe"].ReadOnly = false;
        }

        /// <summary>
        /// After a row is added, moves the cursor to its card code cell.
        /// </summary>
        private void ewgridTarjetas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            ((DataGridView)this.ewgridTarjetas._Grid).CurrentCell = ((DataGridView)this.ewgridTarjetas._Grid).CurrentRow.Cells["_Tarjeta"];
        }

        /// <summary>
        /// Deletes a grid row, or cancels it if it is linked. A linked line cannot be removed.
        /// Instead, a new line with the negated amount is appended, its _Linea_Anulada points to
        /// the original line number, and the original is marked with the new line's number. In both
        /// paths the grid is rebound afterwards, because it shows a sorted copy of the list.
        /// </summary>
        private void ewgridTarjetas__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // With no lines there is nothing to delete, and the grid is left as is.
            if (this._oCobroRegalo._lisDetalle.Count <= 0)
                return;
            if (this._oCobroRegalo._lisDetalle[trRowDelete.Index]._Enlazado)
            {
                if (this._MessageBox("No se puede eliminar un cobro de tarjeta de regalo ya existente en la web de fidelización. ¿Desea anular el cobro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                {
                    // A line already marked as cancelled or cancelling is not cancelled again.
                    if (this._oCobroRegalo._lisDetalle[trRowDelete.Index]._Linea_Anulada != 0)
                    {
                        this._MessageBox("Ya existe una línea de anulación para este cobro.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else
                    {
                        CobroBaseLinea cobroBaseLinea1 = this._oCobroRegalo._lisDetalle[trRowDelete.Index];
                        CobroBaseLinea cobroBaseLinea2 = new CobroBaseLinea();
                        cobroBaseLinea2._CobroBase = cobroBaseLinea1._CobroBase;
                        cobroBaseLinea2._Enlazado = false;
                        cobroBaseLinea2._Fecha = DateTime.Now;
                        cobroBaseLinea2._Importe = -cobroBaseLinea1._Importe;
                        cobroBaseLinea2._Linea_Anulada = cobroBaseLinea1._Linea;
                        cobroBaseLinea2._Puntos = cobroBaseLinea1._Puntos;
                        cobroBaseLinea2._Saldo = cobroBaseLinea1._Saldo;
                        cobroBaseLinea2._Tarjeta = cobroBaseLinea1._Tarjeta;
                        cobroBaseLinea2._Tipo_Tarjeta = cobroBaseLinea1._Tipo_Tarjeta;
                        // _LineaMaxima receives the new line by ref, and its _Linea is read right
                        // after as the number that links the pair.
                        this._oCobroRegalo._LineaMaxima(ref cobroBaseLinea2);
                        this._oCobroRegalo._lisDetalle[trRowDelete.Index]._Linea_Anulada = cobroBaseLinea2._Linea;
                        // The cancelled amount returns to pending. With an original of 15 and
                        // pending 0, pending becomes 15 and the new line holds -15.
                        this.txtPendiente.Value += this._oCobroRegalo._lisDetalle[trRowDelete.Index]._Importe;
                        this._oCobroRegalo._lisDetalle.Add(cobroBaseLinea2);
                    }
                }
            }
            else if (this._MessageBox("¿Desea borrar el registro actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                // Unlinked line: its amount is added back to pending. If it was part of a
                // cancelation pair, any line whose _Linea_Anulada points to this line's number is
                // reset to 0 before the line is removed.
                int num = this._oCobroRegalo._lisDetalle[trRowDelete.Index]._Linea;
                this.txtPendiente.Value += this._oCobroRegalo._lisDetalle[trRowDelete.Index]._Importe;
                int Linea_Anulada = this._oCobroRegalo._lisDetalle[trRowDelete.Index]._Linea_Anulada;
                if (Linea_Anulada != 0)
                {
                    foreach (CobroBaseLinea cobroBaseLinea in this._oCobroRegalo._lisDetalle)
                    {
                        if (cobroBaseLinea._Linea_Anulada == num)
                            cobroBaseLinea._Linea_Anulada = 0;
                    }
                }
                this._oCobroRegalo._lisDetalle.RemoveAt(trRowDelete.Index);
            }
            ((DataGridView)this.ewgridTarjetas._Grid).DataSource = this._oCobroRegalo._lisDetalle.OrderBy<CobroBaseLinea, int>(loEle => loEle._Linea).ToList<CobroBaseLinea>();
            ((Control)this.ewgridTarjetas._Grid).Refresh();
        }

        /// <summary>
        /// Appends a blank line from _NewLine with empty code and zero amount and balance, then
        /// rebinds so the sorted copy includes it.
        /// </summary>
        private void ewgridTarjetas__DataSource_Row_New_Event(int tnInsertLinea)
        {
            CobroBaseLinea nuevaLinea = this._oCobroRegalo._NewLine();
            nuevaLinea._Tarjeta = "";
            nuevaLinea._Fecha = DateTime.Now;
            nuevaLinea._Importe = 0M;
            nuevaLinea._Saldo = 0M;
            nuevaLinea._Linea_Anulada = 0;
            nuevaLinea._Tipo_Tarjeta = 0;
            this._oCobroRegalo._lisDetalle.Add(nuevaLinea);
            ((DataGridView)this.ewgridTarjetas._Grid).DataSource = this._oCobroRegalo._lisDetalle.OrderBy<CobroBaseLinea, int>(loEle => loEle._Linea).ToList<CobroBaseLinea>();
            ((Control)this.ewgridTarjetas._Grid).Refresh();
        }

        /// <summary>
        /// True when the trimmed code matches a line that has a non-zero amount and no cancelation
        /// link. Blank or whitespace codes always give false, so they never count as duplicates.
        /// </summary>
        private bool _ExistenDuplicados(string tcTarjeta)
        {
            bool flag = false;
            if (!string.IsNullOrWhiteSpace(tcTarjeta))
            {
                foreach (CobroBaseLinea cobroBaseLinea in this._oCobroRegalo._lisDetalle)
                {
                    if (cobroBaseLinea._Tarjeta.Trim() == tcTarjeta.Trim() && cobroBaseLinea._Linea_Anulada == 0 && cobroBaseLinea._Importe != 0.0M)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Runs on Load, so the grid is built after construction and event wiring.
        /// </summary>
        private void frmCobroRegalo_Load(object sender, EventArgs e)
        {
            this._PrepararFormulario();
        }

        /// <summary>
        /// Total and pending both start at the charge's _Total. Edits then lower pending as amounts
        /// are assigned.
        /// </summary>
        private void _PrepararFormulario()
        {
            this.txtPendiente.Value = this.txtImporte.Value = this._oCobroRegalo._Total;
            this._ConfigurarGrid();
            this.ActiveControl = (Control)this.ewgridTarjetas;
        }

        /// <summary>
        /// Rebuilds the four columns: card, balance, amount and linked flag. The numeric columns
        /// take format, decimals and range from the wc_total mask, then the grid is bound to the
        /// sorted copy of the lines.
        /// </summary>
        private void _ConfigurarGrid()
        {
            ewMascara ewMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));

            ((DataGridView)this.ewgridTarjetas._Grid).Columns.Clear();
            ((DataGridView)this.ewgridTarjetas._Grid).AutoGenerateColumns = false;

            // Columna con codigo de tarjeta regalo (_Tarjeta)
            Mantegrid.ewDataGridViewTextBoxColumn gridViewTextBoxColumn1 = new Mantegrid.ewDataGridViewTextBoxColumn();
            gridViewTextBoxColumn1.Name = "_Tarjeta";
            gridViewTextBoxColumn1.HeaderText = "Tarjeta";
            gridViewTextBoxColumn1.ValueType = typeof(string);
            gridViewTextBoxColumn1.Visible = true;
            gridViewTextBoxColumn1._NoParar = false;
            gridViewTextBoxColumn1.ReadOnly = false;
            gridViewTextBoxColumn1.Width = 100;
            gridViewTextBoxColumn1.ToolTipText = "Tarjeta de regalo";
            ((DataGridView)this.ewgridTarjetas._Grid).Columns.Add((DataGridViewColumn)gridViewTextBoxColumn1);

            // Columna con saldo de la tarjeta regalo (_Saldo)
            Mantegrid.DataGridViewNumericUpDownColumn gridViewNumericUpDown1 = new Mantegrid.DataGridViewNumericUpDownColumn();
            gridViewNumericUpDown1.Name = "_Saldo";
            gridViewNumericUpDown1.HeaderText = "Saldo";
            gridViewNumericUpDown1.ValueType = typeof(decimal);
            gridViewNumericUpDown1.Visible = true;
            gridViewNumericUpDown1._NoParar = true;
            gridViewNumericUpDown1.ReadOnly = true;
            gridViewNumericUpDown1.Width = 85;
            gridViewNumericUpDown1.ValueType = typeof(decimal);
            gridViewNumericUpDown1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridViewNumericUpDown1.DefaultCellStyle.Format = ewMascara._Mascara_Net;
            gridViewNumericUpDown1.DecimalPlaces = ewMascara._Num_Decimales;
            gridViewNumericUpDown1.Maximum = ewMascara._Rango_Max;
            gridViewNumericUpDown1.Minimum = ewMascara._Rango_Min;
            gridViewNumericUpDown1.Increment = 1.0M;
            gridViewNumericUpDown1.ThousandsSeparator = false;
            gridViewNumericUpDown1.ToolTipText = "Saldo disponible";
            ((DataGridView)this.ewgridTarjetas._Grid).Columns.Add((DataGridViewColumn)gridViewNumericUpDown1);

            // Columna con el importe cobrado (_Importe)
            Mantegrid.DataGridViewNumericUpDownColumn gridViewNumericUpDown2 = new Mantegrid.DataGridViewNumericUpDownColumn();
            gridViewNumericUpDown2.Name = "_Importe";
            gridViewNumericUpDown2.HeaderText = "Cobrado";
            gridViewNumericUpDown2.ValueType = typeof(decimal);
            gridViewNumericUpDown2.Visible = true;
            gridViewNumericUpDown2._NoParar = false;
            gridViewNumericUpDown2.ReadOnly = false;
            gridViewNumericUpDown2.Width = 85;
            gridViewNumericUpDown2.ValueType = typeof(decimal);
            gridViewNumericUpDown2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridViewNumericUpDown2.DefaultCellStyle.Format = ewMascara._Mascara_Net;
            gridViewNumericUpDown2.DecimalPlaces = ewMascara._Num_Decimales;
            gridViewNumericUpDown2.Maximum = ewMascara._Rango_Max;
            gridViewNumericUpDown2.Minimum = ewMascara._Rango_Min;
            gridViewNumericUpDown2.Increment = 1.0M;
            gridViewNumericUpDown2.ThousandsSeparator = false;
            gridViewNumericUpDown2.ToolTipText = "Cobrado";
            ((DataGridView)this.ewgridTarjetas._Grid).Columns.Add((DataGridViewColumn)gridViewNumericUpDown2);

            // Columna que indica si la linea se enlazó con el wservice de fidelización (_Enlazado)
            Mantegrid.ewDataGridViewCheckBoxColumn gridViewCheckBoxColumn = new Mantegrid.ewDataGridViewCheckBoxColumn();
            gridViewCheckBoxColumn.Name = "_Enlazado";
            gridViewCheckBoxColumn.HeaderText = "Enl.";
            gridViewCheckBoxColumn.ValueType = typeof(bool);
            gridViewCheckBoxColumn.Visible = true;
            gridViewCheckBoxColumn._NoParar = true;
            gridViewCheckBoxColumn.ReadOnly = true;
            gridViewCheckBoxColumn.Width = 25;
            gridViewCheckBoxColumn.ValueType = typeof(bool);
            gridViewCheckBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridViewCheckBoxColumn.ToolTipText = "Enlazado";
            ((DataGridView)this.ewgridTarjetas._Grid).Columns.Add((DataGridViewColumn)gridViewCheckBoxColumn);

            ((DataGridView)this.ewgridTarjetas._Grid).DataSource = this._oCobroRegalo._lisDetalle.OrderBy<CobroBaseLinea, int>(loEle => loEle._Linea).ToList<CobroBaseLinea>();
            // Each column binds to the property of the same name, so column names must match the
            // CobroBaseLinea members.
            foreach (DataGridViewColumn column in ((DataGridView)this.ewgridTarjetas._Grid).Columns)
                column.DataPropertyName = column.Name;
            // Touch keypads in the click handler are only used when the form is of touch type.
            this.ewgridTarjetas._Tactil = base._TipoFormulario == _TiposFormulario.Tactil;
            ((Control)this.ewgridTarjetas).Refresh();
            this.ActiveControl = (Control)this.ewgridTarjetas;
        }

        /// <summary>
        /// Accept button. _Valor_Retornado is reset to 0, and only on a successful save becomes the
        /// sum of every line amount. Cancelation lines are negative, so with 15, -15 and 10 the
        /// result is 10. A failed save sets the dialog result to Cancel.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            this._oCobroRegalo._Valor_Retornado = 0.0M;
            if (this._oCobroRegalo._Save())
            {
                this._oCobroRegalo._Valor_Retornado = this._oCobroRegalo._lisDetalle.Sum<CobroBaseLinea>(p => p._Importe);
            }
            else
                this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// A row is refused when its card code is blank or its amount is zero.
        /// </summary>
        private void ewgridTarjetas__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(((DataGridView)this.ewgridTarjetas._Grid).CurrentRow.Cells["_Tarjeta"].Value.ToString()) || Convert.ToDecimal(((DataGridView)this.ewgridTarjetas._Grid).CurrentRow.Cells["_Importe"].Value) == 0M)
                tlOk = false;
        }

        /// <summary>
        /// Disposes designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both amount boxes are read-only, so pending only changes through the
        /// grid handlers above. The inherited buttons are placed and the accept click is wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlblImporte = new ewlabel();
            this.ewlblPendiente = new ewlabel();
            this.txtImporte = new txtImporte();
            this.txtPendiente = new txtImporte();
            this.ewPanel = new ewPanelTitulo();
            this.ewgridTarjetas = new Mantegrid();
            ((ISupportInitialize)this._oErrorProvider).BeginInit();
            ((ISupportInitialize)this.txtImporte).BeginInit();
            ((ISupportInitialize)this.txtPendiente).BeginInit();
            ((Control)this.ewPanel._Panel).SuspendLayout();
            ((Control)this.ewPanel).SuspendLayout();
            this.SuspendLayout();
            ((Control)this.btDocCancelar1).Location = new Point(319, 350);
            ((Control)this.btDocCancelar1).TabIndex = 5;
            ((Control)this.btSalir1).Location = new Point(350, 350);
            ((Control)this.btSalir1).Size = new Size(99, 44);
            ((Control)this.btDocAceptar1).Location = new Point(193, 350);
            ((Control)this.btDocAceptar1).TabIndex = 4;
            ((Control)this.btDocAceptar1).Click += new EventHandler(this.btDocAceptar1_Click);
            ((Control)this.ewlblImporte).AutoSize = true;
            ((Control)this.ewlblImporte).Font = new Font("Arial", 9.5f);
            ((Control)this.ewlblImporte).Location = new Point(16, 25);
            ((Control)this.ewlblImporte).Name = "ewlblImporte";
            ((Control)this.ewlblImporte).Size = new Size(55, 16);
            ((Control)this.ewlblImporte).TabIndex = 0;
            ((Control)this.ewlblImporte).Text = "Importe:";
            ((Control)this.ewlblPendiente).AutoSize = true;
            ((Control)this.ewlblPendiente).Font = new Font("Arial", 9.5f);
            ((Control)this.ewlblPendiente).Location = new Point(270, 25);
            ((Control)this.ewlblPendiente).Name = "ewlblPendiente";
            ((Control)this.ewlblPendiente).Size = new Size(70, 16);
            ((Control)this.ewlblPendiente).TabIndex = 2;
            ((Control)this.ewlblPendiente).Text = "Pendiente:";
            this.txtImporte._Divisa = "";
            this.txtImporte._ReadOnly = true;
            this.txtImporte._SelectOnEntry = false;
            ((Control)this.txtImporte).Font = new Font("Arial", 9.5f);
            this.txtImporte.Increment = new Decimal(new int[4]);
            ((Control)this.txtImporte).Location = new Point(86, 23);
            ((Control)this.txtImporte).Name = "txtImporte";
            this.txtImporte.ReadOnly = true;
            ((Control)this.txtImporte).Size = new Size(90, 22);
            ((Control)this.txtImporte).TabIndex = 1;
            this.txtImporte.Value = new Decimal(new int[4]);
            this.txtPendiente._Divisa = "";
            this.txtPendiente._ReadOnly = true;
            this.txtPendiente._SelectOnEntry = false;
            ((Control)this.txtPendiente).Font = new Font("Arial", 9.5f);
            this.txtPendiente.Increment = new Decimal(new int[4]);
            ((Control)this.txtPendiente).Location = new Point(349, 23);
            ((Control)this.txtPendiente).Name = "txtPendiente";
            this.txtPendiente.ReadOnly = true;
            ((Control)this.txtPendiente).Size = new Size(90, 22);
            ((Control)this.txtPendiente).TabIndex = 3;
            this.txtPendiente.Value = new Decimal(new int[4]);
            ((Control)this.ewPanel._Panel).AllowDrop = true;
            ((Control)this.ewPanel._Panel).Controls.Add((Control)this.ewgridTarjetas);
            ((Control)this.ewPanel._Panel).Dock = DockStyle.Fill;
            ((Control)this.ewPanel._Panel).Font = new Font("Arial", 9.5f);
            ((Control)this.ewPanel._Panel).Location = new Point(0, 0);
            ((Control)this.ewPanel._Panel).Margin = new Padding(4);
            ((Control)this.ewPanel._Panel).Name = "_Panel";
            ((Control)this.ewPanel._Panel).Size = new Size(420, 275);
            ((Control)this.ewPanel._Panel).TabIndex = 1;
            this.ewPanel._Titulo = "Datos tarjeta de regalo";
            ((Control)this.ewPanel).AllowDrop = true;
            ((Control)this.ewPanel).BackColor = SystemColors.Control;
            ((Control)this.ewPanel).Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            ((Control)this.ewPanel).Location = new Point(19, 60);
            ((Control)this.ewPanel).Margin = new Padding(0);
            ((Control)this.ewPanel).Name = "ewPanel";
            ((Control)this.ewPanel).Size = new Size(420, 275);
            ((Control)this.ewPanel).TabIndex = 22;
            this.ewgridTarjetas._Anadir_Location = new Point(1, 221);
            this.ewgridTarjetas._Anadir_Text = "Añadir";
            this.ewgridTarjetas._Anadir_Visible = true;
            this.ewgridTarjetas._Borrar_Location = new Point(82, 221);
            this.ewgridTarjetas._Borrar_Text = "Borrar";
            this.ewgridTarjetas._Borrar_Visible = true;
            this.ewgridTarjetas._CurrentCel = null;
            this.ewgridTarjetas._ManteTRel = null;
            this.ewgridTarjetas._MostrarBrowMante = false;
            this.ewgridTarjetas._ReadOnly = false;
            this.ewgridTarjetas._RecuadroVisible = true;
            this.ewgridTarjetas._Tactil = false;
            this.ewgridTarjetas._Texto_Borrar_Registro = "";
            ((Control)this.ewgridTarjetas).Dock = DockStyle.Fill;
            ((Control)this.ewgridTarjetas).Location = new Point(0, 0);
            ((Control)this.ewgridTarjetas).Name = "ewgridTarjetas";
            ((Control)this.ewgridTarjetas).Padding = new Padding(0, 25, 0, 0);
            ((Control)this.ewgridTarjetas).Size = new Size(420, 275);
            ((Control)this.ewgridTarjetas).TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(458, 403);
            ((Control)this).Controls.Add((Control)this.ewPanel);
            ((Control)this).Controls.Add((Control)this.txtPendiente);
            ((Control)this).Controls.Add((Control)this.txtImporte);
            ((Control)this).Controls.Add((Control)this.ewlblPendiente);
            ((Control)this).Controls.Add((Control)this.ewlblImporte);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = nameof(frmCobroRegalo);
            this.Text = "Cobros con tarjetas de regalo";
            this.Load += new EventHandler(this.frmCobroRegalo_Load);
            ((Control)this).Controls.SetChildIndex((Control)this.btSalir1, 0);
            ((Control)this).Controls.SetChildIndex((Control)this.btDocCancelar1, 0);
            ((Control)this).Controls.SetChildIndex((Control)this.btDocAceptar1, 0);
            ((Control)this).Controls.SetChildIndex((Control)this.ewlblImporte, 0);
            ((Control)this).Controls.SetChildIndex((Control)this.ewlblPendiente, 0);
            ((Control)this).Controls.SetChildIndex((Control)this.txtImporte, 0);
            ((Control)this).Controls.SetChildIndex((Control)this.txtPendiente, 0);
            ((Control)this).Controls.SetChildIndex((Control)this.ewPanel, 0);
            ((ISupportInitialize)this._oErrorProvider).EndInit();
            ((ISupportInitialize)this.txtImporte).EndInit();
            ((ISupportInitialize)this.txtPendiente).EndInit();
            ((Control)this.ewPanel._Panel).ResumeLayout(false);
            ((Control)this.ewPanel).ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
