using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CabeceraFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICabeceraFacturaCom
    {
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
        SiNoEnum FacturaSimplificada { get; set; }
        bool FacturaSimplificadaSpecified { get; set; }
        SiNoEnum FacturaEmitidaSustitucionSimplificada { get; set; }
        bool FacturaEmitidaSustitucionSimplificadaSpecified { get; set; }
        SiNoEnum AsientoResumen { get; set; }
        bool AsientoResumenSpecified { get; set; }
        string NumFacturaFin { get; set; }
        IFacturaRectificativaImporteCom FacturaRectificativa { get; set; }
        IIDFacturaCom[] FacturasRectificadasSustituidas { get; set; }
        void AddFacturasRectificadasSustituidas(IIDFacturaCom facturaRectificadaSustituidaCom);
        void Dispose();
    }
}
