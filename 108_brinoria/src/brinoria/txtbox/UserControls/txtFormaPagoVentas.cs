// Written from its callers: no file of the first commit held this control.
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Payment method box of the sales screens. Same table and settings as <see cref="txtFormaPagoBase"/>.
    /// </summary>
    public class txtFormaPagoVentas : txtFormaPagoBase
    {
        public txtFormaPagoVentas()
        {
        }
    }
}
