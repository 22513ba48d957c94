using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton para restablecer las columnas
	/// </summary>
    public class ewbuttonRestablecerColumnasBrowser : brinoria.objetos.ewbutton
    {


		public ewbuttonRestablecerColumnasBrowser() {


			//Crear imagen-----------------------------------------------------------------------
			this.Image = brinoria.images.Properties.Resources.table_grey_16;
			//-----------------------------------------------------------------------------------

		}


	}
}
