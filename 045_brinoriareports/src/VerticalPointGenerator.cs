using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
    /// <summary>
    /// Función para calcular un punto vertical
    /// </summary>
    public class VerticalPointGenerator : BasePointGenerator
    {
        /// <summary>
        /// Función para calcular un punto vertical
        /// </summary>
        /// <param name="toReport">Informe</param>
        /// <param name="toPage">Página</param>
        /// <param name="toSection">Sección</param>
        /// <param name="toElementBefore">Elemento anterior</param>
        /// <param name="toElement">Elemento</param>
        /// <param name="toPoint">Punto</param>
        /// <returns>Devuelve el punto</returns>
        public override PointF _Calculate(IReport toReport, IPage toPage, ISection toSection, IElement toElementBefore, IElement toElement, PointF toPoint)
        {
            // A page with no left margin uses 20. Each element goes 20 units below the previous
            // one; the first goes 40 units below the start point.
            float lnMargin = toPage.LeftMargin > 0 ? toPage.LeftMargin : 20;
            if (toElementBefore != null)
            {
                toPoint = new PointF(lnMargin, toPoint.Y + toElementBefore.Dimension.Height + 20);
            }
            else
            {
                toPoint = new PointF(lnMargin, toPoint.Y + 40);
            }

            return toPoint;
        }
    }
}
