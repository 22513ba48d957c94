using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OperacionIntracomunitariaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOperacionIntracomunitariaCom
    {
        IInfoExpedicionRecepcionCom InfoExpedicionRecepcion { get; set; }
        IIDRegistroExpInicialCom IdRegistroExpInicial { get; set; }
        IDestinoFinalExpedRecepCom DestinoFinalExpedRecep { get; set; }
        void Dispose();
    }
}
