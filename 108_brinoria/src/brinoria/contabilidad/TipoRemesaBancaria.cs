/*
 * Remittance direction, collection or payment. NoDeterminado is 0, so unset values read as
 * undetermined.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum TipoRemesaBancaria
    {
        [Description("No determinado")]
        NoDeterminado,
        [Description("Cobro")]
        Cobro,
        [Description("Pago")]
        Pago
    }
}
