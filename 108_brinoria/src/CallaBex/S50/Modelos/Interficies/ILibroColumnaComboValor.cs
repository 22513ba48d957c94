/// <summary>
/// Interfaz de la clase ILibroColumnaComboValor
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;

    /// <summary>
    /// Interactuar con los valores para un combo.
    /// </summary>
    public interface ILibroColumnaComboValor
    {
        /// <summary>
        /// Gets el codigo del valor del combo.
        /// </summary>
        object _Key { get; }

        /// <summary>
        /// Método público que realiza la carga de los datos del combo.
        /// </summary>
        /// <param name="toDatos">Lista con los datos clave valor.</param>
        void _Load(Dictionary<string, string> toDatos);

        /// <summary>
        /// Método público que realiza la carga de los datos del combo.
        /// </summary>
        /// <param name="toDatos">Lista con los datos clave valor.</param>
        void _Load(Dictionary<int, string> toDatos);

        /// <summary>
        /// Método público que carga los datos de un enumerado.
        /// </summary>
        /// <typeparam name="T">Enumerado para cargar.</typeparam>
        /// <param name="tlsDescartar">Lista de elementos que no se quiere colocar en el combo.</param>
        void _Load<T>(List<object> tlsDescartar = null) where T : struct;
    }
}
