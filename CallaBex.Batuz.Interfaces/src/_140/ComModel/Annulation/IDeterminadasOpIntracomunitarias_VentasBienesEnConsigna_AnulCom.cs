using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionVentaEnConsignaCom[] VentasEnConsigna { get; set; }
        void AddVentasEnConsigna(IAnulacionVentaEnConsignaCom VentasEnConsignaCom);
        void Dispose();
    }
}
