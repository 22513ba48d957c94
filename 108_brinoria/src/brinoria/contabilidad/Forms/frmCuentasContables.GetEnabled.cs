// Written from its callers: the pieces of frmCuentasContables that enable or lock its controls
// (_BloquearControles and the bank, address and contact pages) ask whether the account is being
// edited or entered.
using brinoria.ewbase;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables
    {
        /// <summary>
        /// True while the account is being entered or edited, the states in which its controls can
        /// be changed.
        /// </summary>
        private bool _GetEnabled()
        {
            return _ewMante != null
                && (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo
                    || _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
        }
    }
}
