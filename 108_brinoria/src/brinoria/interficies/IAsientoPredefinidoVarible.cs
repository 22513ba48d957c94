using brinoria.enumerations;
using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para las variables de los asientos predefinidos.
    /// </summary>
    public interface IAsientoPredefinidoVarible
    {
        #region Atributos

        /// <summary>
        /// Indica el nombre de la variable.
        /// </summary>
        String _Clave { get; set; }

        /// <summary>
        /// Valor de la variable.
        /// </summary>
        String _Valor { get; set; }

        #endregion

        #region Métodos

        /// <summary>
        /// Devuelve el tipo de variable que sea.
        /// </summary>
        eAsientoPredefinidoTipoVariable TipoDeVariable();

        #endregion
    }
}
