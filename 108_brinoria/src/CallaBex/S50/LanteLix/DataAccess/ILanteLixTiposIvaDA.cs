// Written from its callers: the contract LanteLixTiposIvaDA implements; no caller reaches it
// through the interface beyond the data access every DA shares.
using brinoria.interficies;

namespace CallaBex.S50.LanteLix.DataAccess
{
    public interface ILanteLixTiposIvaDA : IBaseDA
    {
    }
}
