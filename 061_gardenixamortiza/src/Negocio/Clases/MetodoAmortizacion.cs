/*
 * Lists depreciation calculation methods, numbered one to four, with nothing at zero.
 */
namespace gardenix.amortiza.Negocio.Clases
{
    public enum MetodoAmortizacion
    {
        Lineal = 1,
        Degresivo = 2,
        Creciente = 3,
        Decreciente = 4
    }
}
