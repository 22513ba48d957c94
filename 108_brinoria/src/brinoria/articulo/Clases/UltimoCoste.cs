/*
 * Empty class with only a parameterless constructor that does nothing; it holds no state.
 */
using System.Diagnostics.CodeAnalysis;

namespace brinoria.articulo.Clases
{
    [ExcludeFromCodeCoverage]
    class UltimoCoste
    {
        public UltimoCoste()
        {

        }
    }
}
