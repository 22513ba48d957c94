/*
 * Button that only sets the maintenance image in its constructor; it wires no click handling, so
 * the hosting code supplies the action.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton de mantenimiento de consultas
	/// </summary>
    public class btManteConsultasBrowser : brinoria.objetos.ewbutton
	{


		public btManteConsultasBrowser() {


			//Crear imagen-----------------------------------------------------------------------
			this.Image = brinoria.images.Properties.Resources.maintenance_16;
			//-----------------------------------------------------------------------------------

		}

	}
}
