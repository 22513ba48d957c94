using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of IDArrendamientoLocalNegocioCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDArrendamientoLocalNegocioCom
    {
        IDocumentoCom Declarado { get; set; }
        IDatosInmuebleCom DatosInmueble { get; set; }
        void Dispose();
    }
}
