/*
 * Describes the request for registering issued collections: records written under the XML element
 * RegistroLRCobros plus an ICabeceraSii header, all exposed to COM as dual interfaces.
 */
namespace CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Suministro;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICobrosEmitidas 
    {
        [ComVisible(false)]
        bool RegistroCobrosInstantiated { get; set; }
        [XmlElement("RegistroLRCobros")]
        ICobrosEmitidaList RegistroCobros { get; set; }

        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraSii Cabecera { get; set; }
    }
}
