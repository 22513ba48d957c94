using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDTransferenciaPericialOtroCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDTransferenciaPericialOtroCom
    {
        INIFNIFIVACom EmisorFactura { get; set; }
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
        string FechaOperacion { get; set; }
        void Dispose();
    }
}
