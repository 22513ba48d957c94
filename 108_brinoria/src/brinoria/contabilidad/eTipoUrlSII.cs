/*
 * Two SII URL targets: PRE is 0, PRO is 1.
 */
namespace brinoria.contabilidad
{
    public enum eTipoURLSII
    {
        PRE = 0,
        PRO = 1
    }
}
