/*
 * Strategies for choosing a supplier among an article's references. Relacion._ObtenerAccion maps
 * each value to an IBusquedaProveedor, and Relacion subclasses override some of the mappings.
 */
using System.ComponentModel;
namespace gardenix.gaped.Negocio.Enums
{
    public enum OpcionesBusquedaProveedor
    {
        [Description("Predeterminado")]
        Predeterminado = 0,

        [Description("De la última compra")]
        UltimaCompra = 1,

        [Description("Mejor precio")]
        MejorPrecio = 2,

        [Description("Mejor fecha de reposición")]
        MejorFechaReposicion = 3,
        [Description("Preguntar")]
        Preguntar = 4,
        [Description("Preguntar o Proveedor fijo")]
        PreguntarProveedorFijo = 5
    }
}
