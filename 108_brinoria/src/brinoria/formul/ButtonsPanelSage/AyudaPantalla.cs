/*
 * Panel button that shows the screen help of its owning form when clicked.
 */
using System.Windows.Forms;

using brinoria.formul;
using brinoria.objetos;
using brinoria.functions;


namespace brinoria.formul.ButtonsPanelSage
{
	public class AyudaPantalla : BaseButtonSagePanel
	{
		public AyudaPantalla(FormBase toForm) : base(toForm)
		{ 
		}

		public override string _Tooltip => "Ayuda (F1)";
		public override System.Drawing.Bitmap _Icon => brinoria.images.Properties.Resources.ayuda_pantalla;

		protected override bool DoClick(object sender)
		{
			// Does nothing when no form is attached, but still reports the click as handled.
			_Form?._MostrarAyudaPantalla();
			return true;
		}
	}
}
