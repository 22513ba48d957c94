/*
 * Declares a configuration control, a validation that returns error text by ref, and an image
 * hidden from property grids.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace brinoria.interficies
{
    public interface IElementoPersonalizable
    {

        // Métodos

        Control _ShowConfig();

        // Métodos

        bool _Validate(ref string tcError);

        // Propiedades

        [Browsable(false)]
        Image _ImagenPersonalizable { get; set; }

    }


}
