// Written from its caller (imexasi._BindForm), after the other add-ons' account form extensions
// (e.g. 061's FormManteExtCContablesamortiza): adds the add-on's IVA/IRPF tab (imexasiCUENTAS) to
// the ledger account form.
using gardenix.imexasi.Visual.UserControls;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace gardenix.imexasi.Negocio.Mantes
{
    /// <summary>
    /// FormManteExtCuentasimexasi
    /// </summary>
    public class FormManteExtCuentasimexasi : _ExtensionFormMante
    {
        private ManteExtCuentasimexasi extensionMante;

        public FormManteExtCuentasimexasi(FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            // Without a matching extension, no tab is added.
            extensionMante = (ManteExtCuentasimexasi)_ExtensionMante;
            if (extensionMante == null) return;

            imexasiCUENTAS ucCuentas = new imexasiCUENTAS(extensionMante);
            ucCuentas._ewMante = _formMante._ewMante;
            extensionMante.usercontrolTabManteBase = ucCuentas;

            _AgregarTabAddon(ucCuentas);
        }
    }
}
