using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Services.XmlSerializerServices
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IXmlAgenciasViajesSerializerServices : IXmlSerializerServices
    {
    }
}
