using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of AgrupacionAltaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IAgrupacionAltaCom
    {
        string ReferenciaAgrupacion { get; set; }
        CallaBex.Batuz.Interfaces.Entities.TipoAgrupacionEnum TipoAgrupacion { get; set; }
        string DescripcionAgrupacion { get; set; }
        string FechaOperacion { get; set; }
        IBienAgrupacionCom[] Bienes { get; set; }
        void AddBienes(IBienAgrupacionCom BienesCom);
        void Dispose();
    }
}
