using System;
using System.Drawing;

namespace brinoria.interficies
{
   /// <summary>
   /// Toolbar button supplied by an extension.
   /// </summary>
   public interface IButtonBarraHerram
    {
        /// <summary>
        /// Texto asociado a la ToolTip del botón.
        /// </summary>
        string _Tooltip { get; }

        /// <summary>
        /// Icono Asociado al botón
        /// </summary>
        Bitmap _Icon { get; }

        /// <summary>
        /// Código a ejecutar en el Click del botón
        /// </summary>
        bool _Click(Object sender);
    }
}
