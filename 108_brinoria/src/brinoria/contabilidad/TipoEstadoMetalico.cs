/*
 * Cash state with three values; Ok is 0, the default.
 */
namespace brinoria.contabilidad
{
    public enum TipoEstadoMetalico
    {
        Ok,
        ConDesglose,
        NecesitaDesglose
    }
}
