/*
 * Shared base of the model-configuration controls: a company, a read-only flag and a binding step.
 */
namespace brinoria.interficies
{
    public interface IUserControlConfiguracionModelosBase
    {
        IEmpresa _Empresa { get; set; }
        bool     _ReadOnly { get; set; }
        void     _Binding();
    }
}
