/*
 * How a sale order relates to purchasing. RelacionPedidoVentaCompra builds the matching Relacion
 * subclass for each configured value.
 */
using System.ComponentModel;
namespace gardenix.gaped.Negocio.Enums
{
    public enum TipoRelacion
    {
        [Description("Reutilizar líneas ya existentes de compra pendientes")]
        Reutilizar = 0,

        [Description("Crear líneas nuevas en pedidos de compra pendientes")]
        Crearlineas = 1,

        [Description("Generar pedidos de compra nuevos")]
        GenerarPedidos = 2
    }
}
