/*
 * Row dictionary for codcom in the comunes database, filtered with "1" against "1".
 */
using brinoria.db;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioTablaCodCom : DiccionarioTabla
    {
        public DiccionarioTablaCodCom() : base("codcom", "1", "1", "comunes")
        {
        }
    }
}
