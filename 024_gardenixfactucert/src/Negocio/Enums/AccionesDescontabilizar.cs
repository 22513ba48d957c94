/*
 * Four choices labelled by Description: NoDeclarada (0, the default), cancelling without or with a
 * draft invoice, or a credit plus a rectifying invoice.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum AccionesDescontabilizar
    {
        [Description("Acción no declarada")] NoDeclarada,
        [Description("Anular factura sin generar factura borrador")] AnularSinGenerarBorrador,
        [Description("Anular factura generando factura borrador")] AnularGenerandoBorrador,
        [Description("Abonar factura y rectificativa")] AbonoRectificativa
    }
}
