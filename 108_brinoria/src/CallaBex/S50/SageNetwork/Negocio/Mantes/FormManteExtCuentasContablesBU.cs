using brinoria.formul.Forms;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.Visual.UserControls;

namespace CallaBex.S50.SageNetwork.Negocio.Mantes
{
    /// <summary>
    /// Adds the service tab to the account maintenance form.
    /// </summary>
    public class FormManteExtCuentasContablesBU : brinoria.ewbase._ExtensionFormMante
    {
        private ExtensionMantenimientoCuentasContablesBU extensionMante;

        public FormManteExtCuentasContablesBU(FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            extensionMante = (ExtensionMantenimientoCuentasContablesBU)_ExtensionMante;
            // No extension means no tab is added.
            if (extensionMante == null) { return; }

            CuentasContablesPaginaSageNetwork userControl = new CuentasContablesPaginaSageNetwork(extensionMante);
            // Linked before _Load so the load can rebind the new control.
            extensionMante.usercontrolTabManteBase = userControl;

            extensionMante._Load();

            _AgregarTabAddon(userControl);
        }
    }
}
