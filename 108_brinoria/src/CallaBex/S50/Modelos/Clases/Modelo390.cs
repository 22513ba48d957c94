/*
 * Wraps a model 390 declaration around a ConfigModelo390 that is created lazily the first time
 * Configuracion is read.
 */
namespace CallaBex.S50.Modelos.Clases
{
    public class Modelo390 : ModelosFiscalTerritorioComun
    {
        private ConfigModelo390 _oConfiguracion;

        /// <summary>
        /// Configuración del modelo actual
        /// </summary>
        public ConfigModelo390 Configuracion
        {
            get 
            { 
                // Assigning null through the setter makes the next read build a fresh default
                // configuration.
                if (this._oConfiguracion == null)
                {
                    this._oConfiguracion = new ConfigModelo390();
                }
                return this._oConfiguracion; 
            }
            set { this._oConfiguracion = value; }
        }

        public Modelo390()
        {

        }

    }
}
