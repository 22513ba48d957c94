using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInformacionTrascendenciaTributariaOpIntraCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOtraInformacionTrascendenciaTributariaOpIntraCom
    {
        string NIFRepresentanteDeclarado { get; set; }
        string NumRegistroAcuerdoFacturacion { get; set; }
        string ReferenciaExterna { get; set; }
        IEntidadSucedidaCom EntidadSucedida { get; set; }
        void Dispose();
    }
}
