using System.Collections.Generic;
using brinoria.formul;

namespace brinoria.interficies
{
    /// <summary>
    /// Column extenders keyed by name, applied to the browser grid.
    /// </summary>
    public interface IBrowserColumnsAddons
    {
        /// <summary>
        /// Configuración de las columnas y como añadirlas o no:
        /// Campos a añadir o eliminar del Grid que proceden de ewBusinessLogic 
        /// </summary>
        Dictionary<string, IBrowserColumnsExtender> _ExtensionesColumnas
        {
            get;
        }
    }
}
