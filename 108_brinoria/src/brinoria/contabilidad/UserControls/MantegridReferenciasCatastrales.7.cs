using System.Windows.Forms;
using brinoria.db;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.enumerations;
using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.contabilidad.UserControls
{
    public partial class MantegridReferenciasCatastrales : UserControl
    {
    }
}
