/*
 * Looks up the delivery note that matches this line's _Letra and _Numero and, if it is found,
 * passes the caller's message through to that note's _EsDocumentoEjercicioAnterior check.
 */
namespace brinoria.docsven
{
    /// <summary>CLASE DE COMERCIAL - DOCUMENTOS DE VENTA EN FRA</summary>
    public partial class obveVanLinFRA : brinoria.docventatpv.obveVanLinTPV
    {
        #region Metodos
        #region MirarDocumentoEjercicioAnterior
        private void MirarDocumentoEjercicioAnterior(ref string tcMensaje)
        {
            bool lbEsDocumentoEjercicioAnterior = false;
            // The lookup key is _Letra followed directly by _Numero, with no separator.
            string lcAlbaranDeVenta = _Letra + _Numero;
            // If no note has this key, nothing is called and tcMensaje is left unchanged.
            if (_oDocVentaRef._dicAlbaranes.ContainsKey(lcAlbaranDeVenta))
                ((brinoria.docventatpv.obveVanTPV)_oDocVentaRef._dicAlbaranes[lcAlbaranDeVenta])._EsDocumentoEjercicioAnterior(ref lbEsDocumentoEjercicioAnterior, ref tcMensaje);
        }
        #endregion
        #endregion
    }
}
