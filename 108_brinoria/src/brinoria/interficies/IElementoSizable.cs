/*
 * Declares a flag, under the Widget category, saying whether a widget's dimensions may change
 * while the desktop runs.
 */
using System;
using System.ComponentModel;

namespace brinoria.interficies
{
    public interface IElementoSizable
    {

        // Propiedades

        [CategoryAttribute("Widget"),
        DisplayName("Sizable"),
        DescriptionAttribute("Indica si el widget se puede cambiar de dimensiones en tiempo de ejecución del escritorio")]
        Boolean _Sizable { get; set; }

    }


}
