using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DeclaradoIntracomunitarioCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDeclaradoIntracomunitarioCom
    {
        object Item { get; set; }
        string NIFRepresentante { get; set; }
        string ApellidosNombreRazonSocial { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom Item_IDOtro { get; set; }
        void Dispose();
    }
}
