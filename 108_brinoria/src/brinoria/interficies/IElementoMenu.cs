/*
 * Declares a read-write ewcontextmenustrip menu for a control, shown under General in property
 * grids.
 */
using System.ComponentModel;
using brinoria.objetos;

namespace brinoria.interficies
{
    public interface IElementoMenu
    {

        // Propiedades

        [CategoryAttribute("General"),
        DisplayName("Menú"),
        DescriptionAttribute("Obtener o establecer el menú del control")]
        ewcontextmenustrip _Menu { get; set; }


    }


}
