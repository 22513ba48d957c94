/*
 * Row dictionary for the contador table in GESTION, matched by empresa.
 */
using brinoria.db;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioTablaContador : DiccionarioTabla
    {
        public DiccionarioTablaContador(string empresa) : base("contador", "empresa", empresa, "GESTION")
        {
        }
    }
}
