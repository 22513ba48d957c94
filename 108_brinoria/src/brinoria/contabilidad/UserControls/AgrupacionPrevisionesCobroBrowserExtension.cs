/*
 * Shows, next to a browser, a read-only grid of the selected grouping's generated rows (due date,
 * order number and amounts), and passes back the company of the row picked in that grid. When the
 * browser's current row changes, _CurrentCellChanged copies Numero and Cliente into the shared
 * _oAgrupacion between unlock and lock calls, rebuilds the columns and binds the grouping's
 * _DataTablePrevisionesGeneradas. Amounts appear in one or two columns, depending on whether the
 * grouping's currency matches the company currency read in the constructor. Picking a grid row
 * writes its empresa into _ReturnValuesList, and a double-click presses the form's accept button.
 */
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using CalendarColumn = brinoria.objetos.UserControls.Mantegrid.CalendarColumn;

namespace brinoria.contabilidad.UserControls
{
    public partial class AgrupacionPrevisionesCobroBrowserExtension : brinoria.formul.UserControls.BrowserPropiedadesExtendidas
    {
        /// <summary>
        /// One grouping object serves every selection. Its _Numero, _Cliente and _Codigo are
        /// overwritten both when the browser row changes and whenever an inner-grid row paints, so
        /// its state follows whichever of those ran last.
        /// </summary>
        AgrupacionPrevisionesCobro _oAgrupacion = new AgrupacionPrevisionesCobro();
        private DataRow previousRow = null;
        /// <summary>
        /// Number read from the selected browser row. It is reset to empty at the start of each
        /// outer change, so if it is still empty after the load attempt, the grid is cleared.
        /// </summary>
        string numeroAsociacionSel = "";
        /// <summary>
        /// Last inner-grid row whose company was published, so moving between cells of the same row
        /// does not rewrite _ReturnValuesList again.
        /// </summary>
        DataRowView lastRow;
        /// <summary>
        /// Company currency code (global variable "wc_moneda") and its amount mask. They format the
        /// Importe column and are compared with the grouping's currency to decide which amount
        /// column fills the width and whether ImporteDiv is shown.
        /// </summary>
        protected ewbase.ewMascara _mascaraImporteMonedaEmpresa;
        protected string _cMonedaEmpresa;

        /// <summary>
        /// The order matters here. The designer controls must exist before the handler is attached,
        /// and the currency and mask must be read before ConfigurarGridPrevisionesCobro, because
        /// the Importe column uses them.
        /// </summary>
        public AgrupacionPrevisionesCobroBrowserExtension()
        {
            InitializeComponent();

            _cMonedaEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
            ewbase.Divisa _Divisa = new ewbase.Divisa(_cMonedaEmpresa);
            _mascaraImporteMonedaEmpresa = _Divisa._MascaraImporte;

            ewgridPrevisionesCobro.DoubleClick += EwgridEmpresas_DoubleClick;
            ConfigurarGridPrevisionesCobro();
        }

        /// <summary>
        /// Double-clicking the inner grid clicks the form's "btDocAceptar1" control when
        /// _FindControl finds it. The casts expect the hosting form to be a FormBase and that
        /// control to be an ewbutton.
        /// </summary>
        private void EwgridEmpresas_DoubleClick(object sender, System.EventArgs e)
        {
            Control controlCtrlDob = ((brinoria.formul.FormBase)FindForm())._FindControl("btDocAceptar1");
            if (controlCtrlDob != null)
                ((ewbutton)controlCtrlDob).PerformClick();
        }

        /// <summary>
        /// Rebuilds the four columns from scratch on every call, including once per browser
        /// selection. Clearing first prevents duplicates, and with AutoGenerateColumns off only
        /// these columns appear, bound by DataPropertyName to vencim, orden, importe and
        /// importeDiv.
        /// </summary>
        private void ConfigurarGridPrevisionesCobro()
        {
            ewgridPrevisionesCobro.Columns.Clear();
            ewgridPrevisionesCobro.AutoGenerateColumns = false;

            ewgridPrevisionesCobro.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridPrevisionesCobro.AutoGenerateColumns = false;
            ewgridPrevisionesCobro.AllowUserToAddRows = false;
            ewgridPrevisionesCobro.AllowUserToResizeColumns = true;
            ewgridPrevisionesCobro.AllowUserToOrderColumns = true;
            ewgridPrevisionesCobro.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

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
            ewgridPrevisionesCobro.Columns.Add(columnaVencimiento);

            //Columna Orden
            DataGridViewNumericUpDownColumn columnaOrden = new DataGridViewNumericUpDownColumn();
            columnaOrden.Name = "Orden";
            columnaOrden.HeaderText = "Orden";
            columnaOrden.Width = 150;
            columnaOrden.Visible = true;
            columnaOrden.DataPropertyName = "orden";
            columnaOrden.Resizable = DataGridViewTriState.False;
            columnaOrden.ValueType = typeof(System.Int32);
            // Together with DecimalPlaces 0, Minimum 1 and Maximum 999 below, this limits the
            // order column to whole numbers from 1 to 999.
            ewbase.ewMascara _mascaraOrden = new ewbase.ewMascara("999");
            columnaOrden.DefaultCellStyle.Format = _mascaraOrden._Mascara_Net;
            columnaOrden.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnaOrden.DecimalPlaces = 0;
            columnaOrden.Maximum = 999;
            columnaOrden.Minimum = 1;
            columnaOrden.Increment = 1;
            columnaOrden.ThousandsSeparator = false;
            columnaOrden.ReadOnly = true;
            columnaOrden.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridPrevisionesCobro.Columns.Add(columnaOrden);

            //Columna Importe
            _oAgrupacion._oDivisa._Codigo = _oAgrupacion._Divisa;
            DataGridViewNumericUpDownColumn columnaImporteE = new DataGridViewNumericUpDownColumn();
            columnaImporteE.Name = "Importe";
            // The header uses the company currency symbol, or its abbreviation when the symbol is
            // blank; e.g. an empty symbol with abbreviation EUR gives "Importe (EUR) ".
            columnaImporteE.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(_oAgrupacion._oDivisaEmpresa._Simbolo) ? _oAgrupacion._oDivisaEmpresa._Simbolo : _oAgrupacion._oDivisaEmpresa._Abrev) + ") ";
            columnaImporteE.Width = 150;
            columnaImporteE.Visible = true;
            columnaImporteE.DataPropertyName = "importe";
            columnaImporteE.Resizable = DataGridViewTriState.False;
            columnaImporteE.ValueType = typeof(System.Decimal);
            // Format, decimals and range come from the company mask built in the constructor,
            // while the header text comes from _oDivisaEmpresa.
            columnaImporteE.DefaultCellStyle.Format = _mascaraImporteMonedaEmpresa._Mascara_Net;
            columnaImporteE.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnaImporteE.DecimalPlaces = _mascaraImporteMonedaEmpresa._Num_Decimales;
            columnaImporteE.Maximum = _mascaraImporteMonedaEmpresa._Rango_Max;
            columnaImporteE.Minimum = _mascaraImporteMonedaEmpresa._Rango_Min;
            columnaImporteE.Increment = 1;
            columnaImporteE.ThousandsSeparator = false;
            columnaImporteE.ReadOnly = true;
            // When the grouping is in the company currency, this column fills the remaining width.
            // Otherwise it keeps its fixed 150 width and the visible ImporteDiv column fills
            // instead.
            columnaImporteE.AutoSizeMode = _oAgrupacion._Divisa == _cMonedaEmpresa ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
            ewgridPrevisionesCobro.Columns.Add(columnaImporteE);

            //Columna ImporteDiv
            DataGridViewNumericUpDownColumn columnImporteDiv = new DataGridViewNumericUpDownColumn();
            columnImporteDiv.Name = "ImporteDiv";
            columnImporteDiv.DataPropertyName = "importeDiv";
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
            // Final visibility: the column is shown only when the grouping's currency differs from
            // the company currency.
            columnImporteDiv.Visible = _oAgrupacion._Divisa != _cMonedaEmpresa;
            ewgridPrevisionesCobro.Columns.Add(columnImporteDiv);

            // This method runs on every selection. Removing each handler before adding it keeps
            // exactly one subscription, so the handlers fire once per event.
            this.ewgridPrevisionesCobro.RowPrePaint -= new DataGridViewRowPrePaintEventHandler(this.EwgridPrevisionesCobro_RowPrePaint);
            this.ewgridPrevisionesCobro.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.EwgridPrevisionesCobro_RowPrePaint);
            this.ewgridPrevisionesCobro.CurrentCellChanged -= new System.EventHandler(this.EwgridPrevisionesCobro_CurrentCellChanged);
            this.ewgridPrevisionesCobro.CurrentCellChanged += new System.EventHandler(this.EwgridPrevisionesCobro_CurrentCellChanged);
        }


        /// <summary>
        /// Publishes the empresa value of the selected inner-grid row under the key "empresa". The
        /// value is empty when the bound table has no such column; the key is added the first time
        /// and overwritten afterwards.
        /// </summary>
        private void EwgridPrevisionesCobro_CurrentCellChanged(object sender, EventArgs e)
        {
            if (ewgridPrevisionesCobro.CurrentRow is null)
                return;

            // The cast expects the grid to be bound to a DataTable, so each row's DataBoundItem is
            // a DataRowView.
            DataRowView row = (DataRowView)ewgridPrevisionesCobro.CurrentRow.DataBoundItem;
            if (row != null)
            {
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
        /// While the inner grid has a current row, each row paint reloads Numero and Cliente from
        /// the browser's _CurrentRow into the grouping. _Empresa is used as already set on the
        /// object.
        /// </summary>
        private void EwgridPrevisionesCobro_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (ewgridPrevisionesCobro.CurrentRow != null)
            {
                // Unlock before writing and lock again after writing, the same bracketing that
                // _CurrentCellChanged uses around its writes.
                _oAgrupacion._Bloquear_Documento(false);
                _oAgrupacion._Numero = _CurrentRow["Numero"].ToString();
                _oAgrupacion._Cliente = _CurrentRow["Cliente"].ToString();
                // This key joins company and number with "|"; e.g. company 01, number 7 gives
                // "01|7".
                _oAgrupacion._Codigo = _oAgrupacion._Empresa + "|" + _oAgrupacion._Numero;
                _oAgrupacion._Bloquear_Documento(true);
            }
        }
        /// <summary>
        /// Browser override for outer selection changes. When the row has the _Clave column, it
        /// loads the grouping for that Numero and Cliente and binds its rows; otherwise the bound
        /// rows are cleared. Exceptions are logged through DB.Registrar_Error and not rethrown.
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
                        // A row without the _Clave column leaves numeroAsociacionSel empty, which
                        // leads to the clearing step below.
                        if (_CurrentRow.Table.Columns.Contains(_Clave))
                        {
                            _oAgrupacion._Bloquear_Documento(false);
                            numeroAsociacionSel = _CurrentRow["Numero"].ToString();
                            _oAgrupacion._Numero = numeroAsociacionSel;
                            _oAgrupacion._Cliente = _CurrentRow["Cliente"].ToString();
                            // This key has no period, like the one built during row paint:
                            // company 01, number 7 gives "01|7".
                            _oAgrupacion._Codigo = _oAgrupacion._Empresa + "|" + _oAgrupacion._Numero;

                            // Columns are rebuilt before binding because header text, widths and
                            // ImporteDiv visibility depend on the grouping's currency.
                            ConfigurarGridPrevisionesCobro();
                            ewgridPrevisionesCobro.DataSource = _oAgrupacion._DataTablePrevisionesGeneradas;

                            // Selects the first row when the table has any; an empty table leaves
                            // nothing selected.
                            if (ewgridPrevisionesCobro.Rows.Count > 0)
                                ewgridPrevisionesCobro.Rows[0].Selected = true;

                            _oAgrupacion._Bloquear_Documento(true);
                        }
                    }
                }
                // Runs after any load attempt. With no browser row, or a blank number, the rows of
                // the table the grid is bound to are removed; the ?. makes this a no-op when the
                // source is not a DataTable.
                if (_CurrentRow == null || string.IsNullOrWhiteSpace(numeroAsociacionSel))
                {
                    (ewgridPrevisionesCobro.DataSource as DataTable)?.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                // Errors go to the application's error log, so a failed load leaves the grid as it
                // was.
                brinoria.db.DB.Registrar_Error(ex);
            }
        }
    }
}
