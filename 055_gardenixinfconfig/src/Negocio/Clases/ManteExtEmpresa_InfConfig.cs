/*
 * Hooks the report configuration into the company maintenance. The constructor fetches the
 * registered add-on, and the _Save and _Load overrides delegate to its _Configuracion only in the
 * After phase, returning true in the Before phase.
 */
using System.Windows.Forms;
using CallaBex.S50.Addons;
using brinoria.ewbase;
using brinoria.objetos;

namespace gardenix.infconfig.Negocio.Clases
{
    public class ManteExtEmpresa_InfConfig : _ExtensionMante
    {    

        public infconfig _oinfconfig;
        private string _cAny = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();


        public ManteExtEmpresa_InfConfig() : base()
        {
            object lAddon = AddonsController.Instance.AddonsManager.GetAddon(INFCONFIG._NombreAddOn);
            if (lAddon != null)
            {
                _oinfconfig = (infconfig)lAddon;
            }
            else
            {
                // Without the add-on, _oinfconfig stays null and only this message is set.
                this._Error_Message = "Revise los datos de la configuración del módulo de informes configurables.";
            }
        }
        
        public override bool _Save()
        {
            if (base._eBeforeAfter == brinoria.interficies.TipoExecute.After)
                return _oinfconfig._Configuracion._Save();
            return true;
        }

        public override bool _Load()
        {
            if (base._eBeforeAfter == brinoria.interficies.TipoExecute.After)
                return _oinfconfig._Configuracion._Load();
            return true;            
        }
    }
}
