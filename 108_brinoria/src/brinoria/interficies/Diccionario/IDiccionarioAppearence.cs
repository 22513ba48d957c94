// Written from its callers (DiccionarioFactory and the classes that implement it): no file held it.
namespace brinoria.interficies.Diccionario
{
    /// <summary>
    /// Appearance settings keyed by name, each an XML node.
    /// </summary>
    public interface IDiccionarioAppearence : IDiccionario<string, System.Xml.XmlNode>
    {
    }
}
