// Written from its callers: the data access of the produccion notes (AlbaranProduccion), retrieved through the
// DependencyInjector and implemented by ProduccionDA, which inherits all of its behaviour from BaseDA.
using brinoria.interficies;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    public interface IProduccionDA : IBaseDA
    {
    }
}
