/*
 * Pairs a sender object with a dictionary of DataTable instances keyed by string. The constructor
 * keeps the caller's own dictionary rather than a copy, so later edits to it show through this
 * object.
 */
using System.Data;

namespace brinoria.cliente.Forms
{
    public class CambioMandatosDocumentos
    {
        public object _Sender { get; set; }
        public System.Collections.Generic.Dictionary<string, DataTable> _DicCambioMandatosDocumentos { get; set; }
        public CambioMandatosDocumentos(object sender, System.Collections.Generic.Dictionary<string, DataTable> toDicCambiosRealizados)
        {
            _Sender = sender;
            _DicCambioMandatosDocumentos = toDicCambiosRealizados;
        }
    }
}
