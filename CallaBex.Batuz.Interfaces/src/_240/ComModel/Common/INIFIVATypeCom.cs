using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of NIFIVATypeCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface INIFIVATypeCom
    {
        CountryMiembroEnum CodigoPais { get; set; }
        Boolean CodigoPaisSpecified { get; set; }
        NIF_IVAEnum IDType { get; set; }
        string ID { get; set; }
    }
}
