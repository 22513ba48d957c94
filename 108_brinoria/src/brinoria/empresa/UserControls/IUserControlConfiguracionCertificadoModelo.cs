// Written from its callers: EmpresaPaginaContabilidadModelosIVA creates the certificate control of
// the tax-model assembly (CallaBex.S50.Modelos.UserControls.ConfiguracionCertificadoModelo) by
// reflection and uses it only through the members every model configuration control shares.
using brinoria.interficies;

namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Control that configures the certificate used to file the tax models.
    /// </summary>
    public interface IUserControlConfiguracionCertificadoModelo : IUserControlConfiguracionModelosBase
    {
    }
}
