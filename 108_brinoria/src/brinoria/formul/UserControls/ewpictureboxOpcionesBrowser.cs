/*
 * Picture box whose constructor copies the diseny_perfil1 resource into a new 22×22 Bitmap, so its
 * displayed size is fixed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton de opciones del explorador
	/// </summary>
    public class ewpictureboxOpcionesBrowser : brinoria.objetos.ewpicturebox
    {

		public ewpictureboxOpcionesBrowser() {

			//Crear imagen-----------------------------------------------------------------------
			Bitmap image_normal = new Bitmap(brinoria.images.Properties.Resources.diseny_perfil1, new Size(22, 22));
			this.Image = image_normal;
			//-----------------------------------------------------------------------------------

		}


	}
}
