using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInformacionTrascendenciaTributariaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IOtraInformacionTrascendenciaTributariaCom
    {
        string NIFRepresentanteDeclarado { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom[] Inmuebles { get; set; }
        string ImporteTransmisionInmueblesSujetoAIVA { get; set; }
        string NumRegistroAcuerdoFacturacion { get; set; }
        string ReferenciaExterna { get; set; }
        CallaBex.Batuz.Interfaces.Entities.SiNoEnum Cupon { get; set; }
        bool CuponSpecified { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IEntidadSucedidaCom EntidadSucedida { get; set; }
        CallaBex.Batuz.Interfaces.Entities.SiNoEnum FacturacionDispAdicionalSegundaYQuinta { get; set; }
        bool FacturacionDispAdicionalSegundaYQuintaSpecified { get; set; }
        void AddInmueble(CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDetalleInmuebleCom InmuebleCom);
        void Dispose();
    }
}
