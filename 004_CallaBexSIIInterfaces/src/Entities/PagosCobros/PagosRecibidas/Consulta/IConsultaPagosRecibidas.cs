/*
 * Describes a query for payments on received invoices: IConsultaPagosRecibidas pairs a
 * consultation header with an IFiltroPagosRecibidas filter, which narrows by invoice identifier
 * and carries an optional ClavePaginacion value.
 */
namespace CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta
{
    using System.Runtime.InteropServices;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Consulta;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConsultaPagosRecibidas 
    {
        [ComVisible(false)]
        bool FiltroConsultaPagosInstantiated { get; set; }
        IFiltroPagosRecibidas FiltroConsultaPagos { get; set; }

        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraConsultaSii Cabecera { get; set; }
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFiltroPagosRecibidas
    {
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        Factura.IIDFactura IDFactura { get; set; }
        double ClavePaginacion { get; set; }
        
        /// <summary>
        /// XmlSerializer Specified convention: while this is false, ClavePaginacion is omitted from
        /// the XML, and XmlIgnore stops the flag itself from being serialized.
        /// </summary>
        [XmlIgnore]
        bool ClavePaginacionSpecified { get; set; }
    }
}
