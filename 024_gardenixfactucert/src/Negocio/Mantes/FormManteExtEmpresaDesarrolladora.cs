/*
 * Adds the developer-company tabs of the certified-invoicing add-on to a host maintenance form,
 * choosing which user controls to build from the installed certification systems. The constructor
 * casts the extension maintenance that the base provides and hands it the controls it creates. It
 * then calls the extension's _Load and only afterwards adds the tabs to the form. When the
 * extension is null, or the installed-systems value matches none of the three cases, no tab is
 * added.
 */
using gardenix.factucert.DataAccess;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;

namespace gardenix.factucert.Negocio.Mantes
{
    public class FormManteExtEmpresaDesarrolladora : _ExtensionFormMante
    {
        /// <summary>
        /// Holds the extension maintenance from the base class, cast to this type; every branch
        /// below depends on it being non-null.
        /// </summary>
        private ManteExtEmpresaDesarrolladora extensionMante;
        public FormManteExtEmpresaDesarrolladora(brinoria.formul.Forms.FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            // This is a direct cast, so an extension of another type raises an exception instead
            // of yielding null.
            extensionMante = (ManteExtEmpresaDesarrolladora) (this._ExtensionMante);

            if (extensionMante != null)
            {
                /*
                 * A partir de la versión 2026.2.0.0 se debe mostrar dependiendo de los sistemas de certificación instalados (TICKETBAI y VERIFACTU, TICKETBAI o VERIFACTU). 
                 * Si tiene los 2 se muestran las dos pestañas.
                 * Si tiene un solo caso mostraremos el campo correspondiente.
                 */
                gardenix.factucert.Visual.UserControls.DatosEmpresaDesarrolladora userControl_tbai;
                gardenix.factucert.Visual.UserControls.DatosEmpresaDesarrolladoraV userControl_verif;

                // When both systems are installed, both controls are assigned to the extension
                // before the single _Load call, so the one load covers both fields.
                if(FACTUCERT._SistemasCertificacionInstalados == gardenix.factucert.Negocio.Enums.SistemasCertificacionInstalados.TicketBaiYVerifactu)
                {
                    userControl_tbai = new gardenix.factucert.Visual.UserControls.DatosEmpresaDesarrolladora(extensionMante, _formMante._ewMante);
                    userControl_verif = new gardenix.factucert.Visual.UserControls.DatosEmpresaDesarrolladoraV(extensionMante, _formMante._ewMante);
                    extensionMante.usercontrolTabManteBase = userControl_tbai;
                    extensionMante.usercontrolTabManteBaseV = userControl_verif;

                    extensionMante._Load();

                    _AgregarTabAddon(userControl_tbai);
                    // Parent is read only after _AgregarTabAddon has placed the control, which is
                    // why the caption is set at this point.
                    userControl_tbai.Parent.Text = "Facturación certificada. TicketBAI";

                    // The VERI*FACTU tab goes through the form's own _AgregarTabAddon, with an
                    // explicit key and caption, instead of the extension helper used for the
                    // TicketBAI tab.
                    _FormMante._AgregarTabAddon(userControl_verif, "FACTUCERTV", "Facturación certificada. VERI*FACTU");
                    return;
                }
                else if(FACTUCERT._SistemasCertificacionInstalados == gardenix.factucert.Negocio.Enums.SistemasCertificacionInstalados.TicketBai)
                {
                    userControl_tbai = new gardenix.factucert.Visual.UserControls.DatosEmpresaDesarrolladora(extensionMante, _formMante._ewMante);
                    extensionMante.usercontrolTabManteBase = userControl_tbai;

                    extensionMante._Load();

                    _AgregarTabAddon(userControl_tbai);
                    userControl_tbai.Parent.Text = "Facturación certificada. TicketBAI";
                    return;
                }
                else if (FACTUCERT._SistemasCertificacionInstalados == gardenix.factucert.Negocio.Enums.SistemasCertificacionInstalados.VeriFactu)
                {
                    userControl_verif = new gardenix.factucert.Visual.UserControls.DatosEmpresaDesarrolladoraV(extensionMante, _formMante._ewMante);
                    extensionMante.usercontrolTabManteBaseV = userControl_verif;

                    extensionMante._Load();

                    _FormMante._AgregarTabAddon(userControl_verif, "FACTUCERTV", "Facturación certificada. VERI*FACTU");
                }                
            }
        }
    }
}
