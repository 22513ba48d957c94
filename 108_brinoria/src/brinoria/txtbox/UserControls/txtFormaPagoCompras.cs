// Written from its callers: no file of the first commit held this control.
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Payment method box of the purchase screens. Same table and settings as <see cref="txtFormaPagoBase"/>.
    /// </summary>
    public class txtFormaPagoCompras : txtFormaPagoBase
    {
        public txtFormaPagoCompras()
        {
        }
    }
}
