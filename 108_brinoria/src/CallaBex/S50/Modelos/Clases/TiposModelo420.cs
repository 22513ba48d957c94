/*
 * Model 420 reuses TiposModelo417's catalogue unchanged, forwarding only the code.
 */
using brinoria.contabilidad;

namespace CallaBex.S50.Modelos.Clases
{
    public class TiposModelo420 : TiposModelo417
    {
        public TiposModelo420(string tcCodigo) : base(tcCodigo) { }
    }
}
