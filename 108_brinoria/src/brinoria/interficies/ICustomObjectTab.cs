/*
 * Declares the read-only text and name of a custom tab.
 */
namespace brinoria.interficies
{
    public interface ICustomObjectTab
    {
        string TabText { get; }

        string TabName { get; }
    }
}
