using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
    /// <summary>
    /// Función para calcular un punto horizontal
    /// </summary>
    public class HorizontalPointGenerator : BasePointGenerator
    {
        /// <summary>
        /// Función para calcular un punto horizontal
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
            // X equal to 0 marks the first element of a row and starts it at the page's left
            // margin.
            if (toPoint.X == 0)
            {
                toPoint = new PointF(toPage.LeftMargin, toPoint.Y);
            }
            else
                if (toPoint.X + toElementBefore.Dimension.Width + 20 < toSection.Dimension.Width)
                {
                    toPoint = new PointF(toPoint.X + toElementBefore.Dimension.Width + 20, toPoint.Y);
                }
                else
                {
                    toPoint = new PointF(toPage.LeftMargin + toSection.Location.X, toPoint.Y + 40);
                }

            return toPoint;
        }
    }
}
