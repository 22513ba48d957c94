/*
 * Gives Modelo340 a ConfigModelo340 created lazily by the Configuracion getter.
 */
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos.Clases
{
    public class Modelo340 : ModelosFiscalTerritorioComun
    {
        ConfigModelo340 _oConfiguracion;
        public ConfigModelo340 Configuracion
        {
            get
            {
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new ConfigModelo340();
                }
                return _oConfiguracion;
            }
            // Null is accepted here; the getter then recreates the configuration.
            set { _oConfiguracion = value; }
        }
    }
}
