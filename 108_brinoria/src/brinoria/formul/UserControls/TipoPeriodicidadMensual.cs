/*
 * Gives the two monthly periodicity modes: Dias is 0 and El is 1.
 */
#pragma warning disable 1591
namespace brinoria.formul.UserControls
{
    public enum TipoPeriodicidadMensual
    {
        Dias = 0,
        El
    }
}
#pragma warning restore 1591
