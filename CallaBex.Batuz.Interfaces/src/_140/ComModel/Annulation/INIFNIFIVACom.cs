using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

// What COM callers and the mappers use of NIFNIFIVACom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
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
