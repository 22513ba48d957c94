using System.Windows.Forms;
using brinoria.db;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.Enumerations;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.Funciones;

namespace brinoria.contabilidad.UserControls
{
    public partial class MantegridReferenciasCatastrales : UserControl
    {
    }
}
