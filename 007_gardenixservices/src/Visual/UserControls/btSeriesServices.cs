/*
 * Subclasses btSeries without adding members; its constructor only runs the base constructor.
 */
using brinoria.serie.UserControls;

namespace gardenix.services.Visual.UserControls
{
    public class btSeriesServices : btSeries
    {
        public btSeriesServices()
            : base()
        {
        }
    }
}
