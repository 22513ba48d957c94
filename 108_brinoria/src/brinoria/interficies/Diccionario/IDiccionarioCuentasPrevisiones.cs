// Written from its callers (DiccionarioFactory and the classes that implement it): no file held it.
namespace brinoria.interficies.Diccionario
{
    /// <summary>
    /// Forecast group of each account prefix.
    /// </summary>
    public interface IDiccionarioCuentasPrevisiones : IDiccionario<string, int>, IDiccionarioLoad
    {
    }
}
