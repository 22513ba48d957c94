/*
 * Pairs a level number with a design record; both are set once in the constructor and are
 * read-only from outside.
 */
using brinoria.db;

namespace brinoria.contabilidad
{
    public class DisenoBalances_ItemNiveles
    {
        public int Nivel { get; private set; }
        public DisenoBalances_Anuales Negocio { get; private set; }

        private DisenoBalances_ItemNiveles() { }

        public DisenoBalances_ItemNiveles(int nivel, DisenoBalances_Anuales negocio)
        {
            this.Nivel = nivel;
            this.Negocio = negocio;
        }
    }

}
