namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Suministro;

    /// <summary>
    /// An interface for the body of an Operaciones Seguros request.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAltaOperacionesSeguros
    {
        /// <summary>
        /// Indicates whether Registro has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool RegistroInstantiated { get; set; }
        /// <summary>
        /// Contains information about the records to send.
        /// </summary>
        [XmlElement("RegistroLROperacionesSeguros")]
        IOperacionesSeguroList Registro { get; set; }
        /// <summary>
        /// Indicates whether Cabecera has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        /// <summary>
        /// Sii header
        /// </summary>
        ICabeceraSii Cabecera { get; set; }
    }
}
