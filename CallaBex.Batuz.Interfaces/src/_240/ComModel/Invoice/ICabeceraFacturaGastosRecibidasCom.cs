using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CabeceraFacturaGastosRecibidasCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICabeceraFacturaGastosRecibidasCom
    {
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string NumFacturaFin { get; set; }
        string FechaExpedicionFactura { get; set; }
        string FechaOperacion { get; set; }
        string FechaRecepcion { get; set; }
        ClaveTipoFacturaGastosEnum TipoFactura { get; set; }
        IFacturaRectificativaImporteCom FacturaRectificativa { get; set; }
        IIDFacturaCom[] FacturasRectificadasSustituidas { get; set; }
        void AddFacturasRectificadasSustituidas(IIDFacturaCom facturaRectificadaSustituidaCom);
        void Dispose();
    }
}
