using System.Collections.Generic;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que identifica a los controles que poseen una propiedad _ImageItems que es una lista de
    /// ImageItems.
    /// </summary>
    public interface IElementoEditorImagenSage
    {

        /// <summary>
        /// Read-only list, so callers edit its items in place rather than replacing the list.
        /// </summary>
        IList<brinoria.objetos.ImagenSage.ImageItem> _ImageItems { get; }

    }

}
