// Written from its callers (DiccionarioFactory and the classes that implement it): no file held it.
namespace brinoria.interficies.Diccionario
{
    /// <summary>
    /// One table row as column name to value (DiccionarioTabla and its subclasses).
    /// </summary>
    public interface IDiccionarioTabla : IDiccionario<string, object>, IDiccionarioLoad
    {
    }
}
