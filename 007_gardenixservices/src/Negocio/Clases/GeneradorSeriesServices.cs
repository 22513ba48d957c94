/*
 * Extends the series generator, built from a document line, with a settable bindable list of
 * service series detail lines.
 */
using System.ComponentModel;
using brinoria.interficies;
using brinoria.serie;
namespace gardenix.services.Negocio.Clases
{
    public class GeneradorSeriesServices : GeneradorSeries
    {
        private BindingList<LinVenDetSeriesServices> _lisLista;

        public BindingList<LinVenDetSeriesServices> _Lista
        {
            get { return _lisLista; }
            set { _lisLista = value; }
        }

        public GeneradorSeriesServices(IDocumentLinea toLinea) : base(toLinea) {
        }
    }
}
