/*
 * Lets callers report a validation error message and check a loading flag.
 */
namespace gardenix.offline.Negocio.Mantes
{
    public interface IArticulo
    {
        void ArticulosOffline__Error_Validar_Valor(string tcErrorMessage);

        bool _IsLoading { get; }
    }
}
