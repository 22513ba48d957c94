using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

// What COM callers and the mappers use of IDTransferenciaPericialOtroCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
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
