/*
 * Describes a query for issued collections: IConsultaCobrosEmitidas pairs a consultation header
 * with an IFiltroCobrosEmitidas filter, which narrows by invoice identifier and carries an
 * optional ClavePaginacion value.
 */
namespace CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta
{
    using System.Runtime.InteropServices;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Consulta;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConsultaCobrosEmitidas 
    {
        [ComVisible(false)]
        bool FiltroConsultaCobrosInstantiated { get; set; }
        IFiltroCobrosEmitidas FiltroConsultaCobros { get; set; }

        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraConsultaSii Cabecera { get; set; }
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFiltroCobrosEmitidas
    {
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        Factura.IIDFactura IDFactura { get; set; }
        double ClavePaginacion { get; set; }
        
        /// <summary>
        /// Follows the XmlSerializer Specified convention: when false, ClavePaginacion is left out
        /// of the XML, and XmlIgnore keeps this flag itself from being written.
        /// </summary>
        [XmlIgnore]
        bool ClavePaginacionSpecified { get; set; }
    }
}
