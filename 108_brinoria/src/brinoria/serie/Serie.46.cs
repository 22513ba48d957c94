using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.serie.Forms;
using brinoria.functions;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
    }
}
