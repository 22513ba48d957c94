/*
 * A button labelled "Evento" that opens frmNuevoEvento modally on each click. A _Click_Before
 * subscriber can cancel by setting the ref flag to false. _Click_After runs only after the dialog
 * closes and always receives true.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.botones
{
    public class btEventoCalendario : ewbutton
	{
		public delegate void _Click_Before_Handler(ref bool tlOk);
		public event _Click_Before_Handler _Click_Before;

		public delegate void _Click_After_Handler(bool tlOk);
		public event _Click_After_Handler _Click_After;

		public btEventoCalendario()
		{
			Text = "Evento";
			Click += OnClick;
		}
		private void OnClick(object sender, System.EventArgs e)
		{
			bool bOk = true;
			if ((_Click_Before != null))
				_Click_Before(ref bOk);
			if ((bOk))
			{
                new frmNuevoEvento()._ShowDialog();

				if ((_Click_After != null))
					_Click_After(bOk);
			}
		}


	}
}
