using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DeclaradoIntracomunitarioCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDeclaradoIntracomunitarioCom
    {
        object Item { get; set; }
        string NIFRepresentante { get; set; }
        string ApellidosNombreRazonSocial { get; set; }
        string Item_NIF { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IIDOtroCom Item_IDOtro { get; set; }
        void Dispose();
    }
}
