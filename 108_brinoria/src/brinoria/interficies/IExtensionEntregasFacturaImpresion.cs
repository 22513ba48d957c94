/*
 * Declares an extension around an IEntregasFacturaImpresion, with a TipoExecute phase, error text
 * and the same invoice propagation method.
 */
using brinoria.docsven;

namespace brinoria.interficies
{
    public interface IExtensionEntregasFacturaImpresion
    {
        IEntregasFacturaImpresion _Documento { get; set; }

        TipoExecute _eBeforeAfter { get; set; }

        string _Error_Message { get; set; }

        #region Métodos
        bool _PropagarOtrosDatosEntregaAFactura(obveVanFRA toFactura);
        #endregion
    }
}
