using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DatosTipoBienCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDatosTipoBienCom
    {
        object Item { get; set; }
        ITipoBienInmuebleCom Inmueble { get; set; }
        ITipoBienOtroCom Otro { get; set; }
        ITipoBienTelefonoCom Telefono { get; set; }
        ITipoBienVehiculoCom Vehiculo { get; set; }
        void Dispose();
    }
}
