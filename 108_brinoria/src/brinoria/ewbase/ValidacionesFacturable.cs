/*
 * Checks whether a sales or purchase document may be marked as billable or not billable, storing
 * the failure reason in _cErrorMessage and returning true when no rule fails.
 */
using System;
using brinoria.global;

namespace brinoria.ewbase 
{
    public class ValidacionesFacturable : ValidacionesCambioMarcaBase
    {
        private bool _bFacturable;
        /// <summary>
        /// Held as dynamic, so the _TipoDocumentoGeneral and _Cabecera members are resolved at
        /// runtime when _Validar reads them.
        /// </summary>
        private dynamic _oDocumento;

        public override bool _Validar()
        {
            string sResult = "";
            string sMensaje = (_bFacturable == true ? "facturable " : " no facturable");

            // The party-code checks come first, so the invoice check runs only once the relevant
            // code is present; any other document type goes straight to the invoice check.
            if (_oDocumento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Cliente))
            {
                sResult = String.Format("Para marcar un documento como {0} debe haber código de cliente.", sMensaje);
            }
            else if (_oDocumento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras && String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor))
            {
                sResult = String.Format("Para marcar un documento como {0} debe haber código de proveedor.", sMensaje);
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                    sResult = String.Format("El documento está facturado. No es posible marcarlo como {0}.", sMensaje);
            }

            // An empty result clears any earlier message, so success leaves _cErrorMessage empty.
            _cErrorMessage = sResult;
            return String.IsNullOrEmpty(sResult);
        }

        public ValidacionesFacturable(bool tbFacturable, dynamic toDocumento)
        {
            _bFacturable = tbFacturable;
            _oDocumento = toDocumento;
        }
    }
}
