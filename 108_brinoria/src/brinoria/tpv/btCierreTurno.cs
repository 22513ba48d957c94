/*
 * Button that opens the shift-close form as a modal dialog when clicked; the constructor only sets
 * the caption, the icon and the click handler.
 */
using System;
using brinoria.objetos;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;
using brinoria.@global;

namespace brinoria.tpv
{
    public class btCierreTurno : ewbutton
    {
        public btCierreTurno()
        {
            this.Text = "Cierre de turno";
            this.Image = brinoria.images.Properties.Resources.change_turn;
            this.Click += new EventHandler(btCierreTurno_Click);
        }

        /// <summary>
        /// Evento que se ejecuta cuando hacemos click sobre el botón.
        /// </summary>
        public  void btCierreTurno_Click(object sender, EventArgs e)
        {
            // A new form is created on every click, so this button keeps no form instance between
            // clicks.
            frmCierreTurno loCierreTurno = new Forms.frmCierreTurno();
            loCierreTurno._ShowDialog();
        }
    }
}
