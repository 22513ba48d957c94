/*
 * Links Modelo180 to its configuration object, which is built on the first read of Configuracion
 * and reused on later reads.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;
using CallaBex.S50.Modelos.Interficies;
using System.Windows.Forms;

//Modelo 180
namespace CallaBex.S50.Modelos.Clases
{
    public class Modelo180 : ModelosFiscalTerritorioComun
    {
        ConfigModelo180 _oConfiguracion;
        public ConfigModelo180 Configuracion
        {
            get
            {
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new ConfigModelo180();
                }
                return _oConfiguracion;
            }
            // Assigning null makes the next read create a fresh ConfigModelo180.
            set { _oConfiguracion = value; }
        }
    }
}
