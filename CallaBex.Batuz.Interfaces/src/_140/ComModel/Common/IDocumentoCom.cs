using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of DocumentoCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IDocumentoCom
    {
        object Item { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom Item_IDOtro { get; set; }
        void Dispose();
    }
}
