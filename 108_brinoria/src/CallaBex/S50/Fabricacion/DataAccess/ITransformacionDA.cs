// Written from its callers: the data access of the transformacion notes (AlbaranTransformacion), retrieved through the
// DependencyInjector and implemented by TransformacionDA, which inherits all of its behaviour from BaseDA.
using brinoria.interficies;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    public interface ITransformacionDA : IBaseDA
    {
    }
}
