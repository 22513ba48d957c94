/*
 * Supplies the base address button with the address source taken from the current document's
 * supplier, and enables address selection.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.images;
using brinoria.netvfp;
using Microsoft.VisualBasic;

namespace brinoria.botones
{
	public class btDireccionesProveedor : btDireccionesBase
	{
		public btDireccionesProveedor()
		{
			_PermitirSeleccionarDireccion = true;
		}
		protected override IDirecciones _Obtener_Objeto_Entidad()
		{
			IDirecciones loIDirecciones_Entidad = null;
			// Without a document, the method returns null rather than failing.
			if ((_Documento != null))
			{
				loIDirecciones_Entidad = (IDirecciones)_Documento._oProveedor._Cabecera;

			}

			return loIDirecciones_Entidad;
		}

	}

}
