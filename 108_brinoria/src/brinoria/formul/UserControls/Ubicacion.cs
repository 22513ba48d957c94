/*
 * Gives four placement sides; the values run implicitly from Arriba (0) to Izquierda (3).
 */
#pragma warning disable 1591
namespace brinoria.formul.UserControls
{
    public enum Ubicacion
    {
        Arriba = 0,
        Abajo,
        Derecha,
        Izquierda
    }
}
#pragma warning restore 1591
