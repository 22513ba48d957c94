using brinoria.db;
using brinoria.debug;
using brinoria.file;
using brinoria.file.config;
using brinoria.file.registro;
using brinoria.file.registrosalida;
using brinoria.form;
using brinoria.@global;
using brinoria.ini;
using brinoria.locale;
using CallaBex.S50.Modelos.Interficies;
using System.Windows.Forms;
using CallaBex.ERP.Modelo303;

//Modelo 303
namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Return generator for quarterly VAT model 303.
    /// </summary>
    public class Modelo303 : ModelosFiscalTerritorioComun
    {
        ConfigModelo303 _oConfiguracion;
        /// <summary>
        /// Created lazily, and a setter allows a preloaded configuration to be injected.
        /// </summary>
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
            set { _oConfiguracion = value; }
        }
    }
}
