// Written from its callers (Divisa and DivisaDA): no file held it.
using brinoria.interficies;

namespace brinoria.ewbase.DataAccess.Interfaz
{
    /// <summary>
    /// Data access of the currencies; it adds nothing to IBaseDA.
    /// </summary>
    public interface IDivisaDA : IBaseDA
    {
    }
}
