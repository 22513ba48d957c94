/*
 * Lists daily, weekly and monthly periodicities as 0, 1 and 2, each tagged with a
 * TipoPeriodicidadInfo attribute that holds a two-digit code and a label.
 */
#pragma warning disable 1591

using brinoria.contabilidad;

namespace brinoria.formul.UserControls
{
    public enum TipoPeriodicidad
    {
        [TipoPeriodicidadInfo("01", "Diaria")]
        Diariamente = 0,

        [TipoPeriodicidadInfo("02", "Semanal")]
        Semanalmente,

        [TipoPeriodicidadInfo("03", "Mensual")]
        Mensualmente
    }
}

#pragma warning restore 1591
