/*
 * Puts the Windows Forms message-box call, with its buttons, icon and default button, behind one
 * method that returns the DialogResult chosen.
 */
using System.Windows.Forms;

namespace gardenix.factucert.DataAccess.Interfaz
{
    public interface IMessageBoxHelper
    {
        DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
                    MessageBoxDefaultButton defaultButton);
    }
}
