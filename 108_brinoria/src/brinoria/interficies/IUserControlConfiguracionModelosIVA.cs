/*
 * Model-configuration control that holds an ITiposModeloBase as _TiposModeloIVA.
 */
namespace brinoria.interficies
{
    public interface IUserControlConfiguracionModelosIVA : IUserControlConfiguracionModelosBase
    {
        ITiposModeloBase _TiposModeloIVA { get; set; }
    }
}
