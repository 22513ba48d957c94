using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleOpIntracomunitariaTransfPericialesOtrosPJCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDetalleOpIntracomunitariaTransfPericialesOtrosPJCom
    {
        TipoOperacionIntracomunitariaEnum TipoOperacion { get; set; }
        TipoDeclaradoEnum ClaveDeclarado { get; set; }
        CountryMiembroEnum CodigoEstadoMiembroOrigenODestino { get; set; }
        Int32 PlazoOperacion { get; set; }
        bool PlazoOperacionSpecified { get; set; }
        string DescripcionBienes { get; set; }
        string DireccionOperador { get; set; }
        string OtrasFacturasDocumentacion { get; set; }
    }
}
