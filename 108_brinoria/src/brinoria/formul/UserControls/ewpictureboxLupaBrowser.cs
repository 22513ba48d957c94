/*
 * Picture box whose constructor scales the 48×48 lupa resource down to a new 22×22 Bitmap and
 * shows that as its image.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton de lupa del explorador
	/// </summary>
    public class ewpictureboxLupaBrowser : brinoria.objetos.ewpicturebox
    {

		public ewpictureboxLupaBrowser() {

			//Crear imagen-----------------------------------------------------------------------
			Bitmap image_normal = new Bitmap(brinoria.images.Properties.Resources.lupa_48x48, new Size(22, 22));
			this.Image = image_normal;
			//-----------------------------------------------------------------------------------

		}


	}
}
