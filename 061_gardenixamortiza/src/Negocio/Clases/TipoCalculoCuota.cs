/*
 * Ways to calculate an instalment, by net value or by depreciation amount. Zero, the enum's
 * default, means no choice has been made yet.
 */
using System.ComponentModel;

namespace gardenix.amortiza.Negocio.Clases
{
    public enum TipoCalculoCuota
    {
        [Description("No establecido, preguntar")]
        NoEstablecido = 0,
        [Description("Valor neto")]
        ValorNeto = 1,
        [Description("Importe amortización")]
        ImporteAmortizacion = 2
    }
}
