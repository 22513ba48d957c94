/*
 * Listing action with a read-only key, name and combo text, and a settable description and active
 * flag.
 */
namespace brinoria.listados
{
    public interface IListadoAccion
    {
        string _Key { get; }
        string _Name { get; }
        string _Description { get; set; }
        string _ComboText { get; }
        bool   _Active { get; set; }
    }
}
