/*
 * Plain Panel subclass holding each caption and drop-down pair.
 */
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class ewpanel : Panel
    {
        public ewpanel()
        {
        }
    }
}
