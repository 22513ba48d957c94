/*
 * Asiento update kinds: Insert 0, Update 1, Nothing 2.
 */
namespace brinoria.contabilidad
{
    public enum eTipoActualizacionAsiento
    {
        Insert = 0,
        Update = 1,
        Nothing = 2
    }
}
