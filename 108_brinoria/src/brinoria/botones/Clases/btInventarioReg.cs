/*
 * A toolbar button that, on click, lets _Click_Before subscribers clear a shared flag, opens the
 * StockInventario form, then calls _Click_After subscribers only if the flag is still true.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.botones.Clases {
    internal class btInventarioReg : ewbutton {
        public btInventarioReg() {
            this.Text = "Inventario de regularización";
            this.Click += btInventarioReg_Click;
        }
        /// <summary>
        /// The flag is passed by reference, so any subscriber can set it false and later
        /// subscribers see that.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        public void btInventarioReg_Click(object sender, EventArgs e) {
            bool ok = true;
            if (_Click_Before != null)
                _Click_Before(ref ok);
            // Abre el formulario Inventario de regularización de stock.
            new velnetor.StockInventario()._Show();
            // With no before subscribers, ok stays true.
            if (ok && _Click_After != null)
                _Click_After(ok);
        }
    }
}
