using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Services.XmlSerializer
{
    /// <summary>
    /// Serializer of a Baja request of the OperacionesSeguros register; the plugin's class of the same name implements it.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IBajaOperacionesSegurosXmlSerializer : IXmlSerializer
    {
    }
}
