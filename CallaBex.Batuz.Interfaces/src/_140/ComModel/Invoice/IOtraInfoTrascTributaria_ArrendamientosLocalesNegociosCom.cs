using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom
    {
        Interfaces140.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }
        Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom[] ArrendamientosLocalesNegocios { get; set; }
        void AddArrendamientoLocalNegocio(Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom ArrendamientoLocalNegocioCom);
        void Dispose();
    }
}
