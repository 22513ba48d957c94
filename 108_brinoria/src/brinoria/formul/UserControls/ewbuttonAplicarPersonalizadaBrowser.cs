/*
 * Button that only sets the play image in its constructor; clicking has no effect until the
 * hosting code wires a handler.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton para aplicar la configuracion personalizada
	/// </summary>
    public class ewbuttonAplicarPersonalizadaBrowser : brinoria.objetos.ewbutton
	{


		public ewbuttonAplicarPersonalizadaBrowser() {


			//Crear imagen-----------------------------------------------------------------------
			this.Image = brinoria.images.Properties.Resources.icon_video_play_16;
			//-----------------------------------------------------------------------------------

		}

	}
}
