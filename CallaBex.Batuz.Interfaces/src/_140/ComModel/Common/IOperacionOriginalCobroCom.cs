using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OperacionOriginalCobroCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IOperacionOriginalCobroCom
    {
        object Item { get; set; }
        IIDFacturaCom ConFactura { get; set; }
        ICobroSinFacturaCom SinFactura { get; set; }
        void Dispose();
    }
}
