using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OperacionSeguroCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOperacionSeguroCom
    {
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IDocumentoPersonaCom Declarado { get; set; }
        CallaBex.Batuz.Interfaces.Entities.ClaveOperacionSeguroEnum ClaveOperacion { get; set; }
        string ImporteTotal { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaPJCom OtraInformacionTrascendenciaTributaria { get; set; }
        void Dispose();
    }
}
