/*
 * Declares a flag saying whether a widget may be added only once to a desktop design.
 * Browsable(false) hides it from property grids.
 */
using System;
using System.ComponentModel;

namespace brinoria.interficies
{
    public interface IElementoUnico
    {

        // Propiedades

        [CategoryAttribute("Widget"),
        DisplayName("Único"),
        DescriptionAttribute("Indica si el widget únicamente se puede añadir una vez en el diseño del escritorio")]
        [BrowsableAttribute(false)]
        Boolean _Unico { get; set; }

    }


}
