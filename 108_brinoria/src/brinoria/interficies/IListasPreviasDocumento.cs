/*
 * IListasPreviasPage that also accepts ToolStripItem addon objects.
 */
using System.Windows.Forms;


namespace brinoria.interficies
{
    public interface IListasPreviasDocumento : IListasPreviasPage
    {

        bool _InsertarObjetoAddon(ToolStripItem toControl);
    }
}
