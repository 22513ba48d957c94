using brinoria.docsven;
using brinoria.formul.Clases;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class btOpcionesPersonalizarFecha : ewbutton
    {
        /// <summary>
        /// Holds the date-personalisation values passed into the dialog, and is replaced by the
        /// dialog's values only when it closes with OK.
        /// </summary>
        public brinoria.listados.Procesos.Facturacion.ValoresPersonalizacionFecha _ValorDefecto;

        /// <summary>
        /// Evento que se produce antes del Click
        /// </summary>
        /// <param name="tlOk">Establecer a false para evitar la ejecucion del código estandar.
        /// Si es false el evento Click_After no se producirá</param>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        /// <summary>
        /// Evento que se produce justo despues del Click
        /// </summary>
        /// <param name="tlOk">Indica si el evento Click_Before se ha realizado de forma correcta</param>
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;


        public btOpcionesPersonalizarFecha()
        {
            Text = "Personalización de fecha";
            // The click handler is wired here, so any caller that also subscribes to Click runs in
            // addition to the dialog flow.
            Click += btPersonalizarFecha_Click;
            Height = 24;
            Width = 200;
            Font = new Font("Segoe UI", 9.5f);
            BackColor = SystemColors.Control;
            Enabled = true;
        }

        /// <summary>
        /// Abre la ventana de personalización de fecha
        /// </summary>
        public void btPersonalizarFecha_Click(object sender, EventArgs e)
        {
            // Starts true so that, with no _Click_Before subscriber, _Click_After is still raised.
            var lOk = true;

            if (_Click_Before != null)
                _Click_Before(ref lOk);

            if (!lOk)
                return;

            frmOpcionesPersonalizarFecha personalizarFecha = new frmOpcionesPersonalizarFecha();
            // The dialog receives the current value so it can show it as its starting state.
            personalizarFecha._ValorDefecto = this._ValorDefecto;
            personalizarFecha._ShowDialog();

            // A Cancel or close leaves _ValorDefecto unchanged.
            if (personalizarFecha.DialogResult == DialogResult.OK)
            {
                _ValorDefecto = personalizarFecha._ValorDefecto;
            }
            
            // _Click_After is raised only when lOk is still true, so it always receives true.
            if (lOk && (_Click_After != null))
                _Click_After(lOk);
        }
    }
}
