/*
 * Shows a partida's fiscal amortization plan in an editable grid, with one row per element of the
 * plan holding an annual amount, twelve monthly amounts and a posted check beside each amount.
 * _Binding builds the columns, binds them to the Partidas object's _PlanAmortizacionFiscal, and
 * fills in the fiscal total and its difference from the partida's _Importe. Edits go back to the
 * model through two grid handlers. Changing the annual amount calls ModificarTabla and recomputes
 * the totals, while toggling a posted check marks that period and calls CuotaAmortizar or
 * CuotaDesmortizar. A shared _lRecursiu flag makes both handlers ignore the grid events that their
 * own changes raise, and the balance button passes the work to the owning frmPartidas form.
 */
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using gardenix.amortiza;
using gardenix.amortiza.Negocio.Clases;
using gardenix.amortiza.Negocio.Mantes;
using brinoria.objetos;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;
using Diccionarios = brinoria.@global.Diccionarios;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class PartidasPaginaTablaFiscal : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Re-entrancy guard shared by both grid handlers. Each handler sets it before changing the
        /// grid or the model and clears it afterwards, so the events fired by those changes return
        /// at once.
        /// </summary>
        private bool _lRecursiu = false;
        /// <summary>
        /// Header and tooltip texts for the amount columns. Index 0 labels the annual column and
        /// indexes 1 to 12 label the months, so the list needs at least 13 entries or
        /// CrearColumnaImporte throws.
        /// </summary>
        private List<string> _lisDesplazamientoDefiniciones = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoDefiniciones;
        /// <summary>
        /// Amount mask from global mask 0. It supplies the display format, the number of decimals
        /// and the min/max range of every amount column.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraImporte = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(0));
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        private IContainer components = null;

        /// <summary>
        /// Parameterless constructor that only builds the controls. No model or form is attached,
        /// and the grid handlers are not wired.
        /// </summary>
        public PartidasPaginaTablaFiscal()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// toPartida must be a Partidas, because every member casts _ewMante to Partidas. loForm
        /// must be a frmPartidas for the balance button to work; with the default null, the click
        /// ends in a NullReferenceException.
        /// </summary>
        public PartidasPaginaTablaFiscal(brinoria.ewbase.ewMante toPartida, FormBase loForm = null)
        {
            this.InitializeComponent();

            // At design time no events are hooked and no model is stored, so the designer can host
            // the control without a partida.
            if (!DesignMode)
            {
                this.eventosControles();
                this._ewMante = toPartida;
                this._oForm = loForm;
                this.constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // The handlers are only attached here, so only instances built with the model
            // constructor react to edits.
            this.ewgridTablaFiscal.CurrentCellDirtyStateChanged += new EventHandler(this.EwgridTablaFiscal_CurrentCellDirtyStateChanged);
            this.ewgridTablaFiscal.CellValueChanged += new DataGridViewCellEventHandler(this.EwgridTablaFiscal_CellValueChanged);
        }

        /// <summary>
        /// The grid follows the lock flag, but the total and difference boxes are always read-only
        /// because they are computed and never typed.
        /// </summary>
        public override void _BloquearControles(Boolean llReadOnlyPaginas)
        {
            this.ewgridTablaFiscal.ReadOnly = llReadOnlyPaginas;
            ewtxtTotalFiscal.ReadOnly = true;

            ewlabelDescuadre.Visible = !llReadOnlyPaginas;
            ewtxtDescuadre.Visible = !llReadOnlyPaginas;
            ewtxtDescuadre.ReadOnly = true;

            // When the page is locked, the difference and the balance button are hidden; when
            // editable, the button is then narrowed further below.
            ewcmdCuadrarImportes.Visible = !llReadOnlyPaginas;
            if (!llReadOnlyPaginas)
            {
                // The button shows only when the plan does not add up to the partida amount. For
                // example, an _Importe of 1000 with annual amounts 400 and 400 sums to 800, leaves
                // 200 over, and shows the button; amounts of 600 and 400 hide it.
                var lnTotal = ((Partidas)this._ewMante)._PlanAmortizacionFiscal.Sum(x => x._ImporteAnual);
                ewcmdCuadrarImportes.Visible = ((Partidas)this._ewMante)._Importe - lnTotal != 0;
            }
        }

        /// <summary>
        /// Columns must be rebuilt before binding, because _ConfigurarGrid clears them and turns
        /// off auto-generation.
        /// </summary>
        public override void _Binding()
        {
            this._ConfigurarGrid();
            this.ewgridTablaFiscal.DataSource = ((Partidas)this._ewMante)._PlanAmortizacionFiscal;

            // Each column name equals a property name on the plan rows, so copying Name into
            // DataPropertyName binds every column to the property of the same name.
            foreach (DataGridViewColumn oColumn in this.ewgridTablaFiscal.Columns)
            {
                oColumn.DataPropertyName = oColumn.Name;
            }

            this.ewgridTablaFiscal.Refresh();

            // Total is the sum of _ImporteAnual over all rows, so an empty plan gives 0 and a
            // difference equal to the whole _Importe.
            decimal lcTotal = ((Partidas)this._ewMante)._PlanAmortizacionFiscal.Sum(x => x._ImporteAnual);
            ewtxtTotalFiscal.Text = lcTotal.ToString(_oMascaraImport._Mascara_Net);
            ewtxtDescuadre.Text = (((Partidas)this._ewMante)._Importe - lcTotal).ToString(_oMascaraImport._Mascara_Net);
        }

        #region Grid

        /// <summary>
        /// Builds the frozen period and annual columns, then for each month an amount column
        /// followed by its posted check. That gives 27 columns in all, each named after the plan
        /// property it binds to.
        /// </summary>
        private void _ConfigurarGrid()
        {
            this.ewgridTablaFiscal.Columns.Clear();
            // Auto-generation is off so only the columns built here appear, in this order.
            this.ewgridTablaFiscal.AutoGenerateColumns = false;
            this.ewgridTablaFiscal.AllowUserToAddRows = false;
            this.ewgridTablaFiscal.ScrollBars = ScrollBars.Both;

            ewDataGridViewTextBoxColumn oColumn0 = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Periodo",
                HeaderText = "Periodo",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 60,
                Frozen = true
            };
            this.ewgridTablaFiscal.Columns.Add(oColumn0);

            // Index 0 makes this the only editable amount column; the monthly amounts built below
            // are read-only.
            DataGridViewNumericUpDownColumn _ImporteAnual_columna = CrearColumnaImporte("_ImporteAnual", 0);
            _ImporteAnual_columna.Frozen = true;
            this.ewgridTablaFiscal.Columns.Add(_ImporteAnual_columna);
            // The annual check is visible only for annual-type partidas, and the monthly checks
            // only for monthly-type ones.
            ewDataGridViewCheckBoxColumn _AsentadoAnual_columna = CrearColumnaAsentado("_AsentadoAnual");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoAnual_columna);

            DataGridViewNumericUpDownColumn _ImporteMes01_columna = CrearColumnaImporte("_ImporteMes01", 1);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes01_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes01_columna = CrearColumnaAsentado("_AsentadoMes01");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes01_columna);
            DataGridViewNumericUpDownColumn _ImporteMes02_columna = CrearColumnaImporte("_ImporteMes02", 2);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes02_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes02_columna = CrearColumnaAsentado("_AsentadoMes02");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes02_columna);
            DataGridViewNumericUpDownColumn _ImporteMes03_columna = CrearColumnaImporte("_ImporteMes03", 3);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes03_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes03_columna = CrearColumnaAsentado("_AsentadoMes03");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes03_columna);
            DataGridViewNumericUpDownColumn _ImporteMes04_columna = CrearColumnaImporte("_ImporteMes04", 4);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes04_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes04_columna = CrearColumnaAsentado("_AsentadoMes04");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes04_columna);
            DataGridViewNumericUpDownColumn _ImporteMes05_columna = CrearColumnaImporte("_ImporteMes05", 5);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes05_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes05_columna = CrearColumnaAsentado("_AsentadoMes05");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes05_columna);
            DataGridViewNumericUpDownColumn _ImporteMes06_columna = CrearColumnaImporte("_ImporteMes06", 6);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes06_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes06_columna = CrearColumnaAsentado("_AsentadoMes06");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes06_columna);
            DataGridViewNumericUpDownColumn _ImporteMes07_columna = CrearColumnaImporte("_ImporteMes07", 7);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes07_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes07_columna = CrearColumnaAsentado("_AsentadoMes07");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes07_columna);
            DataGridViewNumericUpDownColumn _ImporteMes08_columna = CrearColumnaImporte("_ImporteMes08", 8);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes08_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes08_columna = CrearColumnaAsentado("_AsentadoMes08");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes08_columna);
            DataGridViewNumericUpDownColumn _ImporteMes09_columna = CrearColumnaImporte("_ImporteMes09", 9);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes09_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes09_columna = CrearColumnaAsentado("_AsentadoMes09");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes09_columna);
            DataGridViewNumericUpDownColumn _ImporteMes10_columna = CrearColumnaImporte("_ImporteMes10", 10);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes10_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes10_columna = CrearColumnaAsentado("_AsentadoMes10");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes10_columna);
            DataGridViewNumericUpDownColumn _ImporteMes11_columna = CrearColumnaImporte("_ImporteMes11", 11);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes11_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes11_columna = CrearColumnaAsentado("_AsentadoMes11");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes11_columna);
            DataGridViewNumericUpDownColumn _ImporteMes12_columna = CrearColumnaImporte("_ImporteMes12", 12);
            this.ewgridTablaFiscal.Columns.Add(_ImporteMes12_columna);
            ewDataGridViewCheckBoxColumn _AsentadoMes12_columna = CrearColumnaAsentado("_AsentadoMes12");
            this.ewgridTablaFiscal.Columns.Add(_AsentadoMes12_columna);
        }

        /// <summary>
        /// Only edits to the annual amount are handled. The row index and new value go to
        /// ModificarTabla for the fiscal table, and then the total, the difference and the balance
        /// button are updated the same way as in _Binding and _BloquearControles.
        /// </summary>
        private void EwgridTablaFiscal_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
        {
            // Works from the grid's current cell rather than the event's indexes, so a change
            // raised for another cell is judged by whatever cell has focus.
            DataGridViewCell oCurrentCell = ((DataGridView)sender).CurrentCell;

            if (this._lRecursiu)
            {
                return;
            }

            if (oCurrentCell == null)
            {
                return;
            }

            // Set before ModificarTabla and Refresh, so value-change events fired while the grid
            // redraws are ignored.
            this._lRecursiu = true;
            if (oCurrentCell.OwningColumn.Name == "_ImporteAnual")
            {
                Int32 lnIndex = oCurrentCell.RowIndex;
                // A null cell value converts to 0, which is then passed on as the new annual
                // amount.
                var lcValue = Convert.ToDecimal(oCurrentCell.Value);
                ((Partidas)this._ewMante).ModificarTabla(lnIndex, lcValue, TablaAmortizacion.Fiscal);
                // Redraws the grid so that any values changed in the bound plan by ModificarTabla
                // are shown.
                this.ewgridTablaFiscal.Refresh();
                var lcTotal = ((Partidas)this._ewMante)._PlanAmortizacionFiscal.Sum(x => x._ImporteAnual);
                ewtxtTotalFiscal.Text = lcTotal.ToString(_oMascaraImport._Mascara_Net);
                ewtxtDescuadre.Text = (((Partidas)this._ewMante)._Importe - lcTotal).ToString(_oMascaraImport._Mascara_Net);
                ewcmdCuadrarImportes.Visible = (((Partidas)this._ewMante)._Importe - lcTotal) != 0;
            }

            this._lRecursiu = false;
        }

        /// <summary>
        /// Reacts while a posted check is still being edited. It updates the model through
        /// TratamientoChecks and then moves the current cell to the next month's amount, which ends
        /// the checkbox edit.
        /// </summary>
        private void EwgridTablaFiscal_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridViewCell oCurrentCell = ((DataGridView)sender).CurrentCell;

            if (this._lRecursiu)
            {
                return;
            }

            if (oCurrentCell == null)
            {
                return;
            }

            // Skips the notification raised when the cell stops being dirty, so each toggle is
            // handled once.
            if (!((DataGridView)sender).IsCurrentCellDirty)
            {
                return;
            }

            this._lRecursiu = true;
            // The third argument of TratamientoChecks is the period index: 0 is the annual amount
            // and 1 to 12 are the months.
            switch (oCurrentCell.OwningColumn.Name)
            {
                case "_AsentadoAnual":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 0);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes01"];
                    break;
                case "_AsentadoMes01":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 1);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes02"];
                    break;
                case "_AsentadoMes02":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 2);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes03"];
                    break;
                case "_AsentadoMes03":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 3);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes04"];
                    break;
                case "_AsentadoMes04":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 4);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes05"];
                    break;
                case "_AsentadoMes05":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 5);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes06"];
                    break;
                case "_AsentadoMes06":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 6);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes07"];
                    break;
                case "_AsentadoMes07":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 7);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes08"];
                    break;
                case "_AsentadoMes08":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 8);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes09"];
                    break;
                case "_AsentadoMes09":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 9);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes10"];
                    break;
                case "_AsentadoMes10":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 10);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes11"];
                    break;
                case "_AsentadoMes11":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 11);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes12"];
                    break;
                // December has no later month, so focus goes to the same row's _ImporteMes12
                // amount column.
                case "_AsentadoMes12":
                    this.TratamientoChecks(sender, oCurrentCell.RowIndex, 12);
                    this.ewgridTablaFiscal.CurrentCell = this.ewgridTablaFiscal.CurrentRow.Cells["_ImporteMes12"];
                    break;
            }
            this._lRecursiu = false;
        }

        /// <summary>
        /// The double negation reduces the test to the current cell's value being true. In that
        /// case the period at (tnIndex, tnMes) is marked not posted and its amount goes to
        /// CuotaDesmortizar; otherwise it is marked posted and its amount goes to CuotaAmortizar.
        /// </summary>
        private Boolean TratamientoChecks(Object sender, Int32 tnIndex, Int32 tnMes = 0)
        {
            // The cast to bool throws if the cell value is null, so posted cells must always hold
            // a boolean.
            if (!Convert.ToBoolean(!(bool)((ewgrid)sender).CurrentCell.Value))
            {
                ((Partidas)this._ewMante).SetPropertiesBool(tnIndex, tnMes, false, TablaAmortizacion.Fiscal);
                ((Partidas)this._ewMante).CuotaDesmortizar(((Partidas)this._ewMante).GetPropertiesDecimal(tnIndex, tnMes, TablaAmortizacion.Fiscal), TablaAmortizacion.Fiscal);
            }
            else
            {
                ((Partidas)this._ewMante).SetPropertiesBool(tnIndex, tnMes, true, TablaAmortizacion.Fiscal);
                ((Partidas)this._ewMante).CuotaAmortizar(((Partidas)this._ewMante).GetPropertiesDecimal(tnIndex, tnMes, TablaAmortizacion.Fiscal), TablaAmortizacion.Fiscal);
            }

            // Always returns true, and both callers ignore the result.
            return true;
        }

        /// <summary>
        /// Creates a narrow, editable, centred checkbox column headed "A.". Its visibility depends
        /// on the partida's amortization type.
        /// </summary>
        private ewDataGridViewCheckBoxColumn CrearColumnaAsentado(String tcName)
        {
            ewDataGridViewCheckBoxColumn oColumna;

            oColumna = new ewDataGridViewCheckBoxColumn()
            {
                Name = tcName,
                HeaderText = "A.",
                ToolTipText = "Asentado",
                ValueType = typeof(bool)
            };

            // A _Tipo_Amortizacion that is neither annual nor monthly hides every posted column.
            if (tcName == "_AsentadoAnual")
            {
                oColumna.Visible = ((Partidas)this._ewMante)._Tipo_Amortizacion == Convert.ToInt32(TipoAmortizacion.Anual);
            }
            else
            {
                oColumna.Visible = ((Partidas)this._ewMante)._Tipo_Amortizacion == Convert.ToInt32(TipoAmortizacion.Mensual);
            }

            oColumna._NoParar = false;
            oColumna.ReadOnly = false;
            oColumna.Width = 25;
            oColumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oColumna.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            return oColumna;
        }

        /// <summary>
        /// tnIndice both picks the header from _lisDesplazamientoDefiniciones and decides
        /// editability. Only index 0, the annual amount, can be typed into.
        /// </summary>
        private DataGridViewNumericUpDownColumn CrearColumnaImporte(String tcName, Int32 tnIndice)
        {
            return new DataGridViewNumericUpDownColumn()
            {
                Name = tcName,
                HeaderText = this._lisDesplazamientoDefiniciones[tnIndice],
                ToolTipText = this._lisDesplazamientoDefiniciones[tnIndice],
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = (tnIndice == 0 ? false : true),
                Width = 80,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight, Format = this._oMascaraImporte._Mascara_Net },
                DecimalPlaces = this._oMascaraImporte._Num_Decimales,
                Maximum = this._oMascaraImporte._Rango_Max,
                Minimum = this._oMascaraImporte._Rango_Min,
                Increment = 1,
                ThousandsSeparator = false
            };
        }

        #endregion Grid

        /// <summary>
        /// Balancing is done by the owning form, which is told to work on the fiscal table; _oForm
        /// must be a frmPartidas or the cast throws.
        /// </summary>
        private void ewcmdCuadrarImportes_Click(object sender, EventArgs e)
        {
            ((gardenix.amortiza.Visual.Forms.frmPartidas)(_oForm)).CuadrarImportes(TablaAmortizacion.Fiscal);
        }
    }
}
