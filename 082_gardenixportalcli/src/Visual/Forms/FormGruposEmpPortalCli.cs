/*
 * Adds a tab holding a UserEmpresas control to a maintenance form. The control is bound to the
 * form's ManteExpGruposEmp extension, which is loaded before the tab is attached.
 */
using brinoria.botones;
using brinoria.formul;
using brinoria.interficies;
using gardenix.portalcli.Negocio.Mantes;
using gardenix.portalcli.Visual.UserControls;

namespace gardenix.portalcli.Visual.Forms
{
    public class FormGruposEmpPortalCli : brinoria.ewbase._ExtensionFormMante
    {
        private ManteExpGruposEmp extensionMante;

        public FormGruposEmpPortalCli(brinoria.formul.Forms.FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            extensionMante = (ManteExpGruposEmp)_ExtensionMante;
            // Without that extension the constructor stops here and the form gets no extra tab.
            if (extensionMante == null)
                return;
            UserEmpresas userEmpresas = new UserEmpresas(extensionMante, _formMante._ewMante, false);
            userEmpresas.Dock = System.Windows.Forms.DockStyle.Fill;
            extensionMante.usercontrolTabManteBase = userEmpresas;
            extensionMante._Load();
            // Agregamos el tab al Form Base (tema internalizacion)
            _AgregarTabAddon(userEmpresas);
        }
    }
}
