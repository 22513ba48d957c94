using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : UserControl, IObjetoDocumento
    {
    }
}
