/*
 * Instalment row with _NumGiro, _Giro and a decimal _Porcentaje.
 */
namespace brinoria.interficies
{
    public interface ILineaGiro
    {
        int _NumGiro { get; set; }
        int _Giro { get; set; }
        decimal _Porcentaje { get; set; }
    }
}
