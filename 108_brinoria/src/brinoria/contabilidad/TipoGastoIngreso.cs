/*
 * Book kind: expenses 0, income 1, investment goods 2. Each description opens with its one-letter
 * book code.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum TipoGastoIngreso
    {
        [Description("G - Gastos e IVA Soportado")]
        Gastos,
        [Description("I - Ingresos e IVA Repercutido")]
        Ingresos,
        [Description("B - Bienes de Inversión")]
        Bienes
    }
}
