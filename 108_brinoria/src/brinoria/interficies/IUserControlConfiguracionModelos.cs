/*
 * Model-configuration control that also holds an ITiposModelo.
 */
namespace brinoria.interficies
{
    public interface IUserControlConfiguracionModelos : IUserControlConfiguracionModelosBase
    {
        ITiposModelo _TiposModelo { get; set; }
    }
}
