/*
 * Checks the IRUS text box when it loses focus, against a baseline stored in its Tag when the box
 * is entered. Each check runs only when the text is non-blank and differs from that baseline. Text
 * with non-digits is rejected outright, while a wrong length or wrong check digits can be kept
 * after the user confirms. Rejecting restores both the box and _oLegalizacionLibros._IRUS to the
 * baseline.
 */
using brinoria.formul;
using brinoria.functions;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmLegalizacionLibros : FormBaseDocumento
    {
        #region Validaciones

        private void txtIRUS_Validated(object sender, EventArgs e)
        {
            // Whitespace-only or unchanged text skips every check; the pattern only rules out
            // non-digits, so length is tested in the next branch.
            if (!string.IsNullOrWhiteSpace(txtIRUS.Text) && txtIRUS.Text != (string)txtIRUS.Tag
                && !(Regex.IsMatch(txtIRUS.Text, @"^\d*$")))
            {
                FUNCTIONS._MessageBox("El campo 'IRUS' sólo admite números y no letras.", "Validaciones de IRUS", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                txtIRUS.Text = (string)txtIRUS.Tag;
                _oLegalizacionLibros._IRUS = (string)txtIRUS.Tag;
                return;
            }
            else if (!string.IsNullOrWhiteSpace(txtIRUS.Text) && txtIRUS.Text != (string)txtIRUS.Tag && txtIRUS.TextLength != 13)
            {
                if (FUNCTIONS._MessageBox("Se ha introducido un IRUS incorrecto." + Environment.NewLine + Environment.NewLine
                        + "Debe tener una longitud de 13 dígitos." + Environment.NewLine + Environment.NewLine
                        + "¿Desea mantenerlo?", "Validaciones de IRUS", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, (FormBase)null) == DialogResult.No)
                {
                    txtIRUS.Text = (string)txtIRUS.Tag;
                    _oLegalizacionLibros._IRUS = (string)txtIRUS.Tag;
                    return;
                }

                // Keeping the value moves the baseline to it, so the check-digit test below no
                // longer sees a change and is skipped for this value.
                txtIRUS.Tag = txtIRUS.Text;
            }
            
            string strIRUSCorrecto;
            // When calcularCodigoControlIRUS returns false, the value it writes to strIRUSCorrecto
            // is shown to the user as the correct IRUS.
            if (!string.IsNullOrWhiteSpace(txtIRUS.Text) && txtIRUS.Text != (string)txtIRUS.Tag && !(_oEmpresa.calcularCodigoControlIRUS(txtIRUS.Text, out strIRUSCorrecto)))
            {
                if (FUNCTIONS._MessageBox("Los dígitos de control informados son incorrectos." + Environment.NewLine
                    + "El IRUS correcto sería: " + strIRUSCorrecto + Environment.NewLine + Environment.NewLine
                    + "¿Desea mantenerlo?", "Validaciones de IRUS", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, (FormBase)null) == DialogResult.No)
                {
                    txtIRUS.Text = (string)txtIRUS.Tag;
                    _oLegalizacionLibros._IRUS = (string)txtIRUS.Tag;
                    return;
                }

                txtIRUS.Tag = txtIRUS.Text;
            }
        }
        private void txtIRUS_Enter(object sender, EventArgs e)
        {
            // Saves the text on entry so Validated can detect edits and revert to it.
            txtIRUS.Tag = txtIRUS.Text;
        }

        #endregion // Validaciones

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, not on a finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
