using System.ComponentModel;

namespace Instalador
{
    /// <summary>
    /// Determina el modo de uso del Conversor.
    /// </summary>
    public enum ModoUso
    {
        /// <summary>
        /// The Description text is used as the visible name of each mode.
        /// </summary>
        [Description("Instalacion")]
        Instalacion,

        [Description("Actualizacion")]
        Actualizacion
    }
}
