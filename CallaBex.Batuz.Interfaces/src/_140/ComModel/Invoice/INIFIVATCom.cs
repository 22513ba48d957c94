using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of NIFIVATCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface INIFIVATCom
    {
        CountryMiembroEnum CodigoPais { get; set; }
        Boolean CodigoPaisSpecified { get; set; }
        NIF_IVAEnum IDType { get; set; }
        String ID { get; set; }
    }
}
