using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DatosInmuebleCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IDatosInmuebleCom
    {
        string Item { get; set; }
        SituacionInmuebleEnum SituacionInmueble { get; set; }
        string DireccionInmueble { get; set; }
        string ReferenciaCatastral { get; set; }
        ItemChoiceType ItemElementName { get; set; }
        void Dispose();
    }
}
