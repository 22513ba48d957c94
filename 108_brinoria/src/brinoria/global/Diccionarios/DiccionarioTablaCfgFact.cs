/*
 * Row dictionary for the cfgfact table in GESTION, matched by empresa.
 */
using brinoria.db;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioTablaCfgFact : DiccionarioTabla
    {
        public DiccionarioTablaCfgFact(string empresa) : base("cfgfact", "empresa", empresa, "GESTION")
        {
        }
    }


 }
