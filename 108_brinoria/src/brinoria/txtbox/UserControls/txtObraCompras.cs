// Written from its callers: no file of the first commit held this control.
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Work (obra) box of the purchase documents: the settings of <see cref="txtObraBase"/>.
    /// </summary>
    public class txtObraCompras : txtObraBase
    {
        public txtObraCompras()
        {
        }
    }
}
