using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of NIFPersonaCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface INIFPersonaCom
    {
        string NIF { get; set; }
        string ApellidosNombreRazonSocial { get; set; }
        void Dispose();
    }
}
