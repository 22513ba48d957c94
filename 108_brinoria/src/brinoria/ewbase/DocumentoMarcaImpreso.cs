/*
 * Tracks the header's printed mark by calling the document's print or unprint hook, then storing
 * _Valor on the header.
 */
using brinoria.interficies;

namespace brinoria.ewbase
{
    public class DocumentoMarcaImpreso : DocumentoMarcaBase
    {
        private dynamic _oDocumento;

        public DocumentoMarcaImpreso(dynamic toDocumento)
        {
            _oDocumento = toDocumento;
            _cDescripcion = "Documento impreso";
            _Valor = toDocumento._Cabecera._Impreso;
        }

        public override void _EstableceValor()
        {
            if (_Valor)
            {
                _oDocumento._Printed();
            }
            else
            {
                _oDocumento._UnPrinted();
            }

            // The header flag is set after the hook, whichever branch ran.
            _oDocumento._Cabecera._Impreso = _Valor;
        }
    }
}
