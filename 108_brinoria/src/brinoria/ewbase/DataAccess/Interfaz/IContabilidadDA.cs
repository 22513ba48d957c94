/*
 * Extends IBaseDA with one bool check on an invoice series code.
 */
using brinoria.empresa;
using brinoria.interficies;

namespace brinoria.ewbase.DataAccess.Interfaz
{
    public interface IContabilidadDA : IBaseDA
    {
        bool _EsSerieFacturaVentaRectificativa(string tcSerie);
    }
}
