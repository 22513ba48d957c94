/*
 * Holds four public string fields for one installable item, each starting empty.
 */
namespace Instalador.Clases
{
    public class Instalable
    {
        public string NombreEXE = "";
        public string Checskum = "";
        public string Path = "";
        public string InstalarEn = "";

        public Instalable()
        {
        }
    }
}
