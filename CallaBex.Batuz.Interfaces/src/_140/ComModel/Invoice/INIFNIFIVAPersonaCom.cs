using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of NIFNIFIVAPersonaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface INIFNIFIVAPersonaCom
    {
        object Item { get; set; }
        string Item_NIF { get; set; }
        INIFIVATCom Item_IDOtro { get; set; }
        String ApellidosNombreRazonSocial { get; set; }
        void Dispose();
    }
}
