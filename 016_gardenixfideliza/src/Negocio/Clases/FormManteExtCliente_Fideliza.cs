/*
 * Adds a loyalty-card tab to the customer maintenance form. When the form's extension is present,
 * it creates the TarjetaCliente control, hands it to that extension, loads the extension and adds
 * the control as a tab.
 */
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.formul.Forms;
using System.Windows.Forms;
using gardenix.fideliza;
using gardenix.fideliza.Visual.UserControls;

namespace gardenix.fideliza.Negocio.Clases
{
    public class FormManteExtCliente_Fideliza:_ExtensionFormMante
    {
        ManteExtCliente_Fideliza _oExtensionMante = null;

        public FormManteExtCliente_Fideliza(brinoria.formul.Forms.FormMante toFormMante, IModulo toAddon) : base(toFormMante, toAddon)
        {
            _oExtensionMante = (ManteExtCliente_Fideliza) this._ExtensionMante;
            if (this._ExtensionMante == null)
                return;
          
                TarjetaCliente tarjetaCliente = new TarjetaCliente(_oExtensionMante);
                // The control is attached before _Load runs, because _Load binds through
                // _TarjetaCliente and skips binding while it is null.
                _oExtensionMante._TarjetaCliente = tarjetaCliente;
                this._ExtensionMante._Load();
                _AgregarTabAddon(tarjetaCliente);
            
        }
    }
}
