/*
 * Empty class; since no base type is declared, its base() call reaches object's constructor.
 */
namespace brinoria.docventatpv
{
    public class LineaVentaDetalleLotes 
    {
        public LineaVentaDetalleLotes()
            : base()
        {
        }
    }
}
