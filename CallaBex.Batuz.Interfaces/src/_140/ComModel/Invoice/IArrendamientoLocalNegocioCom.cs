using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of ArrendamientoLocalNegocioCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IArrendamientoLocalNegocioCom
    {
        Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom Declarado { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IDatosInmuebleCom DatosInmueble { get; set; }
        Interfaces140.Entities.ComModel.Common.IImportesTrimestresCom Importes { get; set; }
        void Dispose();
    }
}
