using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of CabeceraCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface ICabeceraCom
    {
        ModeloEnum Modelo { get; set; }
        CapituloModelo140Enum Capitulo { get; set; }
        SubcapituloModelo140Enum Subcapitulo { get; set; }
        bool SubcapituloSpecified { get; set; }
        OperacionEnum Operacion { get; set; }
        IDVersionEnum Version { get; set; }
        Int32 Ejercicio { get; set; }
        INIFPersonaCom ObligadoTributario { get; set; }
        void Dispose();
    }
}
