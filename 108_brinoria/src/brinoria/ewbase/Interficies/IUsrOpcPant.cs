using System.ComponentModel;

namespace brinoria.ewbase.interficies
{
    /// <summary>
    /// Interfaz para los objetos de gestión de las opciones de usuario por pantalla.
    /// </summary>
    public interface IUsrOpcPant
    {
        #region propiedades

        /// <summary>
        /// Nombre de la pantalla.
        /// </summary>
        string _Pantalla { get; set; }

        /// <summary>
        /// Permite obtener o establecer el valor de la opción de usuario por defecto.
        /// </summary>
        string _ValorPorDefecto { get; set; }

        /// <summary>
        /// Indica si la pantalla en cuestión dispondrá de opciones de usuario.
        /// </summary>
        bool _esVisible { get; set; }

        /// <summary>
        /// Lista de las opciones de usuario generadas para la opción de pantalla.
        /// </summary>
        BindingList<IUserGeneralesOpcion> _OpGenerado { get; set; }

        #endregion

        #region Métodos

        /// <summary>
        /// Recarga los valores para la enumeración proporcionada por el proceso.
        /// </summary>
        void recargarValores();

        /// <summary>
        /// Carga los valores por defecto en función de los valores proporcionados por el proceso para cada opción de usuario.
        /// </summary>
        void cargarValoresPorDefecto();

        #endregion
    }

}
