/*
 * Exposes FUNCTIONS._MessageBox through IMessageBoxHelper and returns the dialog result unchanged.
 * Callers depend on the interface, and this class is excluded from code coverage.
 */
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace gardenix.factucert.DataAccess.Clases
{
    [ExcludeFromCodeCoverage]
    public class MessageBoxHelper : IMessageBoxHelper
    {
        public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return FUNCTIONS._MessageBox(message, caption, buttons, icon, defaultButton);
        }
    }
}
