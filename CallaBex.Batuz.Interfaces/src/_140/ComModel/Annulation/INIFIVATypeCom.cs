using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

// What COM callers and the mappers use of NIFIVATypeCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface INIFIVATypeCom
    {
        CountryMiembroEnum CodigoPais { get; set; }
        bool CodigoPaisSpecified { get; set; }
        NIF_IVAEnum IDType { get; set; }
        string ID { get; set; }
    }
}
