using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDBienInversionCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDBienInversionCom
    {
        string IdentificacionBien { get; set; }
        string FechaInicioUtilizacion { get; set; }
    }
}
