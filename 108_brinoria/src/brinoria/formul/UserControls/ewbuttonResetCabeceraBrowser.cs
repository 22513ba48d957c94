/*
 * Button whose constructor copies undo_filter into a new 22×22 Bitmap, so the displayed size stays
 * the same whatever size the resource has.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton reset de panel lateral de filtros
	/// </summary>
    public class ewbuttonResetCabeceraBrowser : brinoria.objetos.ewbutton
	{


		public ewbuttonResetCabeceraBrowser() {

			//Crear imagen-----------------------------------------------------------------------
			Bitmap image_reiniciar = new Bitmap(brinoria.images.Properties.Resources.undo_filter, new Size(22, 22));
			this.Image = image_reiniciar;
			//-----------------------------------------------------------------------------------

		}

	}
}
