using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of TipoBienVehiculoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ITipoBienVehiculoCom
    {
        TipoVehiculoEnum TipoVehiculo { get; set; }
        string Matricula { get; set; }
    }
}
