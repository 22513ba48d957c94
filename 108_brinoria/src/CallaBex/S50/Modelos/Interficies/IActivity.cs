/// <summary>
/// Interfaz de la clase IActivity.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz de una actividad de los modelos.
    /// </summary>
    public interface IActivity
    {
        /// <summary>
        /// Gets or sets the value of element ActivityKey.
        /// </summary>
        string _ActivityKey { get; set; }

        /// <summary>
        /// Gets or sets the value of element ActivityCode.
        /// </summary>
        string _ActivityCode { get; set; }

        /// <summary>
        /// Gets or sets the value of the element ApplicableLaw.
        /// </summary>
        string _ApplicableLaw { get; set; }
    }
}
