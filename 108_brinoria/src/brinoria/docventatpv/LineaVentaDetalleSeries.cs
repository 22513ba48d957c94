/*
 * Empty subclass of LineaVentaDetalle that adds nothing and only chains to the base constructor.
 */
namespace brinoria.docventatpv
{
    public class LineaVentaDetalleSeries : LineaVentaDetalle
    {
        public LineaVentaDetalleSeries()
            : base()
        {
        }
    }
}
