/*
 * Purchase deposit type over C_DEPCOM and D_DEPCOM, using the inherited incomplete-document query.
 */
using brinoria.ewbase.Clases;

namespace brinoria.Diagnostico
{
    public class TipoDocumentoDepositoCompra : TipoDocumentoCompra
    {
        public TipoDocumentoDepositoCompra() : base("C_DEPCOM", "D_DEPCOM", EnUso.TiposEnUso.DEPOCOM.ToString(), "depósito") 
        {
        }
    }
}
