/*
 * Chooses the line helper: a subclase of exactly "SERIE" casts input to Serie, throwing if it is
 * not one; any other value, null included, gets the base helper.
 */
using brinoria.ewbase;
using brinoria.serie;

namespace brinoria.javascript
{
    public class ArticuloEntregableFactory
    {
        public ArticuloEntregableHelper Create(object input, string subclase)
        {
            if (subclase == "SERIE")
            {
                return new SerieEntregableHelper((Serie)input);
            }
            else
            {
                return new ArticuloEntregableHelper(input);
            }
        }
    }
}
