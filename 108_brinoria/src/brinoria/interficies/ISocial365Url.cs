/*
 * Describes a link with company, type, URL, menu option and credentials. It can be converted to an
 * IOperacion or a ToolStripMenuItem, or navigated to with a bool result.
 */
using System.Windows.Forms;

namespace brinoria.interficies
{
    public interface ISocial365Url
    {
        string    _Empresa { get; set; }
        int       _Tipo { get; set; }
        string    _Url { get; set; }
        string    _Opcionmnu { get; set; }
        string    _Usuario { get; set; }
        string    _Password { get; set; }

        IOperacion ToOperacion();
        ToolStripMenuItem ToToolStripMenuItem();
        bool _Navigate();
    }
}
