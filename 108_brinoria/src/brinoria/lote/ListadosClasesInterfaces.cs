/*
 * Internal contracts for deleting or showing lot detail on a document line, and for assigning a
 * line's articles to a Lote.
 */
using brinoria.lote.Clases;
using brinoria.interficies;

namespace brinoria.lote
{
    interface ILinVenDetOperable
    {
        bool _Delete(string tcLote, IDocumentLinea toLinea);
        bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false);
    }

    interface IValidadorLote
    {
        bool _Asignar_Articulos_Lote(Lote toLote, IDocumentLinea toLinea);
    }
}
