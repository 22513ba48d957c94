/*
 * Add-on user control and custom tab carrying an untyped _Documento, like IUserControlArqueo.
 */
namespace brinoria.interficies
{
    public interface IUserControlCobroTicket: IAddOnsUserControl, ICustomObjectTab
    {
        object _Documento { get; set; }
    }
}
