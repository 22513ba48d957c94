/*
 * Button that only assigns the reset image in its constructor; clicking has no effect until the
 * hosting code attaches a handler.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton para restaurar la configuracion original
	/// </summary>
    public class ewbuttonRestaurarOriginalBrowser : brinoria.objetos.ewbutton
	{


		public ewbuttonRestaurarOriginalBrowser() {


			//Crear imagen-----------------------------------------------------------------------
			this.Image = brinoria.images.Properties.Resources.icon_reset_16;
			//-----------------------------------------------------------------------------------

		}

	}
}
