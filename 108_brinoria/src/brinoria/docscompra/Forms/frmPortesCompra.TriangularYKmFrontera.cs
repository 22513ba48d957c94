/*
 * Keeps the triangular flag and the frontier kilometres shown on the form in step with the
 * selected delivery-note row. Each handler finds the row's bound note by its number and writes the
 * new value both to the shared _oPortes object and to the first matching note in the invoice
 * document. Writes are skipped while _bIsBinding is set.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    public partial class frmPortesCompra : brinoria.formul.Forms.FormDialog
    {
        // Al marcar Triangular se deshabilitan los portes
        // y al desmarcar se vuelven a habilitar
        private void ewchTriangular_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox oChk = (CheckBox)sender;
            // Flag a la logica de deshabilitar o habilitar los portes
            ewTxtCondEntrega.Enabled = !(oChk.Checked);
            ewTxtGastosNF.Enabled    = !(oChk.Checked);
            ewTxtKmDestino.Enabled   = !(oChk.Checked);
            ewTxtKmFrontera.Enabled  = !(oChk.Checked);

            DataGridViewCell oCell = ewgridAlbaranes.CurrentCell;
            if (oCell == null) return;

            // While binding, the control is only being filled from data, so nothing is written
            // back.
            if (!_bIsBinding)
            {
                string sNumero = Convert.ToString(((AlbaranCompraFactura)ewgridAlbaranes.Rows[oCell.RowIndex].DataBoundItem)._Numero);
                foreach (AlbaranCompraFactura oAlb in ((ewDocCompraFACTURA)_oDocCompraRef)._AlbaranesCompraFactura)
                {
                    // Numbers are compared as strings; the break means only the first note with
                    // that number is updated.
                    if (oAlb._Numero == sNumero)
                    {
                        _oPortes._Triangular = oChk.Checked;
                        oAlb._Portesc_Triangular = oChk.Checked;
                        break;
                    }
                }
            }
        }
        
        private void ewTxtKmFrontera_ValueChanged(object sender, EventArgs e)
        {
            decimal dValue = ((NumericUpDown)sender).Value;
            DataGridViewCell oCell = ewgridAlbaranes.CurrentCell;

            if (oCell == null) return;

            if (!_bIsBinding)
            {
                string sNumero = Convert.ToString(((AlbaranCompraFactura)ewgridAlbaranes.Rows[oCell.RowIndex].DataBoundItem)._Numero);
                foreach (AlbaranCompraFactura oAlb in ((ewDocCompraFACTURA)_oDocCompraRef)._AlbaranesCompraFactura)
                {
                    if (oAlb._Numero == sNumero)
                    {
                        _oPortes._KmFrontera = dValue;
                        oAlb._Portesc_KmFrontera = dValue;
                        break;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer-created components container is disposed only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
