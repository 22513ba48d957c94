/*
 * Breakdown line: year as a string, NIF, decimal amount and line number.
 */
namespace brinoria.interficies
{
    public interface ILineaDesgloseCobroEnMetalico
    {
        string _Ejercicio { get; set; }
        string _NIF { get; set; }
        decimal _Importe { get; set; }
        int _Linea { get; set; }
    }
}
