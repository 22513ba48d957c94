/*
 * Plain data holder for a card, its Principal text and a line number.
 */
namespace gardenix.fideliza.Negocio.Clases
{
    public class CurTarjetas
    {
        public string Tarjeta;
        public string Principal;
        public int Linea;
    }
}
