/*
 * Connects the add-on's configuration object to company maintenance. Before a save, it returns the
 * configuration's validation result. After a save, it persists the configuration, and after a
 * load, it reloads it. Other phases return true. If the add-on is missing, the constructor sets an
 * error message instead.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.formul.Forms;
using gardenix.fideliza;
using brinoria.formul;
using brinoria.objetos;
using brinoria.@global;
using System.Windows.Forms;

namespace gardenix.fideliza.Negocio.Clases
{
    public class ManteExtEmpresa_Fideliza : _ExtensionMante
    {
        public gardenix.fideliza.fideliza _ofideliza = null;
        string _cAny = EW_GLOBAL._GetVariable("wc_any").ToString();
        public ManteExtEmpresa_Fideliza()
        {
            // When GetAddon returns null, _ofideliza stays null and _Error_Message tells the user
            // to check the module configuration.
            object raModule = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
            if (raModule != null)
                _ofideliza = (gardenix.fideliza.fideliza)raModule;
            else
                base._Error_Message = "Revise los datos de la configuración del módulo.";
        }

        public override bool _Save()
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                // In the Before phase, the configuration's _Validar result is returned as the
                // result of _Save.
                return _ofideliza._Configuracion._Validar();
            }
            if (_eBeforeAfter == TipoExecute.After)
            {
                return _ofideliza._Configuracion._Save();
            }

            return true;
        }


        public override bool _Load()
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                return _ofideliza._Configuracion._Load();
            }
            return true;
        }
    }
}
