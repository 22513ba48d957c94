/*
 * Plain ComboBox subclass; the category, group and state drop-downs derive from it.
 */
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class ewcombobox : ComboBox
    {
        public ewcombobox()
        {
        }
    }
}
