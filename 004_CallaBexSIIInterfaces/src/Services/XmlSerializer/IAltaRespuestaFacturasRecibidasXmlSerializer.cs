using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Services.XmlSerializer
{
    /// <summary>
    /// Serializer of the reply to an Alta request of the FacturasRecibidas register; the plugin's class of the same name implements it.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IAltaRespuestaFacturasRecibidasXmlSerializer : IXmlSerializer
    {
    }
}
