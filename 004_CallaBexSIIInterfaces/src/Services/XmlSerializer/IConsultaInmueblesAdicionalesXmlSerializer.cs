using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Services.XmlSerializer
{
    /// <summary>
    /// Serializer of a Consulta request of the InmueblesAdicionales register; the plugin's class of the same name implements it.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IConsultaInmueblesAdicionalesXmlSerializer : IXmlSerializer
    {
    }
}
