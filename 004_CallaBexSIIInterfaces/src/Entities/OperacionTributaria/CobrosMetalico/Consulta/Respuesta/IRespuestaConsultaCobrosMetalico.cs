namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An interface for the body of an operations consultation row.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaCobrosMetalico
    {
        /// <summary>
        /// Indicates whether Datos has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool DatosInstantiated { get; set; }
        /// <summary>
        /// Operation data.
        /// </summary>
        IDatosOperacion Datos { get; set; }
        /// <summary>
        /// Indicates whether DatosPresentacion has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        /// <summary>
        /// Submitter details.
        /// </summary>
        IDatosPresentacion DatosPresentacion { get; set; }
        /// <summary>
        /// Indicates whether Estado has been initialized.
        /// </summary>
        [ComVisible(false)]
        bool EstadoInstantiated { get; set; }
        /// <summary>
        /// Operation status.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Factura.IEstadoFactura Estado { get; set; }
    }
}
