using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of BienAgrupacionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienAgrupacionCom
    {
        string ReferenciaBien { get; set; }
    }
}
