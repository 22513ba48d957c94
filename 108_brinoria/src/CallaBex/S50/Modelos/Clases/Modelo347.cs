/*
 * Wraps a model 347 declaration around a ConfigModelo347 that is created lazily the first time
 * Configuracion is read.
 */
namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Objeto principal para la gestión del modelo 347
    /// </summary>
    public class Modelo347 : ModelosFiscalTerritorioComun
    {

        private ConfigModelo347 _oConfiguracion;

        public ConfigModelo347 Configuracion
        {
            get 
            {
                // Assigning null through the setter makes the next read build a fresh default
                // configuration.
                if (_oConfiguracion == null)
                {
                    this._oConfiguracion = new ConfigModelo347();
                }
                return this._oConfiguracion; 
            }
            set { this._oConfiguracion = value; }
        }

        public Modelo347()
        {

        }

    }
}
