/*
 * One SerializeToXml overload returns the XML as a string, and the other writes to a path and
 * returns a bool.
 */
namespace CallaBex.SII.Interfaces.Services
{
    public interface ISerializeToXmlService
    {
        string SerializeToXml(object entity);
        bool SerializeToXml(object entity, string path);
        object DeserializeFromXml(object entity, string xmlOrPathfile);
        bool IsPathFile(string xmlOrPathfile);
    }
}
