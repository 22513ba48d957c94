/*
 * Handles user input on the dialog's counter-entry grid (mtgContrapartidas), its VAT type grid
 * (mtgTiposIva) and the analytic-levels grid (gridSecundariasAsientoGen) while an invoice entry is
 * being generated. Eventos_Grids attaches the handlers, and it wires the analytic grid only when
 * _llSecundar is set. Most handlers map the current grid row to the generator's
 * _ContrapartidasLineas entry at the same index, so the grid rows and that list must stay aligned.
 * Keyboard flow between the counter-entry grid and the analytic grid runs through the shared
 * _oLastKey and _lProximaColumna fields. SendKeys is used to push the caret on to the next cell.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.botones;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.Clases;
using brinoria.objetos.UserControls;
using brinoria.@global;

namespace brinoria.contabilidad.Form
{
    public partial class frmAsientosFacturasGenerador : FormDialog
    {
        /// <summary>
        /// On entering a cell, keeps the entry value in the cell Tag. When an empty amount cell on
        /// a line that is not supplied is entered, it prefills the amount still left to distribute.
        /// </summary>
        private void mtgContrapartidas_Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (mtgContrapartidas._Grid.CurrentCell == null)
            {
                return;
            }

            // The grid row index is used directly as the index into _ContrapartidasLineas, so both
            // must have the same order and length.
            Int32 tlnRow = mtgContrapartidas._Grid.CurrentCell.RowIndex;
            AsientosFacturasGenerador.ContraPartidaLinea oContr = _oAsiFactGen._ContrapartidasLineas[tlnRow];

            Boolean tlcSuplido = false;
            // The supplied flag only counts for sales-invoice generators when the company works
            // with supplied expenses. In every other case the line is treated as not supplied.
            if (EW_GLOBAL._Empresa._TrabajaSuplidos && _AsientosFacturasGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasVenta) {
                tlcSuplido = oContr._Suplido;
            }

            // The Tag is set before the prefill below can overwrite Value, so it holds what the
            // cell had on entry.
            this.mtgContrapartidas._Grid.CurrentCell.Tag = this.mtgContrapartidas._Grid.CurrentCell.Value;
            // Convert.ToDecimal turns a null cell value into 0, so a blank amount cell also counts
            // as empty here. A non-zero amount is never overwritten.
            if (mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Importe"].Index && Convert.ToDecimal(mtgContrapartidas._Grid.CurrentCell.Value) == 0m && !tlcSuplido)
            {
                // Example: with _TotalBaseAntesPP 1000 and _TotalContrapartidas 600, entering an
                // amount cell holding 0 fills it with 400.
                mtgContrapartidas._Grid.CurrentCell.Value = _oAsiFactGen._TotalBaseAntesPP - _oAsiFactGen._TotalContrapartidas;
            }
        }

        /// <summary>
        /// Toggles the supplied mark of a counter-entry line when its _Suplido cell is clicked.
        /// Each guard below exits early, so a click only has an effect for sales generators that
        /// have the supplied option on.
        /// </summary>
        private void mtgContrapartidas_Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (mtgContrapartidas._Grid.CurrentCell == null)
            {
                return;
            }

            // PARAMÉTRICA SUPLIDOS (Venta).- Si no es Venta, salimos porque solo tratamos ventas
            if ( ! (_AsientosFacturasGenerador is AsientosFacturasVentaGenerador) ) {
                return;
            }

            // PARAMÉTRICA SUPLIDOS (Venta).- Comprueba si está activa la parametrica de SUPLIDOS
            if (!EW_GLOBAL._Empresa._TrabajaSuplidos) {
                return;
            }

            // PARAMÉTRICA SUPLIDOS (Venta).- Comprueba si hemos seleccionado la columna de Sup.
            if (mtgContrapartidas._Grid.CurrentCell.ColumnIndex != mtgContrapartidas._Grid.Columns["_Suplido"].Index) {
                return;
            }

            // PARAMÉTRICA SUPLIDOS (Venta).- Validamos si es suplido
            Int32 tlnRow = mtgContrapartidas._Grid.CurrentCell.RowIndex;
            AsientosFacturasGenerador.ContraPartidaLinea oContr = _oAsiFactGen._ContrapartidasLineas[tlnRow];
            // A line without an account cannot be supplied. The check is cleared and the cell
            // stays editable, so the mark can be set once an account is entered.
            if (string.IsNullOrWhiteSpace(oContr._Cuenta)) {
                mtgContrapartidas._Grid.CurrentCell.Value = false;
                mtgContrapartidas._Grid.CurrentCell.ReadOnly = false;
                return;
            }

            // An account rejected by CONTABILIDAD._EsCuentaSuplidosPermitida gets a warning, and
            // its cell is locked. The line's _Suplido value is not touched in that case.
            if (!CONTABILIDAD._EsCuentaSuplidosPermitida(oContr._Cuenta)) {
                _MessageBox("Esta cuenta (" + oContr._Cuenta + ") no puede ser marcada como suplido.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                mtgContrapartidas._Grid.CurrentCell.ReadOnly = true;
                return;
            }

            mtgContrapartidas._Grid.CurrentCell.ReadOnly = false;
            // The line takes the opposite of the value the cell holds at this point. Totals are
            // recalculated straight after, so they reflect the new mark.
            oContr._Suplido = !(Boolean)mtgContrapartidas._Grid.CurrentCell.Value;
            _oAsiFactGen._Recalcular_Totales();
        }

        /// <summary>
        /// Before the F4 lookup opens, points the browser at the analytic plans of the current
        /// line. This happens when the cursor is on _Plan1, or on _Plan2 when two analytic plans
        /// are in use. Any other column keeps the default browser setup.
        /// </summary>
        private void mtgContrapartidas_F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            // The as-cast only checks that the sender is a Mantegrid. The column test itself
            // always reads mtgContrapartidas.
            if (sender != null && (sender as Mantegrid) != null)
            {
                if (this.mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan1"].Index ||
                    (DosPlanesAnaliticos() && this.mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan2"].Index))
                {
                    Configurar_Browser_Planes(toBrowser);
                }
            }
        }

        /// <summary>
        /// After a column change, and only in analytic mode, refreshes the analytic grid. It then
        /// decides whether the plan cell just entered can be edited or should be skipped.
        /// </summary>
        private void mtgContrapartidas__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel == null)
            {
                return;
            }

            if (_llSecundar)
            {
                Refrescar_Grid_NivelesAnaliticos();
                if (this.mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan1"].Index ||
                    (DosPlanesAnaliticos() && this.mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan2"].Index))
                {
                    int tlnRow = mtgContrapartidas._Grid.CurrentCell.RowIndex;
                    AsientosFacturasGenerador.ContraPartidaLinea oContr = _oAsiFactGen._ContrapartidasLineas[tlnRow];
                    if (!string.IsNullOrWhiteSpace(oContr._Cuenta))
                    {
                        // When _llTodacuen is set, every plan cell of a line with an account is
                        // editable. Otherwise only lines whose entry line is marked _Secundaria
                        // are editable.
                        Boolean _llReadOnly = false;
                        if (!_llTodacuen)
                        {
                            _llReadOnly = !oContr._AsientoLinea._Secundaria;
                        }
                        mtgContrapartidas._Grid.CurrentCell.ReadOnly = _llReadOnly;
                        // Si se esta secundarizando y no esta deshabilitada la celda
                        if (!_llReadOnly)
                        {
                            // A plan cell that already holds a code and was reached with Return
                            // hands focus to the analytic grid. This does not happen when either
                            // automatic repeat flag, _llSecuRepAuto or _llSecuRepAutoPrc, is set.
                            if (!string.IsNullOrWhiteSpace(Convert.ToString(mtgContrapartidas._Grid.CurrentCell.Value)))
                            {
                                if (_oLastKey == Keys.Return && !_llSecuRepAuto && !_llSecuRepAutoPrc)
                                {
                                    this.gridSecundariasAsientoGen._Focus();
                                }
                            }
                        }
                        // Si no es editable que siga con la siguiente celda o anterior ( dependiendo de la ultima tecla)
                        else
                        {
                            // A locked plan cell is skipped by sending an arrow key in the
                            // direction of travel. After Left the cursor goes back; after any
                            // other key it moves right.
                            if (_oLastKey == Keys.Left) System.Windows.Forms.SendKeys.Send("{LEFT}");
                            else System.Windows.Forms.SendKeys.Send("{RIGHT}");
                        }
                        // The remembered key is consumed, so the next column change does not act
                        // on it again.
                        _oLastKey = Keys.None;
                    }
                    else
                    {
                        // Lines without an account have no plans to choose, so their plan cell is
                        // locked.
                        mtgContrapartidas._Grid.CurrentCell.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// In analytic mode, a row change refreshes the analytic grid so it follows the newly
        /// current line.
        /// </summary>
        private void mtgContrapartidas__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            if (tdgvCurrentRow == null)
            {
                return;
            }

            if (_llSecundar)
            {
                Refrescar_Grid_NivelesAnaliticos();
            }
        }

        /// <summary>
        /// Runs before the cursor leaves a column. Setting tlOk to false cancels the move.
        /// </summary>
        private void mtgContrapartidas__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref Boolean tlOk)
        {
            if (tdgvCurrentCol == null)
            {
                return;
            }

            // Si estamos en la última línea, damos un registro por cancelado
            if (this.mtgContrapartidas._LastKey == Keys.Return && this.mtgContrapartidas._Grid.Rows.Count > 1 && this.mtgContrapartidas._Grid.CurrentRow == this.mtgContrapartidas._Grid.Rows[this.mtgContrapartidas._Grid.Rows.Count - 1] && string.IsNullOrWhiteSpace(this.mtgContrapartidas._Grid.CurrentRow.Cells["_Cuenta"].Value.ToString()))
            {
                // Return on the last of several rows whose account is blank discards that row and
                // moves focus to the accept button. A single remaining row is kept even when it is
                // blank.
                mtgContrapartidas._Fila_Delete();
                btDocAceptar1.Focus();
                tlOk = false;
                return;
            }

            if (mtgContrapartidas._LastKey == Keys.Return)
            {
                // Si hay que aceptar analiticas estamos en un nivel analitico y la cuenta tiene analitica principal:
                if (tdgvCurrentCol.Name == "_Plan1" || tdgvCurrentCol.Name == "_Plan2")
                {
                    // The entry line of the current counter-entry decides whether the jump
                    // applies. It must be a secondary line and already have a code in the plan
                    // column being left.
                    IAsientosLinea oAsientoLinea = ObtenerContrapartidaActual()._AsientoLinea;
                    if (_llSecundar && oAsientoLinea._Secundaria)
                    {
                        if ( (tdgvCurrentCol.Name == "_Plan1" && !string.IsNullOrWhiteSpace(oAsientoLinea._PlanContable1)) ||
                             (tdgvCurrentCol.Name == "_Plan2" && !string.IsNullOrWhiteSpace(oAsientoLinea._PlanContable2))) {
                            // Saltar a la grid de analítica
                            this.gridSecundariasAsientoGen._Focus();
                            tlOk = false;
                        }
                    }
                }
            }

            // Outside analytic mode, or once _lProximaColumna has been set by an earlier cancelled
            // move, the column change goes ahead without further checks.
            if (!_llSecundar || _lProximaColumna)
            {
                return;
            }

            Boolean tlPlan1 = false;
            Boolean tlPlan2 = false;


            //Ponemos el selected de la fila a false para eliminar la bolita(marcador) de las columnas _Plan-
            if (!_lProximaColumna)
                {
                // Leaving a plan cell clears that cell's selection, cancels this first attempt and
                // sets _lProximaColumna. Because of the check above, the next attempt is then let
                // through.
                if (mtgContrapartidas._Grid.CurrentRow != null && mtgContrapartidas._Grid.CurrentRow.Index >= 0)
                {
                    tlPlan1 = mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan1"].Index;
                    if (tlPlan1)
                    {
                        mtgContrapartidas._Grid.Rows[mtgContrapartidas._Grid.CurrentRow.Index].Cells["_Plan1"].Selected = false;
                    }
                    else
                    {
                        // _Plan2 only counts when two analytic plans are in use.
                        tlPlan2 = DosPlanesAnaliticos() && mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan2"].Index;
                        if (tlPlan2)
                        {
                            mtgContrapartidas._Grid.Rows[mtgContrapartidas._Grid.CurrentRow.Index].Cells["_Plan2"].Selected = false;
                        }
                    }

                    if (tlPlan1 || tlPlan2)
                    {
                        tlOk = false;
                        _lProximaColumna = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the highlighted selection when focus leaves the VAT grid. The clearing is done
        /// under FullRowSelect, and the previous selection mode is put back afterwards.
        /// </summary>
        private void mtgTiposIva_Leave(object sender, EventArgs e)
        {
            DataGridViewSelectionMode olOldSelectionMode = mtgTiposIva._Grid.SelectionMode;
            mtgTiposIva._Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mtgTiposIva._Grid.ClearSelection();
            mtgTiposIva._Grid.SelectionMode = olOldSelectionMode;
            mtgTiposIva._Grid.FirstDisplayedCell = null;
        }

        /// <summary>
        /// Same clean-up as mtgTiposIva_Leave, applied to the counter-entry grid.
        /// </summary>
        private void mtgContrapartidas_Leave(object sender, EventArgs e)
        {
            DataGridViewSelectionMode olOldSelectionMode = mtgContrapartidas._Grid.SelectionMode;
            mtgContrapartidas._Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mtgContrapartidas._Grid.ClearSelection();
            mtgContrapartidas._Grid.SelectionMode = olOldSelectionMode;
            mtgContrapartidas._Grid.FirstDisplayedCell = null;
        }

        /// <summary>
        /// Hooks the account-completion key handler onto the editing control shown for the _Cuenta
        /// column. Other columns are left alone.
        /// </summary>
        private void mtgContrapartidasGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (mtgContrapartidas._Grid.CurrentCell == null)
            {
                return;
            }

            if (this.mtgContrapartidas._Grid.CurrentCell.ColumnIndex != mtgContrapartidas._Grid.Columns["_Cuenta"].Index)
            {
                return;
            }

            // Removing before adding keeps a single subscription, because the DataGridView can
            // reuse the same editing control each time a cell enters edit mode.
            e.Control.PreviewKeyDown -= new PreviewKeyDownEventHandler(mtgContrapartidasGrid_ColCuenta_PreviewKeyDown);
            e.Control.PreviewKeyDown += new PreviewKeyDownEventHandler(mtgContrapartidasGrid_ColCuenta_PreviewKeyDown);
        }

        /// <summary>
        /// On Return or Tab in the account editor, expands a short account code through the account
        /// root lookup. Blank text is left for the grid to handle.
        /// </summary>
        private void mtgContrapartidasGrid_ColCuenta_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (this.mtgContrapartidas._Grid.CurrentCell.ColumnIndex != mtgContrapartidas._Grid.Columns["_Cuenta"].Index)
            {
                return;
            }

            if (e.KeyData == Keys.Return || e.KeyData == Keys.Tab)
            {
                // The cast assumes the _Cuenta column is edited with a text box.
                DataGridViewTextBoxEditingControl dataGridViewTextBoxEditingControl = (DataGridViewTextBoxEditingControl)sender;
                if (string.IsNullOrWhiteSpace(dataGridViewTextBoxEditingControl.Text))
                {
                    return;
                }

                string tsCuenta = dataGridViewTextBoxEditingControl.Text.Trim();
                // Codes that contain a dot, or are already _lnDigitos long, are kept as typed.
                // Only shorter codes without a dot go through the lookup.
                if (tsCuenta.Contains(".") || tsCuenta.Length == _lnDigitos)
                {
                    return;
                }

                // CONTABILIDAD._BrowserRaizCuenta receives the trimmed typed code. A non-blank
                // result replaces the editor text.
                string tsAux = CONTABILIDAD._BrowserRaizCuenta(tsCuenta);
                if (!string.IsNullOrWhiteSpace(tsAux))
                {
                    dataGridViewTextBoxEditingControl.Text = tsAux;
                }
                else
                {
                    // With no result, the editor is filled with _lnDigitos spaces (nine spaces
                    // when _lnDigitos is 9), and the caret is sent two positions left.
                    dataGridViewTextBoxEditingControl.Text = new string(' ', _lnDigitos);
                    System.Windows.Forms.SendKeys.Send("{LEFT}{LEFT}");
                }
            }
        }

        /// <summary>
        /// Reacts to the generator's property changes. A non-blank error message is shown once, and
        /// a currency change adjusts the amount masks.
        /// </summary>
        private void _oAsiFactGen_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == null) {
                return;
            }

            switch (e.PropertyName) {
            case "_Error_Message":
                if (!string.IsNullOrWhiteSpace(_oAsiFactGen._Error_Message)) {
                    FUNCTIONS._MessageBox(_oAsiFactGen._Error_Message, "Generador de asientos", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // If clearing the message raises this event again, the blank check above makes
                    // that second call do nothing.
                    _oAsiFactGen._Error_Message = string.Empty;
                }
                break;
            case "_Divisa":
                // Currency changes only matter when the form works with currencies, as set by
                // _llDivisa.
                if (!_llDivisa) {
                    return;
                }

                CambiarMascarasImporte_Divisa();
                break;
            }
        }

        /// <summary>
        /// Sets the current line's active plan from the column under the cursor, then rebinds the
        /// analytic grid.
        /// </summary>
        private void Refrescar_Grid_NivelesAnaliticos(Boolean tlAdaptarVisual = false)
        {
            if (mtgContrapartidas._Grid.CurrentCell == null)
            {
                return;
            }

            Int32 tlnRow = mtgContrapartidas._Grid.CurrentCell.RowIndex;
            AsientosFacturasGenerador.ContraPartidaLinea oContr = _oAsiFactGen._ContrapartidasLineas[tlnRow];

            Boolean tlPlan1;
            Boolean tlPlan2;
            string tsCodigoPlan = "";

            // On a plan column, the cell tooltip is also set to that plan's name.
            tlPlan1 = mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan1"].Index;
            tlPlan2 = DosPlanesAnaliticos() && mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan2"].Index;
            if (tlPlan1)
            {
                tsCodigoPlan = oContr._Plan1;
                mtgContrapartidas._Grid.CurrentCell.ToolTipText = oContr._NombrePlan1;
            }
            else if (tlPlan2)
            {
                tsCodigoPlan = oContr._Plan2;
                mtgContrapartidas._Grid.CurrentCell.ToolTipText = oContr._NombrePlan2;
            }
            else
            {
                // Any other column gives a blank code, which the check below skips, so _PlanActivo
                // keeps its previous value. A blank plan code on a plan column is skipped in the
                // same way.
                tsCodigoPlan = new string(' ', 2);
            }

            if (!string.IsNullOrWhiteSpace(tsCodigoPlan))
            {
                oContr._PlanActivo = tsCodigoPlan;
            }

            // The analytic grid is rebound on every call, whether or not the active plan changed.
            Enlazar_Grid_Secundarias();
        }

        /// <summary>
        /// Unhooks the FormClosing handler before closing, so that handler does not run for this
        /// close.
        /// </summary>
        private void Cerrar_Formulario()
        {
            FormClosing -= frmAsientosFacturasGenerador_FormClosing;
            Close();
        }

        private void MostrarAsiento_En_FormAsiento()
        {
            Cerrar_Formulario();
        }

        /// <summary>
        /// Screens at least 1280 by 768 get a fixed, centred window: 1280x800 when the height is
        /// over 800, else 1280x768. Example: 1366x768 gives 1280x768, and 1920x1080 gives 1280x800.
        /// Narrower or shorter screens get a maximised form.
        /// </summary>
        private void Ajustar_Tamanyo_Formulario()
        {
            if (Screen.PrimaryScreen.Bounds.Width >= 1280)
            {
                if (Screen.PrimaryScreen.Bounds.Height >= 768)
                {
                    if (Screen.PrimaryScreen.Bounds.Height > 800)
                    {
                        this.Size = new Size(1280, 800);
                    }
                    else
                    {
                        this.Size = new Size(1280, 768);
                    }

                    // Centring uses the working area, so the space taken by the taskbar is left
                    // out of the calculation.
                    this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                    this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
                    return;
                }
            }

            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Attaches every grid handler. Each += adds a further subscription, so this should run
        /// once per form.
        /// </summary>
        private void Eventos_Grids()
        {
            // Eventos del Mantegrid de Tipos de IVA
            mtgTiposIva._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mtgTiposIva__DataSource_Row_New_Event);
            mtgTiposIva._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mtgTiposIva__DataSource_Row_Delete_Event);
            mtgTiposIva._Row_New_After += new Mantegrid._Row_New_After_Handler(mtgTiposIva__Row_New_After);
            mtgTiposIva._Row_Ok += new Mantegrid._Row_Ok_Handler(mtgTiposIva__Row_Ok);
            mtgTiposIva._Grid.CellValidated += new DataGridViewCellEventHandler(mtgTiposIva_Grid_CellValidated);
            mtgTiposIva._Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(mtgTiposIva_Grid_RowPrePaint);
            mtgTiposIva._BeforeColChange += new Mantegrid._BeforeColChange_Handler(MtgTiposIva__BeforeColChange);
            mtgTiposIva._Grid.Leave += new EventHandler(mtgTiposIva_Leave);


            // Eventos del Mantegrid de Contrapartidas
            mtgContrapartidas._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mtgContrapartidas__DataSource_Row_New_Event);
            mtgContrapartidas._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mtgContrapartidas__DataSource_Row_Delete_Event);
            mtgContrapartidas._Row_New_After += new Mantegrid._Row_New_After_Handler(mtgContrapartidas__Row_New_After);
            mtgContrapartidas._Row_Ok += new Mantegrid._Row_Ok_Handler(mtgContrapartidas__Row_Ok);
            mtgContrapartidas._Grid.CellEndEdit += new DataGridViewCellEventHandler(mtgContrapartidas_Grid_CellEndEdit);
            mtgContrapartidas._Grid.CellEnter += new DataGridViewCellEventHandler(mtgContrapartidas_Grid_CellEnter);
            mtgContrapartidas._Grid.CellClick += new DataGridViewCellEventHandler(mtgContrapartidas_Grid_CellClick);
            mtgContrapartidas._RowChange += new Mantegrid._RowChange_Handler(mtgContrapartidas__RowChange);
            mtgContrapartidas._ColChange += new Mantegrid._ColChange_Handler(mtgContrapartidas__ColChange);
            mtgContrapartidas._BeforeColChange += new Mantegrid._BeforeColChange_Handler(mtgContrapartidas__BeforeColChange);
            mtgContrapartidas._Grid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(mtgContrapartidasGrid_EditingControlShowing);
            mtgContrapartidas._Grid.Leave += new EventHandler(mtgContrapartidas_Leave);

            // Eventos del gridSecundariasAsiento
            if (_llSecundar)
            {
                // The analytic grid events are only wired in analytic mode.
                SubscripcionEventosGridSecundarias();
            }
        }

        /// <summary>
        /// Paired with CancelarSubscripcionEventosGridSecundarias, which removes exactly these two
        /// handlers.
        /// </summary>
        private void SubscripcionEventosGridSecundarias()
        {
            gridSecundariasAsientoGen._FocusLineasAsiento += gridSecundariasAsiento__FocusLineasAsiento;
            gridSecundariasAsientoGen._RefreshImagenPlanAnaliticoLineaAsiento += GridSecundariasAsiento__RefreshImagenLineaAsiento;
        }

        private void CancelarSubscripcionEventosGridSecundarias()
        {
            gridSecundariasAsientoGen._FocusLineasAsiento -= gridSecundariasAsiento__FocusLineasAsiento;
            gridSecundariasAsientoGen._RefreshImagenPlanAnaliticoLineaAsiento -= GridSecundariasAsiento__RefreshImagenLineaAsiento;
        }

        /// <summary>
        /// Called when the analytic grid hands focus back. It selects the next counter-entry cell
        /// and focuses that grid.
        /// </summary>
        private void gridSecundariasAsiento__FocusLineasAsiento()
        {
            // If FocoPlanAnalitico has already selected a plan cell that lacks a code, nothing
            // more is done.
            if (FocoPlanAnalitico())
            {
                return;
            }

            DataGridViewCell tdgvCurCell = mtgContrapartidas._Grid.CurrentCell;
            if (tdgvCurCell != null)
            {
                // ColumnaActualGridLineas gives the name of the starting column. Its index is the
                // base for the next-column step.
                String tlColCurrent = ColumnaActualGridLineas();
                Int32 tlnIndex = mtgContrapartidas._Grid.Rows[tdgvCurCell.RowIndex].Cells[tlColCurrent].ColumnIndex;
                // After Left, the selection stays on the starting column and the key is consumed.
                // Otherwise it moves one column right, or from the last column on to the first
                // cell of the next row.
                if (_oLastKey == Keys.Left)
                {
                    mtgContrapartidas._Grid.Rows[tdgvCurCell.RowIndex].Cells[tlColCurrent].Selected = true;
                    _oLastKey = Keys.None;
                }
                else if (tlnIndex + 1 < mtgContrapartidas._Grid.ColumnCount)
                {
                    tlnIndex++;
                    mtgContrapartidas._Grid.Rows[tdgvCurCell.RowIndex].Cells[tlnIndex].Selected = true;
                }
                else
                {
                    // On the last row the grid is focused and sent Down before the next-row check
                    // below.
                    if (tdgvCurCell.RowIndex == mtgContrapartidas._Grid.Rows.Count - 1)
                    {
                        mtgContrapartidas._Grid.Focus();
                        System.Windows.Forms.SendKeys.Send("{DOWN}");
                    }

                    if (mtgContrapartidas._Grid.Rows.Count > tdgvCurCell.RowIndex + 1)
                    {
                        mtgContrapartidas._Grid.Rows[tdgvCurCell.RowIndex + 1].Cells[0].Selected = true;
                    }
                }
            }
            mtgContrapartidas._Grid.Focus();
        }

        /// <summary>
        /// Returns true after selecting the plan cell when the company uses the complete analytic
        /// plan and the current line has no code for the plan the analytic grid is showing.
        /// Otherwise it returns false and changes nothing.
        /// </summary>
        private Boolean FocoPlanAnalitico()
        {
            Boolean tlFoco = false;
            if (((Asientos)_oAsiento)._EmpresaPlanAnaliticoCompleto)
            {
                String tlCol = string.Empty;
                String tlCodigoPlan = string.Empty;

                IAsientosLinea oAsientoLinea = ObtenerContrapartidaActual()._AsientoLinea;

                // _PlanAnalitico 1 selects plan 1; any other value is treated as plan 2.
                if (gridSecundariasAsientoGen._PlanAnalitico == 1)
                {
                    tlCodigoPlan = oAsientoLinea._PlanContable1;
                    tlCol = "_Plan1";
                }
                else
                {
                    tlCodigoPlan = oAsientoLinea._PlanContable2;
                    tlCol = "_Plan2";
                }

                if (string.IsNullOrWhiteSpace(tlCodigoPlan))
                {
                    tlFoco = true;
                    DataGridViewCell tdgvCurCell = mtgContrapartidas._Grid.CurrentCell;
                    if (tdgvCurCell != null)
                    {
                        mtgContrapartidas._Grid.Rows[tdgvCurCell.RowIndex].Cells[tlCol].Selected = true;
                    }
                    mtgContrapartidas._Grid.Focus();
                }
            }
            return tlFoco;
        }

        private void GridSecundariasAsiento__RefreshImagenLineaAsiento()
        {
        }

        /// <summary>
        /// Same rule as on the counter-entry grid: Return on a blank last row of several deletes
        /// that row. Here focus then moves to the counter-entry grid.
        /// </summary>
        private void MtgTiposIva__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref Boolean tlOk)
        {
            // Si estamos en la última línia, damos un registro per cacncelat
            if (this.mtgTiposIva._LastKey == Keys.Return && this.mtgTiposIva._Grid.Rows.Count > 1 && this.mtgTiposIva._Grid.CurrentRow == this.mtgTiposIva._Grid.Rows[this.mtgTiposIva._Grid.Rows.Count - 1] && string.IsNullOrWhiteSpace(this.mtgTiposIva._Grid.CurrentRow.Cells["_Codigo"].Value.ToString()))
            {
                mtgTiposIva._Fila_Delete();
                mtgContrapartidas.Focus();
                tlOk = false;
            }
        }

        /// <summary>
        /// Fills the F4 browser with the analytic plans of the current line's account. Nothing is
        /// set when the line has no entry line.
        /// </summary>
        private void Configurar_Browser_Planes(btBrowser tobtBrowser)
        {
            if (mtgContrapartidas._Grid.CurrentCell == null)
            {
                return;
            }

            int tlnRow = mtgContrapartidas._Grid.CurrentCell.RowIndex;
            IAsientosLinea oAsientoLinea = _oAsiFactGen._ContrapartidasLineas[tlnRow]._AsientoLinea;

            if (oAsientoLinea != null)
            {
                // The Cuenta object is disposed as soon as its plan table has been read.
                using (Cuenta oCuenta = new Cuenta(oAsientoLinea._Cuenta))
                {
                    // With the complete analytic plan, the table is filtered by the company's
                    // analytic plan code and given its own title. Otherwise all plans of the
                    // account are listed.
                    if (((Asientos)_oAsiento)._EmpresaPlanAnaliticoCompleto)
                    {
                        TituloPlanAnaliticoCompleto(tobtBrowser);
                        tobtBrowser._DatatablePersonalizado = oCuenta._DtPlanes(CodigoEmpresaPlanAnalitico());
                    }
                    else
                    {
                        tobtBrowser._Titulo = "Listado de planes analíticos de la cuenta contable " + oAsientoLinea._Cuenta;
                        tobtBrowser._DatatablePersonalizado = oCuenta._DtPlanes();
                    }

                    // Si el datatable obtenido esta vacio mantiene la condicion WHERE automatica, por lo tanto hay
                    // que quitarsela
                    tobtBrowser._CondicionAutomaticaActiva = false;
                }
            }
        }
    }
}
