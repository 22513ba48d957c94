using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of NIFNIFIVACom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface INIFNIFIVACom
    {
        object Item { get; set; }
        string Item_NIF { get; set; }
        INIFIVATypeCom Item_IDOtro { get; set; }
        void Dispose();
    }
}
