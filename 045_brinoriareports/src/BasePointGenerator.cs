using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
    /// <summary>
    /// Clase base para obtener un punto donde posicionarse
    /// </summary>
    public abstract class BasePointGenerator
    {
        /// <summary>
        /// Función para calcular el punto
        /// </summary>
        /// <param name="toReport">Informe</param>
        /// <param name="toPage">Página</param>
        /// <param name="toSection">Sección</param>
        /// <param name="toElementBefore">Elemento anterior</param>
        /// <param name="toElement">Elemento</param>
        /// <param name="toPoint">Punto</param>
        /// <returns>Devuelve el punto</returns>
        public abstract PointF _Calculate(IReport toReport, IPage toPage, ISection toSection, IElement toElementBefore, IElement toElement, PointF toPoint);

    }
}
