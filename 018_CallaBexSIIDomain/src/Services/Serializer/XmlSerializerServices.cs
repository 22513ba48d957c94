using System.Linq;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Picks, for each entity, the serializer whose entity type it is, and the default serializer
    /// for any other entity.
    /// </summary>
    public class XmlSerializerServices : IXmlSerializerServices
    {
        private readonly IXmlSerializer _defaultXmlSerializer;
        private readonly IXmlSerializer[] _serializers;

        public XmlSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
        {
            _defaultXmlSerializer = defaultXmlSerializer;
            _serializers = serializers ?? new IXmlSerializer[0];
        }

        public bool ToXmlFile(object entityToXml, string pathFile)
        {
            return SelectSerializer(entityToXml).GetFileXml(entityToXml, pathFile);
        }

        public string ToXml(object entityToXml)
        {
            return SelectSerializer(entityToXml).GetStringXml(entityToXml);
        }

        public object FromXml(object xmlToEntity, string xmlOrPathFile)
        {
            return SelectSerializer(xmlToEntity).FromStringXml(xmlToEntity, xmlOrPathFile);
        }

        private IXmlSerializer SelectSerializer(object entity)
        {
            return _serializers.FirstOrDefault(s => s != null && s.GetEntityType().IsInstanceOfType(entity))
                   ?? _defaultXmlSerializer;
        }
    }
}
