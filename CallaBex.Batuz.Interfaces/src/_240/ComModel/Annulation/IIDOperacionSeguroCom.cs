using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDOperacionSeguroCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDOperacionSeguroCom
    {
        IDocumentoTypeCom Declarado { get; set; }
        ClaveOperacionSeguroEnum ClaveOperacion { get; set; }
        void Dispose();
    }
}
