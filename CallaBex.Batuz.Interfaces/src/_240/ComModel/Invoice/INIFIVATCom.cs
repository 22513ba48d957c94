using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of NIFIVATCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface INIFIVATCom
    {
        CountryMiembroEnum CodigoPais { get; set; }
        bool CodigoPaisSpecified { get; set; }
        NIF_IVAEnum IDType { get; set; }
        string ID { get; set; }
    }
}
