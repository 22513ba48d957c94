using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionArrendamientoLocalNegocioCom[] ArrendamientosLocalesNegocios { get; set; }
        void AddVariacionesExistencias(IAnulacionArrendamientoLocalNegocioCom ArrendamientosLocalesNegociosCom);
        void Dispose();
    }
}
