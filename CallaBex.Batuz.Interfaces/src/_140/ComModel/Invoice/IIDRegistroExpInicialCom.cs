using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDRegistroExpInicialCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IIDRegistroExpInicialCom
    {
        int Ejercicio { get; set; }
        PeriodoEnum Periodo { get; set; }
        string IDExpInicial { get; set; }
    }
}
