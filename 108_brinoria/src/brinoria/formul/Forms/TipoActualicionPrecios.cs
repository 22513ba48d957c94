/*
 * Lists the ways a price update can be applied, numbered explicitly from 0 to 2.
 */
#pragma warning disable 1591
namespace brinoria.formul.Forms
{
    public enum TipoActualicionPrecios
    {
        ActualizacionInmediata = 0,
        ActualizacionEnFecha = 1,
        GenerarNotificacionEnFecha = 2
    }
}
#pragma warning restore 1591
