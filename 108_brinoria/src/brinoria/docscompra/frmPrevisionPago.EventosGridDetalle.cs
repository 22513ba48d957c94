/*
 * Drives the detail grid of a payment-forecast dialog: row selection, the running totals in
 * ewTxtRecibos (selected count) and ewTxtEntrega (delivered amount), the supplier range check and
 * building a bank remittance from the selected forecasts. Those two text boxes act as shared
 * state: single clicks adjust them step by step, while toggle-all and cell validation rebuild the
 * amount from the grid. Whether the "importe"/"entrega" or the "importe divisa"/"entrega divisa"
 * columns are used depends on whether cmbDivisa1 matches the company currency. Rows that are paid
 * or carry a "pagare" or "remesa" value are kept unselected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.docscompra.UserControls;

namespace brinoria.docscompra
{
    public partial class frmPrevisionPago : FormDialog
    {
        /// <summary>
        /// Checks three rules before calling _CrearRemesaPrevisiones, returning after the first
        /// message. Only selected forecasts are checked, and a delivery of zero counts as full:
        /// importe 100 with entrega 0 passes, but entrega 40 is rejected as partial.
        /// </summary>
        private void FrmPrevisionPago_CrearRemesa_Click(object sender, EventArgs e)
        {
            List<PrevisionPago> lPrevisiones = ObtenerPrevisionesSeleccionadas();
            if (lPrevisiones.Where(p => p._Sel == true && p._EntregaDiv != 0 && p._EntregaDiv < p._ImporteDiv).Count() > 0)
            {
                FUNCTIONS._MessageBox("No está permitida la incorporación de importe parcial de previsiones al generar remesa.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }


            RemesaBancariaPago remesa = new RemesaBancariaPago();
            ParamCreacionRemesaPago paramRemesa = new ParamCreacionRemesaPago() { _Fecha = DateTime.Now };
            TipoEsquemaRemesaSepaPagos esquema = TipoEsquemaRemesaSepaPagos.Ninguno;
            // Only SEPA_SCT in the combo sets a scheme; any other value leaves Ninguno, which
            // skips the negative-amount check below.
            if (ewComboEsquemaSEPAPagos1._TipoSEPA == TipoEsquemaRemesaSepaPagos.SEPA_SCT)
            { 
                    esquema = TipoEsquemaRemesaSepaPagos.SEPA_SCT;
            }

            paramRemesa._EsquemaSepa = esquema;

            if (esquema != TipoEsquemaRemesaSepaPagos.Ninguno)
            {
                // Negative amounts are blocked only when a SEPA scheme is set.
                if (lPrevisiones.Where(p => p._Sel == true && p._Importe < 0).Count() > 0)
                {
                    FUNCTIONS._MessageBox("Existen previsiones seleccionadas con importe negativo." + Environment.NewLine + Environment.NewLine +
                       "Para poder generar la remesa todas las previsiones seleccionadas con esquema SEPA deben tener importe positivo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None, true, "");
                    return;
                }
            }

            // An empty currency counts as the company currency. Any other code that differs from
            // EW_GLOBAL._Empresa._Moneda blocks the remittance.
            if (lPrevisiones.Where(p => p._Sel == true && !string.IsNullOrWhiteSpace(p._Divisa) && p._Divisa != EW_GLOBAL._Empresa._Moneda).Count() > 0)
            {
                FUNCTIONS._MessageBox("No puede crear remesas que incluyan previsiones de divisa diferente a Euro." + Environment.NewLine + Environment.NewLine +
                    "Si quiere pagar varias previsiones en divisa use la opción 'Generar pago'.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None, true, "");
                return;
            }

            List<PrevisionPago> lprevisionesDelPago;
            // Nothing below runs unless the remittance is created. On success, the filter and sort
            // state and the current cell position are saved before _Recargar_Previsiones runs,
            // then the remittance is shown and _lForzarRecarga is set.
            if (remesa._CrearRemesaPrevisiones(paramRemesa, lPrevisiones, out lprevisionesDelPago, false))
            {

                ewgridDetalle._PanelFiltrosColumnas._BackupFiltros();
                ewgridDetalle._PanelFiltrosColumnas._BackupOrder();

                // CurrentCell is null when the grid has no current cell, so the saved
                // lnColInd/lnRowInd keep their previous values in that case.
                if (ewgridDetalle.CurrentCell != null)
                {
                    lnColInd = ewgridDetalle.CurrentCell.ColumnIndex;
                    lnRowInd = ewgridDetalle.CurrentCell.RowIndex;
                }

                this._Recargar_Previsiones();
                remesa._Show();
                _lForzarRecarga = true;

            }
        }

        /// <summary>
        /// A non-empty start code is copied into the end code, so the range shrinks to one supplier
        /// and the compare then gives 0. So the warning appears only when the start code is empty
        /// and the end code is not. Example: start "", end "P010" warns; start "P005" sets end to
        /// "P005" and does not warn.
        /// </summary>
        private void txtProveedor_Codigo_Cambiado()
        {
            if (!String.IsNullOrWhiteSpace(txtProveedor._Codigo))
            {
                txtProveedorFin._Codigo = txtProveedor._Codigo;
            }

            if (!String.IsNullOrWhiteSpace(txtProveedorFin._Codigo.Trim()))
            {
                if (String.IsNullOrWhiteSpace(txtProveedor._Codigo.Trim()) || 
                    String.Compare(txtProveedorFin._Codigo.Trim(), txtProveedor._Codigo.Trim()) < 0)
                {
                    String lcMensaje = "El proveedor inicial no puede ser mayor al proveedor final";
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }
        }


        /// <summary>
        /// Adds the row's importe, or its importe divisa when cmbDivisa1 differs from
        /// EW_GLOBAL._Moneda, to the current ewTxtEntrega value, rounded to the import mask's
        /// decimals. The text box must hold a number Convert.ToDecimal can parse.
        /// </summary>
        private void CallAnotherFunction(DataGridViewRow d)  //Called anotherfunction as parameter
        {
            decimal lnSumaEntrega = Convert.ToDecimal(ewTxtEntrega.Text);
            if (cmbDivisa1._Codigo == EW_GLOBAL._Moneda._Codigo)
            {
                lnSumaEntrega += FUNCTIONS._Round(Convert.ToDecimal(d.Cells["importe"].Value), loMascaraImport._Num_Decimales);
            }
            else
            {
                lnSumaEntrega += FUNCTIONS._Round(Convert.ToDecimal(d.Cells["importe divisa"].Value), loMascaraImport._Num_Decimales);
            }
            ewTxtEntrega.Text = lnSumaEntrega.ToString(loMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Works like CallAnotherFunction but sums the entrega columns, which may have been edited
        /// by hand, instead of the full importe.
        /// </summary>
        private void CallAnotherFunctionEntrega(DataGridViewRow d) 
        {
            decimal lnSumaEntrega = Convert.ToDecimal(ewTxtEntrega.Text);
            if (cmbDivisa1._Codigo == EW_GLOBAL._Moneda._Codigo)
            {
                lnSumaEntrega += FUNCTIONS._Round(Convert.ToDecimal(Convert.ToDecimal(d.Cells["entrega"].Value)), loMascaraImport._Num_Decimales);
            }
            else
            {
                lnSumaEntrega += FUNCTIONS._Round(Convert.ToDecimal(Convert.ToDecimal(d.Cells["entrega divisa"].Value)), loMascaraImport._Num_Decimales);
            }
            ewTxtEntrega.Text = lnSumaEntrega.ToString(loMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Applies a select-all or clear-all to every row and then rebuilds both totals. When
        /// selecting, rows that are paid or linked to a pagare or remesa are set to false and
        /// flagged for the closing message. For other unpaid rows, the entrega column is set to the
        /// rounded importe or 0 and sel to the new state. Paid rows keep their sel value when
        /// clearing.
        /// </summary>
        private void EwgridDetalle__Event_ToggleSeleccionCheck(bool tlEstado)
        {

            Boolean lDelSelected = false;


            _lSelTodas = tlEstado;
            this.btDocAceptar1.Focus();
            int iPosIni;

            if (ewgridDetalle.Rows.Count > 0)
            {

                for (iPosIni = 0; iPosIni < ewgridDetalle.Rows.Count; iPosIni++)
                {
                    // Blocked rows are only skipped when selecting; when clearing, they fall
                    // through to the branches below.
                    if (tlEstado == true)
                    {
                        if (System.Convert.ToBoolean(ewgridDetalle.Rows[iPosIni].Cells["pagada"].Value) ||
                            !String.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.Rows[iPosIni].Cells["pagare"].Value)) ||
                            !String.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.Rows[iPosIni].Cells["remesa"].Value)))
                        {
                            ewgridDetalle.Rows[iPosIni].Cells["sel"].Value = false;
                            lDelSelected = true;

                            continue;
                        }
                    }

                    if (String.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.Rows[iPosIni].Cells["pagare"].Value)) &&
                            String.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.Rows[iPosIni].Cells["remesa"].Value)))
                    {
                        if (!System.Convert.ToBoolean(ewgridDetalle.Rows[iPosIni].Cells["pagada"].Value))
                        {
                            // Only the column of the active currency is written; the other entrega
                            // column keeps its value.
                            if (cmbDivisa1._Codigo == _lcMonedaEmpresa)
                            {
                                ewgridDetalle.Rows[iPosIni].Cells["entrega"].Value = _lSelTodas ? FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.Rows[iPosIni].Cells["importe"].Value), loMascaraImport._Num_Decimales) : 0.0m;
                            }
                            else
                            {
                                ewgridDetalle.Rows[iPosIni].Cells["entrega divisa"].Value = _lSelTodas ? FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.Rows[iPosIni].Cells["importe divisa"].Value), loMascaraImport._Num_Decimales) : 0.0m;
                            }

                            ewgridDetalle.Rows[iPosIni].Cells["sel"].Value = _lSelTodas;
                        }
                        else
                        {
                            // A null sel becomes false because the (bool) casts below throw when
                            // unboxing null.
                            ewgridDetalle.Rows[iPosIni].Cells["sel"].Value = ewgridDetalle.Rows[iPosIni].Cells["sel"].Value == null ? false : ewgridDetalle.Rows[iPosIni].Cells["sel"].Value;
                        }
                    }
                    else
                    {
                        // Rows with a "pagare" or "remesa" value always end up unselected,
                        // whatever tlEstado is.
                        ewgridDetalle.Rows[iPosIni].Cells["sel"].Value = false;
                    }
                }
            }

            // Counts selected rows. The cast needs every sel cell to hold a bool, which the loop
            // above ensures for every row.
            ewTxtRecibos.Text = Convert.ToString(ewgridDetalle.Rows
    .OfType<DataGridViewRow>()
    .Where(x => (bool)x.Cells["sel"].Value)
    .Count());




            // The amount is rebuilt from zero using importe, matching the entrega just written.
            // Example with 2 decimals: selected importes 100.004 and 50 give 100.00 + 50.00 =
            // 150.00.
            ewTxtEntrega.Text = "0";


            ewgridDetalle.Rows.OfType<DataGridViewRow>()
            .Where(x => (bool)x.Cells["sel"].Value)
            .ToList()
                .ForEach(d => CallAnotherFunction(d));

            if (lDelSelected)
            {
                _MessageBox("Algunas previsiones no se han seleccionado ya que están pagadas o incluidas en pagarés o remesas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// A double click is handled as one more click, so on the sel column it toggles the
        /// selection again. Header clicks (row -1) are ignored.
        /// </summary>
        private void ewgridDetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            ewgridDetalle_CellContentClick(sender, e);
        }


        /// <summary>
        /// Handles clicks on the sel column only. Blocked rows are refused with a message and reset
        /// to false. For other rows, the totals are adjusted from the value before the toggle.
        /// Selecting adds 1 and the rounded importe. Clearing subtracts 1 and the current entrega,
        /// because entrega may differ from importe. Example: importe 100 edited to an entrega of
        /// 30; clearing subtracts 30, and entrega is then set to 0.
        /// </summary>
        private void ewgridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            // Column names are trimmed and lower-cased before comparing, so "Sel " also matches.
            if (ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower() == "sel")
            {
                if (System.Convert.ToBoolean(ewgridDetalle.CurrentRow.Cells["pagada"].Value))
                {
                    // EndEdit commits the pending checkbox edit first, so the false written below
                    // is not overwritten by that edit.
                    ewgridDetalle.EndEdit();
                    _MessageBox("No se puede seleccionar el registro ya que la previsión está pagada.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewgridDetalle.CurrentCell.Value = false;
                    return;
                }


                if (!String.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.CurrentRow.Cells["pagare"].Value)))
                {
                    ewgridDetalle.EndEdit();
                    _MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a un pagaré. Para gestionar el pago lo debe hacer desde el pagaré.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewgridDetalle.CurrentCell.Value = false;
                    return;
                }

                if (!String.IsNullOrWhiteSpace(Convert.ToString(ewgridDetalle.CurrentRow.Cells["remesa"].Value)))
                {
                    ewgridDetalle.EndEdit();
                    _MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a una remesa . Para gestionar el pago lo debe hacer desde la remesa.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewgridDetalle.CurrentCell.Value = false;
                    return;
                }



                // The totals are read back from the text boxes, so they must already hold
                // parseable numbers.
                int lnSumaRecibos = Convert.ToInt32(ewTxtRecibos.Text);
                decimal lnSumaEntrega = Convert.ToDecimal(ewTxtEntrega.Text);
                if (cmbDivisa1._Codigo == _lcMonedaEmpresa)
                {
                    if (!System.Convert.ToBoolean(ewgridDetalle.CurrentCell.Value))
                    {
                        lnSumaRecibos = lnSumaRecibos + 1;
                        lnSumaEntrega = lnSumaEntrega + FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells["importe"].Value), loMascaraImport._Num_Decimales);
                    }
                    else
                    {
                        lnSumaRecibos = lnSumaRecibos - 1;
                        lnSumaEntrega = lnSumaEntrega - FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells["entrega"].Value), loMascaraImport._Num_Decimales);
                    }

                    //La entrega suele ser el importe pero puede ser modificada a mano
                    ewgridDetalle.CurrentRow.Cells["entrega"].Value = System.Convert.ToBoolean(ewgridDetalle.CurrentCell.Value) ? 0.0m : FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells["importe"].Value), loMascaraImport._Num_Decimales);
                }
                else
                {
                    if (!System.Convert.ToBoolean(ewgridDetalle.CurrentCell.Value))
                    {
                        lnSumaRecibos = lnSumaRecibos + 1;
                        lnSumaEntrega = lnSumaEntrega + FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells["importe divisa"].Value), loMascaraImport._Num_Decimales);
                    }
                    else
                    {
                        lnSumaRecibos = lnSumaRecibos - 1;
                        lnSumaEntrega = lnSumaEntrega - FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells["entrega divisa"].Value), loMascaraImport._Num_Decimales);
                    }

                    //La entrega suele ser el importe pero puede ser modificada a mano
                    ewgridDetalle.CurrentRow.Cells["entrega divisa"].Value = System.Convert.ToBoolean(ewgridDetalle.CurrentCell.Value) ? 0.0m : FUNCTIONS._Round(Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells["importe divisa"].Value), loMascaraImport._Num_Decimales);
                }

                // The cell is toggled here by hand. All reads of CurrentCell.Value above see the
                // value from before the click.
                ewgridDetalle.CurrentCell.Value = System.Convert.ToBoolean(ewgridDetalle.CurrentCell.Value) ? false : true;


                // Sends a Tab keystroke so the current cell moves away from the checkbox.
                SendKeys.Send("{TAB}");

                // The count is formatted with the receipts mask and the amount with the import
                // mask.
                ewTxtRecibos.Text = lnSumaRecibos.ToString(loMascaraNumRecibos._Mascara_Net);
                ewTxtEntrega.Text = lnSumaEntrega.ToString(loMascaraImport._Mascara_Net);
            }
        }





        /// <summary>
        /// After any cell is validated, the delivered amount is rebuilt by summing the active
        /// currency's entrega column over every row, selected or not. This relies on unselected
        /// rows holding 0, which the selection handlers write when they clear a row.
        /// </summary>
        private void ewgridDetalle_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            ewTxtEntrega.Text = "0";

            foreach (DataGridViewRow ewRow in ewgridDetalle.Rows)
            {
                CallAnotherFunctionEntrega(ewRow);
            }
            
        }
    }
}
