/*
 * Declares a flag, under the Widget category, saying whether a widget may be moved while the
 * desktop runs.
 */
using System;
using System.ComponentModel;

namespace brinoria.interficies
{
    public interface IElementoMovable
    {

        // Propiedades

        [CategoryAttribute("Widget"),
        DisplayName("Movable"),
        DescriptionAttribute("Indica si el widget se puede mover en tiempo de ejecución del escritorio")]
        Boolean _Movable { get; set; }

    }


}
