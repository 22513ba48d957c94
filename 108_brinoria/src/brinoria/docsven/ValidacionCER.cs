/*
 * Certificate check outcomes; Existe is 0, the default value.
 */
namespace brinoria.docsven
{
    public enum ValidacionCER
    {
        Existe,
        NoExiste,
        NoHayCertificados,
        NoConfiguradaEmpresa
    }
}
