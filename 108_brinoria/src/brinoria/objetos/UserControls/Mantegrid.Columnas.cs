using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    // The column, cell and editing-control classes of the grid that the screens and the grid code
    // use (the calendar column and the combo cell stand in MantegridCalendari.cs and
    // Mantegrid_member2.cs). Each column carries the grid's column options of IDataGridViewColumn.
    public partial class Mantegrid : UserControl
    {
        public class ewDataGridViewTextBoxColumn : DataGridViewTextBoxColumn, brinoria.interficies.IDataGridViewColumn
        {
            bool _bFilTrar = true;
            public List<Mantegrid._classCondicion> _Condicion = new List<Mantegrid._classCondicion>();

            public bool _NoParar { get; set; }
            public bool _NoMover { get; set; }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool _ReadOnly { get; set; }
            public Image _ColumnHeaderImage { get; set; }
            public HorizontalAlignment _ColumnHeaderImageAlign { get; set; }
            public SortOrder _ShowGlifoOrder { get; set; }
            public bool _Filtrar
            {
                get { return _bFilTrar; }
                set { _bFilTrar = value; }
            }
        }

        public class ewDataGridViewMaskedTextColumn : ewDataGridViewTextBoxColumn
        {
            public ewDataGridViewMaskedTextColumn()
            {
                CellTemplate = new ewDataGridViewMaskedTextCell();
            }

            /// <summary>
            /// The cells show their value with the given format (the field's mask).
            /// </summary>
            public ewDataGridViewMaskedTextColumn(string tcFormato) : this()
            {
                if (!string.IsNullOrWhiteSpace(tcFormato))
                    DefaultCellStyle.Format = tcFormato;
            }

            // Written from the callers (frmOfertas, frmDiferenciasCambio): the mask is the cells' format.
            public string Mask
            {
                get { return DefaultCellStyle.Format; }
                set { DefaultCellStyle.Format = value; }
            }
        }

        /// <summary>
        /// Cell of a masked column: a text cell edits in a masked box with the column's mask
        /// ("99/99", "##:##"), whose value keeps the mask's literals; a cell of another type (an
        /// amount shown with a format) edits as a text cell.
        /// </summary>
        public class ewDataGridViewMaskedTextCell : DataGridViewTextBoxCell
        {
            private string Mascara
            {
                get { return OwningColumn is ewDataGridViewMaskedTextColumn loColumna && loColumna.ValueType == typeof(string) ? loColumna.Mask : null; }
            }

            public override Type EditType
            {
                get { return string.IsNullOrEmpty(Mascara) ? base.EditType : typeof(ewDataGridViewMaskedTextBoxEditingControl); }
            }

            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                ewDataGridViewMaskedTextBoxEditingControl ctl = DataGridView.EditingControl as ewDataGridViewMaskedTextBoxEditingControl;
                if (ctl == null)
                {
                    base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                    return;
                }
                // The box goes into the grid's editing panel, and the panel into the grid, when they
                // have no parent, as DataGridViewCell.InitializeEditingControl does on .NET (the text
                // cell's base adds nothing else for a box that is no TextBox; under Mono it would put
                // its own text box in place of this one, and BeginEdit has put this one in the grid).
                if (ctl.Parent == null)
                {
                    DataGridView.EditingPanel.Controls.Add(ctl);
                    if (DataGridView.EditingPanel.Parent == null)
                        DataGridView.Controls.Add(DataGridView.EditingPanel);
                }
                ctl.Mask = Mascara;
                ctl.Text = Convert.ToString(initialFormattedValue);
            }
        }

        public class ewDataGridViewMaskedTextBoxEditingControl : MaskedTextBox, IDataGridViewEditingControl
        {
            private DataGridView dataGridView;
            private bool valueChanged = false;
            private int rowIndex;

            public ewDataGridViewMaskedTextBoxEditingControl()
            {
                TabStop = false;
            }

            protected override void OnTextChanged(EventArgs e)
            {
                base.OnTextChanged(e);
                if (!valueChanged && dataGridView != null)
                {
                    valueChanged = true;
                    dataGridView.NotifyCurrentCellDirty(true);
                }
            }

            // The text with the mask's literals (TextMaskFormat IncludeLiterals): "15/08", "09:30".
            public object EditingControlFormattedValue
            {
                get { return Text; }
                set { Text = Convert.ToString(value); }
            }

            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
            {
                return Text;
            }

            public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
            {
                Font = dataGridViewCellStyle.Font;
                ForeColor = dataGridViewCellStyle.ForeColor;
                BackColor = dataGridViewCellStyle.BackColor;
            }

            public int EditingControlRowIndex
            {
                get { return rowIndex; }
                set { rowIndex = value; }
            }

            public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
            {
                // Moving inside the text stays with the box; the other keys are left to the grid.
                Keys k = key & Keys.KeyCode;
                if (k == Keys.Left || k == Keys.Right || k == Keys.Home || k == Keys.End)
                    return true;
                return !dataGridViewWantsInputKey;
            }

            public void PrepareEditingControlForEdit(bool selectAll)
            {
                if (selectAll)
                    SelectAll();
            }

            public bool RepositionEditingControlOnValueChange
            {
                get { return false; }
            }

            public DataGridView EditingControlDataGridView
            {
                get { return dataGridView; }
                set { dataGridView = value; }
            }

            public bool EditingControlValueChanged
            {
                get { return valueChanged; }
                set { valueChanged = value; }
            }

            public Cursor EditingPanelCursor
            {
                get { return Cursors.IBeam; }
            }
        }

        /// <summary>
        /// Link cell whose address can also be typed: it edits in a text box (the web fields of
        /// ewCamposAdicionales).
        /// </summary>
        public class DataGridViewLinkCell : System.Windows.Forms.DataGridViewLinkCell
        {
            public override Type EditType => typeof(DataGridViewTextBoxEditingControl);
        }

        /// <summary>
        /// Text cell that the screens put in their grids' editable text columns (pasted values).
        /// </summary>
        public class ewDataGridViewTextBoxPasteCell : DataGridViewTextBoxCell
        {
        }

        public class ewDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn, brinoria.interficies.IDataGridViewColumn
        {
            bool _bFilTrar = true;
            public List<Mantegrid._classCondicion> _Condicion = new List<Mantegrid._classCondicion>();

            public bool _NoParar { get; set; }
            public bool _NoMover { get; set; }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool _ReadOnly { get; set; }
            public Image _ColumnHeaderImage { get; set; }
            public HorizontalAlignment _ColumnHeaderImageAlign { get; set; }
            public SortOrder _ShowGlifoOrder { get; set; }
            public bool _Filtrar
            {
                get { return _bFilTrar; }
                set { _bFilTrar = value; }
            }

            /// <summary>
            /// A selection column: a click on its header checks or unchecks every row (ewgrid).
            /// </summary>
            public bool _SelectionColumn { get; set; }

            /// <summary>
            /// Header text kept aside while the header shows the selection image.
            /// </summary>
            public string _ColumnHeaderText { get; set; }
        }

        public class ewDataGridViewComboBoxColumn : DataGridViewComboBoxColumn, brinoria.interficies.IDataGridViewColumn
        {
            bool _bFilTrar = true;

            public bool _NoParar { get; set; }
            public bool _NoMover { get; set; }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool _ReadOnly { get; set; }
            public Image _ColumnHeaderImage { get; set; }
            public HorizontalAlignment _ColumnHeaderImageAlign { get; set; }
            public SortOrder _ShowGlifoOrder { get; set; }
            public bool _Filtrar
            {
                get { return _bFilTrar; }
                set { _bFilTrar = value; }
            }

            /// <summary>
            /// The column filter compares the shown text instead of the value (PanelFiltrosColumnas).
            /// </summary>
            public bool _FiltrarFormattedValue { get; set; }
        }

        public class ewDataGridViewImageColumn : DataGridViewImageColumn, brinoria.interficies.IDataGridViewColumn
        {
            bool _bFilTrar = true;

            public bool _NoParar { get; set; }
            public bool _NoMover { get; set; }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool _ReadOnly { get; set; }
            public Image _ColumnHeaderImage { get; set; }
            public HorizontalAlignment _ColumnHeaderImageAlign { get; set; }
            public SortOrder _ShowGlifoOrder { get; set; }
            public bool _Filtrar
            {
                get { return _bFilTrar; }
                set { _bFilTrar = value; }
            }
        }

        public class ewDataGridViewButtonColumn : DataGridViewButtonColumn, brinoria.interficies.IDataGridViewColumn
        {
            bool _bFilTrar = true;

            public bool _NoParar { get; set; }
            public bool _NoMover { get; set; }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool _ReadOnly { get; set; }
            public Image _ColumnHeaderImage { get; set; }
            public HorizontalAlignment _ColumnHeaderImageAlign { get; set; }
            public SortOrder _ShowGlifoOrder { get; set; }
            public bool _Filtrar
            {
                get { return _bFilTrar; }
                set { _bFilTrar = value; }
            }
        }

        /// <summary>
        /// Text column whose cells (ewDataGridViewTextAndImageCell) draw an image before the text:
        /// the column's Image, or the one of _ListImages whose key is the cell's text (ewgrid).
        /// </summary>
        public class ewDataGridViewTextAndImageColumn : ewDataGridViewTextBoxColumn
        {
            public ewDataGridViewTextAndImageColumn()
            {
                CellTemplate = new ewDataGridViewTextAndImageCell();
            }

            public Image Image { get; set; }

            public Dictionary<string, Image> _ListImages { get; set; }
        }

        public partial class ewDataGridViewTextAndImageCell : DataGridViewTextBoxCell
        {
            private Image imageValue;
            private Size imageSize;

            /// <summary>
            /// New rows clone the template cell, so the image is copied with it.
            /// </summary>
            public override object Clone()
            {
                ewDataGridViewTextAndImageCell cell = (ewDataGridViewTextAndImageCell)base.Clone();
                cell.imageValue = this.imageValue;
                cell.imageSize = this.imageSize;
                return cell;
            }
        }

        /// <summary>
        /// Number column edited with the program's numeric box (DataGridViewNumericUpDownEditingControl).
        /// Its range, step, decimals and thousands separator go to every cell.
        /// </summary>
        public class DataGridViewNumericUpDownColumn : DataGridViewColumn, brinoria.interficies.IDataGridViewColumn
        {
            bool _bFilTrar = true;
            bool _bTactil;
            public List<Mantegrid._classCondicion> _Condicion = new List<Mantegrid._classCondicion>();

            public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell())
            {
            }

            public bool _NoParar { get; set; }
            public bool _NoMover { get; set; }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool _ReadOnly { get; set; }
            public Image _ColumnHeaderImage { get; set; }
            public HorizontalAlignment _ColumnHeaderImageAlign { get; set; }
            public SortOrder _ShowGlifoOrder { get; set; }
            public bool _Filtrar
            {
                get { return _bFilTrar; }
                set { _bFilTrar = value; }
            }

            /// <summary>
            /// On a touch screen the editing box opens the numeric pad.
            /// </summary>
            public bool _Tactil
            {
                get { return _bTactil; }
                set { _bTactil = value; AplicarCeldas(c => c._Tactil = value); }
            }

            public override DataGridViewCell CellTemplate
            {
                get { return base.CellTemplate; }
                set
                {
                    if (value != null && !(value is DataGridViewNumericUpDownCell))
                    {
                        throw new InvalidCastException("Must be a DataGridViewNumericUpDownCell");
                    }
                    base.CellTemplate = value;
                }
            }

            private DataGridViewNumericUpDownCell NumericUpDownCellTemplate
            {
                get { return (DataGridViewNumericUpDownCell)CellTemplate; }
            }

            public int DecimalPlaces
            {
                get { return NumericUpDownCellTemplate.DecimalPlaces; }
                set { AplicarCeldas(c => c.DecimalPlaces = value); }
            }

            public decimal Increment
            {
                get { return NumericUpDownCellTemplate.Increment; }
                set { AplicarCeldas(c => c.Increment = value); }
            }

            public decimal Maximum
            {
                get { return NumericUpDownCellTemplate.Maximum; }
                set { AplicarCeldas(c => c.Maximum = value); }
            }

            public decimal Minimum
            {
                get { return NumericUpDownCellTemplate.Minimum; }
                set { AplicarCeldas(c => c.Minimum = value); }
            }

            public bool ThousandsSeparator
            {
                get { return NumericUpDownCellTemplate.ThousandsSeparator; }
                set { AplicarCeldas(c => c.ThousandsSeparator = value); }
            }

            public override object Clone()
            {
                DataGridViewNumericUpDownColumn column = (DataGridViewNumericUpDownColumn)base.Clone();
                column._NoParar = _NoParar;
                column._NoMover = _NoMover;
                column._ReadOnly = _ReadOnly;
                column._ColumnHeaderImage = _ColumnHeaderImage;
                column._ColumnHeaderImageAlign = _ColumnHeaderImageAlign;
                column._ShowGlifoOrder = _ShowGlifoOrder;
                column._Filtrar = _Filtrar;
                column._bTactil = _bTactil;
                return column;
            }

            // The template and the cells already in the grid get the value, so a change made
            // after the rows are loaded shows at once.
            private void AplicarCeldas(Action<DataGridViewNumericUpDownCell> toAccion)
            {
                toAccion(NumericUpDownCellTemplate);
                if (DataGridView != null)
                {
                    foreach (DataGridViewRow loRow in DataGridView.Rows)
                    {
                        if (loRow.Cells[Index] is DataGridViewNumericUpDownCell loCell)
                            toAccion(loCell);
                    }
                    DataGridView.InvalidateColumn(Index);
                }
            }
        }

        public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
        {
            private int _nDecimalPlaces = 0;
            private decimal _nIncrement = 1;
            private decimal _nMaximum = 100;
            private decimal _nMinimum = 0;
            private bool _lThousandsSeparator = false;
            internal bool _Tactil = false;

            public DataGridViewNumericUpDownCell()
            {
            }

            public int DecimalPlaces
            {
                get { return _nDecimalPlaces; }
                set { _nDecimalPlaces = value; }
            }

            public decimal Increment
            {
                get { return _nIncrement; }
                set { _nIncrement = value; }
            }

            public decimal Maximum
            {
                get { return _nMaximum; }
                set
                {
                    _nMaximum = value;
                    if (_nMinimum > _nMaximum)
                        _nMinimum = _nMaximum;
                }
            }

            public decimal Minimum
            {
                get { return _nMinimum; }
                set
                {
                    _nMinimum = value;
                    if (_nMaximum < _nMinimum)
                        _nMaximum = _nMinimum;
                }
            }

            public bool ThousandsSeparator
            {
                get { return _lThousandsSeparator; }
                set { _lThousandsSeparator = value; }
            }

            public override Type EditType
            {
                get { return typeof(DataGridViewNumericUpDownEditingControl); }
            }

            public override Type ValueType
            {
                get { return typeof(decimal); }
            }

            // The format the cell's column or row gives (the caller's mask) stands; only without
            // one the value shows with the cell's decimals and thousands separator.
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                if (string.IsNullOrEmpty(cellStyle.Format))
                    cellStyle = new DataGridViewCellStyle(cellStyle) { Format = (_lThousandsSeparator ? "N" : "F") + _nDecimalPlaces };
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            public override object Clone()
            {
                DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
                cell._nDecimalPlaces = _nDecimalPlaces;
                cell._nIncrement = _nIncrement;
                cell._nMaximum = _nMaximum;
                cell._nMinimum = _nMinimum;
                cell._lThousandsSeparator = _lThousandsSeparator;
                cell._Tactil = _Tactil;
                return cell;
            }

            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                DataGridViewNumericUpDownEditingControl ctl = DataGridView.EditingControl as DataGridViewNumericUpDownEditingControl;
                if (ctl == null)
                    return;
                ctl.DecimalPlaces = _nDecimalPlaces;
                ctl.Minimum = _nMinimum;
                ctl.Maximum = _nMaximum;
                ctl.Increment = _nIncrement;
                ctl.ThousandsSeparator = _lThousandsSeparator;
                ctl._Tactil = _Tactil;
                decimal lnValor = 0;
                object loValor = GetValue(rowIndex);
                if (loValor != null && loValor != DBNull.Value)
                    lnValor = Convert.ToDecimal(loValor);
                // A value outside the range is shown at the nearest limit.
                ctl.Value = Math.Max(_nMinimum, Math.Min(_nMaximum, lnValor));
            }
        }

        public class DataGridViewNumericUpDownEditingControl : ewnumericupdown, IDataGridViewEditingControl
        {
            private DataGridView dataGridView;
            private bool valueChanged = false;
            private int rowIndex;

            public DataGridViewNumericUpDownEditingControl()
            {
                TabStop = false;
            }

            protected override void OnValueChanged(EventArgs e)
            {
                base.OnValueChanged(e);
                NotificarCambio();
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                base.OnKeyPress(e);
                // Typing changes the text before the value, so the grid is told at once.
                NotificarCambio();
            }

            private void NotificarCambio()
            {
                if (!valueChanged && dataGridView != null)
                {
                    valueChanged = true;
                    dataGridView.NotifyCurrentCellDirty(true);
                }
            }

            public object EditingControlFormattedValue
            {
                get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
                set { Text = Convert.ToString(value); }
            }

            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
            {
                return Value.ToString((ThousandsSeparator ? "N" : "F") + DecimalPlaces);
            }

            public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
            {
                Font = dataGridViewCellStyle.Font;
                ForeColor = dataGridViewCellStyle.ForeColor;
                BackColor = dataGridViewCellStyle.BackColor;
                TextAlign = dataGridViewCellStyle.Alignment == DataGridViewContentAlignment.MiddleLeft ||
                            dataGridViewCellStyle.Alignment == DataGridViewContentAlignment.TopLeft ||
                            dataGridViewCellStyle.Alignment == DataGridViewContentAlignment.BottomLeft
                            ? HorizontalAlignment.Left : HorizontalAlignment.Right;
            }

            public int EditingControlRowIndex
            {
                get { return rowIndex; }
                set { rowIndex = value; }
            }

            public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
            {
                // Up and down change the number; the other keys are left to the grid.
                Keys k = key & Keys.KeyCode;
                if (k == Keys.Up || k == Keys.Down || k == Keys.Home || k == Keys.End)
                    return true;
                return !dataGridViewWantsInputKey;
            }

            public void PrepareEditingControlForEdit(bool selectAll)
            {
                if (selectAll)
                    Select(0, Text.Length);
            }

            public bool RepositionEditingControlOnValueChange
            {
                get { return false; }
            }

            public DataGridView EditingControlDataGridView
            {
                get { return dataGridView; }
                set { dataGridView = value; }
            }

            public bool EditingControlValueChanged
            {
                get { return valueChanged; }
                set { valueChanged = value; }
            }

            public Cursor EditingPanelCursor
            {
                get { return Cursors.Default; }
            }
        }

        // The editing part of the calendar column (its cell and fields stand in MantegridCalendari.cs).
        public partial class CalendarEditingControl
        {
            protected override void OnValueChanged(EventArgs eventargs)
            {
                base.OnValueChanged(eventargs);
                if (dataGridView != null)
                {
                    valueChanged = true;
                    dataGridView.NotifyCurrentCellDirty(true);
                }
            }

            public object EditingControlFormattedValue
            {
                get { return Value.ToShortDateString(); }
                set
                {
                    if (value is string lcTexto && !string.IsNullOrWhiteSpace(lcTexto))
                        Value = DateTime.Parse(lcTexto);
                }
            }

            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
            {
                return EditingControlFormattedValue;
            }

            public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
            {
                Font = dataGridViewCellStyle.Font;
                CalendarForeColor = dataGridViewCellStyle.ForeColor;
                CalendarMonthBackground = dataGridViewCellStyle.BackColor;
            }

            public int EditingControlRowIndex
            {
                get { return rowIndex; }
                set { rowIndex = value; }
            }

            public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
            {
                // The date keys stay with the picker; the other keys are left to the grid.
                switch (key & Keys.KeyCode)
                {
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Right:
                    case Keys.Home:
                    case Keys.End:
                    case Keys.PageDown:
                    case Keys.PageUp:
                        return true;
                    default:
                        return !dataGridViewWantsInputKey;
                }
            }

            public void PrepareEditingControlForEdit(bool selectAll)
            {
            }

            public bool RepositionEditingControlOnValueChange
            {
                get { return false; }
            }

            public DataGridView EditingControlDataGridView
            {
                get { return dataGridView; }
                set { dataGridView = value; }
            }

            public bool EditingControlValueChanged
            {
                get { return valueChanged; }
                set { valueChanged = value; }
            }

            public Cursor EditingPanelCursor
            {
                get { return Cursor; }
            }
        }
    }
}
