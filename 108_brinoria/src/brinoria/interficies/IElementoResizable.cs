/*
 * Declares a flag, under the Widget category, saying whether a widget may be resized while the
 * desktop is edited.
 */
using System;
using System.ComponentModel;

namespace brinoria.interficies
{
    public interface IElementoResizable
    {

        // Propiedades

        [CategoryAttribute("Widget"),
        DisplayName("Resizable"),
        DescriptionAttribute("Indica si el widget se puede redimensionar en tiempo de edición del escritorio")]
        Boolean _Resizable { get; set; }

    }


}
