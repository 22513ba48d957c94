/*
 * Row dictionary for the codigos table in GESTION, matched by empresa.
 */
using brinoria.db;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioTablaCodigos : DiccionarioTabla
    {
        public DiccionarioTablaCodigos(string empresa) : base("codigos", "empresa", empresa, "GESTION")
        {
        }
    }
}
