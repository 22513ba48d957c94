/*
 * Defines guide types, each with a Spanish Description text. The first three take the implicit
 * values 0, 1 and 2; the rest are fixed at 5, 9, 10 and 11, leaving gaps between them.
 */
using System.ComponentModel;

namespace gardenix.idatos.Negocio.Clases
{
    public enum TipoPlantilla
    {
        [Description("Artículos")]
        Articulos,
        [Description("Clientes")]
        Clientes,
        [Description("Proveedores")]
        Proveedores,
        [Description("Cuentas contables y saldos")]
        CuentasContablesSaldos = 5,
        [Description("Partidas de inventario")]
        PartidasInventario = 9,
        [Description("Tarifas de proveedor")]
        ReferenciasProveedor = 10,
        [Description("Contabilidad presupuestaria")]
        ContabilidadPresupuestaria = 11
    }
}
