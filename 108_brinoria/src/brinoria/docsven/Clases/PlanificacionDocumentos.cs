/*
 * Holds no state or behaviour; it declares only a parameterless constructor.
 */
using brinoria.db;
using brinoria.@global;

namespace brinoria.docsven.Clases
{
    public class PlanificacionDocumentos
    {
        #region Constructores

        public PlanificacionDocumentos()
        {
        }
        #endregion
    }
}
