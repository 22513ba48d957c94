/*
 * Add-on user control and custom tab that carries an untyped _Documento.
 */
namespace brinoria.interficies
{
    public interface IUserControlArqueo: IAddOnsUserControl, ICustomObjectTab
    {
        object _Documento { get; set; }
    }
}
