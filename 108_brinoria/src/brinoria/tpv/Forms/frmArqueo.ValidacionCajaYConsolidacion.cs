using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.tpv.Clases;

namespace brinoria.tpv.Forms
{
    /// <summary>
    /// Clase brinoria.tpv.Forms.frmArqueo (Class brinoria.tpv.Forms.frmArqueo)<br />
    /// Descripción: Pantalla Arqueo<br />
    /// Description: Pantalla Arqueo
    /// </summary>
    public partial class frmArqueo : brinoria.formul.Forms.FormSalir
    {
        /// <summary>
        /// Ejecuta el cálculo al pulsar con el botón izquierdo del ratón.<br />
        /// Runs the calculation when pressed with the left mouse button.
        /// </summary>
        private void btCalcular_MouseDown(object sender, MouseEventArgs e)
        {
            // Forwards a left-button press to the click handler, so the calculation runs on
            // mouse-down, before any release.
            if (e.Button == MouseButtons.Left) btCalcular_Click(sender, e);
        }

        /// <summary>
        /// Comprueba que estén informadas la caja inicial y la final cuando el arqueo es de <b>Punto de venta (Tpv)</b>, o la caja del arqueo en otro caso.<br />
        /// Checks that the initial and final boxes are informed when the compare is for <b>sales point (Tpv)</b>, or the compare box otherwise.
        /// </summary>
        /// <returns>Caja informada / Box infomed</returns>
        private bool ValidCaja()
        {
            // Point-of-sale counts work on a till range, so both ends are checked; other screens
            // check only the single till.
            if (_Pantalla == "ARQUEO_TPV")
            {
                // Disabled fields are skipped, so an empty code passes when the field is disabled.
                if (txtCaja.Enabled && string.IsNullOrWhiteSpace(txtCaja._Codigo))
                {
                    txtCaja.Focus();
                    _MessageBox("Es necesario indicar la caja inicial.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                else if (txtCajaFin.Enabled && string.IsNullOrWhiteSpace(txtCajaFin._Codigo))
                {
                    txtCajaFin.Focus();
                    _MessageBox("Es necesario indicar la caja final.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }
            else
            {
                if (txtCaja.Enabled && string.IsNullOrWhiteSpace(txtCaja._Codigo))
                {
                    txtCaja.Focus();
                    _MessageBox("Es necesario indicar la caja del arqueo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Establece en el arqueo las cajas (o todas las cajas) y el rango de fechas.<br />
        /// Sets on the compare the boxes (or all boxes) and the date range.
        /// </summary>
        private void ConsolidaTodasCajas()
        {
            // With every till chosen, both range ends are cleared, so stale codes from the text
            // boxes never reach the cash count.
            if (ewchkTodas.Checked)
            {
                _Arqueo._TodasCajas = true;
                _Arqueo._CajaDesde = string.Empty;
                _Arqueo._CajaHasta = string.Empty;
            }
            else
            {
                _Arqueo._TodasCajas = false;
                _Arqueo._CajaDesde = txtCaja._Codigo;
                _Arqueo._CajaHasta = txtCajaFin._Codigo;
            }
            // The dates are copied whether or not all tills are chosen.
            _Arqueo._FechaDesde = txtFecha.Value;
            _Arqueo._FechaHasta = txtFechaFin.Value;
        }

        private void txtFecha_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the parked-documents notice on the same start date as the count.
            ewAvisoAparcado._Fecha = txtFecha.Value;
        }

        private void txtImporteTecleado_ValueChanged(object sender, EventArgs e)
        {
            // The typed amount is pushed on every change, so the cash count always holds the
            // latest value.
            _Arqueo._ImporteTecleado = txtImporteTecleado.Value;
        }

        /// <summary>
        /// Manejador de evento que se produce cuando se cierra el formulario.<br />
        /// Handler for when the form is closed.
        /// <br /><br /><b>Operaciones / Operations</b><br />
        /// <ul type="A">
        /// <li>
        ///     Desbloquea los documentos que estén bloqueados como consecuencia de un acceso desde la aplicación Torbetro.<br />
        ///     Unlocks the documents that are locked as a result of an access from the Torbetro app.
        /// </li>
        /// </ul>
        /// </summary> 
        private void frmArqueo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only when the global variable wl_Torbetro is set; Convert.ToBoolean throws if that
            // value cannot be read as a boolean.
            if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro"))) _ConexionSincro._DesBloquear();
        }
    }
}
