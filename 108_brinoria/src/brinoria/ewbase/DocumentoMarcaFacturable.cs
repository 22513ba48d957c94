/*
 * Mirrors the document's own _Facturable flag: it is read once into _Valor at construction and
 * written straight back, with no header involved, when _EstableceValor runs.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using System.Linq.Expressions;
using System.Net.Mail;

namespace brinoria.ewbase
{
    public class DocumentoMarcaFacturable : DocumentoMarcaBase
    {
        dynamic _oDocumento;

        public DocumentoMarcaFacturable(dynamic toDocumento)
        {
            _oDocumento = toDocumento;
            _cDescripcion = "Documento facturable";
            _Valor = toDocumento._Facturable;
        }
        
        public override void _EstableceValor()
        {
            _oDocumento._Facturable = _Valor;
        }
    }
}
