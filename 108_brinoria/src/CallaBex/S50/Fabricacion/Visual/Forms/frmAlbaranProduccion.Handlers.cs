// Written from its callers: the handlers the form's designer and _SubscripcionEventos wire (the
// form's Shown, the cost-parts tab's Enter, the number box's KeyPress and the New button),
// in the way the manufacturing cost-parts form (frmPartesCostes) and FormBaseDocumento handle them.
using System;
using System.Windows.Forms;
using brinoria.formul;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion
    {
        private void frmAlbaranesProduccion_Shown(object sender, EventArgs e)
        {
            ewtextboxNumero.Focus();
        }

        /// <summary>
        /// On entering the cost-parts tab its lock follows the note again, with the rule its
        /// extension applies on load: locked while the form is read-only, while entering a new note
        /// or once the note is finished or transferred.
        /// </summary>
        private void tabPagePartes_Enter(object sender, EventArgs e)
        {
            if (albaranProduccion == null)
            {
                return;
            }

            manteProduccionPartes._BloquearControles(_ReadOnly || _EstadoDocumento == EstadosDocumento.EntrandoNuevo || albaranProduccion._Acabado || albaranProduccion._Traspasado);
        }

        /// <summary>
        /// Enter in the number box loads the note with that number; a blank number takes the next
        /// one (as frmPartesCostes and frmAlbaranTraspasos do).
        /// </summary>
        private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
                    Documento._Suma_Numero();
                else
                    Documento._Numero = ewtextboxNumero.Text;

                Documento._Load();
            }
        }

        /// <summary>
        /// FormBaseDocumento's own handler of the New button creates the note; this one puts the
        /// cursor in the number box.
        /// </summary>
        private void btNuevo_Click(object sender, EventArgs e)
        {
            ewtextboxNumero.Focus();
        }
    }
}
