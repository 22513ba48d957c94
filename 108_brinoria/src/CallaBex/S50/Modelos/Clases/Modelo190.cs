/*
 * Links Modelo190 to a ConfigModelo190 that Configuracion creates lazily on the first read and
 * returns unchanged afterwards.
 */
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Modelos.Interficies;
using System.Windows.Forms;

//Modelo 190
namespace CallaBex.S50.Modelos.Clases
{
    public class Modelo190 : ModelosFiscalTerritorioComun
    {
        ConfigModelo190 _oConfiguracion;
        public ConfigModelo190 Configuracion
        {
            get
            {
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new ConfigModelo190();
                }
                return _oConfiguracion;
            }
            // A replacement assigned here is returned as is; null triggers a new instance.
            set { _oConfiguracion = value; }
        }
    }
}
