/*
 * Exposes a read-only string holding the created code.
 */
namespace brinoria.interficies
{
    public interface IAsistenteCodigoCreado
    {
        string _CodigoCreado { get; }

    }
}
