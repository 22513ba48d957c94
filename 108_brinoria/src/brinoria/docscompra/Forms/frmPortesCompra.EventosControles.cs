using brinoria.docscompra;
using brinoria.docsven;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace brinoria.docscompra.Forms
{
    /// <summary>
    /// Clase que implementa el formulario de porte para los albaranes de la factura
    /// </summary>
    public partial class frmPortesCompra : FormDialog
    {
        /// <summary>
        /// Accion asociado al radiobutton que indica que el prontopago se ha incluido
        /// antes del porte en base imponibile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewRdbAntesPronto_CheckedChanged(object sender, EventArgs e)
        {
            if (((ewradiobutton)sender).Checked)
            {
                _oPortes._Incluir_ProntoPago = true;
                // When early payment is applied before the charges, the tax-included box is locked
                // and reloaded from its bound value, which drops any unsaved tick.
                ewChkIvaInc.Enabled = false;
                ewChkIvaInc.DataBindings[0].ReadValue();



            }
        }

        /// <summary>
        /// Accion asociado al radiobutton que indica que el prontopago se ha incluido
        /// despues del porte en base imponibile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewRdbDespuesPronto_CheckedChanged(object sender, EventArgs e)
        {
            if (((ewradiobutton)sender).Checked)
            {
                _oPortes._Incluir_ProntoPago = false;
                // Applying early payment after the charges lets the user set the tax-included box
                // again.
                ewChkIvaInc.Enabled = true;
            }


        }
        /// <summary>
        /// Comprueba que los portes están bien
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {

            string lcVariable = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
            decimal? lnImporte = 0;
            // The foreign-currency amount is checked only when purchase currency handling is on
            // and the invoice currency is set and differs from the local one; otherwise the
            // local-currency field is used.
            if (_llDivisaCompras && _oDocCompraRef != null && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa) && _oDocCompraRef._Cabecera._Divisa != _lcMoneda)
            {
                lnImporte = ewTxtImporteDiv.Value;
            }
            else
            {
                lnImporte = ewTxtImporte.Value;
            }
            // A tax type is required only when the charges go on the invoice and the amount is
            // non-zero; a zero amount passes with no tax type.
            if (ewChkInc_Fra.Checked && lnImporte != 0 && string.IsNullOrWhiteSpace(txtIva._Codigo))
            {
                // The message takes the tax name from a global setting, so the same text fits
                // whatever the tax is called.
                _oDocCompraRef._MessageBox(
               "Debe indicar un tipo de " + lcVariable + " si va a incluir los portes en factura.",
               MessageBoxButtons.OK,
               MessageBoxIcon.Error,
               MessageBoxDefaultButton.Button1,
               DialogResult.OK);

                // Setting DialogResult to None keeps the dialog open after the button click, so
                // the user can pick a tax type without losing the entered charges.
                DialogResult = DialogResult.None;
                txtIva.Focus();
            
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Accion que pasa lo que se ha escrito en el campo de condiciones de entrega 
        /// al porte y a todos los albaranes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewTxtCondEntrega_TextChanged(object sender, EventArgs e)
        {

            string lcCondi = ((ewtextbox)sender).Text.Trim();
            DataGridViewCell lCell = ewgridAlbaranes.CurrentCell;
            // With no current cell there is no selected note to copy the value to.
            if (lCell == null)
                return;
            // While the grid is being bound, the fields are only showing the selected note's
            // stored values, so copying them back would be redundant.
            if (!_bIsBinding)
            {
                // Marks that delivery terms were edited by the user rather than loaded by binding.
                _lChangeCond = true;
                // Only the note in the current grid row gets the value, matched by number; the
                // first match ends the loop.
                string lcNumAlbaran = Convert.ToString(((AlbaranCompraFactura)ewgridAlbaranes.Rows[lCell.RowIndex].DataBoundItem)._Numero);
                foreach (AlbaranCompraFactura lAlbaran in ((ewDocCompraFACTURA)_oDocCompraRef)._AlbaranesCompraFactura)
                {
                    if (lAlbaran._Numero == lcNumAlbaran)
                    {
                        // The charges object holds the value last typed, while each note keeps its
                        // own copy.
                        _oPortes._Condiciones_Entrega = lcCondi;
                        lAlbaran._Portesc_Condiciones_Entrega = lcCondi;
                        break;
                    }
                }
            }


        }
        /// <summary>
        /// Accion que pasa lo que se ha escrito en el campo de gastos no facturables 
        /// al porte y a todos los albaranes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewTxtGastosNF_ValueChanged(object sender, EventArgs e)
        {
            decimal lnGastosNF = ((NumericUpDown)sender).Value;
            DataGridViewCell lCell = ewgridAlbaranes.CurrentCell;
            if (lCell == null)
                return;
            if (!_bIsBinding)
            {
                string lcNumAlbaran = Convert.ToString(((AlbaranCompraFactura)ewgridAlbaranes.Rows[lCell.RowIndex].DataBoundItem)._Numero);
                foreach (AlbaranCompraFactura lAlbaran in ((ewDocCompraFACTURA)_oDocCompraRef)._AlbaranesCompraFactura)
                {
                    if (lAlbaran._Numero == lcNumAlbaran)
                    {
                        // Same rule as the delivery terms: only the selected note and the charges
                        // object take the new value.
                        _oPortes._GastosNF = lnGastosNF;
                        lAlbaran._Portesc_GastosNF = lnGastosNF;
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Accion que pasa lo que se ha escrito en el campo de KmDestino 
        /// al porte y a todos los albaranes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewTxtKmDestino_ValueChanged(object sender, EventArgs e)
        {
            decimal lnKmDestino = ((NumericUpDown)sender).Value;
            DataGridViewCell lCell = ewgridAlbaranes.CurrentCell;
            if (lCell == null)
                return;
            if (!_bIsBinding)
            {
                string lcNumAlbaran = Convert.ToString(((AlbaranCompraFactura)ewgridAlbaranes.Rows[lCell.RowIndex].DataBoundItem)._Numero);
                foreach (AlbaranCompraFactura lAlbaran in ((ewDocCompraFACTURA)_oDocCompraRef)._AlbaranesCompraFactura)
                {
                    if (lAlbaran._Numero == lcNumAlbaran)
                    {
                        // Same rule as the delivery terms: only the selected note and the charges
                        // object take the new distance.
                        _oPortes._KmDestino = lnKmDestino;

                        lAlbaran._Portesc_KmDestino = lnKmDestino;
                        break;
                    }
                }
            }

        }

        private void ewtablelayoutpanelImportes_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Accion que provoca que haya o no que incluir una columna en albaranes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewChkIvaInc_CheckedChanged(object sender, EventArgs e)
        {
            //Establecemos si hay o no que añadir la columna en el grid de albaranes
            if (
                _oDocCompraRef._TipoDocumento == eTipoDocumento.FacturaCompra)
            {
                // The freight column is only configured on purchase invoices; other document types
                // leave the grid as it is.
                ConfigurarColumnaPortes();
            }
        }
    }
}
