/*
 * Wraps a model 349 declaration around a ConfigModelo349 that is created lazily the first time
 * Configuracion is read.
 */
namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Objeto principal para la gestión del modelo 349
    /// </summary>
    public class Modelo349 : ModelosFiscalTerritorioComun
    {

        private ConfigModelo349 _oConfiguracion;

        public ConfigModelo349 Configuracion
        {
            get 
            {
                // Assigning null through the setter makes the next read build a fresh default
                // configuration.
                if (_oConfiguracion == null)
                {
                    this._oConfiguracion = new ConfigModelo349();
                }
                return this._oConfiguracion; 
            }
            set { this._oConfiguracion = value; }
        }

        public Modelo349()
        {

        }

    }
}
