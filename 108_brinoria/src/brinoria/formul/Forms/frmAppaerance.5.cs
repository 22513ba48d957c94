namespace brinoria.formul.Forms;

using System.Windows.Forms;
using brinoria.functions;
using brinoria.mensaje;
using brinoria.objetos;
using brinoria.objetos.Controls;

public partial class frmAppaerance : FormAsistente
{
}
