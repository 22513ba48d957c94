using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCajaCobroPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICriterioCajaCobroPFCom
    {
        String Epigrafe { get; set; }
        IOperacionOriginalCobroCom OperacionOriginal { get; set; }
        String FechaCobro { get; set; }
        String ImporteCobrado { get; set; }
        String CuotaIVADevengada { get; set; }
        String ImporteIngresoIRPF { get; set; }
        MedioDeCobroPagoEnum MedioDeCobro { get; set; }
        String RetencionSoportada { get; set; }
        Boolean MedioDeCobroSpecified { get; set; }
        String DescripcionMedio { get; set; }
        void Dispose();
    }
}
