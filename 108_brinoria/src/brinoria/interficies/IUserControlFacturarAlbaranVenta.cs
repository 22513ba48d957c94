
/*
 * Add-on user control and custom tab carrying an untyped _Documento.
 */
namespace brinoria.interficies
{
    public interface IUserControlFacturarAlbaranVenta : IAddOnsUserControl, ICustomObjectTab
    {
        object _Documento { get; set; }
    }
}
