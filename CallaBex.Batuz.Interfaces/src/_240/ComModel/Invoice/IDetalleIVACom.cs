using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleIVACom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleIVACom
    {
        string BaseImponible { get; set; }
        string TipoImpositivo { get; set; }
        string CuotaImpuesto { get; set; }
        string TipoRecargoEquivalencia { get; set; }
        string CuotaRecargoEquivalencia { get; set; }
        SiNoEnum OperacionEnRecargoDeEquivalenciaORegimenSimplificado { get; set; }
        bool OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified { get; set; }
    }
}
