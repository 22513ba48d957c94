namespace CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Factura;

    /// <summary>
    /// An interface for an InvoicesIssuedCreate service item.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICobroEmitida
    {
        /// <summary>
        /// Indicates whether Cobros has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool CobrosInstantiated { get; set; }
        /// <summary>
        /// Payment details.
        /// </summary>
        [XmlArrayItem("Cobro" , Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd", IsNullable = false)]
        IDatosPagoCobroList Cobros { get; set; }
        /// <summary>
        /// Indicates whether IdFactura has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool IdFacturaInstantiated { get; set; }
        /// <summary>
        /// Invoice details.
        /// </summary>
        IIDFactura IdFactura { get; set; }
    }
}
