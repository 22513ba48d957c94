/*
 * Declares a widget's title settings: the title text, its background and text colours, and its
 * font. All are grouped under the Widget category.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace brinoria.interficies
{
    public interface IElementoTitulo
    {

        // Propiedades

        [CategoryAttribute("Widget"),
        DisplayName("Título"),
        DescriptionAttribute("Indica el título que presentará el widget en el escritorio")]
        String _Titulo { get; set; }

        [CategoryAttribute("Widget"),
        DisplayName("Color de fondo del título"),
        DescriptionAttribute("Indica el color de fondo para el título")]
        Color _BackColorTitulo { get; set; }

        [CategoryAttribute("Widget"),
        DisplayName("Color de fuente del título"),
        DescriptionAttribute("Indica el color de la fuente para el título")]
        Color _ForeColorTitulo { get; set; }

        /// <summary>
        /// The DefaultValue string describes 9.5 point bold Arial to designers only. The attribute
        /// does not set the property, so implementers must assign the font.
        /// </summary>
        [CategoryAttribute("Widget"),
        DisplayName("Fuente del título"),
        DescriptionAttribute("Indica la fuente para el título")]
        [DefaultValue(typeof(Font), "Arial,9.5F,FontStyle.Bold")]
        Font _FuenteTitulo { get; set; }

    }


}
