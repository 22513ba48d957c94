using System.ComponentModel;

namespace Instalador
{
    /// <summary>
    /// Determina en qué modo de aplicación se ejecuta.
    /// </summary>
    public enum TipoAplicacionActualizacion
    {
        /// <summary>
        /// The explicit values should stay fixed in case they are stored or compared.
        /// </summary>
        [Description("Sage50")]
        Sage50 = 1,

        [Description("Zallavia")]
        Zallavia = 2
    }
}
