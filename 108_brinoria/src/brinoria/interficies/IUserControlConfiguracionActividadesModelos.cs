/*
 * Model-configuration control that adds an Empresa.ActividadesModelo to the base company,
 * read-only and binding members.
 */
namespace brinoria.interficies
{
    public interface IUserControlConfiguracionActividadesModelos : IUserControlConfiguracionModelosBase
    {
        brinoria.empresa.Empresa.ActividadesModelo _ActividadesModelos { get; set; }
    }
}
