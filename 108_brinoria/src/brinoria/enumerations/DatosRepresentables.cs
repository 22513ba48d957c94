using System.ComponentModel;

namespace brinoria.enumerations
{
    /// <summary>
    /// Los datos que representará el pie dentro de los máximos y mínimos del propio pie.
    /// </summary>
    public enum DatosRepresentables
    {
        /// <summary>
        /// Todos los datos (valores y porcentajes)
        /// </summary>
        [Description("Representar todos los datos")]
        Todos=0,
        /// <summary>
        /// Los valores de los templates
        /// </summary>
        [Description("Representar sólo valores")]
        Valores,
        /// <summary>
        /// Los porcentajes de los templates
        /// </summary>
        [Description("Representar sólo porcetajes")]
        Porcetajes
    }
}
