using brinoria.db;
using brinoria.functions;
using CallaBex.S50.SageExpenses.Environment;
using brinoria.controls;
using System.Windows.Forms;
using System.IO.Compression;

namespace CallaBex.S50.SageExpenses.Negocio.Clases
{
    public partial class SageExpensesImportacionGastos
    {
    }
}
