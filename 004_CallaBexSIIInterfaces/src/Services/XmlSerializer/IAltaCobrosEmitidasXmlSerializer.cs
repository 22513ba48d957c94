using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Services.XmlSerializer
{
    /// <summary>
    /// Serializer of an Alta request of the CobrosEmitidas register; the plugin's class of the same name implements it.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IAltaCobrosEmitidasXmlSerializer : IXmlSerializer
    {
    }
}
