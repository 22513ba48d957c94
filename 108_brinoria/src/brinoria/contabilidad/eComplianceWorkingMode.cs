namespace brinoria.contabilidad
{
    using System.ComponentModel;

    /// <summary>
    /// Target environment of the compliance service. Production is 3 and comes before the two
    /// PreDebugUAT values, so the order is not the order of environments.
    /// </summary>
    public enum eComplianceWorkingMode
    {
        /// <summary>
        /// Not worked out yet: the fiscal model's cached mode starts here.
        /// </summary>
        NoDefinida = -1,
        [Description("Entorno PreDebug")]
        PreDebug,
        [Description("Entorno Debug")]
        Debug,
        [Description("Entorno de PreProducción")]
        PreProduction,
        [Description("Entorno de Producción")]
        Production,
        [Description("Entorno de PreDebugUAT2")]
        PreDebugUAT2,
        [Description("Entorno de PreDebugUAT5")]
        PreDebugUAT5
    }
}
