/*
 * Adds the Sage Network tab to the customer form. The tab is created around the customer
 * maintenance extension, and the extension is loaded before the tab is attached to the form.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.Visual.UserControls;

namespace CallaBex.S50.SageNetwork.Negocio.Mantes
{
    public class FormManteExtClientesBU : _ExtensionFormMante
    {
        private ExtensionMantenimientoClientesBU extensionMante;

        public FormManteExtClientesBU(FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            extensionMante = ((ExtensionMantenimientoClientesBU)_ExtensionMante);
            if (extensionMante == null)
            {
                return;
            }

            // The tab is assigned to the extension before _Load, so _Load can call _Binding on it.
            ClientesPaginaSageNetwork vlTabManteSN = new ClientesPaginaSageNetwork(extensionMante);
            extensionMante.usercontrolTabManteBase = vlTabManteSN;
            extensionMante._Load();
            _AgregarTabAddon(vlTabManteSN);
        }
    }
}
