/*
 * Declares a read-write Savable flag, named without an underscore prefix.
 */
namespace brinoria.interficies
{
    public interface IElementoSavable
    {

        // Propiedades

        bool Savable { get; set; }

    }


}
