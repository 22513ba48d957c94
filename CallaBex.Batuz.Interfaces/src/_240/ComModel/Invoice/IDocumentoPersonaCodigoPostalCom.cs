using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DocumentoPersonaCodigoPostalCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDocumentoPersonaCodigoPostalCom
    {
        object Item { get; set; }
        string Item_NIF { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IIDOtroCom Item_IDOtro { get; set; }
        string ApellidosNombreRazonSocial { get; set; }
        string CodigoPostal { get; set; }
        void Dispose();
    }
}
