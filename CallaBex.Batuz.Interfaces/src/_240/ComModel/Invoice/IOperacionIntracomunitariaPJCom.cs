using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OperacionIntracomunitariaPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOperacionIntracomunitariaPJCom
    {
        IInfoExpedicionRecepcionCom InfoExpedicionRecepcion { get; set; }
        IIDRegistroExpInicialCom IdRegistroExpInicial { get; set; }
        IDestinoFinalExpedRecepCom DestinoFinalExpedRecep { get; set; }
        IOtraInfTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria { get; set; }
        void Dispose();
    }
}
