/// <summary>
/// Interfaz de la clase IAccountEntry.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz de una entrada de cuenta de los modelos.
    /// </summary>
    public interface IAccountEntry
    {
        /// <summary>
        /// Gets or sets the value of the VAT number (NIF) for the taxable
        /// person.
        /// </summary>
        string _VatNumber { get; set; }
    }
}
