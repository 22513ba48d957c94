using System.Windows.Forms;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.docventatpv;

namespace brinoria.tpv
{
    /// <summary>
    /// Permite realizar el cobro de documentos pendientes abiertos por el operario de la caja donde estamos. (Cobro de caja).
    /// </summary>
    public partial class btCobrosCaja : objetos.ewbutton, IObjetoDocumento
    {
    }
}
