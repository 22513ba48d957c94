/*
 * Declares the text colour and the font an element draws with.
 */
using System.Drawing;


namespace brinoria.interficies
{
    public interface IElementoFuente
    {

        // Propiedades

        Color _ColorLetra { get; set; }

        Font _Fuente { get; set; }

    }


}
