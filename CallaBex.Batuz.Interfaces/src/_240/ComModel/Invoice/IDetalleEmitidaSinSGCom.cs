using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleEmitidaSinSGCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleEmitidaSinSGCom
    {
        Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom[] Destinatarios { get; set; }
        Interfaces.Entities.SiNoEnum VariosDestinatarios { get; set; }
        bool VariosDestinatariosSpecified { get; set; }
        Interfaces.Entities.EmitidaPorTercerosEnum EmitidaPorTercerosODestinatario { get; set; }
        bool EmitidaPorTercerosODestinatarioSpecified { get; set; }
        Interfaces240.Entities.ComModel.Invoice.ICabeceraFacturaCom CabeceraFactura { get; set; }
        Interfaces240.Entities.ComModel.Invoice.IDatosFacturaEmitidaCom DatosFactura { get; set; }
        Interfaces240.Entities.ComModel.Invoice.ITipoDesgloseCom TipoDesglose { get; set; }
        Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria { get; set; }
        void AddDestinatarios(Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom DestinatarioCom);
        void Dispose();
    }
}
