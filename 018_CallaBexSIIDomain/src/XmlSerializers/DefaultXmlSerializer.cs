using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Domain.XmlSerializers
{
    /// <summary>
    ///     Clase base de serializador por defecto que se ejecutará sin una clase mapping de por medio.
    /// </summary>
    public class DefaultXmlSerializer : XmlSerializer<object, object>, IDefaultXmlSerializer
    {
    }
}
