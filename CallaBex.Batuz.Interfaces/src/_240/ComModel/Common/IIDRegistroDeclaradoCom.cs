using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDRegistroDeclaradoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IIDRegistroDeclaradoCom
    {
        int Ejercicio { get; set; }
        PeriodoEnum Periodo { get; set; }
        string IdRegistro { get; set; }
    }
}
