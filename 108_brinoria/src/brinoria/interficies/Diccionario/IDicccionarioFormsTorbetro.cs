// Written from its callers (DiccionarioFactory and the classes that implement it): no file held it.
namespace brinoria.interficies.Diccionario
{
    /// <summary>
    /// Screens of the working-centre installation, by name.
    /// </summary>
    public interface IDicccionarioFormsTorbetro : IDiccionario<string, int>, IDiccionarioLoad
    {
    }
}
