/*
 * Exposes an item's position and size as read-only integers.
 */
namespace brinoria.formul.ButtonTittle
{
    public interface IActiveItem
    {
        int Top { get; }
        int Left { get; }
        int Width { get; }
        int Height { get; }
    }
}
