using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of BienBajaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IBienBajaCom
    {
        string ReferenciaBien { get; set; }
        string FechaOperacion { get; set; }
        MotivoBajaBienEnum Motivo { get; set; }
        string DescripcionMotivoBaja { get; set; }
        string IdentiFacturaJustificante { get; set; }
        IGananciaOPerdidaCom Renta { get; set; }
        IIVABienBajaCom IVA { get; set; }
        void Dispose();
    }
}
