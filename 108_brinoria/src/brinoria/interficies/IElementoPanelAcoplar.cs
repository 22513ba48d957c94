/*
 * Declares a widget's docking settings: whether it docks, whether it shows collapsed, and its
 * width when expanded.
 */
using System.ComponentModel;

namespace brinoria.interficies
{
    public interface IElementoPanelAcoplar
    {

        // Propiedades

        [CategoryAttribute("General"),
        DisplayName("Dock"),
        DescriptionAttribute("Indica los bordes del widget enlazado a la derecha del escritorio")]
        [DefaultValue(false)]
        bool _Acoplar { get; set; }

        [CategoryAttribute("General"),
        DisplayName("Collapsed"),
        DescriptionAttribute("Presenta el Widget en formato collapsed")]
        [DefaultValue(false)]
        bool _Collapsed { get; set; }

        /// <summary>
        /// The DefaultValue of 440 only tells designers and property grids what the default is.
        /// Implementers must still set the width themselves.
        /// </summary>
        [CategoryAttribute("General"),
        DisplayName("AnchoExpanded"),
        DescriptionAttribute("Ancho del Widget cuando está expandido")]
        [DefaultValue(440)]
        int _AnchoExpanded { get; set; }
    }


}
