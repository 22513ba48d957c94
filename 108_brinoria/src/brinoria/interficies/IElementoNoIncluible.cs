/*
 * Declares a single read-write NoIncluible flag for an element.
 */
namespace brinoria.interficies
{
    public interface IElementoNoIncluible
    {
        bool NoIncluible { get; set; }
    }
}
