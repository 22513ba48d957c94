using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CabeceraCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface ICabeceraCom
    {
        CallaBex.Batuz.Interfaces.Entities.ModeloEnum Modelo { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum Capitulo { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum Subcapitulo { get; set; }
        bool SubcapituloSpecified { get; set; }
        CallaBex.Batuz.Interfaces.Entities.OperacionEnum Operacion { get; set; }
        CallaBex.Batuz.Interfaces.Entities.IDVersionEnum Version { get; set; }
        int Ejercicio { get; set; }
        CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.INIFPersonaCom ObligadoTributario { get; set; }
        void Dispose();
    }
}
