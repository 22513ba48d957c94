/*
 * Declares an option's read-only LocalizacionOpcion location.
 */
namespace brinoria.interficies
{
    public interface IEwOpcion
    {

        // Propiedades

        LocalizacionOpcion _Localizacion { get; }

    }

}
