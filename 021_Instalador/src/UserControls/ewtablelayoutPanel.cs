/*
 * Plain TableLayoutPanel subclass laying out the filter bar's three columns.
 */
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class ewtablelayoutPanel : TableLayoutPanel
    {
        public ewtablelayoutPanel()
        {
        }
    }
}
