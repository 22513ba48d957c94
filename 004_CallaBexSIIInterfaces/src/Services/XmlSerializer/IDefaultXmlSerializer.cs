using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Services.XmlSerializer
{
    /// <summary>
    /// Serializer used when no record-specific serializer handles the entity.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IDefaultXmlSerializer : IXmlSerializer
    {
    }
}
