using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DocumentoPersonaCodigoPostalCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDocumentoPersonaCodigoPostalCom
    {
        Object Item { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom Item_IDOtro { get; set; }
        string ApellidosNombreRazonSocial { get; set; }
        string CodigoPostal { get; set; }
        void Dispose();
    }
}
