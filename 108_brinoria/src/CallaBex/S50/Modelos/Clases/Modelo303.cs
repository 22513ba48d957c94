/*
 * Pairs Modelo303 with a ConfigModelo303 that is built on the first access to Configuracion and
 * cached in a private field.
 */
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Modelos.Interficies;
using System.Windows.Forms;

//Modelo 303
namespace CallaBex.S50.Modelos.Clases
{
    public class Modelo303 : ModelosFiscalTerritorioComun
    {
        ConfigModelo303 _oConfiguracion;
        public ConfigModelo303 Configuracion
        {
            get
            {
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new ConfigModelo303();
                }
                return _oConfiguracion;
            }
            // Setting null clears the cache, so the next get builds a new one.
            set { _oConfiguracion = value; }
        }
    }
}
