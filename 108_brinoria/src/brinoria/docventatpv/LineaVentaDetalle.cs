/*
 * Declares an empty public class whose only member is a parameterless constructor.
 */
namespace brinoria.docventatpv
{
    public class LineaVentaDetalle
    {
        public LineaVentaDetalle()
        {
        }
    }
}
