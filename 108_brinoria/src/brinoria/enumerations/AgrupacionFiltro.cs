/*
 * Filter grouping mode; Desactivado is 0 and so the default.
 */
namespace brinoria.enumerations
{
    public enum AgrupacionFiltro
    {
        Desactivado = 0,
        Agrupado,
        Desglosado
    }
}
