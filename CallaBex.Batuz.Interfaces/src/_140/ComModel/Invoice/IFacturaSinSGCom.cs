using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of FacturaSinSGCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IFacturaSinSGCom
    {
        IDocumentoPersonaCodigoPostalCom[] Destinatarios { get; set; }
        SiNoEnum VariosDestinatarios { get; set; }
        bool VariosDestinatariosSpecified { get; set; }
        EmitidaPorTercerosEnum EmitidaPorTercerosODestinatario { get; set; }
        bool EmitidaPorTercerosODestinatarioSpecified { get; set; }
        ICabeceraFacturaCom CabeceraFactura { get; set; }
        IDatosFacturaIngresoCom DatosFactura { get; set; }
        ITipoDesgloseCom TipoDesglose { get; set; }
        void AddDestinatarios(IDocumentoPersonaCodigoPostalCom DestinatarioCom);
        void Dispose();
    }
}
