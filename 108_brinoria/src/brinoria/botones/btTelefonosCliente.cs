/*
 * Returns the client header of the bound document, as ITelefonos, as the entity this telephone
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
    public class btTelefonosCliente : btTelefonosBase
    {

        protected override object _Obtener_Objeto_Entidad()
        {
            ITelefonos oTelfCliente = null;
            // With no document bound, null is returned and the client is never read.
            if (_Documento != null)
                oTelfCliente = _Documento._oCliente._Cabecera;
            return oTelfCliente;
        }
    }
}
