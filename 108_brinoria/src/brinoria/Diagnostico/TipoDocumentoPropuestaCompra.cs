/*
 * Purchase proposal type over C_PRECOM and D_PRECOM. It adds nothing beyond the inherited
 * incomplete-document query.
 */
using brinoria.DiagnosticoAutomatico;
using brinoria.ewbase.Clases;

namespace brinoria.Diagnostico
{
    public class TipoDocumentoPropuestaCompra : TipoDocumentoCompra
    {
        public TipoDocumentoPropuestaCompra() : base("C_PRECOM", "D_PRECOM", EnUso.TiposEnUso.PRECOM.ToString(), "propuesta") 
        {
        }
    }
}
