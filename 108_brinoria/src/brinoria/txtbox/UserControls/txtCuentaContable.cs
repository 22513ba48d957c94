// Written from its callers: no file of the first commit held this control.
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Ledger account box of the bank account and cadastral reference screens: the settings of
    /// <see cref="txtCuenta"/>.
    /// </summary>
    public class txtCuentaContable : txtCuenta
    {
        public txtCuentaContable()
        {
        }
    }
}
