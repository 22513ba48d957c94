using System.ComponentModel;

namespace brinoria.enumerations
{
    /// <summary>
    /// Contabilización de los únicos registros del addon que se pueden seleccionar.
    /// </summary>
	public enum AccionesContabilizacionAddons
    {
        /// <summary>
        /// Values start at 1, so 0 means no action selected.
        /// </summary>
        [Description("Contabilizar")]
        Contabilizar = 1,

        [Description("Descontabilizar")]
        Descontabilizar = 2
    }
}
