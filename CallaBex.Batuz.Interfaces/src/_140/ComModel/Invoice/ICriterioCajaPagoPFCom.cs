using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCajaPagoPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICriterioCajaPagoPFCom
    {
        String Epigrafe { get; set; }
        IOperacionOriginalPagoCom OperacionOriginal { get; set; }
        String FechaPago { get; set; }
        String ImportePagado { get; set; }
        String CuotaIVASoportada { get; set; }
        String CuotaIVADeducible { get; set; }
        String ImporteGastoIRPF { get; set; }
        MedioDeCobroPagoEnum MedioDePago { get; set; }
        Boolean MedioDePagoSpecified { get; set; }
        String DescripcionMedio { get; set; }
        void Dispose();
    }
}
