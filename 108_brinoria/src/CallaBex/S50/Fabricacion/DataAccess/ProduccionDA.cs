/*
 * Production data-access class; it declares no members beyond those of BaseDA.
 */
using brinoria.db;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    public class ProduccionDA : brinoria.ewbase.DataAccess.BaseDA, IProduccionDA
    {
        #region constructors

        #endregion constructors
    }
}
