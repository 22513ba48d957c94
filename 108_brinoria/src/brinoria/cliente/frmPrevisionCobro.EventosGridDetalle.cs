/*
 * Handles selecting rows and editing delivery amounts in the ewgridDetalle grid of
 * frmPrevisionCobro, keeping the receipt count in ewTxtRecibos and the delivery total in
 * ewTxtEntrega in step with the rows. A row that is cobrada, or that has a pagare or remesa value,
 * cannot be selected: each path that would select it either skips it or resets its check and shows
 * a message. Checking a row fills its entrega (or entrega divisa when another currency is chosen)
 * from the rounded importe, unchecking zeroes it, and typing an amount sets the check to match.
 * Single clicks and edits adjust the receipt count step by step, select-all recounts it, and the
 * total is rebuilt from zero through helper calls. SuscripcionEventos and
 * CancelarSuscripcionEventos attach and detach the same handlers and must be called in pairs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.cliente
{
    public partial class frmPrevisionCobro : brinoria.formul.Forms.FormDialog
    {
        // * Selecciona todos los registros del grid
        private void EwgridDetalle__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            // Runs when the grid raises _Event_ToggleSeleccionCheck (wired in SuscripcionEventos);
            // tlEstado true selects every eligible row and false clears them. The chosen state is
            // kept in _lSelTodas, and lBloqueados records whether any row had to be left out, so
            // one warning is shown at the end instead of one per row.
            bool lBloqueados = false;
            _lSelTodas = tlEstado;
            btDocAceptar1.Focus();

            // ' Suma las filas del datagrid
            if (ewgridDetalle.Rows.Count > 0)
            {
                // Every pass leaves the row's sel cell holding a non-null bool, either by setting
                // it or by turning null into false. The counting query after the loop casts sel
                // with (bool), which throws on a null cell, so every branch below must keep doing
                // this.
                for (int liIndice = 0, loopTo = ewgridDetalle.Rows.Count - 1; liIndice <= loopTo; liIndice++)
                {
                    if (tlEstado == true)
                    {
                        // Only when selecting: a row that is cobrada, or whose pagare or remesa
                        // text is not blank, is forced unchecked and skipped, so select-all never
                        // picks it. When clearing, these rows fall through to the branches below
                        // and keep their current check.
                        if (Convert.ToBoolean(ewgridDetalle.Rows[liIndice].Cells["Cobrada"].Value) || !string.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.Rows[liIndice].Cells["pagare"].Value)) || !string.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.Rows[liIndice].Cells["remesa"].Value)))
                        {
                            ewgridDetalle.Rows[liIndice].Cells["sel"].Value = false;
                            lBloqueados = true;
                            continue;
                        }
                    }

                    // Free rows (no pagare, no remesa, not cobrada) get their amount and check set
                    // together. The amount column depends on the currency in cmbDivisa1: for the
                    // company currency, entrega receives importe rounded to
                    // loMascaraImport._Num_Decimales; otherwise entrega divisa receives the
                    // rounded importe divisa. Deselecting writes 0 instead.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.Rows[liIndice].Cells["pagare"].Value)) && string.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.Rows[liIndice].Cells["remesa"].Value)))
                    {
                        if (!Convert.ToBoolean(ewgridDetalle.Rows[liIndice].Cells["Cobrada"].Value))
                        {
                            // Testeamos la divisa actual contra la divisa de la empresa
                            if (cmbDivisa1._Codigo == EW_GLOBAL._Moneda._Codigo)
                                ewgridDetalle.Rows[liIndice].Cells["entrega"].Value = _lSelTodas ? FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.Rows[liIndice].Cells["importe"].Value), loMascaraImport._Num_Decimales) : 0.0M;
                            else
                                ewgridDetalle.Rows[liIndice].Cells["entrega divisa"].Value = _lSelTodas ? FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.Rows[liIndice].Cells["importe divisa"].Value), loMascaraImport._Num_Decimales) : 0.0M;
                            ewgridDetalle.Rows[liIndice].Cells["sel"].Value = _lSelTodas;
                        }
                        else
                        {
                            // Reached only when clearing, since select-all already skipped cobrada
                            // rows; the check is kept as it is, and only a null check becomes
                            // false.
                            ewgridDetalle.Rows[liIndice].Cells["sel"].Value = ewgridDetalle.Rows[liIndice].Cells["sel"].Value ?? false;
                        }
                    }
                    else
                    {
                        // Also reached only when clearing, because select-all skipped rows with a
                        // pagare or remesa; their check is kept, and a null check becomes false.
                        ewgridDetalle.Rows[liIndice].Cells["sel"].Value = ewgridDetalle.Rows[liIndice].Cells["sel"].Value ?? false;
                    }
                }
            }

            // The receipt count is recounted from the grid rather than adjusted, so it is correct
            // however many rows were blocked.
            ewTxtRecibos.Text = Convert.ToString(ewgridDetalle.Rows.OfType<DataGridViewRow>().Where(x => (bool)x.Cells["sel"].Value == true).Count());
            // ewTxtEntrega is zeroed before the checked rows are handed one at a time to
            // CallAnotherFunction; with no checked rows it stays "0".
            ewTxtEntrega.Text = "0";
            ewgridDetalle.Rows.OfType<DataGridViewRow>().Where(x => (bool)x.Cells["sel"].Value == true).ToList().ForEach(d =>
            {
                CallAnotherFunction(d);
            });
            // The warning comes only after the grid and both boxes have been updated.
            if (lBloqueados)
            {
                _MessageBox("Algunas previsiones no se han seleccionado ya que están cobradas o incluidas en pagarés o remesas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// A double click on a data cell goes through the same handler as a single click; a click
        /// on the header row (RowIndex -1) is ignored.
        /// </summary>
        private void EwgridDetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            EwgridDetalle_CellContentClick(sender, e);
        }


        /// <summary>
        /// Handles clicks in the sel column. It refuses blocked rows; otherwise it flips the check
        /// and updates the row's amount, the receipt count and the delivery total by the
        /// difference, without rescanning the grid. Clicks in other columns do nothing.
        /// </summary>
        private void EwgridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || ewgridDetalle.Rows[e.RowIndex] is null)
            {
                return;
            }

            // ' Selección como Check EX.
            if (ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower() == "sel" && ewgridDetalle.CurrentRow is object)
            {
                DataGridViewRow loRowPactado = ewgridDetalle.CurrentRow;
                // Each refusal commits the pending edit with EndEdit, shows a warning, then writes
                // false into the clicked cell so the row stays unchecked.
                if (Convert.ToBoolean(loRowPactado.Cells["cobrada"].Value))
                {
                    ewgridDetalle.EndEdit();
                    _MessageBox("No se puede seleccionar el registro ya que la previsión está cobrada.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewgridDetalle.CurrentCell.Value = false;
                    return;
                }

                if (!string.IsNullOrWhiteSpace(Convert.ToString(loRowPactado.Cells["pagare"].Value)))
                {
                    ewgridDetalle.EndEdit();
                    _MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a un pagaré. Para gestionar el cobro lo debe hacer desde el pagaré.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewgridDetalle.CurrentCell.Value = false;
                    return;
                }

                if (!string.IsNullOrWhiteSpace(Convert.ToString(loRowPactado.Cells["remesa"].Value)))
                {
                    ewgridDetalle.EndEdit();
                    _MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a una remesa. Para gestionar el cobro lo debe hacer desde la remesa.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewgridDetalle.CurrentCell.Value = false;
                    return;
                }

                // ewTxtRecibos is displayed through loMascaraNumRecibos, so "." is stripped before
                // parsing; a displayed "1.250" is read as 1250. ewTxtEntrega is parsed as it
                // stands.
                int liNumRecibos = Convert.ToInt32(ewTxtRecibos.Text.Replace(".", ""));
                decimal lDeImporteEntrega = Convert.ToDecimal(ewTxtEntrega.Text);
                // CurrentCell.Value still holds the state from before the click and is flipped
                // only at the end, so false here means the row is being checked.
                if (cmbDivisa1._Codigo == _MonedaEmpresa)
                {
                    // Example: with recibos 3 and entrega 150, checking a row with importe 40
                    // gives 4 and 190. Unchecking subtracts the row's current entrega, not its
                    // importe, so a row whose entrega was edited down to 25 takes exactly 25 off
                    // the total.
                    if (!Convert.ToBoolean(ewgridDetalle.CurrentCell.Value))
                    {
                        liNumRecibos = liNumRecibos + 1;
                        lDeImporteEntrega = lDeImporteEntrega + FUNCTIONS._Round(Convert.ToDecimal(loRowPactado.Cells["importe"].Value), loMascaraImport._Num_Decimales);
                    }
                    else
                    {
                        liNumRecibos = liNumRecibos - 1;
                        lDeImporteEntrega = lDeImporteEntrega - FUNCTIONS._Round(Convert.ToDecimal(loRowPactado.Cells["entrega"].Value), loMascaraImport._Num_Decimales);
                    }

                    // The row's amount is written only after the totals, because the subtraction
                    // above needs the entrega that is being removed.
                    loRowPactado.Cells["entrega"].Value = !Convert.ToBoolean(ewgridDetalle.CurrentCell.Value) ? FUNCTIONS._Round(Convert.ToDecimal(loRowPactado.Cells["importe"].Value), loMascaraImport._Num_Decimales) : 0.0M;
                }
                else
                {
                    if (!Convert.ToBoolean(ewgridDetalle.CurrentCell.Value))
                    {
                        liNumRecibos = liNumRecibos + 1;
                        lDeImporteEntrega = lDeImporteEntrega + FUNCTIONS._Round(Convert.ToDecimal(loRowPactado.Cells["importe divisa"].Value), loMascaraImport._Num_Decimales);
                    }
                    else
                    {
                        liNumRecibos = liNumRecibos - 1;
                        lDeImporteEntrega = lDeImporteEntrega - FUNCTIONS._Round(Convert.ToDecimal(loRowPactado.Cells["entrega divisa"].Value), loMascaraImport._Num_Decimales);
                    }

                    loRowPactado.Cells["entrega divisa"].Value = !Convert.ToBoolean(ewgridDetalle.CurrentCell.Value) ? FUNCTIONS._Round(Convert.ToDecimal(loRowPactado.Cells["importe divisa"].Value), loMascaraImport._Num_Decimales) : 0.0M;
                }

                // The check is flipped last, after every read of its old value; SendKeys then
                // sends a Tab keystroke to the focused control.
                ewgridDetalle.CurrentCell.Value = !Convert.ToBoolean(ewgridDetalle.CurrentCell.Value);
                SendKeys.Send("{TAB}");

                // Both boxes are written back through their masks, which is the format the next
                // click parses.
                ewTxtRecibos.Text = liNumRecibos.ToString(loMascaraNumRecibos._Mascara_Net);
                ewTxtEntrega.Text = lDeImporteEntrega.ToString(loMascaraImport._Mascara_Net);
            }
        }

        // * Evento que se lanza cuando el control cambia entre modo lectura y modo escritura.
        private void EwgridDetalle_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // ' Suma los importes de entrega
            ewTxtEntrega.Text = "0";
            // Runs after each validated cell and rebuilds the total: ewTxtEntrega is zeroed and
            // every row, checked or not, is passed to CallAnotherFunctionEntrega. This is how
            // amounts accepted by EwgridDetalle_CellValidating reach the total, since that handler
            // never writes ewTxtEntrega.
            foreach (DataGridViewRow loRow in ewgridDetalle.Rows)
                CallAnotherFunctionEntrega(loRow);
        }


        /// <summary>
        /// Checks typed amounts in the entrega and entrega divisa columns before they are
        /// committed. It refuses in two ways: e.Cancel = true keeps the user in the cell with the
        /// rejected text, while CancelEdit discards the typed text and lets validation finish. When
        /// an amount is accepted, the row's check is set to match it and the receipt count is
        /// adjusted.
        /// </summary>
        private void EwgridDetalle_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // 'http://msdn.microsoft.com/en-us/library/system.windows.forms.datagridview.cellvalidating.aspx
            if (e.RowIndex == -1)
            {
                return;
            }

            string strColumnName = ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower();
            if (strColumnName == "entrega" || strColumnName == "entrega divisa")
            {
                if (ewgridDetalle.CurrentRow is object)
                {
                    DataGridViewRow loRowPactado = ewgridDetalle.CurrentRow;
                    decimal lImporteNuevo = 0.0M;
                    string lTextoEntrega = Convert.ToString(e.FormattedValue);
                    // A blank entry is accepted as 0, because lImporteNuevo keeps its starting
                    // value; only non-blank text that decimal.TryParse rejects is refused.
                    if (!string.IsNullOrWhiteSpace(lTextoEntrega) && !decimal.TryParse(lTextoEntrega, out lImporteNuevo))
                    {
                        e.Cancel = true;
                        _MessageBox("El importe de entrega no es válido.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }
                    // In the Remesas, Pagares and Agrupaciones search modes, and on rows already
                    // in a pagare or remesa, only 0 may be entered; a non-zero value is discarded.
                    if (_TipoFormBusqueda == brinoria.docscompra.TipoBusquedaPrevisiones.Remesas && lImporteNuevo != 0.0M)
                    {
                        ewgridDetalle.CancelEdit();
                        _MessageBox("No es posible indicar entrega en modo selección desde remesas bancarias.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    if (_TipoFormBusqueda == brinoria.docscompra.TipoBusquedaPrevisiones.Pagares && lImporteNuevo != 0.0M)
                    {
                        ewgridDetalle.CancelEdit();
                        _MessageBox("No es posible indicar entrega en modo selección desde pagarés de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    // agrupaciones (no se puede dar entrega)
                    if (_TipoFormBusqueda == brinoria.docscompra.TipoBusquedaPrevisiones.Agrupaciones && lImporteNuevo != 0.0M)
                    {
                        ewgridDetalle.CancelEdit();
                        _MessageBox("No es posible indicar entrega en modo selección desde agrupación de previsiones de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(Convert.ToString(loRowPactado.Cells["pagare"].Value)) && lImporteNuevo != 0.0M)
                    {
                        ewgridDetalle.CancelEdit();
                        _MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a un pagaré. Para gestionar el cobro lo debe hacer desde el pagaré.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(Convert.ToString(loRowPactado.Cells["remesa"].Value)) && lImporteNuevo != 0.0M)
                    {
                        ewgridDetalle.CancelEdit();
                        _MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a una remesa. Para gestionar el cobro lo debe hacer desde la remesa.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    int liNumRecibos = Convert.ToInt32(ewTxtRecibos.Text);
                    // lChecked is the check as it was before this edit; it is compared below with
                    // the check that follows from the new amount.
                    bool lChecked = Convert.ToBoolean(loRowPactado.Cells["sel"].Value);
                    decimal lImporte;
                    if (strColumnName == "entrega")
                    {
                        lImporte = Convert.ToDecimal(loRowPactado.Cells["importe"].Value);
                    }
                    else
                    {
                        lImporte = Convert.ToDecimal(loRowPactado.Cells["importe divisa"].Value);
                    }

                    // The sign and size rules compare the entry with the importe of the same
                    // currency column, and 0 always passes them. With importe 100, -10 is refused
                    // as negative and 120 as more than the forecast, while 30 and 100 are
                    // accepted; with importe -100, 30 is refused and -30 accepted. A non-zero
                    // amount on a cobrada row is refused as well.
                    if (lImporte > 0.0M && lImporteNuevo < 0.0M)
                    {
                        e.Cancel = true;
                        _MessageBox("El importe de entrega debe ser positivo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }
                    else if (lImporte < 0.0M && lImporteNuevo > 0.0M)
                    {
                        e.Cancel = true;
                        _MessageBox("El importe de entrega debe ser negativo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }
                    else if (lImporteNuevo != 0.0M && Math.Abs(lImporteNuevo) > Math.Abs(lImporte))
                    {
                        e.Cancel = true;
                        _MessageBox("No se puede pagar más importe del que tiene la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }
                    else if (lImporteNuevo != 0.0M && Convert.ToBoolean(loRowPactado.Cells["cobrada"].Value))
                    {
                        e.Cancel = true;
                        _MessageBox("No se puede modificar el importe de entrega ya que la previsión está cobrada.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    // The check follows the amount: any non-zero entry checks the row, and 0 or
                    // blank unchecks it. The count changes only when the check actually changes,
                    // so changing 30 to 50 on a checked row leaves it as it is, while entering 0
                    // there lowers it by one.
                    loRowPactado.Cells["sel"].Value = lImporteNuevo != 0.0M;
                    bool lSelChecked = Convert.ToBoolean(loRowPactado.Cells["sel"].Value);
                    if (lChecked != lSelChecked)
                    {
                        if (lChecked == false && lSelChecked == true)
                        {
                            liNumRecibos = liNumRecibos + 1;
                        }
                        else
                        {
                            liNumRecibos = liNumRecibos - 1;
                        }

                        ewTxtRecibos.Text = liNumRecibos.ToString(loMascaraNumRecibos._Mascara_Net);
                    }

                    // ' Graba el importe de entrega
                    if (strColumnName == "entrega")
                    {
                        // The parsed decimal, not the typed text, is stored in the column that was
                        // edited.
                        ewgridDetalle.CurrentRow.Cells["entrega"].Value = lImporteNuevo;
                    }
                    else
                    {
                        ewgridDetalle.CurrentRow.Cells["entrega divisa"].Value = lImporteNuevo;
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the handlers for the client and bank range boxes, the currency combo and the
        /// grid. Delegates are compared by target and method, so CancelarSuscripcionEventos can
        /// remove them with new delegate instances; calling this twice without detaching in between
        /// makes each handler run twice per event.
        /// </summary>
        private void SuscripcionEventos()
        {
            txtCliente._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtCliente_Codigo_Cambiado);
            txtClienteFin._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtClienteFin_Codigo_Cambiado);
            txtBancoIni._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtBancoIni_Codigo_Cambiado);
            txtBancoFin._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtBancoFin_Codigo_Cambiado);
            txtBancoPrevIni._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtBancoPrevIni_Codigo_Cambiado);
            txtBancoPrevFin._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtBancoPrevFin_Codigo_Cambiado);
            ewgridDetalle.CellContentClick += new DataGridViewCellEventHandler(EwgridDetalle_CellContentClick);
            ewgridDetalle.CellContentDoubleClick += new DataGridViewCellEventHandler(EwgridDetalle_CellContentDoubleClick);
            ewgridDetalle._Event_ToggleSeleccionCheck += new brinoria.objetos.ewgrid._ToggleSeleccionCheck(EwgridDetalle__Event_ToggleSeleccionCheck);
            ewgridDetalle.CellValidating += new DataGridViewCellValidatingEventHandler(EwgridDetalle_CellValidating);
            ewgridDetalle.CellValidated += new DataGridViewCellEventHandler(EwgridDetalle_CellValidated);
            ewgridDetalle.RowEnter += new DataGridViewCellEventHandler(EwgridDetalle_RowEnter);
            cmbDivisa1._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(CmbDivisa1__Codigo_Cambiado_Before_Extended);
        }

        /// <summary>
        /// Detaches exactly the handlers that SuscripcionEventos attaches, so the two lists must be
        /// kept identical whenever a handler is added or removed.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            txtCliente._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtCliente_Codigo_Cambiado);
            txtClienteFin._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtClienteFin_Codigo_Cambiado);
            txtBancoIni._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtBancoIni_Codigo_Cambiado);
            txtBancoFin._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtBancoFin_Codigo_Cambiado);
            txtBancoPrevIni._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtBancoPrevIni_Codigo_Cambiado);
            txtBancoPrevFin._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtBancoPrevFin_Codigo_Cambiado);
            ewgridDetalle.CellContentClick -= new DataGridViewCellEventHandler(EwgridDetalle_CellContentClick);
            ewgridDetalle.CellContentDoubleClick -= new DataGridViewCellEventHandler(EwgridDetalle_CellContentDoubleClick);
            ewgridDetalle._Event_ToggleSeleccionCheck -= new brinoria.objetos.ewgrid._ToggleSeleccionCheck(EwgridDetalle__Event_ToggleSeleccionCheck);
            ewgridDetalle.CellValidating -= new DataGridViewCellValidatingEventHandler(EwgridDetalle_CellValidating);
            ewgridDetalle.CellValidated -= new DataGridViewCellEventHandler(EwgridDetalle_CellValidated);
            ewgridDetalle.RowEnter -= new DataGridViewCellEventHandler(EwgridDetalle_RowEnter);
            cmbDivisa1._Codigo_Cambiado_Before_Extended -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(CmbDivisa1__Codigo_Cambiado_Before_Extended);
        }
    }
}
