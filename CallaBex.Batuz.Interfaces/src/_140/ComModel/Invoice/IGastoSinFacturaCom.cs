using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of GastoSinFacturaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IGastoSinFacturaCom
    {
        IDocumentoPersonaCom ContraparteDeclaradaProveedora { get; set; }
        string FechaOperacion { get; set; }
        IRentaGastosLineaCom Renta { get; set; }
    }
}
