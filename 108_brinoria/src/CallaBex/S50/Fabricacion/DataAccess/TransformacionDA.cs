/*
 * Transformation data-access class; it adds no members of its own to BaseDA.
 */
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.reports;
using brinoria.@global;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    public class TransformacionDA : BaseDA, ITransformacionDA
    {
    }
}
