/*
 * Declares which edges of the desktop a widget is bound to, using the Windows Forms DockStyle
 * values.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.interficies
{
    public interface IElementoDock
    {

        // Propiedades

        [CategoryAttribute("General"),
        DisplayName("Anclaje"),
        DescriptionAttribute("Indica los bordes del widget enlazados al escritorio (izquierda, derecha, arriba y abajo)")]
        DockStyle _Dock { get; set; }

    }


}
