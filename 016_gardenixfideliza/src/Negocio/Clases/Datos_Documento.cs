/*
 * Value type bundling a document's identifying strings, its line number and a card string.
 */
namespace gardenix.fideliza.Negocio.Clases
{
    public struct Datos_Documento
    {
        public string Ejercicio;
        public string Numero;
        public string Letra;
        public int Linia;
        public string Tarjeta;
    }
}
