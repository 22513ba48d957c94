/*
 * Depreciation frequency codes, where zero means the item is not depreciable; the Description
 * attributes hold the display text.
 */
using System.ComponentModel;

namespace gardenix.amortiza.Negocio.Clases
{
    public enum TipoAmortizacion
    {
        [Description("No amortizable")]
        NoAmortizable = 0,
        [Description("Mensual")]
        Mensual = 1,
        [Description("Anual")]
        Anual = 2
    }
}
