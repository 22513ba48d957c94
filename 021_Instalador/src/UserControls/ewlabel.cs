/*
 * Plain Label subclass used for the filter bar captions.
 */
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class ewlabel : Label
    {
        public ewlabel()
        {
        }
    }
}
