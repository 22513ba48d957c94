using System.Windows.Forms;


namespace brinoria.txtbox.UserControls
{
    public partial class txtProveed : ewtxtcodlabel, brinoria.interficies.IObjetoDocumento
    {
    }
}
