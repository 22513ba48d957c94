// Written from its caller FacturacionCuotas (the options button "btOpcionesDefectoFactCuotas":
// _ValorDefecto in, Click, _ValorDefecto read back) after its sibling btOpcionesPersonalizarFecha:
// no file of the first commit held this button. It opens frmOpcionesDefectoFactCuotas.
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btOpcionesDefectoFactCuotas : ewbutton
    {
        /// <summary>
        /// Default values of the fee invoicing passed into the dialog, replaced by the dialog's
        /// values only when it closes with OK.
        /// </summary>
        public brinoria.listados.Procesos.FacturacionCuotas.ValoresFacturacionCuotas _ValorDefecto;

        public btOpcionesDefectoFactCuotas()
        {
            Text = "Opciones por defecto";
            // Wired here so the dialog runs before any Click handler a caller adds afterwards
            // (FacturacionCuotas reads _ValorDefecto back in its own handler).
            Click += btOpcionesDefecto_Click;
            Height = 24;
            Width = 200;
            Font = new Font("Segoe UI", 9.5f);
            BackColor = SystemColors.Control;
            Enabled = true;
        }

        /// <summary>
        /// Abre la ventana de opciones por defecto de la facturación de cuotas
        /// </summary>
        public void btOpcionesDefecto_Click(object sender, EventArgs e)
        {
            brinoria.docsven.frmOpcionesDefectoFactCuotas loOpciones = new brinoria.docsven.frmOpcionesDefectoFactCuotas();
            loOpciones._ValorDefecto = this._ValorDefecto;
            loOpciones._ShowDialog();

            if (loOpciones.DialogResult == DialogResult.OK)
            {
                _ValorDefecto = loOpciones._ValorDefecto;
            }
        }
    }
}
