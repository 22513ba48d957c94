using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

// What COM callers and the mappers use of IDCriterioCajaPagoPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IIDCriterioCajaPagoPFCom
    {
        string Epigrafe { get; set; }
        IIDOperacionOriginalPagoCom OperacionOriginal { get; set; }
        string FechaPago { get; set; }
        void Dispose();
    }
}
