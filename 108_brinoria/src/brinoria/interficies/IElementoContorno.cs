/*
 * Declares a widget's outline settings: a flag that shows or hides its border, and that border's
 * colour. Both are grouped under General in property grids.
 */
using System.ComponentModel;
using System.Drawing;

namespace brinoria.interficies
{
    public interface IElementoContorno
    {

        // Propiedades

        [CategoryAttribute("General"),
        DisplayName("Contorno"),
        DescriptionAttribute("Indica si se debe de presentar el contorno del widget")]
        bool _Contorno { get; set; }

        [CategoryAttribute("General"),
        DisplayName("Color del contorno"),
        DescriptionAttribute("Indica el color de la línea del contorno del widget")]
        Color _ColorContorno { get; set; }


    }


}
