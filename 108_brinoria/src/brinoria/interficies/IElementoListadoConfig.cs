/*
 * Declares one method, _GetWidgetConfig_BeforeFormListadoDispose, which receives an IListados
 * listing.
 */
using brinoria.listados.Clases;

namespace brinoria.interficies
{
    public interface IElementoListadoConfig
    {
        // Métodos

        void _GetWidgetConfig_BeforeFormListadoDispose(IListados toListado);
    }
}
