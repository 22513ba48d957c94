// Written from its callers (imexasi._Extension and FormManteExtCuentasimexasi), after the other
// add-ons' account extensions (e.g. 061's ManteExtCContablesamortiza): the accounts maintenance
// extension whose tab is imexasiCUENTAS. The VAT type, surcharge and IRPF key it shows are the
// account's own fields (brinoria.contabilidad.Cuenta), so the extension keeps no table of its own.
using gardenix.imexasi.Visual.UserControls;
using brinoria.ewbase;
using brinoria.interficies;

namespace gardenix.imexasi.Negocio.Mantes
{
    /// <summary>
    /// ManteExtCuentasimexasi
    /// </summary>
    public class ManteExtCuentasimexasi : _ExtensionMante
    {
        public imexasiCUENTAS usercontrolTabManteBase;

        public ManteExtCuentasimexasi()
        {
        }

        public ManteExtCuentasimexasi(IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;
        }

        /// <summary>
        /// Once the account has loaded, the tab is bound to it.
        /// </summary>
        public override bool _Load()
        {
            bool llResultado = base._Load();
            if (llResultado && _eBeforeAfter == TipoExecute.After && usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._ewMante = (ewMante)_Mante;
                usercontrolTabManteBase._Binding();
            }
            return llResultado;
        }

        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (usercontrolTabManteBase != null) usercontrolTabManteBase._BloquearControles(tlReadOnly);
        }
    }
}
