#pragma warning disable 1591

namespace brinoria.@global
{
    /// <summary>
    /// Tipos de configuraciones de la AyudaContextual 'Dominio' de ClientSolution.
    /// </summary>
    public enum eAyudaContextual
    {
        /// <summary>
        /// Estado activo
        /// </summary>
        Si = 0,

        /// <summary>
        /// Estado que únicamente indica que el estado es distinto a activo, o sea, se comporta como 'Desactivado'.
        /// </summary>
        No,

        /// <summary>
        /// Estado explícitamente desactivado
        /// </summary>
        Desactivada
    }
}
#pragma warning restore 1591
