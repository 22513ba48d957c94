namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Suministro;

    /// <summary>
    /// An interface for the body of a cash collections cancellation request.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBajaCobrosMetalicos
    {
        /// <summary>
        /// Indicates whether RegistroBaja has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool RegistroBajaInstantiated { get; set; }
        /// <summary>
        /// Contains information about the cash collections to cancel.
        /// </summary>
        [XmlElement("RegistroLRBajaCobrosMetalico")]
        Alta.ICobrosMetalicoList RegistroBaja { get; set; }
        /// <summary>
        /// Indicates whether Cabecera has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// SII Header.
        /// </summary>
        ICabeceraSii Cabecera { get; set; }
    }
}
