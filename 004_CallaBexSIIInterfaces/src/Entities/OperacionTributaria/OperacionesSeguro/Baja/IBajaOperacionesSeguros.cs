namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Suministro;

    /// <summary>
    /// An interface for the body of an Operaciones Seguros cancellation request.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBajaOperacionesSeguros
    {
        /// <summary>
        /// Indicates whether RegistroBaja has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool RegistroBajaInstantiated { get; set; }
        /// <summary>
        /// Contains information about the Operaciones Seguros to cancel.
        /// </summary>
        [XmlElement("RegistroLRBajaOperacionesSeguros")]
        Alta.IOperacionesSeguroList RegistroBaja { get; set; }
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
