using System.Windows.Forms;

using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;


namespace brinoria.docsven
{
    public partial class ewPortesVenta : IPortes
    {
    }
}
