/*
 * A button that first raises _Click_Before with a ref flag that any handler can clear to cancel.
 * It then opens the cash drawer setup through the terminal's Cash interface when one is returned,
 * and finally raises _Click_After.
 */
using System;
using brinoria.tpv.Clases;

namespace brinoria.tpv {
	public class btCashConfig : brinoria.objetos.ewbutton {

		public delegate void _Click_Before_Handler(ref bool tlOk);
		public event _Click_Before_Handler _Click_Before;

		public delegate void _Click_After_Handler();
		public event _Click_After_Handler _Click_After;

		public btCashConfig() {
			this.Text = "Conf. cajón inteligente";
			this.Click += new System.EventHandler(this.btCashConfig_Click);
		}

		public void btCashConfig_Click(object sender, System.EventArgs e) {

			// Validación ANTES de mostrar formulario
			bool llOk = true;
			_Click_Before?.Invoke(ref llOk);

			if (!llOk) {
				// Cancelar si el evento indica que no validó
				return;
			}

			Terminal terminal = new Terminal();

			// Usar la interface ICash
			var cashInterface = terminal.Cash();

			if (cashInterface != null) {
				cashInterface._Show();
			}

			
			// Also raised when Cash() returned null and nothing was shown.
			_Click_After?.Invoke();
		}


	}
}
