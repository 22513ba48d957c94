/*
 * Sales variant of the additional-document button that opens an external form with the document's
 * identifiers.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.netvfp;
using brinoria.images;
using Microsoft.VisualBasic;

namespace brinoria.botones
{
	public class btDocAdiVenta : btDocAdiBase
	{
		public override void _Abir_Formulario_Adicional()
		{
			// Passes the type, number and letter, read late-bound from the untyped document,
			// followed by five null slots.
			object[] loParametros = new object[] { ((dynamic)_Documento)._Cabecera._Tipo, ((dynamic)_Documento)._Numero, ((dynamic)_Documento)._Letra, null, null, null, null, null };
			NETVFP._Abrir_Formulario_VFP("MCAMPOS2", loParametros);
		}
	}

}
