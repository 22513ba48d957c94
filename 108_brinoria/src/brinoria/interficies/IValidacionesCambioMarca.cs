/*
 * _Validar returns a bool and leaves its message in the read-only _ErrorMessage.
 */
namespace brinoria.interficies
{
    public interface IValidacionesCambioMarca
    {
        string _ErrorMessage { get; }

        bool _Validar();
    }
}
