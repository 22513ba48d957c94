using System.ComponentModel;

namespace gardenix.amortiza.Negocio.Clases
{
    /// <summary>
    /// Tabla de amortización a calcular.
    /// </summary>
    public enum TablaAmortizacion
    {
        /// <summary>
        /// Tabla de amortización contable
        /// </summary>
        [Description("Tabla_Am")]
        Contable = 1,
        /// <summary>
        /// Tabla de amortización fiscal
        /// </summary>
        [Description("Tabla_Fi")]
        Fiscal = 2
    }
}
