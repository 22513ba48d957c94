/*
 * A phone button that resolves an accounting account into a customer or a supplier entity, kept in
 * the inherited _oEntidad, whenever the account changes. Resolution happens only when running as
 * an executable and for a non-blank account; otherwise the entity is left null.
 */
using brinoria.db;
using brinoria.docscompra;
using brinoria.interficies;
using brinoria.objetos;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{ 
    public class buttonTelefonosCtaContable : btTelefonosBase
    {
        private string _cuentaContable = "";

        public buttonTelefonosCtaContable()
        {
            if (!DesignMode)
            {
                Image = global::brinoria.images.Properties.Resources.telefono_16x16;
            }
        }

        public string CuentaContable
        {
            get => _cuentaContable;

            set
            {
                // Assigning the same account returns early and keeps the entity. A new account
                // clears it first, so an account that is neither customer nor supplier leaves
                // _oEntidad null.
                if (_cuentaContable != value)
                {
                    _oEntidad = null;
                }
                else
                {
                    return;
                }

                _cuentaContable = value;
                if (global.EW_GLOBAL._EsEjecutable && !string.IsNullOrWhiteSpace(_cuentaContable))
                {
                    if (functions.FUNCTIONS._Es_Cliente(_cuentaContable))
                    {
                        _oEntidad = new cliente.Cliente(_cuentaContable);
                    }
                    else if (functions.FUNCTIONS._Es_Proveedor(_cuentaContable))
                    {
                        _oEntidad = new Proveedor(_cuentaContable);
                    }
                }
            }
        }
    }
}
