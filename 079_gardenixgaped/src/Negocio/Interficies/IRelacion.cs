/*
 * Obtains supplier references from a document line, or from an article with optional size and
 * colour. In Relacion, an empty size skips filtering.
 */
using brinoria.articulo;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.gaped.Negocio.Interficies
{
    public interface IRelacion
    {
        List<Articulo.Referencias.Referencia> _ObtenerReferenciasProveedores(IDocumentLinea toLin);
        List<Articulo.Referencias.Referencia> _ObtenerReferenciasProveedores(Articulo toArticulo, string tcTalla = "", string tcColor = "");
    }
}
