using brinoria.db;
using brinoria.interficies;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Clase contenedora de la configuración del Modelo180
    /// </summary>
    public class ConfigModelo180 : ConfigModelo115
    { 
        /// <summary>
        /// Only the model number changes, and the "alquiler" key and the "190" code are inherited.
        /// </summary>
        public ConfigModelo180() : base(ModeloFiscal.Modelo180)
        {
        }
    }

}
