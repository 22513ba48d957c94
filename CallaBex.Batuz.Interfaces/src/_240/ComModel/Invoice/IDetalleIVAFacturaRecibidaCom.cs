using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleIVAFacturaRecibidaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleIVAFacturaRecibidaCom
    {
        TipoCompraGastoBienEnum CompraBienesCorrientesGastosBienesInversion { get; set; }
        SiNoEnum InversionSujetoPasivo { get; set; }
        string BaseImponible { get; set; }
        string TipoImpositivo { get; set; }
        string CuotaIVASoportada { get; set; }
        string CuotaIVADeducible { get; set; }
        string PorcentajeCompensacionREAGYP { get; set; }
        string ImporteCompensacionREAGYP { get; set; }
        void Dispose();
    }
}
