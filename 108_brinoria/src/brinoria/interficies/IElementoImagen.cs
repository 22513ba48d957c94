/*
 * Declares an element's image, held as a string, and its alignment.
 */
using brinoria.objetos;


namespace brinoria.interficies
{
    public interface IElementoImagen
    {

        string _Imagen { get; set; }

        eContentAlignment _ImageAlign { get; set; }

    }


}
