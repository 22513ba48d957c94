/*
 * Price modes take values 2 to 5, declared out of order; 0 and 1 are undefined.
 */
namespace brinoria.enumerations
{
    public enum ModoCalculoPreciosTarifa
    {
        SegunPrecioUltimoCosteArticulo = 2,

        SegunTarifaProveedorPredeterminadoArticulo = 5,

        SegunTarifaBase = 4,

        TarifaAutomatica = 3
    }
}
