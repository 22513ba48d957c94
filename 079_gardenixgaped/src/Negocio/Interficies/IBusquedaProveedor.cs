/*
 * Supplier-choosing strategy: receives references already filtered and with loaded suppliers, and
 * returns the strategy's selection.
 */
using brinoria.articulo;
using System.Collections.Generic;

namespace gardenix.gaped.Negocio.Interficies
{
    public interface IBusquedaProveedor
    {
        List<Articulo.Referencias.Referencia> _ObtenerReferenciasProveedores(List<Articulo.Referencias.Referencia> toListReferencias);
    }
}
