// Written from its callers (ActuaConfigura's terminal folder): the folder selector with a read-only
// state (_ReadOnly), used when the terminal folder is already known.
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public class txtSelTerminal : txtSelDirectorio
    {
        private bool _lReadOnly;
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                foreach (Control loControl in Controls)
                {
                    if (loControl is TextBox) ((TextBox)loControl).ReadOnly = value;
                    else if (loControl is Button) loControl.Enabled = !value;
                }
            }
        }
    }
}
