using System.ComponentModel;

namespace Instalador
{
    /// <summary>
    /// Determina el tipo de actualización a ejecutar.
    /// </summary>
    public enum TipoActualizacion
    {
        /// <summary>
        /// The visible label differs from the member name; Diferencial is shown as "Actualizar".
        /// </summary>
        [Description("Actualizar")]
        Diferencial,

        [Description("Reparar y actualizar")]
        Total
    }
}
