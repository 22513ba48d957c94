using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DetalleInmuebleCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IDetalleInmuebleCom
    {
        CallaBex.Batuz.Interfaces.Entities.SituacionInmuebleEnum SituacionInmueble { get; set; }
        string ReferenciaCatastral { get; set; }
        void Dispose();
    }
}
