/*
 * Adds the series-settings tab of the certified-invoicing add-on to a host maintenance form. It
 * casts the base extension maintenance and hands it a new FactuCertLetras control before calling
 * _Load, so the load can bind that control. Only then is the tab added; if the extension is null,
 * none of this happens.
 */
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;

namespace gardenix.factucert.Negocio.Mantes
{
    public class FormManteExtLetrasFactuCert : _ExtensionFormMante
    {
        private ManteExtLetrasFactuCert extensionMante;
        public FormManteExtLetrasFactuCert(brinoria.formul.Forms.FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            extensionMante = (ManteExtLetrasFactuCert)(this._ExtensionMante);

            if (extensionMante != null)
            {
                gardenix.factucert.Visual.UserControls.FactuCertLetras userControl = new gardenix.factucert.Visual.UserControls.FactuCertLetras(extensionMante);
                extensionMante.usercontrolTabManteBase = userControl;

                extensionMante._Load();
                _AgregarTabAddon(userControl);
            }
        }
    }
}
