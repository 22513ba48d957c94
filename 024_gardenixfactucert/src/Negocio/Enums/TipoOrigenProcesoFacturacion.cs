/*
 * Records which process started an invoice: 0 undetermined (the default), 1 delivery note, 2
 * direct invoice, 3 fee invoicing, 4 the accounting entry generator.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoOrigenProcesoFacturacion
    {
        [Description("Indeterminado")]
        Indeterminado = 0,
        [Description("Albaran")]
        Albaran = 1,
        [Description("Factura directa")]
        FacturaDirecta = 2,
        [Description("Facturación de cuotas")]
        FacturacionCuotas = 3,
        [Description("Generador de asientos")]
        GeneradorAsientos = 4
    }
}
