/*
 * Declares a read-write title and description pair for an element.
 */
namespace brinoria.interficies
{
    public interface IElementoDescripcion
    {

        string _Titulo { get; set; }
        string _Descripcion { get; set; }

    }


}
