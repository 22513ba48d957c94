/*
 * Returns the supplier header of the bound document, as ITelefonos, as the entity this telephone
 * button works on.
 */
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.empresa;
using brinoria.interficies;
using Microsoft.VisualBasic;
using brinoria.functions;

namespace brinoria.botones
{
    public class btTelefonosProveedor : btTelefonosBase
    {

        protected override object _Obtener_Objeto_Entidad()
        {
            ITelefonos oTelfProveedor = null;
            // With no document bound, null is returned and the supplier is never read.
            if (_Documento != null)
                oTelfProveedor = _Documento._oProveedor._Cabecera;
            return oTelfProveedor;
        }
    }
}
