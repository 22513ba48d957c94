/// <summary>
/// Interfaz de la clase IDatosAddCampos.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;

    /// <summary>
    /// Clase abstracta base de los campos adicionales para los modelos
    /// 200 y 347 por proveedor o cliente.
    /// </summary>
    public interface IDatosAddCampos
    {
        /// <summary>
        /// Gets or sets the value for the _Campos.
        /// </summary>
        List<string> _Campos { get; set; }

        /// <summary>
        /// Gets or sets the value for the _TablaJoins.
        /// </summary>
        List<string> _TablaJoins { get; set; }

        /// <summary>
        /// Gets or sets the value for the _Where.
        /// </summary>
        List<string> _Where { get; set; }

        /// <summary>
        /// Gets or sets the value for the _Group.
        /// </summary>
        List<string> _Group { get; set; }
    }
}
