/*
 * Describes the request for registering payments on received invoices: an ICabeceraSii header plus
 * records written under the XML element RegistroLRPagos, all exposed to COM as dual interfaces.
 */
namespace CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Suministro;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPagosRecibidas 
    {
        [ComVisible(false)]
        bool RegistroPagosInstantiated { get; set; }
        [XmlElement("RegistroLRPagos")]
        IPagosRecibidaList RegistroPagos { get; set; }
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraSii Cabecera { get; set; }
    }
}
