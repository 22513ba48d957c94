using Microsoft.VisualBasic;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.usuario
{
    public partial class Usuario : ewbase.ewMante, IManteEntidadComunicados, IUsuario
    {
    }
}
