// Written from its callers (obveVanLinFRA.SaveLineaAlbaran.cs, obveVanFRA.ValidacionesYPropiedadesAdicionales.cs): the kind of an invoice line
// (obveVanLinFRA._nTipoLinea) as those files name it. The values are the ones the purchase
// invoice (ewDocCompraFACTURA/ewDocCompraLinFACTURA) and obveVanFRA.6/obveVanLinFRA.5 use as
// numbers: 0 a line of an existing delivery note, 1 a line added at the end (a new note line),
// 2 a line inserted before a delivery-note line.
namespace brinoria.enumerations
{
    public enum eTipoLineaVenta
    {
        Producto = 0,
        Plazos = 1,
        Comentario = 2
    }
}

namespace brinoria.docsven
{
    public static class TiposLineas
    {
        public const int SinAlbaran = 1;
        public const int AlbaranOrigen = 2;
    }
}
