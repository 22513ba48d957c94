using System.ComponentModel;
using System.Runtime.InteropServices;

// The value lists of the COM entities of CallaBex.Batuz. Each holds the values its callers name; where
// the entities' generated schema classes (XSDGenerated) have the same list, its members and schema codes
// are taken, since the mappers (AutoMapper) carry a value across by its name.
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Common
{
    [ComVisible(true)]
    public enum CapituloModelo140Enum
    {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
    }

    [ComVisible(true)]
    public enum SubcapituloModelo140Enum
    {
        Cap1tem3,
        CRITERIO_CAJA_COBROS_PAGOS_COBROS,
        Sc20,
        Sc30,
        Sc40,
        RecibidasConFactura,
        ARRENDAMIENTO_LOCALES_NEGOCIO,
        IngresosSinFactura,
        BienesConRegistro,
        Item12,
        GastosSinFactura,
        NROperacionesSuperiores6000Euros,
    }
}
