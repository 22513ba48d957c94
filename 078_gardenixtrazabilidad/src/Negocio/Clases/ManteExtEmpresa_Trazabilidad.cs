using brinoria.empresa;
using brinoria.ewbase;
using brinoria.interficies;
using CallaBex.S50.Addons;

namespace gardenix.trazabilidad.Negocio.Clases
{
    /// <summary>
    /// Forwards the company record's load and save to the add-on's configuration, only during the
    /// After phase.
    /// </summary>
    public class ManteExtEmpresa_Trazabilidad : _ExtensionMante
    {

        public trazabilidad _otrazabilidad;

        string _cAny = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();

        public ManteExtEmpresa_Trazabilidad()
        {
            object oAddon = AddonsController.Instance.AddonsManager.GetAddon(TRAZABILIDAD._NombreAddOn);
            if (oAddon != null)
            {
                _otrazabilidad = (trazabilidad)oAddon;
                return;
            }
            else
            {
                // When the add-on is missing, _otrazabilidad stays null and a later After-phase
                // load or save throws.
                _Error_Message = "Revise los datos de la configuración del módulo.";
            }
        }

        public override bool _Save()
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                return _otrazabilidad._Configuracion._Save();
            }
            return true;
        }

        public override bool _Load()
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                return _otrazabilidad._Configuracion._Load();
            }
            return true;
        }
    }
}
