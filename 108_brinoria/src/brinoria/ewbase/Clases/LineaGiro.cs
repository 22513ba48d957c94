/*
 * Plain data holder implementing ILineaGiro: two integers and a decimal percentage.
 */
using brinoria.interficies;

namespace brinoria.ewbase.Clases
{
    public class LineaGiro : ILineaGiro
    {
        public int _NumGiro { get; set; }
        public int _Giro { get; set; }
        public decimal _Porcentaje { get; set; }
    }
}
