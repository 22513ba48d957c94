/*
 * Filter for forecasts by state. Todas, 0, selects all; the others select pending, in promissory
 * note, in remittance or collected.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eEstadoPrevisiones
    {
        [Description("Todas")]
        Todas,
        [Description("Pendientes")]
        Pendientes,
        [Description("Incluidas en pagaré")]
        IncluidasPagare,
        [Description("Incluidas en remesa")]
        IncluidasRemesa,
        [Description("Cobradas")]
        Cobradas
    }
}
