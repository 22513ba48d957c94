/*
 * A button whose click calls _MostrarOpcionesPantalla on the FormBase given to its constructor,
 * passing a point beside the clicked image.
 */
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.ButtonsPanelSage
{
	public class OpcionesPantalla : BaseButtonSagePanel
	{
		public OpcionesPantalla(FormBase toForm) : base(toForm)
		{
			this.Name = "OpcionesDePantalla";
		}


		#region BaseButtonSagePanel Implementation []

		public override string  _Tooltip
		{
			get
			{
				return "Opciones de pantalla";
			}
		}

		public override Bitmap  _Icon
		{
			get
			{
				return images.Properties.Resources.configuracion_pantalla;
			}
		}

		protected override bool DoClick(object toSender)
		{
            Form oForm;
			// Expects the sender to be the ewImagen, which the base click handler passes.
			ewImagen btn = toSender as ewImagen;

			oForm = btn.FindForm();
            // Example: form at (100,50), button at (10,20) and a 26x26 image give X = 100+10+26+5
            // = 141 and Y = 20+50+26 = 96.
            _Form._MostrarOpcionesPantalla(new Point(oForm.Location.X + this.Location.X + btn.Size.Width + 5, this.Location.Y + oForm.Location.Y + btn.Size.Height));
            
			return true;
		}

		#endregion
    }
}
