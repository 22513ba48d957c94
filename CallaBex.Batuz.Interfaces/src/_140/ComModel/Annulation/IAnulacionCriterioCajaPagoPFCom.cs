using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

// What COM callers and the mappers use of AnulacionCriterioCajaPagoPFCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IAnulacionCriterioCajaPagoPFCom
    {
        IIDCriterioCajaPagoPFCom IDPago { get; set; }
        void Dispose();
    }
}
