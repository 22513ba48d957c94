using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CabeceraFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface ICabeceraFacturaCom
    {
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
        CallaBex.Batuz.Interfaces.Entities.SiNoEnum FacturaSimplificada { get; set; }
        bool FacturaSimplificadaSpecified { get; set; }
        CallaBex.Batuz.Interfaces.Entities.SiNoEnum FacturaEmitidaSustitucionSimplificada { get; set; }
        bool FacturaEmitidaSustitucionSimplificadaSpecified { get; set; }
        CallaBex.Batuz.Interfaces.Entities.SiNoEnum AsientoResumen { get; set; }
        bool AsientoResumenSpecified { get; set; }
        string NumFacturaFin { get; set; }
        IFacturaRectificativaImporteCom FacturaRectificativa { get; set; }
        IIDFacturaCom[] FacturasRectificadasSustituidas { get; set; }
        void AddFacturasRectificadasSustituidas(Interfaces240.Entities.ComModel.Common.IIDFacturaCom facturaRectificadaSustituidaCom);
        void Dispose();
    }
}
