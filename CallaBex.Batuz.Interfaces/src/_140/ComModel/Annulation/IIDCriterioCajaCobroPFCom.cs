using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

// What COM callers and the mappers use of IDCriterioCajaCobroPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDCriterioCajaCobroPFCom
    {
        string Epigrafe { get; set; }
        IOperacionOriginalCobroCom OperacionOriginal { get; set; }
        string FechaCobro { get; set; }
        void Dispose();
    }
}
