using System;
using System.ComponentModel;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Interfaz para los controles de usuario de los Addons
    /// </summary>
    public interface IAddOnsUserControl : ICustomObjectTab, IComponent, IDisposable
    {
        #region Propiedades

        /// <summary>
        /// Mensaje de error.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Posición del control.
        /// </summary>
        int Position { get; }

        /// <summary>
        /// Indica si se detiene el proceso cuando se produce un error.
        /// </summary>
        bool StopOnError { get; }
        #endregion

        #region Métodos

        /// <summary>
        /// The host calls these to load, validate and save the add-on control; each returns false
        /// on failure, and StopOnError says whether the host halts then.
        /// </summary>
        bool Load();

        bool Validate();

        bool Save();

        void Binding();

        /// <summary>
        /// The flag sets whether the controls are enabled.
        /// </summary>
        void LockControls(bool toEnabled);
        #endregion
    }
    #pragma warning restore 1591
}
