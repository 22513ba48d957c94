/*
 * Adds an amortization accounts tab to a maintenance form and links it to the form's extension
 * object. The tab's user control and the extension hold references to each other, so the extension
 * can refresh and lock the control's fields. When the global module variable is "AMORTIZACIONES",
 * the constructor also opens that tab and moves focus to the code box.
 */
using gardenix.amortiza.Visual.UserControls;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using System.Windows.Forms;

namespace gardenix.amortiza.Negocio.Mantes
{
    public class FormManteExtCContablesamortiza : _ExtensionFormMante
    {
        private ManteExtCContablesamortiza extensionMante;

        public FormManteExtCContablesamortiza(FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            extensionMante = (ManteExtCContablesamortiza)_ExtensionMante;
            // Without the extension, no tab is created or added.
            if (extensionMante == null) return;

            amortizaCUENTASCONTABLES ucCuentasContables = new amortizaCUENTASCONTABLES(extensionMante);
            // The reference is set before _Load so that _Load's binding step can reach the
            // control.
            extensionMante.usercontrolTabManteBase = ucCuentasContables;
            extensionMante._Load();

            _AgregarTabAddon(ucCuentasContables);

            if (EW_GLOBAL._GetVariable("wc_modulo").ToString() == "AMORTIZACIONES")
            {
                //Obteniendo el control ewTabcontrolEstandar de la Pestaña del formulario abierto.
                Control control = _formMante._FindControl("ewtcPaginas");

                if (control != null)
                {
                    //Cast al ewTabcontrolEstandar.
                    ewtabcontrol pestanasContainer = (ewtabcontrol)control;

                    //Recorriendo cada TabPage de la Pestaña para encontrar el TabPage del addon.
                    foreach (TabPage tabPage in pestanasContainer.TabPages)
                    {
                        // The match is on the exact tab caption, and only the first matching page
                        // is selected.
                        if (tabPage.Text == "Add-ons")
                        {
                            //Seleccionando el TabPage del addon.
                            pestanasContainer.SelectTab(tabPage);
                            break;
                        }
                    }
                    // This runs only when the page container was found.
                    _formMante._FindControl("ewtextboxCodigo").Focus();
                }
            }
        }
    }
}
