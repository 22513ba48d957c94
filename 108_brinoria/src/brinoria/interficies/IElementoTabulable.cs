/*
 * Declares the _Introduccion flag, which the property grid labels Tabulación and describes as
 * whether a control is tabbable.
 */
using System;
using System.ComponentModel;

namespace brinoria.interficies
{
    public interface IElementoTabulable
    {

        // Propiedades

        [CategoryAttribute("General"),
        DisplayName("Tabulación"),
        DescriptionAttribute("Obtiene o establece si un control es tabulable.")]
        Boolean _Introduccion { get; set; }

    }


}
