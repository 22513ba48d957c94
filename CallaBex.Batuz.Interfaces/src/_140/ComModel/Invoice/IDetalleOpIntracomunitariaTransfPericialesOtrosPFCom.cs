using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleOpIntracomunitariaTransfPericialesOtrosPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleOpIntracomunitariaTransfPericialesOtrosPFCom
    {
        TipoOperacionIntracomunitariaEnum TipoOperacion { get; set; }
        TipoDeclaradoEnum ClaveDeclarado { get; set; }
        CountryMiembroEnum CodigoEstadoMiembroOrigenODestino { get; set; }
        Int32 PlazoOperacion { get; set; }
        Boolean PlazoOperacionSpecified { get; set; }
        String DescripcionBienes { get; set; }
        String DireccionOperador { get; set; }
        String OtrasFacturasDocumentacion { get; set; }
    }
}
