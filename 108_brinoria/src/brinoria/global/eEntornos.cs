#pragma warning disable 1591

namespace brinoria.@global
{
    using System.ComponentModel;

    /// <summary>
    /// Representa los posibles entornos de ejecución.
    /// </summary>
    public enum eEntornos
    {
        /// <summary>
        /// Values rise from the earliest development environment (0) to Production (6); the
        /// Description text is what is shown for each.
        /// </summary>
        [Description("Entorno PreDebug")]
        PreDebug = 0,

        /// <summary>
        /// Versión que se ejecuta contra las BBDD de Debug
        /// </summary>
        [Description("Entorno Debug")]
        Debug = 1,
        
        /// <summary>
        /// Explicit numbers keep stored or compared values stable if members are added between
        /// them.
        /// </summary>
        [Description("Entorno QA")]
        QA = 2,

        [Description("Entorno de Staying")]
        Staying = 3,

        [Description("Entorno Pre")]
        Pre = 4,

        /// <summary>
        /// Versión que se ejecuta contra las BBDD de Preproduccion
        /// </summary>
        [Description("Entorno de PreProducción")]
        PreProduction = 5,

        /// <summary>
        /// Versión que se ejecuta contra las BBDD de Producción
        /// </summary>
        [Description("Entorno de Producción")]
        Production = 6,
    }
}
#pragma warning restore 1591
