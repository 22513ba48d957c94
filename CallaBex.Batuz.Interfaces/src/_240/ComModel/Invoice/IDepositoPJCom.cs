using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DepositoPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDepositoPJCom
    {
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDeclaradoIntracomunitarioCom Depositario { get; set; }
        string DireccionAlmacen { get; set; }
        void Dispose();
    }
}
