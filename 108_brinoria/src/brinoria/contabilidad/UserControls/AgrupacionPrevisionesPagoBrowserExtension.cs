/*
 * Shows, next to a browser, a read-only grid of the selected grouping's generated rows (due date,
 * order, amounts) and returns the company of the row picked in that grid. When the browser's
 * current row changes, _CurrentCellChanged sets Numero and Proveedor on the shared _oAgrupacion
 * inside an unlock/lock pair, builds a three-part key, rebuilds the columns and binds
 * _DataTablePrevisionesGeneradas. The grouping's currency is compared with the company currency
 * from the constructor to decide column widths, ImporteDiv visibility and whether Importe is
 * read-only. Selecting a row stores its empresa in _ReturnValuesList; a double-click presses the
 * accept button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using CalendarColumn = brinoria.objetos.UserControls.Mantegrid.CalendarColumn;

namespace brinoria.contabilidad.UserControls
{
    public partial class AgrupacionPrevisionesPagoBrowserExtension : brinoria.formul.UserControls.BrowserPropiedadesExtendidas
    {
        /// <summary>
        /// A single grouping object is reused across selections. Both _CurrentCellChanged and each
        /// inner-grid row paint overwrite its _Numero, _Proveedor and _Codigo.
        /// </summary>
        AgrupacionPrevisionesPago _oAgrupacion = new AgrupacionPrevisionesPago();
        private DataRow previousRow = null;
        /// <summary>
        /// Cleared at the start of each outer change and filled only when the row has the _Clave
        /// column; if it is still empty afterwards, the shown rows are cleared.
        /// </summary>
        string numeroAsociacionSel = "";
        /// <summary>
        /// Remembers the inner-grid row already published, so changing cells within one row leaves
        /// _ReturnValuesList alone.
        /// </summary>
        DataRowView lastRow;
        /// <summary>
        /// Company currency code from global "wc_moneda" and its amount mask. Both are used when
        /// building the Importe column and in comparisons with the grouping's currency.
        /// </summary>
        protected ewbase.ewMascara _mascaraImporteMonedaEmpresa;
        protected string _cMonedaEmpresa;

        /// <summary>
        /// The mask must be ready before ConfigurarGridPrevisionesPago runs, because the Importe
        /// column reads its format, decimals and range from it.
        /// </summary>
        public AgrupacionPrevisionesPagoBrowserExtension()
        {
            InitializeComponent();

            _cMonedaEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
            ewbase.Divisa _Divisa = new ewbase.Divisa(_cMonedaEmpresa);
            _mascaraImporteMonedaEmpresa = _Divisa._MascaraImporte;

            ewgridPrevisionesPago.DoubleClick += EwgridEmpresas_DoubleClick;
            ConfigurarGridPrevisionesPago();
        }
        /// <summary>
        /// Presses the form's "btDocAceptar1" button on a double-click, if the hosting FormBase
        /// finds that control.
        /// </summary>
        private void EwgridEmpresas_DoubleClick(object sender, System.EventArgs e)
        {
            Control controlCtrlDob = ((brinoria.formul.FormBase)FindForm())._FindControl("btDocAceptar1");
            if (controlCtrlDob != null)
                ((ewbutton)controlCtrlDob).PerformClick();
        }

        /// <summary>
        /// Clears and recreates the four columns each time, so repeated calls do not duplicate
        /// them. Binding is by DataPropertyName to vencim, numereb, importe and importediv, with
        /// automatic columns off.
        /// </summary>
        private void ConfigurarGridPrevisionesPago()
        {
            ewgridPrevisionesPago.Columns.Clear();
            ewgridPrevisionesPago.AutoGenerateColumns = false;

            ewgridPrevisionesPago.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridPrevisionesPago.AutoGenerateColumns = false;
            ewgridPrevisionesPago.AllowUserToAddRows = false;
            ewgridPrevisionesPago.AllowUserToResizeColumns = true;
            ewgridPrevisionesPago.AllowUserToOrderColumns = true;
            ewgridPrevisionesPago.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Columna Vencimiento
            CalendarColumn columnaVencimiento = new CalendarColumn();
            columnaVencimiento.Name = "Vencimiento";
            columnaVencimiento.HeaderText = "Vencimiento";
            columnaVencimiento.Width = 120;
            columnaVencimiento.Visible = true;
            columnaVencimiento.DataPropertyName = "vencim";
            columnaVencimiento.Resizable = DataGridViewTriState.False;
            columnaVencimiento.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnaVencimiento.ReadOnly = true;
            columnaVencimiento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridPrevisionesPago.Columns.Add(columnaVencimiento);

            //Columna Orden
            DataGridViewNumericUpDownColumn columnaOrden = new DataGridViewNumericUpDownColumn();
            columnaOrden.Name = "Orden";
            columnaOrden.HeaderText = "Orden";
            columnaOrden.Width = 150;
            columnaOrden.Visible = true;
            // The order column binds to numereb, unlike the "orden" name in its header.
            columnaOrden.DataPropertyName = "numereb";
            columnaOrden.Resizable = DataGridViewTriState.False;
            columnaOrden.ValueType = typeof(System.Int32);
            ewbase.ewMascara _mascaraOrden = new ewbase.ewMascara("999");
            columnaOrden.DefaultCellStyle.Format = _mascaraOrden._Mascara_Net;
            columnaOrden.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Whole numbers only, from 1 to 999.
            columnaOrden.DecimalPlaces = 0;
            columnaOrden.Maximum = 999;
            columnaOrden.Minimum = 1;
            columnaOrden.Increment = 1;
            columnaOrden.ThousandsSeparator = false;
            columnaOrden.ReadOnly = true;
            columnaOrden.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridPrevisionesPago.Columns.Add(columnaOrden);

            //Columna Importe
            _oAgrupacion._oDivisa._Codigo = _oAgrupacion._Divisa;
            DataGridViewNumericUpDownColumn columnaImporteE = new DataGridViewNumericUpDownColumn();
            columnaImporteE.Name = "Importe";
            // Header is "Importe (" plus the company currency symbol, or its abbreviation if the
            // symbol is blank, plus ") ".
            columnaImporteE.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(_oAgrupacion._oDivisaEmpresa._Simbolo) ? _oAgrupacion._oDivisaEmpresa._Simbolo : _oAgrupacion._oDivisaEmpresa._Abrev) + ") ";
            columnaImporteE.Width = 150;
            columnaImporteE.Visible = true;
            columnaImporteE.DataPropertyName = "importe";
            columnaImporteE.Resizable = DataGridViewTriState.False;
            columnaImporteE.ValueType = typeof(System.Decimal);
            columnaImporteE.DefaultCellStyle.Format = _mascaraImporteMonedaEmpresa._Mascara_Net;
            columnaImporteE.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnaImporteE.DecimalPlaces = _mascaraImporteMonedaEmpresa._Num_Decimales;
            columnaImporteE.Maximum = _mascaraImporteMonedaEmpresa._Rango_Max;
            columnaImporteE.Minimum = _mascaraImporteMonedaEmpresa._Rango_Min;
            columnaImporteE.Increment = 1;
            // Unlike the order column, amounts here display a thousands separator.
            columnaImporteE.ThousandsSeparator = true;
            // Read-only only when the grouping is in a foreign currency; with matching currencies
            // this flag is false.
            columnaImporteE.ReadOnly = (_oAgrupacion._Divisa != _cMonedaEmpresa);
            // Fills the remaining width only when both currencies match; otherwise the ImporteDiv
            // column takes the fill.
            columnaImporteE.AutoSizeMode = _oAgrupacion._Divisa == _cMonedaEmpresa ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
            ewgridPrevisionesPago.Columns.Add(columnaImporteE);

            //Columna ImporteDiv
            DataGridViewNumericUpDownColumn columnImporteDiv = new DataGridViewNumericUpDownColumn();
            columnImporteDiv.Name = "ImporteDiv";
            columnImporteDiv.DataPropertyName = "importediv";
            columnImporteDiv.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(_oAgrupacion._oDivisa._Simbolo) ? _oAgrupacion._oDivisa._Simbolo : _oAgrupacion._oDivisa._Abrev) + ") ";
            columnImporteDiv.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnImporteDiv.Width = 150;
            columnImporteDiv.Visible = true;
            columnImporteDiv._NoParar = false;
            columnImporteDiv.ValueType = typeof(System.Decimal);
            columnImporteDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnImporteDiv.DefaultCellStyle.Format = _oAgrupacion._oDivisa._MascaraImporte._Mascara_Net;
            columnImporteDiv.DecimalPlaces = _oAgrupacion._oDivisa._MascaraImporte._Num_Decimales;
            columnImporteDiv.Maximum = _oAgrupacion._oDivisa._MascaraImporte._Rango_Max;
            columnImporteDiv.Minimum = _oAgrupacion._oDivisa._MascaraImporte._Rango_Min;
            columnImporteDiv.Increment = 1;
            columnImporteDiv.ReadOnly = true;
            columnImporteDiv.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // This final assignment shows the column only for a grouping whose currency differs
            // from the company's.
            columnImporteDiv.Visible = _oAgrupacion._Divisa != _cMonedaEmpresa;
            ewgridPrevisionesPago.Columns.Add(columnImporteDiv);

            // Unsubscribing first leaves exactly one handler per event, even though this method
            // runs on every selection.
            this.ewgridPrevisionesPago.RowPrePaint -= new DataGridViewRowPrePaintEventHandler(this.EwgridPrevisionesPago_RowPrePaint);
            this.ewgridPrevisionesPago.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.EwgridPrevisionesPago_RowPrePaint);
            this.ewgridPrevisionesPago.CurrentCellChanged -= new System.EventHandler(this.EwgridPrevisionesPago_CurrentCellChanged);
            this.ewgridPrevisionesPago.CurrentCellChanged += new System.EventHandler(this.EwgridPrevisionesPago_CurrentCellChanged);
        }

        /// <summary>
        /// Stores the selected inner row's empresa under "empresa" in _ReturnValuesList, or an
        /// empty string when the table lacks that column. The entry is created once and overwritten
        /// on later changes.
        /// </summary>
        private void EwgridPrevisionesPago_CurrentCellChanged(object sender, EventArgs e)
        {
            if (ewgridPrevisionesPago.CurrentRow is null)
                return;

            // Expects a DataTable-bound grid so that DataBoundItem is a DataRowView.
            DataRowView row = (DataRowView)ewgridPrevisionesPago.CurrentRow.DataBoundItem;
            if (row != null)
            {
                // The same row seen again is skipped, so the stored value changes only when the
                // user moves to a different row.
                if (lastRow == null || lastRow != row)
                {
                    lastRow = row;
                    string empresaSel = "";

                    if (row.DataView.Table.Columns.Contains("empresa"))
                    {
                        empresaSel = row["empresa"].ToString();
                    }
                    if (!_ReturnValuesList.ContainsKey("empresa"))
                        _ReturnValuesList.Add("empresa", empresaSel);
                    else
                        _ReturnValuesList["empresa"] = empresaSel;
                }
            }
        }

        /// <summary>
        /// On each row paint with a current inner row, copies Numero and Proveedor from the
        /// browser's _CurrentRow into the grouping inside an unlock/lock pair.
        /// </summary>
        private void EwgridPrevisionesPago_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (ewgridPrevisionesPago.CurrentRow != null)
            {
                _oAgrupacion._Bloquear_Documento(false);
                _oAgrupacion._Numero = _CurrentRow["Numero"].ToString();
                _oAgrupacion._Proveedor = _CurrentRow["Proveedor"].ToString();
                // This key joins company, number and supplier; e.g. 01, 7, P1 gives
                // "01|7|P1".
                _oAgrupacion._Codigo = _oAgrupacion._Empresa + "|" + _oAgrupacion._Numero +"|" + _oAgrupacion._Proveedor;
                _oAgrupacion._Bloquear_Documento(true);
            }
        }
        /// <summary>
        /// Outer-selection override: loads and binds the grouping for the row's Numero and
        /// Proveedor when the row has the _Clave column. Otherwise it clears the displayed rows,
        /// and any exception is logged instead of propagated.
        /// </summary>
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentRow != null)
                {
                    numeroAsociacionSel = "";
                    if (previousRow == null || previousRow != _CurrentRow)
                    {
                        if (_CurrentRow.Table.Columns.Contains(_Clave))
                        {
                            _oAgrupacion._Bloquear_Documento(false);
                            numeroAsociacionSel = _CurrentRow["Numero"].ToString();
                            _oAgrupacion._Numero = numeroAsociacionSel;
                            _oAgrupacion._Proveedor = _CurrentRow["Proveedor"].ToString();
                            // Same three-part key as in the row-paint handler, so both paths give
                            // the grouping an identical _Codigo for one browser row.
                            _oAgrupacion._Codigo = _oAgrupacion._Empresa + "|" + _oAgrupacion._Numero + "|" + _oAgrupacion._Proveedor;

                            // The columns are rebuilt before binding because their headers,
                            // widths, visibility and read-only flag depend on the grouping's
                            // currency.
                            ConfigurarGridPrevisionesPago();
                            ewgridPrevisionesPago.DataSource = _oAgrupacion._DataTablePrevisionesGeneradas;

                            // Highlights the first row when the loaded table is not empty.
                            if (ewgridPrevisionesPago.Rows.Count > 0)
                                ewgridPrevisionesPago.Rows[0].Selected = true;

                            _oAgrupacion._Bloquear_Documento(true);
                        }
                    }
                }
                // With no browser row, or no number loaded, the displayed rows are cleared: the
                // bound DataTable's rows when there is one, otherwise the grid's own rows.
                if (_CurrentRow == null || string.IsNullOrWhiteSpace(numeroAsociacionSel))
                {
                    if (ewgridPrevisionesPago.DataSource is DataTable tablaPrevisiones)
                        tablaPrevisiones.Rows.Clear();
                    else
                        ewgridPrevisionesPago.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
        }
    }
}
