// Written from its callers (obveVanTPV.cs, docsven/obveVanFRA.cs): the constructor that builds
// a line's commission entry; it takes the line and the article, description and sale price
// that ComisionDoc exposes.
namespace brinoria.docventatpv
{
    public partial class obveVanTPV
    {
        public partial class ComisionDoc
        {
            public ComisionDoc(obveVanLinTPV toLinea)
            {
                _oLinea = toLinea;
                _cArticulo = toLinea._Articulo;
                _cDefinicion = toLinea._Definicion;
                _dPVP = toLinea._Precio;
            }
        }
    }
}
