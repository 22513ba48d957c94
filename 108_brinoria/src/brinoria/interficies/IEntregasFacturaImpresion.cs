/*
 * Declares one method that passes further delivery data on to an obveVanFRA invoice.
 */
using brinoria.docsven;

namespace brinoria.interficies
{
    public interface IEntregasFacturaImpresion
    {
        #region Métodos

        bool _PropagarOtrosDatosEntregaAFactura(obveVanFRA toFactura);

        #endregion
    }
}
