/*
 * Payment remittance scheme, each value set explicitly: 0 non-SEPA, 1 SEPA-SCT, 2 covering both.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum TipoEsquemaRemesaSepaPagos
    {
        [Description("Remesa No SEPA")]
        Ninguno = 0,
        [Description("SEPA-SCT")]
        SEPA_SCT = 1,
        [Description("Todos")]
        Todos = 2
    }
}
