using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Domain.Services.Controllers
{
    /// <summary>
    /// Base of the serializer controllers: turns a request into its Xml through the serializer
    /// service it is built with.
    /// </summary>
    public abstract class ControllerSerializer
    {
        private readonly IXmlSerializerServices _xmlSerializer;

        protected ControllerSerializer(IXmlSerializerServices xmlSerializer)
        {
            _xmlSerializer = xmlSerializer;
        }

        /// <summary>
        /// Returns the Xml of the entity; when a path is given the Xml is also written to that
        /// file, and with a null or empty path nothing is written.
        /// </summary>
        protected string SerializeToXml(object entity, string path)
        {
            if (!string.IsNullOrEmpty(path))
                _xmlSerializer.ToXmlFile(entity, path);

            return _xmlSerializer.ToXml(entity);
        }
    }
}
