using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DatosInmuebleCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IDatosInmuebleCom
    {
        Interfaces.Entities.SituacionInmuebleEnum SituacionInmueble { get; set; }
        string Item { get; set; }
        string DireccionInmueble { get; set; }
        string ReferenciaCatastral { get; set; }
        Interfaces.Entities.ItemChoiceType ItemElementName { get; set; }
        void Dispose();
    }
}
