namespace CallaBex.SII.Interfaces.Entities.PagosCobros
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Enum;

    /// <summary>
    /// An interface for a Factura cliente Emitida / Factura Cliente Intracomunitaria Emitida - Payment data entity.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDatosPagoCobro
    {
        /// <summary>
        /// Payment date.
        /// </summary>
        string Fecha { get; set; }
        /// <summary>
        /// Total amount paid.
        /// </summary>
        string Importe { get; set; }
        /// <summary>
        /// The way to pay.
        /// </summary>
        MedioPagoType Medio { get; set; }
        /// <summary>
        /// Bank account number / description of payment means.
        /// </summary>
        string Cuenta_O_Medio { get; set; }
    }
}
