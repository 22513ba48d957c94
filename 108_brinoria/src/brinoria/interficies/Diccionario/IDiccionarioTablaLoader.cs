/*
 * Exposes an IDiccionarioTabla together with a parameterless LoadInGlobal step.
 */
namespace brinoria.interficies.Diccionario
{
    public interface IDiccionarioTablaLoader
    {
        IDiccionarioTabla DiccionarioTabla { get; }
        void              LoadInGlobal();
    }
}
