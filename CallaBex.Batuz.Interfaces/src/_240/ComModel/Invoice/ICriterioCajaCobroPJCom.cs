using System.Runtime.InteropServices;

// What COM callers and the mappers use of CriterioCajaCobroPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICriterioCajaCobroPJCom
    {
        Interfaces240.Entities.ComModel.Common.IIDFacturaCom OperacionOriginal { get; set; }
        string FechaCobro { get; set; }
        string ImporteCobrado { get; set; }
        string CuotaIVADevengada { get; set; }
        Interfaces.Entities.MedioDeCobroPagoEnum MedioDeCobro { get; set; }
        string DescripcionMedio { get; set; }
        void Dispose();
    }
}
