/*
 * Purchase variant of the additional-document button; its form-opening step is empty, so a click
 * raises only the base events.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.netvfp;
using brinoria.images;
using Microsoft.VisualBasic;

namespace brinoria.botones
{
	public class btDocAdiCompra : btDocAdiBase
	{
		public override void _Abir_Formulario_Adicional()
		{

		}
	}

}
